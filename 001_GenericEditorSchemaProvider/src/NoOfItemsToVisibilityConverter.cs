/*
 * Shows a bound element only when a count is at least one and collapses it otherwise, and converts
 * one way only. For example, 0 or null gives Collapsed and 3 gives Visible.
 */
using System;
using System.Windows;
using System.Windows.Data;

namespace GenericEditorSchemaProvider
{
    [ValueConversion(typeof(int), typeof(Visibility))]
    public class NoOfItemsToVisibilityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value == null)
                return Visibility.Collapsed;

            // Convert.ToInt32 accepts numbers and numeric strings; any other value throws.
            if (System.Convert.ToInt32(value) < 1)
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
