/*
 * Parses the mdrDataBinding entries of a Secd section into DataBindingDetail objects and registers
 * each in secd.DataBindingDetails under its id. For every entry it reads the XPaths, data type,
 * multiplicity, obligation and parent links. It then applies any per-id override settings held on
 * the Secd, then the entry's own nodeEditRule, and finally resolves the default value. String
 * resources and enumeration details must already be loaded on the Secd, since both are looked up
 * here.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace GenericEditorSchemaProvider
{
    class SecdMDRDataBindings : SecdCollectionNode
    {
        public SecdMDRDataBindings(XmlNode xmlNode, Secd secd)
                : base(xmlNode, secd)
        {
        }

        protected override void Process(Secd secd)
        {
            string selectPath = string.Empty;
            DataBindingDetail dataBindingDetail = null;

            foreach (XmlNode node in _xmlNode.ChildNodes)
            {
                switch (node.Name)
                {
                    case "mdrDataBinding":
                        dataBindingDetail = new DataBindingDetail();
                        dataBindingDetail.ID = XmlUtility.GetAttributeValue(node, "id", "");

                        selectPath = "NM:xpaths/NM:xpath";
                        // Every NM:xpath under NM:xpaths adds one XPathDefinition; with none the
                        // list stays empty.
                        XmlNodeList xmlNodeList = node.SelectNodes(selectPath, secd.XmlnsManagerForSecdDoc);
                        if (xmlNodeList.Count >= 1)
                        {
                            XPathDefinition xpd = null;

                            foreach (XmlNode n in xmlNodeList)
                            {
                                xpd = new XPathDefinition();
                                xpd.XPath = n.InnerText.Trim();
                                // A missing ndx attribute falls back to the text "-1", meaning no
                                // index; a present value that is not an integer makes int.Parse
                                // throw.
                                xpd.Index = int.Parse(XmlUtility.GetAttributeValue(n, "ndx", xpd.Index.ToString()));
                                dataBindingDetail.XPathList.Add(xpd);
                            }
                        }

                        string dataType = XmlUtility.GetAttributeValue(node, "datatype", "");
                        // Unknown or missing datatype values leave DataType at its enum default;
                        // only enumeration also looks up the EnumerationDetail named by the
                        // enumeration attribute.
                        switch (dataType)
                        {
                            case "numeric":
                                dataBindingDetail.DataType = DataType.Numeric;
                                break;
                            case "string":
                                dataBindingDetail.DataType = DataType.String;
                                break;
                            case "date":
                                dataBindingDetail.DataType = DataType.Date;
                                break;
                            case "enumeration":
                                dataBindingDetail.DataType = DataType.Enumeration;
                                dataBindingDetail.Enumeration = secd.EnumerationDetails[XmlUtility.GetAttributeValue(node, "enumeration", "")];
                                break;
                            case "node":
                                dataBindingDetail.DataType = DataType.Node;
                                break;
                        }

                        dataBindingDetail.Multiplicity = XmlUtility.GetAttributeValue(node, "multiplicity", "");

                        string obligation = XmlUtility.GetAttributeValue(node, "obligation", "");
                        // Only a single M, C or O letter in either case is recognised; anything
                        // else, including a missing attribute, counts as optional.
                        if (obligation == "M" || obligation == "m")
                        {
                            dataBindingDetail.Obligation = Obligation.MANDATORY;
                        }
                        else if (obligation == "C" || obligation == "c")
                        {
                            dataBindingDetail.Obligation = Obligation.CONDITIONAL;
                        }
                        else if (obligation == "O" || obligation == "o")
                        {
                            dataBindingDetail.Obligation = Obligation.OPTIONAL;
                        }
                        else
                        {
                            dataBindingDetail.Obligation = Obligation.OPTIONAL;
                        }

                        dataBindingDetail.ParentBindingID = XmlUtility.GetAttributeValue(node, "parentBinding", "");
                        // Defaults to the field's own -1 when the attribute is absent, so
                        // ParentAtLevel stays unset; non-integer text makes int.Parse throw.
                        string parentAtLevel = XmlUtility.GetAttributeValue(node, "parentAtLevel", dataBindingDetail.ParentAtLevel.ToString());

                        dataBindingDetail.ParentAtLevel = int.Parse(parentAtLevel);

                        // The override dictionaries are applied before the nodeEditRule element,
                        // and the two flags stop that element from replacing an overridden default
                        // value or nillible setting. The owner update setting needs no flag
                        // because nodeEditRule never sets it. Any override creates the
                        // NodeEditRule if there is none yet.
                        bool bDefaultValueOverridden = false;
                        if (secd.MelsaNexSpecificDefaultValueOverrideSettings.ContainsKey(dataBindingDetail.ID))
                        {
                            bDefaultValueOverridden = true;
                            dataBindingDetail.NodeEditRule = new NodeEditRule();
                            dataBindingDetail.NodeEditRule.DefaultValue = secd.MelsaNexSpecificDefaultValueOverrideSettings[dataBindingDetail.ID];
                        }
                        bool bNillibleOverridden = false;
                        if (secd.MelsaNexSpecificNillibleValueOverrideSettings.ContainsKey(dataBindingDetail.ID))
                        {
                            bNillibleOverridden = true;
                            if (dataBindingDetail.NodeEditRule == null)
                            {
                                dataBindingDetail.NodeEditRule = new NodeEditRule();
                            }
                            // Every text except exactly "false" counts as true, so "False" or an
                            // empty value sets Nillible to true.
                            dataBindingDetail.NodeEditRule.Nillible = (secd.MelsaNexSpecificNillibleValueOverrideSettings[dataBindingDetail.ID] == "false") ? false : true;
                        }
                        if (secd.MelsaNexSpecificUpdateOwnerOverrideSettings.ContainsKey(dataBindingDetail.ID))
                        {
                            if (dataBindingDetail.NodeEditRule == null)
                            {
                                dataBindingDetail.NodeEditRule = new NodeEditRule();
                            }
                            dataBindingDetail.NodeEditRule.bDoOwnerUpdate = secd.MelsaNexSpecificUpdateOwnerOverrideSettings[dataBindingDetail.ID] == "false" ? false : true;
                        }

                        selectPath = "NM:nodeEditRule";
                        XmlNode nerNode = node.SelectSingleNode(selectPath, secd.XmlnsManagerForSecdDoc);
                        if (nerNode != null)
                        {
                            if (dataBindingDetail.NodeEditRule == null)
                            {
                                dataBindingDetail.NodeEditRule = new NodeEditRule();
                            }

                            // Children of nodeEditRule other than the three handled names are
                            // ignored.
                            foreach (XmlNode subNode in nerNode.ChildNodes)
                            {
                                switch (subNode.Name)
                                {
                                    case "requiredNodes":
                                        selectPath = "NM:dataBinding";
                                        System.Xml.XmlNodeList lstRequiredNodes = subNode.SelectNodes(selectPath, secd.XmlnsManagerForSecdDoc);
                                        // RequiredNodes is only assigned when at least one
                                        // dataBinding is listed, so an empty requiredNodes element
                                        // leaves it null.
                                        if (lstRequiredNodes.Count >= 1)
                                        {
                                            dataBindingDetail.NodeEditRule.RequiredNodes = new List<string>();
                                            foreach (XmlNode reqNode in lstRequiredNodes)
                                            {
                                                dataBindingDetail.NodeEditRule.RequiredNodes.Add(reqNode.InnerText.Trim());
                                            }
                                        }
                                        break;
                                    case "defaultValue":
                                        if (bDefaultValueOverridden == false)
                                        {
                                            dataBindingDetail.NodeEditRule.DefaultValue = subNode.InnerText.Trim();
                                        }
                                        break;
                                    case "nillible":
                                        if (bNillibleOverridden == false)
                                        {
                                            dataBindingDetail.NodeEditRule.Nillible = subNode.InnerText.Trim() == "false" ? false : true;
                                        }
                                        break;
                                }
                            }
                        }
                        // Default values are resolved before registration, so each registered
                        // binding already carries its substituted default.
                        ProcessDefaultValueOfDataBindingDetail(dataBindingDetail, secd);
                        // The id attribute is the key that SecdLabel, SecdGroupBox and
                        // ParentBindingID lookups use to find this binding.
                        secd.DataBindingDetails.Add(dataBindingDetail.ID, dataBindingDetail);
                        break;

                    case "#comment":
                        break;
                }
            }
        }

        /// <summary>
        /// Two substitutions, in order. First, a value wrapped in braces is looked up by its inner
        /// text in the string resources, e.g. "{title}" becomes the resource stored under "title";
        /// tokens such as "{uuid}" pass through unchanged when no resource has that key, and
        /// DataBindingDetail.DefaultValue expands them later. Then, for enumeration bindings, a
        /// default equal to an enumeration key is replaced by that key's value.
        /// </summary>
        private void ProcessDefaultValueOfDataBindingDetail(DataBindingDetail dataBindingDetail, Secd secd)
        {
            if (dataBindingDetail.NodeEditRule == null || string.IsNullOrEmpty(dataBindingDetail.NodeEditRule.DefaultValue))
                return;

            string defaultValue = dataBindingDetail.NodeEditRule.DefaultValue;

            //Check if this is actually a stringId. If so, replace it with its string value.
            if (defaultValue.IndexOf("{") == 0 && defaultValue.LastIndexOf("}") == (defaultValue.Length - 1))
            {
                defaultValue = defaultValue.Substring(1, defaultValue.Length - 2);
                if (secd.StringResources.ContainsKey(defaultValue))
                {
                    dataBindingDetail.NodeEditRule.DefaultValue = secd.StringResources[defaultValue];
                }
            }

            // Compares against the already substituted default, so a string resource can supply
            // the enumeration key.
            if (dataBindingDetail.DataType == DataType.Enumeration && dataBindingDetail.Enumeration != null)
            {
                if (dataBindingDetail.Enumeration.Enumerations.Count >= 1)
                {
                    foreach (KeyValuePair<string, string> enumeration in dataBindingDetail.Enumeration.Enumerations)
                    {
                        if (enumeration.Key == dataBindingDetail.NodeEditRule.DefaultValue)
                        {
                            dataBindingDetail.NodeEditRule.DefaultValue = enumeration.Value;
                            break;
                        }
                    }
                }
            }
        }
    }
}
