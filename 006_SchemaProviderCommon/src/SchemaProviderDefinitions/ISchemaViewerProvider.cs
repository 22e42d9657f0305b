namespace SchemaProviderDefinitions
{
    /// <summary>
    /// A schema provider's viewers and editors, registered by its Register.AddProviders.
    /// </summary>
    public interface ISchemaViewerProvider
    {
        /// <summary>
        /// Returns a viewer of the record in the named view, or null when the provider does not
        /// handle the record.
        /// </summary>
        IRecordViewer GetViewerForRecord(string viewName, string xmlRecord, ISchemaInfo schemaInfo);

        /// <summary>
        /// Returns an editor of the viewed record, or null when the provider cannot edit it.
        /// </summary>
        IRecordViewer GetEditorForRecord(IRecordViewer inputRecord, ISchemaInfo schemaInfo);

        bool CanEditMetadataRecord(IRecordViewer inputRecord, ISchemaInfo schemaInfo);
    }
}
