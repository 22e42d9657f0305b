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
}
