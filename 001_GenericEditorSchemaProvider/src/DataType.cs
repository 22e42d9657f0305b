namespace GenericEditorSchemaProvider
{
    /// <summary>
    /// Kind of value a data binding holds, from its datatype attribute. A binding without one is a
    /// string.
    /// </summary>
    public enum DataType
    {
        String,
        Numeric,
        Date,
        Enumeration,
        Node,
    }
}
