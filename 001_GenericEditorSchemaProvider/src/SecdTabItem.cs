/*
 * Builds one WPF tab from a tab node of the layout XML. Process reads the label, the header data
 * binding ID and the tooltip, and creates SecdControlElements children. SecdTabControl later reads
 * Label and HeaderDataBindingID from the first tab item it finds. CreateUI either makes a TabItem
 * that holds a StackPanel for the children or, when it is handed a StackPanel, builds the children
 * straight into it.
 */
using System.Windows;
using System.Windows.Controls;
using System.Xml;

namespace GenericEditorSchemaProvider
{
    class SecdTabItem : SecdUINode
    {
        /// <summary>
        /// Taken from the dataBinding attribute of the label node; empty when there is none.
        /// </summary>
        public string HeaderDataBindingID = string.Empty;

        public string Label
        {
            get; private set;
        }
        public string ToolTip
        {
            get; private set;
        }

        public SecdTabItem(XmlNode xmlNode, SecdUINode parentSecdUINode, Secd secd)
            : base(xmlNode, parentSecdUINode, secd)
        { }

        //Specialized Processing Function
        protected override void Process()
        {
            // Reset first so the fallback check below sees an empty label when no fieldLabel
            // supplies one; ToolTip stays null if there is no tooltip node.
            Label = string.Empty;
            // Make Children UI
            foreach (XmlNode childNode in _xmlNode.ChildNodes)
            {
                switch (childNode.Name)
                {
                    case "label":
                        string strLabelFieldID = XmlUtility.GetAttributeValue(childNode, "fieldLabel", "");
                        if (string.IsNullOrEmpty(strLabelFieldID) == false)
                            Label = _secd.Fields[strLabelFieldID].Label;

                        if (string.IsNullOrEmpty(Label))
                            Label = _secd.GetStringResource(childNode, "code", "default");

                        HeaderDataBindingID = XmlUtility.GetAttributeValue(childNode, "dataBinding", "");

                        break;

                    case "tooltip":
                        ToolTip = _secd.GetStringResource(childNode, "code", "default");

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
            // A StackPanel parent, such as the per-entry panel that xCollectionView.Item_Loaded
            // passes, receives the children directly, and no TabItem is made.
            StackPanel stackPanel = (parentUI is StackPanel) ? parentUI as StackPanel : null;

            TabItem tabItem = null;
            if (stackPanel == null)
            {
                tabItem = new TabItem();
                tabItem.Header = Label;
                tabItem.ToolTip = GetWrappedToolTip(ToolTip);

                stackPanel = new StackPanel();
                tabItem.Content = stackPanel;
            }

            xUserControl firstChildControl = null;

            xUserControl currentControl = null;
            foreach (SecdUINode childSecdUINode in ChildrenSecdUINodes)
            {
                currentControl = childSecdUINode.CreateUI(parentMetadataUICreator, stackPanel, parentCollectionView);

                // Every child is built, but only the first non-null control is returned.
                if (firstChildControl == null)
                    firstChildControl = currentControl;
            }

            // The TabItem is added only when some child produced a control.
            if (firstChildControl != null && tabItem != null)
                PutChildUiIntoItsParentUI(parentUI, tabItem, this);

            return firstChildControl;
        }
    }
}
