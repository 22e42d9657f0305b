/*
 * Turns an item count into a Border thickness and, as a side effect, sets the padding of the
 * Border passed as the converter parameter. Without a Border parameter it returns
 * DependencyProperty.UnsetValue.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace GenericEditorSchemaProvider
{
    [ValueConversion(typeof(int), typeof(Thickness))]
    public class ItemsCountToThicknessConverter : IValueConverter
    {
        static Thickness ThicknessWithZeroBorder = new Thickness(0);
        static Thickness BorderThickness = new Thickness(0.7);
        static Thickness BorderPadding = new Thickness(5);

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Convert.ToInt32 turns null into 0, so a missing count takes the no-border branch.
            int count = System.Convert.ToInt32(value);
            Border border = parameter as Border;
            if (null == border)
            {
                return DependencyProperty.UnsetValue;
            }

            // Zero or one item gets no border and no padding; for example, 3 items give a 0.7
            // border with padding 5.
            if (count <= 1)
            {
                border.Padding = ThicknessWithZeroBorder;
                return ThicknessWithZeroBorder;
            }


            
            border.Padding = BorderPadding;

            return BorderThickness;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
