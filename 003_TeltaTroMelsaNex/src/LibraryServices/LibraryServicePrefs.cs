/*
 * Holds library service preferences, with defaults set in the constructor: an empty default URL,
 * 30000 for each of the three timeouts, and both managed-table switches on. Every setter stores
 * its value as given, except the URL setter, which ignores null.
 */
using System;

namespace TeltaTro.MelsaNex.LibraryServices
{
    public class LibraryServicePrefs
    {
        string _LibSvcDefaultURL;
        int _LibSvcAuthenticationTimeOut;
        int _LibSvcGetCapabilitiesTimeOut;
        int _LibSvcRequestTimeOut;        
        /// <summary>
        /// Not set in the constructor, so it starts at the default value of AvailabilityMode.
        /// </summary>
        AvailabilityMode _LibSvcAvailabilityMode;
        bool _ViewMetadataOfManagedTable;
        bool _OpenManagedTable;

        public LibraryServicePrefs()
        {
            _LibSvcDefaultURL = String.Empty;
            _LibSvcAuthenticationTimeOut = 30000;
            _LibSvcGetCapabilitiesTimeOut = 30000;
            _LibSvcRequestTimeOut = 30000;
            _ViewMetadataOfManagedTable = true;
            _OpenManagedTable = true;
        }

        public string LibSvcDefaultURL
        {
            get
            {
                return _LibSvcDefaultURL;
            }
            set
            {
                // A null assignment is dropped and the previous value is kept. For example,
                // setting null after "x" leaves "x". An empty string is accepted, so the URL is
                // never null.
                if (value != null)
                    _LibSvcDefaultURL = value;
            }
        }

        public int LibSvcAuthenticationTimeOut
        {
            get
            {
                return _LibSvcAuthenticationTimeOut;
            }
            set
            {
                // There is no range check here or in the other timeout setters, so zero or
                // negative values are stored as they are.
                _LibSvcAuthenticationTimeOut = value;                
            }
        }        

        public int LibSvcGetCapabilitiesTimeOut
        {
            get
            {
                return _LibSvcGetCapabilitiesTimeOut;
            }
            set
            {
                _LibSvcGetCapabilitiesTimeOut = value;                
            }
        }

        public int LibSvcRequestTimeOut
        {
            get
            {
                return _LibSvcRequestTimeOut;
            }
            set
            {
                _LibSvcRequestTimeOut = value;                
            }
        }



        public AvailabilityMode LibSvcAvailabilityMode
        {
            get
            {
                return _LibSvcAvailabilityMode;
            }
            set
            {
                _LibSvcAvailabilityMode = value;
            }
        }

        public bool ViewMetadataOfManagedTable
        {
            get
            {
                return _ViewMetadataOfManagedTable;
            }
            set
            {
                _ViewMetadataOfManagedTable = value;
            }
        }

        public bool OpenManagedTable
        {
            get
            {
                return _OpenManagedTable;
            }
            set
            {
                _OpenManagedTable = value;
            }
        }
    }
}
