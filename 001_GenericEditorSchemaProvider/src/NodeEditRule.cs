/*
 * Per-binding edit settings filled by SecdMDRDataBindings; RequiredNodes stays null unless a
 * requiredNodes element lists at least one binding.
 */
using System.Collections.Generic;

namespace GenericEditorSchemaProvider
{
    public class NodeEditRule
    {
        public bool Nillible = false;

        public List<string> RequiredNodes
        {
            get;
            set;
        }
        public string DefaultValue = string.Empty;
        public bool bDoOwnerUpdate = true;
    }
}
