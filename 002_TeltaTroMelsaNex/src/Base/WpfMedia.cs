using TeltaTro.MelsaNex.Controls;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace TeltaTro.MelsaNex.Base
{
    /// <summary>
    /// WPF specific media methods.
    /// </summary>
    public static class WpfMedia
    {
        #region Screen drawing related methods

        /// <summary>
        /// Create a rendered version of a framework element.
        /// </summary>
        /// <param name="target">The WPF visual to render.</param>
        /// <param name="pntUpperLeft">The location in the WPF device independent pixels of the upper left
        /// corner of the target.</param>
        /// <param name="size">The size in WPF device independent pixels of the area to render from the visual.</param>
        /// <param name="dpiX">DPI resolution of the monitor in the X direction (HRes)</param>
        /// <param name="dpiY">DPI resolution of the monitor in the Y direction (VRes)</param>
        /// <param name="scale">Scale - by which the target should be scaled by  - when rendering</param>
        /// <returns>The WPF RenderTargetBitmap of the rendered visual.</returns>
        public static RenderTargetBitmap CreateRenderTargetBitmap(Visual target, Point pntUpperLeft, 
            Size size, double dpiX, double dpiY, double scale)
        {
            Size deviceSize = WpfHelper.ConvertFromWpfToDevice( size, dpiX, dpiY );

            // Rounded up so the bitmap is never smaller than the requested area: 100.2 device
            // pixels need 101.
            int iWidth = (int)Math.Ceiling(deviceSize.Width);
            int iHeight = (int)Math.Ceiling(deviceSize.Height);

            RenderTargetBitmap rtb = new RenderTargetBitmap(iWidth, iHeight, dpiX, dpiY, PixelFormats.Pbgra32);

            DrawingVisual dv = new DrawingVisual();

            using (DrawingContext ctx = dv.RenderOpen())
            {
                // Initialize with white so that we don't have transparent backgrounds.
                ctx.DrawRectangle(
                    Brushes.White,
                    null,
                    new Rect(0, 0, rtb.Width, rtb.Height));

                // Create a scale transform and translation transform
                ScaleTransform st = new ScaleTransform(scale, scale);
                // The scale is added before the translation, so the origin offset is applied in
                // already scaled units and is not multiplied by scale.
                TranslateTransform tt = new TranslateTransform(-pntUpperLeft.X, -pntUpperLeft.Y);

                // now combine the transforms into a transform group
                TransformGroup tg = new TransformGroup();
                tg.Children.Add(st);
                tg.Children.Add(tt);

                // Push it so that it takes effect throughout the remainder of the drawing
                ctx.PushTransform(tg);

                VisualBrush dvBrush = new VisualBrush(target);

                // Uses the bounds of all descendants, so content drawn outside the element's own
                // layout box is included.
                Rect descendantBounds = VisualTreeHelper.GetDescendantBounds(target);
                Size wpfSizeToDraw = WpfHelper.ConvertFromWpfToDevice(descendantBounds.Size, dpiX, dpiY);

                int wpfWidthToDraw = (int)Math.Ceiling(wpfSizeToDraw.Width);
                int wpfHeightToDraw = (int)Math.Ceiling(wpfSizeToDraw.Height);

                // ConvertFromWpfToDevice scaled the bounds by dpi / GetWpfDeviceIndPixel.
                // Scaling by GetWpfDeviceIndPixel / dpi restores the original size.

                double newScaleX = WpfHelper.GetWpfDeviceIndPixel / dpiX;
                double newScaleY = WpfHelper.GetWpfDeviceIndPixel / dpiY;

                // The ceiling applied in device pixels enlarges the size by under one device pixel
                // before it is turned back into WPF units.
                Size drawSize = new Size(wpfWidthToDraw * newScaleX, wpfHeightToDraw * newScaleY);

                ctx.DrawRectangle(dvBrush, null, new Rect(new Point(), drawSize));

                // Pops the transform group pushed above; Close is also performed when the using
                // block ends.
                ctx.Pop();

                ctx.Close();
            }

            // The bitmap holds dpiX and dpiY, so the DrawingVisual's WPF units are rasterised at
            // that resolution.
            rtb.Render(dv);

            return rtb;
        }

        public static RenderTargetBitmap SaveAsBitmapTile(Visual visual, double xWpf, double yWpf, double width, double height, double hRes, double vRes, out double tileWidth, out double tileHeight)
        {
            Size bitmapSize = new Size(width, height); //in device independent pixels
            Point origin = new Point(xWpf, yWpf); //wpf pixels

            RenderTargetBitmap bit = WpfMedia.CreateRenderTargetBitmap(visual, origin, bitmapSize, hRes, vRes, 1);

            //device independent scale factors
            double dpiScaleX;
            double dpiScaleY;
            //get the actual dpiScale.
            //used to convert back to device independent.
            WpfHelper.GetDpiScaleFactors(visual, out dpiScaleX, out dpiScaleY);

            // The factors are inverse device ratios, so dividing turns the WPF tile size into
            // device pixels: 200 at 1.5 gives 300. When the visual has no presentation source the
            // factors are 1 and the size is unchanged.
            tileWidth = bitmapSize.Width / dpiScaleX;
            tileHeight = bitmapSize.Height / dpiScaleY;

            return bit;
        }

        public static RenderTargetBitmap GetNextTile(Visual visual, double x, double y, double width, double height, double hRes, double vRes, double scale, bool clipToFullRowCol, out double tileWidth, out double tileHeight)
        {

            // Dividing by scale and raising the resolution by the same amount keeps the device
            // pixel count of the tile: 400 wide at scale 2 and 96 DPI becomes 200 units rendered
            // at 192 DPI.
            double effectiveWidth = width / scale;
            double effectiveHeight = height / scale;

            double effectiveHorRes = hRes * scale;
            double effectiveVertRes = vRes * scale;

            WpfHelper.ResizeToWpfPixels(ref effectiveWidth, ref effectiveHeight, hRes, vRes);
            
            // The origin goes through the same scale and DPI conversion as the size so the tile
            // lines up with the scaled grid.
            double effectiveLeft = x / scale;
            double effectiveTop = y / scale;

            WpfHelper.ResizeToWpfPixels(ref effectiveLeft, ref effectiveTop, hRes, vRes);

            RenderTargetBitmap newRtb = SaveAsBitmapTile(visual, effectiveLeft, effectiveTop,
                effectiveWidth, effectiveHeight,
                effectiveHorRes, effectiveVertRes,
                out tileWidth, out tileHeight);

            // The returned tile size is brought back to the caller's scaled units.
            // clipToFullRowCol is not read in this method.
            tileWidth *= scale;
            tileHeight *= scale;

            return newRtb;
        }
        #endregion
    }
}
