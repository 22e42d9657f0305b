using System.Windows.Controls;
using System.Xml;
using System.Windows.Data;
using SchemaProviderCommon;
using System.Windows;
using System.Collections.Generic;
using System;

namespace GenericEditorSchemaProvider
{
    /// <summary>
    /// Interaction logic for xTabControl.xaml
    /// </summary>
    public partial class xTabControl : xCollectionView
    {
        //prperties
        public DataBindingDetail TabItemHeaderDataBindingDetail {
            get;
            set;
        }

        private List<XPathDefinition> XPathListForTabItemHeader
        {
            get;
            set;
        }
        public SecdUIProperties UIProperties
        {
            set
            {
                this._uiProperties = value;
            }
        }

        //fields
        public string DefaultTabItemHeader = string.Empty;
        protected SecdUIProperties _uiProperties = new SecdUIProperties();

        protected PriorityBinding _priorityBindingWithXPathForTabHeader;

        private bool _newTabItemIsBeingAdded;

        public xTabControl()
        {
            this.TabItemHeaderDataBindingDetail = null;
            this.XPathListForTabItemHeader = null;
            this.SelectionChanged = false;
            
            InitializeComponent();
        }

        private void TabHeader_Loaded(object sender, RoutedEventArgs e)
        {
            TextBlock tb = (TextBlock)sender;
            if (XPathListForTabItemHeader == null && TabItemHeaderDataBindingDetail != null)
            {
                XPathListForTabItemHeader = TabItemHeaderDataBindingDetail.XPathList;
                if (this.DataBindingDetail != null)
                {
                    //AdjustXpathRelativeToDataBindingDetails
                    XPathListForTabItemHeader = new List<XPathDefinition>();
                    XPathDefinition xpathDefForTabItemHeader = null;
                    foreach (XPathDefinition xpathDefXMLNode in this.DataBindingDetail.XPathList)
                    {
                        foreach (XPathDefinition xpathDefTabHeader in TabItemHeaderDataBindingDetail.XPathList)
                        {
                            // Only a header path under this entry path is made relative to it.
                            if (!xpathDefTabHeader.XPath.StartsWith(xpathDefXMLNode.XPath + "/"))
                                continue;
                            xpathDefForTabItemHeader = new XPathDefinition();
                            xpathDefForTabItemHeader.XPath = xpathDefTabHeader.XPath.Substring(xpathDefXMLNode.XPath.Length + 1);
                            xpathDefForTabItemHeader.Index = xpathDefTabHeader.Index;
                            XPathListForTabItemHeader.Add(xpathDefForTabItemHeader);
                        }
                    }

                }
            }

            if (_priorityBindingWithXPathForTabHeader == null && XPathListForTabItemHeader != null)
            {
                _priorityBindingWithXPathForTabHeader = new PriorityBinding();

                Binding bindingTemp = null;
                foreach (XPathDefinition hdef in XPathListForTabItemHeader)
                {
                    bindingTemp = new Binding();
                    bindingTemp.XPath = hdef.XPath;
                    bindingTemp.Converter = new ValueToKeyConverter();
                    bindingTemp.ConverterParameter = this.TabItemHeaderDataBindingDetail;
                    bindingTemp.FallbackValue = this.DefaultTabItemHeader;
                    bindingTemp.Mode = BindingMode.TwoWay;
                    bindingTemp.NotifyOnTargetUpdated = true;
                    _priorityBindingWithXPathForTabHeader.Bindings.Add(bindingTemp);
                }
            }
            
            if (string.IsNullOrEmpty(tb.Text) && _priorityBindingWithXPathForTabHeader != null)
            {
                tb.SetBinding(TextBlock.TextProperty, _priorityBindingWithXPathForTabHeader);
                
                if (this.IsReadOnly == false)
                {
                    tb.TargetUpdated += new EventHandler<DataTransferEventArgs>(TabHeader_TargetUpdated);
                }
                tb.Tag = _newTabItemIsBeingAdded;
            }

            _newTabItemIsBeingAdded = false;
        }

        public bool SelectionChanged { get; private set; }

        private void TabHeader_TargetUpdated(object sender, DataTransferEventArgs e)
        {
            this.SelectionChanged = false;
            TextBlock tb = (TextBlock)sender;
            if (tb != null && tb.Tag != null && tb.Tag is bool && Convert.ToBoolean(tb.Tag))
            {
                //clear the tag and set the default tab name if new tab is just added & the user had not typed in anything for the tab name
                tb.Tag = false;
                if (string.IsNullOrEmpty(this.DefaultTabItemHeader) == false)
                {
                    tb.Text = this.DefaultTabItemHeader;
                }
            }
        }

        protected override void xCollectionView_Loaded()
        {
            _uiProperties.Apply(this.tcCustomTabControl);
            VisibilitySettings();
        }

        protected void VisibilitySettings()
        {
            if (IsReadOnly)
            {
                Binding bindingTemp = new Binding();
                bindingTemp.Source = this.tcCustomTabControl;
                bindingTemp.Path = new PropertyPath("Items.Count"); 
                bindingTemp.Converter = new NoOfItemsToVisibilityConverter();
                this.SetBinding(xTabControl.VisibilityProperty, bindingTemp);
            }
        }
    
        protected override void DoDataBinding()
        {
            
            this._priorityBindingWithXPath = new PriorityBinding();
            Binding bindingTemp = null;


            PriorityBinding priorityBindingWithXPathForParentNode = new PriorityBinding();
            Binding bindingForParentXPathTemp = null;

            foreach (XPathDefinition xpathDef in this.XPathList)
            {

                bindingTemp = new Binding();
                bindingTemp.XPath = xpathDef.XPath;
                // Raises TargetUpdated, which editable tab controls handle below.
                bindingTemp.NotifyOnTargetUpdated = true;
                this._priorityBindingWithXPath.Bindings.Add(bindingTemp);

                bindingForParentXPathTemp = new Binding();
                
                bindingForParentXPathTemp.XPath = XmlUtility.GetParentXPath(xpathDef.XPath);
                priorityBindingWithXPathForParentNode.Bindings.Add(bindingForParentXPathTemp);
            }
            
            this.tcCustomTabControl.SetBinding(TabControl.ItemsSourceProperty, this._priorityBindingWithXPath);
            if (this.IsReadOnly == false)
            {
                this.tcCustomTabControl.TargetUpdated += new EventHandler<DataTransferEventArgs>(tcCustomTabControl_TargetUpdated);
            }
            this.SetBinding(xCollectionView.ParentXMLNodeProperty, priorityBindingWithXPathForParentNode);
        }

        private void tcCustomTabControl_TargetUpdated(object sender, DataTransferEventArgs e)
        {
            EnsureCompleteXMLHierarchyExistsForAllEntries();
        }
        
        public void ItemStackPanel_Loaded(object sender, RoutedEventArgs e)
        {
            Item_Loaded(sender as StackPanel);//add record button to the item if reqd
        }

        protected override void BringNewlyAddedItemIntoView(StackPanel stackPanelInWhichNewItemHasBeenAdded)
        {
            if (stackPanelInWhichNewItemHasBeenAdded != null)
                stackPanelInWhichNewItemHasBeenAdded.BringIntoView();
        }

        public override ItemCollection Items
        {
            get
            {
                return tcCustomTabControl.Items;
            }
        }
     
        private void AddRecord_Click(object sender, RoutedEventArgs e)
        {
            this._newTabItemIsBeingAdded = true;
            base.AddNewRecord((XmlNode)this.ParentXMLNode);
            if (this.Items != null && this.Items.Count >0)
            {
                tcCustomTabControl.SelectedIndex = this.Items.Count - 1;
            }

        }
      
        private void DeleteRecord_Click(object sender, RoutedEventArgs e)
        {
            XmlNode itemToBeDeleted = (XmlNode)((Button)sender).Tag;
            int itemIndex = this.Items.IndexOf(itemToBeDeleted);
            base.DeleteRecord(itemToBeDeleted, (XmlNode)this.ParentXMLNode);
            this.BringNextOrLastItemIntoView(itemIndex + 1);
        }

        public override void OnSaveEvent(object sender, EventArgs e)
        {
            base.OnSaveEvent(sender, e);

            if (this.Items.Count > 0 && this.CollectionViewsOfAllChildCollection != null && this.CollectionViewsOfAllChildCollection.Count > 0)
            {
                int iSelectedIndex = 0;
                int iSelectedIndexBeforeSave = this.tcCustomTabControl.SelectedIndex;
                foreach (object item in this.Items)
                {
                    this.tcCustomTabControl.SelectedIndex = iSelectedIndex++;
                    foreach (xCollectionView collView in this.CollectionViewsOfAllChildCollection)
                    {
                        collView.OnSaveEvent(sender, e);
                    }
                }
                // Each tab was selected in turn for its child collections to save; the user's tab
                // is selected again.
                this.tcCustomTabControl.SelectedIndex = iSelectedIndexBeforeSave;
            }
        }

        private void BringNextOrLastItemIntoView(int iClosedItemIndex = -1)
        {
            if (this.Items != null && this.Items.Count > 0 && this.tcCustomTabControl.SelectedIndex == -1)
            {
                if (this.Items.Count < iClosedItemIndex)
                {
                    tcCustomTabControl.SelectedIndex = this.Items.Count - 1;
                }
                else
                {
                    tcCustomTabControl.SelectedIndex = iClosedItemIndex - 1;
                }
            }
        }
        
        private void tcCustomTabControl_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            this.SelectionChanged = true;
            if (e.Source is TabControl)
            {
                MetadataUICreator.RefreshCurrentItem();
            }
         }
    }
}
