/*
 * Abstract base for the nodes of a parsed secd tree, each of which builds one piece of the WPF
 * editor. The constructor reads the node's "uicontrol-props" formatting and then calls the
 * subclass's Process. Subclass CreateUI implementations place their controls with
 * PutChildUiIntoItsParentUI. CreateChildUI either builds each child in turn or, when
 * GetMultiplicityDetails found a "dataBinding" attribute, hands all children to an xCollectionView
 * for the repeated data. Read-only state and grid position are inherited through ParentSecdUINode.
 * Field XPaths under a collection view are rewritten relative to the repeated element.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Xml;

namespace GenericEditorSchemaProvider
{
    //--------------------------------------------------------------------------------
    public abstract class SecdUINode : SecdNode
    {
        public SecdUINode ParentSecdUINode { get; protected set; } //gives the parent(harness) schemablock
        public List<SecdUINode> ChildrenSecdUINodes { get; protected set; } //gives the concrete child schemablocks else the harneeses of children
        public SecdUIProperties UIProperties { get { return _uiProperties; } }

        /// <summary>
        /// The secd shared by the whole tree; its OrderedDataBinding decides the order of
        /// DataBindingDetailsOfAllChildren.
        /// </summary>
        protected Secd _secd;
        protected SecdUIProperties _uiProperties = new SecdUIProperties();
        /// <summary>
        /// Empty until GetMultiplicityDetails finds a "dataBinding" attribute; it then serves as
        /// the key into SecdInfo.DataBindingDetails in CreateChildUI.
        /// </summary>
        protected string DataBindingID = String.Empty;
        /// <summary>
        /// False unless GetMultiplicityDetails has run and found a non-empty "dataBinding"
        /// attribute.
        /// </summary>
        protected bool IsMultiplicityMoreThanOne;
        protected List<DataBindingDetail> _lstDataBindingDetailsOfAllChildren;

        //--------------------------------------------------------------------------------
        public SecdUINode(XmlNode xmlNode, SecdUINode parentSecdUINode, Secd secd)
            : base(xmlNode)
        {
            _secd = secd;
            ChildrenSecdUINodes = new List<SecdUINode>();
            ParentSecdUINode = parentSecdUINode;
            InitFormatOptions();
            // Called from the base constructor, so a subclass's own constructor body has not run
            // yet when its Process executes.
            Process();
        }

        //--------------------------------------------------------------------------------
        protected abstract void Process();

        //--------------------------------------------------------------------------------
        public abstract xUserControl CreateUI(MetadataUICreator parentMetadataUICreator, object parentUI, xCollectionView parentCollectionView);

        //--------------------------------------------------------------------------------
        private void InitFormatOptions()
        {
            // A missing or empty attribute leaves _uiProperties at its defaults.
            string strUIControlProp = XmlUtility.GetAttributeValue(_xmlNode, "uicontrol-props", "");

            if (!String.IsNullOrEmpty(strUIControlProp))
            {
                _uiProperties.Init(strUIControlProp);
            }
        }

        //--------------------------------------------------------------------------------
        public void ApplyFormatOptions(FrameworkElement target)
        {
            _uiProperties.Apply(target);
        }

        //--------------------------------------------------------------------------------
        public static void PutChildUiIntoItsParentUI(Object parentUI,
                                                        Object childUI,
                                                        SecdUINode parentSecdUINode)
        {
            // Dispatch is on the exact runtime type name, so a parent of any other type, including
            // a subclass of these panels, silently receives nothing.
            string strUIControlType = parentUI.GetType().Name;
            switch (strUIControlType)
            {
                case "StackPanel":
                    (parentUI as StackPanel).Children.Add(childUI as UIElement);
                    break;
                case "DockPanel":
                    DockPanel dockPanel = (parentUI as DockPanel);
                    dockPanel.Children.Add(childUI as UIElement);
                    // The dock side is read from the panel's Tag, so whoever creates the DockPanel
                    // must store a Dock value there first.
                    DockPanel.SetDock(childUI as UIElement, (Dock)dockPanel.Tag);
                    break;
                case "TabControl":
                    (parentUI as TabControl).Items.Add(childUI as UIElement);
                    break;
                case "Grid":
                    strUIControlType = childUI.GetType().Name;
                    // Inside a Grid, row and column definitions extend the grid's layout, while
                    // any other child is placed as content.
                    switch (strUIControlType)
                    {
                        case "RowDefinition":
                            (parentUI as Grid).RowDefinitions.Add(childUI as RowDefinition);
                            break;
                        case "ColumnDefinition":
                            (parentUI as Grid).ColumnDefinitions.Add(childUI as ColumnDefinition);
                            break;
                        default:
                            (parentUI as Grid).Children.Add(childUI as UIElement);
                            // The cell comes from the parent node's RowIndex and ColIndex, which
                            // by default are looked up through its own ancestors.
                            Grid.SetRow(childUI as UIElement, parentSecdUINode.RowIndex);
                            Grid.SetColumn(childUI as UIElement, parentSecdUINode.ColIndex);
                            break;
                    }
                    break;
            }
        }

        //--------------------------------------------------------------------------------
        public virtual bool IsReadOnly
        {
            get
            {
                // Only the exact text "true" counts, so "True" or "1" do not. A node is read-only
                // if it or any ancestor is: a parent marked "true" makes all its descendants
                // read-only.
                bool isReadOnly = (XmlUtility.GetAttributeValue(_xmlNode, "isReadOnly", "false") == "true");

                if (ParentSecdUINode != null)
                {
                    isReadOnly |= ParentSecdUINode.IsReadOnly; //for xBlock
                }

                return isReadOnly;
            }
        }

        public virtual int RowIndex
        {
            // Defers to the parent and gives -1 at the root. The setter discards the value, so
            // only subclasses that override this property can hold a position of their own.
            get
            {
                if (ParentSecdUINode != null)
                    return ParentSecdUINode.RowIndex;
                return -1;
            }
            set
            {
            }
        }
        public virtual int ColIndex
        {
            get
            {
                if (ParentSecdUINode != null)
                    return ParentSecdUINode.ColIndex;
                return -1;
            }
            set
            {
            }
        }

        //--------------------------------------------------------------------------------
        protected void GetMultiplicityDetails()
        {
            // Any non-empty value marks the node as repeated data.
            DataBindingID = XmlUtility.GetAttributeValue(_xmlNode, "dataBinding", "");

            if (!String.IsNullOrEmpty(DataBindingID))
            {
                IsMultiplicityMoreThanOne = true;
            }
        }

        //--------------------------------------------------------------------------------
        public List<DataBindingDetail> DataBindingDetailsOfAllChildren
        {
            get
            {
                // Built once and cached, so children added later are not picked up. Sorting uses
                // each detail's position in _secd.OrderedDataBinding: details at positions 4 and 1
                // end up in the order 1, 4. A detail missing from that list gets IndexOf -1 and so
                // sorts first.
                if (_lstDataBindingDetailsOfAllChildren == null)
                {
                    _lstDataBindingDetailsOfAllChildren = new List<DataBindingDetail>();
                    AppendDataBindingDetailsOfAllChildren(_lstDataBindingDetailsOfAllChildren);
                    _lstDataBindingDetailsOfAllChildren.Sort(new DataBindingDetailComparer(_secd));
                }
                return _lstDataBindingDetailsOfAllChildren;
            }
        }

        //--------------------------------------------------------------------------------
        protected virtual void AppendDataBindingDetailsOfAllChildren(List<DataBindingDetail> lstDataBindingDetailsOfAllChildren)
        {
            // The base only recurses through the children; a subclass override is what adds
            // entries.
            foreach (SecdUINode secdUINode in ChildrenSecdUINodes)
            {
                secdUINode.AppendDataBindingDetailsOfAllChildren(lstDataBindingDetailsOfAllChildren);
            }
        }

        //--------------------------------------------------------------------------------
        protected xUserControl CreateChildUI(MetadataUICreator parentMetadataUICreator, object parentUI, xCollectionView parentCollectionView)
        {
            xUserControl xUserControlUI = null; ;

            try
            {
                if (IsMultiplicityMoreThanOne)
                {
                    //harness created for a datamap having multiplicity more than 1
                    xUserControlUI = xCollectionView.CreateCollectionViewForTheCollection(this, ChildrenSecdUINodes, parentMetadataUICreator.SecdInfo.DataBindingDetails[DataBindingID], IsReadOnly, parentMetadataUICreator, parentUI, parentCollectionView);
                }
                else
                {
                    xUserControl lastCreatedChildUI = null;
                    // A child that fails is skipped so the rest are still built, and its failure
                    // is reported to the editor as an error. The first successfully created child
                    // is returned, or null if there is none.
                    foreach (SecdUINode secdUINode in ChildrenSecdUINodes)
                    {
                        try
                        {
                            lastCreatedChildUI = secdUINode.CreateUI(parentMetadataUICreator, parentUI, parentCollectionView);
                            if (xUserControlUI == null)
                                xUserControlUI = lastCreatedChildUI;
                        }
                        catch (Exception ex)
                        {
                            parentMetadataUICreator.AddError(secdUINode.GetType().Name + "#" + secdUINode.GetHashCode(), ex.Message);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // A repeated block that fails gives null and is reported to the editor as an error.
                parentMetadataUICreator.AddError(GetType().Name + "#" + GetHashCode(), ex.Message);
            }

            return xUserControlUI;
        }

        //--------------------------------------------------------------------------------
        protected List<XPathDefinition> DoXPathsettingsAndReturnComputedXPathListForAField(List<XPathDefinition> OriginalXPathListOfAField, xCollectionView parentCollectionView)
        {
            // With no collection view the caller's own list object is returned, not a copy.
            List<XPathDefinition> computedXPathListOfAField = OriginalXPathListOfAField;

            if (parentCollectionView != null)
            {
                computedXPathListOfAField = new List<XPathDefinition>();
                XPathDefinition xpathItem = null;
                foreach (XPathDefinition parentCollectionViewXPathDefinition in parentCollectionView.DataBindingDetail.XPathList)
                {
                    foreach (XPathDefinition containedXPathDefinition in OriginalXPathListOfAField)
                    {
                        // A field path is paired only with a collection path it starts with.
                        if (!containedXPathDefinition.XPath.StartsWith(parentCollectionViewXPathDefinition.XPath + "/"))
                            continue;
                        xpathItem = new XPathDefinition();
                        // Makes the field path relative to the repeated element: "/a/b" and
                        // "/a/b/c/@d" give "c/@d". The result holds one entry per matching pair,
                        // grouped by collection path.
                        xpathItem.XPath = containedXPathDefinition.XPath.Substring(parentCollectionViewXPathDefinition.XPath.Length + 1);
                        xpathItem.Index = containedXPathDefinition.Index;

                        computedXPathListOfAField.Add(xpathItem);
                    }
                }
            }

            // The result is empty when no field path lies under any of the collection's paths.
            return computedXPathListOfAField;
        }

        //--------------------------------------------------------------------------------
        public static Object GetWrappedToolTip(string strContent)
        {
            object obj = null;

            // Null or empty content gives null, meaning no tooltip.
            if (String.IsNullOrEmpty(strContent))
            {
                return obj;
            }
            else
            {
                // In test mode the raw string is returned instead of a TextBlock.
                if (UtilityForQASupport.ApplicationIsRunningForTestingPurpose)
                    return strContent;

                TextBlock objTextBlock = new TextBlock();
                objTextBlock.Text = strContent;
                objTextBlock.TextAlignment = TextAlignment.Left;
                objTextBlock.TextWrapping = TextWrapping.Wrap;
                // Long tooltips wrap at this width instead of growing across the screen.
                objTextBlock.MaxWidth = 786;
                obj = objTextBlock;
            }

            return obj;
        }
    }
}
