/*
 * Holds one data binding read from the Secd document: its XPaths, data type, obligation,
 * enumeration, parent links and an optional node edit rule. DefaultValue turns the rule's default
 * text into the value to write, and expands the uuid and current-date tokens anew on every read.
 * GetDummyParentDataBindingDetail derives a node-typed binding that points at the parent element
 * of this binding's XPaths. It uses either a level count or another binding looked up in the Secd
 * it is given.
 */
using System;
using System.Text;
using System.Collections.Generic;

namespace GenericEditorSchemaProvider
{
    public class DataBindingDetail
    {
        public string ID = string.Empty;
        /// <summary>
        /// Left at its enum default when the datatype attribute is not one of the known names;
        /// DefaultValue only yields values for Numeric, String, Enumeration and Date.
        /// </summary>
        public DataType DataType;
        public NodeEditRule NodeEditRule
        {
            get;
            set;
        }
        /// <summary>
        /// Recomputed on every get, so the uuid tokens give a new Guid each time it is read; a
        /// binding with no NodeEditRule, or of any other data type such as Node, gives an empty
        /// string.
        /// </summary>
        public string DefaultValue
        {
            get
            {
                if (NodeEditRule == null)
                    return string.Empty;

                string dataBindingDefaultValue = string.Empty;
                switch (DataType)
                {
                    case DataType.Numeric:
                    case DataType.String:
                    case DataType.Enumeration:
                        if (this.NodeEditRule.DefaultValue == "{uuidwithprefix}")
                        {
                            // Replaces the Guid's first character with an underscore, e.g.
                            // "3f25..." becomes "_f25...".
                            StringBuilder sb = new StringBuilder(Guid.NewGuid().ToString());
                            sb.Remove(0, 1);
                            sb.Insert(0, "_");
                            dataBindingDefaultValue = sb.ToString();
                        }
                        else if (this.NodeEditRule.DefaultValue == "{uuid}")
                        {
                            dataBindingDefaultValue = Guid.NewGuid().ToString();
                        }
                        else
                        {
                            dataBindingDefaultValue = this.NodeEditRule.DefaultValue;
                        }
                        break;
                    case DataType.Date:
                        dataBindingDefaultValue = this.NodeEditRule.DefaultValue;
                        // Both now tokens give only today's date in invariant yyyy-MM-dd; no time
                        // part is kept.
                        if (dataBindingDefaultValue == "{datetime:now}" || dataBindingDefaultValue == "{date:now}")
                        {
                            DateTime dt = DateTime.Now;
                            dataBindingDefaultValue = dt.ToString("yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture);
                        }
                        else
                        {
                            // Any other text is reformatted as yyyy-MM-dd if Convert.ToDateTime
                            // can parse it; when it cannot, the rule's text is returned unchanged.
                            try
                            {
                                dataBindingDefaultValue = Convert.ToDateTime(dataBindingDefaultValue).ToString("yyyy-MM-dd");
                            }
                            catch
                            {

                            }                            
                        }
                        break;
                }
                return dataBindingDefaultValue;
            }
        }
        public string Multiplicity;
        public Obligation Obligation;
        public List<XPathDefinition> XPathList = new List<XPathDefinition>();
        public EnumerationDetail Enumeration;
        public string ParentBindingID = string.Empty;
        /// <summary>
        /// -1 means no level is set; any other value makes GetDummyParentDataBindingDetail climb
        /// the XPaths by ParentAtLevel + 2 levels.
        /// </summary>
        public int ParentAtLevel = -1;

        /// <summary>
        /// ParentAtLevel is checked before ParentBindingID, so a level wins when both are set; with
        /// neither, this instance itself is returned rather than a copy. Each new XPathDefinition
        /// keeps Index -1.
        /// </summary>
        public DataBindingDetail GetDummyParentDataBindingDetail(Secd secdParent)
        {
            DataBindingDetail parentdataBindingDetail = null;
            if (ParentAtLevel != -1)
            {
                parentdataBindingDetail = ShallowCloneClass.ShallowCloneObject<DataBindingDetail>(this);
                // A fresh list, so the XPaths added below never land in this binding's own list.
                parentdataBindingDetail.XPathList = new List<XPathDefinition>();
                XPathDefinition xpd = null;

                foreach (XPathDefinition xPathDefinition in this.XPathList)
                {
                    xpd = new XPathDefinition();
                    // The level passed on is two above the stored value, e.g. ParentAtLevel 0 asks
                    // GetParentXPathAtLevel for level 2.
                    xpd.XPath = XmlUtility.GetParentXPathAtLevel(xPathDefinition.XPath, ParentAtLevel + 2);
                    parentdataBindingDetail.XPathList.Add(xpd);
                }
                // Cleared so the clone is not treated as needing its own level-based parent.
                parentdataBindingDetail.ParentAtLevel = -1;
            }
            else if (!string.IsNullOrEmpty(ParentBindingID))
            {
                DataBindingDetail secondLevelParentdataBindingDetail = secdParent.DataBindingDetails[this.ParentBindingID];
                parentdataBindingDetail = ShallowCloneClass.ShallowCloneObject<DataBindingDetail>(secondLevelParentdataBindingDetail);
                parentdataBindingDetail.XPathList = new List<XPathDefinition>();
                foreach (XPathDefinition xPathDefinition in this.XPathList)
                {
                    string indXPath = secondLevelParentdataBindingDetail.XPathList[0].IndexedXPath;
                    // Expects each XPath to begin with the parent binding's first indexed XPath
                    // plus one separator. E.g. parent "a/b" with Index 2 gives "a/b[2]", so the
                    // child "a/b[2]/c/d" keeps "c/d" from position 7. The root node that
                    // XmlUtility.GetRootNode takes from it is then appended to the unindexed
                    // "a/b".
                    indXPath = xPathDefinition.XPath.Substring(secondLevelParentdataBindingDetail.XPathList[0].IndexedXPath.Length + 1);
                    indXPath = secondLevelParentdataBindingDetail.XPathList[0].XPath + "/" + XmlUtility.GetRootNode(indXPath);
                    XPathDefinition xpd = new XPathDefinition();
                    xpd.XPath = indXPath;
                    parentdataBindingDetail.XPathList.Add(xpd);
                }
            }
            else
            {
                return this;
            }

            //Since it is a dummy make certain changes
            parentdataBindingDetail.ID = "";
            parentdataBindingDetail.DataType = DataType.Node;
            parentdataBindingDetail.NodeEditRule = null;     //Node edit rule will be gotten from actual binding at runtime

            return parentdataBindingDetail;
        }
    }
}
