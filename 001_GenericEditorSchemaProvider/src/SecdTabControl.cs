/*
 * Turns a tab-control node of the layout XML into a WPF TabControl, or, when its multiplicity is
 * more than one, into the source of the header binding for repeating tabs. Process reads the
 * label, tooltip and example text and builds SecdControlElements children. The constructor then
 * searches those children for the first SecdTabItem and takes its header binding ID and label.
 * CreateUI wraps the children in a TabControl only when the multiplicity is one. Otherwise they
 * are built straight into the given parent UI, and xCollectionView reads the two public header
 * fields when it makes an xTabControl.
 */
using System.Windows;
using System.Windows.Controls;
using System.Xml;

namespace GenericEditorSchemaProvider
{
    public class SecdTabControl : SecdUINode
    {
        /// <summary>
        /// Read by xCollectionView.CreateCollectionViewForTheCollection to look up each generated
        /// tab's header binding; stays empty when the multiplicity is one.
        /// </summary>
        public string TabItemHeaderDataBindingID = string.Empty;
        public string DefaultTabItemHeader = string.Empty;
        private string Label = string.Empty;
        private string ToolTip = string.Empty;
        private string ExampleUsage = string.Empty;

        public SecdTabControl(XmlNode xmlNode, SecdUINode parentSecdUINode, Secd secd)
            : base(xmlNode, parentSecdUINode, secd)
        {
            // The search walks ChildrenSecdUINodes, so it finds a header only if the children
            // already exist when the base constructor returns. Field initializers run before the
            // base constructor, so they cannot reset values set during it.
            if (IsMultiplicityMoreThanOne == true)
                GetTabItemHeaderDataBindingID(this, out TabItemHeaderDataBindingID, out DefaultTabItemHeader);
        }

        /// <summary>
        /// Depth-first search that stops at the first SecdTabItem found and returns true. It writes
        /// both out values before recursing, so if no tab item exists anywhere both values end up
        /// empty.
        /// </summary>
        bool GetTabItemHeaderDataBindingID(SecdUINode secdUINode, out string strTabItemHeaderDataBindingID, out string DefaultTabItemHeader)
        {
            strTabItemHeaderDataBindingID = string.Empty;
            DefaultTabItemHeader = string.Empty;

            foreach (SecdUINode child in secdUINode.ChildrenSecdUINodes)
            {
                if (child is SecdTabItem)
                {
                    strTabItemHeaderDataBindingID = (child as SecdTabItem).HeaderDataBindingID;
                    DefaultTabItemHeader = (child as SecdTabItem).Label;

                    return true;
                }

                if (GetTabItemHeaderDataBindingID(child, out strTabItemHeaderDataBindingID, out DefaultTabItemHeader))
                    return true;
            }

            return false;
        }

        //Specialized Processing Function
        protected override void Process()
        {
            GetMultiplicityDetails();

            // Make Children UI
            foreach (XmlNode childNode in _xmlNode.ChildNodes)
            {
                switch (childNode.Name)
                {
                    case "label":
                        // A fieldLabel attribute takes the label from the named field's
                        // definition; the string resource is used when that gives nothing.
                        string strLabelFieldID = XmlUtility.GetAttributeValue(childNode, "fieldLabel", "");
                        if (string.IsNullOrEmpty(strLabelFieldID) == false)
                            Label = _secd.Fields[strLabelFieldID].Label;

                        if (string.IsNullOrEmpty(Label))
                            Label = _secd.GetStringResource(childNode, "code", "default");

                        break;

                    case "tooltip":
                        ToolTip = _secd.GetStringResource(childNode, "code", "default");

                        break;

                    case "exampleUsage":
                        ExampleUsage = _secd.GetStringResource(childNode, "code", "default");

                        break;

                    case "controlElements":
                        SecdControlElements childSecdControlElements = new SecdControlElements(childNode, this, _secd);
                        ChildrenSecdUINodes.Add(childSecdControlElements);
                        break;

                    default:
                        break;
                }
            }
        }

        //Specialized CreateUI
        public override xUserControl CreateUI(MetadataUICreator parentMetadataUICreator, object parentUI, xCollectionView parentCollectionView)
        {
            object parentUIControl = parentUI;

            TabControl tabControl = null;
            if (IsMultiplicityMoreThanOne == false)
            {
                tabControl = new TabControl();
                tabControl.Margin = new Thickness(0);
                tabControl.ToolTip = GetWrappedToolTip(ToolTip);

                // A tab control placed directly under a view element shows its tabs down the left
                // side.
                if (_xmlNode.ParentNode.Name == "view")
                    tabControl.TabStripPlacement = Dock.Left;

                parentUIControl = tabControl;
            }

            xUserControl currentControl = CreateChildUI(parentMetadataUICreator, parentUIControl, parentCollectionView);

            // The TabControl is added to the parent only when CreateChildUI returned a control, so
            // an empty tab control is not placed.
            if (currentControl != null && tabControl != null)
                PutChildUiIntoItsParentUI(parentUI, tabControl, this);

            return currentControl;
        }
    }
}
