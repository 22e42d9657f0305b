using System;
using System.IO;
using System.ServiceModel;
using System.Xml;
using LANVARIO.Ogc.Filter;
using TeltaTro.MelsaNex.LibraryServices;

namespace HostExample
{
    /// <summary>
    /// Does the host's part for each job: the first argument picks what it starts. Main touches no
    /// WPF type before a WPF command is chosen, so filter and library run under Mono.
    /// </summary>
    static class Program
    {
        [STAThread]
        static int Main(string[] args)
        {
            string command = args.Length > 0 ? args[0] : string.Empty;
            string argument = args.Length > 1 ? args[1] : null;
            if (command == "filter")
                return Filter();
            if (command == "library" && argument != null)
                return Library(argument);
            if (command == "record" && argument != null)
                return WpfJobs.Record(argument);
            if (command == "folders" && argument != null)
                return WpfJobs.Folders(argument);
            if (command == "legend")
                return WpfJobs.Legend();
            Console.Error.WriteLine("usage: HostExample filter | library URL | record FILE | folders URL | legend");
            return 2;
        }

        /// <summary>
        /// Builds a comparison and a BBOX filter and prints the BBOX's GML envelope.
        /// </summary>
        static int Filter()
        {
            PropertyName title = new PropertyName("http://purl.org/dc/elements/1.1/", "title");
            IFilter comparison = new PropertyIsEqualTo(title, new Literal("Roads"));
            BBOX bbox = new BBOX(new PropertyName("http://www.opengis.net/ows", "BoundingBox"), 10.5, 48, 5.9, 45.8, "EPSG:4326");
            Console.WriteLine(comparison.FilterType + ": " + title.Name + " = Roads");
            XmlWriterSettings settings = new XmlWriterSettings { Indent = true, OmitXmlDeclaration = true };
            using (XmlWriter writer = XmlWriter.Create(Console.Out, settings))
            {
                bbox.Geometry.PublishGml(writer);
            }
            Console.WriteLine();
            return 0;
        }

        /// <summary>
        /// Lists the library's folders and records, depth first, and prints the first record's XML.
        /// </summary>
        static int Library(string url)
        {
            LibraryServiceInfo library = new LibraryServiceInfo(new LibraryServicePrefs { LibSvcDefaultURL = url });
            try
            {
                string firstRecord = List(library, "/", 0);
                if (firstRecord != null)
                {
                    Console.WriteLine(library.GetRecord(firstRecord).Any.OuterXml);
                }
            }
            catch (CommunicationException e)
            {
                // Faults included: FaultException is a CommunicationException.
                Console.Error.WriteLine(e.Message);
                return 1;
            }
            return 0;
        }

        static string List(LibraryServiceInfo library, string path, int depth)
        {
            string firstRecord = null;
            foreach (Entry entry in library.GetLibraryDetails(path))
            {
                Console.WriteLine(new string(' ', 2 * depth) + (entry.isFolder ? entry.name + "/ (" + entry.folderType + ")" : entry.name + "  [" + entry.identifier + "]"));
                string found = entry.isFolder ? List(library, entry.identifier, depth + 1) : entry.identifier;
                firstRecord = firstRecord ?? found;
            }
            return firstRecord;
        }
    }
}
