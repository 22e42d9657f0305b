using System;
using System.Runtime.Serialization;

namespace TeltaTro.MelsaNex.LibraryServices
{
    /// <summary>
    /// Fault detail the Library Service sends when it cannot serve a request (for example an
    /// unknown record or folder); the reason text of the fault says why.
    /// </summary>
    [DataContract(Name = "TeltaTroManagerException", Namespace = "http://www.lanvario.com/mimgr/library/v1")]
    public partial class TeltaTroManagerException
    {
    }
}
