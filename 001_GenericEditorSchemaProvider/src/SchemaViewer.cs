using SchemaProviderCommon;

namespace GenericEditorSchemaProvider
{
    /// <summary>
    /// Viewer used for both viewing and editing records.
    /// </summary>
    class SchemaViewer :SchemaViewerBase 
    {
        public SchemaViewer():base()
        {
            //Indicate the fact that the Viewer UI is also editable
            IsEditable = true;
        }


    }
}
