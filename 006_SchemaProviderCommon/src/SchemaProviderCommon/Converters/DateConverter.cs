/*
 * Turns a DateTime, or a string holding one, into display text, using the binding parameter as the
 * format string or else defaultFormatString, and parses text back into a DateTime. TimeConverter
 * reuses all of this and only swaps the default format.
 */
using System;
using System.Windows;
using System.Windows.Data;
using System.Globalization;


namespace SchemaProviderCommon.Converters
{
    /// <summary>
    ///     Repackages invalid control values.
    /// </summary>
    /// <ExternalAPI/>
  
    [ValueConversion(typeof(DateTime), typeof(string))]
    public class DateConverter : IValueConverter
    {
        /// <summary>
        /// Standard short-date pattern; subclasses replace it in their constructor.
        /// </summary>
        protected String defaultFormatString = "d";

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Calling ToString up front means value must not be null; any value that isn't a
            // string or a DateTime comes back as its ToString text.
            string convertedValue = value.ToString();
            if (value is string)
            {
                if (!String.IsNullOrEmpty(value.ToString()))
                {
                    DateTime valueDate;

                    bool convertSuccessful = false;
                    // Invariant-culture parsing is tried first, then the compact yyyyMMdd form.
                    if (DateTime.TryParse(value.ToString(), CultureInfo.InvariantCulture.DateTimeFormat, DateTimeStyles.None, out valueDate))
                    {
                        convertSuccessful = true;
                    }
                    else if (DateTime.TryParseExact(value.ToString(), "yyyyMMdd", CultureInfo.InvariantCulture.DateTimeFormat, DateTimeStyles.None, out valueDate))
                    {
                        convertSuccessful = true;
                    }

                    
                    // If neither parse succeeds, the original string is returned unchanged.
                    if(convertSuccessful)
                    {
                        if (parameter != null && parameter is string)
                        {
                            convertedValue = valueDate.ToString(parameter as string);
                        }
                        else
                        {
                            convertedValue = valueDate.ToString(defaultFormatString);
                        }
                    }
                }
            }
            else if (value is DateTime)
            {
                DateTime dateValue = (DateTime)value;

                if (parameter != null && parameter is string)
                {
                    convertedValue = dateValue.ToString(parameter as string);
                }
                else
                {
                    convertedValue = dateValue.ToString(defaultFormatString);
                }
            }
            return convertedValue;
        }

        /// <summary>
        /// Parses with the current culture; text that doesn't parse yields UnsetValue, so the
        /// binding sets no value on the source.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            string convertedValue = value as string;
            DateTime newValue;
            if (DateTime.TryParse(convertedValue, out newValue))
            {
                return newValue;
            }

            // Invalid control values are repackaged here.

            return DependencyProperty.UnsetValue;
        }
    }

    [ValueConversion(typeof(DateTime), typeof(string))]
    public class TimeConverter : DateConverter
    {
        public TimeConverter()
            : base()
        {
            // T is the standard long-time pattern, so conversions without a parameter show only
            // the time.
            this.defaultFormatString = "T";
        }
    }
}
