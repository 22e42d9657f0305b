/*
 * Turns the first value of a WPF multi-binding into a brush for drawing a legend swatch. A
 * System.Drawing.Bitmap becomes an ImageBrush, an ISwatchDrawing becomes a DrawingBrush, and any
 * other value, or an empty array, gives null. An optional second value of type double sets the
 * brush opacity, which otherwise stays 1.0. Both brushes use Stretch.None, so the swatch is drawn
 * at its own size and is not scaled to fill the target. Converting back is not supported.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace TeltaTro.MelsaNex.Controls
{
    internal class BitmapConverter : IMultiValueConverter
    {
        #region IValueConverter Members

        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // Length is checked before indexing, so an empty values array falls through to the
            // null result.
            if (values.Length > 0 && values[0] is System.Drawing.Bitmap)
            {
                return BitmapToBrush(values);
            }
            else if (values.Length > 0 && values[0] is ISwatchDrawing)
            {
                return DrawingToBrush(values);
            }
            
            return null;
        }

        private static object DrawingToBrush(object[] values)
        {
            ISwatchDrawing drawObject = values[0] as ISwatchDrawing;
            if (drawObject == null)
            {
                return null;
            }
            System.Windows.Media.DrawingBrush brush = new System.Windows.Media.DrawingBrush(drawObject.InternalDrawing);
            brush.Stretch = System.Windows.Media.Stretch.None;

            double opacity = 1.0;
            // The value must be boxed as a double; a boxed int such as 1 does not match, so
            // opacity stays 1.0.
            if (values.Length > 1 && values[1] is double)
            {
                opacity = (double)values[1];
            }
            brush.Opacity = opacity;

            return brush;
        }

        private static System.Windows.Media.Brush BitmapToBrush(object[] values)
        {
            System.Drawing.Bitmap bitmapImage = null;
            if (values.Length > 0 && values[0] is System.Drawing.Bitmap)
            {
                bitmapImage = (System.Drawing.Bitmap)values[0];
            }

            if (bitmapImage == null)
            {
                return null;
            }

            double opacity = 1.0;
            if (values.Length > 1 && values[1] is double)
            {
                opacity = (double)values[1];
            }
            // MakeTransparent changes the bound bitmap in place, making pixels of the system
            // window color transparent before the image is converted.
            bitmapImage.MakeTransparent(System.Drawing.SystemColors.Window);
            System.Windows.Media.Imaging.BitmapImage image = SwatchHelper.ToBitmapImage(bitmapImage);
            // A null image from SwatchHelper.ToBitmapImage gives a null brush rather than an
            // ImageBrush with no image.
            if (image == null)
            {
                return null;
            }

            System.Windows.Media.ImageBrush brush = new System.Windows.Media.ImageBrush(image);
            brush.Stretch = System.Windows.Media.Stretch.None;
            brush.Opacity = opacity;
            
            return brush;
        }

        #endregion IValueConverter Members

        #region IValueConverter Members

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            // Bindings that use this converter must be one-way, because converting back always
            // throws.
            throw new NotSupportedException();
        }

        #endregion IValueConverter Members
    }
}
