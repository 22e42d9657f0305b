/*
 * Edits a field whose values come from an enumeration, using a WPF ComboBox bound two-way to the
 * field's XML. DoDataBinding fills the list from the enumeration and binds the selected value over
 * the field's XPaths. When the enumeration names a reference-list attribute, it also binds a
 * hidden property to the matched XML node. On save, if that node is an attribute, its text is
 * copied into the element that owns it. Every selection change raises RecordChanged.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Xml;

namespace GenericEditorSchemaProvider
{
    class xComboBox : xFieldView
    {
        /// <summary>
        /// Receives the XML node that the XPath selects, not its text, because the target type is
        /// object; OnSaveEvent reads it.
        /// </summary>
        private static readonly DependencyProperty XMLNodeCorrespondingToEnumerationProperty = DependencyProperty.Register
            ("XMLNodeCorrespondingToEnumeration", typeof(object), typeof(xComboBox), new UIPropertyMetadata(null));

        protected override FrameworkElement CreateContentUI()
        {
            _frameworkElement = new ComboBox();

            return _frameworkElement;
        }

        protected ComboBox ComboBox { get { return _frameworkElement as ComboBox; } }

        private object XMLNodeCorrespondingToEnumeration { get { return GetValue(XMLNodeCorrespondingToEnumerationProperty); } }

        protected override void DoDataBinding()
        {
            ComboBox.ItemsSource = DataBindingDetail.Enumeration.Enumerations;
            // Each enumeration entry shows its Key, and its Value is what gets stored in the XML.
            ComboBox.DisplayMemberPath = "Key";
            ComboBox.SelectedValuePath = "Value";

            bool valueRequired = (DataBindingDetail.Obligation == Obligation.MANDATORY);
            // The value-required rule is attached only to a mandatory field whose enumeration has
            // an entry with an empty key.
            if (valueRequired && !DataBindingDetail.Enumeration.Enumerations.ContainsKey(""))
            {
                valueRequired = false;
            }

            // Each XPath adds one binding to each of the two priority bindings in the same order,
            // so the first path that yields a value wins for both.
            _priorityBindingWithXPath = new PriorityBinding();
            Binding xpathBinding = null;

            PriorityBinding priorityBindingForXMLNodeCorrespondingToEnumerationProperty = new PriorityBinding();
            Binding bindingForXMLNodeCorrespondingToEnumerationProperty = null;

            foreach (XPathDefinition xPathDefinition in XPathList)
            {
                xpathBinding = new Binding();
                xpathBinding.XPath = xPathDefinition.XPath;
                xpathBinding.Mode = BindingMode.TwoWay;
                if (valueRequired)
                {
                    xpathBinding.ValidationRules.Add(new ValueRequiredRule());
                }

                _priorityBindingWithXPath.Bindings.Add(xpathBinding);

                bindingForXMLNodeCorrespondingToEnumerationProperty = new Binding();
                bindingForXMLNodeCorrespondingToEnumerationProperty.XPath = xPathDefinition.XPath;
                bindingForXMLNodeCorrespondingToEnumerationProperty.Mode = BindingMode.TwoWay;

                priorityBindingForXMLNodeCorrespondingToEnumerationProperty.Bindings.Add(bindingForXMLNodeCorrespondingToEnumerationProperty);
            }

            ComboBox.SetBinding(Selector.SelectedValueProperty, _priorityBindingWithXPath);

            // The node is tracked only when the enumeration names a reference-list attribute, so
            // the copy to the owner element on save happens only then.
            if (string.IsNullOrEmpty(DataBindingDetail.Enumeration.referenceListAttrName) == false)
                SetBinding(XMLNodeCorrespondingToEnumerationProperty, priorityBindingForXMLNodeCorrespondingToEnumerationProperty);
        }

        protected override void SetContentChangedEventHandler()
        {
            ComboBox.SelectionChanged += new SelectionChangedEventHandler(ComboBox_SelectionChanged);
        }

        void ComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            OnRecordChanged(this, null);
        }

        public override void OnSaveEvent(object sender, System.EventArgs e)
        {
            base.OnSaveEvent(sender, e);

            if (XMLNodeCorrespondingToEnumeration != null)
            {
                XmlNode xmlNodeOfEnumeration = XMLNodeCorrespondingToEnumeration as XmlNode;
                if (xmlNodeOfEnumeration != null && xmlNodeOfEnumeration.NodeType == XmlNodeType.Attribute)
                {
                    // With no edit rule the owner is always updated; with a rule, only when
                    // bDoOwnerUpdate is set. For example, saving attribute code="A" of <item
                    // code="A">old</item> replaces "old" with "A", and the attribute itself stays.
                    if (DataBindingDetail.NodeEditRule == null)
                        (xmlNodeOfEnumeration as XmlAttribute).OwnerElement.InnerText = xmlNodeOfEnumeration.InnerText;
                    else
                    {
                        if (DataBindingDetail.NodeEditRule.bDoOwnerUpdate == true)
                            (xmlNodeOfEnumeration as XmlAttribute).OwnerElement.InnerText = xmlNodeOfEnumeration.InnerText;
                    }
                }
            }
        }
    }
}
