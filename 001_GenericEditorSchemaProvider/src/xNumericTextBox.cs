using System;
using System.Windows;
using System.Windows.Data;
using System.Windows.Controls;
using System.Resources;
using System.Globalization;

namespace GenericEditorSchemaProvider
{
    /// <summary>
    /// Accepts only numberic characters
    /// </summary>
    public class xNumericTextBox : xTextBox
    {
        protected override void DoDataBinding()
        {

            //Using PriorityBinding to bind with multiple XPaths
            PriorityBinding pbnd_SecondaryBinding = new PriorityBinding();
            _priorityBindingWithXPath = new PriorityBinding();

            Binding binding = null;
            foreach (XPathDefinition XPathEnumerator in XPathList)
            {
                binding = new Binding();
                binding.XPath = XPathEnumerator.XPath;
                binding.Mode = BindingMode.TwoWay;
                // The text box is passed as the parameter so the converter can keep the user's
                // typed text when it stands for the same number.
                binding.Converter = new NumericStringsAsPerCurrentLocaleConverter();
                binding.ConverterParameter = TextBox;

                // ********* BEGIN : OBLIGATION *********
                if (DataBindingDetail.Obligation == Obligation.MANDATORY)
                {
                    // Mandatory fields are checked for a value before the numeric check.
                    binding.ValidationRules.Add(new ValueRequiredRule());
                }
                // ********* BEGIN : VALIDATIONRULE FOR OBLIGATION *********

                //NumericRule added to allow on numeric data to be there in numeric fields
                binding.ValidationRules.Add(new NumericRule());

                //Enum that added to the priority binding, first is priority many to few
                _priorityBindingWithXPath.Bindings.Add(binding);

                //Now secondary binding, a dummy oneway, for getting the object for the xml node
                //So that if notation vocab clicked
                binding = new Binding();

                // One-way bindings on the same paths expose the bound XML node, which the save
                // handler trims.
                binding.XPath = XPathEnumerator.XPath;
                binding.Mode = BindingMode.OneWay;
                pbnd_SecondaryBinding.Bindings.Add(binding);
            }

            SetBinding(XMLNodeCorrespondingToTextBoxProperty, pbnd_SecondaryBinding);

            //Binding it to the spepcific dependency property.
            TextBox.SetBinding(TextBox.TextProperty, _priorityBindingWithXPath);
        }
    }

    /// <summary>
    /// Converts numbers stored in US format to the current locale for display and back
    /// </summary>
    [ValueConversion(typeof(string), typeof(double))]
    public class NumericStringsAsPerCurrentLocaleConverter : IValueConverter
    {
        #region IValueConverter Members

        /// <summary>
        /// Stored values use en-US format; text that does not parse shows as 0.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            //Contract to be adhered to: Value passed will be in US Culture
            double res = 0;
            string str
                ;
            try
            {
                str = System.Convert.ToString(value).Trim();
                if (string.IsNullOrEmpty(str))
                {
                    return value;
                }
                double.TryParse(str,
                    NumberStyles.Any,
                    CultureInfo.CreateSpecificCulture("en-US"), out res);
            }
            catch { }

            #region Check for Prefix so that at time of initial display taken care, that initial value is already in the new textbox
            if (null != parameter && parameter is TextBox)
            {
                try
                {
                    TextBox tb = parameter as TextBox;
                    //Get the double value, if this double value is same as the double value for the tb.text then return the raw string
                    //Else let it flow to get the string value of the double converted to the current locale and return
                    if (!string.IsNullOrEmpty(tb.Text.Trim()))
                    {
                        double dbl = 0.0;
                        double.TryParse(tb.Text.Trim(), NumberStyles.Any, null, out dbl);
                        // Keeps the user's own spelling, such as a trailing zero, when it parses
                        // to the value already stored.
                        if (dbl == res)
                        {
                            return tb.Text;
                        }
                    }
                }
                catch { }
            }
            #endregion //Check for Prefix so that at time of initial display taken care, that initial value is already in the new textbox

            //When different from what's input in the textbox
            str = res.ToString("N16");  //roundtrip as G gets 0.88669514902309951 when N16, 0.8866951490230995 with G, and 0.8866951490230994999999999 already in the xml
            // N16 shows up to 16 decimals with group separators; trailing zeros and then any lone
            // decimal separator are cut. Example: 2.5 gives 2.5000000000000000, shown as 2.5.
            // Cutting zeros also turns 100 into 1 on a locale whose separator is not a dot or
            // comma.
            str = str.TrimEnd('0');
            str = str.TrimEnd('.');
            str = str.TrimEnd(',');
            str = str.TrimEnd(' ');
            return str;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            double res = 0;
            string str;
            try
            {
                str = System.Convert.ToString(value).Trim();
                if (string.IsNullOrEmpty(str))
                {
                    return string.Empty;
                }
                // Parses in the current culture; text that does not parse is saved as 0.
                double.TryParse(str, NumberStyles.Any, null, out res);
            }
            catch
            {
                return string.Empty;
            }
            // Written back in en-US so the record always holds dot decimals.
            str = res.ToString("G", CultureInfo.CreateSpecificCulture("en-US"));
            return str;
        }
        #endregion
    }
}
