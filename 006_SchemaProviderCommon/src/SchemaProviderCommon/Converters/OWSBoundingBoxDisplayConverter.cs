/*
 * Builds a TextBlock showing a bounding box given as two XmlElements, LowerCorner and UpperCorner,
 * each holding two space-separated numbers. LowerCorner supplies west then south, and UpperCorner
 * supplies east then north. The four parts are re-formatted for the current culture by
 * DoubleStringToLocaleString and joined into two bracketed pairs. If either corner is missing or
 * malformed, the TextBlock is returned collapsed; the conversion is one-way.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using System.Windows.Controls;
using System.Xml;

namespace SchemaProviderCommon.Converters
{
    public class OWSBoundingBoxDisplayConverter : IMultiValueConverter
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
                // Non-XmlElement values, including null and UnsetValue, are skipped; a repeated
                // corner element overwrites the earlier one.
                if (value != null && value != DependencyProperty.UnsetValue && value is XmlElement && value != null)
                {
                    element = (XmlElement)value;
                    if (String.Compare(element.LocalName, "LowerCorner", StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        // Text without a space can't hold two values and is ignored.
                        if (!String.IsNullOrEmpty(element.InnerText) && element.InnerText.Contains(" "))
                        {
                            string[] sArrayBBVals = element.InnerText.Split(' ');
                            // Splitting on single spaces means exactly one space must separate the
                            // two parts: "-120.5 30" gives west -120.5 and south 30, while a
                            // doubled space, a leading or trailing space, or a third coordinate
                            // yields more than two parts, and the corner is dropped.
                            if (sArrayBBVals.Count() == 2)
                            {
                                westBound = sArrayBBVals[0];
                                southBound = sArrayBBVals[1];
                            }
                        }


                    }
                    else if (String.Compare(element.LocalName, "UpperCorner", StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        if (!String.IsNullOrEmpty(element.InnerText) && element.InnerText.Contains(" "))
                        {
                            string[] sArrayBBVals = element.InnerText.Split(' ');
                            if (sArrayBBVals.Count() == 2)
                            {
                                // The upper corner uses the same order as the lower: the first
                                // value is east and the second is north.
                                eastBound = sArrayBBVals[0];
                                northBound = sArrayBBVals[1];
                            }

                        }
                    }
                }
            }

            // All four parts must be non-empty, so both corners are needed for any text to appear.
            if (!String.IsNullOrEmpty(westBound) &&
                !String.IsNullOrEmpty(eastBound) &&
                !String.IsNullOrEmpty(northBound) &&
                !String.IsNullOrEmpty(southBound)
                )
            {
                string listSeparator = System.Globalization.CultureInfo.CurrentCulture.TextInfo.ListSeparator;
                // With a comma list separator, the corners "-120.5 30" and "-110 40" display as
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
            // Parses with invariant rules and re-formats with the current culture; text that isn't
            // a number passes through as it is.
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
