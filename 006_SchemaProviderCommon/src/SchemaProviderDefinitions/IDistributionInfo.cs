namespace SchemaProviderDefinitions
{
    /// <summary>
    /// One online resource of a record: its link and how to use it.
    /// </summary>
    public interface IDistributionInfo
    {
        string Url { get; }

        string Protocol { get; }

        string Name { get; }

        string Description { get; }
    }
}
