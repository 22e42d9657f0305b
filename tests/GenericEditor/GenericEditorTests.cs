/*
 * Tests the generic editor schema provider against the Secd file shipped beside the assembly.
 * GetSecd keeps one cached instance per path until UnloadAllSECDs. The record processor creates
 * missing nodes in schema order for editing, then prunes empty ones before saving. Smaller helpers
 * resolve attribute names, date defaults and where a repeated entry is inserted. The Secd cache is
 * static and shared by these tests, so the first test unloads it to start cold and the others may
 * receive a cached instance.
 */
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Xml;
using GenericEditorSchemaProvider;
using Xunit;

namespace Tests.GenericEditor
{
    public class GenericEditorTests
    {
        const string Gmd = "http://www.isotc211.org/2005/gmd";
        /// <summary>
        /// This path resolves only through a namespace manager that maps gmd. Load adds that
        /// mapping from the Secd's namespaces.
        /// </summary>
        const string Ident = "/gmd:MD_Metadata/gmd:identificationInfo/gmd:MD_DataIdentification";

        // The versioned name the provider picks for a library-service record, shipped beside the assembly.
        static readonly string ShippedSecd = Path.Combine(Path.GetDirectoryName(new System.Uri(typeof(Secd).Assembly.CodeBase).LocalPath), "secd_19115_1_3.xml");

        /// <summary>
        /// Builds a minimal record whose keywords element holds the given keyword markup followed
        /// by an empty gmd:type. Tests can then check where new keywords land relative to that
        /// element.
        /// </summary>
        static string Record(string keywords) =>
            "<gmd:MD_Metadata xmlns:gmd='" + Gmd + "' xmlns:gco='http://www.isotc211.org/2005/gco'>"
            + "<gmd:fileIdentifier><gco:CharacterString>rec-1</gco:CharacterString></gmd:fileIdentifier>"
            + "<gmd:dateStamp><gco:Date>2020-01-01</gco:Date></gmd:dateStamp>"
            + "<gmd:metadataStandardName><gco:CharacterString>ISO 19115</gco:CharacterString></gmd:metadataStandardName>"
            + "<gmd:identificationInfo><gmd:MD_DataIdentification>"
            + "<gmd:citation><gmd:CI_Citation><gmd:title><gco:CharacterString>Rivers</gco:CharacterString></gmd:title></gmd:CI_Citation></gmd:citation>"
            + "<gmd:descriptiveKeywords><gmd:MD_Keywords>" + keywords + "<gmd:type/></gmd:MD_Keywords></gmd:descriptiveKeywords>"
            + "<gmd:language><gco:CharacterString>eng</gco:CharacterString></gmd:language>"
            + "</gmd:MD_DataIdentification></gmd:identificationInfo></gmd:MD_Metadata>";

        /// <summary>
        /// Parses the record and returns a namespace manager on its name table, filled with every
        /// prefix the Secd declares. XPaths from both the Secd and Ident then resolve against the
        /// document.
        /// </summary>
        static XmlNamespaceManager Load(string xml, Secd secd, out XmlDocument doc)
        {
            doc = new XmlDocument();
            doc.LoadXml(xml);
            var nsmgr = new XmlNamespaceManager(doc.NameTable);
            foreach (var ns in secd.Namespaces)
                nsmgr.AddNamespace(ns.Key, ns.Value);
            return nsmgr;
        }

        /// <summary>
        /// Keeps element children only, in document order, so text and comment nodes do not disturb
        /// the ordering asserts.
        /// </summary>
        static string[] ChildNames(XmlNode node) =>
            node.ChildNodes.OfType<XmlElement>().Select(e => e.LocalName).ToArray();

        [Fact]
        public void ShippedSecdIsReadOnceWithViewsFieldsBindingsAndEnumerations()
        {
            // Unloading first forces GetSecd to read the file here, even if another test already
            // loaded it.
            Secd.UnloadAllSECDs();
            Secd secd = Secd.GetSecd(ShippedSecd);
            Assert.Same(secd, Secd.GetSecd(ShippedSecd));
            Assert.Equal(Gmd, secd.Namespaces["gmd"]);

            // The views hold WPF types and are built under WPF only; their groups and fields are read here.
            Assert.Equal(new[] { "full", "edit" }, secd.SecdDoc.DocumentElement.SelectNodes("NM:views/NM:view/@id", secd.XmlnsManagerForSecdDoc).Cast<XmlNode>().Select(n => n.Value));
            // Every group referenced under controlElements must match a group defined at the
            // document's top-level uiControlGroups. The path is evaluated from the group node but
            // starts at the document root.
            foreach (XmlNode group in secd.SecdDoc.DocumentElement.SelectNodes("//NM:controlElements/NM:uiControlGroup", secd.XmlnsManagerForSecdDoc))
                Assert.NotNull(group.SelectSingleNode("/NM:SchemaEditorControlDocument/NM:uiControlGroups/NM:uiControlGroup[@id='" + group.InnerText + "']", secd.XmlnsManagerForSecdDoc));
            // Fields has one key per field referenced in the control elements. Both sides are
            // sorted because the test does not assert their order.
            Assert.Equal(secd.Fields.Keys.OrderBy(k => k), secd.SecdDoc.DocumentElement.SelectNodes("//NM:controlElements/NM:field", secd.XmlnsManagerForSecdDoc).Cast<XmlNode>().Select(n => n.InnerText).OrderBy(k => k));
            Assert.Equal("fileIdentifier.db", secd.OrderedDataBinding[0].ID);
            // OrderedDataBinding holds as many entries as DataBindingDetails and begins with
            // fileIdentifier.db.
            Assert.Equal(secd.DataBindingDetails.Count, secd.OrderedDataBinding.Count);

            FieldDetail keyword = secd.Fields["keyword"];
            Assert.Equal("Example: Hydrography", keyword.ExampleUsage);
            // For the repeated keyword binding, the detail returned here has the keyword element
            // path under the identification element as its first XPath.
            Assert.Equal(Ident + "/gmd:descriptiveKeywords/gmd:MD_Keywords/gmd:keyword",
                keyword.DataBindingDetail.GetDummyParentDataBindingDetail(secd).XPathList[0].XPath);

            Assert.Equal(Obligation.MANDATORY, secd.DataBindingDetails["title.db"].Obligation);
            Assert.Equal(Obligation.CONDITIONAL, secd.DataBindingDetails["contactOrganisationName.db"].Obligation);
            Assert.Equal(DataType.Numeric, secd.DataBindingDetails["westBoundLongitude.db"].DataType);
            Assert.Equal("pointOfContact", secd.DataBindingDetails["contactRole.db"].Enumeration.Enumerations["Point of contact"]);

            Secd.UnloadAllSECDs();
            // After unloading, GetSecd reads the file again into a new instance.
            Assert.NotSame(secd, Secd.GetSecd(ShippedSecd));
        }

        [Fact]
        public void EditViewCreatesMissingNodesInSchemaOrderAndSavePrunesTheEmptyOnes()
        {
            Secd secd = Secd.GetSecd(ShippedSecd);
            var nsmgr = Load(Record("<gmd:keyword><gco:CharacterString>water</gco:CharacterString></gmd:keyword>"), secd, out XmlDocument doc);

            // What MetadataUICreator.GenerateEditor does for the edit view.
            MetadataRecordProcessor.CreateMissingNodes(doc, nsmgr, secd);
            // Ordering runs after creation, so created nodes such as contact end up between
            // fileIdentifier and dateStamp in schema order.
            MetadataRecordProcessor.EnforceFieldsOrdering(doc, nsmgr, secd);

            Assert.Equal(new[] { "fileIdentifier", "contact", "dateStamp", "metadataStandardName", "identificationInfo", "distributionInfo" }, ChildNames(doc.DocumentElement));
            Assert.Equal(new[] { "citation", "abstract", "graphicOverview", "descriptiveKeywords", "language", "extent" }, ChildNames(doc.SelectSingleNode(Ident, nsmgr)));
            Assert.Equal(new[] { "title", "date" }, ChildNames(doc.SelectSingleNode(Ident + "/gmd:citation/gmd:CI_Citation", nsmgr)));
            Assert.Equal(new[] { "westBoundLongitude", "eastBoundLongitude", "southBoundLatitude", "northBoundLatitude" },
                ChildNames(doc.SelectSingleNode(Ident + "/gmd:extent/gmd:EX_Extent/gmd:geographicElement/gmd:EX_GeographicBoundingBox", nsmgr)));
            var roleCode = (XmlElement)doc.SelectSingleNode("//gmd:CI_RoleCode", nsmgr);
            // Created code-list elements get an empty codeListValue and a codeList reference
            // ending in #CI_RoleCode.
            Assert.Equal("", roleCode.GetAttribute("codeListValue"));
            Assert.EndsWith("#CI_RoleCode", roleCode.GetAttribute("codeList"));

            doc.SelectSingleNode(Ident + "/gmd:abstract/gco:CharacterString", nsmgr).InnerText = "Main rivers";
            // Pre-save removes the elements still empty: contact, distributionInfo,
            // graphicOverview, extent and the citation date. The abstract filled in just above and
            // the existing keyword remain.
            MetadataRecordProcessor.ExecutePreSaveOperations(doc, nsmgr, secd);

            Assert.Equal(new[] { "fileIdentifier", "dateStamp", "metadataStandardName", "identificationInfo" }, ChildNames(doc.DocumentElement));
            Assert.Equal(new[] { "citation", "abstract", "descriptiveKeywords", "language" }, ChildNames(doc.SelectSingleNode(Ident, nsmgr)));
            Assert.Equal(new[] { "title" }, ChildNames(doc.SelectSingleNode(Ident + "/gmd:citation/gmd:CI_Citation", nsmgr)));
            Assert.Equal("water", doc.SelectSingleNode("//gmd:keyword", nsmgr).InnerText);
        }

        [Fact]
        public void AttributeNamesAreReadWithAndWithoutPrefix()
        {
            // Drops both the path and any prefix, so "xlink:href" gives "href", while an
            // unprefixed attribute name comes back unchanged.
            Assert.Equal("href", XmlUtility.GetAttributeNameWithoutPrefixFromXPath("/gmd:linkage/@xlink:href"));
            Assert.Equal("codeListValue", XmlUtility.GetAttributeNameWithoutPrefixFromXPath("/gmd:CI_RoleCode/@codeListValue"));
        }

        [Fact]
        public void TodaysDateDefaultIsWrittenInTheIsoCalendar()
        {
            var date = new DataBindingDetail { DataType = DataType.Date, NodeEditRule = new NodeEditRule { DefaultValue = "{date:now}" } };
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            // The th-TH culture defaults to the Thai Buddhist calendar, so formatting with the
            // current culture would shift the year. Matching the invariant-culture string shows
            // that DefaultValue ignores the thread culture.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("th-TH");
            try
            {
                Assert.Equal(System.DateTime.Now.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture), date.DefaultValue);
            }
            finally
            {
                // The culture is per thread and other tests may run on this thread, so it is
                // restored even when the assert fails.
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Fact]
        public void NewRepeatedEntryTwelveGoesAfterTheEleventh()
        {
            Secd secd = Secd.GetSecd(ShippedSecd);
            // Eleven keywords, k1 to k11, take child positions 0 to 10 of MD_Keywords, leaving
            // gmd:type at position 11 before the call.
            string keywords = string.Concat(Enumerable.Range(1, 11).Select(i => "<gmd:keyword><gco:CharacterString>k" + i + "</gco:CharacterString></gmd:keyword>"));
            var nsmgr = Load(Record(keywords), secd, out XmlDocument doc);
            var entry = new DataBindingDetail();
            // Indexing the keyword step as [12] asks for a twelfth keyword that does not exist
            // yet.
            entry.XPathList.Add(new XPathDefinition { XPath = secd.DataBindingDetails["keyword.db"].XPathList[0].XPath.Replace("gmd:keyword/", "gmd:keyword[12]/") });
            string previous = "/gmd:MD_Metadata";

            // With the create flag set, the missing keyword is made. Its node becomes the returned
            // node's parent and must land at index 11, after k11 and ahead of gmd:type, which
            // moves to index 12.
            XmlNode created = MetadataRecordProcessor.GetFieldNodeFromTheRecord(doc, nsmgr, entry, true, ref previous);

            XmlNode keywordsNode = doc.SelectSingleNode(Ident + "/gmd:descriptiveKeywords/gmd:MD_Keywords", nsmgr);
            Assert.Same(created.ParentNode, keywordsNode.ChildNodes[11]);
            Assert.Equal("k11", keywordsNode.ChildNodes[10].InnerText);
            Assert.Equal("type", keywordsNode.ChildNodes[12].LocalName);
        }
    }
}
