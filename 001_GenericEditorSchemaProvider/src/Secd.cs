using System.Collections.Generic;
using System.Xml;

namespace GenericEditorSchemaProvider
{
    /// <summary>
    /// A schema editor control document (SECD): the form definition read from one file. Each file
    /// is read once and kept until UnloadAllSECDs. The sections are read in the order the parsers
    /// need each other: string resources, enumerations, data bindings, fields, then views, which
    /// are built when asked for.
    /// </summary>
    public class Secd
    {
        #region ***** FIELDS *****

        /// <summary>
        /// Loaded form definitions by the path they were asked for.
        /// </summary>
        private static Dictionary<string, Secd> _loadedSecds = new Dictionary<string, Secd>();

        #endregion

        #region ***** CONSTRUCTORS *****

        private Secd(string strSecdDocument)
        {
            Namespaces = new Dictionary<string, string>();
            StringResources = new Dictionary<string, string>();
            EnumerationDetails = new Dictionary<string, EnumerationDetail>();
            DataBindingDetails = new Dictionary<string, DataBindingDetail>();
            OrderedDataBinding = new List<DataBindingDetail>();
            Fields = new Dictionary<string, FieldDetail>();
            MelsaNexSpecificDefaultValueOverrideSettings = new Dictionary<string, string>();
            MelsaNexSpecificNillibleValueOverrideSettings = new Dictionary<string, string>();
            MelsaNexSpecificUpdateOwnerOverrideSettings = new Dictionary<string, string>();

            SecdDoc = new XmlDocument();
            SecdDoc.Load(strSecdDocument);

            XmlElement root = SecdDoc.DocumentElement;
            XmlnsManagerForSecdDoc = new XmlNamespaceManager(SecdDoc.NameTable);
            XmlnsManagerForSecdDoc.AddNamespace("NM", root.NamespaceURI);

            // The record's namespaces are the prefixes the form definition declares on its root,
            // e.g. xmlns:gmd, so the prefixes in its XPaths resolve against the record.
            foreach (XmlAttribute xmlAttribute in root.Attributes)
            {
                if (xmlAttribute.Prefix == "xmlns")
                {
                    Namespaces[xmlAttribute.LocalName] = xmlAttribute.Value;
                }
            }

            XmlNode xmlNode = root.SelectSingleNode("NM:stringResources", XmlnsManagerForSecdDoc);
            if (xmlNode != null)
            {
                new SecdStringResources(xmlNode, this);
            }

            xmlNode = root.SelectSingleNode("NM:enumerations", XmlnsManagerForSecdDoc);
            if (xmlNode != null)
            {
                new SecdEnumerations(xmlNode, this);
            }

            xmlNode = root.SelectSingleNode("NM:mdrDataBindings", XmlnsManagerForSecdDoc);
            if (xmlNode != null)
            {
                new SecdMDRDataBindings(xmlNode, this);

                // Node creation and ordering follow the order the bindings are written in.
                foreach (XmlNode bindingNode in xmlNode.SelectNodes("NM:mdrDataBinding", XmlnsManagerForSecdDoc))
                {
                    OrderedDataBinding.Add(DataBindingDetails[XmlUtility.GetAttributeValue(bindingNode, "id", "")]);
                }
            }

            xmlNode = root.SelectSingleNode("NM:fields", XmlnsManagerForSecdDoc);
            if (xmlNode != null)
            {
                new SecdFields(xmlNode, this);
            }
        }

        #endregion

        #region ***** PROPERTIES *****

        public XmlDocument SecdDoc { get; private set; }

        /// <summary>
        /// Binds the prefix NM to the namespace of the form definition document.
        /// </summary>
        public XmlNamespaceManager XmlnsManagerForSecdDoc { get; private set; }

        /// <summary>
        /// Prefix to namespace URI of the records this form definition edits.
        /// </summary>
        public Dictionary<string, string> Namespaces { get; private set; }

        public Dictionary<string, string> StringResources { get; private set; }
        public Dictionary<string, EnumerationDetail> EnumerationDetails { get; private set; }
        public Dictionary<string, DataBindingDetail> DataBindingDetails { get; private set; }

        /// <summary>
        /// The data bindings in the order they are written, which is the schema order.
        /// </summary>
        public List<DataBindingDetail> OrderedDataBinding { get; private set; }

        public Dictionary<string, FieldDetail> Fields { get; private set; }

        /// <summary>
        /// Data binding ID to default value that replaces the one in the form definition.
        /// </summary>
        public Dictionary<string, string> MelsaNexSpecificDefaultValueOverrideSettings { get; private set; }

        /// <summary>
        /// Data binding ID to "true"/"false" that replaces the nillible rule in the form definition.
        /// </summary>
        public Dictionary<string, string> MelsaNexSpecificNillibleValueOverrideSettings { get; private set; }

        /// <summary>
        /// Data binding ID to "true"/"false" for whether the owner is updated.
        /// </summary>
        public Dictionary<string, string> MelsaNexSpecificUpdateOwnerOverrideSettings { get; private set; }

        #endregion

        #region ***** METHODS *****

        /// <summary>
        /// Returns the form definition of the file, reading it on the first request only.
        /// </summary>
        public static Secd GetSecd(string strSecdDocument)
        {
            Secd secd;
            if (!_loadedSecds.TryGetValue(strSecdDocument, out secd))
            {
                secd = new Secd(strSecdDocument);
                _loadedSecds.Add(strSecdDocument, secd);
            }

            return secd;
        }

        /// <summary>
        /// Forgets every loaded form definition, so the next request reads the file again.
        /// </summary>
        public static void UnloadAllSECDs()
        {
            _loadedSecds.Clear();
        }

        /// <summary>
        /// Builds the view of the given id; null when the form definition has none.
        /// </summary>
        public SecdView GetSecdView(string strViewID)
        {
            foreach (XmlNode viewNode in SecdDoc.DocumentElement.SelectNodes("NM:views/NM:view", XmlnsManagerForSecdDoc))
            {
                if (XmlUtility.GetAttributeValue(viewNode, "id", "") == strViewID)
                {
                    return new SecdView(viewNode, null, this);
                }
            }

            return null;
        }

        /// <summary>
        /// The string resource named by the node's code attribute; when there is none, the text of
        /// its default attribute.
        /// </summary>
        public string GetStringResource(XmlNode xmlNode, string strCodeAttribute, string strDefaultAttribute)
        {
            string strCode = XmlUtility.GetAttributeValue(xmlNode, strCodeAttribute, "");
            if (!string.IsNullOrEmpty(strCode) && StringResources.ContainsKey(strCode))
            {
                return StringResources[strCode];
            }

            return XmlUtility.GetAttributeValue(xmlNode, strDefaultAttribute, "");
        }

        #endregion
    }
}
