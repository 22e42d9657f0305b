/*
 * Reads the fields section of the schema into secd.Fields, one FieldDetail per field element,
 * keyed by its id attribute. Each field is tied to the entry of secd.DataBindingDetails named by
 * its dataBinding attribute, so those entries must be in place before this runs. Edit mode comes
 * from the raw isReadOnly and isEditable strings, and the displayType attribute picks the control
 * kind. Label, tooltip and exampleUsage children are resolved through secd's string resources.
 */
using System.Xml;

namespace GenericEditorSchemaProvider
{
    internal class SecdFields : SecdCollectionNode
    {
        public SecdFields(XmlNode xmlNode, Secd secd)
            : base(xmlNode, secd)
        {
        }

        protected override void Process(Secd secd)
        {
            FieldDetail fieldDetail = null;

            foreach (XmlNode childNode in _xmlNode.ChildNodes)
            {
                string name = childNode.Name;
                switch (name)
                {
                    case "field":
                        // A new detail for each field element, made before any of its attributes
                        // or children are read.
                        fieldDetail = new FieldDetail();

                        // A missing dataBinding attribute looks up the empty-string key.
                        fieldDetail.DataBindingDetail = secd.DataBindingDetails[XmlUtility.GetAttributeValue(childNode, "dataBinding", "")];

                        //http://www.w3.org/2001/XMLSchema/ - "xsd:boolean" - true or false values are all lowercase booleans
                        fieldDetail.setEditMode(XmlUtility.GetAttributeValue(childNode, "isReadOnly", ""), XmlUtility.GetAttributeValue(childNode, "isEditable", ""));

                        name = XmlUtility.GetAttributeValue(childNode, "displayType", "");
                        //This switch statement must be synchronized with the type attribute of the field element 
                        //which is used in Secd.xsd
                        switch (name)
                        {
                            case "xNumericTextBox":
                                fieldDetail.DisplayType = DisplayType.xNumericTextBox;
                                break;
                            case "xTextBox":
                                fieldDetail.DisplayType = DisplayType.xTextBox;
                                // Only the text box, hyperlink text box and combo box kinds read a
                                // delimiter attribute; the other kinds leave Delimiter unset here.
                                fieldDetail.Delimiter = XmlUtility.GetAttributeValue(childNode, "delimiter", "");
                                break;
                            case "xMultilineTextBox":
                                fieldDetail.DisplayType = DisplayType.xMultilineTextBox;
                                break;
                            case "xHyperlinkTextBox":
                                fieldDetail.DisplayType = DisplayType.xHyperlinkTextBox;
                                fieldDetail.Delimiter = XmlUtility.GetAttributeValue(childNode, "delimiter", "");
                                break;
                            case "xLabel":
                                fieldDetail.DisplayType = DisplayType.xLabel;
                                break;
                            case "xDatePicker":
                                fieldDetail.DisplayType = DisplayType.xDatePicker;
                                break;
                            case "xComboBox":
                                fieldDetail.DisplayType = DisplayType.xComboBox;
                                fieldDetail.Delimiter = XmlUtility.GetAttributeValue(childNode, "delimiter", "");
                                break;
                            case "xListView":
                                fieldDetail.DisplayType = DisplayType.xListView;
                                break;
                            case "xImage":
                                fieldDetail.DisplayType = DisplayType.xImage;
                                break;
                            case "xCheckBox":
                                fieldDetail.DisplayType = DisplayType.xCheckBox;
                                break;
                            case "xRadioGroupBox":
                                fieldDetail.DisplayType = DisplayType.xRadioGroupBox;
                                break;
                        }

                        foreach (XmlNode fieldNode in childNode.ChildNodes)
                        {
                            name = fieldNode.Name;
                            switch (name)
                            {
                                case "label":
                                    // Label, tooltip and example text are each resolved by
                                    // GetStringResource from the child element with the same
                                    // "code" and "default" arguments.
                                    fieldDetail.Label = secd.GetStringResource(fieldNode, "code", "default");
                                    break;
                                case "tooltip":
                                    fieldDetail.ToolTip = secd.GetStringResource(fieldNode, "code", "default");
                                    break;
                                case "exampleUsage":
                                    fieldDetail.ExampleUsage = secd.GetStringResource(fieldNode, "code", "default");
                                    // A prefix resource, when defined, goes in front of non-empty
                                    // example text: prefix "Example" and text "1.5" give "Example:
                                    // 1.5". Empty text stays empty.
                                    if (secd.StringResources.ContainsKey("ExampleUsage.exampleUsage") && !string.IsNullOrEmpty(fieldDetail.ExampleUsage))
                                    {
                                        fieldDetail.ExampleUsage = secd.StringResources["ExampleUsage.exampleUsage"] + ": " + fieldDetail.ExampleUsage;
                                    }
                                    break;
                                // defaultValue children are accepted, but nothing is read from
                                // them here.
                                case "defaultValue":
                                    break;
                            }
                        }

                        // A missing id attribute stores the field under the empty-string key.
                        secd.Fields.Add(XmlUtility.GetAttributeValue(childNode, "id", ""), fieldDetail);
                        break;
                    case "#comment":
                        break;
                }
            }
        }
    }
}
