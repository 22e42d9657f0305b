/*
 * Loads the key and value attributes of each stringResource element into secd.StringResources,
 * which SecdMDRDataBindings reads to resolve braced default values.
 */
using System.Xml;

namespace GenericEditorSchemaProvider
{
    class SecdStringResources : SecdCollectionNode
    {
        public SecdStringResources(XmlNode xmlNode, Secd secd)
                : base(xmlNode, secd)
        {
        }

        protected override void Process(Secd secd)
        {
            foreach (XmlNode node in this._xmlNode.ChildNodes)
            {
                switch (node.Name)
                {
                    case "stringResource":
                        //Note: strings tagged in string resource may be repeated; the first one wins.
                        string stringKey = XmlUtility.GetAttributeValue(node, "key", "");

                        // An entry without a key attribute is stored under the empty key, and one
                        // without a value maps to an empty string.
                        if (secd.StringResources.ContainsKey(stringKey) == false)
                        {
                            secd.StringResources.Add(stringKey, XmlUtility.GetAttributeValue(node, "value", ""));
                        }

                        break;
                    case "#comment":
                        break;
                }
            }
        }
    }
}
