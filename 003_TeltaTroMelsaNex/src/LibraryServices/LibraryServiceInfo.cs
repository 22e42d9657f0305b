using System;
using System.Collections.Generic;
using System.IO;
using System.ServiceModel;
using System.Xml;
using System.Xml.Serialization;

namespace TeltaTro.MelsaNex.LibraryServices
{
    /// <summary>
    /// Calls the Library Service named in the preferences: lists library folders and fetches
    /// records. The binding and the address are made here from the URL and timeouts of the
    /// preferences, so no configuration file is needed. Service faults and communication errors
    /// are thrown to the caller.
    /// </summary>
    public class LibraryServiceInfo
    {
        LibraryServicePrefs _LibraryServicePrefs;
        string _ProductVersion;
        Exception _Exception;

        static XmlSerializer st_EntrySerializer = new XmlSerializer(typeof(Entry));
        static XmlSerializer st_RecordSerializer = new XmlSerializer(typeof(Record));

        public LibraryServiceInfo(LibraryServicePrefs libraryServicePrefs)
        {
            _LibraryServicePrefs = libraryServicePrefs;
        }

        /// <summary>
        /// Version of the product, handed on to the schema providers with each record.
        /// </summary>
        public string ProductVersion
        {
            get
            {
                return _ProductVersion;
            }
            set
            {
                _ProductVersion = value;
            }
        }

        /// <summary>
        /// Last exception a caller met while working with the Library Service, for the host to read.
        /// </summary>
        public Exception Exception
        {
            get
            {
                return _Exception;
            }
            set
            {
                _Exception = value;
            }
        }

        /// <summary>
        /// Gets the entries (sub-folders and records) of the library folder with the given path;
        /// "/" is the library root.
        /// </summary>
        public Entry[] GetLibraryDetails(string path)
        {
            ListFolderEntriesResponse response = Call(client => client.listFolderEntries(
                new ListFolderEntriesRequest(int.MaxValue, 0, true, true, path, null, null, null, null)));
            List<Entry> entries = new List<Entry>();
            if (response.entry != null)
            {
                foreach (XmlElement element in response.entry)
                {
                    entries.Add((Entry)st_EntrySerializer.Deserialize(new XmlNodeReader(element)));
                }
            }
            return entries.ToArray();
        }

        /// <summary>
        /// Gets the record with the given identifier, null when the service returns no record.
        /// </summary>
        public Record GetRecord(string id)
        {
            GetRecordResponse response = Call(client => client.getRecord(new GetRecordRequest(id)));
            if (response == null || String.IsNullOrEmpty(response.Record))
                return null;
            using (StringReader reader = new StringReader(response.Record))
            {
                return (Record)st_RecordSerializer.Deserialize(reader);
            }
        }

        /// <summary>
        /// Makes a client for the service URL, runs one call on it and closes it; a failed call
        /// aborts the client and rethrows.
        /// </summary>
        T Call<T>(Func<LibraryServiceInterfaceClient, T> call)
        {
            BasicHttpBinding binding = new BasicHttpBinding();
            // Records and folder listings can be far larger than the binding's default limits.
            binding.MaxReceivedMessageSize = int.MaxValue;
            binding.ReaderQuotas = XmlDictionaryReaderQuotas.Max;
            // The preferences keep the timeouts in milliseconds.
            binding.OpenTimeout = TimeSpan.FromMilliseconds(_LibraryServicePrefs.LibSvcAuthenticationTimeOut);
            binding.SendTimeout = TimeSpan.FromMilliseconds(_LibraryServicePrefs.LibSvcRequestTimeOut);
            binding.ReceiveTimeout = TimeSpan.FromMilliseconds(_LibraryServicePrefs.LibSvcRequestTimeOut);
            LibraryServiceInterfaceClient client = new LibraryServiceInterfaceClient(binding, new EndpointAddress(_LibraryServicePrefs.LibSvcDefaultURL));
            try
            {
                T result = call(client);
                client.Close();
                return result;
            }
            catch
            {
                client.Abort();
                throw;
            }
        }
    }
}
