namespace SchemaProviderDefinitions
{
    /// <summary>
    /// What the catalog browser knows of the catalog a record comes from.
    /// </summary>
    public interface ISchemaInfo
    {
        /// <summary>
        /// True when the record comes from a Library Service catalog; only those records are editable.
        /// </summary>
        bool IsLibraryServiceCatalog { get; }

        /// <summary>
        /// Profile of the record, empty or null for records without one.
        /// </summary>
        string ProfileID { get; }

        /// <summary>
        /// Version of the catalog product that serves the record.
        /// </summary>
        string ProductVersion { get; }
    }
}
