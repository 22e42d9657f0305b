namespace SchemaProviderDefinitions
{
    /// <summary>
    /// A schema's search fields, merged by the catalog browser into its search semantics.
    /// </summary>
    public interface ISearchSemanticsDefinition
    {
        /// <summary>
        /// Adds this schema's field names and namespaces to the given dictionary; the supported ISO
        /// queryables, when given, add the standard queryables the catalog reports.
        /// </summary>
        void GetSearchSemantics(ISearchSemanticsDictionary semanticDefinitions, LANVARIO.Ogc.Ows.Client.NamedWithValues supportedIsoQueryables);
    }
}
