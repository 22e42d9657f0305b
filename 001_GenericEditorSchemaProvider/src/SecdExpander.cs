/*
 * Builds a collapsible WPF Expander section from a Secd control group element. Process reads the
 * header label, tooltip and name from the element's children and creates a SecdControlElements
 * child for each controlElements entry. CreateUI then makes the Expander and lets the children
 * fill its StackPanel. It adds the Expander to the parent only when the children produced a
 * control.
 */
using System.Windows;
using System.Windows.Controls;
using System.Xml;

namespace GenericEditorSchemaProvider
{
    class SecdExpander : SecdUINode
    {
        private string Label = string.Empty;
        private string ToolTip = string.Empty;
        private string ExampleUsage = string.Empty;
        private bool IsExpanded = true;

        private string DefaultName = string.Empty;

        public SecdExpander(XmlNode xmlNode, SecdUINode parentSecdUINode, Secd secd)
            : base(xmlNode, parentSecdUINode, secd)
        {
        }

        protected override void Process()
        {
            GetMultiplicityDetails();
            // The element id is the preferred control name; a label's default attribute is only
            // used when id is missing.
            DefaultName = XmlUtility.GetAttributeValue(this._xmlNode, "id", "");

            foreach (XmlNode node in _xmlNode.ChildNodes)
            {
                switch (node.Name)
                {
                    case "label":
                        string fieldLabelRefID = XmlUtility.GetAttributeValue(node, "fieldLabel", "");
                        if (!string.IsNullOrEmpty(fieldLabelRefID))
                        {
                            // A label tied to a registered field takes that field's label text;
                            // the string resource is the fallback when that text is empty or no
                            // field is named.
                            Label = _secd.Fields[fieldLabelRefID].Label;
                        }
                        if (string.IsNullOrEmpty(Label))
                        {
                            Label = _secd.GetStringResource(node, "code", "default");
                        }

                        if (string.IsNullOrEmpty(DefaultName))
                        {
                            DefaultName = XmlUtility.GetAttributeValue(node, "default", "");
                        }
                        break;
                    case "tooltip":
                        ToolTip = _secd.GetStringResource(node, "code", "default");
                        break;
                    case "exampleUsage":
                        ExampleUsage = _secd.GetStringResource(node, "code", "default");
                        break;
                    case "controlElements":
                        this.ChildrenSecdUINodes.Add(new SecdControlElements(node, this, _secd));
                        break;
                    case "#comment":
                        continue;
                }
            }
        }

        public override xUserControl CreateUI(MetadataUICreator parentMetadataUICreator, object parentUI, xCollectionView parentCollectionView)
        {
            System.Windows.Controls.Expander expander = new System.Windows.Controls.Expander();
            if (!string.IsNullOrEmpty(DefaultName))
            {
                // Dots, colons and spaces are stripped to form the element name, e.g. "gen.info:
                // x" becomes "geninfox".
                expander.Name = DefaultName.Replace(".", string.Empty).Replace(":", string.Empty).Replace(" ", string.Empty);
            }
            else
            {
                expander.Name = "Expander";
            }
            expander.IsExpanded = IsExpanded;
            expander.Header = this.Label;

            expander.ToolTip = GetWrappedToolTip(this.ToolTip);

            expander.Margin = new Thickness(11, 3, 3, 3);
            ApplyFormatOptions(expander);

            System.Windows.Controls.StackPanel stackPanel = new System.Windows.Controls.StackPanel();
            expander.Content = stackPanel;

            // Children are created into the StackPanel before the Expander is attached, and an
            // Expander whose children return null is left out of the parent.
            xUserControl uiCtrl = this.CreateChildUI(parentMetadataUICreator, stackPanel, parentCollectionView);
            if (uiCtrl != null)
            {
                PutChildUiIntoItsParentUI(parentUI, expander, this);
            }

            return uiCtrl;
        }
    }
}
