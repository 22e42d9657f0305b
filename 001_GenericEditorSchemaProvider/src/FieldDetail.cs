/*
 * Describes one editor field: its binding, display type, label texts, edit mode and an optional
 * delimiter.
 */
namespace GenericEditorSchemaProvider
{
    public class FieldDetail
    {
        /// <summary>
        /// Every field starts fully editable until setEditMode narrows it.
        /// </summary>
        public FieldDetail()
        {
            FieldEditMode = FieldMode.FULL_EDIT; 
        }
       
        //key details
        public DataBindingDetail DataBindingDetail;
        public DisplayType DisplayType;

        //meta info
        public string Label = string.Empty;

        public FieldMode FieldEditMode
        {
            get;
            set;
        }

        public string ToolTip = string.Empty;
        public string ExampleUsage = string.Empty;

        public enum FieldMode
        {
            READONLY = 0,
            FULL_EDIT = 1,
            DELETE_ONLY = 2,
        }

        /// <summary>
        /// Read-only wins over not-editable. Both strings are compared exactly and case-sensitively
        /// and must not be null, and any other pair leaves the current mode as it is.
        /// </summary>
        public void setEditMode(string attrbReadOnly, string attribEditable)
        {
            if (attrbReadOnly.Equals("true"))
            {
                FieldEditMode = FieldMode.READONLY;
                return;
            }

            if (attribEditable.Equals("false"))
            {
                FieldEditMode = FieldMode.DELETE_ONLY;
                return;
            }
        }

        private string _strDelimiter = string.Empty;
        /// <summary>
        /// Only text box, combo box and hyperlink text box fields expose the stored delimiter; for
        /// other display types it reads as empty, though the stored value is kept.
        /// </summary>
        public string Delimiter
        {
            get
            {                
                if (this.DisplayType == DisplayType.xTextBox || this.DisplayType == DisplayType.xComboBox || this.DisplayType == DisplayType.xHyperlinkTextBox)
                {
                    return _strDelimiter;                    
                }
                else
                {
                    return string.Empty;
                }
            }
            set
            {
                _strDelimiter = value;
            }
        }
    }
}
