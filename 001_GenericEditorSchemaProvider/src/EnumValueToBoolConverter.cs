/*
 * Turns a bound value into a radio button's checked state. It returns true only when the value, as
 * a string, is non-empty and equals the string form of the Tag of the RadioButton passed as the
 * converter parameter.
 */
using System;
using System.Windows.Data;
using System.Windows.Controls;
using System.Globalization;

namespace GenericEditorSchemaProvider
{
    [ValueConversion(typeof(System.String), typeof(Boolean))]
    public class EnumValueToBoolConverter : IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object value, Type targetType,
            object parameter, CultureInfo culture)
        {
            // A parameter of another type makes this cast throw; a null parameter falls through to
            // false.
            RadioButton rb = (RadioButton)parameter;
            string val = System.Convert.ToString(value);
            if (rb != null)
            {
                if (!String.IsNullOrEmpty(val))
                {
                    if (System.Convert.ToString(rb.Tag) == val)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        public object ConvertBack(object value, Type targetType,
            object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        #endregion
    }
}
