/*
 * Reads the enumerations section of the schema into secd.EnumerationDetails, one EnumerationDetail
 * per enumeration element, keyed by its id attribute. Each type child adds a pair mapping display
 * text to stored value, which ValueToKeyConverter and xRadioGroupBox later read in both
 * directions. A blank pair is added unless some type already has an empty value, and the reference
 * attributes are copied as read.
 */
using System;
using System.Xml;

namespace GenericEditorSchemaProvider
{
    internal class SecdEnumerations : SecdCollectionNode
    {
        public SecdEnumerations(XmlNode xmlNode, Secd secd)
            : base(xmlNode, secd)
        {
        }

        protected override void Process(Secd secd)
        {
            EnumerationDetail enumerationDetail = null;

            // for binding DisplayValue to Key & SelectedValue to Value in case of combobox
            string enumerationDisplayValue = String.Empty;
            string enumerationValue = String.Empty;
            foreach (XmlNode childNode in _xmlNode.ChildNodes)
            {
                string name = childNode.Name;
                switch (name)
                {
                    case "enumeration":
                        // Each enumeration element gets a fresh detail; the display and value
                        // strings declared above carry over between type entries but are
                        // overwritten for every one.
                        enumerationDetail = new EnumerationDetail();

                        //Add the empty element only if no (null) option will NOT be specified in  
                        //  one of the Enumerations' lookups.
                        bool bIsOneOfTheseEnumerationsHasNullAsOneOfContents = false;

                        foreach (XmlNode enumerationNode in childNode.ChildNodes)
                        {
                            name = enumerationNode.Name;
                            switch (name)
                            {
                                case "type":
                                    // for binding DisplayValue to Key & SelectedValue to Value in case of combobox
                                    enumerationDisplayValue = secd.GetStringResource(enumerationNode, "displayTextCode", "default");
                                    enumerationValue = XmlUtility.GetAttributeValue(enumerationNode, "value", "");
                                    if (string.IsNullOrEmpty(enumerationDisplayValue))
                                    {
                                        enumerationDisplayValue = enumerationValue;
                                    }
                                    enumerationDetail.Enumerations.Add(enumerationDisplayValue, enumerationValue);
                                    if (string.IsNullOrEmpty(enumerationValue))
                                    {
                                        bIsOneOfTheseEnumerationsHasNullAsOneOfContents = true; //no need to add the empty option
                                    }
                                    break;
                                case "#comment":
                                    break;
                            }
                        }

                        // The extra "" to "" pair gives the list a blank choice; xRadioGroupBox
                        // skips empty keys, so no radio button is made for it.
                        if (!bIsOneOfTheseEnumerationsHasNullAsOneOfContents)
                        {
                            enumerationDetail.Enumerations.Add("", "");
                        }

                        enumerationDetail.referenceListAttrName = XmlUtility.GetAttributeValue(childNode, "referenceListAttrName", "");
                        enumerationDetail.reference = XmlUtility.GetAttributeValue(childNode, "reference", "");

                        // A missing id attribute registers the detail under the empty string.
                        secd.EnumerationDetails.Add(XmlUtility.GetAttributeValue(childNode, "id", ""), enumerationDetail);
                        break;
                    case "#comment":
                        break;
                }
            }
        }
    }
}
