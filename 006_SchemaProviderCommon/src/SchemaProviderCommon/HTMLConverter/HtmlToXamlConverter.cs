using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;

namespace SchemaProviderCommon.HTMLConverter
{
    /// <summary>
    /// Turns the HTML of a record's text field into XAML text for XamlReader.Load: a FlowDocument
    /// (or a Section) of Paragraphs and Lists. Handled elements: p, div, blockquote, h1-h6, br, b,
    /// strong, i, em, u, ins, ul, ol, li and a; every other HTML element passes its content through,
    /// and script, style, head and title are dropped. A '&lt;' before a word that is no HTML element
    /// name (KnownElements) stays text. Text without any tag keeps its lines.
    /// </summary>
    public static class HtmlToXamlConverter
    {
        /// <summary>
        /// The WPF presentation namespace of the XAML written.
        /// </summary>
        public const string XamlNamespace = "http://schemas.microsoft.com/winfx/2006/xaml/presentation";

        private const string XamlXNamespace = "http://schemas.microsoft.com/winfx/2006/xaml";
        private const string CommandPrefix = "cmd";

        private static readonly HashSet<string> VoidElements = new HashSet<string> { "br", "hr", "img", "input", "meta", "link", "area", "base", "col", "param", "wbr" };
        private static readonly HashSet<string> BlockElements = new HashSet<string> { "p", "div", "blockquote", "h1", "h2", "h3", "h4", "h5", "h6", "ul", "ol", "li", "hr", "table", "tr", "pre", "center", "address" };
        private static readonly HashSet<string> DroppedElements = new HashSet<string> { "script", "style", "head", "title" };

        /// <summary>
        /// The element names that are read as tags: those of HTML 4.01 and HTML5.
        /// </summary>
        internal static readonly HashSet<string> KnownElements = new HashSet<string>(VoidElements.Concat(BlockElements).Concat(DroppedElements)
            .Concat(new[] { "b", "strong", "i", "em", "u", "ins", "a", "span", "font", "html", "body",
                "abbr", "acronym", "applet", "article", "aside", "audio", "basefont", "bdi", "bdo", "big", "button", "canvas",
                "caption", "cite", "code", "colgroup", "data", "datalist", "dd", "del", "details", "dfn", "dialog", "dir",
                "dl", "dt", "embed", "fieldset", "figcaption", "figure", "footer", "form", "frame", "frameset", "header",
                "hgroup", "iframe", "isindex", "kbd", "keygen", "label", "legend", "main", "map", "mark", "math", "menu",
                "menuitem", "meter", "nav", "noframes", "noscript", "object", "optgroup", "option", "output", "picture",
                "progress", "q", "rb", "rp", "rt", "rtc", "ruby", "s", "samp", "search", "section", "select", "slot", "small",
                "source", "strike", "sub", "summary", "sup", "svg", "tbody", "td", "template", "textarea", "tfoot", "th",
                "thead", "time", "track", "tt", "var", "video" }));
        private static readonly Regex WhiteSpace = new Regex(@"[ \t\r\n\f]+");

        /// <summary>
        /// Converts HTML into XAML text.
        /// </summary>
        /// <param name="htmlString">the HTML, or plain text</param>
        /// <param name="asFlowDocument">true for a FlowDocument root, false for a Section</param>
        /// <param name="assemblyName">assembly that holds the hyperlink command</param>
        /// <param name="routeCommand">the static RoutedCommand that links raise, as "Class.Field"
        /// (in the namespace named like the assembly) or "Namespace.Class.Field"; without it links
        /// only carry their NavigateUri</param>
        public static string ConvertHtmlToXaml(string htmlString, bool asFlowDocument, string assemblyName, string routeCommand)
        {
            HtmlNode root = Parse(htmlString);

            StringBuilder xaml = new StringBuilder();
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.OmitXmlDeclaration = true;
            settings.ConformanceLevel = ConformanceLevel.Document;
            using (XmlWriter writer = XmlWriter.Create(xaml, settings))
            {
                Writer xamlWriter = new Writer(writer, CommandReference(routeCommand));
                writer.WriteStartElement(asFlowDocument ? "FlowDocument" : "Section", XamlNamespace);
                writer.WriteAttributeString("xmlns", "x", null, XamlXNamespace);
                string commandNamespace = CommandNamespace(assemblyName, routeCommand);
                if (xamlWriter.Command != null && commandNamespace != null)
                    writer.WriteAttributeString("xmlns", CommandPrefix, null, commandNamespace);
                else
                    xamlWriter.Command = null;

                if (root.HasTags)
                    xamlWriter.WriteBlocks(root.Children);
                else
                    xamlWriter.WritePlainText(htmlString);

                writer.WriteEndElement();
            }
            return xaml.ToString();
        }

        /// <summary>
        /// "{x:Static cmd:Class.Field}" for the last two parts of the command's name, or null.
        /// </summary>
        private static string CommandReference(string routeCommand)
        {
            if (String.IsNullOrEmpty(routeCommand))
                return null;
            string[] parts = routeCommand.Trim().Split('.');
            if (parts.Length < 2)
                return null;
            return "{x:Static " + CommandPrefix + ":" + parts[parts.Length - 2] + "." + parts[parts.Length - 1] + "}";
        }

        /// <summary>
        /// The clr-namespace of the command's class: the namespace part of routeCommand, else the
        /// assembly name (the assembly's root namespace). Null when neither is known.
        /// </summary>
        private static string CommandNamespace(string assemblyName, string routeCommand)
        {
            if (String.IsNullOrEmpty(routeCommand))
                return null;
            string[] parts = routeCommand.Trim().Split('.');
            string clrNamespace = parts.Length > 2 ? String.Join(".", parts, 0, parts.Length - 2) : assemblyName;
            if (String.IsNullOrEmpty(clrNamespace))
                return null;
            string xmlns = "clr-namespace:" + clrNamespace;
            if (!String.IsNullOrEmpty(assemblyName))
                xmlns += ";assembly=" + assemblyName;
            return xmlns;
        }

        #region HTML tree

        /// <summary>
        /// An element (Name set) or a text node (Text set) of the parsed HTML.
        /// </summary>
        private class HtmlNode
        {
            public string Name;
            public string Text;
            public HtmlNode Parent;
            public bool HasTags;
            public readonly Dictionary<string, string> Attributes = new Dictionary<string, string>();
            public readonly List<HtmlNode> Children = new List<HtmlNode>();

            public HtmlNode Append(HtmlNode child)
            {
                child.Parent = this;
                Children.Add(child);
                return child;
            }
        }

        /// <summary>
        /// Builds the element tree as a browser would for simple markup: an end tag closes the
        /// nearest open element of its name (an unmatched one is ignored), a new li closes the open
        /// li of its list, a new a closes an open a, and a block element closes an open p.
        /// </summary>
        private static HtmlNode Parse(string html)
        {
            HtmlNode root = new HtmlNode();
            HtmlNode current = root;
            HtmlLexer lexer = new HtmlLexer(html);

            HtmlTokenType token = lexer.NextToken();
            while (token != HtmlTokenType.EOF)
            {
                switch (token)
                {
                    case HtmlTokenType.Text:
                        current.Append(new HtmlNode { Text = WebUtility.HtmlDecode(lexer.Value) });
                        token = lexer.NextToken();
                        break;

                    case HtmlTokenType.OpeningTagStart:
                        root.HasTags = true;
                        token = lexer.NextToken();
                        if (token != HtmlTokenType.Name)
                            break;
                        HtmlNode element = new HtmlNode { Name = lexer.Value };
                        token = ReadAttributes(lexer, element.Attributes);
                        if (BlockElements.Contains(element.Name))
                            current = CloseOpen(current, "p", "li", "div", "blockquote");
                        if (element.Name == "li")
                            current = CloseOpen(current, "li", "ul", "ol");
                        if (element.Name == "a")
                            current = CloseOpen(current, "a");
                        current.Append(element);
                        if (token != HtmlTokenType.EmptyTagEnd && !VoidElements.Contains(element.Name))
                            current = element;
                        token = lexer.NextToken();
                        break;

                    case HtmlTokenType.ClosingTagStart:
                        root.HasTags = true;
                        token = lexer.NextToken();
                        if (token == HtmlTokenType.Name)
                        {
                            string name = lexer.Value;
                            for (HtmlNode open = current; open != root; open = open.Parent)
                            {
                                if (open.Name == name)
                                {
                                    current = open.Parent;
                                    break;
                                }
                            }
                        }
                        while (token != HtmlTokenType.TagEnd && token != HtmlTokenType.EmptyTagEnd && token != HtmlTokenType.EOF)
                            token = lexer.NextToken();
                        if (token != HtmlTokenType.EOF)
                            token = lexer.NextToken();
                        break;

                    default:
                        token = lexer.NextToken();
                        break;
                }
            }
            return root;
        }

        /// <summary>
        /// Reads name[=value] pairs up to the end of the tag; returns the token that ended it.
        /// </summary>
        private static HtmlTokenType ReadAttributes(HtmlLexer lexer, Dictionary<string, string> attributes)
        {
            HtmlTokenType token = lexer.NextToken();
            string name = null;
            while (token != HtmlTokenType.TagEnd && token != HtmlTokenType.EmptyTagEnd && token != HtmlTokenType.EOF)
            {
                if (token == HtmlTokenType.Name)
                {
                    name = lexer.Value;
                    attributes[name] = String.Empty;
                }
                else if (token == HtmlTokenType.Atom && name != null)
                {
                    attributes[name] = WebUtility.HtmlDecode(lexer.Value);
                    name = null;
                }
                token = lexer.NextToken();
            }
            return token;
        }

        /// <summary>
        /// Closes the open element named closeName when it is reached from current before any
        /// element named in stopAt; otherwise current stays.
        /// </summary>
        private static HtmlNode CloseOpen(HtmlNode current, string closeName, params string[] stopAt)
        {
            for (HtmlNode open = current; open != null && open.Name != null; open = open.Parent)
            {
                if (open.Name == closeName)
                    return open.Parent;
                if (Array.IndexOf(stopAt, open.Name) >= 0 || BlockElements.Contains(open.Name))
                    break;
            }
            return current;
        }

        #endregion

        #region XAML output

        /// <summary>
        /// Writes blocks and inlines, keeping FlowDocument's rules: blocks hold only blocks,
        /// paragraphs and inline elements only inlines. Loose inline content between blocks is
        /// wrapped in a Paragraph; a block met inside an inline element is written as its inline
        /// content followed by a LineBreak. Runs of white space become one space, and a space at
        /// the start of a line is dropped.
        /// </summary>
        private class Writer
        {
            private readonly XmlWriter _writer;
            private bool _atLineStart = true;

            public Writer(XmlWriter writer, string command)
            {
                _writer = writer;
                Command = command;
            }

            /// <summary>
            /// Value of each Hyperlink's Command attribute, or null for none.
            /// </summary>
            public string Command;

            public void WritePlainText(string text)
            {
                if (String.IsNullOrEmpty(text) || text.Trim().Length == 0)
                    return;
                _writer.WriteStartElement("Paragraph", XamlNamespace);
                string[] lines = text.Replace("\r\n", "\n").Replace('\r', '\n').Split('\n');
                for (int i = 0; i < lines.Length; i++)
                {
                    if (i > 0)
                        WriteEmpty("LineBreak");
                    if (lines[i].Length > 0)
                        WriteRun(lines[i]);
                }
                _writer.WriteEndElement();
            }

            public void WriteBlocks(List<HtmlNode> nodes)
            {
                List<HtmlNode> loose = new List<HtmlNode>();
                foreach (HtmlNode node in nodes)
                {
                    if (node.Name != null && DroppedElements.Contains(node.Name))
                        continue;
                    if (node.Name != null && BlockElements.Contains(node.Name))
                    {
                        WriteParagraph(loose, null);
                        loose.Clear();
                        WriteBlock(node);
                    }
                    else
                    {
                        loose.Add(node);
                    }
                }
                WriteParagraph(loose, null);
            }

            private void WriteBlock(HtmlNode node)
            {
                switch (node.Name)
                {
                    case "ul":
                    case "ol":
                        _writer.WriteStartElement("List", XamlNamespace);
                        _writer.WriteAttributeString("MarkerStyle", node.Name == "ol" ? "Decimal" : "Disc");
                        List<HtmlNode> loose = new List<HtmlNode>();
                        foreach (HtmlNode child in node.Children)
                        {
                            if (child.Name == "li")
                            {
                                WriteListItem(loose);
                                loose.Clear();
                                WriteListItem(child.Children);
                            }
                            else
                            {
                                loose.Add(child);
                            }
                        }
                        WriteListItem(loose);
                        _writer.WriteEndElement();
                        break;

                    case "li":
                    case "div":
                    case "blockquote":
                    case "table":
                    case "tr":
                    case "center":
                    case "address":
                        if (HasBlock(node.Children))
                        {
                            _writer.WriteStartElement("Section", XamlNamespace);
                            WriteBlocks(node.Children);
                            _writer.WriteEndElement();
                        }
                        else
                        {
                            WriteParagraph(node.Children, null);
                        }
                        break;

                    case "hr":
                        break;

                    default:
                        // p, pre and the headings
                        WriteParagraph(node.Children, node.Name.Length == 2 && node.Name[0] == 'h' ? "Bold" : null);
                        break;
                }
            }

            private void WriteListItem(List<HtmlNode> nodes)
            {
                if (!HasContent(nodes))
                    return;
                _writer.WriteStartElement("ListItem", XamlNamespace);
                WriteBlocks(nodes);
                _writer.WriteEndElement();
            }

            private void WriteParagraph(List<HtmlNode> nodes, string fontWeight)
            {
                if (!HasContent(nodes))
                    return;
                _writer.WriteStartElement("Paragraph", XamlNamespace);
                if (fontWeight != null)
                    _writer.WriteAttributeString("FontWeight", fontWeight);
                _atLineStart = true;
                WriteInlines(nodes);
                _writer.WriteEndElement();
            }

            private void WriteInlines(List<HtmlNode> nodes)
            {
                foreach (HtmlNode node in nodes)
                    WriteInline(node);
            }

            private void WriteInline(HtmlNode node)
            {
                if (node.Name == null)
                {
                    string text = WhiteSpace.Replace(node.Text, " ");
                    if (_atLineStart && text.StartsWith(" "))
                        text = text.Substring(1);
                    if (text.Length > 0)
                    {
                        WriteRun(text);
                        _atLineStart = text.EndsWith(" ");
                    }
                    return;
                }

                switch (node.Name)
                {
                    case "br":
                        WriteEmpty("LineBreak");
                        _atLineStart = true;
                        break;
                    case "b":
                    case "strong":
                        WriteSpan("Bold", node);
                        break;
                    case "i":
                    case "em":
                        WriteSpan("Italic", node);
                        break;
                    case "u":
                    case "ins":
                        WriteSpan("Underline", node);
                        break;
                    case "a":
                        WriteHyperlink(node);
                        break;
                    default:
                        if (DroppedElements.Contains(node.Name))
                            break;
                        bool isBlock = BlockElements.Contains(node.Name);
                        if (isBlock)
                            BreakLine();
                        WriteInlines(node.Children);
                        if (isBlock)
                            BreakLine();
                        break;
                }
            }

            /// <summary>
            /// Ends the current line unless it is empty.
            /// </summary>
            private void BreakLine()
            {
                if (_atLineStart)
                    return;
                WriteEmpty("LineBreak");
                _atLineStart = true;
            }

            private void WriteSpan(string element, HtmlNode node)
            {
                _writer.WriteStartElement(element, XamlNamespace);
                WriteInlines(node.Children);
                _writer.WriteEndElement();
            }

            /// <summary>
            /// A link with a well-formed href becomes a Hyperlink that raises the command; any
            /// other a element keeps only its content.
            /// </summary>
            private void WriteHyperlink(HtmlNode node)
            {
                string href;
                Uri uri;
                if (!node.Attributes.TryGetValue("href", out href) || href.Trim().Length == 0 ||
                    !Uri.TryCreate(href.Trim(), UriKind.RelativeOrAbsolute, out uri))
                {
                    WriteSpan("Span", node);
                    return;
                }

                _writer.WriteStartElement("Hyperlink", XamlNamespace);
                _writer.WriteAttributeString("NavigateUri", Literal(href.Trim()));
                if (Command != null)
                    _writer.WriteAttributeString("Command", Command);
                string title;
                if (node.Attributes.TryGetValue("title", out title) && title.Length > 0)
                    _writer.WriteAttributeString("ToolTip", Literal(title));
                if (HasContent(node.Children))
                    WriteInlines(node.Children);
                else
                    WriteRun(href.Trim());
                _writer.WriteEndElement();
                _atLineStart = false;
            }

            private void WriteRun(string text)
            {
                // As an attribute the text keeps its spaces, which XAML would trim from content.
                _writer.WriteStartElement("Run", XamlNamespace);
                _writer.WriteAttributeString("Text", Literal(text));
                _writer.WriteEndElement();
            }

            /// <summary>
            /// An attribute value that starts with '{' would be read as a markup extension; the
            /// "{}" escape keeps it literal text.
            /// </summary>
            private static string Literal(string value)
            {
                return value.StartsWith("{") ? "{}" + value : value;
            }

            private void WriteEmpty(string element)
            {
                _writer.WriteStartElement(element, XamlNamespace);
                _writer.WriteEndElement();
            }

            private static bool HasBlock(List<HtmlNode> nodes)
            {
                return nodes.Exists(n => n.Name != null && BlockElements.Contains(n.Name));
            }

            /// <summary>
            /// False when the nodes hold only white space (as between two blocks).
            /// </summary>
            private static bool HasContent(List<HtmlNode> nodes)
            {
                return nodes.Exists(n => n.Name != null ? !DroppedElements.Contains(n.Name) : n.Text.Trim().Length > 0);
            }
        }

        #endregion
    }
}
