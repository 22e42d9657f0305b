using System;

namespace TeltaTro.MelsaNex.LibraryServices
{
    /// <summary>
    /// Type of folder
    /// </summary>
    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("svcutil", "4.0.30319.1")]
    [System.Xml.Serialization.XmlType(Namespace = "http://www.lanvario.com/mimgr/library/v1")]
    public enum FolderType
    { 
        /// <summary>
        /// This folder is FileHarvest request
        /// </summary>
        FileHarvestRequest, 
        /// <summary>
        /// This folder is RDB harvest request
        /// </summary>
        RDBHarvestRequest,
        /// <summary>
        /// This folder is a general folder
        /// </summary>
        SubFolder       
    }
}
