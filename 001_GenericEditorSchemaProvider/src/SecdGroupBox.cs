/*
 * Builds a WPF GroupBox section from a Secd control group element, with either a fixed header text
 * or a header bound to XML data. Process collects the label, its optional dataBinding id, the
 * tooltip and the name, and adds a SecdControlElements child for each controlElements entry.
 * CreateUI names the box, builds the header and fills a StackPanel through the children. It
 * attaches the box to its parent only when they produced a control.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Xml;

namespace GenericEditorSchemaProvider
{
    class SecdGroupBox : SecdUINode
    {
        /// <summary>
        /// Built on the first CreateUI that needs a bound header and reused by every later call on
        /// this instance, so its XPaths come from the collection view passed that first time.
        /// </summary>
        protected PriorityBinding _priorityBindingWithXPath;

        private string Label = string.Empty;
        private string LabelDataBindingID = string.Empty;
        private string ToolTip = string.Empty;
        private string ExampleUsage = string.Empty;
        private string DefaultName = string.Empty;

        public SecdGroupBox(XmlNode xmlNode, SecdUINode parentSecdUINode, Secd secd)
            : base(xmlNode, parentSecdUINode, secd)
        {
        }

        protected override void Process()
        {
            GetMultiplicityDetails();
            DefaultName = XmlUtility.GetAttributeValue(this._xmlNode, "id", "");

            foreach (XmlNode node in _xmlNode.ChildNodes)
            {
                switch (node.Name)
                {
                    case "label":
                        string fieldLabelRefID = XmlUtility.GetAttributeValue(node, "fieldLabel", "");
                        if (!string.IsNullOrEmpty(fieldLabelRefID))
                        {
                            Label = _secd.Fields[fieldLabelRefID].Label;
                        }
                        if (string.IsNullOrEmpty(Label))
                        {
                            Label = _secd.GetStringResource(node, "code", "default");
                        }
                        // When set, CreateUI shows the header through this binding instead of the
                        // fixed Label text.
                        LabelDataBindingID = XmlUtility.GetAttributeValue(node, "dataBinding", "");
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
            GroupBox groupBox = new System.Windows.Controls.GroupBox();
            // A binding ID names the box after it with ".db" removed, e.g. "title.db" becomes
            // "title"; otherwise the cleaned DefaultName or the plain name GroupBox is used.
            if (!string.IsNullOrEmpty(this.DataBindingID))
            {
                groupBox.Name = parentMetadataUICreator.SecdInfo.DataBindingDetails[DataBindingID].ID.Replace(".db", string.Empty);
            }
            else if (!string.IsNullOrEmpty(DefaultName))
            {
                groupBox.Name = DefaultName.Replace(".", string.Empty).Replace(":", string.Empty).Replace(" ", string.Empty);
            }
            else
            {
                groupBox.Name = "GroupBox";
            }

            if (!string.IsNullOrEmpty(LabelDataBindingID))
            {
                TextBlock tb = new TextBlock();

                if (_priorityBindingWithXPath == null)
                {
                    DataBindingDetail dataBindingDetail = parentMetadataUICreator.SecdInfo.DataBindingDetails[LabelDataBindingID];
                    List<XPathDefinition> lstXPathDefinition = this.DoXPathsettingsAndReturnComputedXPathListForAField(dataBindingDetail.XPathList, parentCollectionView);

                    _priorityBindingWithXPath = new PriorityBinding();

                    Binding binding = null;

                    // Each computed XPath becomes one candidate in the PriorityBinding, so the
                    // header shows the first one that yields a value. The converter receives the
                    // binding detail as its parameter, and the static Label is the fallback.
                    foreach (XPathDefinition xpd in lstXPathDefinition)
                    {
                        binding = new Binding();
                        binding.XPath = xpd.XPath;
                        binding.Converter = new GenericEditorSchemaProvider.ValueToKeyConverter();
                        binding.ConverterParameter = dataBindingDetail;
                        binding.FallbackValue = Label;
                        binding.Mode = BindingMode.TwoWay;
                        _priorityBindingWithXPath.Bindings.Add(binding);
                    }
                }

                // Outside a collection view the box reads straight from the editor's
                // XmlDataProvider; inside one it keeps its inherited data context and only gets
                // the namespace manager its prefixed XPaths need.
                if (parentCollectionView == null)
                {
                    groupBox.DataContext = parentMetadataUICreator.XmlDataProvider;
                }
                else
                {
                    System.Windows.Data.Binding.SetXmlNamespaceManager(groupBox, parentMetadataUICreator.XmlDataProvider.XmlNamespaceManager);
                }

                tb.SetBinding(System.Windows.Controls.TextBlock.TextProperty, _priorityBindingWithXPath);

                groupBox.Header = tb;
            }
            else
            {
                groupBox.Header = this.Label;
            }

            groupBox.ToolTip = GetWrappedToolTip(this.ToolTip);
            // Boxes inside a collection view are indented further, 17 instead of 11 units on the
            // left.
            if (parentCollectionView != null)
            {
                groupBox.Margin = new Thickness(17, 3, 3, 3);
            }
            else
            {
                groupBox.Margin = new Thickness(11, 3, 3, 3);
            }

            System.Windows.Controls.StackPanel stackPanel = new System.Windows.Controls.StackPanel();
            groupBox.Content = stackPanel;

            // As with the other containers, a box whose children return null is not attached to
            // the parent.
            xUserControl uiCtrl = this.CreateChildUI(parentMetadataUICreator, stackPanel, parentCollectionView);
            if (uiCtrl != null)
            {
                PutChildUiIntoItsParentUI(parentUI, groupBox, this);
            }

            return uiCtrl;
        }
    }
}
