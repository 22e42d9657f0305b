/*
 * Builds a WPF DockPanel for a Secd panel group and records, from the displayType attribute, which
 * side its children dock to. Only controlElements children are turned into nodes; label and
 * tooltip elements are skipped.
 */
using System.Windows;
using System.Windows.Controls;
using System.Xml;

namespace GenericEditorSchemaProvider
{
    class SecdPanel : SecdUINode
    {
        private Dock Dock;
        public SecdPanel(XmlNode xmlNode, SecdUINode parentSecdUINode, Secd secd)
            : base(xmlNode, parentSecdUINode, secd)
        { }

        protected override void Process()
        {
            GetMultiplicityDetails();
            string displayType = XmlUtility.GetAttributeValue(_xmlNode, "displayType", "");
            // An unrecognised displayType leaves Dock at its default, Dock.Left, the same as
            // xHorizontalPanel.
            switch (displayType)
            {
                case "xHorizontalPanel":
                    Dock = System.Windows.Controls.Dock.Left;
                    break;

                case "xHorizontalRightPanel":
                    Dock = System.Windows.Controls.Dock.Right;
                    break;

                case "xVerticalPanel":
                    Dock = System.Windows.Controls.Dock.Top;
                    break;
            }

            foreach (XmlNode node in _xmlNode.ChildNodes)
            {
                displayType = node.Name;
                switch (displayType)
                {
                    case "controlElements":
                        this.ChildrenSecdUINodes.Add(new SecdControlElements(node, this, _secd));
                        break;
                    case "label":
                        break;
                    case "tooltip":
                        break;
                    case "#comment":
                        break;
                }
            }
        }

        public override xUserControl CreateUI(MetadataUICreator parentMetadataUICreator, object parentUI, xCollectionView parentCollectionView)
        {
            DockPanel dockPanel = new DockPanel();
            // The dock side is stored in Tag rather than applied here; the panel is attached to
            // the parent only when its children produced a control.
            dockPanel.Tag = Dock;

            xUserControl uiCtrl = this.CreateChildUI(parentMetadataUICreator, dockPanel, parentCollectionView);
            if (uiCtrl != null)
            {
                PutChildUiIntoItsParentUI(parentUI, dockPanel, this);
            }

            return uiCtrl;
        }
    }
}
