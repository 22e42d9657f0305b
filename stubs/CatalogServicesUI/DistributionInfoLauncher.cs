// Stand-in for LANVARIO.MelsaNex.DistributionInfoLauncher of the catalog browser (the host, not
// rebuilt): opens a record's online resource link with the system's handler for it.
using System.Diagnostics;
using SchemaProviderDefinitions;

namespace LANVARIO.MelsaNex
{
    /// <summary>
    /// Opens the links of a record's online resources.
    /// </summary>
    public class DistributionInfoLauncher : IDistributionInfoLauncher
    {
        /// <summary>
        /// Hands the link to the shell, which opens it in the program registered for its
        /// protocol (the web browser for http and https links); so forceBrowser changes nothing
        /// here.
        /// </summary>
        public void LaunchUrl(IDistributionInfo distributionInfo, IRecordViewer recordViewer, bool forceBrowser)
        {
            Process.Start(new ProcessStartInfo(distributionInfo.Url) { UseShellExecute = true });
        }
    }
}
