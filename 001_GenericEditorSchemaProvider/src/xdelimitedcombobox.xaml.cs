/*
 * A combo box that lists key/value enumeration entries and, when the user picks one, writes the
 * chosen value into the XML data document as a new record unless a matching node already holds it.
 * On load, the inner combo box is named from the first child binding's ID and given a tooltip, a
 * width and UI properties. DoDataBinding builds, once, a priority binding over the parent of each
 * XPath and binds it to the combo box's Tag. The selection handler passes that Tag node to
 * AddNewRecord as the parent of the new record.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Xml;
using System.Windows.Data;

namespace GenericEditorSchemaProvider
{
    public partial class xDelimitedComboBox : xCollectionView
    {
        public FieldDetail FieldDetail { get; set; }
        /// <summary>
        /// Built on the first DoDataBinding call; while it is non-null, the setup in DoDataBinding
        /// is skipped.
        /// </summary>
        private PriorityBinding priorityBindingWithParentXPath;

        public SecdUIProperties UIProperties
        {
            set { _uiProperties = value; }
        }

        protected SecdUIProperties _uiProperties = new SecdUIProperties();
       
        public xDelimitedComboBox()
        {
            InitializeComponent();
        }


        protected override void xCollectionView_Loaded()
        {
            // The ".db" text is removed from the first child's ID, so an ID of "Color.db" gives
            // the name "Color".
            delimitedComboBox.Name = this.DataBindingDetailsOfAllChildren[0].ID.Replace(".db", string.Empty);
            this.delimitedComboBox.ToolTip = SecdUINode.GetWrappedToolTip(this.FieldDetail.ExampleUsage);
            this.MinWidth = 251;
            this.HorizontalAlignment = HorizontalAlignment.Left;
            _uiProperties.Apply(this.delimitedComboBox);
        }

        protected override void DoDataBinding()
        {
            if (priorityBindingWithParentXPath == null)
            {
                // A PriorityBinding uses the first of its bindings that yields a value, so the
                // parent XPaths are tried in XPathList order.
                priorityBindingWithParentXPath = new PriorityBinding();
                foreach (XPathDefinition xPath in this.XPathList)
                {
                    Binding binding = new Binding();
                    binding.XPath = XmlUtility.GetParentXPath(xPath.XPath);
                    priorityBindingWithParentXPath.Bindings.Add(binding);
                }            
                this.delimitedComboBox.ItemsSource = this.DataBindingDetailsOfAllChildren[0].Enumeration.Enumerations;
                // Each entry shows its Key, while SelectedValue returns its Value.
                this.delimitedComboBox.DisplayMemberPath = "Key";
                this.delimitedComboBox.SelectedValuePath = "Value";            
               this.delimitedComboBox.SetBinding(Button.TagProperty, priorityBindingWithParentXPath);
            }
        }

        protected override void AddNewRecord(XmlNode xmlNodeParent)
        {
            _recordAddedViaAddButtonClick = true;
           
           
            XmlNodeList list = null;
            // The nodes from the first XPath that matches anything are used; if none match, the
            // list holds the last XPath's empty result.
            foreach (XPathDefinition xPathDefinition in this.DataBindingDetailsOfAllChildren[0].XPathList)
            {
                list = this.MetadataUICreator.DataDoc.SelectNodes(xPathDefinition.XPath, this.MetadataUICreator.XmlnsManagerForDataDoc);
                if (list.Count > 0)
                    break;
            }

             if (list.Count > 0)
            {
                foreach (XmlNode x in list)
                {
                    // If the selected value already appears as the text of a matched node, no
                    // record is added.
                    if (this.delimitedComboBox.SelectedValue.Equals(x.InnerText))
                        return;
                }
               
                // The last match is walked up to its ancestor directly under xmlNodeParent, and
                // that node is passed to CreateXMLHierarchy with the value. An attribute is first
                // swapped for its owner element because an attribute's ParentNode is null.
                XmlNode xn = list.Item(list.Count - 1);
                if(xn is XmlAttribute)
                {
                    xn = ( xn as XmlAttribute).OwnerElement;
                    while (xn.ParentNode != xmlNodeParent)
                    {
                        xn = xn.ParentNode;
                    }
                }
                else
                {
                    while (xn.ParentNode != xmlNodeParent)
                    {
                        xn = xn.ParentNode;
                    }
                }
                MetadataRecordProcessor.CreateXMLHierarchy(this.MetadataUICreator.DataDoc, this.MetadataUICreator.XmlnsManagerForDataDoc, this.MetadataUICreator.SecdInfo, xmlNodeParent, this.DataBindingDetail, xn, DataBindingDetailsOfAllChildren, -1, this.delimitedComboBox.SelectedValue.ToString());
            }
             else
                 MetadataRecordProcessor.CreateXMLHierarchy(this.MetadataUICreator.DataDoc, this.MetadataUICreator.XmlnsManagerForDataDoc, this.MetadataUICreator.SecdInfo, xmlNodeParent, this.DataBindingDetail, null, DataBindingDetailsOfAllChildren, -1, this.delimitedComboBox.SelectedValue.ToString());

            OnRecordChanged(this, null);
        }

        /// <summary>
        /// Left empty, so nothing is scrolled into view.
        /// </summary>
        protected override void  BringNewlyAddedItemIntoView(System.Windows.Controls.StackPanel stackPanelInWhichNewItemHasBeenAdded)
        {
        }
        
        public override ItemCollection Items
        {
            get { return null; }
        }

        private void delimitedComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Tag holds the parent node from the priority binding, so each selection change tries
            // to add a record under it.
            this.AddNewRecord((System.Xml.XmlNode)this.delimitedComboBox.Tag);
        }
    }
}
