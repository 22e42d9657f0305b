/*
 * Builds a TextBlock that shows a geographic bounding box as two corner pairs, taking the four
 * bounds from XmlElement values picked out by local name. DoubleStringToLocaleString parses each
 * bound's text as an invariant-culture number and re-formats it for the current culture, and the
 * pairs are joined with the current culture's list separator. When any of the four bounds is
 * missing, the TextBlock is returned collapsed, and the conversion is one-way.
 */
using System;
using System.Windows;
using System.Windows.Data;
using System.Windows.Controls;
using System.Xml;

namespace SchemaProviderCommon.Converters
{
    public class BoundingBoxDisplayConverter : IMultiValueConverter
    {
        #region IMultiValueConverter Members

        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            string sDisplayString = String.Empty;
            TextBlock txtBlock = new TextBlock();

            XmlElement element;
            string westBound = String.Empty;
            string eastBound = String.Empty;
            string northBound = String.Empty;
            string southBound = String.Empty;

            foreach (object value in values)
            {
                // Values that are null, UnsetValue or not an XmlElement are skipped, so the order
                // of the bindings doesn't matter; a later element with the same name overwrites an
                // earlier one.
                if (value != null && value != DependencyProperty.UnsetValue && value is XmlElement && value != null)
                {
                    element = (XmlElement)value;
                    // Both the long and the short element names are accepted, compared without
                    // regard to case.
                    if (String.Compare(element.LocalName, "westBoundLongitude", StringComparison.OrdinalIgnoreCase) == 0 ||
                        String.Compare(element.LocalName, "westbc", StringComparison.OrdinalIgnoreCase) == 0) 
                    {
                        westBound = element.InnerText;
                    }
                    else if (String.Compare(element.LocalName, "eastBoundLongitude", StringComparison.OrdinalIgnoreCase) == 0 ||
                        String.Compare(element.LocalName, "eastbc", StringComparison.OrdinalIgnoreCase) == 0) 
                    {
                        eastBound = element.InnerText;
                    }
                    else if (String.Compare(element.LocalName, "southBoundLatitude", StringComparison.OrdinalIgnoreCase) == 0 ||
                        String.Compare(element.LocalName, "southbc", StringComparison.OrdinalIgnoreCase) == 0) 
                    {
                        southBound = element.InnerText;
                    }
                    else if (String.Compare(element.LocalName, "northBoundLatitude", StringComparison.OrdinalIgnoreCase) == 0 ||
                        String.Compare(element.LocalName, "northbc", StringComparison.OrdinalIgnoreCase) == 0) 
                    {
                        northBound = element.InnerText;
                    }
                }
            }


            // An empty element counts as missing, so a box with any blank bound is hidden rather
            // than shown in part.
            if (!String.IsNullOrEmpty(westBound) &&
                !String.IsNullOrEmpty(eastBound) &&
                !String.IsNullOrEmpty(northBound) &&
                !String.IsNullOrEmpty(southBound)
                )
            {
                string listSeparator = System.Globalization.CultureInfo.CurrentCulture.TextInfo.ListSeparator;
                // West and south form the first pair, and east and north the second; for example,
                // west -120.5, south 30, east -110 and north 40 with a comma list separator give
                // (-120.5, 30) (-110, 40).
                sDisplayString = "(" + DoubleStringToLocaleString(westBound, culture) + listSeparator + " " + DoubleStringToLocaleString(southBound, culture) + ") (" +
                                        DoubleStringToLocaleString(eastBound, culture) + listSeparator + " " + DoubleStringToLocaleString(northBound, culture) + ")";
                txtBlock.Visibility = Visibility.Visible;
                txtBlock.TextWrapping = TextWrapping.Wrap;
                txtBlock.Text = sDisplayString;
               
            }
            else
                txtBlock.Visibility = Visibility.Collapsed;
            return txtBlock;

        }

        private string DoubleStringToLocaleString(string value, System.Globalization.CultureInfo culture)
        {
            string formattedString = value;
            double translatedValue;
            // Text that isn't an invariant number is returned as it stands; otherwise ToString
            // formats it with the current culture, so under German settings -120.5 becomes -120,5.
            if (double.TryParse(value, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out translatedValue))
            {
                formattedString = translatedValue.ToString();
            }
            return formattedString;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
        #endregion
    }
}
