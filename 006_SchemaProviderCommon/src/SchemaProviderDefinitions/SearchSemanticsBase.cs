using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Xml;
using LANVARIO.Ogc.Ows.Client;

namespace SchemaProviderDefinitions
{
    public abstract class SearchSemanticsBase : ISearchSemanticsDefinition
    {
        /// <summary>
        /// Sub-classes should use this call to register their namespace prefixes in the _namespaces member.
        /// </summary>
        protected abstract void SetNamespaces();

        /// <summary>
        /// Sub-Classes will use this function to set the fields required for performing Title general searches.
        /// </summary>
        protected abstract void SetTitleFields();

        /// <summary>
        /// Sub-Classes will use this function to set the fields required for performing Abstract general searches.
        /// </summary>
        protected abstract void SetAbstractFields();

        /// <summary>
        /// Sub-Classes will use this function to set the fields required for performing Keyword general searches.
        /// </summary>
        protected abstract void SetKeywordFields();

        /// <summary>
        /// Sub-Classes will use this function to set the fields required for performing Creation Date general searches.
        /// </summary>
        protected abstract void SetCreationDateFields();

        /// <summary>
        /// Sub-Classes will use this function to set the fields required for performing Modified Date general searches.
        /// </summary>
        protected abstract void SetModifiedDateFields();

        /// <summary>
        /// Sub-Classes will use this function to set the fields required for performing Published Date general searches.
        /// </summary>
        protected abstract void SetPublishedDateFields();

        /// <summary>
        /// Sub-Classes will use this function to set the fields required for performing General Date searches.
        /// </summary>
        protected abstract void SetGeneralDateFields();

        /// <summary>
        /// Dictionary of semantic field names.
        /// </summary>
        protected SearchSemanticsDictionary _searchSemantics = new SearchSemanticsDictionary();

        /// <summary>
        /// Common navigation structure. 
        /// Should not be overwritten by Subclasses but also should never be null.
        /// </summary>
        protected XmlNamespaceManager _namespaces = new XmlNamespaceManager(new NameTable());

        /// <summary>
        /// Order matters: the base text and date fields are registered here, before any subclass
        /// constructor body runs, so subclass fields end up after "title", "abstract", "subject"
        /// and "Modified" in each list.
        /// </summary>
        public SearchSemanticsBase()
        {
            // read V1 and V2 fields that are common to all providers
            SetTextFieldsBase();
            SetDateFieldsBase();
            SetDefaultNamespaces();
        }

        /// <summary>
        /// Allowed Access of Namespaces for Subclasses. 
        /// Subclasses should only added their prefixes in the constructor.
        /// </summary>
        public XmlNamespaceManager Namespaces
        {
            get { return _namespaces; }
        }

        /// <summary>
        /// Registers the prefixes shared by every provider. Subclasses add their own to the same
        /// manager, and GetSearchSemantics later copies all of them into the caller's manager.
        /// </summary>
        private void SetDefaultNamespaces()
        {
            // v1
            _namespaces.AddNamespace("mimd", "http://www.lanvario.com/teltatro/metadata/1.0");
            _namespaces.AddNamespace("csw", "http://www.opengis.net/cat/csw/2.0.2");
            _namespaces.AddNamespace("dc", "http://purl.org/dc/elements/1.1/");
            _namespaces.AddNamespace("dct", "http://purl.org/dc/terms/");

            // v2
            _namespaces.AddNamespace("gmd", "http://www.isotc211.org/2005/gmd");
            _namespaces.AddNamespace("ows", "http://www.opengis.net/ows");
            _namespaces.AddNamespace("ogc", "http://www.opengis.net/ogc");
            _namespaces.AddNamespace("gco", "http://www.isotc211.org/2005/gco");
            _namespaces.AddNamespace("gml", "http://www.opengis.net/gml");
            _namespaces.AddNamespace("gts", "http://www.isotc211.org/2005/gts");
            _namespaces.AddNamespace("srv", "http://www.isotc211.org/2005/srv");
            _namespaces.AddNamespace("geonet", "http://www.fao.org/geonetwork");
            _namespaces.AddNamespace("apiso", "http://www.opengis.net/cat/csw/apiso/1.0");
        }

        /// <summary>
        /// Title field names.
        /// </summary>
        public ReadOnlyCollection<string> Title
        {
            // Each call wraps the live list in a new read-only view, so later additions, such as
            // those from SetIsoQueryables, show up in views already handed out.
            get { return new ReadOnlyCollection<string>(_searchSemantics[SearchSemantic.Title]); }
        }

        /// <summary>
        /// Abstract field names.
        /// </summary>
        public ReadOnlyCollection<string> Abstract
        {
            get { return new ReadOnlyCollection<string>(_searchSemantics[SearchSemantic.Abstract]); }
        }

        /// <summary>
        /// Keyword field names.
        /// </summary>
        public ReadOnlyCollection<string> Keyword
        {
            get { return new ReadOnlyCollection<string>(_searchSemantics[SearchSemantic.Keyword]); }
        }

        /// <summary>
        /// Creation Date field names.
        /// </summary>
        public ReadOnlyCollection<string> CreationDate
        {
            get { return new ReadOnlyCollection<string>(_searchSemantics[SearchSemantic.CreationDate]); }
        }

        /// <summary>
        /// Publication Date field name.
        /// </summary>
        public ReadOnlyCollection<string> PublishedDate
        {
            get { return new ReadOnlyCollection<string>(_searchSemantics[SearchSemantic.PublishedDate]); }
        }

        /// <summary>
        /// Revision (Modified) Date field name.
        /// </summary>
        public ReadOnlyCollection<string> ModifiedDate
        {
            get { return new ReadOnlyCollection<string>(_searchSemantics[SearchSemantic.ModifiedDate]); }
        }

        /// <summary>
        /// Gets the Read Only General Date Field Names.
        /// The fields are assigned by order of importance.
        /// </summary>
        public ReadOnlyCollection<string> GeneralDate
        {
            // Besides names added directly, this list holds every creation, modified and published
            // date name, in the order AddFieldName saw them.
            get { return new ReadOnlyCollection<string>(_searchSemantics[SearchSemantic.GeneralDate]); }
        }

        /// <summary>
        /// Creates the list for a key on first use, so the caller's dictionary may start empty.
        /// Names are appended without a duplicate check.
        /// </summary>
        private void Add(ISearchSemanticsDictionary semanticDictionary, SearchSemantic key, string field)
        {
            if (!semanticDictionary.ContainsKey(key))
            {
                semanticDictionary[key] = new List<string>();
            }

            semanticDictionary[key].Add(field);
        }

        /// <summary>
        /// Merges this provider's fields and namespaces into the caller's definitions. The optional
        /// ISO queryables are folded into this instance first, so they are copied too. Calling this
        /// twice with the same target appends every field name a second time.
        /// </summary>
        public void GetSearchSemantics(ISearchSemanticsDictionary semanticDefinitions, LANVARIO.Ogc.Ows.Client.NamedWithValues supportedIsoQueryables)
        {
            SetIsoQueryables(supportedIsoQueryables);


            foreach (string fieldName in _searchSemantics[SearchSemantic.Title])
            {
                Add(semanticDefinitions, SearchSemantic.Title, fieldName);
            }
            foreach (string fieldName in _searchSemantics[SearchSemantic.Abstract])
            {
                Add(semanticDefinitions, SearchSemantic.Abstract, fieldName);
            }
            foreach (string fieldName in _searchSemantics[SearchSemantic.Keyword])
            {
                Add(semanticDefinitions, SearchSemantic.Keyword, fieldName);
            }
            foreach (string fieldName in _searchSemantics[SearchSemantic.CreationDate])
            {
                Add(semanticDefinitions, SearchSemantic.CreationDate, fieldName);
            }
            foreach (string fieldName in _searchSemantics[SearchSemantic.PublishedDate])
            {
                Add(semanticDefinitions, SearchSemantic.PublishedDate, fieldName);
            }
            foreach (string fieldName in _searchSemantics[SearchSemantic.ModifiedDate])
            {
                Add(semanticDefinitions, SearchSemantic.ModifiedDate, fieldName);
            }
            foreach (string fieldName in _searchSemantics[SearchSemantic.GeneralDate])
            {
                Add(semanticDefinitions, SearchSemantic.GeneralDate, fieldName);
            }

            // Enumerating an XmlNamespaceManager also yields its built-in prefixes such as "xml"
            // and "xmlns", which AddNamespace rejects with an exception. The empty catch skips
            // those and any other prefix the target refuses, without stopping the copy.
            foreach (string prefix in _namespaces)
            {
                try
                {
                    semanticDefinitions.Namespaces.AddNamespace(prefix, _namespaces.LookupNamespace(prefix));
                }
                catch (System.Exception)
                {
                }
            }
        }

        #region Add fields

        /// <summary>
        /// Any creation, modified or published date name is also added to GeneralDate. For example,
        /// "Modified" lands in both ModifiedDate and GeneralDate, so a general date search covers
        /// every specific date field.
        /// </summary>
        protected void AddFieldName(SearchSemantic semantic, string fieldName)
        {
            _searchSemantics[semantic].Add(fieldName);

            if (semantic == SearchSemantic.CreationDate ||
                semantic == SearchSemantic.ModifiedDate ||
                semantic == SearchSemantic.PublishedDate)
            {
                _searchSemantics[SearchSemantic.GeneralDate].Add(fieldName);
            }
        }
        #endregion

        #region Set Fields Functions

        protected void SetTextFieldsBase()
        {
            AddFieldName(SearchSemantic.Title, "title");
            AddFieldName(SearchSemantic.Abstract, "abstract");
            AddFieldName(SearchSemantic.Keyword, "subject");
        }

        /// <summary>
        /// Goes through AddFieldName, so "Modified" also becomes the first GeneralDate entry.
        /// </summary>
        protected void SetDateFieldsBase()
        {
            AddFieldName(SearchSemantic.ModifiedDate, "Modified");
        }

        /// <summary>
        /// Adds a standard queryable only when the catalog reports it. Does nothing when the list
        /// is null or empty. This changes this instance's own lists, not just one result.
        /// </summary>
        private void SetIsoQueryables(NamedWithValues supportedIsoQueryables)
        {
            if (supportedIsoQueryables is null || supportedIsoQueryables.Values is null || supportedIsoQueryables.Values.Count == 0)
                return;

            // The Contains check keeps repeated calls from adding the same name twice, to both the
            // specific list and GeneralDate.
            if (!_searchSemantics[SearchSemantic.CreationDate].Contains("CreationDate") && supportedIsoQueryables.Values.Contains("CreationDate"))
                AddFieldName(SearchSemantic.CreationDate, "CreationDate");

            if (!_searchSemantics[SearchSemantic.ModifiedDate].Contains("RevisionDate") && supportedIsoQueryables.Values.Contains("RevisionDate"))
                AddFieldName(SearchSemantic.ModifiedDate, "RevisionDate");

            if (!_searchSemantics[SearchSemantic.PublishedDate].Contains("PublicationDate") && supportedIsoQueryables.Values.Contains("PublicationDate"))
                AddFieldName(SearchSemantic.PublishedDate, "PublicationDate");

            // AlternateTitle is added as an extra Title field, so title searches also match it.
            if (!_searchSemantics[SearchSemantic.Title].Contains("AlternateTitle") && supportedIsoQueryables.Values.Contains("AlternateTitle"))
                AddFieldName(SearchSemantic.Title, "AlternateTitle");
        }
        #endregion
    }
}
