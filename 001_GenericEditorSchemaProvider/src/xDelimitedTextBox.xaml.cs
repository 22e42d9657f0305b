/*
 * A WPF control that edits a repeating XML field as a list of records, each shown through a child
 * path relative to its record node. DoDataBinding binds the list's ItemsSource to the record nodes
 * and its Tag to their parent node, and builds one shared binding for every item's text. When the
 * source updates, an empty record is added at the end and tagged "Append" so the user can type new
 * values there. Edit mode is marked by a list item's Tag being "Edit", and the _bdummySet flag
 * keeps these code-made changes from being reported through OnRecordChanged.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Xml;

namespace GenericEditorSchemaProvider
{
    /// <summary>
    /// Interaction logic for xDelimitedTextBox.xaml
    /// </summary>
    public partial class xDelimitedTextBox : xCollectionView
    {
        /// <summary>
        /// Built once in DoDataBinding and shared by every item's text block, hyperlink and text
        /// boxes; its paths are relative to the record node that each item is bound to.
        /// </summary>
        protected PriorityBinding _priorityBindingWithChildrenXPaths = null;
        /// <summary>
        /// The list item now in edit mode; its Tag is "Edit" until editing ends or the selection
        /// changes.
        /// </summary>
        private ListViewItem lvi_edit = null;
        /// <summary>
        /// Captured when the append text box loads; it stays null before that, which is why
        /// AddNewRecord, Delete_Click and the mouse handler check for it.
        /// </summary>
        private TextBox tb_Append = null;
        /// <summary>
        /// True while code is adding the empty end record; AddNewRecord and DeleteRecord then skip
        /// OnRecordChanged, and ItemContainerGenerator_StatusChanged clears it after tagging that
        /// record.
        /// </summary>
        private bool _bdummySet = false;
        /// <summary>
        /// The XML node that owns the records; every add and delete below uses it as the parent.
        /// </summary>
        private XmlNode parent = null;

        public FieldDetail FieldDetail { get; set; }

        public bool IsItemHyperlink
        {
            get
            {
                return IsReadOnly && this.FieldDetail.DisplayType == DisplayType.xHyperlinkTextBox;
            }
        }

        /// <summary>
        /// Write-only; the value replaces the default instance and is applied to the list when the
        /// control loads.
        /// </summary>
        public SecdUIProperties UIProperties
        {
            set { _uiProperties = value; }
        }

        protected SecdUIProperties _uiProperties = new SecdUIProperties();

        public xDelimitedTextBox()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Every name, the tooltip and the mandatory marker come from the first child binding
        /// detail. For example, an ID of "Title.db" names the list "Title".
        /// </summary>
        protected override void xCollectionView_Loaded()
        {
            delimitedListView.Name = DataBindingDetailsOfAllChildren[0].ID.Replace(".db", String.Empty);
            delimitedListView.ToolTip = IsReadOnly ? null : SecdUINode.GetWrappedToolTip(this.FieldDetail.ExampleUsage);

            this.HorizontalAlignment = HorizontalAlignment.Left;
            // Any mode other than FULL_EDIT gives a DELETE_ONLY list.
            if (this.FieldDetail.FieldEditMode == FieldDetail.FieldMode.FULL_EDIT)
            {
                this.DelimitedViewType = DelimitedViewType.FULL_EDIT;
            }
            else
            {
                this.DelimitedViewType = DelimitedViewType.DELETE_ONLY;
            }

            // Hidden rather than Collapsed keeps the marker's layout space when it is not shown.
            tblCompulsory.Visibility = (IsReadOnly == false && DataBindingDetailsOfAllChildren[0].Obligation == Obligation.MANDATORY ? Visibility.Visible : Visibility.Hidden);

            _uiProperties.Apply(delimitedListView);

            VisibilitySettings();
        }

        /// <summary>
        /// In read-only mode the minimum sizes drop to zero and the control's Visibility is bound
        /// to the list's item count through the converter, so it is re-evaluated as items come and
        /// go.
        /// </summary>
        protected void VisibilitySettings()
        {
            if (IsReadOnly == true)
            {
                MainBorder.MinHeight = 0;
                MainBorder.MinWidth = 0;
                this.MinHeight = 0;
                this.MinWidth = 0;

                Binding b = new Binding();
                b.Source = delimitedListView;
                b.Path = new PropertyPath("Items.Count");
                b.Converter = new NoOfItemsToVisibilityConverter();
                this.SetBinding(VisibilityProperty, b);
            }
        }

        /// <summary>
        /// Runs its body only once, while both priority bindings are still null.
        /// </summary>
        protected override void DoDataBinding()
        {
            if (_priorityBindingWithXPath == null && _priorityBindingWithChildrenXPaths == null)
            {
                _priorityBindingWithXPath = new PriorityBinding();

                Binding bindingWithXPath = null;
                PriorityBinding priorityParent = new PriorityBinding();
                Binding bindingWithParentXPath = null;

                // Each XPath definition adds a TwoWay binding for the record nodes and a binding
                // for their parent path. A PriorityBinding uses the first of its bindings that
                // yields a value.
                foreach (XPathDefinition d in XPathList)
                {
                    bindingWithXPath = new Binding();
                    bindingWithXPath.XPath = d.XPath;
                    bindingWithXPath.Mode = BindingMode.TwoWay;
                    // TargetUpdated, which adds the empty end record, fires only for an editable
                    // list that is not DELETE_ONLY.
                    bindingWithXPath.NotifyOnTargetUpdated = IsReadOnly == false && DelimitedViewType != DelimitedViewType.DELETE_ONLY;

                    _priorityBindingWithXPath.Bindings.Add(bindingWithXPath);

                    bindingWithParentXPath = new Binding();
                    bindingWithParentXPath.XPath = XmlUtility.GetParentXPath(d.XPath);
                    priorityParent.Bindings.Add(bindingWithParentXPath);
                }

                _priorityBindingWithChildrenXPaths = new PriorityBinding();

                // Each parent path is tried against each path of the first child, so several
                // relative bindings can be added in priority order.
                foreach (XPathDefinition parentXPathDef in this.DataBindingDetail.XPathList)
                {
                    foreach (XPathDefinition childXPathDef in DataBindingDetailsOfAllChildren[0].XPathList)
                    {
                        // A child path is paired only with a parent path it starts with.
                        if (!childXPathDef.XPath.StartsWith(parentXPathDef.XPath + "/"))
                            continue;
                        bindingWithXPath = new Binding();
                        // Makes the child path relative to the parent record by dropping the
                        // parent path and its '/' separator. For example, parent "a/b" and child
                        // "a/b/c" give "c".
                        bindingWithXPath.XPath = childXPathDef.XPath.Substring(parentXPathDef.XPath.Length + 1);
                        bindingWithXPath.Mode = BindingMode.TwoWay;
                        // A field with an enumeration shows its values through
                        // ValueToKeyConverter, which gets the child detail as its parameter.
                        if (DataBindingDetailsOfAllChildren[0].Enumeration != null)
                        {
                            bindingWithXPath.Converter = new ValueToKeyConverter();
                            bindingWithXPath.ConverterParameter = DataBindingDetailsOfAllChildren[0];
                        }

                        _priorityBindingWithChildrenXPaths.Bindings.Add(bindingWithXPath);
                    }
                }

                // The Tag binding gives the parent node, which is read back into parent just
                // below.
                delimitedListView.SetBinding(ItemsControl.ItemsSourceProperty, _priorityBindingWithXPath);
                delimitedListView.SetBinding(ListView.TagProperty, priorityParent);

                // In a DELETE_ONLY list with one record, that record is removed when the first
                // node of the first child path that matches anything in the data document has
                // empty text.
                if (this.DelimitedViewType == DelimitedViewType.DELETE_ONLY)
                {
                    parent = (XmlNode)delimitedListView.Tag;

                    if (Items.Count == 1)
                    {
                        XmlNodeList _nodeList = null;

                        foreach (XPathDefinition d in DataBindingDetailsOfAllChildren[0].XPathList)
                        {
                            _nodeList = this.MetadataUICreator.DataDoc.SelectNodes(d.XPath, this.MetadataUICreator.XmlnsManagerForDataDoc);

                            // Stops at the first child path that matches; if none match, the last
                            // empty result is kept and nothing is removed.
                            if (_nodeList.Count > 0) break;
                        }

                        if (_nodeList.Count > 0 && _nodeList[0].InnerText == String.Empty)
                        {
                            parent.RemoveChild(Items[0] as XmlNode);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Each item's container has its record node as its data context, so the shared relative
        /// binding shows that record's child value.
        /// </summary>
        private void ItemTextBlock_Loaded(object sender, RoutedEventArgs e)
        {
            (sender as TextBlock).Name = "Lbl_" + DataBindingDetailsOfAllChildren[0].ID.Replace(".db", String.Empty);
            (sender as TextBlock).SetBinding(TextBlock.TextProperty, _priorityBindingWithChildrenXPaths);
        }

        private void ItemHyperlink_Loaded(object sender, RoutedEventArgs e)
        {
            (sender as xHyperlinkControl).ContainerTextBlock.Name = "Lbl_" + DataBindingDetailsOfAllChildren[0].ID.Replace(".db", String.Empty);
            // The hyperlink control gets the data provider's namespace manager so that prefixed
            // XPaths in the shared binding can be resolved.
            Binding.SetXmlNamespaceManager((sender as xHyperlinkControl), this.MetadataUICreator.XmlDataProvider.XmlNamespaceManager);

            (sender as xHyperlinkControl).Link.SetBinding(Hyperlink.NavigateUriProperty, _priorityBindingWithChildrenXPaths);
            (sender as xHyperlinkControl).LinkText.SetBinding(TextBlock.TextProperty, _priorityBindingWithChildrenXPaths);
        }

        /// <summary>
        /// Buttons and labels are named with a prefix and the field ID without ".db", such as
        /// "Edit_Title".
        /// </summary>
        private void Button_Edit_Loaded(object sender, RoutedEventArgs e)
        {
            (sender as Button).Name = "Edit_" + DataBindingDetailsOfAllChildren[0].ID.Replace(".db", String.Empty);
        }

        private void Button_Delete_Loaded(object sender, RoutedEventArgs e)
        {
            (sender as Button).Name = "Delete_" + DataBindingDetailsOfAllChildren[0].ID.Replace(".db", String.Empty);
        }

        /// <summary>
        /// No scrolling is done for a newly added record.
        /// </summary>
        protected override void BringNewlyAddedItemIntoView(StackPanel stackPanelInWhichNewItemHasBeenAdded) { }

        /// <summary>
        /// All index arithmetic below works on the ListView's items, whose last entry is the empty
        /// end record once one has been added.
        /// </summary>
        public override ItemCollection Items
        {
            get { return delimitedListView.Items; }
        }

        /// <summary>
        /// Two cases are handled. With _bdummySet set, an empty record is created after the current
        /// last item. Otherwise the record is created from the append box text, after the item
        /// before the end record.
        /// </summary>
        protected override void AddNewRecord(XmlNode xmlNodeParent)
        {
            _recordAddedViaAddButtonClick = true;

            XmlNode previousRecordNode = null;

            if (Items.Count > 0)
            {
                // append
                previousRecordNode = (XmlNode)Items[Items.Count - 1];
            }

            // The flag is copied first because creating the XML can regenerate containers, and
            // ItemContainerGenerator_StatusChanged then clears _bdummySet.
            bool bDummy = _bdummySet;

            if (_bdummySet)
            {
                // some items are in the list and a XmlNode is not created / inserted for the item at EOF

                MetadataRecordProcessor.CreateXMLHierarchy(this.MetadataUICreator.DataDoc, this.MetadataUICreator.XmlnsManagerForDataDoc, this.MetadataUICreator.SecdInfo, xmlNodeParent,
                    DataBindingDetail, previousRecordNode, this.DataBindingDetailsOfAllChildren, Items.Count, "");
            }
            else
            {
                // For example, with three items where index 2 is the end record, the new record
                // follows Items[1]; with one item, only the end record exists and there is no
                // previous record.
                if (Items.Count == 1)
                {
                    // first time entry in the list at index 0
                    previousRecordNode = null;
                }
                else
                {
                    // the item at EOF has got a data node already
                    previousRecordNode = (XmlNode)Items[Items.Count - 2];
                }

                // If the append box has not loaded, no record is created in this case.
                if (tb_Append != null)
                {
                    MetadataRecordProcessor.CreateXMLHierarchy(this.MetadataUICreator.DataDoc, this.MetadataUICreator.XmlnsManagerForDataDoc, this.MetadataUICreator.SecdInfo, xmlNodeParent,
                        DataBindingDetail, previousRecordNode, this.DataBindingDetailsOfAllChildren, Items.Count, tb_Append.Text);
                }
            }

            // Placeholder creation is not reported as a change; only text typed into the append
            // box is.
            if (!bDummy && tb_Append != null)
            {
                // only required when a record is added through the textBox_Append TextBox control and it has some data typed in
                OnRecordChanged(this, null);
            }
        }

        /// <summary>
        /// The flag is copied before removal for the same reason as in AddNewRecord.
        /// </summary>
        protected override void DeleteRecord(XmlNode xmlNode, XmlNode xmlNodeParent)
        {
            bool bDummy = _bdummySet;

            xmlNodeParent.RemoveChild(xmlNode);

            if (!bDummy)
            {
                OnRecordChanged(this, null);
            }
        }

        /// <summary>
        /// Walks up the visual tree from the button to its ListViewItem, then marks that item for
        /// editing.
        /// </summary>
        private void Edit_Click(object sender, RoutedEventArgs e)
        {
            DependencyObject parentObject = (DependencyObject)sender;

            while (parentObject != null && !(parentObject is ListViewItem))
            {
                parentObject = VisualTreeHelper.GetParent(parentObject);
            }

            if (parentObject != null)
            {
                lvi_edit = (ListViewItem)parentObject;
                lvi_edit.Tag = "Edit";
            }
        }

        /// <summary>
        /// The delete button's Tag holds its record node. Focus then returns to the append box.
        /// </summary>
        private void Delete_Click(object sender, RoutedEventArgs e)
        {
            DeleteRecord((XmlNode)((Button)sender).Tag, parent);

            if (tb_Append != null)
            {
                tb_Append.Focus();
            }
        }

        /// <summary>
        /// Leaving an item by selection ends edit mode without writing the text back.
        /// </summary>
        private void delimitedListView_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (lvi_edit != null)
            {
                lvi_edit.Tag = null;
                lvi_edit = null;
            }
        }

        /// <summary>
        /// Only an editable, non-DELETE_ONLY list watches container generation, since only such a
        /// list gets an end record.
        /// </summary>
        private void delimitedListView_Loaded(object sender, RoutedEventArgs e)
        {
            if (this.IsReadOnly == false && this.DelimitedViewType != DelimitedViewType.DELETE_ONLY)
            {
                delimitedListView.ItemContainerGenerator.StatusChanged += new EventHandler(ItemContainerGenerator_StatusChanged);
            }
        }

        /// <summary>
        /// Once containers exist for a list that has just had its end record added, that record's
        /// container is tagged "Append" and the flag is cleared, so later regenerations leave tags
        /// alone.
        /// </summary>
        private void ItemContainerGenerator_StatusChanged(object sender, EventArgs e)
        {
            if (Items.Count > 0 && delimitedListView.ItemContainerGenerator.Status == System.Windows.Controls.Primitives.GeneratorStatus.ContainersGenerated && _bdummySet == true)
            {
                // some items are in the list and a XmlNode is not created / inserted for the item at EOF
                object item = Items[Items.Count - 1];
                ((ListViewItem)delimitedListView.ItemContainerGenerator.ContainerFromItem(item)).Tag = "Append";

                _bdummySet = false;
            }
        }

        /// <summary>
        /// Fires when the bound record set changes. In an editable list the parent is taken from
        /// the last record, and an end record is added through AddNewRecord with _bdummySet set.
        /// </summary>
        private void delimitedListView_TargetUpdated(object sender, DataTransferEventArgs e)
        {
            if (Items.Count > 0)
            {
                XmlNode lastItem = Items[Items.Count - 1] as XmlNode;

                if (IsReadOnly == false && DelimitedViewType != DelimitedViewType.DELETE_ONLY)
                {
                    parent = lastItem.ParentNode;

                    _bdummySet = true;

                    // Follows first children down to the deepest node of the last record to test
                    // its value.
                    while (lastItem.HasChildNodes)
                        lastItem = lastItem.ChildNodes[0];

                    // An empty last record is removed and replaced by a new one, so the list ends
                    // with exactly one fresh end record instead of gaining a second.
                    if (lastItem.Value == "")
                    {
                        XmlNode item = Items[Items.Count - 1] as XmlNode;
                        DeleteRecord(item, parent);
                        AddNewRecord(parent);
                    }
                    else
                    {
                        AddNewRecord(parent);
                    }
                }
            }
            else if (Items.Count == 0 && IsReadOnly == false && DelimitedViewType != DelimitedViewType.DELETE_ONLY)
            {
                // With no records, the parent comes from the list's Tag; when it is null, no end
                // record is added.
                if (delimitedListView.Tag != null)
                {
                    _bdummySet = true;

                    parent = (XmlNode)delimitedListView.Tag;

                    AddNewRecord(parent);
                }
            }
        }

        /// <summary>
        /// The box takes focus as soon as it appears, so editing starts at once.
        /// </summary>
        private void TextBox_Edit_Loaded(object sender, RoutedEventArgs e)
        {
            (sender as TextBox).Name = DataBindingDetailsOfAllChildren[0].ID.Replace(".db", String.Empty);

            TextBox tb = sender as TextBox;
            // The binding fills the box with the stored value, which is no change by the user.
            tb.TextChanged -= TextBox_Edit_TextChanged;
            tb.SetBinding(TextBox.TextProperty, _priorityBindingWithChildrenXPaths);
            tb.TextChanged += TextBox_Edit_TextChanged;
            tb.Focus();
        }

        /// <summary>
        /// Tab, Enter and Oem1 move focus to the append box, which runs TextBox_Edit_LostFocus and
        /// so commits the edit. Marking the key handled stops it from reaching the box or moving
        /// focus elsewhere.
        /// </summary>
        private void TextBox_Edit_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.Key)
            {
                case Key.Tab:
                case Key.Enter:
                case Key.Oem1:
                    {
                        tb_Append.Focus();

                        e.Handled = true;
                    }
                    break;
            }
        }

        /// <summary>
        /// Only acts while an item is in edit mode. Empty text deletes the record held in the box's
        /// Tag; other text is pushed to the XML before edit mode ends.
        /// </summary>
        private void TextBox_Edit_LostFocus(object sender, RoutedEventArgs e)
        {
            if (lvi_edit != null)
            {
                if ((sender as TextBox).Text == String.Empty)
                {
                    DeleteRecord((XmlNode)((TextBox)sender).Tag, parent);
                }
                else
                {
                    BindingExpression bindingExpression = (sender as TextBox).GetBindingExpression(TextBox.TextProperty);

                    if (bindingExpression != null)
                    {
                        bindingExpression.UpdateSource();

                        lvi_edit.Tag = null;
                        lvi_edit = null;
                    }
                }
            }
        }

        /// <summary>
        /// Every text change in an edit box is reported as a record change.
        /// </summary>
        private void TextBox_Edit_TextChanged(object sender, TextChangedEventArgs e)
        {
            this.OnRecordChanged(this, null);
        }

        private void TextBox_Edit_PreviewKeyDown(object sender, KeyEventArgs e)
        {
        }

        /// <summary>
        /// The append box is named like the list and bound to the same relative child path as the
        /// items.
        /// </summary>
        private void TextBox_Append_Loaded(object sender, RoutedEventArgs e)
        {
            tb_Append = sender as TextBox;
            tb_Append.Name = DataBindingDetailsOfAllChildren[0].ID.Replace(".db", String.Empty);

            tb_Append.SetBinding(TextBox.TextProperty, _priorityBindingWithChildrenXPaths);
        }

        /// <summary>
        /// Focusing the append box clears the list selection.
        /// </summary>
        private void TextBox_Append_GotFocus(object sender, RoutedEventArgs e)
        {
            delimitedListView.SelectedIndex = -1;
        }

        /// <summary>
        /// Non-empty text is committed as a new record; the box is cleared only afterwards because
        /// AddNewRecord reads tb_Append.Text.
        /// </summary>
        private void TextBox_Append_LostFocus(object sender, RoutedEventArgs e)
        {
            TextBox tb = sender as TextBox;

            if (tb.Text != String.Empty)
            {
                AddNewRecord(parent);
                tb.Text = String.Empty;
            }
        }

        /// <summary>
        /// Enter and Oem1 commit the text as on focus loss and are always handled, even when the
        /// box is empty; any other key clears the selection.
        /// </summary>
        private void TextBox_Append_KeyDown(object sender, KeyEventArgs e)
        {
            TextBox tb = sender as TextBox;

            switch (e.Key)
            {
                case Key.Enter:
                case Key.Oem1:
                    {
                        if (tb.Text != String.Empty)
                        {
                            AddNewRecord(parent);
                            tb.Text = String.Empty;
                        }

                        e.Handled = true;
                    }
                    break;
                default:
                    {
                        delimitedListView.SelectedIndex = -1;
                    }
                    break;
            }
        }

        /// <summary>
        /// These keys act on the list only while the append box is empty; a handled key never
        /// reaches the text box. Back removes the last real record, such as index 2 of four items.
        /// Delete removes the selected record.
        /// </summary>
        private void TextBox_Append_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            TextBox tb = sender as TextBox;

            switch (e.Key)
            {
                case Key.Back:
                    {
                        if (tb.Text == String.Empty)
                        {
                            if (delimitedListView.Items.Count > 1)
                            {
                                XmlNode item = delimitedListView.Items[delimitedListView.Items.Count - 2] as XmlNode;
                                DeleteRecord(item, parent);

                                e.Handled = true;
                            }
                        }
                    }
                    break;
                case Key.Delete:
                    {
                        if (tb.Text == String.Empty)
                        {
                            if (delimitedListView.Items.Count > 1 && delimitedListView.SelectedIndex != -1)
                            {
                                XmlNode item = delimitedListView.SelectedItem as XmlNode;
                                DeleteRecord(item, parent);

                                e.Handled = true;
                            }
                        }
                    }
                    break;
                // Left moves the selection back and stops at index 0. With no selection it jumps
                // to the last real record, such as index 2 of four items.
                case Key.Left:
                    {
                        if (tb.Text == String.Empty)
                        {
                            if (delimitedListView.SelectedIndex != 0)
                            {
                                if (delimitedListView.Items.Count > 1)
                                {
                                    if (delimitedListView.SelectedIndex == -1)
                                    {
                                        delimitedListView.SelectedIndex = delimitedListView.Items.Count - 2;
                                    }
                                    else
                                    {
                                        delimitedListView.SelectedIndex--;
                                    }

                                    delimitedListView.ScrollIntoView(delimitedListView.SelectedItem);

                                    e.Handled = true;
                                }
                            }
                        }
                    }
                    break;
                // Right moves forward only from an existing selection and stops at the last real
                // record. With four items it goes from 1 to 2 and no further, so the end record is
                // never selected.
                case Key.Right:
                    {
                        if (tb.Text == String.Empty)
                        {
                            if (delimitedListView.SelectedIndex != -1 && delimitedListView.SelectedIndex < delimitedListView.Items.Count - 2)
                            {
                                delimitedListView.SelectedIndex++;

                                delimitedListView.ScrollIntoView(delimitedListView.SelectedItem);

                                e.Handled = true;
                            }
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// A click in the list sends focus back to the append box and clears the selection.
        /// </summary>
        private void delimitedListView_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (tb_Append != null)
            {
                tb_Append.Focus();
            }

            delimitedListView.SelectedIndex = -1;
        }

        /// <summary>
        /// Losing focus clears the selection, so a later Delete in the append box only removes a
        /// record the user selected afresh.
        /// </summary>
        private void delimitedListView_LostFocus(object sender, RoutedEventArgs e)
        {
            delimitedListView.SelectedIndex = -1;
        }

        /// <summary>
        /// Set from the field's edit mode when the control loads, and read by the binding and key
        /// handlers.
        /// </summary>
        public DelimitedViewType DelimitedViewType { get; set; }

        private void Item_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // A read-only list is never edited, whatever its view type.
            if (this.DelimitedViewType == DelimitedViewType.FULL_EDIT && !IsReadOnly)
            {
                // Uses the same walk up the visual tree as Edit_Click.
                DependencyObject parentObject = (DependencyObject)sender;

                while (parentObject != null && !(parentObject is ListViewItem))
                {
                    parentObject = VisualTreeHelper.GetParent(parentObject);
                }

                if (parentObject != null)
                {
                    lvi_edit = (ListViewItem)parentObject;
                    lvi_edit.Tag = "Edit";
                }
            }
        }

        /// <summary>
        /// The wheel event is swallowed and raised again on the list itself. MouseWheel bubbles
        /// upward, so the list's own inner scrolling is skipped and the event reaches the list's
        /// ancestors.
        /// </summary>
        private void delimitedListView_PreviewMouseWheel(object sender, MouseWheelEventArgs e)
        {
            e.Handled = true;
            MouseWheelEventArgs eventArg = new MouseWheelEventArgs(e.MouseDevice, e.Timestamp, e.Delta);
            eventArg.RoutedEvent = MouseWheelEvent;
            delimitedListView.RaiseEvent(eventArg);
        }
    }
}
