/*
 * Converts between GDI+ bitmaps and WPF images for legend swatches. One method re-encodes a
 * System.Drawing bitmap as PNG into a WPF BitmapImage. The other stacks up to three style bitmaps
 * vertically, centred on a shared midpoint, into one combined GDI+ bitmap.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows;
using System.Windows.Media.Imaging;

namespace TeltaTro.MelsaNex.Controls
{
    public static class SwatchHelper
    {
        public static BitmapImage ToBitmapImage(System.Drawing.Bitmap source)
        {
            if (source == null)
                return null;

            BitmapImage result = new BitmapImage();
            using (MemoryStream memoryStream = new MemoryStream())
            {
                source.Save(memoryStream, ImageFormat.Png);
                // The stream must be rewound after Save, or the decoder would start reading at the
                // end of the PNG data.
                memoryStream.Position = 0;

                result.BeginInit();
                result.SourceRect = new Int32Rect(0, 0, source.Width, source.Height);
                // OnLoad decodes during EndInit, so the image keeps its pixels after the using
                // block disposes the stream.
                result.CacheOption = BitmapCacheOption.OnLoad;
                result.StreamSource = memoryStream;
                result.EndInit();
            }
            return result;
        }

        /// <summary>
        /// From OLDUI APIs
        /// </summary>
        public static System.Drawing.Bitmap CreateCollectionStyleSwatch(System.Drawing.Bitmap bmp1, System.Drawing.Bitmap bmp2, System.Drawing.Bitmap bmp3)
        {
            if (bmp1 == null && bmp2 == null && bmp3 == null)
                return null;
            
            // Determine dimensions of combined swatch
            int width = 0, height = 0;
            // The combined swatch is as wide as the widest input and as tall as all inputs
            // together; null inputs add nothing and leave no gap.
            if (bmp1 != null)
            {
                width = System.Math.Max(width, bmp1.Width);
                height += bmp1.Height;
            }
            if (bmp2 != null)
            {
                width = System.Math.Max(width, bmp2.Width);
                height += bmp2.Height;
            }
            if (bmp3 != null)
            {
                width = System.Math.Max(width, bmp3.Width);
                height += bmp3.Height;
            }
            if (width <= 0 || height <= 0)
                return null;
            Bitmap result = new Bitmap(width, height);
            
            // Render style types into combined swatch image
            int midpoint = (width + 1) / 2;
            // Each image is centred by subtracting its rounded-up half width from the rounded-up
            // half of the total, so with widths 20 and 11 the midpoint is 10 and the narrower
            // image starts at 10 - 6 = 4.
            using (Graphics dc = Graphics.FromImage(result))
            {
                int xOffset;
                int yOffset = 0;
                if (bmp1 != null)
                {
                    xOffset = midpoint - (bmp1.Width + 1) / 2;
                    dc.DrawImage(bmp1, xOffset, yOffset);
                    yOffset += bmp1.Height;
                }
                if (bmp2 != null)
                {
                    xOffset = midpoint - (bmp2.Width + 1) / 2;
                    dc.DrawImage(bmp2, xOffset, yOffset);
                    yOffset += bmp2.Height;
                }
                if (bmp3 != null)
                {
                    xOffset = midpoint - (bmp3.Width + 1) / 2;
                    dc.DrawImage(bmp3, xOffset, yOffset);
                }
            }

            // Return combined image
            return result;
        }
    }
}
