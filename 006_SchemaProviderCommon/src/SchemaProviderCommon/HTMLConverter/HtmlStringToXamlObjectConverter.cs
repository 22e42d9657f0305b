using System.Windows.Markup;
using System.Xml;
using System.IO;

namespace SchemaProviderCommon.HTMLConverter
{
    using System;
    using System.Globalization;
    using System.Windows.Data;

    /// <summary>
    /// Encapsulates a conversion routine from Html string to Xaml
    /// representation.
    /// </summary>
    public class HtmlStringToXamlObjectConverter : IValueConverter
    {
        #region IValueConverter Members
        /// <summary>
        /// Passed through to HtmlToXamlConverter on every conversion; these are write-only, set
        /// from binding or markup.
        /// </summary>
        public string assemblyName { private get; set; }
        public string routeCommand { private get; set; }
        
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A null value, such as an empty field, gives no document. The HTML becomes a XAML
            // string, which XamlReader then parses into a live object for display.
            if (value == null)
                return null;
            return XamlReader.Load(new XmlTextReader(new StringReader(HtmlToXamlConverter.ConvertHtmlToXaml(value.ToString(), true, assemblyName, routeCommand))));
        }


        public object ConvertBack(object value, Type targetType,
            object parameter, CultureInfo culture)
        {
            // Reverses Convert by turning the XAML text of value back into an HTML string.
            return HtmlFromXamlConverter.ConvertXamlToHtml(value.ToString());
        }
        #endregion
    }
}
