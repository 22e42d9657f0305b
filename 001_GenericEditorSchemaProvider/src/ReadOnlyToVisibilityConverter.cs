/*
 * Hides a bound element when the value is true, such as a read-only flag, and shows it otherwise;
 * the conversion runs one way only.
 */
using System;
using System.Windows;
using System.Windows.Data;

namespace GenericEditorSchemaProvider
{
    [ValueConversion(typeof(bool), typeof(Visibility))]
    public class ReadOnlyToVisibilityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Convert.ToBoolean returns false for null, so a missing value gives Visible.
            if (System.Convert.ToBoolean(value) == true)
                return Visibility.Collapsed;
            else
                return Visibility.Visible;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
