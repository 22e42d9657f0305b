/*
 * Builds a TextBlock showing a range of dates taken from the inner text of XmlElement values, each
 * formatted by a shared DateConverter with the general "g" pattern. The first value is the start,
 * and later values are appended as the end, with dashes placed so that a missing start or end
 * still reads as an open range. An empty result collapses the TextBlock, and the conversion is
 * one-way.
 */
using System;
using System.Windows;
using System.Windows.Data;
using System.Windows.Controls;
using System.Xml;

namespace SchemaProviderCommon.Converters
{
    public class StringFormatDatesConverter : IMultiValueConverter
    {
        DateConverter _dateConverter = new DateConverter();
        #region IMultiValueConverter Members

        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            string sDisplayString = String.Empty;
            TextBlock txtBlock = new TextBlock();
            // Counts every value, skipped ones too, so a value's slot in the bindings array, not
            // its content, decides whether it is the start or the end.
            int position = 0;

            foreach (object value in values)
            {
                if (value != null && value != DependencyProperty.UnsetValue && value is XmlElement)
                {
                    XmlElement element = (XmlElement)value;

                    // Position 0 is the start; any later position, including a third value, is
                    // treated as the end and appended.
                    if (position == 0)
                    {
                        if (!String.IsNullOrEmpty(element.InnerText))
                        {
                            //First element in range
                            String sDisplayValue = element.InnerText;
                            if (_dateConverter != null)
                            {
                                // Text that DateConverter can't parse comes back unchanged, so the
                                // raw inner text is shown.
                                object convertedObj = _dateConverter.Convert(element.InnerText, typeof(DateTime), "g", culture);
                                if (convertedObj != null)
                                {
                                    sDisplayValue = convertedObj.ToString();
                                }
                            }
                            // The trailing dash is added whenever a start exists, so a start S
                            // with an empty end shows as "S - ".
                            sDisplayString = sDisplayValue + " - ";
                        }
                    }
                    else
                    {
                        //Second element in range
                        string sDisplayValue = element.InnerText;
                        if (_dateConverter != null)
                        {
                            object convertedObj = _dateConverter.Convert(element.InnerText, typeof(DateTime), "g", culture);
                            if (convertedObj != null)
                            {
                                sDisplayValue = convertedObj.ToString();
                            }
                        }

                        // With no start, an end E shows as "- E"; with both present, the text
                        // becomes "S - E".
                        if (String.IsNullOrEmpty(sDisplayString))
                        {//First date empty, show dash then end
                            if (!String.IsNullOrEmpty(sDisplayValue))
                            {
                                sDisplayString = "- " + sDisplayValue;
                            }
                        }
                        else
                        {
                            sDisplayString += sDisplayValue;
                        }
                    }

                }
                position++;
            }

            if (!String.IsNullOrEmpty(sDisplayString))
            {
                txtBlock.Text = sDisplayString;
                txtBlock.TextWrapping = TextWrapping.Wrap;
                txtBlock.Visibility = Visibility.Visible;
            }
            else
            {
                txtBlock.Visibility = Visibility.Collapsed;
            }

            return txtBlock;

        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
        #endregion
    }
}
