/*
 * Registers a schema viewer provider that turns ISO 19115 metadata records, whose root is gmd
 * MD_Metadata, into read-only viewers and editors. Each request parses and checks the record, then
 * picks a SECD file path from the schema info's profile ID and product version, reading the
 * catalog UI config file along the way. It passes that path and the document to MetadataUICreator,
 * which fills a GenericEditor control. For viewers it also copies the file identifier, the online
 * resources and the bounding box into the returned SchemaViewer. Resolved SECD paths are kept in a
 * static dictionary keyed by profile ID, and that dictionary is dropped whenever a call arrives
 * with a different product version than the last one. A separate ResourceManager lazily loads a
 * WPF resource dictionary that supplies formatted strings.
 */
using System;
using System.Reflection;
using System.Windows;
using System.Windows.Data;
using System.Windows.Controls;
using System.Xml;
using System.Xml.XPath;
using System.IO;
using System.Collections.Generic;
using System.Text;
using System.Resources;
using SchemaProviderCommon;
using SchemaProviderDefinitions;

namespace GenericEditorSchemaProvider
{
    /// <summary>
    /// Accessor to register Schema Provider with designated Schema Provider implementation
    /// </summary>
    public static class Register
    {
        /// <summary>
        /// Method to register Schema Provider
        /// </summary>
        /// <param name="list">list of providers returned by Schema Provider</param>
        public static void AddProviders(System.Collections.Generic.ICollection<ISchemaViewerProvider> list)
        {
            // Each call adds a new provider instance, so calling this twice registers two
            // providers.
            list.Add(new GenericSchemaViewerProviderImpl());
        }

        /// <summary>
        /// Method to register Search Semantics Provider
        /// </summary>
        /// <param name="list">list of providers returned by Schema Provider</param>
        public static void AddProviders(ICollection<ISearchSemanticsProvider> list)
        {
            // Nothing to do at present in this method.
        }
    }

    /// <summary>
    /// Schema Provider that Loads and renders metadata records in XML based on SECD
    /// </summary>
    internal class GenericSchemaViewerProviderImpl : ISchemaViewerProvider
    {
        #region Constants
        /// <summary>
        /// GetXmlDocRecord uses ISO_SCHEMA_NS to accept a record, while ISO_OUTPUT_SCHEMA is
        /// stamped on every viewer and must match before GetEditorForRecord builds an editor.
        /// </summary>
        private const string ISO_SCHEMA_NS = "http://www.isotc211.org/2005/gmd";
        private const string ISO_OUTPUT_SCHEMA = "http://www.isotc211.org/2005/gmd";
        private const string ISO_LOCAL_NAME = "MD_Metadata";
        /// <summary>
        /// Holds the product version from this instance's last SECD lookup, and the next lookup
        /// compares against it to decide whether the shared SECD cache must be discarded.
        /// </summary>
        private string _strMIMVersionCache = string.Empty;
        #endregion

        #region constructor
        public GenericSchemaViewerProviderImpl()
        {
        }
        #endregion
        #region Private static Members
        /// <summary>
        /// These statics are shared by every provider instance and are filled lazily on first read.
        /// </summary>
        private static string _strCatalogBrowserPath = string.Empty;
        private static string _strDefaultSecdDocument = string.Empty;
        private static string _strLatestMIMSupportedVersion = string.Empty;
        /// <summary>
        /// Maps a profile ID, or "" when the record has none, to a full SECD path; it is null until
        /// the first lookup and set back to null by UnloadAllSECDStuff.
        /// </summary>
        private static Dictionary<string, string> _dicProfileSpecificSECDs = null;
        #endregion
        public static string CatalogBrowserPath
        {
            get
            {
                if (string.IsNullOrEmpty(_strCatalogBrowserPath))
                {
                    // The directory of the executing assembly is the base for the config file and
                    // for every SECD path built here.
                    _strCatalogBrowserPath = Path.GetDirectoryName((Assembly.GetExecutingAssembly()).Location);
                }
                return _strCatalogBrowserPath;
            }
        }
        private string DefaultSecdDocument
        {
            get
            {
                if (string.IsNullOrEmpty(_strDefaultSecdDocument))
                {
                    // With a supported version of "1.3", the path becomes <assembly
                    // dir>\SECD\1.3\secd_19115.xml; it is used only when GetSecdDocumentToLoad
                    // yields an empty string.
                    StringBuilder sbDocPath = new StringBuilder("SECD\\");
                    sbDocPath.Append(LatestMIMSupportedVersion);
                    sbDocPath.Append("\\");
                    sbDocPath.Append(@"secd_19115.xml");
                    _strDefaultSecdDocument = Path.Combine(CatalogBrowserPath, sbDocPath.ToString());
                }
                return _strDefaultSecdDocument;
            }
        }
        private static string LatestMIMSupportedVersion
        {
            get
            {
                if (string.IsNullOrEmpty(_strLatestMIMSupportedVersion))
                {
                    try
                    {
                        // Any failure here, such as a missing file, a missing element or malformed
                        // XML, is swallowed and leaves the field empty.
                        XmlDocument xmlDocForConfigFile = new XmlDocument();
                        string ConfigFilePath = Path.Combine(CatalogBrowserPath, "CatalogServicesUI.dll.config");
                        xmlDocForConfigFile.Load(ConfigFilePath);
                        string SearchExpression = "/configuration/LatestMIMSupportedVersion";
                        XmlNode xmlNode = xmlDocForConfigFile.DocumentElement.SelectSingleNode(SearchExpression);
                        if (xmlNode != null)
                        {
                            //Setting the version specific SECD
                            _strLatestMIMSupportedVersion = xmlNode.InnerText.Trim();
                        }
                    }
                    catch { }
                    // Because this fallback always leaves a non-empty value, the config file is
                    // read for this setting at most once per process.
                    if (string.IsNullOrEmpty(_strLatestMIMSupportedVersion))
                    {
                        _strLatestMIMSupportedVersion = "1.3";
                    }
                }
                return _strLatestMIMSupportedVersion;
            }
        }
        /// <summary>
        /// Resolves the SECD path in order: the secdDoc attribute of the matching profile entry in
        /// the config, then the SecdDocForLibSrvcRecord app setting if it is allowed for the
        /// product version, then a version and culture rule; a version suffix is then appended. If
        /// anything throws, the path is not cached and an empty string is returned, so callers fall
        /// back to DefaultSecdDocument.
        /// </summary>
        private string GetSecdDocumentToLoad(ISchemaInfo SchemaInfo)
        {
            // A product version different from the previous call invalidates every cached path,
            // because the cache key holds only the profile ID and not the version.
            if (_strMIMVersionCache != SchemaInfo.ProductVersion)
            {
                UnloadAllSECDStuff();
            }
            _strMIMVersionCache = SchemaInfo.ProductVersion;

            if (_dicProfileSpecificSECDs == null)
            {
                _dicProfileSpecificSECDs = new Dictionary<string, string>();
            }

            // A null profile ID and an empty one share the key "".
            string strProfileIDFromHarvestingRs = string.IsNullOrEmpty(SchemaInfo.ProfileID) ? string.Empty : SchemaInfo.ProfileID;

            // On a cache hit the config file is not read again.
            if (_dicProfileSpecificSECDs.ContainsKey(strProfileIDFromHarvestingRs))
            {
                return _dicProfileSpecificSECDs[strProfileIDFromHarvestingRs];
            }

            XmlDocument xmlDocForConfigFile = new XmlDocument();
            string ConfigFilePath = Path.Combine(CatalogBrowserPath, "CatalogServicesUI.dll.config");
            // A missing or malformed config leaves the document empty, so the choice below falls
            // back to the defaults.
            try { xmlDocForConfigFile.Load(ConfigFilePath); } catch { }
            string SearchExpression = string.Empty;

            string SecdToLoad = string.Empty;

            try
            {
                if (!string.IsNullOrEmpty(strProfileIDFromHarvestingRs))
                {
                    // Quoting through ToXPathLiteral keeps the expression valid even when the
                    // profile ID contains quote characters.
                    SearchExpression = "/configuration/ProfileID/Profile[@Id=" + ToXPathLiteral(strProfileIDFromHarvestingRs) + "]";
                    // SecdToLoad stays empty when no profile matches, which lets the app-setting
                    // step below run.
                    GetAttributeValueFromConfigFile(xmlDocForConfigFile, SearchExpression, "secdDoc", ref SecdToLoad);
                }

                if (string.IsNullOrEmpty(SecdToLoad))
                {
                    SearchExpression = "/configuration/appSettings/add[@key='SecdDocForLibSrvcRecord']";
                    GetAttributeValueFromConfigFile(xmlDocForConfigFile, SearchExpression, "value", ref SecdToLoad);

                    // The setting may already carry a version suffix, so it is reduced to its bare
                    // name before the support check and before a suffix is added again.
                    SecdToLoad = GetSECDDocNameWithoutMIMVersion(SecdToLoad);
                    if (!string.IsNullOrEmpty(SchemaInfo.ProductVersion) && !string.IsNullOrEmpty(SecdToLoad))
                    {
                        // For example, "secd_Anzlic.xml" under product version "1.2" is rejected
                        // here, so the version rule below chooses the file instead.
                        if (!IsSecdDocSupportedForThisVersion(SecdToLoad, SchemaInfo.ProductVersion))
                        {
                            SecdToLoad = string.Empty;
                        }
                    }
                }

                string MIMVersion = string.Empty;
                //Use the ProductVersion, depending on the version use Gemini or ISO 19115
                MIMVersion = SchemaInfo.ProductVersion;

                //For LibraryServices SECD has to be set from app settings section
                //For LibraryServices if SECD has not set yet still then
                if (string.IsNullOrEmpty(SecdToLoad))
                {
                    //First of all is version set, if not use the latest one
                    //If still not available then
                    //Use 1.2 if 1.2 specified
                    //Use gemini if en-GB locale
                    //Use 1.3 for anything else
                    if (string.IsNullOrEmpty(MIMVersion) && SchemaInfo.IsLibraryServiceCatalog)
                    {
                        // Only library service catalogs inherit the configured latest version; any
                        // other catalog with no version takes the plain 19115 branch below.
                        MIMVersion = LatestMIMSupportedVersion;
                    }

                    if (!string.IsNullOrEmpty(MIMVersion))
                    {
                        Version Version_12 = new Version("1.2");
                        // Version throws on strings such as "abc" or a single component such as
                        // "2"; the outer catch then returns the still-empty path, and nothing is
                        // cached.
                        Version ActualMIMVersionUsed = new Version(MIMVersion);
                        // Versions "1.3" and "2.1" compare greater than 1.2 and get
                        // secd_19115.xml, while "1.2" or "1.1" fall to the culture rule.
                        if (ActualMIMVersionUsed.CompareTo(Version_12) > 0)
                        {
                            SecdToLoad = "secd_19115.xml"; //Compatible with 1.3 and 2.1
                        }
                        else
                        {
                            SecdToLoad = (System.Globalization.CultureInfo.CurrentCulture.Name == "en-GB" ? "secd_Gemini21.xml" : "secd_19115.xml");
                        }
                    }
                    else
                    {
                        //Let the easier way use 19115
                        SecdToLoad = "secd_19115.xml";
                    }
                }

                // For example, "secd_19115.xml" with version "2.1" becomes <assembly
                // dir>\secd_19115_2_1.xml, while version "1.2" leaves the name unchanged.
                SecdToLoad = Path.Combine(CatalogBrowserPath, GetSECDDocNameDependingOnMIMVersion(SecdToLoad, MIMVersion));
                // Add cannot meet a duplicate key here, because a cache hit on this key has
                // already returned above.
                _dicProfileSpecificSECDs.Add(strProfileIDFromHarvestingRs, SecdToLoad);
            }
            catch { }

            return SecdToLoad;
        }

        /// <summary>
        /// Builds an XPath string literal for any text: "abc" gives 'abc', and a value with an
        /// apostrophe, such as a'b, is wrapped in double quotes as "a'b".
        /// </summary>
        private static string ToXPathLiteral(string value)
        {
            if (!value.Contains("'"))
                return "'" + value + "'";
            if (!value.Contains("\""))
                return "\"" + value + "\"";
            // When both quote kinds occur, the value is split at each apostrophe, so it's "x"
            // becomes concat('it',"'",'s "x"').
            return "concat('" + value.Replace("'", "',\"'\",'") + "')";
        }

        /// <summary>
        /// Inserts the version, with dots turned into underscores, before ".xml"; version "1.2" is
        /// the only one that keeps the bare name.
        /// </summary>
        private string GetSECDDocNameDependingOnMIMVersion(string strSECD, string strMIMVersion)
        {
            if (!string.IsNullOrEmpty(strMIMVersion) && (strMIMVersion == "1.2"))
            {
                return strSECD;
            }
            // With both inputs empty, the result is secd_19115 plus the latest supported version,
            // for example secd_19115_1_3.xml when that version is "1.3".
            if (string.IsNullOrEmpty(strSECD) && string.IsNullOrEmpty(strMIMVersion))
            {
                strMIMVersion = LatestMIMSupportedVersion.Replace(".", "_");
                strSECD = @"secd_19115.xml".Replace(".xml", ("_" + strMIMVersion + ".xml"));
            }
            else if (string.IsNullOrEmpty(strMIMVersion))
            {
                // With no version, the latest supported one is used, so "secd_Anzlic.xml" becomes
                // secd_Anzlic_1_3.xml when the latest is "1.3".
                strMIMVersion = LatestMIMSupportedVersion.Replace(".", "_");
                strSECD = strSECD.Replace(".xml", ("_" + strMIMVersion + ".xml"));
            }
            else
            {
                strMIMVersion = strMIMVersion.Replace(".", "_");
                strSECD = strSECD.Replace(".xml", ("_" + strMIMVersion + ".xml"));
            }
            return strSECD;
        }
        /// <summary>
        /// Maps a possibly version-suffixed name back to one of the four known SECD names. It tries
        /// an exact match first, then looks for each name minus ".xml" inside the input, checking
        /// 19115 first. For example, "secd_Gemini21_1_3.xml" gives "secd_Gemini21.xml", and
        /// unrecognised input, including "", is returned unchanged.
        /// </summary>
        private string GetSECDDocNameWithoutMIMVersion(string strSECDDoc)
        {
            #region CheckExactMatchFirstOtherwiseCompleteStringContains
            switch (strSECDDoc)
            {
                case "secd_19115.xml":
                    return "secd_19115.xml";
                case "secd_Gemini21.xml":
                    return "secd_Gemini21.xml";
                case "secd_Anzlic.xml":
                    return "secd_Anzlic.xml";
                case "secd_Inspire.xml":
                    return "secd_Inspire.xml";
                default:
                    // Removing the last four characters strips ".xml", leaving the stem
                    // "secd_19115" to search for.
                    if ((strSECDDoc).Contains("secd_19115.xml".Remove(("secd_19115.xml".Length - 4)))) return "secd_19115.xml";
                    else break;
            }
            {
                if ((strSECDDoc).Contains("secd_Gemini21.xml".Remove(("secd_Gemini21.xml".Length - 4)))) return "secd_Gemini21.xml";
            }
            {
                if ((strSECDDoc).Contains("secd_Anzlic.xml".Remove(("secd_Anzlic.xml".Length - 4)))) return "secd_Anzlic.xml";
            }
            {
                if ((strSECDDoc).Contains("secd_Inspire.xml".Remove(("secd_Inspire.xml".Length - 4)))) return "secd_Inspire.xml";
            }
            #endregion
            return strSECDDoc;
        }
        /// <summary>
        /// Version "1.2" allows only the 19115 and Gemini21 documents; any other version also
        /// allows Anzlic and Inspire, and names outside these four are always rejected.
        /// </summary>
        private bool IsSecdDocSupportedForThisVersion(string strSecdDoc, string ProductVersion)
        {
            if (ProductVersion == "1.2")
            {
                if (strSecdDoc == "secd_19115.xml" || strSecdDoc == "secd_Gemini21.xml")
                {
                    return true;
                }
                else return false;
            }
            if (strSecdDoc == "secd_19115.xml" || strSecdDoc == "secd_Gemini21.xml" || strSecdDoc == "secd_Anzlic.xml" || strSecdDoc == "secd_Inspire.xml")
            {
                return true;
            }
            else return false;
        }
        /// <summary>
        /// Value is left untouched when the node is missing or when anything throws, including a
        /// document that never loaded and so has no root element.
        /// </summary>
        private void GetAttributeValueFromConfigFile(XmlDocument xmlDocumentForConfigFile, string SearchExpression, string AttributeName, ref string Value)
        {
            try
            {
                XmlNode xmlNode = xmlDocumentForConfigFile.DocumentElement.SelectSingleNode(SearchExpression);
                if (xmlNode != null)
                {
                    Value = XmlUtility.GetAttributeValue(xmlNode, AttributeName, "");
                }
            }
            catch { }
        }
        /// <summary>
        /// Dropping the dictionary makes the next lookup rebuild it, and the SECD class is told to
        /// unload whatever it has loaded.
        /// </summary>
        private void UnloadAllSECDStuff()
        {
            _dicProfileSpecificSECDs = null;
            Secd.UnloadAllSECDs();
        }
        #region ISchemaViewerProvider Members

        /// <summary>
        /// Returns null when the string is not well-formed XML or is not a gmd MD_Metadata record;
        /// otherwise the result is the same as CreateViewerForRecord's.
        /// </summary>
        public IRecordViewer GetViewerForRecord(string viewName, string xmlRecord, ISchemaInfo ISchemaInfo)
        {
            XmlDocument xmlDocForRecord = GetXmlDocRecord(xmlRecord);
            if (xmlDocForRecord != null)
            {
                //Either you take name of SECD from SchemaInfo or use the default SECD
                string strSecdDocument=GetSecdDocumentToLoad(ISchemaInfo);
                return CreateViewerForRecord(viewName, xmlRecord, xmlDocForRecord, strSecdDocument);
            }
            return null;
        }
        private IRecordViewer CreateViewerForRecord(string viewName, string xmlRecord, XmlDocument xmlDocForRecord, string strSecdDocument)
        {
            // An empty path, which comes from a failed lookup, is replaced by the versioned
            // default under the SECD folder.
            if (string.IsNullOrEmpty(strSecdDocument))
            {
                strSecdDocument = DefaultSecdDocument;
            }
            SchemaViewer recordViewer = new SchemaViewer();
            recordViewer.RawValue = xmlRecord;
            recordViewer.OutputSchema = ISO_OUTPUT_SCHEMA;
            recordViewer.ViewName = viewName;
            // The namespace manager starts empty and is shared with the UI creator, so prefixes
            // added to it later are also seen by the creator.
            XmlNamespaceManager nsmgr = new XmlNamespaceManager(xmlDocForRecord.NameTable);
            try
            {
                //Code for UI
                GenericEditor UIForGenericEditor = new GenericEditor();
                recordViewer.UserControl = UIForGenericEditor;
                MetadataUICreator mdUICreator = new MetadataUICreator(
                                    strSecdDocument, xmlDocForRecord, nsmgr);

                // SecdInfo is available only after the creator is built, and its prefixes must be
                // registered before GenerateEditor and before the gmd and gco queries further
                // down, which resolve only through these namespaces.
                foreach (String prefix in mdUICreator.SecdInfo.Namespaces.Keys)
                {
                    nsmgr.AddNamespace(prefix,
                            mdUICreator.SecdInfo.Namespaces[prefix]);
                }
                mdUICreator.GenerateEditor(viewName, UIForGenericEditor.MainStackPanel);
                UIForGenericEditor.MetadataUICreator = mdUICreator;
                //Code for UI End
            }
            catch
            {
                // A failure anywhere in building the UI yields no viewer at all rather than a
                // partly built one.
                return null;
            }


            // The viewer ID is set only when the record has a file identifier; otherwise it keeps
            // its default.
            string strXPath = "/gmd:MD_Metadata/gmd:fileIdentifier/gco:CharacterString";
            XmlNode xNd = xmlDocForRecord.SelectSingleNode(strXPath, nsmgr);
            if (xNd != null)
            {
                recordViewer.ID = xNd.InnerText.Trim();
            }

            strXPath = "/gmd:MD_Metadata/gmd:distributionInfo" +
                            "/gmd:MD_Distribution/gmd:transferOptions" +
                            "/gmd:MD_DigitalTransferOptions/gmd:onLine" +
                            "/gmd:CI_OnlineResource";
            // One distribution entry is added per online resource that has a linkage; those
            // without one are skipped.
            XmlNodeList xNdList = xmlDocForRecord.SelectNodes(strXPath, nsmgr);
            if (xNdList != null)
            {
                foreach (XmlNode node in xNdList)
                {
                    // Protocol, description and name are optional and stay null when their
                    // elements are absent.
                    string strLinkage = null;
                    string strProtocol = null;
                    string strDescription = null;
                    string strName = null;

                    //this will succeed only if I'm an element
                    XmlElement xElement = node as XmlElement;

                    if (xElement != null)
                    {
                        // The try is per entry, so one bad online resource is skipped without
                        // losing the others.
                        try
                        {
                            if (xElement["linkage", nsmgr.LookupNamespace("gmd")] == null)
                            {
                                continue;
                            }

                            strLinkage = xElement["linkage", nsmgr.LookupNamespace("gmd")].InnerText.Trim();

                            if (xElement["protocol", nsmgr.LookupNamespace("gmd")] != null)
                            {
                                strProtocol = xElement["protocol", nsmgr.LookupNamespace("gmd")].InnerText.Trim();
                            }

                            if (xElement["description", nsmgr.LookupNamespace("gmd")] != null)
                            {
                                strDescription = xElement["description", nsmgr.LookupNamespace("gmd")].InnerText.Trim();
                            }

                            if (xElement["name", nsmgr.LookupNamespace("gmd")] != null)
                            {
                                strName = xElement["name", nsmgr.LookupNamespace("gmd")].InnerText.Trim();
                            }

                            recordViewer.DistributionOptionsInternal.Add(new DistributionInfo(
                                strLinkage, strProtocol, strName, strDescription));
                        }
                        catch { }
                    }
                }
            }

            strXPath = "/gmd:MD_Metadata/gmd:identificationInfo" +
                            "/gmd:MD_DataIdentification/gmd:extent" +
                            "/gmd:EX_Extent/gmd:geographicElement" +
                            "/gmd:EX_GeographicBoundingBox";
            // Only the first bounding box in the record is read, and any coordinate element that
            // is missing leaves its side at 0.0.
            xNd = xmlDocForRecord.DocumentElement.SelectSingleNode(strXPath, nsmgr);
            if (xNd != null)
            {
                double west = 0.0;
                double east = 0.0;
                double north = 0.0;
                double south = 0.0;
                try
                {
                    // A child counts only when its first child is a Decimal element, and anything
                    // other than the four bound names is ignored.
                    foreach (XmlNode child in xNd.ChildNodes)
                    {
                        //just a basic check here
                        if (child.ChildNodes.Count >= 1 &&
                                child.ChildNodes[0].LocalName == "Decimal")
                        {
                            switch (child.LocalName)
                            {
                                case "westBoundLongitude":
                                    west = double.Parse(child.ChildNodes[0].InnerText, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture);
                                    break;

                                case "eastBoundLongitude":
                                    east = double.Parse(child.ChildNodes[0].InnerText, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture);
                                    break;

                                case "northBoundLatitude":
                                    north = double.Parse(child.ChildNodes[0].InnerText, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture);
                                    break;

                                case "southBoundLatitude":
                                    south = double.Parse(child.ChildNodes[0].InnerText, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture);
                                    break;
                            }
                        }
                    }

                    // The constructor takes west, south, east, north; if any value fails to parse,
                    // BoundingBox is left unset.
                    recordViewer.BoundingBox = new LANVARIO.Ogc.Ows.BoundingBox(west, south, east, north);
                }
                catch { }
            }

            return recordViewer;
        }


        /// <summary>
        /// Editors are offered only for records whose output schema is the ISO one and only for
        /// library service catalogs; otherwise the result is null.
        /// </summary>
        public IRecordViewer GetEditorForRecord(IRecordViewer inputRecord, ISchemaInfo ISchemaInfo)
        {
            if (inputRecord.OutputSchema != ISO_OUTPUT_SCHEMA || !ISchemaInfo.IsLibraryServiceCatalog)
                return null;

            return CreateEditorForRecord(inputRecord, GetSecdDocumentToLoad(ISchemaInfo));
        }

        /// <summary>
        /// Returns null when the raw record fails GetXmlDocRecord or when building the UI throws;
        /// properties of the input viewer are carried over, except that the view name is forced to
        /// "edit".
        /// </summary>
        private IRecordViewer CreateEditorForRecord(IRecordViewer inputRecord, string strSecdDocument)
        {
            if (string.IsNullOrEmpty(strSecdDocument))
            {
                strSecdDocument = DefaultSecdDocument;
            }
            SchemaViewer recordEditor = null;
            XmlDocument xmlDocForRecord = GetXmlDocRecord(inputRecord.RawValue);
            if (xmlDocForRecord != null)
            {
                recordEditor = new SchemaViewer();
                recordEditor.RawValue = inputRecord.RawValue;
                recordEditor.ViewName = "edit";
                recordEditor.OutputSchema = inputRecord.OutputSchema;
                recordEditor.BoundingBox = inputRecord.BoundingBox;
                recordEditor.CatalogServer = inputRecord.CatalogServer;
                recordEditor.ID = inputRecord.ID;

                // The data provider becomes the control's DataContext, so the XPath bindings of
                // the field controls read and write this document directly.
                XmlDataProvider xmlDataProvider = new XmlDataProvider();
                XmlNamespaceManager nsmgr = new XmlNamespaceManager(xmlDocForRecord.NameTable);
                // The same manager goes to both the provider and the creator, so the SECD
                // namespaces added below are also available to the binding XPaths.
                xmlDataProvider.XmlNamespaceManager = nsmgr;
                xmlDataProvider.Document = xmlDocForRecord;

                try
                {
                    //Code for UI
                    GenericEditor UIForGenericEditor = new GenericEditor();
                    recordEditor.UserControl = UIForGenericEditor;
                    recordEditor.UserControl.DataContext = xmlDataProvider;


                    MetadataUICreator mdUICreator = new MetadataUICreator(
                                       strSecdDocument, xmlDataProvider.Document,
                                       xmlDataProvider.XmlNamespaceManager);

                    foreach (String prefix in mdUICreator.SecdInfo.Namespaces.Keys)
                    {
                        nsmgr.AddNamespace(prefix,
                            mdUICreator.SecdInfo.Namespaces[prefix]);
                    }
                    mdUICreator.GenerateEditor("edit", UIForGenericEditor.MainStackPanel);
                    UIForGenericEditor.MetadataUICreator = mdUICreator;
                    //Code for UI End
                }
                catch
                {
                    return null;
                }
            }
            return recordEditor;
        }

        /// <summary>
        /// Needs a non-null record and schema info, a library service catalog and a raw value that
        /// passes the same parse and root checks as the viewer.
        /// </summary>
        public bool CanEditMetadataRecord(IRecordViewer inputRecord, ISchemaInfo ISchemaInfo)
        {
            if (inputRecord == null || ISchemaInfo == null || !ISchemaInfo.IsLibraryServiceCatalog)
                return false;
            return (GetXmlDocRecord(inputRecord.RawValue) != null);
        }

        #endregion

        #region Helper methods

        /// <summary>
        /// Returns null for XML that cannot be parsed, for a root that neither declares a prefix
        /// for the ISO namespace nor lies in it, and for any root local name other than
        /// MD_Metadata.
        /// </summary>
        private XmlDocument GetXmlDocRecord(string strRecord)
        {
            XmlDocument xmlDocRecord = new XmlDocument();
            try
            {
                xmlDocRecord.LoadXml(strRecord);
            }
            catch
            {
                return null;
            }
            //Check for null namespace will allow queries to execute even though the input document does not specify any namespaces

            if (string.IsNullOrEmpty(xmlDocRecord.DocumentElement.GetPrefixOfNamespace(ISO_SCHEMA_NS))
                    && xmlDocRecord.DocumentElement.NamespaceURI != ISO_SCHEMA_NS)
            {
                return null;
            }

            if (xmlDocRecord.DocumentElement.LocalName != ISO_LOCAL_NAME)
            {
                return null;
            }
            return xmlDocRecord;
        }

        #endregion
    }

    /// <summary>
    /// Supplies strings from the assembly's GenericEditorResourceDictionary.xaml, loaded on first
    /// use.
    /// </summary>
    public static class ResourceManager
    {
        private static ResourceDictionary _dictionary;

        static ResourceManager()
        {
        }

        private static ResourceDictionary ResourceDictionary
        {
            get
            {
                // When both load attempts fail, the field stays null and loading is tried again on
                // the next access.
                if (_dictionary == null)
                {
                    _dictionary = new ResourceDictionary();
                    string baseName = "/" + Assembly.GetExecutingAssembly().GetName().Name + ";component/GenericEditorResourceDictionary.xaml";
                    try
                    {
                        // The pack URI is tried first; if it throws, the relative component URI
                        // below is used instead.
                        _dictionary.Source =
                                new Uri("pack://application:,,," + baseName,
                                        UriKind.RelativeOrAbsolute);
                    }
                    catch (Exception)
                    {
                        _dictionary = null;
                    }

                    try
                    {

                        if (_dictionary == null)
                        {
                            _dictionary = (ResourceDictionary)Application.LoadComponent(new Uri(baseName, UriKind.Relative));
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
                return _dictionary;
            }
        }

        /// <summary>
        /// Looks up a resource by key and, when arguments are given, formats it with them; for
        /// example "Count {0}" with 5 gives "Count 5".
        /// </summary>
        public static string GetString(string key, params object[] args)
        {
            string sretvalue = "";
            try
            {
                // A missing key or a dictionary that never loaded causes an exception here, as
                // does a format string that does not fit the arguments, and every such case
                // returns the error text below.
                sretvalue = ResourceDictionary[key].ToString();
                if (null != args && args.Length > 0)
                {
                    sretvalue = String.Format(sretvalue,args);
                }
            }
            catch (Exception)
            {
                return "Error: string '" + key + "' not found in ResourceDictionary";
            }
            return sretvalue;
        }
    }
}
