/*
 * Collects the controls of a layout cell. Process turns each uiControl, field and uiControlGroup
 * child element into a matching child node, in document order, and ignores comments and any other
 * element names. CreateUI only builds the UI of those children.
 */
using System;
using System.Xml;

namespace GenericEditorSchemaProvider
{
    internal class SecdControlElements : SecdUINode
    {
        public SecdControlElements(XmlNode xmlNode, SecdUINode parentSecdUINode, Secd secd)
            : base(xmlNode, parentSecdUINode, secd)
        {
        }

        protected override void Process()
        {
            foreach (XmlNode childNode in _xmlNode.ChildNodes)
            {
                string name = childNode.Name;
                switch (name)
                {
                    case "uiControl":
                        base.ChildrenSecdUINodes.Add(new SecdUIControl(childNode, this, _secd));
                        break;
                    case "field":
                        SecdViewField viewField = new SecdViewField(childNode, this, _secd);
                        // When the field exposes a DummyParent, that node is added in the field's
                        // place, so the field reaches the UI tree only through it.
                        if (viewField.DummyParent != null)
                        {
                            base.ChildrenSecdUINodes.Add(viewField.DummyParent);
                        }
                        else
                        {
                            base.ChildrenSecdUINodes.Add(viewField);
                        }
                        break;
                    case "uiControlGroup":
                        base.ChildrenSecdUINodes.Add(new SecdUIControlGroup(childNode, this, _secd));
                        break;
                    case "#comment":
                        break;
                }
            }
        }

        public override xUserControl CreateUI(MetadataUICreator parentMetadataUICreator, Object parentUI, xCollectionView parentCollectionView)
        {
            // No UI of its own is made; the children are put straight into parentUI.
            return CreateChildUI(parentMetadataUICreator, parentUI, parentCollectionView);
        }
    }
}
