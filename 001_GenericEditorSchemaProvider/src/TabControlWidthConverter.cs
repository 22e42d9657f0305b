/*
 * Narrows a bound width by a fixed 19 units, so 300 becomes 281. A null value returns
 * DependencyProperty.UnsetValue, so the binding behaves as if no value was given. Converting back
 * is not supported.
 */
using System;
using System.Windows.Data;
using System.Windows;
using System.Globalization;

namespace GenericEditorSchemaProvider
{
    [ValueConversion(typeof(System.Double), typeof(System.Double))]
    public class TabControlWidthConverter : IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object value, Type targetType,
            object parameter, CultureInfo culture)
        {
            if (value != null)
            {
                return (System.Convert.ToDouble(value) - 19);
            }
            return System.Windows.DependencyProperty.UnsetValue;
        }

        public object ConvertBack(object value, Type targetType,
            object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        #endregion
    }
}
