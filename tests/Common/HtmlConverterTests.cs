/*
 * Runs record text through HtmlToXamlConverter and back through HtmlFromXamlConverter, then checks
 * both results. Each XAML result first goes through LoadChecked, which enforces FlowDocument
 * nesting on the parsed XML. Its elements and attributes, and the HTML it converts back to, are
 * then compared with fixed expectations. The second argument of ConvertHtmlToXaml picks the case:
 * true gives a FlowDocument root with a cmd namespace built from the last two arguments, and false
 * gives a Section. Known tags are still read as markup in the false case.
 */
using System.Linq;
using System.Xml.Linq;
using SchemaProviderCommon.HTMLConverter;
using Xunit;

namespace Tests.Common
{
    public class HtmlConverterTests
    {
        private static readonly XNamespace Wpf = "http://schemas.microsoft.com/winfx/2006/xaml/presentation";
        private static readonly string[] Blocks = { "Paragraph", "List", "Section" };
        private static readonly string[] Inlines = { "Run", "LineBreak", "Bold", "Italic", "Underline", "Hyperlink", "Span" };

        /// <summary>
        /// WPF does not load here, so the document is held to FlowDocument's content rules, which
        /// XamlReader.Load enforces: blocks hold blocks, lists hold list items, inlines hold inlines.
        /// </summary>
        private static XElement LoadChecked(string xaml)
        {
            XElement root = XElement.Parse(xaml);
            foreach (XElement element in root.DescendantsAndSelf())
            {
                Assert.Equal(Wpf, element.Name.Namespace);
                string name = element.Name.LocalName;
                // Run and LineBreak may hold no child elements. Every other name, such as
                // Paragraph, Bold or Hyperlink, may hold only inlines, so a Paragraph inside Bold
                // fails here.
                string[] allowed = name == "List" ? new[] { "ListItem" }
                    : name == "FlowDocument" || name == "Section" || name == "ListItem" ? Blocks
                    : name == "Run" || name == "LineBreak" ? new string[0] : Inlines;
                Assert.All(element.Elements(), child => Assert.Contains(child.Name.LocalName, allowed));
                // No bare text is allowed anywhere, so all text has to sit in the Text attributes
                // of Run elements.
                Assert.Empty(element.Nodes().OfType<XText>());
            }
            return root;
        }

        [Fact]
        public void RecordHtmlBecomesAFlowDocumentWithCommandLinksAndBack()
        {
            string html = "<p>Intro <b>bold</b> <i>it</i>\n <u>under</u><br>next &amp; last</p>" +
                          "<ul><li>one<li>two</ul><ol><li>first</li></ol><p><a href=\"http://example.com/x?a=1&amp;b=2\">link</a> tail</p>";
            string xaml = HtmlToXamlConverter.ConvertHtmlToXaml(html, true, "GenericEditorSchemaProvider", "xHTMLLabel.hyperlinkCommand");

            XElement document = LoadChecked(xaml);
            Assert.Equal("FlowDocument", document.Name.LocalName);
            Assert.Equal("clr-namespace:GenericEditorSchemaProvider;assembly=GenericEditorSchemaProvider", (string)document.Attribute(XNamespace.Xmlns + "cmd"));
            XElement link = document.Descendants(Wpf + "Hyperlink").Single();
            Assert.Equal("http://example.com/x?a=1&b=2", (string)link.Attribute("NavigateUri"));
            Assert.Equal("{x:Static cmd:xHTMLLabel.hyperlinkCommand}", (string)link.Attribute("Command"));
            Assert.Equal(new[] { "Disc", "Decimal" }, document.Elements(Wpf + "List").Select(l => (string)l.Attribute("MarkerStyle")));

            // The round trip normalizes the input: the newline after </i> collapses into one
            // space, the unclosed li items gain closing tags, br becomes <br />, and &amp; stays
            // escaped both in text and in the href.
            Assert.Equal("<p>Intro <b>bold</b> <i>it</i> <u>under</u><br />next &amp; last</p>" +
                         "<ul><li>one</li><li>two</li></ul><ol><li>first</li></ol><p><a href=\"http://example.com/x?a=1&amp;b=2\">link</a> tail</p>",
                         HtmlFromXamlConverter.ConvertXamlToHtml(xaml));
        }

        [Fact]
        public void PlainTextKeepsItsLinesAndBraces()
        {
            string xaml = HtmlToXamlConverter.ConvertHtmlToXaml("{x:Null} a < b\r\nsecond line", false, null, null);

            XElement section = LoadChecked(xaml);
            Assert.Equal("Section", section.Name.LocalName);
            Assert.Equal(new[] { "Run", "LineBreak", "Run" }, section.Element(Wpf + "Paragraph").Elements().Select(e => e.Name.LocalName));
            // In XAML, a leading {} keeps text that starts with a brace from being read as a
            // markup extension. The way back drops it and escapes < as &lt;.
            Assert.Equal("{}{x:Null} a < b", (string)section.Descendants(Wpf + "Run").First().Attribute("Text"));
            Assert.Equal("<p>{x:Null} a &lt; b<br />second line</p>", HtmlFromXamlConverter.ConvertXamlToHtml(xaml));
        }

        [Fact]
        public void LessThanBeforeAnUnknownNameStaysText()
        {
            foreach (string line in new[] { "Contact: Jane <jane@example.org>", "Depth d<dmax applies." })
            {
                XElement section = LoadChecked(HtmlToXamlConverter.ConvertHtmlToXaml(line + "\nUpdated", false, null, null));
                Assert.Equal(new[] { "Run", "LineBreak", "Run" }, section.Element(Wpf + "Paragraph").Elements().Select(e => e.Name.LocalName));
                Assert.Equal(new[] { line, "Updated" }, section.Descendants(Wpf + "Run").Select(r => (string)r.Attribute("Text")));
            }
            // Even with the second argument false, a known tag such as sup is parsed, so its
            // content becomes a Run of its own: "km" and "2".
            XElement sup = LoadChecked(HtmlToXamlConverter.ConvertHtmlToXaml("km<sup>2</sup>", false, null, null));
            Assert.Equal(new[] { "km", "2" }, sup.Descendants(Wpf + "Run").Select(r => (string)r.Attribute("Text")));
        }

        [Fact]
        public void LooseMarkupIsNestedAsFlowDocumentAllows()
        {
            string html = "lead<div><p>a</p>b<b>c<p>d</p>e</b></div></span>" +
                          "<ul>x<li>y<p>z</p></ul><a href='one'>1<a href=two>2</a><a>3</a><script>s()</script>";
            string xaml = HtmlToXamlConverter.ConvertHtmlToXaml(html, true, "Asm", "Ns.Commands.Open");

            XElement document = LoadChecked(xaml);
            // This and the first test show where the namespace comes from. "Ns.Commands.Open"
            // gives namespace Ns, the part before type and member. "xHTMLLabel.hyperlinkCommand"
            // has no such part, so it got the assembly name.
            Assert.Equal("clr-namespace:Ns;assembly=Asm", (string)document.Attribute(XNamespace.Xmlns + "cmd"));
            // The expected HTML shows the repairs. Leading text gets its own paragraph and the div
            // dissolves into paragraphs. Paragraphs inside b become <br /> breaks, and the stray
            // </span> vanishes. Text loose in ul becomes an li, and an li mixing text and p
            // becomes two paragraphs. An open anchor closes before the next one starts, an anchor
            // without href leaves plain "3", and script and its content are dropped.
            Assert.Equal("<p>lead</p><p>a</p><p>b<b>c<br />d<br />e</b></p><ul><li>x</li><li><p>y</p><p>z</p></li></ul>" +
                         "<p><a href=\"one\">1</a><a href=\"two\">2</a>3</p>",
                         HtmlFromXamlConverter.ConvertXamlToHtml(xaml));
        }
    }
}
