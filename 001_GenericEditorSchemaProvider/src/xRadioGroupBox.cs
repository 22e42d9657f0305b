/*
 * Shows an enumeration field as a row of radio buttons inside a rounded border. The inherited
 * Loaded sequence calls DoDataBinding before SetContentChangedEventHandler, so the button list is
 * filled before Checked handlers are attached. Each button's starting state comes from a one-time
 * binding. Later picks are written straight into the bound XML node by the Checked handler, which
 * then raises RecordChanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Xml;
using System.Windows.Media;
using System.Windows.Controls.Primitives;
using Microsoft.Win32;
using System.Xml.XPath;

namespace GenericEditorSchemaProvider
{
    internal class xRadioGroupBox : xFieldView
    {
        /// <summary>
        /// Created in CreateContentUI and filled in DoDataBinding with one radio button per
        /// non-empty enumeration key.
        /// </summary>
        WrapPanel _wrapPanel;

        protected override FrameworkElement CreateContentUI()
        {
            //setup your UI here
            Border b = new Border();
            _frameworkElement = b;

            _wrapPanel = new WrapPanel();
            b.Child = _wrapPanel;

            b.BorderBrush = Brushes.DarkGray;
            b.BorderThickness = new Thickness(0.7);
            b.CornerRadius = new System.Windows.CornerRadius(5);
            b.ClipToBounds = true;
            b.Focusable = false;
            // The right and bottom padding balance each button's 15 left and 6 top margins, so the
            // buttons sit 15 from both sides and 6 from the top and bottom.
            b.Padding = new Thickness(0, 0, 15, 6);
            return _frameworkElement;

        }

        protected WrapPanel WrapPanel
        {
            get
            {
                return _wrapPanel;
            }
        }

        /// <summary>
        /// Private dependency property bound two-way to the field's XML node; the Checked handler
        /// reads it to find where to write.
        /// </summary>
        private static readonly DependencyProperty XMLNodeCorrespondingToEnumerationProperty = DependencyProperty.Register("XMLNodeCorrespondingToEnumeration", typeof(Object), typeof(xRadioGroupBox), new UIPropertyMetadata(null));
        private object XMLNodeCorrespondingToEnumeration
        {
            get
            {
                //allow for multiple, ordered paths to get the value to bind to- typically only the first will be used
                //otherwise the value will be pulled from the first 'hit' in the collection if the first path
                //'misses'
                return GetValue(XMLNodeCorrespondingToEnumerationProperty);
            }

        }

        /// <summary>
        /// One entry per radio button made, in the order of the enumeration keys; used to attach
        /// the Checked handlers.
        /// </summary>
        protected List<RadioButton> _lstRadioButton = new List<RadioButton>();

        protected override void ApplyUIProperties()
        {
        }

        protected override void DoDataBinding()
        {
            //http://www.codeproject.com/csharp/xpath_binding_demo.asp

            _priorityBindingWithXPath = new PriorityBinding();
            Binding b = null;
            foreach (XPathDefinition xPathDef in XPathList)
            {
                b = new Binding();
                b.XPath = xPathDef.XPath;
                b.Mode = BindingMode.TwoWay;
                if (this.DataBindingDetail.Obligation == Obligation.MANDATORY)
                {
                    b.ValidationRules.Add(new ValueRequiredRule());
                }
                _priorityBindingWithXPath.Bindings.Add(b);
            }

            this.SetBinding(XMLNodeCorrespondingToEnumerationProperty, _priorityBindingWithXPath);

            RadioButton rb = null;

            // All buttons share a GroupName made from the binding ID with ".db" removed, so
            // checking one unchecks the others.
            string groupName = this.DataBindingDetail.ID.Replace(".db", String.Empty);
            foreach (string key in this.DataBindingDetail.Enumeration.Enumerations.Keys)
            {
                // The empty key, such as the blank pair added when the enumeration is read, gets
                // no button.
                if (!string.IsNullOrEmpty(key))
                {
                    rb = new RadioButton();
                    rb.Margin = new Thickness(15, 6, 0, 0);
                    // Content shows the display key, and Tag holds the stored value, which
                    // EnumValueToBoolConverter compares and the Checked handler writes.
                    rb.Content = key;
                    rb.Tag = DataBindingDetail.Enumeration.Enumerations[key];
                    rb.GroupName = groupName;
                    rb.Name = FieldDetail.DataBindingDetail.ID.Replace(".db", String.Empty);
                    rb.ToolTip = SecdUINode.GetWrappedToolTip(FieldDetail.ExampleUsage);
                    _uiProperties.Apply(rb);
                    WrapPanel.Children.Add(rb);
                    _lstRadioButton.Add(rb);

                    PriorityBinding priorityRadioButtonBindingWithXPath = new PriorityBinding();
                    foreach (XPathDefinition xPathDef in XPathList)
                    {
                        b = new Binding();
                        b.XPath = xPathDef.XPath;
                        // OneTime means the checked state is read from the data only at setup, so
                        // the converter's ConvertBack, which throws, is never called. Later
                        // changes go through the Checked handler.
                        b.Mode = BindingMode.OneTime;
                        b.Converter = new EnumValueToBoolConverter();
                        b.ConverterParameter = rb;
                        if (this.DataBindingDetail.Obligation == Obligation.MANDATORY)
                        {
                            b.ValidationRules.Add(new ValueRequiredRule());
                        }
                        priorityRadioButtonBindingWithXPath.Bindings.Add(b);
                    }
                    rb.SetBinding(RadioButton.IsCheckedProperty, priorityRadioButtonBindingWithXPath);
                }
            }
        }

        protected override void xFieldView_Loaded()
        {
            (_frameworkElement as System.Windows.Controls.Border).ToolTip = null; //removed so that the labels will not be repeated when a tooltip is specified self and/or descendant controls                                
        }

        protected override void SetContentChangedEventHandler()
        {
            // Handlers go only on the buttons listed in DoDataBinding, so this must run after it.
            foreach (RadioButton rb in _lstRadioButton)
            {
                rb.Checked += new RoutedEventHandler(radioButton_Checked);
            }
        }

        void radioButton_Checked(object sender, RoutedEventArgs e)
        {
            RadioButton rb = sender as RadioButton;
            if (rb != null)
            {
                if (rb.IsChecked == true)
                {
                    XmlNode xNode = (XMLNodeCorrespondingToEnumeration as XmlNode);
                    // Where no XPath has a node, as after a save pruned the empty field, the node
                    // is created and put in schema order, as the editor's load does. A field in a
                    // collection entry whose node is missing takes no value and changes nothing.
                    if (xNode == null && ParentCollectionView == null)
                    {
                        string strPreviousXPath = "/" + MetadataUICreator.DataDoc.DocumentElement.Name;
                        xNode = MetadataRecordProcessor.GetFieldNodeFromTheRecord(MetadataUICreator.DataDoc, MetadataUICreator.XmlnsManagerForDataDoc, DataBindingDetail, true, ref strPreviousXPath);
                        MetadataRecordProcessor.EnforceFieldsOrdering(MetadataUICreator.DataDoc, MetadataUICreator.XmlnsManagerForDataDoc, MetadataUICreator.SecdInfo);
                    }
                    if (xNode == null)
                        return;
                    // The button's Tag, the enumeration value, becomes the node's text: pair
                    // ("Yes","Y") writes "Y".
                    xNode.InnerText = Convert.ToString(rb.Tag);

                    // When the enumeration has a referenceListAttrName and the node is an
                    // attribute, the same text is also copied into the attribute's owning element.
                    if ((!string.IsNullOrEmpty(this.DataBindingDetail.Enumeration.referenceListAttrName)) &&
                        (xNode.NodeType == XmlNodeType.Attribute))
                    {
                        (xNode as XmlAttribute).OwnerElement.InnerText = xNode.InnerText;
                    }
                }
            }
            // OnRecordChanged marks the control dirty and notifies listeners, unless its parent is
            // an xTabControl whose SelectionChanged flag is set.
            OnRecordChanged(this, null);
        }
    }
}
