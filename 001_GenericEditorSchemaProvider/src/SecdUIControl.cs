/*
 * Sends a generic control node of the layout XML to a specialized node chosen by its displayType
 * attribute. Process wraps the same XML node in the matching specialized type and adds it as a
 * child. CreateUI then builds that child's UI through CreateChildUI. A missing or unknown
 * displayType leaves this node without a child from Process.
 */
using System.Xml;

namespace GenericEditorSchemaProvider
{
    class SecdUIControl : SecdUINode
    {
        public SecdUIControl(XmlNode xmlNode, SecdUINode parentSecdUINode, Secd secd)
            : base(xmlNode, parentSecdUINode, secd)
        {
        }

        //Specialized Processing Function
        protected override void Process()
        {
            string strNodeType = XmlUtility.GetAttributeValue(_xmlNode, "displayType", "");
            // With no displayType nothing is created, so this node gets no child here.
            if (string.IsNullOrEmpty(strNodeType) == true)
                return;

            switch (strNodeType)
            {
                case "xTabControl":
                {
                    // Each case passes this node's own XML node on, so the specialized node reads
                    // the same element's children and this node only acts as its parent.
                    SecdTabControl childSecdTabControl = new SecdTabControl(_xmlNode, this, _secd);
                    ChildrenSecdUINodes.Add(childSecdTabControl);
                }
                break;

                case "xTab":
                {
                    SecdTabItem childSecdTabItem = new SecdTabItem(_xmlNode, this, _secd);
                    ChildrenSecdUINodes.Add(childSecdTabItem);
                }
                break;

                case "xExpander":
                {
                    SecdExpander childSecdExpander = new SecdExpander(_xmlNode, this, _secd);
                    ChildrenSecdUINodes.Add(childSecdExpander);
                }
                break;

                case "xGroupBox":
                    {
                        SecdGroupBox children = new SecdGroupBox(_xmlNode, this, _secd);
                        ChildrenSecdUINodes.Add(children);
                    }
                    break;


                case "xLabel":
                    SecdLabel childSecdLabel = new SecdLabel(_xmlNode, this, _secd);
                    ChildrenSecdUINodes.Add(childSecdLabel);

                    break;

                case "xHorizontalPanel":
                // All three panel kinds share SecdPanel, which receives the XML node that carries
                // the displayType.
                case "xHorizontalRightPanel":
                case "xVerticalPanel":
                    {
                        SecdPanel children = new SecdPanel(_xmlNode, this, _secd);
                        ChildrenSecdUINodes.Add(children);
                    }
                    break;

                case "xTable":
                {
                    SecdTable children = new SecdTable(_xmlNode, this, _secd);
                    ChildrenSecdUINodes.Add(children);
                }
                break;

                case "xTableRow":
                { 
                    SecdRow children = new SecdRow(_xmlNode, this, _secd);
                    ChildrenSecdUINodes.Add(children);
                    }
                    break;
                case "xTableCol":
                {
                    SecdColumn children = new SecdColumn(_xmlNode, this, _secd);
                    ChildrenSecdUINodes.Add(children);
                }
                break;
            }
        }

        //Specialized CreateUI
        public override xUserControl CreateUI(MetadataUICreator parentMetadataUICreator, object parentUI, xCollectionView parentCollectionView)
        {
            // No control is made here; the UI comes from the children built in Process.
            return CreateChildUI(parentMetadataUICreator, parentUI, parentCollectionView);
        }
    }
}
