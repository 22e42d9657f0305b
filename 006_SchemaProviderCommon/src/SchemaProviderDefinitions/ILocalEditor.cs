namespace SchemaProviderDefinitions
{
    /// <summary>
    /// An editor that edits the record in place and hands the edited XML back to the caller.
    /// </summary>
    public interface ILocalEditor : IEditor
    {
        string GetEditedXml();
    }
}
