namespace GenericEditorSchemaProvider
{
    /// <summary>
    /// Control that shows a field, from its displayType attribute. A field without one, and a bare
    /// data binding in a label cell, is shown as a label.
    /// </summary>
    public enum DisplayType
    {
        xLabel,
        xNumericTextBox,
        xTextBox,
        xMultilineTextBox,
        xHyperlinkTextBox,
        xDatePicker,
        xComboBox,
        xListView,
        xImage,
        xCheckBox,
        xRadioGroupBox,
    }
}
