/*
 * Runs the service executable as a child process on a free loopback port over a temporary folder
 * tree, then tests the LibraryServiceInfo client against it over the network. xUnit creates the
 * fixture once for the test class and disposes it afterwards, which kills the process and deletes
 * the tree. The tests cover folder listings, record retrieval with its service fault, and the
 * communication error raised when nothing listens.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel;
using System.Threading.Tasks;
using TeltaTro.MelsaNex.LibraryServices;
using Xunit;
using Record = TeltaTro.MelsaNex.LibraryServices.Record;

namespace Tests.Library
{
    /// <summary>
    /// Starts the Library Service stand-in on a free loopback port over a small library folder
    /// tree, and stops it when the tests of the class are done.
    /// </summary>
    public sealed class StandInServer : IDisposable
    {
        readonly Process _process;
        /// <summary>
        /// A unique folder per fixture keeps separate runs from sharing or deleting each other's
        /// files.
        /// </summary>
        public readonly string Root = Path.Combine(Path.GetTempPath(), "libsvc-" + Guid.NewGuid().ToString("N"));
        public readonly string Url;

        public StandInServer()
        {
            // Harvest gets a folder.type file whose text becomes its folder type in listings.
            // Roads has no such file and is listed as SubFolder, and holds one record whose
            // fileIdentifier serves as its identifier.
            Directory.CreateDirectory(Path.Combine(Root, "Roads"));
            Directory.CreateDirectory(Path.Combine(Root, "Harvest"));
            File.WriteAllText(Path.Combine(Root, "Harvest", "folder.type"), "RDBHarvestRequest");
            File.WriteAllText(Path.Combine(Root, "Roads", "bridges.xml"),
                "<gmd:MD_Metadata xmlns:gmd='http://www.isotc211.org/2005/gmd' xmlns:gco='http://www.isotc211.org/2005/gco'>" +
                "<gmd:fileIdentifier><gco:CharacterString>rec-bridges</gco:CharacterString></gmd:fileIdentifier>" +
                "<gmd:metadataStandardName><gco:CharacterString>ISO 19115:2003/19139</gco:CharacterString></gmd:metadataStandardName>" +
                "</gmd:MD_Metadata>");

            int port = FreePort();
            Url = "http://127.0.0.1:" + port + "/LibraryService";
            string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "LibraryServiceStandIn.exe");
            // The root path is quoted because the temp path may contain spaces.
            string args = port + " \"" + Root + "\"";
            // Under Mono, the executable is started through the mono command with its path as the
            // first argument. Otherwise it is started directly.
            bool mono = Type.GetType("Mono.Runtime") != null;
            _process = Process.Start(new ProcessStartInfo(mono ? "mono" : exe, mono ? "\"" + exe + "\" " + args : args)
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
            });
            // The stand-in prints its address once the host is open.
            Task<string> ready = _process.StandardOutput.ReadLineAsync();
            // Startup fails if no line arrives within 60 seconds, or if output ends first and
            // gives a null line. The process is killed, its error output is read into the message,
            // and Dispose removes the folder tree before the exception is thrown.
            if (!ready.Wait(TimeSpan.FromSeconds(60)) || ready.Result == null)
            {
                if (!_process.HasExited)
                    _process.Kill();
                string error = _process.StandardError.ReadToEnd();
                Dispose();
                throw new InvalidOperationException("Library Service stand-in did not start: " + error);
            }
        }

        public static int FreePort()
        {
            // Port 0 makes the operating system choose a free loopback port, which is read back
            // and released for the caller to use.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        /// <summary>
        /// Accepts any URL, so a test can point a client at a port where nothing listens.
        /// </summary>
        public LibraryServiceInfo Client(string url)
        {
            LibraryServicePrefs prefs = new LibraryServicePrefs();
            prefs.LibSvcDefaultURL = url;
            prefs.LibSvcAuthenticationTimeOut = 20000;
            prefs.LibSvcRequestTimeOut = 20000;
            return new LibraryServiceInfo(prefs);
        }

        public void Dispose()
        {
            // Only a live process is killed, and the code waits up to ten seconds for it to exit
            // before the folder tree is deleted.
            if (!_process.HasExited)
            {
                _process.Kill();
                _process.WaitForExit(10000);
            }
            _process.Dispose();
            Directory.Delete(Root, true);
        }
    }

    public class LibraryServiceTests : IClassFixture<StandInServer>
    {
        readonly StandInServer _server;

        public LibraryServiceTests(StandInServer server)
        {
            _server = server;
        }

        [Fact]
        public void RootListsFoldersWithTypesAndFolderListsItsRecords()
        {
            LibraryServiceInfo info = _server.Client(_server.Url);

            Entry[] root = info.GetLibraryDetails("/");
            // Root entries come back as Harvest then Roads. Each folder reports its type, and a
            // folder without a type file reports SubFolder.
            Assert.Equal(new[] { "Harvest:RDBHarvestRequest", "Roads:SubFolder" },
                root.Select(e => e.name + ":" + (e.isFolder ? e.folderType.ToString() : "record")).ToArray());

            // A folder is opened by its identifier, not its display name.
            Entry[] roads = info.GetLibraryDetails(root.Single(e => e.name == "Roads").identifier);
            Entry record = Assert.Single(roads);
            Assert.False(record.isFolder);
            Assert.Equal("rec-bridges", record.identifier);
        }

        [Fact]
        public void RecordComesWithItsXmlAndProfileAndUnknownIdentifierGivesTheServiceFault()
        {
            LibraryServiceInfo info = _server.Client(_server.Url);

            Record record = info.GetRecord("rec-bridges");
            Assert.Equal("ISO 19115:2003/19139", record.profileId);
            Assert.Equal("MD_Metadata", record.Any.LocalName);
            Assert.Contains("rec-bridges", record.Any.OuterXml);

            FaultException<TeltaTroManagerException> fault =
                Assert.Throws<FaultException<TeltaTroManagerException>>(() => info.GetRecord("no-such-record"));
            Assert.Contains("no-such-record", fault.Reason.ToString());
        }

        [Fact]
        public void NothingListeningGivesCommunicationError()
        {
            // A freshly freed port has no listener, so the call fails with a
            // CommunicationException subtype rather than a service fault.
            LibraryServiceInfo info = _server.Client("http://127.0.0.1:" + StandInServer.FreePort() + "/LibraryService");
            Assert.ThrowsAny<CommunicationException>(() => info.GetLibraryDetails("/"));
        }
    }
}
