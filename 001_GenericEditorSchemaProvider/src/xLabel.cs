/*
 * Displays a field's data value as wrapping, read-only text, and holds two converters for such
 * displays. The label's Text is a PriorityBinding over the field's XPaths. Each binding gets a
 * converter chosen from the field's data binding detail: enumeration first, then date, then
 * numeric, else none. For read-only fields the label collapses when its displayed text is blank,
 * using ValueToVisibilityConverter, which also handles XML elements and attributes.
 * DateFormatKeyConverter shows a parseable date in the current culture's short date form, and
 * anything else as empty text.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Shapes;
using System.Xml;

namespace GenericEditorSchemaProvider
{
    internal class xLabel : xFieldView
    {
        //--------------------------------------------------------------------------------
        protected override FrameworkElement CreateContentUI()
        {
            _frameworkElement = new TextBlock();
            (_frameworkElement as TextBlock).TextWrapping = TextWrapping.Wrap;
            return _frameworkElement;
        }

        //--------------------------------------------------------------------------------
        protected TextBlock TextBlock
        {
            get
            {
                return _frameworkElement as TextBlock;
            }
        }

        //--------------------------------------------------------------------------------
        protected override void xFieldView_Loaded()
        {
            // Hidden, not Collapsed, so the compulsory marker's space is still reserved.
            tblCompulsory.Visibility = Visibility.Hidden;

            TextBlock.ToolTip = null;
        }

        //--------------------------------------------------------------------------------
        protected override void DoDataBinding()
        {
            _priorityBindingWithXPath = new PriorityBinding();

            Binding bindingForXPath = null;


            foreach (XPathDefinition xpathDefinition in XPathList)
            {
                bindingForXPath = new Binding();
                bindingForXPath.XPath = xpathDefinition.XPath;

                // The checks run in this order, so a field with an enumeration uses key conversion
                // even if its data type is Date or Numeric.
                if (DataBindingDetail.Enumeration != null)
                {
                    bindingForXPath.Converter = new ValueToKeyConverter();
                    // The converter receives the whole data binding detail as its parameter.
                    bindingForXPath.ConverterParameter = DataBindingDetail;
                }
                else if (DataBindingDetail.DataType == DataType.Date)
                {
                    bindingForXPath.Converter = new DateFormatKeyConverter();
                }
                else if (DataBindingDetail.DataType == DataType.Numeric)
                {
                    bindingForXPath.Converter = new NumericStringsAsPerCurrentLocaleConverter();
                }

                _priorityBindingWithXPath.Bindings.Add(bindingForXPath);
            }

            // The label shows the first XPath in XPathList order that yields a value, after that
            // binding's conversion.
            TextBlock.SetBinding(TextBlock.TextProperty, _priorityBindingWithXPath);
            // Visibility is bound to the displayed, already converted text, so a value that
            // converts to blank also hides the label.
            VisibilitySettings();

        }

        //--------------------------------------------------------------------------------
        protected void VisibilitySettings()
        {
            if (IsReadOnly)
            {
                // Read-only labels drop their minimum size so they take only the room their text
                // needs.
                this.MinWidth = 0;
                this.MinHeight = 0;
                TextBlock.MinWidth = 0;
                TextBlock.MinHeight = 0;

                Binding visibilityBinding = new Binding();
                visibilityBinding.Source = TextBlock;
                visibilityBinding.Path = new PropertyPath("Text");
                visibilityBinding.Converter = new ValueToVisibilityConverter();
                SetBinding(UIElement.VisibilityProperty, visibilityBinding);
            }
        }
    }

    [ValueConversion(typeof(string), typeof(Visibility))]
    public class ValueToVisibilityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Anything not matched below, including null, gives Collapsed.
            Visibility retVal = Visibility.Collapsed;

            if (value != null)
            {
                string type = value.GetType().Name;

                switch (type)
                {
                    case "String":
                    case "string":
                        // Whitespace-only text counts as empty, so "  " gives Collapsed.
                        if (!String.IsNullOrEmpty(System.Convert.ToString(value).Trim()))
                        {
                            retVal = Visibility.Visible;
                        }
                        break;
                    case "XmlNode":
                    case "XmlElement":
                    case "XmlAttribute":
                        // Other node types, such as text nodes, fall to the default case and
                        // collapse.
                        if (!String.IsNullOrEmpty(((XmlNode)value).InnerText.Trim()))
                        {
                            retVal = Visibility.Visible;
                        }
                        break;
                    default:
                        break;
                }
            }
            return retVal;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Only one-way use is supported; pushing a value back throws.
            throw new NotImplementedException();
        }
    }

    [ValueConversion(typeof(string), typeof(string))]
    public class DateFormatKeyConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                // A null value becomes an empty string here and falls through to the empty result.
                string strValue = System.Convert.ToString(value);
                if (!String.IsNullOrEmpty(strValue))
                {
                    // The string is parsed with the current culture and then formatted as that
                    // culture's short date pattern.
                    DateTime dtValue = System.Convert.ToDateTime(strValue);
                    return dtValue.ToString("d");
                }
            }
            catch
            {
            }

            // Reached for empty or unparseable input, so a bad date displays as nothing rather
            // than as its raw text.
            return "";
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
