using System.Collections.Generic;
using System.Xml;

namespace SchemaProviderDefinitions
{
    /// <summary>
    /// Field names per search semantic, with the namespace prefixes those names use, as the
    /// catalog browser collects them from every search semantics definition.
    /// </summary>
    public interface ISearchSemanticsDictionary
    {
        bool ContainsKey(SearchSemantic key);

        List<string> this[SearchSemantic key] { get; set; }

        XmlNamespaceManager Namespaces { get; }
    }
}
