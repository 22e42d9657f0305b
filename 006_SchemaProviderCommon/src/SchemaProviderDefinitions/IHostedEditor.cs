namespace SchemaProviderDefinitions
{
    /// <summary>
    /// An editor hosted in a web page, which saves the record itself.
    /// </summary>
    public interface IHostedEditor
    {
        /// <summary>
        /// Asks the page to save; true when it did.
        /// </summary>
        bool Save();
    }
}
