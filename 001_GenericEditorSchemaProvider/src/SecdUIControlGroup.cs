/*
 * Resolves a reference to a named uiControlGroup and wraps the matching container node. Process
 * looks the group up across the whole Secd document and creates one child of the kind its
 * displayType names. CreateUI adds no control of its own and passes creation on to that child.
 */
using System.Xml;

namespace GenericEditorSchemaProvider
{
    class SecdUIControlGroup : SecdUINode
    {
        public SecdUIControlGroup(XmlNode xmlNode, SecdUINode parentSecdUINode, Secd secd)
            : base(xmlNode, parentSecdUINode, secd)
        { }

        protected override void Process()
        {
            // The element's trimmed text is the group id, and the absolute path finds the group
            // wherever this reference sits, so several references can each build their own nodes
            // from one shared definition.
            string selectPath = "/NM:SchemaEditorControlDocument/NM:uiControlGroups/NM:uiControlGroup[@id='"
                + _xmlNode.InnerText.Trim() + "']";

            XmlNode controlElementGroupNode = _secd.SecdDoc.DocumentElement.SelectSingleNode(selectPath, _secd.XmlnsManagerForSecdDoc);

            // A missing group or an unknown displayType leaves this node with no children.
            if (controlElementGroupNode != null)
            {
                string displayType = XmlUtility.GetAttributeValue(controlElementGroupNode, "displayType", "");

                switch (displayType)
                {
                    case "xExpander":
                        this.ChildrenSecdUINodes.Add(new SecdExpander(controlElementGroupNode, this, _secd));
                        break;

                    case "xGroupBox":
                        this.ChildrenSecdUINodes.Add(new SecdGroupBox(controlElementGroupNode, this, _secd));
                        break;

                    case "xTabControl":
                        this.ChildrenSecdUINodes.Add(new SecdTabControl(controlElementGroupNode, this, _secd));
                        break;

                    case "xHorizontalRightPanel":
                    case "xHorizontalPanel":
                    case "xVerticalPanel":
                        this.ChildrenSecdUINodes.Add(new SecdPanel(controlElementGroupNode, this, _secd));
                        break;

                    case "xTab":
                        this.ChildrenSecdUINodes.Add(new SecdTabItem(controlElementGroupNode, this, _secd));
                        break;

                    case "xTable":
                        this.ChildrenSecdUINodes.Add(new SecdTable(controlElementGroupNode, this, _secd));
                        break;

                    case "#comment":
                        break;
                }
            }
        }

        public override xUserControl CreateUI(MetadataUICreator parentMetadataUICreator, object parentUI, xCollectionView parentCollectionView)
        {
            return CreateChildUI(parentMetadataUICreator, parentUI, parentCollectionView);
        }
    }
}
