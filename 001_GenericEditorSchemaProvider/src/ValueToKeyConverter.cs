/*
 * Maps between the stored values and the display keys of the enumeration in the DataBindingDetail
 * passed as the converter parameter. Convert turns a value into its key and ConvertBack turns a
 * key into its value. Each does a linear search, takes the first match and passes unmatched text
 * through unchanged: with pair ("Yes","Y"), "Y" shows as "Yes" and "Yes" saves as "Y".
 */
using System;
using System.Windows.Data;
using System.Globalization;

namespace GenericEditorSchemaProvider
{
    [ValueConversion(typeof(System.String), typeof(System.String))]
    public class ValueToKeyConverter : IValueConverter
    {
        #region IValueConverter Members
        public object Convert(object value, Type targetType,
            object parameter, CultureInfo culture)
        {
            DataBindingDetail dataBindingDetail = (DataBindingDetail)parameter;
            string val = System.Convert.ToString(value);

            // An empty value shows the field's DefaultValue, when one is set, before the lookup.
            if (string.IsNullOrEmpty(val) && !string.IsNullOrEmpty(dataBindingDetail.DefaultValue))
            {
                val = dataBindingDetail.DefaultValue;
            }

            foreach (System.Collections.Generic.KeyValuePair<string, string> kvPair in dataBindingDetail.Enumeration.Enumerations)
            {
                if (kvPair.Value == val)
                {
                    return kvPair.Key;
                }
            }
            return val;
        }

        public object ConvertBack(object value, Type targetType,
            object parameter, CultureInfo culture)
        {
            DataBindingDetail dataBindingDetail = (DataBindingDetail)parameter;
            string val = System.Convert.ToString(value);

            foreach (System.Collections.Generic.KeyValuePair<string, string> kvPair in dataBindingDetail.Enumeration.Enumerations)
            {
                if (kvPair.Key == val)
                {
                    return kvPair.Value;
                }
            }
            return val;
        }
        #endregion
    }
}
