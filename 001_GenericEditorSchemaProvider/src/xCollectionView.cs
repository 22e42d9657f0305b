/*
 * Base for the controls that show a repeating part of the XML data, with one StackPanel per entry
 * built from the ItemFactory nodes. CreateCollectionViewForTheCollection picks the concrete view
 * from the parent node, sets its data context, places it in the parent UI and hooks it to the
 * creator's RecordChanged and SaveEvent. On load, a view registers with its parent collection
 * view. Add and delete edit the data XML directly and raise RecordChanged. On save, entries whose
 * non-nillable field values are all blank are removed from the data document.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Xml;

namespace GenericEditorSchemaProvider
{
    public abstract class xCollectionView : xUserControl
    {
        /// <summary>
        /// Read through ParentXMLNode and passed as the parent node when missing entry XML is
        /// filled in.
        /// </summary>
        protected static readonly DependencyProperty ParentXMLNodeProperty = DependencyProperty.Register
           ("ParentXMLNode", typeof(object), typeof(xListView), new UIPropertyMetadata(null));

        protected abstract void xCollectionView_Loaded();
        public abstract ItemCollection Items { get; }
        protected abstract void BringNewlyAddedItemIntoView(StackPanel stackPanelInWhichNewItemHasBeenAdded);

        /// <summary>
        /// Set by AddNewRecord and cleared by Item_Loaded once the new entry's panel is built and
        /// scrolled into view.
        /// </summary>
        protected bool _recordAddedViaAddButtonClick;
        /// <summary>
        /// Makes EnsureCompleteXMLHierarchyExistsForAllEntries do its work at most once per view.
        /// </summary>
        private bool _bAlreadyEnsuredThatCompleteXMLHierarchyExistsForAllEntries = false;

        /// <summary>
        /// Layout nodes whose CreateUI is called for every entry panel.
        /// </summary>
        public List<SecdUINode> ItemFactory { get; set; }
        public bool IsReadOnly { get; set; }
        public List<DataBindingDetail> DataBindingDetailsOfAllChildren { get; set; }
        public List<xCollectionView> CollectionViewsOfAllChildCollection { get; private set; }

        public xCollectionView()
        {
            ItemFactory = null;
            IsReadOnly = false;
            DataBindingDetailsOfAllChildren = null;
            CollectionViewsOfAllChildCollection = new List<xCollectionView>();
        }
        protected object ParentXMLNode { get { return GetValue(ParentXMLNodeProperty); } }

        protected override void UserControl_Loaded()
        {
            xCollectionView_Loaded();

            // Loaded can fire more than once, so the Contains check keeps the view from being
            // listed twice in its parent.
            if (ParentCollectionView != null && ParentCollectionView.CollectionViewsOfAllChildCollection != null)
            {
                if (ParentCollectionView.CollectionViewsOfAllChildCollection.Contains(this) == false)
                    ParentCollectionView.CollectionViewsOfAllChildCollection.Add(this);
            }
        }

        protected void EnsureCompleteXMLHierarchyExistsForAllEntries()
        {
            try
            {
                // Runs only for an editable view with at least one entry, and only the first time.
                // The flag is set before the loop, so a failure part-way is not retried, and the
                // catch below swallows it.
                if (IsReadOnly == false && _bAlreadyEnsuredThatCompleteXMLHierarchyExistsForAllEntries == false && Items != null && Items.Count >= 1)
                {
                    _bAlreadyEnsuredThatCompleteXMLHierarchyExistsForAllEntries = true;

                    foreach (XmlNode entryNode in Items)
                    {
                        MetadataRecordProcessor.EnsureCompleteXMLHierarchyExistsForAnEntry(MetadataUICreator.DataDoc,
                                                                                            MetadataUICreator.XmlnsManagerForDataDoc,
                                                                                            MetadataUICreator.SecdInfo,
                                                                                            ParentXMLNode as XmlNode,
                                                                                            this.DataBindingDetail,
                                                                                            entryNode,
                                                                                            DataBindingDetailsOfAllChildren,
                                                                                            this.Items.Count,
                                                                                            "");
                    }
                }
            }
            catch { }
        }

        protected virtual void Item_Loaded(StackPanel stackPanel)
        {
            // The Tag marks a panel whose children are already built, so a repeated Loaded event
            // does not add them again.
            if (stackPanel.Tag == null || System.Convert.ToBoolean(stackPanel.Tag) == false)
            {
                foreach (SecdUINode childSecdUINode in ItemFactory)
                {
                    childSecdUINode.CreateUI(MetadataUICreator, stackPanel, this);
                }
                stackPanel.Tag = true;

                // Only the panel built right after an add-button click is scrolled to, and then
                // the flag is cleared.
                if (_recordAddedViaAddButtonClick == true)
                {
                    BringNewlyAddedItemIntoView(stackPanel);
                    _recordAddedViaAddButtonClick = false;
                }
            }
        }

        protected virtual void AddNewRecord(XmlNode xmlNodeParent)
        {
            try
            {
                // Set before the XML is created so that the Loaded handler of the new entry's
                // panel finds it.
                _recordAddedViaAddButtonClick = true;

                XmlNode itemAfterWhichNewItemHasToBeAdded = null;
                // The new entry goes after the last current one; with no entries the after-node is
                // null.
                if (Items.Count > 0)
                    itemAfterWhichNewItemHasToBeAdded = Items[Items.Count - 1] as XmlNode;

                MetadataRecordProcessor.CreateXMLHierarchy(MetadataUICreator.DataDoc,
                                                            MetadataUICreator.XmlnsManagerForDataDoc,
                                                            MetadataUICreator.SecdInfo,
                                                            xmlNodeParent,
                                                            this.DataBindingDetail,
                                                            itemAfterWhichNewItemHasToBeAdded,
                                                            DataBindingDetailsOfAllChildren,
                                                            Items.Count,
                                                            "");
                OnRecordChanged(this, null);
            }
            catch { }
        }

        protected virtual void DeleteRecord(System.Xml.XmlNode xmlNode, XmlNode xmlNodeParent)
        {
            try
            {
                // Removing the node from the data XML is the whole deletion; a failure is
                // swallowed and RecordChanged is not raised.
                xmlNodeParent.RemoveChild(xmlNode);
                OnRecordChanged(this, null);
            }
            catch { }
        }

        public override void OnSaveEvent(object sender, System.EventArgs e)
        {
            // Read-only views are left unchanged.
            if (IsReadOnly == false && Items != null)
            {
                // Entries to drop are gathered first and removed after the loop, so Items is not
                // changed while it is being enumerated.
                List<XmlNode> lstEntityNodeToBeRemoved = new List<XmlNode>();
                string strMetadataExplorerNodeXPath = string.Empty;
                XmlNodeList xmlNodeList = null;
                bool bMarkEntityAsEmpty = true;
                // Holds the entry path under which a field node was last found across all entries,
                // and is passed to every deletion below.
                string strPathToReach = string.Empty;

                foreach (XmlNode entityNode in Items)
                {
                    // An entry counts as empty until a non-nillable child field has non-blank text
                    // under one of the entry paths.
                    bMarkEntityAsEmpty = true;

                    foreach (XPathDefinition mainXPathDefinition in DataBindingDetail.XPathList)
                    {
                        foreach (DataBindingDetail dataBindingDetail in DataBindingDetailsOfAllChildren)
                        {
                            // Nillable fields may stay blank, so they never keep an entry.
                            if (dataBindingDetail.NodeEditRule != null && dataBindingDetail.NodeEditRule.Nillible == true)
                                continue;

                            foreach (XPathDefinition fieldXPathDefinition in dataBindingDetail.XPathList)
                            {
                                try
                                {
                                    // Makes the field path relative to the entry by cutting the
                                    // entry's path plus the following separator, as the fields
                                    // bind: entry "a/b" with field "a/b/c" gives "c". A failure
                                    // here is swallowed and that path is skipped.
                                    strMetadataExplorerNodeXPath = fieldXPathDefinition.XPath.Substring(mainXPathDefinition.XPath.Length + 1);
                                    xmlNodeList = entityNode.SelectNodes(strMetadataExplorerNodeXPath, MetadataUICreator.XmlnsManagerForDataDoc);

                                    if (xmlNodeList.Count > 0) strPathToReach = mainXPathDefinition.XPath;
                                    foreach (XmlNode xmlNode in xmlNodeList)
                                    {
                                        // Saving also trims the stored text of every field node
                                        // visited.
                                        xmlNode.InnerText = xmlNode.InnerText.Trim();

                                        if (string.IsNullOrEmpty(xmlNode.InnerText.Trim()) == false)
                                            bMarkEntityAsEmpty = false;
                                    }

                                    // Once the entry is known to be non-empty, or once this path
                                    // matched any node, blank or not, the remaining paths of this
                                    // field are skipped.
                                    if (bMarkEntityAsEmpty == false)
                                        break;

                                    if (xmlNodeList.Count >= 1)
                                        break;
                                }
                                catch { }
                            }
                        }

                        // Further entry paths are tried only while the entry still looks empty.
                        if (bMarkEntityAsEmpty == false)
                            break;
                    }

                    // For example, an entry whose only non-nillable field holds "  " is trimmed to
                    // "" and queued for removal.
                    if (bMarkEntityAsEmpty == true)
                        lstEntityNodeToBeRemoved.Add(entityNode);
                }

                foreach (XmlNode entityNode in lstEntityNodeToBeRemoved)
                    MetadataRecordProcessor.DeleteXMLHierarchyTillParentHaveTwoOrMoreChildren(entityNode, strPathToReach, true);
            }
        }

        public static xCollectionView CreateCollectionViewForTheCollection(SecdUINode parentSecdUINode,
                                                                            List<SecdUINode> lstSecdUINode,
                                                                            DataBindingDetail dataBindingDetail,
                                                                            bool bReadOnly,
                                                                            MetadataUICreator parentMetadataUICreator,
                                                                            object parentUI,
                                                                            xCollectionView parentCollectionView)
        {
            // These child binding details serve the read-only check below and are also kept by the
            // view for saving and filling in entries.
            List<DataBindingDetail> dataBindingDetailsOfAllChildren = parentSecdUINode.DataBindingDetailsOfAllChildren;

            // A read-only collection is shown only if some child field has non-blank text in the
            // data document; otherwise no view is made and null is returned.
            if (bReadOnly == true)
            {
                XmlNode anyFieldNode = null;
                string xPathOfAnyFieldNode = string.Empty;

                bool bStopBecauseValueOfFieldNodeIsFound = false;
                foreach (DataBindingDetail childDataBindingDetail in dataBindingDetailsOfAllChildren)
                {
                    anyFieldNode = MetadataRecordProcessor.GetFieldNodeFromTheRecord(parentMetadataUICreator.DataDoc,
                                                                                        parentMetadataUICreator.XmlnsManagerForDataDoc,
                                                                                        childDataBindingDetail,
                                                                                        false,
                                                                                        ref xPathOfAnyFieldNode);

                    if (anyFieldNode != null && string.IsNullOrEmpty(anyFieldNode.InnerText.Trim()) == false)
                    {
                        bStopBecauseValueOfFieldNodeIsFound = true;
                        break;
                    }
                }

                if (bStopBecauseValueOfFieldNodeIsFound == false)
                    return null;
            }

            xCollectionView collectionView = null;
            // The branches are checked in order. A SecdTabControl parent gives an xTabControl. A
            // dummy parent with a delimiter gives a delimited text box or combo box. A check-box
            // dummy gives an xCheckBox, or a read-only delimited text box when read-only. Anything
            // else gives an xListView.
            if (parentSecdUINode is SecdTabControl)
            {
                // The tab header binding is looked up by the ID taken from the first SecdTabItem,
                // and that item's label becomes the default header.
                collectionView = new xTabControl();
                (collectionView as xTabControl).TabItemHeaderDataBindingDetail = parentMetadataUICreator.SecdInfo.DataBindingDetails[(parentSecdUINode as SecdTabControl).TabItemHeaderDataBindingID];
                (collectionView as xTabControl).DefaultTabItemHeader = (parentSecdUINode as SecdTabControl).DefaultTabItemHeader;
                (collectionView as xTabControl).UIProperties = parentSecdUINode.UIProperties;
            }
            else if (parentSecdUINode is SecdUIDummyCollectionView && string.IsNullOrEmpty((parentSecdUINode as SecdUIDummyCollectionView).FieldDetail.Delimiter) == false)
            {
                switch ((parentSecdUINode as SecdUIDummyCollectionView).FieldDetail.DisplayType)
                {
                    case DisplayType.xTextBox:
                    case DisplayType.xHyperlinkTextBox:
                        collectionView = new xDelimitedTextBox();
                        (collectionView as xDelimitedTextBox).UIProperties = parentSecdUINode.UIProperties;
                        (collectionView as xDelimitedTextBox).FieldDetail = (parentSecdUINode as SecdUIDummyCollectionView).FieldDetail;
                        break;

                    case DisplayType.xComboBox:
                        collectionView = new xDelimitedComboBox();
                        (collectionView as xDelimitedComboBox).UIProperties = parentSecdUINode.UIProperties;
                        (collectionView as xDelimitedComboBox).FieldDetail = (parentSecdUINode as SecdUIDummyCollectionView).FieldDetail;
                        break;
                }
            }
            else if ((parentSecdUINode is SecdUIDummyCollectionView) &&
                     ((parentSecdUINode as SecdUIDummyCollectionView).FieldDetail.DisplayType == DisplayType.xCheckBox))
            {
                if (bReadOnly)
                {
                    // The field detail is shallow-copied before it is switched to read-only
                    // text-box display, so the FieldDetail held by the dummy node is not changed.
                    collectionView = new xDelimitedTextBox();
                    (collectionView as xDelimitedTextBox).UIProperties = parentSecdUINode.UIProperties;
                    (collectionView as xDelimitedTextBox).FieldDetail = ShallowCloneClass.ShallowCloneObject<FieldDetail>((parentSecdUINode as SecdUIDummyCollectionView).FieldDetail);
                    (collectionView as xDelimitedTextBox).FieldDetail.FieldEditMode = FieldDetail.FieldMode.READONLY;
                    (collectionView as xDelimitedTextBox).FieldDetail.DisplayType = DisplayType.xTextBox;
                }
                else
                {
                    collectionView = new xCheckBox();
                }
            }
            else
                collectionView = new xListView();

            collectionView.ItemFactory = lstSecdUINode;
            collectionView.DataBindingDetail = dataBindingDetail;
            collectionView.IsReadOnly = bReadOnly;
            collectionView.DataBindingDetailsOfAllChildren = dataBindingDetailsOfAllChildren;

            // Only the outermost view takes the XmlDataProvider as its DataContext; nested views
            // get just its namespace manager so that their prefixed XPath bindings resolve.
            if (parentCollectionView == null)
                collectionView.DataContext = parentMetadataUICreator.XmlDataProvider;
            else
                System.Windows.Data.Binding.SetXmlNamespaceManager(collectionView, parentMetadataUICreator.XmlDataProvider.XmlNamespaceManager);

            collectionView.ParentCollectionView = parentCollectionView;
            collectionView.MetadataUICreator = parentMetadataUICreator;

            SecdUINode.PutChildUiIntoItsParentUI(parentUI, collectionView, parentSecdUINode);

            // Record changes reach the creator, and the creator's SaveEvent reaches OnSaveEvent,
            // which removes blank entries.
            collectionView.RecordChanged += new System.EventHandler(parentMetadataUICreator.OnRecordChanged);
            parentMetadataUICreator.SaveEvent += new System.EventHandler(collectionView.OnSaveEvent);

            return collectionView;
        }
    }
}
