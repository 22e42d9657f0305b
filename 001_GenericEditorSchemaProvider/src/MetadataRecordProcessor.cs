/*
 * Keeps an XML metadata record in step with a set of field bindings (Secd), each of which gives
 * one or more alternative XPaths, a default value, and optional rules and enumeration data. Fields
 * are looked up through their XPaths, and missing ones are created with their whole ancestor
 * chain, default text or attribute values, and enumeration reference attributes. New nodes are
 * placed by the order of secd.OrderedDataBinding: a "previous XPath" is threaded from field to
 * field so each new node goes after the last existing node of the nearest earlier field under the
 * same parent. Before saving, required-node rules are applied, then default values, then empty
 * non-nillable fields are pruned and missing namespace declarations are added to the root. Most
 * public entry points catch and discard exceptions, so a failure part way leaves whatever was
 * already changed in the document.
 */
using System;
using System.Windows;
using System.Collections.Generic;
using System.Xml;
using System.ComponentModel;
using System.Windows.Controls;

namespace GenericEditorSchemaProvider
{
    /// <summary>
    /// Holds no state: every method is static and works only on the document, namespace manager and
    /// bindings passed in.
    /// </summary>
    internal class MetadataRecordProcessor
    {
        #region Public Operations

        /// <summary>
        /// Walks the fields in binding order and creates each one that is missing, so new nodes
        /// come out in the order the bindings prescribe.
        /// </summary>
        public static void CreateMissingNodes(XmlDocument dataDoc, XmlNamespaceManager xmlnsManagerForDataDoc, Secd secd)
        {
            try
            {
                // Starting from the root's own path makes the previous XPath an ancestor of the
                // first field, which the sibling search treats as undeterminable, so the first
                // created node goes in front of the root's children.
                string strPreviousXPath = "/" + dataDoc.DocumentElement.Name;

                foreach (DataBindingDetail dataBindingDetailOfFieldNode in secd.OrderedDataBinding)
                {
                    GetFieldNodeFromTheRecord(dataDoc, xmlnsManagerForDataDoc, dataBindingDetailOfFieldNode, true, ref strPreviousXPath);
                }
            }
            catch { }
        }

        /// <summary>
        /// Returns the first node matched by any of the field's XPaths, tried in list order, and
        /// creates the node from the first XPath only when none matches and creation is asked for;
        /// returns null when nothing is found or created.
        /// </summary>
        public static XmlNode GetFieldNodeFromTheRecord(XmlDocument dataDoc, XmlNamespaceManager xmlnsManagerForDataDoc, DataBindingDetail dataBindingDetailOfFieldNode, bool bCreateIfNotAlreadyExist, ref string strPreviousXPath)
        {
            XmlNode xmlNodeToBeReturned = null;
            try
            {
                foreach (XPathDefinition xpathDefinition in dataBindingDetailOfFieldNode.XPathList)
                {
                    // Each alternative is only looked up here (create flag false), so no
                    // alternative is created just because an earlier one is missing.
                    xmlNodeToBeReturned = GetFieldNodeFromTheRecord(dataDoc, xmlnsManagerForDataDoc, xpathDefinition.XPath, dataBindingDetailOfFieldNode, false, strPreviousXPath);
                    if (xmlNodeToBeReturned != null)
                    {
                        // The matched XPath becomes the previous XPath for the next field, so the
                        // next created node is positioned after this one.
                        strPreviousXPath = xpathDefinition.XPath;
                        break;
                    }
                }

                // Creation always uses the first XPath of the list, whichever alternatives exist.
                if (xmlNodeToBeReturned == null & bCreateIfNotAlreadyExist)
                {
                    xmlNodeToBeReturned = GetFieldNodeFromTheRecord(dataDoc, xmlnsManagerForDataDoc, dataBindingDetailOfFieldNode.XPathList[0].XPath, dataBindingDetailOfFieldNode, true, strPreviousXPath);
                    if (xmlNodeToBeReturned != null)
                        strPreviousXPath = dataBindingDetailOfFieldNode.XPathList[0].XPath;
                }
            }
            catch { }

            return xmlNodeToBeReturned;
        }


        /// <summary>
        /// Looks up one XPath relative to the document element and, when asked, builds it: an
        /// attribute is added to its element if that element exists; otherwise the missing element
        /// is created after its parent is ensured recursively.
        /// </summary>
        private static XmlNode GetFieldNodeFromTheRecord(XmlDocument dataDoc, XmlNamespaceManager xmlnsManagerForDataDoc, string strXPath, DataBindingDetail dataBindingDetailOfFieldNode, bool bCreateIfNotAlreadyExist, string strPreviousXPath)
        {
            XmlNode xmlNodeToBeReturned = dataDoc.DocumentElement.SelectSingleNode(strXPath, xmlnsManagerForDataDoc);

            if (!bCreateIfNotAlreadyExist)
                return xmlNodeToBeReturned;

            // The recursive call for a parent passes a null binding, so ancestors made on the way
            // get no default text and no enumeration attributes.
            string strDefaultValue = dataBindingDetailOfFieldNode != null ? dataBindingDetailOfFieldNode.DefaultValue : string.Empty;

            // When the attribute is missing but its owner element exists, only the attribute is
            // added, carrying the field's default value.
            if (xmlNodeToBeReturned == null && XmlUtility.IsXPathPointToAnAttribute(strXPath))
            {
                xmlNodeToBeReturned = dataDoc.DocumentElement.SelectSingleNode(XmlUtility.RemoveAttributeFromXPath(strXPath), xmlnsManagerForDataDoc);
                if (xmlNodeToBeReturned != null)
                {
                    string strPrefix = XmlUtility.GetPrefixOfAttributeFromXPath(strXPath);
                    if (!string.IsNullOrEmpty(strPrefix))
                    {
                        ((XmlElement)xmlNodeToBeReturned).SetAttribute(XmlUtility.GetAttributeNameWithoutPrefixFromXPath(strXPath), xmlnsManagerForDataDoc.LookupNamespace(strPrefix), strDefaultValue);
                    }
                    else
                    {
                        ((XmlElement)xmlNodeToBeReturned).SetAttribute(XmlUtility.GetAttributeFromXPath(strXPath), strDefaultValue);
                    }
                    // In this branch the returned node is the owner element, not the new
                    // attribute, so the element-creation step below is skipped.
                    SetEnumerationReferenceIfApplicable(xmlNodeToBeReturned, dataBindingDetailOfFieldNode);
                }
            }

            if (xmlNodeToBeReturned == null)
            {
                string strParentXPath = XmlUtility.GetParentXPath(strXPath);
                // Reaching a path with no parent ends the recursion; the document itself then
                // serves as the parent for the top element.
                if (string.IsNullOrEmpty(strParentXPath))
                    return dataDoc;

                // Ensures every ancestor exists first, so for a/b/c with only a present, b is
                // created before c and becomes c's parent.
                XmlNode xmlNodeParent = GetFieldNodeFromTheRecord(dataDoc, xmlnsManagerForDataDoc, strParentXPath, null, true, strPreviousXPath);

                string strAttribute = string.Empty;
                string strAttributeDefaultValue = string.Empty;

                // For an attribute path the default value goes to the attribute, and the new
                // element is left without text.
                if (XmlUtility.IsXPathPointToAnAttribute(strXPath))
                {
                    strAttribute = XmlUtility.GetAttributeFromXPath(strXPath);
                    strAttributeDefaultValue = strDefaultValue;
                    strDefaultValue = string.Empty;
                }

                xmlNodeToBeReturned = CreateAMetadataField(dataDoc, xmlnsManagerForDataDoc, XmlUtility.GetNodeNameFromXPath(strXPath), strAttribute, strDefaultValue, strAttributeDefaultValue);
                SetEnumerationReferenceIfApplicable(xmlNodeToBeReturned, dataBindingDetailOfFieldNode);

                // The position is chosen before insertion so the new node lands after the last
                // node of the previous field under the same parent, or first when none is found.
                XmlNode xmlNodePreviousSibling = GetPreviousSiblingOfNewChild(strXPath, xmlNodeParent, strPreviousXPath, xmlnsManagerForDataDoc);

                InsertXMLNodeAtRequiredOrder(xmlNodeToBeReturned, xmlNodeParent, xmlNodePreviousSibling);
            }

            return xmlNodeToBeReturned;
        }


        /// <summary>
        /// For elements only: writes the enumeration's reference into the attribute named by
        /// referenceListAttrName, then copies the value of the first attribute, among the field's
        /// attribute XPaths, that exists on the element into the element's text.
        /// </summary>
        private static void SetEnumerationReferenceIfApplicable(XmlNode xmlNode, DataBindingDetail dataBindingDetail)
        {
            if (xmlNode == null)
                return;

            if (xmlNode.NodeType != XmlNodeType.Element || dataBindingDetail == null || dataBindingDetail.Enumeration == null || string.IsNullOrEmpty(dataBindingDetail.Enumeration.referenceListAttrName) )
                return;

            ((XmlElement)xmlNode).SetAttribute(dataBindingDetail.Enumeration.referenceListAttrName, dataBindingDetail.Enumeration.reference);

            // Only the first attribute found is copied; the loop returns right after it.
            foreach (XPathDefinition xpathDefinition in dataBindingDetail.XPathList)
            {
                if (XmlUtility.IsXPathPointToAnAttribute(xpathDefinition.XPath))
                {
                    XmlAttribute xmlAttribute = xmlNode.Attributes[XmlUtility.GetAttributeFromXPath(xpathDefinition.XPath)];
                    if (xmlAttribute != null)
                    {
                        xmlNode.InnerText = xmlAttribute.InnerText;
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Builds a detached element for one XPath step, optionally with one attribute and its
        /// value, and sets the element text; the caller must insert it.
        /// </summary>
        private static XmlElement CreateAMetadataField(XmlDocument dataDoc, XmlNamespaceManager xmlnsManagerForDataDoc, string strFieldName, string strAttribute = "", string strNodeDefaultValue = "", string strAttributeDefaultValue = "")
        {
            string strNSPrefix = string.Empty;
            string strLocalName = string.Empty;
            XmlUtility.GetPrefixAndNameOfAnXmlNode(strFieldName, ref strNSPrefix, ref strLocalName);

            // Drops a trailing position predicate, so "Theme[3]" yields an element named "Theme".
            if (strLocalName.Contains("["))
                strLocalName = strLocalName.Substring(0, strLocalName.LastIndexOf("["));

            // A prefixed name is created in the namespace that the manager maps the prefix to; an
            // unprefixed name is created with no namespace.
            XmlElement xmlElementNewNode = strNSPrefix.Length >= 1 ? dataDoc.CreateElement(strNSPrefix, strLocalName, xmlnsManagerForDataDoc.LookupNamespace(strNSPrefix)) : dataDoc.CreateElement(strLocalName);

            if (!string.IsNullOrEmpty(strAttribute))
            {
                string strPrefix = XmlUtility.GetPrefixOfAttributeFromXPath(strAttribute);
                if (!string.IsNullOrEmpty(strPrefix))
                {
                    xmlElementNewNode.SetAttribute(XmlUtility.GetAttributeNameWithoutPrefixFromXPath(strAttribute), xmlnsManagerForDataDoc.LookupNamespace(strPrefix), strAttributeDefaultValue);
                }
                else
                {
                    xmlElementNewNode.SetAttribute(strAttribute, strAttributeDefaultValue);
                }
            }

            // Setting InnerText adds a text node even for an empty value.
            xmlElementNewNode.InnerText = strNodeDefaultValue;

            return xmlElementNewNode;
        }
        
        /// <summary>
        /// Finds the node after which a new child belongs, first by looking at same-named repeated
        /// siblings, otherwise by the previous field's XPath.
        /// </summary>
        private static XmlNode GetPreviousSiblingOfNewChild(string strXPathOfChildBeingInserted, XmlNode xmlNodeParent, string strPreviousXPath, XmlNamespaceManager xmlnsManagerForDataDoc)
        {
            // A parent with no children gives null, so the child is simply placed first.
            if (xmlNodeParent.ChildNodes.Count == 0)
                return null;

            XmlNodeList xmlNodeListSiblings = null; 
            string strChildNodeToInsert = XmlUtility.GetNodeNameFromXPath(strXPathOfChildBeingInserted);
            //If candidate is a reapaeted sibling; e.g Theme[3]
            if (strChildNodeToInsert.Contains("["))
            {
                int iArrayIndex = strChildNodeToInsert.LastIndexOf("[");
                // The whole number inside the brackets is read, so "Theme[12]" yields 12; a
                // non-number there throws FormatException.
                int iSiblingPosition = XmlUtility.GetIndexFromNode(strChildNodeToInsert);
                strChildNodeToInsert = strChildNodeToInsert.Substring(0, iArrayIndex);
                xmlNodeListSiblings = xmlNodeParent.SelectNodes(strChildNodeToInsert, xmlnsManagerForDataDoc);
                if (xmlNodeListSiblings != null && xmlNodeListSiblings.Count > 0)
                {
                    // With two existing Theme siblings and "Theme[3]" to insert, 3 is not below
                    // the count of 2, so index 1, the last Theme, is returned and the new node
                    // becomes the third Theme.
                    int iSiblingIndex = iSiblingPosition < xmlNodeListSiblings.Count ? iSiblingPosition - 1 : xmlNodeListSiblings.Count - 1;
                    return xmlNodeListSiblings[iSiblingIndex];
                }
            }

            // Without same-named siblings the parent's full XPath is used as the ancestor to
            // compare against.
            bool bIndeterminable = false;
            return GetPreviousSiblingOfNewChild(strXPathOfChildBeingInserted, xmlNodeParent, XmlUtility.GetFullXPathOfTheNode(xmlNodeParent), strPreviousXPath, xmlnsManagerForDataDoc, ref bIndeterminable);
        }

        /// <summary>
        /// Derives the previous sibling from the previous field's XPath: takes the step of that
        /// path directly under the common ancestor, and returns the last child of the parent with
        /// that name.
        /// </summary>
        private static XmlNode GetPreviousSiblingOfNewChild(string strXPathOfChildBeingInserted, XmlNode xmlNodeParent, string strAncestorXPath, string strPreviousXPath, XmlNamespaceManager xmlnsManagerForDataDoc, ref bool bIndeterminable)
        {
            bIndeterminable = false;
            // Sets the flag whenever the previous path gives no usable position, so callers can
            // stop searching instead of trying earlier fields.
            string strCommonAncestor = XmlUtility.GetCommonAncestor(strPreviousXPath, strXPathOfChildBeingInserted );
            // When the previous path is itself the ancestor of the new child, for example the root
            // path, there is no earlier sibling to follow.
            if (strPreviousXPath == strCommonAncestor)
            {
                bIndeterminable = true;
                return null;
            }

            if (strAncestorXPath != strCommonAncestor && strAncestorXPath != XmlUtility.GetFlatXPath(strCommonAncestor))
            {
                //mapping has provided dupplicate xpaths
                bIndeterminable = true;
                return null;
            }
            
            // For example, previous "/Record/Author/Name" against ancestor "/Record" leaves
            // "Author/Name", whose first step "Author" is the sibling name searched for.
            strPreviousXPath = strPreviousXPath.Substring(strCommonAncestor.Length + 1);
            strPreviousXPath = XmlUtility.GetRootNode(strPreviousXPath);
            if (strPreviousXPath.Contains("["))
                strPreviousXPath = strPreviousXPath.Substring(0, strPreviousXPath.LastIndexOf("["));

            XmlNodeList xmlNodeListSiblings = xmlNodeParent.SelectNodes(strPreviousXPath, xmlnsManagerForDataDoc);
            // The last match is used so the new node follows every existing repeat of that
            // sibling.
            if (xmlNodeListSiblings != null && xmlNodeListSiblings.Count > 0)
                return xmlNodeListSiblings[xmlNodeListSiblings.Count - 1];

            return null;
        }

        /// <summary>
        /// With no previous sibling the child goes before the first child; when the parent has no
        /// children that inserts it as the only child.
        /// </summary>
        private static void InsertXMLNodeAtRequiredOrder(XmlNode xmlNodeChild, XmlNode xmlNodeParent, XmlNode xmlNodePreviousSibling)
        {
            if (xmlNodePreviousSibling != null)
            {
                xmlNodeParent.InsertAfter(xmlNodeChild, xmlNodePreviousSibling);
            }
            else
                xmlNodeParent.InsertBefore(xmlNodeChild, xmlNodeParent.FirstChild);
        }

        //This function identifies the XmlNode right before which the new child node should be inserted in order to create an order sequence of the children of the parent,
        //as prescribed to Data Bining details
        private static XmlNode GetPreviousSiblingOfNewChild(string strXPathOfChildBeingInserted, DataBindingDetail dataBindingDetailOfChildBeingInserted, DataBindingDetail dataBindingDetailOfFirstSubChild, XmlNode xmlNodeParent, XmlNamespaceManager xmlnsManagerForDataDoc, Secd secd)
        {
            // The child's own binding is searched in the ordered list first, then its first
            // sub-child's; if neither is there, the child has no determinable position and goes
            // first.
            if (xmlNodeParent.ChildNodes.Count == 0)
                return null;

            string strAncestorXPath = XmlUtility.GetFullXPathOfTheNode(xmlNodeParent);//ancestor XPath must be a flat relative xpath starting with a backslash
            int iIndexInOrder = secd.OrderedDataBinding.IndexOf(dataBindingDetailOfChildBeingInserted);
            if( dataBindingDetailOfFirstSubChild != null && iIndexInOrder == -1 )
                iIndexInOrder = secd.OrderedDataBinding.IndexOf(dataBindingDetailOfFirstSubChild);
            if (iIndexInOrder == -1)
                return null;

            bool bIndeterminable = false;
            XmlNode xmlNodePreviousSibling = null;
            DataBindingDetail dataBindingDetail;
            // Walks backwards through earlier fields, trying every XPath of each, until one yields
            // a sibling under this parent or reports an undeterminable position.
            while (iIndexInOrder > 0)
            {
                dataBindingDetail = secd.OrderedDataBinding[--iIndexInOrder];
                foreach (XPathDefinition xpathDefinition in dataBindingDetail.XPathList)
                {
                    xmlNodePreviousSibling = GetPreviousSiblingOfNewChild(strXPathOfChildBeingInserted, xmlNodeParent, strAncestorXPath, xpathDefinition.XPath, xmlnsManagerForDataDoc, ref bIndeterminable);

                    // The non-short-circuit "|" evaluates both sides; a found node or the flag
                    // alone ends the search.
                    if (xmlNodePreviousSibling != null | bIndeterminable)
                        return xmlNodePreviousSibling;
                }
            }

            return xmlNodePreviousSibling;
        }

        /// <summary>
        /// Creates one new repeated entry under the given parent, places it by binding order unless
        /// a previous sibling is given, and fills in every child field under it; returns the new
        /// element, or null if a failure happens before it is created.
        /// </summary>
        public static XmlNode CreateXMLHierarchy(XmlDocument dataDoc, XmlNamespaceManager xmlnsManagerForDataDoc, Secd secd, XmlNode xmlNodeParent, DataBindingDetail parentDataBindingDetail, XmlNode xmlNodePreviousSibling, List<DataBindingDetail> dataBindingDetailsOfAllChildren, int iIndexOfCurrentItem, string strValue = "")
        {
            XmlElement xmlXmlNodeChild = null;
            try
            {
                string strNewNodeRelativeXPath = string.Empty;

                //XPath of first child
                string strParentXPath = parentDataBindingDetail.XPathList[0].XPath;
                // Prefers the first of the parent's XPaths that already matches in the document,
                // falling back to its first XPath; the child XPaths below must begin with this
                // path plus a slash.
                foreach (XPathDefinition xpathDefinition in parentDataBindingDetail.XPathList)
                {
                    if (dataDoc.SelectSingleNode( xpathDefinition.XPath, xmlnsManagerForDataDoc) != null )
                    {
                        strParentXPath = xpathDefinition.XPath;
                        break;
                    }
                }

                //XPath of first subchild, relative to first child
                strNewNodeRelativeXPath = dataBindingDetailsOfAllChildren[0].XPathList[0].XPath.Substring(XmlUtility.GetParentXPath(strParentXPath).Length + 1);
                
                // The entry element is named by the first step of the first child's path after the
                // parent-of-parent path; if that path is /R/T and the child is /R/T/E/N, the
                // remainder is "E/N" and an "E" element is created.
                xmlXmlNodeChild = CreateAMetadataField(dataDoc, xmlnsManagerForDataDoc, XmlUtility.GetRootNode(strNewNodeRelativeXPath));

                // A supplied previous sibling takes precedence; otherwise the position comes from
                // the ordered bindings.
                if( xmlNodePreviousSibling == null )
                    xmlNodePreviousSibling = GetPreviousSiblingOfNewChild(strParentXPath, parentDataBindingDetail, dataBindingDetailsOfAllChildren[0], xmlNodeParent, xmlnsManagerForDataDoc, secd);
                InsertXMLNodeAtRequiredOrder(xmlXmlNodeChild, xmlNodeParent, xmlNodePreviousSibling);

                foreach (DataBindingDetail dataBindingDetailChild in dataBindingDetailsOfAllChildren)
                {
                    // Each child path is cut to the part under the parent path, so /R/T/E/N with
                    // parent /R/T/E becomes "N", built inside the new entry.
                    strNewNodeRelativeXPath = dataBindingDetailChild.XPathList[0].XPath.Substring(strParentXPath.Length + 1);
                    CreateXMLHierarchy(dataDoc, xmlnsManagerForDataDoc, secd, xmlXmlNodeChild, strNewNodeRelativeXPath, dataBindingDetailChild, iIndexOfCurrentItem, strValue);
                }
            }
            catch { }

            return xmlXmlNodeChild;
        }

        /// <summary>
        /// Builds one relative path below a parent, one step per call, and returns the first-level
        /// node it created or found; values are written only into a newly created leaf, so existing
        /// text is kept.
        /// </summary>
        private static XmlNode CreateXMLHierarchy(XmlDocument dataDoc, XmlNamespaceManager xmlnsManagerForDataDoc, Secd secd, XmlNode xmlNodeParent, string strRelativePathOfChild, DataBindingDetail dataBindingDetailOfChild, int iIndexOfCurrentItem, string strValue, bool bRequiredNode = false)
        {
            string strRootNode = XmlUtility.GetRootNode(strRelativePathOfChild);
            string strNSPrefix = string.Empty;
            //Is the child an attribute that does not exist yet
            if (XmlUtility.IsXPathPointToAnAttribute(strRootNode) && xmlNodeParent.Attributes[XmlUtility.GetAttributeFromXPath(strRootNode)] == null)
            {
                // A missing attribute as the first step is added to the parent itself with the
                // given value, or the field default when the value is empty, and the parent is
                // returned.
                string strPrefix = XmlUtility.GetPrefixOfAttributeFromXPath(strRootNode);
                if (!string.IsNullOrEmpty(strPrefix))
                {
                    ((XmlElement)xmlNodeParent).SetAttribute(XmlUtility.GetAttributeNameWithoutPrefixFromXPath(strRootNode), xmlnsManagerForDataDoc.LookupNamespace(strPrefix), !string.IsNullOrEmpty(strValue) ? strValue : dataBindingDetailOfChild.DefaultValue);
                }
                else
                {
                    ((XmlElement)xmlNodeParent).SetAttribute(XmlUtility.GetAttributeFromXPath(strRootNode), !string.IsNullOrEmpty(strValue) ? strValue : dataBindingDetailOfChild.DefaultValue);
                }
                SetEnumerationReferenceIfApplicable(xmlNodeParent, dataBindingDetailOfChild);
                return xmlNodeParent;
            }

            XmlNode xmlNodeNewChild = xmlNodeParent.SelectSingleNode(strRootNode, xmlnsManagerForDataDoc);
            // When both the first step and the full relative path already exist, nothing is built;
            // if only the first step exists, building continues inside it, for example creating
            // Email in an existing Contact.
            if (xmlNodeNewChild != null && xmlNodeParent.SelectSingleNode(strRelativePathOfChild, xmlnsManagerForDataDoc) != null)//Check its already exist somewhere above
                return xmlNodeNewChild;

            // Stays true when the first step already existed, which later keeps an existing leaf's
            // text from being overwritten.
            bool bCheckAgainstXPath = true;
            if (xmlNodeNewChild == null)
            {
                bCheckAgainstXPath = false;
                string strLocalName = string.Empty;
                XmlUtility.GetPrefixAndNameOfAnXmlNode(strRootNode, ref strNSPrefix, ref strLocalName);
                xmlNodeNewChild = strNSPrefix.Length >= 1 ? dataDoc.CreateElement(strNSPrefix, strLocalName, xmlnsManagerForDataDoc.LookupNamespace(strNSPrefix)) : dataDoc.CreateElement(strLocalName);

                // Ordinary creation appends at the end; required nodes are placed by binding order
                // and appended only when no previous sibling is found.
                if (!bRequiredNode)
                    xmlNodeParent.AppendChild(xmlNodeNewChild);
                else
                {
                    XmlNode xmlNodePreviousSibling = GetPreviousSiblingOfNewChild(dataBindingDetailOfChild.XPathList[0].XPath, dataBindingDetailOfChild, null, xmlNodeParent, xmlnsManagerForDataDoc, secd);
                    if (xmlNodePreviousSibling != null)
                        InsertXMLNodeAtRequiredOrder(xmlNodeNewChild, xmlNodeParent, xmlNodePreviousSibling);
                    else
                        xmlNodeParent.AppendChild(xmlNodeNewChild);
                }
            }

            strRelativePathOfChild = XmlUtility.RemoveRootNode(strRelativePathOfChild);

            // The recursive call omits the required flag, so only the first level is ordered and
            // deeper new nodes are appended inside it.
            if (!string.IsNullOrEmpty(strRelativePathOfChild))
                CreateXMLHierarchy(dataDoc, xmlnsManagerForDataDoc, secd, xmlNodeNewChild, strRelativePathOfChild, dataBindingDetailOfChild, iIndexOfCurrentItem, strValue);
            else if( !bCheckAgainstXPath )
            {
                // An empty value falls back to the field's default value.
                xmlNodeNewChild.InnerText = !string.IsNullOrEmpty(strValue) ? strValue : dataBindingDetailOfChild.DefaultValue;
                SetEnumerationReferenceIfApplicable(xmlNodeNewChild, dataBindingDetailOfChild);
            }

            return xmlNodeNewChild;
        }

        /// <summary>
        /// Fills in the child fields missing from an existing entry element, using the same path
        /// cutting as the creation of a new entry.
        /// </summary>
        public static void EnsureCompleteXMLHierarchyExistsForAnEntry(XmlDocument dataDoc, XmlNamespaceManager xmlnsManagerForDataDoc, Secd secd, XmlNode xmlNodeParent, DataBindingDetail parentDataBindingDetail, XmlNode xmlXmlNodeChild, List<DataBindingDetail> dataBindingDetailsOfAllChildren, int iIndexOfCurrentItem, string strValue = "")
        {
            try
            {
                string strParentXPath = parentDataBindingDetail.XPathList[0].XPath;
                foreach (XPathDefinition xpathDefinition in parentDataBindingDetail.XPathList)
                {
                    if (dataDoc.SelectSingleNode( xpathDefinition.XPath, xmlnsManagerForDataDoc) != null )
                    {
                        strParentXPath = xpathDefinition.XPath;
                        break;
                    }
                }

                string strNewNodeRelativeXPath = string.Empty;
                foreach (DataBindingDetail dataBindingDetailChild in dataBindingDetailsOfAllChildren)
                {
                    // Each child's first XPath must start with the chosen parent path and a slash,
                    // since that many leading characters are cut off.
                    strNewNodeRelativeXPath = dataBindingDetailChild.XPathList[0].XPath.Substring(strParentXPath.Length + 1);
                    CreateXMLHierarchy(dataDoc, xmlnsManagerForDataDoc, secd, xmlXmlNodeChild, strNewNodeRelativeXPath, dataBindingDetailChild, iIndexOfCurrentItem, strValue);
                }
            }
            catch { }
        }

        #endregion Public Operations

        #region Pre-Save Operations

        /// <summary>
        /// Prepares the record for saving in three passes whose order matters: required nodes and
        /// defaults, then pruning of empty fields, then namespace declarations.
        /// </summary>
        public static void ExecutePreSaveOperations(XmlDocument dataDoc, XmlNamespaceManager xmlnsManagerForDataDoc, Secd secd)
        {
            try
            {
                // A required node created empty here can still be removed by the later pruning
                // pass unless its own field is of type Node or nillable.
                foreach (DataBindingDetail dataBindingDetail in secd.DataBindingDetails.Values)
                {
                    ApplyRequiredNodeRuleIfApplicable(dataDoc, xmlnsManagerForDataDoc, secd, dataBindingDetail);
                    ApplyDefaultValueIfApplicable(dataDoc, xmlnsManagerForDataDoc, dataBindingDetail);
                }

                // Pruning runs over the ordered list, after every creation of the first loop is
                // done.
                foreach (DataBindingDetail dataBindingDetail in secd.OrderedDataBinding)
                {
                    DeleteEmptyAndNonNillibleFields(dataDoc, xmlnsManagerForDataDoc, dataBindingDetail);
                }

                XmlElement xmlNode = dataDoc.DocumentElement;
                if (xmlNode != null)
                {
                    //Insert namespaces in mapping
                    foreach (string strNamespacePrefix in secd.Namespaces.Keys)
                    {
                        // A prefix is declared on the root only when that xmlns attribute is
                        // missing or empty, so existing declarations are kept.
                        string strNamespacePrefixAttrName = "xmlns:" + strNamespacePrefix;
                        if (string.IsNullOrEmpty(XmlUtility.GetAttributeValue(xmlNode, strNamespacePrefixAttrName, "")))
                            xmlNode.SetAttribute(strNamespacePrefixAttrName, secd.Namespaces[strNamespacePrefix]);
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// For a field with required nodes: wherever the field is present, each required node is
        /// created if missing; wherever it is absent, each present required node is removed, text
        /// included. The rule is then applied again for each required field's own rules.
        /// </summary>
        private static void ApplyRequiredNodeRuleIfApplicable(XmlDocument dataDoc, XmlNamespaceManager xmlnsManagerForDataDoc, Secd secd, DataBindingDetail dataBindingDetail)
        {
            if (dataBindingDetail.NodeEditRule == null || dataBindingDetail.NodeEditRule.RequiredNodes == null || dataBindingDetail.NodeEditRule.RequiredNodes.Count <= 0)
                return;

            List<DataBindingDetail> dataBindingDetailOfRequiredNodes = new List<DataBindingDetail>();
            foreach (string strRequiredNodeKeyinSecd in dataBindingDetail.NodeEditRule.RequiredNodes)
            {
                // Each required key is looked up in the same binding set, so every key must name
                // an existing binding.
                dataBindingDetailOfRequiredNodes.Add(secd.DataBindingDetails[strRequiredNodeKeyinSecd]);
            }

            XmlNode xmlNodeRequired;
            XPathDefinition xpathDefinitionOfRequiredNode;
            string strNodeNewRelXPath;
            foreach (XPathDefinition xpathOfNodeWhileCondition in dataBindingDetail.XPathList)
            {
                foreach (DataBindingDetail dataBindingDetailOfRequiredNode in dataBindingDetailOfRequiredNodes)
                {
                    xpathDefinitionOfRequiredNode = dataBindingDetailOfRequiredNode.XPathList[0];
                    // Work happens per common ancestor; for condition /R/A/B and required /R/A/C
                    // the ancestor is /R/A, and each A is handled on its own.
                    string strAncestorXPath = XmlUtility.GetCommonAncestor(xpathOfNodeWhileCondition.XPath, xpathDefinitionOfRequiredNode.XPath);
                    
                    foreach (XmlNode xmlNodeAncestor in dataDoc.SelectNodes(strAncestorXPath, xmlnsManagerForDataDoc))
                    {
                        //Compose xpath of node while condition
                        XmlNode xmlNodeConditionNode = xmlNodeAncestor;
                        string strNodeRelXPathwhileCondition = xpathOfNodeWhileCondition.XPath;
                        // When the condition path is the ancestor itself, the ancestor node serves
                        // as the condition node.
                        if (xpathOfNodeWhileCondition.XPath != strAncestorXPath)
                        {
                            strNodeRelXPathwhileCondition = xpathOfNodeWhileCondition.XPath.Substring(strAncestorXPath.Length + 1);
                            xmlNodeConditionNode = xmlNodeAncestor.SelectSingleNode(strNodeRelXPathwhileCondition, xmlnsManagerForDataDoc);
                        }

                        //Create XML node for the required node.
                        strNodeNewRelXPath = xpathDefinitionOfRequiredNode.XPath.Substring(strAncestorXPath.Length + 1);
                        xmlNodeRequired = xmlNodeAncestor.SelectSingleNode(strNodeNewRelXPath, xmlnsManagerForDataDoc);
                        
                        //Create all required child nodes
                        if (xmlNodeConditionNode != null)
                        {
                            // Created with an empty value, so the required field's default value
                            // is used, and the first level is inserted in binding order.
                            if (xmlNodeRequired == null)
                                CreateXMLHierarchy(dataDoc, xmlnsManagerForDataDoc, secd, xmlNodeAncestor, strNodeNewRelXPath, dataBindingDetailOfRequiredNode, 0, "", true);

                            //Can apply rule recursively to chilren of the required node
                            ApplyRequiredNodeRuleIfApplicable(dataDoc, xmlnsManagerForDataDoc, secd, dataBindingDetailOfRequiredNode);
                        }
                        else if (xmlNodeRequired != null)//this is an optional item remove it
                        {
                            // Passing false removes the required branch even when it holds text.
                            DeleteXMLHierarchyTillParentHaveTwoOrMoreChildren(xmlNodeRequired, xpathDefinitionOfRequiredNode.XPath, false);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Overwrites the text of the field's first existing node with the field's default value
        /// when the field's rule carries a default; nothing is created.
        /// </summary>
        private static void ApplyDefaultValueIfApplicable(XmlDocument dataDoc, XmlNamespaceManager xmlnsManagerForDataDoc, DataBindingDetail dataBindingDetail)
        {
            if (dataBindingDetail.NodeEditRule == null || string.IsNullOrEmpty(dataBindingDetail.NodeEditRule.DefaultValue))
                return;

            XmlNode xmlNode = null;
            string strObsoletePreXPath = string.Empty;
            foreach (XPathDefinition xPathDefinition in dataBindingDetail.XPathList)
            {
                xmlNode = GetFieldNodeFromTheRecord(dataDoc, xmlnsManagerForDataDoc, dataBindingDetail, false, ref strObsoletePreXPath);
                if (xmlNode != null)
                    break;
            }

            // For an attribute node InnerText is the attribute's value, so the attribute is what
            // gets overwritten.
            if (xmlNode != null)
                xmlNode.InnerText = dataBindingDetail.DefaultValue;
        }

        /// <summary>
        /// Reorders existing nodes so they follow the binding order, moving each found field right
        /// after the previously found one.
        /// </summary>
        public static void EnforceFieldsOrdering(XmlDocument dataDoc, XmlNamespaceManager xmlnsManagerForDataDoc, Secd secd)
        {
            XmlNode xmlNode = null; 
            // Starts at the root path, so the first found field is moved to the front of its
            // parent.
            string strPreviousXPath = "/" + dataDoc.DocumentElement.Name;
            string strObsoletePreXPath = string.Empty;
            foreach (DataBindingDetail dataBindingDetail in secd.OrderedDataBinding)
            {
                xmlNode = GetFieldNodeFromTheRecord(dataDoc, xmlnsManagerForDataDoc, dataBindingDetail, false, ref strObsoletePreXPath);
                if (xmlNode != null)
                {
                    // The lookup leaves the matched XPath in the variable, and that path is
                    // ordered against the last found field's path.
                    EnforceFieldsOrdering(strObsoletePreXPath, strPreviousXPath, dataDoc, xmlnsManagerForDataDoc);
                    strPreviousXPath = strObsoletePreXPath;
                }
                // Cleared so a value from this iteration is never seen as a match in the next one.
                strObsoletePreXPath = string.Empty;
            }
        }

        /// <summary>
        /// Moves all children named by this path's step under the common ancestor so they sit
        /// together right after the children named by the previous path's step, in every matching
        /// ancestor.
        /// </summary>
        private static void EnforceFieldsOrdering(string strXPath, string strPreviousXPath, XmlDocument dataDoc, XmlNamespaceManager xmlnsManagerForDataDoc)
        {
            if (strXPath == strPreviousXPath)
                return;
            
            string strCommonAncestor = XmlUtility.GetCommonAncestor(strXPath, strPreviousXPath);
            if (!string.IsNullOrEmpty(strCommonAncestor))
            {
                XmlNodeList xmlNodeListParent = dataDoc.SelectNodes(strCommonAncestor, xmlnsManagerForDataDoc);
                if (xmlNodeListParent == null || xmlNodeListParent.Count < 1)
                    return;

                string strChildNodeNameToSort = string.Empty;
                string strPreviousChildNodeNameToSort = string.Empty;
                foreach (XmlNode xmlNodeParent in xmlNodeListParent)
                {
                    #region Inspect all possible child nodes of the node
                    
                    // The child step name is derived once and reused for every matching ancestor
                    // node.
                    if(string.IsNullOrEmpty(strChildNodeNameToSort))
                    {
                        //Extract child node xpath
                        string strChildXpath = XmlUtility.GetChildXPathFromItsAncestor(strCommonAncestor, strXPath);
                        if (string.IsNullOrEmpty(strChildXpath))
                            return;

                        //Extract the node bame from the xpath
                        strChildNodeNameToSort = XmlUtility.GetNodeNameFromXPath(strChildXpath);
                    }
   
                    // A parent with no children of this name ends the whole method, not just this
                    // parent.
                    XmlNodeList xmlNodeListToSort = xmlNodeParent.SelectNodes(strChildNodeNameToSort, xmlnsManagerForDataDoc);
                    if (xmlNodeListToSort == null || xmlNodeListToSort.Count < 1)
                        return;

                    if (strPreviousXPath == strCommonAncestor)
                    {
                        #region For a root node

                        // When the previous path is the ancestor itself, the matching children are
                        // gathered at the front of the parent, keeping their document order.
                        XmlNode xmlNodePreviousChild = null;
                        foreach (XmlNode xmlNodeChild in xmlNodeListToSort)
                        {
                            if (xmlNodePreviousChild == null || xmlNodePreviousChild.NextSibling != xmlNodeChild)
                            {
                                //relocate the node ot requred order
                                xmlNodeParent.RemoveChild(xmlNodeChild);
                                if (xmlNodePreviousChild != null)
                                    xmlNodeParent.InsertAfter(xmlNodeChild, xmlNodePreviousChild);
                                else
                                    xmlNodeParent.InsertBefore(xmlNodeChild, xmlNodeParent.FirstChild);
                            }
                            
                            xmlNodePreviousChild = xmlNodeChild;
                        }
                    
                        return;

                        #endregion For a root node
                    }
                    
                    #endregion Inspect all possible child nodes of the node


                    #region Inspect all possible previous child nodes node

                    if (string.IsNullOrEmpty(strPreviousChildNodeNameToSort))
                    {
                        //Extract previous child node xpath
                        string strPreviousChildXpath = XmlUtility.GetChildXPathFromItsAncestor(strCommonAncestor, strPreviousXPath);
                        if (string.IsNullOrEmpty(strPreviousChildXpath))
                            return;

                        //Extract the previous node bame from the xpath
                        strPreviousChildNodeNameToSort = XmlUtility.GetNodeNameFromXPath(strPreviousChildXpath);
                    }

                    //Get all previous child nodes of the parent node 
                    XmlNodeList xmlNodeListToSortPrevious = xmlNodeParent.SelectNodes(strPreviousChildNodeNameToSort, xmlnsManagerForDataDoc);
                    if (xmlNodeListToSortPrevious != null && xmlNodeListToSortPrevious.Count >= 1)
                    {
                        // When both steps name the same element, the first such child is the
                        // anchor; otherwise the last previous-named child is, so the moved nodes
                        // follow all of them.
                        XmlNode xmlNodePreviousChild = xmlNodeListToSortPrevious[0].Name == xmlNodeListToSort[0].Name ? xmlNodeListToSortPrevious[0] : xmlNodeListToSortPrevious[xmlNodeListToSortPrevious.Count - 1];
                        foreach (XmlNode xmlNodeChild in xmlNodeListToSort)
                        {
                            // Children B, A, X, A with anchor X: the first A is moved after X,
                            // then the second A already follows it, giving B, X, A, A; whitespace
                            // siblings also count, so a node separated by whitespace is moved.
                            if (xmlNodePreviousChild != xmlNodeChild && xmlNodePreviousChild.NextSibling != xmlNodeChild)
                            {
                                //relocate the node ot requred order
                                xmlNodeParent.RemoveChild(xmlNodeChild);
                                xmlNodeParent.InsertAfter(xmlNodeChild, xmlNodePreviousChild);
                            }

                            xmlNodePreviousChild = xmlNodeChild;
                        }
                    }

                    #endregion Inspect all possible previous child nodes node
                }
            }
        }

        /// <summary>
        /// Removes every occurrence of a field whose trimmed text is empty, along with ancestors
        /// left empty; fields of type Node and nillable fields are kept.
        /// </summary>
        private static void DeleteEmptyAndNonNillibleFields(XmlDocument dataDoc, XmlNamespaceManager xmlnsManagerForDataDoc, DataBindingDetail dataBindingDetail)
        {
            try
            {
                if (dataBindingDetail.DataType == DataType.Node || (dataBindingDetail.NodeEditRule != null && dataBindingDetail.NodeEditRule.Nillible))
                    return;

                foreach (XPathDefinition xpathDefinition in dataBindingDetail.XPathList)
                {
                    //Get all occuremces of the xpath
                    string strXPath = XmlUtility.GetFlatXPath(xpathDefinition.XPath);

                    foreach (XmlNode xmlNode in dataDoc.DocumentElement.SelectNodes(strXPath, xmlnsManagerForDataDoc))
                    {
                        //If the node contains no text
                        if (string.IsNullOrEmpty(xmlNode.InnerText.Trim()))
                        {
                            // For an empty attribute the removal only goes ahead when its element
                            // also has no text.
                            DeleteXMLHierarchyTillParentHaveTwoOrMoreChildren(xmlNode, xpathDefinition.XPath);
                        }
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Removes a node and climbs while it is its parent's only element child, then removes the
        /// highest such node; for an attribute, the owner element is the starting point.
        /// </summary>
        public static void DeleteXMLHierarchyTillParentHaveTwoOrMoreChildren(XmlNode xmlNode, string strCorrespondingXPath, bool bDeleteOnlyIfLeafIsEmpty = true)
        {
            if (xmlNode != null && xmlNode.NodeType == XmlNodeType.Attribute)
            {
                xmlNode = ((XmlAttribute)xmlNode).OwnerElement;
                // By default an element whose text is not blank keeps its attribute and itself.
                if (bDeleteOnlyIfLeafIsEmpty && !string.IsNullOrWhiteSpace(xmlNode.InnerText))
                    return;

                strCorrespondingXPath = XmlUtility.RemoveAttributeFromXPath(strCorrespondingXPath);
            }

            XmlNode xmlNodeParent;
            // For /R/A/B/C where B and A each have one element child and R has two, the climb
            // stops at A and the whole A branch is removed.
            while (xmlNode != null && xmlNode.ParentNode != null)
            {
                //Count sibling element nodes. Other node types, such as white spaces will span across each iteration
                int iSiblingRecord = 0;
                foreach (XmlNode xmlNodeChild in xmlNode.ParentNode.ChildNodes)
                {
                    if (xmlNodeChild.NodeType == XmlNodeType.Element)
                    {
                        // Counting stops at two, since two element children, the current one
                        // included, already mean the parent must stay.
                        if (++iSiblingRecord >= 2)
                            break;
                    }
                }

                //Stop deleting hierarchy if current node has two or more sibling
                if (iSiblingRecord >= 2)
                    break;
                
                //Stop deleting hierarchy if current node has a sibling of the same node name as they are not actually set of siblings, but a child array
                strCorrespondingXPath = XmlUtility.GetParentXPath(strCorrespondingXPath);
                // A parent step carrying an index such as "E[2]" is a repeated entry, so it is
                // kept and only the current node is removed.
                if (XmlUtility.GetNodeNameFromXPath(strCorrespondingXPath).IndexOf("[") != -1)
                    break;

                xmlNode = xmlNode.ParentNode;
            }

            // If every level up to the document element is an only child, the climb reaches the
            // document node, which has no parent, so nothing is removed.
            if (xmlNode != null && xmlNode.ParentNode != null)
                xmlNode.ParentNode.RemoveChild(xmlNode);
        }

        #endregion Pre-Save Operations
    }
}
