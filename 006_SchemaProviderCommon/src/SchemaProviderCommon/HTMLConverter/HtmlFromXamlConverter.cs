using System;
using System.Text;
using System.Xml;

namespace SchemaProviderCommon.HTMLConverter
{
    /// <summary>
    /// Turns XAML text of a FlowDocument, Section or Paragraph back into HTML: Paragraph to p,
    /// List to ul or ol (by its MarkerStyle), ListItem to li, Bold, Italic and Underline to b, i
    /// and u, Hyperlink to a with its NavigateUri as href, LineBreak to br. Runs and text give
    /// their text; any other element gives its content. Text that is not XML is returned as it is.
    /// </summary>
    public static class HtmlFromXamlConverter
    {
        public static string ConvertXamlToHtml(string xamlString)
        {
            XmlDocument xaml = new XmlDocument();
            try
            {
                xaml.LoadXml(xamlString);
            }
            catch (XmlException)
            {
                return xamlString;
            }

            StringBuilder html = new StringBuilder();
            WriteNode(xaml.DocumentElement, html);
            return html.ToString();
        }

        private static void WriteNode(XmlNode node, StringBuilder html)
        {
            if (node.NodeType == XmlNodeType.Text || node.NodeType == XmlNodeType.CDATA ||
                node.NodeType == XmlNodeType.SignificantWhitespace)
            {
                html.Append(Encode(node.Value));
                return;
            }
            XmlElement element = node as XmlElement;
            if (element == null)
                return;

            string tag = null;
            switch (element.LocalName)
            {
                case "Paragraph":
                    tag = "p";
                    break;
                case "List":
                    string marker = element.GetAttribute("MarkerStyle");
                    tag = marker == "Decimal" || marker.StartsWith("Lower") || marker.StartsWith("Upper") ? "ol" : "ul";
                    break;
                case "ListItem":
                    // A list item of one paragraph gives that paragraph's content only.
                    XmlElement only = element.ChildNodes.Count == 1 ? element.FirstChild as XmlElement : null;
                    html.Append("<li>");
                    WriteChildren(only != null && only.LocalName == "Paragraph" ? only : element, html);
                    html.Append("</li>");
                    return;
                case "Bold":
                    tag = "b";
                    break;
                case "Italic":
                    tag = "i";
                    break;
                case "Underline":
                    tag = "u";
                    break;
                case "LineBreak":
                    html.Append("<br />");
                    return;
                case "Run":
                    if (element.HasAttribute("Text"))
                    {
                        html.Append(Encode(Literal(element.GetAttribute("Text"))));
                        return;
                    }
                    break;
                case "Hyperlink":
                    html.Append("<a href=\"").Append(Encode(Literal(element.GetAttribute("NavigateUri")))).Append("\">");
                    WriteChildren(element, html);
                    html.Append("</a>");
                    return;
            }

            if (tag != null)
                html.Append('<').Append(tag).Append('>');
            WriteChildren(element, html);
            if (tag != null)
                html.Append("</").Append(tag).Append('>');
        }

        private static void WriteChildren(XmlElement element, StringBuilder html)
        {
            foreach (XmlNode child in element.ChildNodes)
                WriteNode(child, html);
        }

        /// <summary>
        /// An attribute value with the "{}" escape of XAML gives the text after it.
        /// </summary>
        private static string Literal(string value)
        {
            return value.StartsWith("{}") ? value.Substring(2) : value;
        }

        private static string Encode(string text)
        {
            return text.Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;").Replace("\"", "&quot;");
        }
    }
}
