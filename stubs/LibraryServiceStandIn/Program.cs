// Stand-in for the product's Library Service server: hosts the Library Service contract with WCF
// (basic HTTP binding) on 127.0.0.1 and the port given, over the library folder given.
using System;
using System.IO;
using System.ServiceModel;
using System.Threading;
using System.Xml;
using TeltaTro.MelsaNex.LibraryServices;

namespace LibraryServiceStandIn
{
    static class Program
    {
        static int Main(string[] args)
        {
            int port;
            if (args.Length != 2 || !int.TryParse(args[0], out port) || !Directory.Exists(args[1]))
            {
                Console.Error.WriteLine("usage: LibraryServiceStandIn <port> <library folder>");
                return 2;
            }
            Uri address = new Uri("http://127.0.0.1:" + port + "/LibraryService");
            BasicHttpBinding binding = new BasicHttpBinding();
            // Listen on the loopback address only, and take records of any size.
            binding.HostNameComparisonMode = HostNameComparisonMode.Exact;
            binding.MaxReceivedMessageSize = int.MaxValue;
            binding.ReaderQuotas = XmlDictionaryReaderQuotas.Max;
            ServiceHost host = new ServiceHost(new LibraryService(args[1]), address);
            host.AddServiceEndpoint(typeof(LibraryServiceInterface), binding, "");
            host.Open();
            Console.WriteLine("Library Service stand-in listening at " + address + " (Ctrl+C stops it)");

            ManualResetEvent stop = new ManualResetEvent(false);
            Console.CancelKeyPress += (sender, e) => { e.Cancel = true; stop.Set(); };
            stop.WaitOne();
            host.Close();
            return 0;
        }
    }
}
