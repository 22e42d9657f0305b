using System.Globalization;

namespace TeltaTro.MelsaNex.Controls
{
    /// <summary>
    /// Represents the zoom value.
    /// <remarks>
    /// The class can be used to set the zoom level on the zoom control.
    /// For eg: ZoomLevelText = "100%"
    /// </remarks>
    /// </summary>
    internal class ZoomValue
    {
        public double ZoomLevel { get; set; }

        public string ZoomLevelText
        {
            get
            {
                return GetFormattedStringWithPercent(ZoomLevel);
            }
        }

        /// <summary>
        /// ZoomLevel is already a percentage, so it is divided by 100 because the P format
        /// multiplies by 100. For example 150 gives "150%" and 33.6 rounds to "34%".
        /// </summary>
        private string GetFormattedStringWithPercent(double number)
        {
            string retVal;

            // Any English culture takes this path, whatever its region.
            if (CultureInfo.CurrentCulture.TwoLetterISOLanguageName == "en")
            {
                // In English locale, there should be no space between the percentage number and the  % symbol
                CultureInfo culture = new CultureInfo(CultureInfo.CurrentCulture.Name);
                // A fresh NumberFormatInfo replaces the culture's own, so the invariant separators
                // apply and 1250 gives "1,250%".
                var numberFormatInfo = new NumberFormatInfo();
                numberFormatInfo.PercentPositivePattern = 1;
                numberFormatInfo.PercentDecimalDigits = 0;
               
                culture.NumberFormat = numberFormatInfo;
                retVal = (number / 100).ToString("P0", culture);
            }
            else
            {
                retVal = (number / 100).ToString("P0", CultureInfo.CurrentCulture);
            }
            return retVal;
        }
    }
}
