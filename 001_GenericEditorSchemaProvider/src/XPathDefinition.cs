/*
 * One XPath of a binding with an optional position; IndexedXPath appends the position in brackets,
 * e.g. "a/b" with Index 2 gives "a/b[2]", while -1 leaves it bare.
 */
namespace GenericEditorSchemaProvider
{
    public class XPathDefinition
    {
        public string XPath = string.Empty;
        public int Index = -1;
        public string IndexedXPath
        {
            get
            {
                if (Index != -1)
                {
                    return XPath + "[" + Index + "]";
                }
                else
                {
                    return XPath;
                }
            }
        }
    }
}
