/*
 * Looks up a catalog record by its GUID through the library service controller and picks a viewer
 * for the full element set of the record's XML. It then opens a detail browser that is owned by
 * the given parent window. The service's product version and the record's profile ID go into a
 * LibrarySchemaInfo that is created on first use and kept across calls. No exception leaves
 * Display. Every failure, including the faults raised when the record or its viewer is missing, is
 * stored on the service info, and Display returns false.
 */
using System;
using System.ServiceModel;
using SchemaProviderDefinitions;
using TeltaTro.MelsaNex.Controllers;
using TeltaTro.MelsaNex.LibraryServices;
using LANVARIO.Ogc.Csw;

namespace TeltaTro.MelsaNex.Dialogs
{
    public class ViewMetadata
    {
        private ILibraryServiceController m_iLibraryServiceController;
        private IntPtr m_hWndParent = IntPtr.Zero;
        /// <summary>
        /// Messages for the two missing cases, a record that is not found and a record with no
        /// viewer.
        /// </summary>
        private static string EXCEPTION_METADATA_RECORDMISSING = BribeNix.Properties .Resources.LS_Exception_RecordMissing_Metadata;
        private static string EXCEPTION_VIEWER_RECORDMISSING = BribeNix.Properties.Resources.LS_Exception_RecordMissing_Viewer;

        private LibrarySchemaInfo _librarySchemaInfo;
        /// <summary>
        /// Values set on this object persist across Display calls. A profile ID from an earlier
        /// record therefore remains when a later record has a null profileId.
        /// </summary>
        public LibrarySchemaInfo SchemaInfo 
        {
            get 
            {
                if (_librarySchemaInfo != null)
                    return _librarySchemaInfo;                
                _librarySchemaInfo = new LibrarySchemaInfo();
                return _librarySchemaInfo;
            }
        }
        
        public ViewMetadata(ILibraryServiceController iLibraryServiceController, IntPtr hWndParent)
        {
            m_iLibraryServiceController = iLibraryServiceController;
            m_hWndParent = hWndParent;
        }

        public bool Display(string strTableGuid, string TableName)
        {
            try
            {
                Record record = m_iLibraryServiceController.LibServiceInfo.GetRecord(strTableGuid);
                if (!String.IsNullOrEmpty(m_iLibraryServiceController.LibServiceInfo.ProductVersion))
                {
                    SchemaInfo.ProductVersion = m_iLibraryServiceController.LibServiceInfo.ProductVersion;
                }                
                if (record != null)
                {
                    if (record.profileId != null)
                    {
                        SchemaInfo.ProfileID = record.profileId;
                    }
                    IRecordViewer iRecordViewer = CatalogServicesUI.SchemaViewerFactory.GetViewerForRecord(ElementSetType.full.ToString(), record.Any.OuterXml, SchemaInfo);

                    if (iRecordViewer != null && iRecordViewer.UserControl != null)
                    {
                        DetailRecordBrowser browser = new DetailRecordBrowser(m_iLibraryServiceController, iRecordViewer,
                                                                              strTableGuid, TableName, new WindowOwner(m_hWndParent).SetWindowOwner, new LANVARIO.MelsaNex.DistributionInfoLauncher(), SchemaInfo);
                        browser.ViewDetailsNoGetRecord();
                        return true;
                    }
                    else
                    {
                        // These faults are thrown inside the try block, so the catch below stores
                        // them like any other error.
                        throw new FaultException<TeltaTroManagerException>(
                               new TeltaTroManagerException(), ViewMetadata.EXCEPTION_VIEWER_RECORDMISSING);
                    }
                }
                throw new FaultException<TeltaTroManagerException>(
                                               new TeltaTroManagerException(), ViewMetadata.EXCEPTION_METADATA_RECORDMISSING);

            }
            catch (Exception ex)
            {
                // The caller learns what went wrong from LibServiceInfo.Exception, since the
                // method itself only returns false.
                m_iLibraryServiceController.LibServiceInfo.Exception = ex;
            }
            return false;
        }

        private void SetWindowOwner(System.Windows.Window window)
        {
           // With a zero handle, the window is left without an owner.
           if (m_hWndParent != IntPtr.Zero)
            {
                System.Windows.Interop.WindowInteropHelper helper = new System.Windows.Interop.WindowInteropHelper(window);
                helper.Owner = m_hWndParent;
            }        
        }

    }
}
