// Stand-in for the product's Library Service (the SOAP server 003 calls): serves 003's own service
// contract over a folder tree. Sub-folders are library folders; .xml files are ISO 19139 records
// (identifier = gmd:fileIdentifier, profile = gmd:metadataStandardName). A folder holding a file
// "folder.type" takes the folder type named in it (FileHarvestRequest, RDBHarvestRequest,
// SubFolder); other folders are SubFolder.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.Threading.Tasks;
using System.Xml;
using System.Xml.Serialization;
using TeltaTro.MelsaNex.LibraryServices;

namespace LibraryServiceStandIn
{
    /// <summary>
    /// The Library Service operations, answered from the library folder given at start.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple)]
    public class LibraryService : LibraryServiceInterface
    {
        const string GMD = "http://www.isotc211.org/2005/gmd";
        const string GCO = "http://www.isotc211.org/2005/gco";
        const string FolderTypeFile = "folder.type";

        static XmlSerializer st_EntrySerializer = new XmlSerializer(typeof(Entry));
        static XmlSerializer st_RecordSerializer = new XmlSerializer(typeof(Record));

        readonly string _Root;

        public LibraryService(string root)
        {
            _Root = Path.GetFullPath(root).TrimEnd(Path.DirectorySeparatorChar);
        }

        public getCapabilitiesResponse1 getCapabilities(getCapabilitiesRequest1 request)
        {
            Capabilities capabilities = new Capabilities();
            capabilities.CurrentTime = DateTime.Now;
            return new getCapabilitiesResponse1(new GetCapabilitiesResponse(capabilities));
        }

        /// <summary>
        /// Lists the folder whose identifier (its path from the library root, "/" for the root)
        /// is parentIdentifier: folders first, then records, each sorted by name.
        /// </summary>
        public listFolderEntriesResponse1 listFolderEntries(listFolderEntriesRequest1 request)
        {
            ListFolderEntriesRequest r = request.ListFolderEntriesRequest;
            string folder = ResolveFolder(r.parentIdentifier);
            List<Entry> entries = new List<Entry>();
            if (r.includeFolders)
            {
                foreach (string dir in Directory.GetDirectories(folder).OrderBy(d => d, StringComparer.Ordinal))
                {
                    Entry entry = new Entry();
                    entry.name = Path.GetFileName(dir);
                    entry.identifier = "/" + dir.Substring(_Root.Length + 1).Replace(Path.DirectorySeparatorChar, '/');
                    entry.isFolder = true;
                    entry.folderType = ReadFolderType(dir);
                    entries.Add(entry);
                }
            }
            if (r.includeRecords)
            {
                foreach (string file in Directory.GetFiles(folder, "*.xml").OrderBy(f => f, StringComparer.Ordinal))
                {
                    XmlDocument doc = LoadRecord(file);
                    string id = doc == null ? null : ReadText(doc, "fileIdentifier");
                    if (id == null)
                        continue;
                    Entry entry = new Entry();
                    entry.name = Path.GetFileNameWithoutExtension(file);
                    entry.identifier = id;
                    entries.Add(entry);
                }
            }
            XmlElement[] page = entries.Skip(Math.Max(r.startIndex, 0)).Take(Math.Max(r.returnCount, 0)).Select(ToElement).ToArray();
            return new listFolderEntriesResponse1(new ListFolderEntriesResponse(page, entries.Count));
        }

        /// <summary>
        /// Returns the record whose gmd:fileIdentifier is the requested name, searching the whole tree.
        /// </summary>
        public getRecordResponse1 getRecord(getRecordRequest1 request)
        {
            string id = request.GetRecordRequest.Name;
            foreach (string file in Directory.GetFiles(_Root, "*.xml", SearchOption.AllDirectories).OrderBy(f => f, StringComparer.Ordinal))
            {
                XmlDocument doc = LoadRecord(file);
                if (doc == null || ReadText(doc, "fileIdentifier") != id)
                    continue;
                Record record = new Record();
                record.Any = doc.DocumentElement;
                record.profileId = ReadText(doc, "metadataStandardName");
                using (StringWriter writer = new StringWriter())
                {
                    st_RecordSerializer.Serialize(writer, record);
                    return new getRecordResponse1(new GetRecordResponse(writer.ToString()));
                }
            }
            throw Fault("No record with identifier '" + id + "' in the library.");
        }

        string ResolveFolder(string identifier)
        {
            string relative = (identifier ?? "").Trim('/').Replace('/', Path.DirectorySeparatorChar);
            string folder = Path.GetFullPath(Path.Combine(_Root, relative)).TrimEnd(Path.DirectorySeparatorChar);
            // Only folders inside the library are served.
            if ((folder != _Root && !folder.StartsWith(_Root + Path.DirectorySeparatorChar)) || !Directory.Exists(folder))
                throw Fault("No library folder '" + identifier + "'.");
            return folder;
        }

        static FolderType ReadFolderType(string dir)
        {
            string file = Path.Combine(dir, FolderTypeFile);
            if (File.Exists(file))
                return (FolderType)Enum.Parse(typeof(FolderType), File.ReadAllText(file).Trim());
            return FolderType.SubFolder;
        }

        /// <summary>
        /// Loads an .xml file of the tree; files that are not well-formed XML are no records.
        /// </summary>
        static XmlDocument LoadRecord(string file)
        {
            XmlDocument doc = new XmlDocument();
            try
            {
                doc.Load(file);
            }
            catch (XmlException)
            {
                return null;
            }
            return doc;
        }

        /// <summary>
        /// Text of gmd:{element}/gco:CharacterString right under the record's root, or null.
        /// </summary>
        static string ReadText(XmlDocument doc, string element)
        {
            XmlNamespaceManager ns = new XmlNamespaceManager(doc.NameTable);
            ns.AddNamespace("gmd", GMD);
            ns.AddNamespace("gco", GCO);
            XmlNode node = doc.DocumentElement.SelectSingleNode("gmd:" + element + "/gco:CharacterString", ns);
            return node == null ? null : node.InnerText.Trim();
        }

        static XmlElement ToElement(Entry entry)
        {
            XmlDocument doc = new XmlDocument();
            using (XmlWriter writer = doc.CreateNavigator().AppendChild())
            {
                st_EntrySerializer.Serialize(writer, entry);
            }
            return doc.DocumentElement;
        }

        static FaultException<TeltaTroManagerException> Fault(string reason)
        {
            return new FaultException<TeltaTroManagerException>(new TeltaTroManagerException(), reason);
        }

        /// <summary>
        /// Operations of the contract that the stand-in does not serve answer with the service's fault.
        /// </summary>
        static T NotServed<T>(string operation)
        {
            throw Fault("The Library Service stand-in does not serve " + operation + ".");
        }

        public insertRecordResponse1 insertRecord(insertRecordRequest1 request) { return NotServed<insertRecordResponse1>("insertRecord"); }
        public updateRecordResponse1 updateRecord(updateRecordRequest1 request) { return NotServed<updateRecordResponse1>("updateRecord"); }
        public updateRecordByIdResponse1 updateRecordById(updateRecordByIdRequest1 request) { return NotServed<updateRecordByIdResponse1>("updateRecordById"); }
        public isManagedResponse1 isManaged(isManagedRequest1 request) { return NotServed<isManagedResponse1>("isManaged"); }
        public getCatalogsResponse1 getCatalogs(getCatalogsRequest1 request) { return NotServed<getCatalogsResponse1>("getCatalogs"); }
        public getNamedResourceResponse1 getNamedResource(getNamedResourceRequest1 request) { return NotServed<getNamedResourceResponse1>("getNamedResource"); }
        public getNamedResourceResponse1 getNamedResourceById(getNamedResourceByIdRequest1 request) { return NotServed<getNamedResourceResponse1>("getNamedResourceById"); }
        public uploadDataResponse uploadData(uploadDataRequest request) { return NotServed<uploadDataResponse>("uploadData"); }
        public isDataSourceLocationReadOnlyResponse1 isDataSourceLocationReadOnly(isDataSourceLocationReadOnlyRequest1 request) { return NotServed<isDataSourceLocationReadOnlyResponse1>("isDataSourceLocationReadOnly"); }
        public canEditMetadataResponse1 canEditMetadata(canEditMetadataRequest1 request) { return NotServed<canEditMetadataResponse1>("canEditMetadata"); }
        public isHarvestedFileResponse1 isHarvestedFile(isHarvestedFileRequest1 request) { return NotServed<isHarvestedFileResponse1>("isHarvestedFile"); }

        // The contract also declares each operation in the Begin/End form; both forms run the same code.

        static IAsyncResult Begin<T>(Func<T> operation, AsyncCallback callback, object asyncState)
        {
            TaskCompletionSource<T> source = new TaskCompletionSource<T>(asyncState);
            try
            {
                source.SetResult(operation());
            }
            catch (Exception ex)
            {
                source.SetException(ex);
            }
            if (callback != null)
                callback(source.Task);
            return source.Task;
        }

        static T End<T>(IAsyncResult result)
        {
            return ((Task<T>)result).GetAwaiter().GetResult();
        }

        public IAsyncResult BegingetCapabilities(getCapabilitiesRequest1 request, AsyncCallback callback, object asyncState) { return Begin(() => getCapabilities(request), callback, asyncState); }
        public getCapabilitiesResponse1 EndgetCapabilities(IAsyncResult result) { return End<getCapabilitiesResponse1>(result); }
        public IAsyncResult BegininsertRecord(insertRecordRequest1 request, AsyncCallback callback, object asyncState) { return Begin(() => insertRecord(request), callback, asyncState); }
        public insertRecordResponse1 EndinsertRecord(IAsyncResult result) { return End<insertRecordResponse1>(result); }
        public IAsyncResult BeginupdateRecord(updateRecordRequest1 request, AsyncCallback callback, object asyncState) { return Begin(() => updateRecord(request), callback, asyncState); }
        public updateRecordResponse1 EndupdateRecord(IAsyncResult result) { return End<updateRecordResponse1>(result); }
        public IAsyncResult BeginupdateRecordById(updateRecordByIdRequest1 request, AsyncCallback callback, object asyncState) { return Begin(() => updateRecordById(request), callback, asyncState); }
        public updateRecordByIdResponse1 EndupdateRecordById(IAsyncResult result) { return End<updateRecordByIdResponse1>(result); }
        public IAsyncResult BeginisManaged(isManagedRequest1 request, AsyncCallback callback, object asyncState) { return Begin(() => isManaged(request), callback, asyncState); }
        public isManagedResponse1 EndisManaged(IAsyncResult result) { return End<isManagedResponse1>(result); }
        public IAsyncResult BegingetCatalogs(getCatalogsRequest1 request, AsyncCallback callback, object asyncState) { return Begin(() => getCatalogs(request), callback, asyncState); }
        public getCatalogsResponse1 EndgetCatalogs(IAsyncResult result) { return End<getCatalogsResponse1>(result); }
        public IAsyncResult BegingetRecord(getRecordRequest1 request, AsyncCallback callback, object asyncState) { return Begin(() => getRecord(request), callback, asyncState); }
        public getRecordResponse1 EndgetRecord(IAsyncResult result) { return End<getRecordResponse1>(result); }
        public IAsyncResult BeginlistFolderEntries(listFolderEntriesRequest1 request, AsyncCallback callback, object asyncState) { return Begin(() => listFolderEntries(request), callback, asyncState); }
        public listFolderEntriesResponse1 EndlistFolderEntries(IAsyncResult result) { return End<listFolderEntriesResponse1>(result); }
        public IAsyncResult BegingetNamedResource(getNamedResourceRequest1 request, AsyncCallback callback, object asyncState) { return Begin(() => getNamedResource(request), callback, asyncState); }
        public getNamedResourceResponse1 EndgetNamedResource(IAsyncResult result) { return End<getNamedResourceResponse1>(result); }
        public IAsyncResult BegingetNamedResourceById(getNamedResourceByIdRequest1 request, AsyncCallback callback, object asyncState) { return Begin(() => getNamedResourceById(request), callback, asyncState); }
        public getNamedResourceResponse1 EndgetNamedResourceById(IAsyncResult result) { return End<getNamedResourceResponse1>(result); }
        public IAsyncResult BeginuploadData(uploadDataRequest request, AsyncCallback callback, object asyncState) { return Begin(() => uploadData(request), callback, asyncState); }
        public uploadDataResponse EnduploadData(IAsyncResult result) { return End<uploadDataResponse>(result); }
        public IAsyncResult BeginisDataSourceLocationReadOnly(isDataSourceLocationReadOnlyRequest1 request, AsyncCallback callback, object asyncState) { return Begin(() => isDataSourceLocationReadOnly(request), callback, asyncState); }
        public isDataSourceLocationReadOnlyResponse1 EndisDataSourceLocationReadOnly(IAsyncResult result) { return End<isDataSourceLocationReadOnlyResponse1>(result); }
        public IAsyncResult BegincanEditMetadata(canEditMetadataRequest1 request, AsyncCallback callback, object asyncState) { return Begin(() => canEditMetadata(request), callback, asyncState); }
        public canEditMetadataResponse1 EndcanEditMetadata(IAsyncResult result) { return End<canEditMetadataResponse1>(result); }
        public IAsyncResult BeginisHarvestedFile(isHarvestedFileRequest1 request, AsyncCallback callback, object asyncState) { return Begin(() => isHarvestedFile(request), callback, asyncState); }
        public isHarvestedFileResponse1 EndisHarvestedFile(IAsyncResult result) { return End<isHarvestedFileResponse1>(result); }
    }
}
