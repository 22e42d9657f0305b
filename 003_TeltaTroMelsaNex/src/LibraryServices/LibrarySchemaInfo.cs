/*
 * Holds the profile ID and product version handed to the schema viewer factory, and always reports
 * itself as a library service catalog; both strings stay null until set.
 */
namespace TeltaTro.MelsaNex.LibraryServices
{
    public class LibrarySchemaInfo : SchemaProviderDefinitions.ISchemaInfo
    {
        string _ProfileID;
        string _ProductVersion;

        public bool IsLibraryServiceCatalog
        {
            get { return true; }
        }

        public string ProfileID
        {
            get
            {
                return _ProfileID;
            }
            set
            {
                _ProfileID = value;
            }
        }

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
    }
}
