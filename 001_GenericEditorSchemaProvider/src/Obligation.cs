namespace GenericEditorSchemaProvider
{
    /// <summary>
    /// Obligation of a data binding, from its obligation attribute (M, C or O).
    /// </summary>
    public enum Obligation
    {
        OPTIONAL,
        CONDITIONAL,
        MANDATORY,
    }
}
