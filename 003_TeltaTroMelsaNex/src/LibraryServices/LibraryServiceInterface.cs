using System;
using System.ServiceModel;
using System.CodeDom.Compiler;
using System.Security.Cryptography.X509Certificates;
using System.Xml.Serialization;
using System.Windows;
namespace TeltaTro.MelsaNex.LibraryServices
{
    /// <summary>
    /// Callback to signify if exception occured in async service call execution.
    /// </summary>
    /// <param name="exc">Exception if any, null otherwise</param>
    public delegate void callback_OnException(Exception exc);
}
