/*
 * Edits a date field with a WPF DatePicker. The picker is filled once from the field's XML and is
 * not bound back to it. Instead, a hidden property holds the matched XML node, and each date
 * change writes the date into that node as text and raises RecordChanged.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Xml;

namespace GenericEditorSchemaProvider
{
    class xDatePicker : xFieldView
    {
        private static readonly DependencyProperty XMLNodeCorrespondingToDateProperty = DependencyProperty.Register
            ("XMLNodeCorrespondingToDate", typeof(object), typeof(xDatePicker), new UIPropertyMetadata(null));

        protected override FrameworkElement CreateContentUI()
        {
            _frameworkElement = new DatePicker();

            return _frameworkElement;
        }

        protected DatePicker DatePicker { get { return _frameworkElement as DatePicker; } }
        private object XMLNodeCorrespondingToDate { get { return GetValue(XMLNodeCorrespondingToDateProperty); } }
        protected override void DoDataBinding()
        {
            // There are two priority bindings over the same XPaths. The default-mode one goes on
            // the hidden node property. The one-time one, with an empty-string fallback when no
            // path matches, goes on SelectedDate.
            _priorityBindingWithXPath = new PriorityBinding();
            PriorityBinding priorityBindingForXMLNodeCorrespondingToDateProperty = new PriorityBinding();
            Binding xpathBinding = null;
            Binding bindingForXMLNodeCorrespondingToDateProperty = null;
            foreach (XPathDefinition xPathDefinition in XPathList)
            {
                xpathBinding = new Binding();
                xpathBinding.XPath = xPathDefinition.XPath;
               _priorityBindingWithXPath.Bindings.Add(xpathBinding);
               
                bindingForXMLNodeCorrespondingToDateProperty = new Binding();
                bindingForXMLNodeCorrespondingToDateProperty.XPath = xPathDefinition.XPath;
                bindingForXMLNodeCorrespondingToDateProperty.Mode = BindingMode.OneTime;
                bindingForXMLNodeCorrespondingToDateProperty.FallbackValue = "";

               priorityBindingForXMLNodeCorrespondingToDateProperty.Bindings.Add(bindingForXMLNodeCorrespondingToDateProperty);
            }

            SetBinding(XMLNodeCorrespondingToDateProperty, this._priorityBindingWithXPath);

            DatePicker.SetBinding(DatePicker.SelectedDateProperty, priorityBindingForXMLNodeCorrespondingToDateProperty);
        }

        protected override void SetContentChangedEventHandler()
        {
            DatePicker.SelectedDateChanged += new EventHandler<SelectionChangedEventArgs>(DatePicker_SelectedDateChanged);
        }

        void DatePicker_SelectedDateChanged(object sender, SelectionChangedEventArgs e)
        {
            // With no matched node nothing is written, but RecordChanged is still raised.
            if (XMLNodeCorrespondingToDate != null)
            {
				DateTime? dateTime = DatePicker.SelectedDate;
                if (dateTime.HasValue == true)
                    (XMLNodeCorrespondingToDate as XmlNode).InnerText = dateTime.Value.ToString("yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture);
                else
                    (XMLNodeCorrespondingToDate as XmlNode).InnerText = "";
            }

            OnRecordChanged(this, null);
        }
    }
}
