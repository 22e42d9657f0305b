/*
 * Static helpers for the simple slash-separated XPaths the editor uses, plus a few XmlNode
 * helpers. Paths are handled as plain text: segments are split on "/", an attribute is a last
 * segment that starts with "@", a prefix is the text before the last ":", and an index is a "[n]"
 * suffix on a segment. No XPath parser is involved, so a "/", "@" or ":" anywhere in the text
 * counts as structure. The helpers expect non-null paths of this shape.
 */
using System;
using System.Text;
using System.Windows.Controls;
using System.Xml;

namespace GenericEditorSchemaProvider
{
    public class XmlUtility
    {
        public static string GetChildXPathFromItsAncestor(string strAncestorXPath, string strFullXPath)
        {
            string strChildXPath = String.Empty;
            if (strFullXPath != strAncestorXPath && strFullXPath.Length > strAncestorXPath.Length && strFullXPath.IndexOf(strAncestorXPath) == 0)
            {
                int iIndexOfNextNodeSeparator = strFullXPath.IndexOf("/", strAncestorXPath.Length + 1);
                if (iIndexOfNextNodeSeparator != -1)
                {
                    strChildXPath = strFullXPath.Substring(0, iIndexOfNextNodeSeparator);
                }
                else
                {
                    int iIndexOfNextAttributeSeparator = strFullXPath.IndexOf("@", strAncestorXPath.Length + 1);
                    if(iIndexOfNextAttributeSeparator > 0)
                    {
                        strChildXPath = strAncestorXPath;
                    }
                    else
                    {
                        strChildXPath = strFullXPath;
                    }
                }
            }

            return strChildXPath;
        }
        public static bool IsXPathPointToAnAttribute(string strXPath)
        {
            // Only the last segment is checked: "/a/@b" gives the segment "/@b", whose second
            // character is "@", so true; a path with no slash, such as "@b", is checked at its
            // first character.
            int lastIndexInXPath = strXPath.LastIndexOf("/");

            if (lastIndexInXPath >= 0)
            {
                strXPath = strXPath.Substring(lastIndexInXPath);
                return strXPath.Substring(1, 1) == "@";
            }
            else
            {
                return strXPath.Substring(0, 1) == "@";
            }
        }

        //--------------------------------------------------------------------------------
        public static string RemoveAttributeFromXPath(string strXPath)
        {
            // Drops the last segment whatever it is, so "/a/@b" gives "/a"; the path must contain
            // a "/".
            return strXPath.Substring(0, strXPath.LastIndexOf("/"));
        }

        //--------------------------------------------------------------------------------
        public static string GetAttributeFromXPath(string strXPath)
        {
            int lastIndexInXPath = strXPath.LastIndexOf("/");

            if (lastIndexInXPath >= 0)
            {
                // Skips the "/@" pair: "/a/@p:b" gives "p:b". With no slash, everything after the
                // last "@" is returned.
                return strXPath.Substring(lastIndexInXPath + 2);
            }
            else
            {
                return strXPath.Substring(strXPath.LastIndexOf("@") + 1);
            }
        }

        public static string GetPrefixOfAttributeFromXPath(string strXPath)
        {
            // "/a/@xml:lang" gives the attribute "xml:lang" and the prefix "xml"; an attribute
            // with no colon has an empty prefix.
            strXPath = GetAttributeFromXPath(strXPath);
            int iIndexOfColon = strXPath.LastIndexOf(":");

            if (iIndexOfColon != -1)
            {
                return strXPath.Substring(0, iIndexOfColon);
            }

            return string.Empty;
        }

        public static string GetAttributeNameWithoutPrefixFromXPath(string strXPath)
        {
            strXPath = GetAttributeFromXPath(strXPath);
            // "/a/@xml:lang" gives "lang".
            int iIndexOfColon = strXPath.LastIndexOf(":");

            if (iIndexOfColon != -1)
            {
                return strXPath.Substring(iIndexOfColon + 1);
            }

            // An attribute without a prefix is its own name.
            return strXPath;
        }

        //--------------------------------------------------------------------------------
        public static string GetParentXPath(string strXPath)
        {
            int iPosition = strXPath.LastIndexOf("/");

            // A path with no slash has no parent and gives an empty string.
            if (iPosition == -1)
                return string.Empty;

            if (!IsXPathPointToAnAttribute(strXPath))
            {
                strXPath = strXPath.Substring(0, iPosition);
            }
            else
            {
                // For an attribute both the attribute and its owning element are dropped:
                // "/a/b/@c" becomes "/a/b" and then "/a". "a/@c" leaves "a", which has no further
                // slash, so the result is empty.
                strXPath = strXPath.Substring(0, iPosition);
                iPosition = strXPath.LastIndexOf("/");
                if (iPosition < 0)
                    return "";
                strXPath = strXPath.Substring(0, iPosition);
            }

            return strXPath;
        }

        //--------------------------------------------------------------------------------
        public static string GetParentXPathAtLevel(string strXPath, int iParentAtLevel)
        {
            char[] chSeparator = { '/' };
            StringBuilder xpathBuilder = null;
            // Empty segments are dropped, so doubled or leading slashes do not count as levels.
            string[] strXPathItems = strXPath.Split(chSeparator, StringSplitOptions.RemoveEmptyEntries);
            xpathBuilder = new StringBuilder();
            foreach (string s in strXPathItems)
            {
                xpathBuilder.Append(Convert.ToChar(47));
                xpathBuilder.Append(s);

                // Keeps the first iParentAtLevel segments: ("/a/b/c", 2) keeps "a" and "b". A
                // level of 0 or less never reaches zero here, so every segment is kept.
                iParentAtLevel--;
                if (iParentAtLevel == 0)
                    break;
            }
            return xpathBuilder.ToString();
        }

        //--------------------------------------------------------------------------------
        public static string GetRootNode(string strXPath)
        {
            // "a/b" gives "a"; a path with no slash is returned unchanged.
            int iPosition = strXPath.IndexOf("/");

            if (iPosition != -1)
            {
                strXPath = strXPath.Substring(0, iPosition);
            }

            return strXPath;
        }

        //--------------------------------------------------------------------------------
        public static string RemoveRootNode(string strXPath)
        {
            // "a/b/c" gives "b/c"; a path with no slash has no remainder and gives an empty
            // string.
            int iPosition = strXPath.IndexOf("/");

            if (iPosition != -1)
            {
                return strXPath.Substring(iPosition + 1);
            }

            return string.Empty;
        }

        //--------------------------------------------------------------------------------
        public static string GetCommonAncestor(string strXPath1, string strXPath2)
        {
            if (strXPath1 == string.Empty || strXPath2 == string.Empty)
            {
                return "";
            }
            string strCommonAncestor = "";
            char[] chSeparator = { '/' };

            // The shorter string is swapped into strXPath1 so that its segments drive the loop.
            if (strXPath1.Length > strXPath2.Length)
            {
                string strTemp = strXPath1;
                strXPath1 = strXPath2;
                strXPath2 = strTemp;
            }

            string[] strXPath2Items = strXPath2.Split(chSeparator, StringSplitOptions.RemoveEmptyEntries);
            string[] strXPath1Items = strXPath1.Split(chSeparator, StringSplitOptions.RemoveEmptyEntries);
            int i = 0;
            
            // Segments are compared position by position and the loop stops at the first mismatch:
            // "/a/b/c" and "/a/b/d" give "/a/b", while "/x" and "/y" give an empty string.
            foreach (string xpath1Item in strXPath1Items)
            {
                if (xpath1Item == strXPath2Items[i])
                {
                    strCommonAncestor = strCommonAncestor + "/" + xpath1Item;
                    i++;
                }
                else
                {
                    break;
                }
            }

            return strCommonAncestor;
        }

        //--------------------------------------------------------------------------------
        public static void GetPrefixAndNameOfAnXmlNode(string strNode, ref string strPrefix, ref string strNodeName)
        {
            // Splits at the last colon: "p:name" gives "p" and "name"; with no colon the prefix is
            // empty and the name is the whole text.
            int iIndex = strNode.LastIndexOf(":");
            if (iIndex != -1)
            {
                strPrefix = strNode.Substring(0, iIndex);
                strNodeName = strNode.Substring(iIndex + 1);
            }
            else
            {
                strPrefix = string.Empty;
                strNodeName = strNode;
            }
        }

        //--------------------------------------------------------------------------------
        public static string GetNodeNameFromXPath(string strXPath)
        {
            // Gives an element path's own last name, or for an attribute path the owning element's
            // name: "/a/b/@c" gives "b".
            if (!IsXPathPointToAnAttribute(strXPath))
            {
                strXPath = strXPath.Substring(strXPath.LastIndexOf("/") + 1);
            }
            else
            {
                string attribute = strXPath.Substring(strXPath.LastIndexOf("/"));
                strXPath = strXPath.Replace(attribute, "");
                strXPath = strXPath.Substring(strXPath.LastIndexOf("/") + 1);
            }
            return strXPath;
        }

        //--------------------------------------------------------------------------------
        public static string GetAttributeValue(XmlNode xmlNode, string strAttribute, string strValueToBeReturnedIfAttributeIsNotPresent = "")
        {
            // The default is returned when the node is null, when it has no attribute collection
            // (non-element nodes), or when the attribute is absent.
            string strValue = strValueToBeReturnedIfAttributeIsNotPresent;
            if (xmlNode != null)
            {
                if (xmlNode.Attributes != null)
                {
                    XmlAttribute xmlAttribute = xmlNode.Attributes[strAttribute];
                    if (xmlAttribute != null)
                    {
                        strValue = xmlAttribute.InnerText;
                    }
                }
            }

            return strValue;
        }

        //--------------------------------------------------------------------------------
        public static string GetFullXPathOfTheNode(XmlNode xmlNode)
        {
            StringBuilder xpath = new StringBuilder(String.Empty);
            // The walk also reaches the document node, so RemoveRootNode drops that first name and
            // the result begins at the root element. Positions are not recorded, so same-named
            // siblings get the same path.
            while (xmlNode != null)
            {
                xpath.Insert(0, Char.ConvertFromUtf32(47) + xmlNode.Name);
                xmlNode = xmlNode.ParentNode;
            }
            
            string strXpath = xpath.ToString().TrimStart('/');
            strXpath = Char.ConvertFromUtf32(47) + XmlUtility.RemoveRootNode(strXpath);
            return strXpath;
        }

        //--------------------------------------------------------------------------------
        public static int GetIndexFromNode(string strNodeName)
        {
            int iIndexOfSquareBraceOpen = strNodeName.LastIndexOf("[");
            // The close index is moved back one so the length covers just the digits: in "b[3]"
            // the open bracket is at 1 and the adjusted close at 2, giving Substring(2, 1) = "3".
            // The text between the brackets must be an integer.
            int iIndexOfSquareBraceClose = strNodeName.LastIndexOf("]") - 1;

            return Convert.ToInt32(strNodeName.Substring(iIndexOfSquareBraceOpen + 1, iIndexOfSquareBraceClose - iIndexOfSquareBraceOpen));
        }

        //--------------------------------------------------------------------------------
        public static string GetFlatXPath(string strXPath)
        {
            int iIndexOfFirstSquareBrace = strXPath.IndexOf("[");
            if (iIndexOfFirstSquareBrace == -1)
            {
                return strXPath; /*already flat*/
            }

            char[] chSeparator = { '/' };
            string[] strXPathItems = strXPath.Split(chSeparator, StringSplitOptions.RemoveEmptyEntries);
            StringBuilder strFlatXPath = new StringBuilder();
            // Removes every bracketed suffix: "/a[1]/b[2]/@c" gives "/a/b/@c". Empty segments are
            // dropped and each kept segment gets a leading "/".
            foreach (string strXPathItem in strXPathItems)
            {
                int iIndex = strXPathItem.IndexOf("[");
                strFlatXPath.Append('/');
                if (iIndex != -1)
                {
                    strFlatXPath.Append(strXPathItem.Substring(0, iIndex));
                }
                else
                {
                    strFlatXPath.Append(strXPathItem);
                }
            }

            return strFlatXPath.ToString();
        }

        public static string GetXPathWithGivenValue(string strOriginalXPath, string strGivenValue)
        {
            // Turns the last segment into a predicate on its parent: "/a/b/@c" with value x gives
            // /a/b[@c="x"]. A path with no slash is returned unchanged.
            int iIndex = strOriginalXPath.LastIndexOf("/");
            if (iIndex != -1)
            {
                StringBuilder strXPath = new StringBuilder(strOriginalXPath.Substring(0, iIndex));
                strXPath.Append('[');
                strXPath.Append(strOriginalXPath.Substring(iIndex + 1));
                strXPath.Append("=\"");
                strXPath.Append(strGivenValue);
                strXPath.Append("\"]");

                return strXPath.ToString();
            }

            return strOriginalXPath;
        }
    }
}
