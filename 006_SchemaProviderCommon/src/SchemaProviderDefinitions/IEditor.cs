using System;

namespace SchemaProviderDefinitions
{
    /// <summary>
    /// The editing state of a record editor's control.
    /// </summary>
    public interface IEditor
    {
        bool IsDirty { get; set; }

        bool IsValid { get; }

        /// <summary>
        /// Raised when IsDirty or IsValid changes.
        /// </summary>
        event EventHandler RecordChanged;
    }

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

    /// <summary>
    /// An editor that edits the record in place and hands the edited XML back to the caller.
    /// </summary>
    public interface ILocalEditor : IEditor
    {
        string GetEditedXml();
    }
}
