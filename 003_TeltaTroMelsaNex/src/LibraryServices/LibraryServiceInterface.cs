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
    
    /// <summary>
    /// Contract defining Library Service web operations.
    /// </summary>
    [ServiceContract(Namespace = "http://www.lanvario.com/mimgr/library/ws/v1", ConfigurationName = "TeltaTro.MelsaNex.LibraryServices.LibraryServiceInterface")]
    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    public interface LibraryServiceInterface
    {
        [FaultContract(typeof(TeltaTroManagerException), Action = "", Name = "TeltaTroManagerException", Namespace = "http://www.lanvario.com/mimgr/library/v1")]
        [OperationContract(Action = "", ReplyAction = "*")]
        [ServiceKnownType(typeof(Request))]
        [ServiceKnownType(typeof(Response))]
        [XmlSerializerFormat]
        getCapabilitiesResponse1 getCapabilities(getCapabilitiesRequest1 request);

        [OperationContract(AsyncPattern = true, Action = "", ReplyAction = "*")]
        IAsyncResult BegingetCapabilities(getCapabilitiesRequest1 request, AsyncCallback callback, object asyncState);

        getCapabilitiesResponse1 EndgetCapabilities(IAsyncResult result);

        [FaultContract(typeof(TeltaTroManagerException), Action = "", Name = "TeltaTroManagerException", Namespace = "http://www.lanvario.com/mimgr/library/v1")]
        [OperationContract(Action = "", ReplyAction = "*")]
        [ServiceKnownType(typeof(Request))]
        [ServiceKnownType(typeof(Response))]
        [XmlSerializerFormat]
        insertRecordResponse1 insertRecord(insertRecordRequest1 request);

        [OperationContract(AsyncPattern = true, Action = "", ReplyAction = "*")]
        IAsyncResult BegininsertRecord(insertRecordRequest1 request, AsyncCallback callback, object asyncState);

        insertRecordResponse1 EndinsertRecord(IAsyncResult result);

        [FaultContract(typeof(TeltaTroManagerException), Action = "", Name = "TeltaTroManagerException", Namespace = "http://www.lanvario.com/mimgr/library/v1")]
        [OperationContract(Action = "", ReplyAction = "*")]
        [ServiceKnownType(typeof(Request))]
        [ServiceKnownType(typeof(Response))]
        [XmlSerializerFormat]
        updateRecordResponse1 updateRecord(updateRecordRequest1 request);

        [OperationContract(AsyncPattern = true, Action = "", ReplyAction = "*")]
        IAsyncResult BeginupdateRecord(updateRecordRequest1 request, AsyncCallback callback, object asyncState);

        updateRecordResponse1 EndupdateRecord(IAsyncResult result);

        [FaultContract(typeof(TeltaTroManagerException), Action = "", Name = "TeltaTroManagerException", Namespace = "http://www.lanvario.com/mimgr/library/v1")]
        [OperationContract(Action = "", ReplyAction = "*")]
        [ServiceKnownType(typeof(Request))]
        [ServiceKnownType(typeof(Response))]
        [XmlSerializerFormat]
        updateRecordByIdResponse1 updateRecordById(updateRecordByIdRequest1 request);

        [OperationContract(AsyncPattern = true, Action = "", ReplyAction = "*")]
        IAsyncResult BeginupdateRecordById(updateRecordByIdRequest1 request, AsyncCallback callback, object asyncState);

        updateRecordByIdResponse1 EndupdateRecordById(IAsyncResult result);

        [FaultContract(typeof(TeltaTroManagerException), Action = "", Name = "TeltaTroManagerException", Namespace = "http://www.lanvario.com/mimgr/library/v1")]
        [OperationContract(Action = "", ReplyAction = "*")]
        [ServiceKnownType(typeof(Request))]
        [ServiceKnownType(typeof(Response))]
        [XmlSerializerFormat]
        isManagedResponse1 isManaged(isManagedRequest1 request);

        [OperationContract(AsyncPattern = true, Action = "", ReplyAction = "*")]
        IAsyncResult BeginisManaged(isManagedRequest1 request, AsyncCallback callback, object asyncState);

        isManagedResponse1 EndisManaged(IAsyncResult result);

        [FaultContract(typeof(TeltaTroManagerException), Action = "", Name = "TeltaTroManagerException", Namespace = "http://www.lanvario.com/mimgr/library/v1")]
        [OperationContract(Action = "", ReplyAction = "*")]
        [ServiceKnownType(typeof(Request))]
        [ServiceKnownType(typeof(Response))]
        [XmlSerializerFormat]
        getCatalogsResponse1 getCatalogs(getCatalogsRequest1 request);

        [OperationContract(AsyncPattern = true, Action = "", ReplyAction = "*")]
        IAsyncResult BegingetCatalogs(getCatalogsRequest1 request, AsyncCallback callback, object asyncState);

        getCatalogsResponse1 EndgetCatalogs(IAsyncResult result);

        [FaultContract(typeof(TeltaTroManagerException), Action = "", Name = "TeltaTroManagerException", Namespace = "http://www.lanvario.com/mimgr/library/v1")]
        [OperationContract(Action = "", ReplyAction = "*")]
        [ServiceKnownType(typeof(Request))]
        [ServiceKnownType(typeof(Response))]
        [XmlSerializerFormat]
        getRecordResponse1 getRecord(getRecordRequest1 request);

        [OperationContract(AsyncPattern = true, Action = "", ReplyAction = "*")]
        IAsyncResult BegingetRecord(getRecordRequest1 request, AsyncCallback callback, object asyncState);

        getRecordResponse1 EndgetRecord(IAsyncResult result);

        [FaultContract(typeof(TeltaTroManagerException), Action = "", Name = "TeltaTroManagerException", Namespace = "http://www.lanvario.com/mimgr/library/v1")]
        [OperationContract(Action = "", ReplyAction = "*")]
        [ServiceKnownType(typeof(Request))]
        [ServiceKnownType(typeof(Response))]
        [XmlSerializerFormat]
        listFolderEntriesResponse1 listFolderEntries(listFolderEntriesRequest1 request);

        [OperationContract(AsyncPattern = true, Action = "", ReplyAction = "*")]
        IAsyncResult BeginlistFolderEntries(listFolderEntriesRequest1 request, AsyncCallback callback, object asyncState);

        listFolderEntriesResponse1 EndlistFolderEntries(IAsyncResult result);

        [FaultContract(typeof(TeltaTroManagerException), Action = "", Name = "TeltaTroManagerException", Namespace = "http://www.lanvario.com/mimgr/library/v1")]
        [OperationContract(Action = "", ReplyAction = "*")]
        [ServiceKnownType(typeof(Request))]
        [ServiceKnownType(typeof(Response))]
        [XmlSerializerFormat]
        getNamedResourceResponse1 getNamedResource(getNamedResourceRequest1 request);

        [OperationContract(AsyncPattern = true, Action = "", ReplyAction = "*")]
        IAsyncResult BegingetNamedResource(getNamedResourceRequest1 request, AsyncCallback callback, object asyncState);

        getNamedResourceResponse1 EndgetNamedResource(IAsyncResult result);

        [FaultContract(typeof(TeltaTroManagerException), Action = "", Name = "TeltaTroManagerException", Namespace = "http://www.lanvario.com/mimgr/library/v1")]
        [OperationContract(Action = "", ReplyAction = "*")]
        [ServiceKnownType(typeof(Request))]
        [ServiceKnownType(typeof(Response))]
        [XmlSerializerFormat]
        getNamedResourceResponse1 getNamedResourceById(getNamedResourceByIdRequest1 request);

        [OperationContract(AsyncPattern = true, Action = "", ReplyAction = "*")]
        IAsyncResult BegingetNamedResourceById(getNamedResourceByIdRequest1 request, AsyncCallback callback, object asyncState);

        getNamedResourceResponse1 EndgetNamedResourceById(IAsyncResult result);

        [FaultContract(typeof(TeltaTroManagerException), Action = "", Name = "TeltaTroManagerException", Namespace = "http://www.lanvario.com/mimgr/library/v1")]
        [OperationContract(Action = "", ReplyAction = "*")]
        [ServiceKnownType(typeof(Request))]
        [ServiceKnownType(typeof(Response))]
        [XmlSerializerFormat]
        uploadDataResponse uploadData(uploadDataRequest request);

        [OperationContract(AsyncPattern = true, Action = "", ReplyAction = "*")]
        IAsyncResult BeginuploadData(uploadDataRequest request, AsyncCallback callback, object asyncState);

        uploadDataResponse EnduploadData(IAsyncResult result);

        [FaultContract(typeof(TeltaTroManagerException), Action = "", Name = "TeltaTroManagerException", Namespace = "http://www.lanvario.com/mimgr/library/v1")]
        [OperationContract(Action = "", ReplyAction = "*")]
        [ServiceKnownType(typeof(Request))]
        [ServiceKnownType(typeof(Response))]
        [XmlSerializerFormat]
        isDataSourceLocationReadOnlyResponse1 isDataSourceLocationReadOnly(isDataSourceLocationReadOnlyRequest1 request);

        [OperationContract(AsyncPattern = true, Action = "", ReplyAction = "*")]
        IAsyncResult BeginisDataSourceLocationReadOnly(isDataSourceLocationReadOnlyRequest1 request, AsyncCallback callback, object asyncState);

        isDataSourceLocationReadOnlyResponse1 EndisDataSourceLocationReadOnly(IAsyncResult result);

        [FaultContract(typeof(TeltaTroManagerException), Action = "", Name = "TeltaTroManagerException", Namespace = "http://www.lanvario.com/mimgr/library/v1")]
        [OperationContract(Action = "", ReplyAction = "*")]
        [ServiceKnownType(typeof(Request))]
        [ServiceKnownType(typeof(Response))]
        [XmlSerializerFormat]
        canEditMetadataResponse1 canEditMetadata(canEditMetadataRequest1 request);

        [OperationContract(AsyncPattern = true, Action = "", ReplyAction = "*")]
        IAsyncResult BegincanEditMetadata(canEditMetadataRequest1 request, AsyncCallback callback, object asyncState);

        canEditMetadataResponse1 EndcanEditMetadata(IAsyncResult result);

        [FaultContract(typeof(TeltaTroManagerException), Action = "", Name = "TeltaTroManagerException", Namespace = "http://www.lanvario.com/mimgr/library/v1")]
        [OperationContract(Action = "", ReplyAction = "*")]
        [ServiceKnownType(typeof(Request))]
        [ServiceKnownType(typeof(Response))]
        [XmlSerializerFormat]
        isHarvestedFileResponse1 isHarvestedFile(isHarvestedFileRequest1 request);

        [OperationContract(AsyncPattern = true, Action = "", ReplyAction = "*")]
        IAsyncResult BeginisHarvestedFile(isHarvestedFileRequest1 request, AsyncCallback callback, object asyncState);

        isHarvestedFileResponse1 EndisHarvestedFile(IAsyncResult result);
    }
}
