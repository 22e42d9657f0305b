/*
 * Shows a repeating list of items bound by XPath to an XML document. Each XPath in XPathList adds
 * one binding for the items and one for their parent node. A PriorityBinding then feeds the first
 * of these that yields a value into the items control and into ParentXMLNode. In an editable list
 * the add and delete buttons change records under ParentXMLNode. Each binding update and each item
 * load calls EnsureCompleteXMLHierarchyExistsForAllEntries. A read-only list hides its add button,
 * drops its minimum size and binds its own visibility to the item count. Mouse-wheel input over
 * the items is raised again from the items control so that outer scrolling still receives it.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Xml;

namespace GenericEditorSchemaProvider
{
    public partial class xListView : xCollectionView
    {
        public xListView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Visibility is set at load time, when IsReadOnly is known.
        /// </summary>
        protected override void xCollectionView_Loaded()
        {
            VisibilitySettings();
        }

        protected void VisibilitySettings()
        {
            // In read-only mode the add button is hidden and its margin and the minimum sizes are
            // set to zero, so the list can shrink to nothing.
            if(IsReadOnly)
            {
                btnAddRecord.Margin = new Thickness(0);
                btnAddRecord.Visibility = Visibility.Hidden;

                this.MinHeight = 0;
                this.MinWidth = 0;

                icCustomItemsControl.MinHeight = 0;
                icCustomItemsControl.MinWidth = 0;

                System.Windows.Data.Binding binding = new System.Windows.Data.Binding();
                binding.Source = icCustomItemsControl;
                binding.Path = new PropertyPath("Items.Count");
                // The list's visibility is bound to the items control's item count through
                // NoOfItemsToVisibilityConverter.
                binding.Converter = new NoOfItemsToVisibilityConverter();

                this.SetBinding(xCollectionView.VisibilityProperty, binding);
            }
            else
            {
                btnAddRecord.Visibility = Visibility.Visible;
            }
        }

        /// <summary>
        /// NOTE: WE WILL EXPLORE THE POSSIBILITY OF USING PriorityBinding 
        /// HERE ONLY IF THE ITEMS ARE STRING; WE CANNOT USE THE PriorityBinding 
        /// IF THE ITEMS ARE COLLECTIONS
        /// </summary>
        protected override void DoDataBinding()
        {
            // A PriorityBinding uses the first of its bindings that produces a value, so the
            // XPaths in XPathList are tried in their list order.
            _priorityBindingWithXPath = new PriorityBinding();
            
            Binding bindingWithXpath = null;

            PriorityBinding priorityBindingWithParentXPath = new PriorityBinding();

            Binding parentBindingWithXpath = null;
            foreach (XPathDefinition xpd in XPathList)
            {
                bindingWithXpath = new Binding();
                bindingWithXpath.XPath = xpd.XPath;
                // Raises TargetUpdated, which editable lists handle below.
                bindingWithXpath.NotifyOnTargetUpdated = true;
                _priorityBindingWithXPath.Bindings.Add(bindingWithXpath);

                parentBindingWithXpath = new Binding();
                // Each item XPath is paired with its parent XPath, in the same order, so
                // ParentXMLNode follows the same XPath as the items.
                parentBindingWithXpath.XPath = XmlUtility.GetParentXPath(xpd.XPath);

                priorityBindingWithParentXPath.Bindings.Add(parentBindingWithXpath);
            }

            icCustomItemsControl.SetBinding(ItemsControl.ItemsSourceProperty, _priorityBindingWithXPath);

            // Only editable lists subscribe, because filling in the XML hierarchy would change the
            // document.
            if(!IsReadOnly)
                icCustomItemsControl.TargetUpdated += new EventHandler<DataTransferEventArgs>(icCustomItemsControl_TargetUpdated);

            // ParentXMLNode is the node under which AddRecord_Click adds records and
            // DeleteRecord_Click deletes them.
            this.SetBinding(ParentXMLNodeProperty, priorityBindingWithParentXPath);
        }

        private void icCustomItemsControl_TargetUpdated(object sender, DataTransferEventArgs e)
        {
            EnsureCompleteXMLHierarchyExistsForAllEntries();
        }

        public void ItemStackPanel_Loaded(object sender, RoutedEventArgs e)
        {
            EnsureCompleteXMLHierarchyExistsForAllEntries();            
            // The hierarchy is completed before Item_Loaded runs on the item's panel.
            Item_Loaded(sender as StackPanel);           
        }

        protected override void BringNewlyAddedItemIntoView(StackPanel stackPanelInWhichNewItemHasBeenAdded)
        {
            // The add button sits below the items, so bringing it into view also shows the item
            // just added above it.
            btnAddRecord.BringIntoView();
        }
        

        public override ItemCollection Items
        {
            get 
            {
                return icCustomItemsControl.Items;
            }
        }

        private void AddRecord_Click(object sender, RoutedEventArgs e)
        {            
            // New records are added under the parent node found by the parent XPath binding.
            AddNewRecord((XmlNode)ParentXMLNode);
        }

        private void DeleteRecord_Click(object sender, RoutedEventArgs e)
        {
            // The delete button's Tag holds the XML node of its own row, which is removed from the
            // current parent node.
            DeleteRecord((XmlNode)((Button)sender).Tag, (XmlNode)ParentXMLNode);
        }

        /// <summary>
        /// Gives the button a name built from the first child's ID with ".db" removed.
        /// </summary>
        private void btnAddRecord_Loaded(object sender, RoutedEventArgs e)
        {
            (sender as Button).Name = "Add_" + DataBindingDetailsOfAllChildren[0].ID.Replace(".db", string.Empty);
        }

        private void btnDeleteRecord_Loaded(object sender, RoutedEventArgs e)
        {
            (sender as Button).Name = "Delete_" + DataBindingDetailsOfAllChildren[0].ID.Replace(".db", string.Empty);
        }

        /// <summary>
        /// put this in place because just scrolling down of the control contained in this ItemsControl 
        /// was not sufficient for scrolling down the whole editor.
        /// this method explicitly routes the event out of the ItemsControl so that the editor receives it
        /// fixes issue #25822279-7093-E611-80E0-0050568B7B04
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void icCustomItemsControl_PreviewMouseWheel(object sender, System.Windows.Input.MouseWheelEventArgs e)
        {
            // Marking the preview event handled also stops the matching MouseWheel event inside
            // the items.
            e.Handled = true;

            // The new args copy device, timestamp and delta; its RoutedEvent must be set before it
            // can be raised.
            var eargs = new System.Windows.Input.MouseWheelEventArgs(e.MouseDevice, e.Timestamp, e.Delta);
            eargs.RoutedEvent = MouseWheelEvent;
            // The event is raised on the items control itself, so it bubbles up from there to the
            // controls around the list.
            icCustomItemsControl.RaiseEvent(eargs);
        }
    }
}
