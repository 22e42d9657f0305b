namespace SchemaProviderDefinitions
{
    /// <summary>
    /// A search semantics provider, registered by a schema provider's Register.AddProviders.
    /// </summary>
    public interface ISearchSemanticsProvider
    {
    }
}
