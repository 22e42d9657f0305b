/*
 * Carries optional editor state from page script; a null flag means that state went unreported.
 */
using System;

namespace SchemaProviderCommon
{
    public class EditorEventArgs : System.EventArgs
    {
        public EditorEventArgs()
        {
            IsValid = null;
            IsDirty = null;
        }

        public bool? IsValid { get; set; }
        public bool? IsDirty { get; set; }
    }
}
