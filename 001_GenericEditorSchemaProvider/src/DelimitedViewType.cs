namespace GenericEditorSchemaProvider
{
    /// <summary>
    /// What a delimited list lets the user do with its entries.
    /// </summary>
    public enum DelimitedViewType
    {
        FULL_EDIT,
        DELETE_ONLY,
    }
}
