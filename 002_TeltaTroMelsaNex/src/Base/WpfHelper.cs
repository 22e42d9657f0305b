using System;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Media;

namespace TeltaTro.MelsaNex.Base
{
    /// <summary>
    /// WPF related helper routines. 
    /// </summary>
    public static class WpfHelper
    {
        #region Pixel related methods
        /// <summary>
        /// Compares two double values that represent pixel distances, rounding both to ten decimal places.
        /// </summary>
        /// <param name="val1">Value in WPF pixels.</param>
        /// <param name="val2">Value in WPF pixels.</param>
        /// <returns>Returns true if both values are equal when rounded to ten decimal places. False otherwise.</returns>
        /// <remarks> WPF pixels are Device Independent and each WPF pixel is 1/96 of an inch.
        /// This is not to be confused with pixels used by GDI+. All WPF coordinate systems use pixels as their units.
        /// </remarks>
        public static bool PixelsEqual(double val1, double val2)
        {
            // Rounding to ten places absorbs floating point noise from repeated scaling, e.g. 0.1
            // + 0.2 and 0.3 compare equal.
            return Math.Round(val1, 10) == Math.Round(val2, 10);
        }

        /// <summary>
        /// Compares two double values, treating them as equal if they differ by less than double.Epsilon.
        /// </summary>
        /// <param name="val1">First value.</param>
        /// <param name="val2">Second value.</param>
        /// <returns>Returns true if the difference between both values is less than double.Epsilon. False otherwise.</returns>
        public static bool DoublesEqual(double val1, double val2)
        {
            // double.Epsilon is the smallest positive double, so this is true in practice only for
            // exactly equal values.
            return Math.Abs(val1 - val2) < double.Epsilon;
        }

        /// <summary>
        /// Returns a double representing the device independent size of a WPF pixel. 
        /// Same as performing a 1/GetWpfDeviceIndPixel
        /// </summary>
        public static double DeviceIndependentPixelValue => 1 / GetWpfDeviceIndPixel;

        /// <summary>
        /// The WPF device independent pixel is 1/96 inch.
        /// </summary>
        public static double GetWpfDeviceIndPixel => 96;

        /// <summary>
        /// Converts a value in points to units of iDevice independent WPF pixels.
        /// </summary>
        /// <param name="pointSize">Size in points.</param>
        /// <returns>Size in WPF pixels.</returns>
        public static double PointsToWpfPixels(double pointSize)
        {
            // A point is 1/72 inch, so 12 pt is 12 * 96 / 72 = 16 WPF pixels.
            return pointSize * GetWpfDeviceIndPixel / 72;
        }

        /// <summary>
        /// Converts a value in device independent WPF pixels to a size in points.
        /// </summary>
        /// <param name="wpfPixels">Size in WPF pixels.</param>
        /// <returns>Size in points.</returns>
        public static double WpfPixelsToPoints(double wpfPixels)
        {
            // Inverse of PointsToWpfPixels: 16 WPF pixels give 16 * 72 / 96 = 12 pt.
            return wpfPixels * 72 / GetWpfDeviceIndPixel;
        }

        /// <summary>
        /// Converts device pixels to WPF pixels in place; at 144 DPI a width of 300 becomes 300 *
        /// 96 / 144 = 200.
        /// </summary>
        public static void ResizeToWpfPixels(ref double width, ref double height, double hRes, double vRes)
        {
            double hScale;
            double vScale;

            CalculateDpiScaleFactors(out hScale, hRes, out vScale, vRes);

            width = width * hScale;
            height = height * vScale;
        }

        /// <summary>
        /// Calculate horizontal and Vertical scaling for dpiScale
        /// This is the factor that should be multipled by the size
        /// to get the device independent size
        /// </summary>
        /// <param name="hScale"></param>
        /// <param name="hRes"></param>
        /// <param name="vScale"></param>
        /// <param name="vRes"></param>
        private static void CalculateDpiScaleFactors(out double hScale, double hRes, out double vScale, double vRes)
        {
            //this is a "Dot - Physical" scale.  
            hScale = 1;
            // A resolution of zero or less keeps the factor at 1 and avoids a division by zero.
            if (hRes > 0)
                hScale = WpfHelper.GetWpfDeviceIndPixel / hRes;
            //this is a "Dot-Physical" scale
            vScale = 1;
            if (vRes > 0)
                vScale = WpfHelper.GetWpfDeviceIndPixel / vRes;
        }

        public static Size ConvertFromWpfToDevice(Size wpfSize, double dpiX, double dpiY)
        {
            // Factor from WPF units to device pixels: at 144 DPI it is 1.5, so 200 WPF units give
            // 300 device pixels. No check for zero DPI is made here.
            double xDev = dpiX / GetWpfDeviceIndPixel;
            double yDev = dpiY / GetWpfDeviceIndPixel;

            double newWidth = wpfSize.Width * xDev;
            double newHeight = wpfSize.Height * yDev;

            return new Size(newWidth, newHeight);
        }

        /// <summary>
        /// Gets the device independent pixel to device dependent pixel ratio.
        /// </summary>
        /// <param name="visual">The visual control for which we need this ratio.</param>
        /// <param name="dpiDx">The horizontal scale factor.</param>
        /// <param name="dpiDy">The vertical scale factor.</param>
        public static void GetDpiScaleFactors(Visual visual, out double dpiDx, out double dpiDy)
        {
            dpiDx = 1;
            dpiDy = 1;

            PresentationSource source = PresentationSource.FromVisual(visual);
            // Before the visual is attached to a presentation source, both factors stay at 1.
            if (source != null && source.CompositionTarget != null)
            {
                // M11 and M22 are device pixels per WPF unit, e.g. 1.5 at 144 DPI, so the values
                // returned are their inverses, 0.667.
                Matrix matrx = source.CompositionTarget.TransformToDevice;
                double dpiX = matrx.M11;
                double dpiY = matrx.M22;

                if (dpiX > 0 && dpiY > 0)
                {
                    dpiDx = 1 / dpiX;
                    dpiDy = 1 / dpiY;
                }
            }
        }

        #endregion
    }
}
