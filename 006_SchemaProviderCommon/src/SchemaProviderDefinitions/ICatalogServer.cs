namespace SchemaProviderDefinitions
{
    /// <summary>
    /// The catalog server a record was read from, handed on from viewer to editor.
    /// </summary>
    public interface ICatalogServer
    {
    }
}
