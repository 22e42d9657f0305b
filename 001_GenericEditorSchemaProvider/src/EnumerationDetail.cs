/*
 * Holds an enumeration's key-to-value pairs, kept sorted by key; SecdMDRDataBindings uses it to
 * turn a default value that matches a key into that key's value.
 */
using System.Collections.Generic;

namespace GenericEditorSchemaProvider
{
    public class EnumerationDetail
    {
        public string referenceListAttrName = string.Empty;
        public string reference = string.Empty;
        private SortedDictionary<string, string> _enumerations = new SortedDictionary<string, string>();
        public SortedDictionary<string, string> Enumerations
        {
            get
            {
                return _enumerations;
            }
        }
    }
}
