using System;

namespace TeltaTro.MelsaNex.LibraryServices
{
    /// <summary>
    /// One entry of a library folder, as listFolderEntries returns it: a sub-folder or a record.
    /// </summary>
    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("svcutil", "4.0.30319.1")]
    [System.Xml.Serialization.XmlType(Namespace = "http://www.lanvario.com/mimgr/library/v1")]
    [System.Xml.Serialization.XmlRoot("entry", Namespace = "http://www.lanvario.com/mimgr/library/v1", IsNullable = false)]
    public partial class Entry
    {
        private string nameField;
        private string identifierField;
        private bool isFolderField;
        private FolderType folderTypeField;

        /// <summary>
        /// Display name of the folder or record
        /// </summary>
        public string name
        {
            get { return this.nameField; }
            set { this.nameField = value; }
        }

        /// <summary>
        /// Identifier of the entry: the folder's path (the parent identifier for listing its
        /// entries), or the record's identifier (for getRecord)
        /// </summary>
        public string identifier
        {
            get { return this.identifierField; }
            set { this.identifierField = value; }
        }

        /// <summary>
        /// True when the entry is a folder, false when it is a record
        /// </summary>
        public bool isFolder
        {
            get { return this.isFolderField; }
            set { this.isFolderField = value; }
        }

        /// <summary>
        /// Type of the folder (meaningful for folders only)
        /// </summary>
        public FolderType folderType
        {
            get { return this.folderTypeField; }
            set { this.folderTypeField = value; }
        }
    }
}
