/*
 * Base for Secd sections that fill collections on the Secd; the constructor runs Process at once,
 * so building one parses it, after derived field initializers but before any derived constructor
 * body.
 */
using System.Xml;

namespace GenericEditorSchemaProvider
{
    public abstract class SecdCollectionNode : SecdNode
    {
        public SecdCollectionNode(XmlNode xmlNode, Secd secd)
            : base(xmlNode)
        {
            Process(secd);
        }

        protected abstract void Process(Secd secd);
    }
}
