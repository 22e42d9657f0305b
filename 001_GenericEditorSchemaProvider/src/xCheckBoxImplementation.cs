namespace GenericEditorSchemaProvider
{
    using System;
    using System.Collections.Generic;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Documents;
    using System.Xml;
    using System.Windows.Media;
    using System.Windows.Media.Animation;
    using System.Windows.Data;

    /// <summary>
    /// Edit field that shows each non-empty allowed value as a tick box over the XML record, adding
    /// missing entries on load and pruning unticked ones on save.
    /// </summary>
    class xCheckBoxImplementation : xFieldView
    {
        #region Datamembers

        protected List<CheckBox> _lstCheckBox = new List<CheckBox>();

        private bool _bUserControlLoaded;

        #endregion

        private WrapPanel _wrapPanel;

        protected WrapPanel WrapPanel
        {
            get { return _wrapPanel; }
        }

        protected override System.Windows.FrameworkElement CreateContentUI()
        {
            //No display category involved in case of checkbox.
            Border bdr = new Border();
            _frameworkElement = bdr;
            _wrapPanel = new WrapPanel();
            bdr.Child = _wrapPanel;
            bdr.BorderBrush = Brushes.DarkGray;
            bdr.BorderThickness = new Thickness(0.7);
            bdr.CornerRadius = new CornerRadius(5);
            bdr.ClipToBounds = true;
            bdr.Focusable = false;
            bdr.Padding = new Thickness(0, 0, 15, 6);
            return _frameworkElement;
        }

        #region overridden Properties

        private xCollectionView _parentCollectionView;


        private DataBindingDetail _dummyDataBindingDetailOfParentOfEnumeration { get; set; }

        public override DataBindingDetail DataBindingDetail
        {
            get
            {
                return _dummyDataBindingDetailOfParentOfEnumeration;
            }
        }

        public override xCollectionView ParentCollectionView
        {
            get
            {
                return _parentCollectionView;
            }
            set
            {
                _parentCollectionView = value;
                if (FieldDetail != null)
                {
                    // DataBindingDetail returns this dummy parent detail, so it stays null until
                    // ParentCollectionView is set while FieldDetail is present.
                    _dummyDataBindingDetailOfParentOfEnumeration = FieldDetail.DataBindingDetail.GetDummyParentDataBindingDetail(MetadataUICreator.SecdInfo);
                }
            }
        }

        #endregion

        #region overridden methods

        protected override void DoXPathSettings()
        {
            base.DoXPathSettings();
            DoDataBindingForGettingXMLNodeCorrespondingToParentOfEnumeration();
        }

        void DoDataBindingForGettingXMLNodeCorrespondingToParentOfEnumeration()
        {
            // PriorityBinding takes the first sub-binding that produces a value, so the parent
            // node comes from the first XPath whose parent resolves.
            PriorityBinding binding = new PriorityBinding();
            Binding subBinding = null;

            foreach (XPathDefinition doXPathDefinition in this.XPathList)
            {
                subBinding = new System.Windows.Data.Binding();
                subBinding.XPath = XmlUtility.GetParentXPath(doXPathDefinition.XPath);
                binding.Bindings.Add(subBinding);
            }

            SetBinding(XMLNodeCorrespondingToParentOfEnumerationProperty, binding);
        }

        private static readonly DependencyProperty XMLNodeCorrespondingToParentOfEnumerationProperty =
            DependencyProperty.Register("XMLNodeCorrespondingToParentOfEnumeration", typeof(object),
            typeof(xCheckBoxImplementation), new UIPropertyMetadata(null));

        object XMLNodeCorrespondingToParentOfEnumeration
        {
            get
            {
                return GetValue(XMLNodeCorrespondingToParentOfEnumerationProperty);
            }
        }

        protected override void ApplyUIProperties()
        {
        }

        protected override void DoDataBinding()
        {
        }

        //We can't add controls anymore since the Grid has been added to document tree
        //Hence all events will be wired once the Grid has been loaded 
        /// <summary>
        /// Finishes the UI editor initialization.
        /// </summary>
        protected override void UserControl_Loaded()
        {
            // The loaded handler can run more than once, and a second pass would duplicate the
            // boxes and the added record entries.
            if (!_bUserControlLoaded)
            {
                _bUserControlLoaded = true;
                //Do all checkbox code
                CreateCheckBoxes();
                // Set the Obligation indicator visibility.
                this.tblCompulsory.Visibility = (this.FieldDetail.DataBindingDetail.Obligation == Obligation.MANDATORY) ? System.Windows.Visibility.Visible : System.Windows.Visibility.Hidden;
            }
        }

        protected override void xFieldView_Loaded()
        {
            // Read-only fields show no tooltip on the border.
            if (this.IsReadOnly)
            {
                (this._frameworkElement as Border).ToolTip = null;
            }
        }

        #endregion

        #region Methods

        void CreateCheckBoxes()
        {
            XmlNode xmlNodeParent = XMLNodeCorrespondingToParentOfEnumeration as XmlNode;

            // Without a parent node no boxes are created, and save then has nothing to delete or
            // restore.
            if (xmlNodeParent == null)
                return;

            CheckBox checkBox = null;

            foreach (string strKey in FieldDetail.DataBindingDetail.Enumeration.Enumerations.Keys)
            {
                // Empty keys get no box and no record entry.
                if (!string.IsNullOrEmpty(strKey)) // Don't take empty key
                {
                    checkBox = new CheckBox();
                    checkBox.Margin = new Thickness(15, 6, 0, 0);
                    checkBox.Content = strKey;
                    // Every box gets the same name, taken from the field ID without ".db".
                    checkBox.Name = this.FieldDetail.DataBindingDetail.ID.Replace(".db", string.Empty);
                    checkBox.ToolTip = SecdUINode.GetWrappedToolTip(FieldDetail.ExampleUsage);
                    _uiProperties.Apply(checkBox);

                    string strValue = FieldDetail.DataBindingDetail.Enumeration.Enumerations[strKey];
                    string strFirstXPath = null;

                    foreach (XPathDefinition xPathDef in FieldDetail.DataBindingDetail.XPathList)
                    {
                        // Drops the parent path and the separator after it so the expression is
                        // relative to xmlNodeParent; a 3-character parent path "a/b" turns "a/b/c"
                        // into "c".
                        string strXPath = xPathDef.XPath.Substring((XmlUtility.GetParentXPath(_dummyDataBindingDetailOfParentOfEnumeration.XPathList[0].XPath)).Length + 1);
                        //Get the xpath
                        // Select Nodes by XPath. 
                        strXPath = XmlUtility.GetXPathWithGivenValue(strXPath, strValue);
                        if (strFirstXPath == null)
                            strFirstXPath = strXPath;

                        XmlNodeList nodeList = xmlNodeParent.SelectNodes(strXPath, MetadataUICreator.XmlnsManagerForDataDoc);
                        if (nodeList.Count > 0) //The value mentioned specifically applicable for radion and checkbox input.
                        {
                            checkBox.IsChecked = true;
                        }
                        else if (xPathDef != FieldDetail.DataBindingDetail.XPathList[FieldDetail.DataBindingDetail.XPathList.Count - 1])
                        {
                            // A later XPath may still hold the value.
                            continue;
                        }
                        else
                        {
                            // A value with no entry under any XPath gets one created under the
                            // first XPath, as AddNewRecord builds it, and its box stays unticked,
                            // so the select is repeated to point Tag at the new node, which save
                            // deletes if the box is still unticked.
                            AddNewRecord(xmlNodeParent, strValue);
                            nodeList = xmlNodeParent.SelectNodes(strFirstXPath, MetadataUICreator.XmlnsManagerForDataDoc);
                        }
                        checkBox.Tag = nodeList[0]; //To be used while deleting

                        // Stops at the first XPath that yields a node, so Tag always refers to
                        // that XPath's match.
                        if (nodeList.Count > 0)
                            break;
                    }


                    WrapPanel.Children.Add(checkBox);

                    this._lstCheckBox.Add(checkBox);
                }
            }
            // Boxes are added after the panel is already in the tree, so layout is forced to show
            // them at once.
            WrapPanel.InvalidateArrange();
            WrapPanel.UpdateLayout();
        }

        void AddNewRecord(XmlNode xmlNodeParent, string strValue)
        {
            List<DataBindingDetail> lstOfList = new List<DataBindingDetail>();
            lstOfList.Add(FieldDetail.DataBindingDetail);

            if (xmlNodeParent != null)
                MetadataRecordProcessor.CreateXMLHierarchy(MetadataUICreator.DataDoc, MetadataUICreator.XmlnsManagerForDataDoc,
                    MetadataUICreator.SecdInfo, xmlNodeParent, DataBindingDetail, null, lstOfList, _lstCheckBox.Count, strValue);
        }

        protected override void SetContentChangedEventHandler()
        {
            foreach (CheckBox chkBox in _lstCheckBox)
            {
                chkBox.Checked += new RoutedEventHandler(checkBox_Checked);
                // Ticking and unticking both mark the record as changed.
                chkBox.Unchecked += new RoutedEventHandler(checkBox_Checked);
            }
        }

        void checkBox_Checked(object sender, RoutedEventArgs e)
        {
            OnRecordChanged(this, null);
        }

        public override void OnSaveEvent(object sender, EventArgs e)
        {
            base.OnSaveEvent(sender, e);

            if (!IsReadOnly)
            {
                if (_lstCheckBox.Count > 0)
                {
                    foreach (CheckBox chkBox in _lstCheckBox)
                    {
                        // A box whose node an earlier save deleted, and that is ticked again, gets
                        // its value added to the record anew.
                        XmlNode xmlNodeParent = XMLNodeCorrespondingToParentOfEnumeration as XmlNode;
                        if (chkBox.IsChecked == true && chkBox.Tag == null && xmlNodeParent != null)
                        {
                            string strValue = FieldDetail.DataBindingDetail.Enumeration.Enumerations[chkBox.Content as string];
                            AddNewRecord(xmlNodeParent, strValue);
                            string strXPath = FieldDetail.DataBindingDetail.XPathList[0].XPath.Substring((XmlUtility.GetParentXPath(_dummyDataBindingDetailOfParentOfEnumeration.XPathList[0].XPath)).Length + 1);
                            chkBox.Tag = xmlNodeParent.SelectSingleNode(XmlUtility.GetXPathWithGivenValue(strXPath, strValue), MetadataUICreator.XmlnsManagerForDataDoc);
                        }

                        //Unchecked -- Delete Node
                        if (chkBox.IsChecked != true && chkBox.Tag != null)
                        {
                            //If its the only element then delete the tree nodes
                            MetadataRecordProcessor.DeleteXMLHierarchyTillParentHaveTwoOrMoreChildren(chkBox.Tag as XmlNode, FieldDetail.DataBindingDetail.XPathList[0].XPath, true);
                            // The deleted node is forgotten, so ticking the box again adds it back.
                            chkBox.Tag = null;
                        }
                        else if (chkBox.IsChecked == true && chkBox.Tag != null) // Add inner text if the value that points to xpath is missing.
                        {
                            // Gets the XmlNode which has whose one or its children xpath is pointing to.
                            XmlNode xmlNodePotentialProblem = chkBox.Tag as XmlNode;

                            // Check DataBindingDetail, Enumeration properties are set.
                            if (!string.IsNullOrEmpty(this.DataBindingDetail.Enumeration.referenceListAttrName))
                            {
                                // Only elements carry attributes, so other node types are left
                                // unchanged.
                                if (xmlNodePotentialProblem.NodeType == XmlNodeType.Element)
                                {
                                    foreach (XPathDefinition xPathDef in this.FieldDetail.DataBindingDetail.XPathList)
                                    {
                                        //Check if the XPath points to an attribute or a Node
                                        if (XmlUtility.IsXPathPointToAnAttribute(xPathDef.XPath))
                                        {

                                            // Selects the attribute node from current XPath
                                            XmlAttribute attrCodeNode = xmlNodePotentialProblem.Attributes[XmlUtility.GetAttributeFromXPath(xPathDef.XPath)];

                                            // If attribute node is not null then add inner text
                                            if (attrCodeNode != null)
                                            {
                                                // Here value set and break the loop.
                                                xmlNodePotentialProblem.InnerText = attrCodeNode.InnerText;  // This will add value e.g. VC in proper scenario
                                                // The first attribute XPath found on the node
                                                // supplies the text; later XPaths are not checked.
                                                break;
                                            }
                                        }  // if close
                                    }  // For close
                                }  // if close
                            }  // if close
                        }   // Else if close
                    } // For close
                } // If close 
            } // IsReadOnly close
        } // Function close

       
        #endregion
    }
}
