/*
 * Tests how search semantics are gathered and handed out. A provider subclass registers its own
 * namespace and field names. GetSearchSemantics merges these with built-in defaults, and with any
 * supported ISO queryables, into a SearchSemanticsDictionary. The dictionary then exposes its
 * per-semantic lists through separate date and text enumerators, and can reset them. The sample
 * provider leaves its Set overrides empty and registers in its constructor. The defaults seen in
 * the asserts ("title", "abstract", "subject", "Modified" and the dct namespace) therefore come
 * from outside these hooks.
 */
using System.Collections;
using System.Collections.Generic;
using LANVARIO.Ogc.Ows.Client;
using SchemaProviderCommon;
using SchemaProviderDefinitions;
using Xunit;

namespace Tests.Common
{
    public class SearchSemanticsTests
    {
        private class SampleSemantics : SearchSemanticsBase
        {
            public SampleSemantics()
            {
                // Namespaces and field names added here reach the target only through
                // GetSearchSemantics. The assert on LookupNamespace("smp") depends on that merge.
                _namespaces.AddNamespace("smp", "urn:sample");
                AddFieldName(SearchSemantic.Title, "smp:name");
                AddFieldName(SearchSemantic.CreationDate, "smp:created");
            }

            protected override void SetNamespaces() { }
            protected override void SetTitleFields() { }
            protected override void SetAbstractFields() { }
            protected override void SetKeywordFields() { }
            protected override void SetCreationDateFields() { }
            protected override void SetModifiedDateFields() { }
            protected override void SetPublishedDateFields() { }
            protected override void SetGeneralDateFields() { }
        }

        [Fact]
        public void ProviderFieldsAndNamespacesAreMergedIntoTheDictionary()
        {
            var target = new SearchSemanticsDictionary();
            new SampleSemantics().GetSearchSemantics(target, null);

            Assert.Equal(new[] { "title", "smp:name" }, target[SearchSemantic.Title]);
            Assert.Equal(new[] { "abstract" }, target[SearchSemantic.Abstract]);
            Assert.Equal(new[] { "subject" }, target[SearchSemantic.Keyword]);
            Assert.Equal(new[] { "smp:created" }, target[SearchSemantic.CreationDate]);
            Assert.Empty(target[SearchSemantic.PublishedDate]);
            // GeneralDate collects the date fields in the order they were added: the default
            // "Modified", then the provider's creation field. CreationDate itself gets only the
            // provider field.
            Assert.Equal(new[] { "Modified", "smp:created" }, target[SearchSemantic.GeneralDate]);
            Assert.Equal("urn:sample", target.Namespaces.LookupNamespace("smp"));
            Assert.Equal("http://purl.org/dc/terms/", target.Namespaces.LookupNamespace("dct"));
        }

        [Fact]
        public void SupportedIsoQueryablesAreAddedOnce()
        {
            var queryables = new NamedWithValues();
            queryables.Values.AddRange(new[] { "CreationDate", "RevisionDate", "PublicationDate", "AlternateTitle", "Format" });
            var semantics = new SampleSemantics();
            // The first call on the same provider and queryable list is discarded. The second
            // target must still list each queryable once, so repeated calls must not pile
            // queryables up in the provider.
            semantics.GetSearchSemantics(new SearchSemanticsDictionary(), queryables);
            var target = new SearchSemanticsDictionary();
            semantics.GetSearchSemantics(target, queryables);

            // Queryables map by name: AlternateTitle to Title, CreationDate to CreationDate,
            // RevisionDate to ModifiedDate and PublicationDate to PublishedDate. Format matches no
            // semantic and shows up in none of the asserted lists.
            Assert.Equal(new[] { "title", "smp:name", "AlternateTitle" }, target[SearchSemantic.Title]);
            Assert.Equal(new[] { "smp:created", "CreationDate" }, target[SearchSemantic.CreationDate]);
            Assert.Equal(new[] { "Modified", "RevisionDate" }, target[SearchSemantic.ModifiedDate]);
            Assert.Equal(new[] { "PublicationDate" }, target[SearchSemantic.PublishedDate]);
            Assert.Equal(new[] { "Modified", "smp:created", "CreationDate", "RevisionDate", "PublicationDate" }, target[SearchSemantic.GeneralDate]);
        }

        /// <summary>
        /// Drains a non-generic enumerator whose items are boxed KeyValuePair entries.
        /// Dictionary.Add throws on a repeated key, so the counts asserted later also prove each
        /// semantic is yielded only once.
        /// </summary>
        private static Dictionary<SearchSemantic, List<string>> Collect(IEnumerator enumerator)
        {
            var result = new Dictionary<SearchSemantic, List<string>>();
            while (enumerator.MoveNext())
            {
                var pair = (KeyValuePair<SearchSemantic, List<string>>)enumerator.Current;
                result.Add(pair.Key, pair.Value);
            }
            return result;
        }

        [Fact]
        public void DateAndTextSemanticsHandOnTheDictionaryLists()
        {
            var semantics = new SearchSemanticsDictionary();
            semantics[SearchSemantic.RevisionDate].Add("revised");
            semantics[SearchSemantic.Resource_Type].Add("type");

            var dates = Collect(semantics.DateSearchSemantics());
            // Each DateSearchSemantic casts to the SearchSemantic with the same underlying value.
            // The enumerator must yield the dictionary's own list instances rather than copies, so
            // edits made through either side are shared.
            foreach (DateSearchSemantic date in new[] { DateSearchSemantic.CreateDate, DateSearchSemantic.EffectiveDate, DateSearchSemantic.RevisionDate, DateSearchSemantic.ReviewDate })
                Assert.Same(semantics[(SearchSemantic)date], dates[(SearchSemantic)date]);
            Assert.Equal(new[] { "revised" }, dates[SearchSemantic.RevisionDate]);
            Assert.Equal(4, dates.Count);

            var texts = Collect(semantics.TextSearchSemantics());
            Assert.Same(semantics[SearchSemantic.File_Data_Type], texts[SearchSemantic.File_Data_Type]);
            Assert.Same(semantics[SearchSemantic.Organizational_Role], texts[SearchSemantic.Organizational_Role]);
            Assert.Equal(new[] { "type" }, texts[SearchSemantic.Resource_Type]);
            Assert.Equal(3, texts.Count);

            var title = semantics[SearchSemantic.Title];
            title.Add("title");
            // Initialize empties the existing lists in place. A list reference taken beforehand
            // sees the change, so holders of these lists are not left with stale contents.
            semantics.Initialize();
            Assert.Empty(title);
            Assert.Empty(semantics[SearchSemantic.Resource_Type]);
        }
    }
}
