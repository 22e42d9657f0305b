using System;

namespace TeltaTro.MelsaNex.LibraryServices
{
    /// <summary>
    /// A metadata record as getRecord returns it: the record's XML and the profile it follows.
    /// </summary>
    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("svcutil", "4.0.30319.1")]
    [System.Xml.Serialization.XmlType(Namespace = "http://www.lanvario.com/mimgr/library/v1")]
    [System.Xml.Serialization.XmlRoot("record", Namespace = "http://www.lanvario.com/mimgr/library/v1", IsNullable = false)]
    public partial class Record
    {
        private System.Xml.XmlElement anyField;
        private string profileIdField;

        /// <summary>
        /// The record's XML element (for ISO 19139 the gmd:MD_Metadata element)
        /// </summary>
        [System.Xml.Serialization.XmlAnyElement]
        public System.Xml.XmlElement Any
        {
            get { return this.anyField; }
            set { this.anyField = value; }
        }

        /// <summary>
        /// Identifier of the metadata profile of the record, null if the record names none
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public string profileId
        {
            get { return this.profileIdField; }
            set { this.profileIdField = value; }
        }
    }
}
