/*
 * Root of the Secd node types: it only keeps the XML element the node was built from, for
 * subclasses to parse.
 */
using System.Xml;

namespace GenericEditorSchemaProvider
{
    public abstract class SecdNode
    {
        #region ***** FIELDS *****

        protected XmlNode _xmlNode;

        #endregion

        #region ***** CONSTRUCTORS *****

        public SecdNode(XmlNode xmlNode)
        {
            _xmlNode = xmlNode;
        }

        #endregion
    }
}
