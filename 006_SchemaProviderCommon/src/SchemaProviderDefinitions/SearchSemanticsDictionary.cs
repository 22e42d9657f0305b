/*
 * Maps each search semantic to a list of strings by wrapping a Dictionary to implement
 * IDictionary, and also carries an XmlNamespaceManager. The constructor seeds an empty list for
 * each semantic and null for None. Initialize later empties those same lists and swaps in a new
 * namespace manager, so it needs every seeded key except None to still be present.
 * DateSearchSemantics and TextSearchSemantics each build a new instance, empty it, fill it with a
 * subset of this instance's lists and return its enumerator.
 */
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using System.Linq;

namespace SchemaProviderDefinitions
{
    public class SearchSemanticsDictionary : ISearchSemanticsDictionary, IDictionary<SearchSemantic, List<string>>
    {
        Dictionary<SearchSemantic, List<string>> _dictionary = new Dictionary<SearchSemantic, List<string>>();

        public SearchSemanticsDictionary()
        {
            this[SearchSemantic.Title] = new List<string>();
            this[SearchSemantic.Abstract] = new List<string>();
            this[SearchSemantic.Keyword] = new List<string>();
            this[SearchSemantic.CreationDate] = new List<string>();
            this[SearchSemantic.PublishedDate] = new List<string>();
            this[SearchSemantic.ModifiedDate] = new List<string>();
            this[SearchSemantic.GeneralDate] = new List<string>();
            this[SearchSemantic.File_Data_Type] = new List<string>();
            this[SearchSemantic.Organizational_Role] = new List<string>();
            this[SearchSemantic.Resource_Type] = new List<string>();
            // None gets null rather than a list, so Initialize leaves it out, and calling a list
            // method on this[None] throws NullReferenceException.
            this[SearchSemantic.None] = null;
            this[SearchSemantic.CreateDate] = new List<string>();
            this[SearchSemantic.EffectiveDate] = new List<string>();
            this[SearchSemantic.RevisionDate] = new List<string>();
            this[SearchSemantic.ReviewDate] = new List<string>();
            // The fresh name table starts with no prefixes from callers; they are added through
            // Namespaces.
            _namespaces = new XmlNamespaceManager(new NameTable());            
        }


        /// <summary>
        /// Empties the seeded lists in place instead of replacing them, so lists already handed out
        /// through the indexer or the subset enumerators are emptied too. Each line throws
        /// KeyNotFoundException if Clear or Remove has taken that key out.
        /// </summary>
        public void Initialize()
        {
            this[SearchSemantic.Title].Clear();
            this[SearchSemantic.Abstract].Clear();
            this[SearchSemantic.Keyword].Clear();
            this[SearchSemantic.CreationDate].Clear();
            this[SearchSemantic.PublishedDate].Clear();
            this[SearchSemantic.ModifiedDate].Clear();
            this[SearchSemantic.GeneralDate].Clear();
            this[SearchSemantic.File_Data_Type].Clear();
            this[SearchSemantic.Organizational_Role].Clear();
            this[SearchSemantic.Resource_Type].Clear();
            this[SearchSemantic.CreateDate].Clear();
            this[SearchSemantic.EffectiveDate].Clear();
            this[SearchSemantic.RevisionDate].Clear();
            this[SearchSemantic.ReviewDate].Clear();
            // Replacing the manager drops every prefix added so far, while a reference fetched
            // earlier from Namespaces keeps the old manager.
            _namespaces = new XmlNamespaceManager(new NameTable());  
        }

        public IEnumerator DateSearchSemantics()
        {
            SearchSemanticsDictionary dict = new SearchSemanticsDictionary();
            dict.Clear();
            // Each DateSearchSemantic value is converted by number to SearchSemantic, so the two
            // enums must share values. The copy is emptied first, so it holds only the date keys,
            // with this instance's lists.
            foreach(SearchSemantic semantic in System.Enum.GetValues(typeof(DateSearchSemantic)))
            {
                // The read goes through the indexer, so a date key missing from this instance
                // throws KeyNotFoundException.
                dict[semantic] = this[semantic];
            }
            return dict.GetEnumerator();
        }

        public IEnumerator TextSearchSemantics()
        {
            SearchSemanticsDictionary dict = new SearchSemanticsDictionary();
            // The copy is emptied first, so it holds only the text keys, and Add finds none of
            // them seeded.
            dict.Clear();
            // The values are this instance's lists, not copies, so changes made through the
            // enumerated pairs show up here.
            dict.Add(SearchSemantic.File_Data_Type, this[SearchSemantic.File_Data_Type]);
            dict.Add(SearchSemantic.Organizational_Role, this[SearchSemantic.Organizational_Role]);
            dict.Add(SearchSemantic.Resource_Type, this[SearchSemantic.Resource_Type]); 
            return dict.GetEnumerator();
        }

        private XmlNamespaceManager _namespaces;
        public XmlNamespaceManager Namespaces { get { return _namespaces; } }        

        #region IDictionary Implementation

        /// <summary>
        /// Throws ArgumentException when the key is already there, which on a new instance is true
        /// of every seeded semantic; the indexer setter replaces a value instead.
        /// </summary>
        public void Add(SearchSemantic key, List<string> value)
        {
            _dictionary.Add(key, value);
        }

        public bool ContainsKey(SearchSemantic key)
        {
            return _dictionary.ContainsKey(key);
        }

        public ICollection<SearchSemantic> Keys
        {
            get { return _dictionary.Keys; }
        }

        public bool Remove(SearchSemantic key)
        {
            return _dictionary.Remove(key);
        }

        public bool TryGetValue(SearchSemantic key, out List<string> value)
        {
            return _dictionary.TryGetValue(key, out value);
        }

        public ICollection<List<string>> Values
        {
            get { return _dictionary.Values; }
        }

        /// <summary>
        /// Getting a missing key throws KeyNotFoundException, while setting a key adds or replaces
        /// its entry.
        /// </summary>
        public List<string> this[SearchSemantic key]
        {
            get
            {
                return _dictionary[key];
            }
            set
            {
                _dictionary[key] = value;
            }
        }

        public void Add(KeyValuePair<SearchSemantic, List<string>> item)
        {
            _dictionary.Add(item.Key, item.Value);
        }

        /// <summary>
        /// Removes the keys themselves, not just their lists, so Initialize and the indexer getter
        /// throw until the keys are set again.
        /// </summary>
        public void Clear()
        {
            _dictionary.Clear();
        }

        /// <summary>
        /// Matches by reference, so a different list with equal strings gives false. A missing key
        /// makes the indexer throw, and the empty catch turns that into false.
        /// </summary>
        public bool Contains(KeyValuePair<SearchSemantic, List<string>> item)
        {
            bool hasKey = false;
            try
            {
                if (_dictionary[item.Key] == item.Value)
                    hasKey = true;
            }
            catch { }
            return hasKey;
        }

        public void CopyTo(KeyValuePair<SearchSemantic, List<string>>[] array, int arrayIndex)
        {
            ((ICollection<KeyValuePair<SearchSemantic, List<string>>>)_dictionary).CopyTo(array, arrayIndex);
        }

        /// <summary>
        /// Gives 15 on a new instance, one for each seeded semantic including None.
        /// </summary>
        public int Count
        {
            get { return _dictionary.Count(); }
        }

        public bool IsReadOnly
        {
            get { return false; }
        }

        /// <summary>
        /// Removes by key alone, whatever list the pair carries.
        /// </summary>
        public bool Remove(KeyValuePair<SearchSemantic, List<string>> item)
        {
            return _dictionary.Remove(item.Key);
        }

        public IEnumerator<KeyValuePair<SearchSemantic, List<string>>> GetEnumerator()
        {
            return _dictionary.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return _dictionary.GetEnumerator(); ;
        }

        #endregion
        /// <summary>
        /// Pairs None with null, the same entry the constructor seeds, so Contains returns true for
        /// it on a new instance because null equals null.
        /// </summary>
        public static KeyValuePair<SearchSemantic, List<string>> SearchSemanticNone = new KeyValuePair<SearchSemantic, List<string>>(SearchSemantic.None, null);
    }
}
