namespace TeltaTro.MelsaNex.LibraryServices {
    using System;
    using System.ServiceModel;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3053")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class Capabilities {
        private System.DateTime currentTimeField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public System.DateTime CurrentTime {
            get {
                return this.currentTimeField;
            }
            set {
                this.currentTimeField = value;
            }
        }
    }
    
    [MessageContract(WrapperName="GetCapabilitiesRequest", WrapperNamespace="InteropManager.MiLibraryServiceClient.LibraryService", IsWrapped=true)]
    public partial class GetCapabilitiesRequest {
        
        /// <remarks/>
        [MessageBodyMember(Namespace="InteropManager.MiLibraryServiceClient.LibraryService", Order=0)]
        public string Version;
        
        public GetCapabilitiesRequest() {
        }
        
        public GetCapabilitiesRequest(string Version) {
            this.Version = Version;
        }
    }
    
    [MessageContract(WrapperName="GetCapabilitiesResponse", WrapperNamespace="InteropManager.MiLibraryServiceClient.LibraryService", IsWrapped=true)]
    /// <remarks/>
    public partial class GetCapabilitiesResponse {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Namespace="InteropManager.MiLibraryServiceClient.LibraryService", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public Capabilities Capabilities;
        
        public GetCapabilitiesResponse() {
        }
        
        public GetCapabilitiesResponse(Capabilities Capabilities) {
            this.Capabilities = Capabilities;
        }
    }
    
    [MessageContract(WrapperName="InsertRecordRequest", WrapperNamespace="InteropManager.MiLibraryServiceClient.LibraryService", IsWrapped=true)]
    public partial class InsertRecordRequest {
        
        /// <remarks/>
        [MessageBodyMember(Namespace="InteropManager.MiLibraryServiceClient.LibraryService", Order=0)]
        public string Record;
        
        public InsertRecordRequest() {
        }
        
        public InsertRecordRequest(string Record) {
            this.Record = Record;
        }
    }
    
    [MessageContract(WrapperName="InsertRecordResponse", WrapperNamespace="InteropManager.MiLibraryServiceClient.LibraryService", IsWrapped=true)]
    /// <remarks/>
    public partial class InsertRecordResponse {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Namespace="InteropManager.MiLibraryServiceClient.LibraryService", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public System.Xml.XmlElement IdentifierToken;
        
        public InsertRecordResponse() {
        }
        
        public InsertRecordResponse(System.Xml.XmlElement IdentifierToken) {
            this.IdentifierToken = IdentifierToken;
        }
    }
    
    [MessageContract(WrapperName="UpdateRecordRequest", WrapperNamespace="InteropManager.MiLibraryServiceClient.LibraryService", IsWrapped=true)]
    public partial class UpdateRecordRequest {
        
        /// <remarks/>
        [MessageBodyMember(Namespace="InteropManager.MiLibraryServiceClient.LibraryService", Order=0)]
        public string Record;
        
        public UpdateRecordRequest() {
        }
        
        public UpdateRecordRequest(string Record) {
            this.Record = Record;
        }
    }
    
    [MessageContract(WrapperName="UpdateRecordResponse", WrapperNamespace="InteropManager.MiLibraryServiceClient.LibraryService", IsWrapped=true)]
    /// <remarks/>
    public partial class UpdateRecordResponse {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Namespace="InteropManager.MiLibraryServiceClient.LibraryService", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public System.Xml.XmlElement IdentifierToken;
        
        public UpdateRecordResponse() {
        }
        
        public UpdateRecordResponse(System.Xml.XmlElement IdentifierToken) {
            this.IdentifierToken = IdentifierToken;
        }
    }
    
    [MessageContract(WrapperName="UpdateRecordByIdRequest", WrapperNamespace="InteropManager.MiLibraryServiceClient.LibraryService", IsWrapped=true)]
    public partial class UpdateRecordByIdRequest {
        
        /// <remarks/>
        [MessageBodyMember(Namespace="InteropManager.MiLibraryServiceClient.LibraryService", Order=0)]
        public string Record;
        
        /// <remarks/>
        [MessageBodyMember(Namespace="InteropManager.MiLibraryServiceClient.LibraryService", Order=1)]
        public string Identifier;
        
        public UpdateRecordByIdRequest() {
        }
        
        public UpdateRecordByIdRequest(string Record, string Identifier) {
            this.Record = Record;
            this.Identifier = Identifier;
        }
    }
    
    [MessageContract(WrapperName="UpdateRecordByIdResponse", WrapperNamespace="InteropManager.MiLibraryServiceClient.LibraryService", IsWrapped=true)]
    /// <remarks/>
    public partial class UpdateRecordByIdResponse {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Namespace="InteropManager.MiLibraryServiceClient.LibraryService", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public System.Xml.XmlElement IdentifierToken;
        
        public UpdateRecordByIdResponse() {
        }
        
        public UpdateRecordByIdResponse(System.Xml.XmlElement IdentifierToken) {
            this.IdentifierToken = IdentifierToken;
        }
    }
    
    [MessageContract(WrapperName="IsManagedRequest", WrapperNamespace="InteropManager.MiLibraryServiceClient.LibraryService", IsWrapped=true)]
    public partial class IsManagedRequest {
        
        /// <remarks/>
        [MessageBodyMember(Namespace="InteropManager.MiLibraryServiceClient.LibraryService", Order=0)]
        public bool DataServiceIntegrationRequired;
        
        public IsManagedRequest() {
        }
        
        public IsManagedRequest(bool DataServiceIntegrationRequired) {
            this.DataServiceIntegrationRequired = DataServiceIntegrationRequired;
        }
    }
    
    [MessageContract(WrapperName="IsManagedResponse", WrapperNamespace="InteropManager.MiLibraryServiceClient.LibraryService", IsWrapped=true)]
    /// <remarks/>
    public partial class IsManagedResponse {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Namespace="InteropManager.MiLibraryServiceClient.LibraryService", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool isManaged;
        
        public IsManagedResponse() {
        }
        
        public IsManagedResponse(bool isManaged) {
            this.isManaged = isManaged;
        }
    }
    
    [MessageContract(WrapperName="GetCatalogsRequest", WrapperNamespace="InteropManager.MiLibraryServiceClient.LibraryService", IsWrapped=true)]
    public partial class GetCatalogsRequest {
        public GetCatalogsRequest() {
        }
    }
    
    [MessageContract(WrapperName="GetCatalogsResponse", WrapperNamespace="InteropManager.MiLibraryServiceClient.LibraryService", IsWrapped=true)]
    /// <remarks/>
    public partial class GetCatalogsResponse {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(Namespace="InteropManager.MiLibraryServiceClient.LibraryService", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlArrayItemAttribute("Catalog", Namespace="InteropManager.MiLibraryServiceClient.LibraryService", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        public System.Xml.XmlElement[] Catalogue;
        
        public GetCatalogsResponse() {
        }
        
        public GetCatalogsResponse(System.Xml.XmlElement[] Catalogue) {
            this.Catalogue = Catalogue;
        }
    }
    
    [MessageContract(WrapperName="GetRecordRequest", WrapperNamespace="InteropManager.MiLibraryServiceClient.LibraryService", IsWrapped=true)]
    public partial class GetRecordRequest {
        
        /// <remarks/>
        [MessageBodyMember(Namespace="InteropManager.MiLibraryServiceClient.LibraryService", Order=0)]
        public string Name;
        
        public GetRecordRequest() {
        }
        
        public GetRecordRequest(string Name) {
            this.Name = Name;
        }
    }
    
    [MessageContract(WrapperName="GetRecordResponse", WrapperNamespace="InteropManager.MiLibraryServiceClient.LibraryService", IsWrapped=true)]
    /// <remarks/>
    public partial class GetRecordResponse {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Namespace="InteropManager.MiLibraryServiceClient.LibraryService", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Record;
        
        public GetRecordResponse() {
        }
        
        public GetRecordResponse(string Record) {
            this.Record = Record;
        }
    }
    
    [MessageContract(WrapperName="ListFolderEntriesRequest", WrapperNamespace="InteropManager.MiLibraryServiceClient.LibraryService", IsWrapped=true)]
    public partial class ListFolderEntriesRequest {
        
        /// <remarks/>
        [MessageBodyMember(Namespace="InteropManager.MiLibraryServiceClient.LibraryService", Order=0)]
        public int returnCount;
        
        /// <remarks/>
        [MessageBodyMember(Namespace="InteropManager.MiLibraryServiceClient.LibraryService", Order=1)]
        public int startIndex;
        
        /// <remarks/>
        [MessageBodyMember(Namespace="InteropManager.MiLibraryServiceClient.LibraryService", Order=2)]
        public bool includeFolders;
        
        /// <remarks/>
        [MessageBodyMember(Namespace="InteropManager.MiLibraryServiceClient.LibraryService", Order=3)]
        public bool includeRecords;
        
        /// <remarks/>
        [MessageBodyMember(Namespace="InteropManager.MiLibraryServiceClient.LibraryService", Order=4)]
        public string parentIdentifier;
        
        /// <remarks/>
        [MessageBodyMember(Namespace="InteropManager.MiLibraryServiceClient.LibraryService", Order=5)]
        public string provider;
        
        /// <remarks/>
        [MessageBodyMember(Namespace="InteropManager.MiLibraryServiceClient.LibraryService", Order=6)]
        public string[] keyword;
        
        /// <remarks/>
        [MessageBodyMember(Namespace="InteropManager.MiLibraryServiceClient.LibraryService", Order=7)]
        public string metadataLanguage;
        
        /// <remarks/>
        [MessageBodyMember(Namespace="InteropManager.MiLibraryServiceClient.LibraryService", Order=8)]
        public string[] advancedSearch;
        
        public ListFolderEntriesRequest() {
        }
        
        public ListFolderEntriesRequest(int returnCount, int startIndex, bool includeFolders, bool includeRecords, string parentIdentifier, string provider, string[] keyword, string metadataLanguage, string[] advancedSearch) {
            this.returnCount = returnCount;
            this.startIndex = startIndex;
            this.includeFolders = includeFolders;
            this.includeRecords = includeRecords;
            this.parentIdentifier = parentIdentifier;
            this.provider = provider;
            this.keyword = keyword;
            this.metadataLanguage = metadataLanguage;
            this.advancedSearch = advancedSearch;
        }
    }
    
    [MessageContract(WrapperName="ListFolderEntriesResponse", WrapperNamespace="InteropManager.MiLibraryServiceClient.LibraryService", IsWrapped=true)]
    /// <remarks/>
    public partial class ListFolderEntriesResponse {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(Namespace="InteropManager.MiLibraryServiceClient.LibraryService", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlArrayItemAttribute("entry", Namespace="InteropManager.MiLibraryServiceClient.LibraryService", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        public System.Xml.XmlElement[] entry;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Namespace="InteropManager.MiLibraryServiceClient.LibraryService", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int totalEntries;
        
        public ListFolderEntriesResponse() {
        }
        
        public ListFolderEntriesResponse(System.Xml.XmlElement[] entry, int totalEntries) {
            this.entry = entry;
            this.totalEntries = totalEntries;
        }
    }
    
    [MessageContract(WrapperName="GetNamedResourceRequest", WrapperNamespace="InteropManager.MiLibraryServiceClient.LibraryService", IsWrapped=true)]
    public partial class GetNamedResourceRequest {
        
        /// <remarks/>
        [MessageBodyMember(Namespace="InteropManager.MiLibraryServiceClient.LibraryService", Order=0)]
        public string fullyQualifiedName;
        
        public GetNamedResourceRequest() {
        }
        
        public GetNamedResourceRequest(string fullyQualifiedName) {
            this.fullyQualifiedName = fullyQualifiedName;
        }
    }
    
    [MessageContract(WrapperName="GetNamedResourceByIdRequest", WrapperNamespace="InteropManager.MiLibraryServiceClient.LibraryService", IsWrapped=true)]
    public partial class GetNamedResourceByIdRequest {
        
        /// <remarks/>
        [MessageBodyMember(Namespace="InteropManager.MiLibraryServiceClient.LibraryService", Order=0)]
        public string identifier;
        
        /// <remarks/>
        [MessageBodyMember(Namespace="InteropManager.MiLibraryServiceClient.LibraryService", Order=1)]
        public string fullyQualifiedName;
        
        public GetNamedResourceByIdRequest() {
        }
        
        public GetNamedResourceByIdRequest(string identifier, string fullyQualifiedName) {
            this.identifier = identifier;
            this.fullyQualifiedName = fullyQualifiedName;
        }
    }
    
    [MessageContract(WrapperName="GetNamedResourceResponse", WrapperNamespace="InteropManager.MiLibraryServiceClient.LibraryService", IsWrapped=true)]
    /// <remarks/>
    public partial class GetNamedResourceResponse {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Namespace="InteropManager.MiLibraryServiceClient.LibraryService", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public byte[] data;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Namespace="InteropManager.MiLibraryServiceClient.LibraryService", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string mimeType;
        
        public GetNamedResourceResponse() {
        }
        
        public GetNamedResourceResponse(byte[] data, string mimeType) {
            this.data = data;
            this.mimeType = mimeType;
        }
    }
    
    [MessageContract(WrapperName="uploadDataRequest", WrapperNamespace="InteropManager.MiLibraryServiceClient.LibraryService", IsWrapped=true)]
    public partial class uploadDataRequest {
        
        /// <remarks/>
        [MessageHeader(Namespace="InteropManager.MiLibraryServiceClient.LibraryService")]
        public string UploadDataLocation;
        
        /// <remarks/>
        [MessageBodyMember(Namespace="InteropManager.MiLibraryServiceClient.LibraryService", Order=0)]
        public System.IO.Stream Data;
        
        public uploadDataRequest() {
        }
        
        public uploadDataRequest(string UploadDataLocation, System.IO.Stream Data) {
            this.UploadDataLocation = UploadDataLocation;
            this.Data = Data;
        }
    }
    
    [MessageContract(WrapperName="uploadDataResponse", WrapperNamespace="InteropManager.MiLibraryServiceClient.LibraryService", IsWrapped=true)]
    /// <remarks/>
    public partial class uploadDataResponse {
        
        /// <remarks/>
        [MessageBodyMember(Namespace="InteropManager.MiLibraryServiceClient.LibraryService", Order=0)]
        public bool Status;
        
        /// <remarks/>
        [MessageBodyMember(Namespace="InteropManager.MiLibraryServiceClient.LibraryService", Order=1)]
        public int InsertedRecords;
        
        /// <remarks/>
        [MessageBodyMember(Namespace="InteropManager.MiLibraryServiceClient.LibraryService", Order=2)]
        public int UpdatedRecords;
        
        /// <remarks/>
        [MessageBodyMember(Namespace="InteropManager.MiLibraryServiceClient.LibraryService", Order=3)]
        public int SkippedRecords;
        
        public uploadDataResponse() {
        }
        
        public uploadDataResponse(bool Status, int InsertedRecords, int UpdatedRecords, int SkippedRecords) {
            this.Status = Status;
            this.InsertedRecords = InsertedRecords;
            this.UpdatedRecords = UpdatedRecords;
            this.SkippedRecords = SkippedRecords;
        }
    }
    
    [MessageContract(WrapperName="IsDataSourceLocationReadOnlyRequest", WrapperNamespace="InteropManager.MiLibraryServiceClient.LibraryService", IsWrapped=true)]
    public partial class IsDataSourceLocationReadOnlyRequest {
        
        /// <remarks/>
        [MessageBodyMember(Namespace="InteropManager.MiLibraryServiceClient.LibraryService", Order=0)]
        public string UploadDataLocation;
        
        public IsDataSourceLocationReadOnlyRequest() {
        }
        
        public IsDataSourceLocationReadOnlyRequest(string UploadDataLocation) {
            this.UploadDataLocation = UploadDataLocation;
        }
    }
    
    [MessageContract(WrapperName="IsDataSourceLocationReadOnlyResponse", WrapperNamespace="InteropManager.MiLibraryServiceClient.LibraryService", IsWrapped=true)]
    /// <remarks/>
    public partial class IsDataSourceLocationReadOnlyResponse {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Namespace="InteropManager.MiLibraryServiceClient.LibraryService", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool IsReadOnly;
        
        public IsDataSourceLocationReadOnlyResponse() {
        }
        
        public IsDataSourceLocationReadOnlyResponse(bool IsReadOnly) {
            this.IsReadOnly = IsReadOnly;
        }
    }
    
    [MessageContract(WrapperName="canEditMetadataRequest", WrapperNamespace="InteropManager.MiLibraryServiceClient.LibraryService", IsWrapped=true)]
    public partial class CanEditMetadataRequest {
        
        /// <remarks/>
        [MessageBodyMember(Namespace="InteropManager.MiLibraryServiceClient.LibraryService", Order=0)]
        public string application;
        
        /// <remarks/>
        [MessageBodyMember(Namespace="InteropManager.MiLibraryServiceClient.LibraryService", Order=1)]
        public string Identifier;
        
        public CanEditMetadataRequest() {
        }
        
        public CanEditMetadataRequest(string application, string Identifier) {
            this.application = application;
            this.Identifier = Identifier;
        }
    }
    
    [MessageContract(WrapperName="canEditMetadataResponse", WrapperNamespace="InteropManager.MiLibraryServiceClient.LibraryService", IsWrapped=true)]
    /// <remarks/>
    public partial class CanEditMetadataResponse {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Namespace="InteropManager.MiLibraryServiceClient.LibraryService", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool CanDelete;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Namespace="InteropManager.MiLibraryServiceClient.LibraryService", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool CanUpdate;
        
        public CanEditMetadataResponse() {
        }
        
        public CanEditMetadataResponse(bool CanDelete, bool CanUpdate) {
            this.CanDelete = CanDelete;
            this.CanUpdate = CanUpdate;
        }
    }
    
    [MessageContract(WrapperName="isHarvestedFileRequest", WrapperNamespace="InteropManager.MiLibraryServiceClient.LibraryService", IsWrapped=true)]
    public partial class IsHarvestedFileRequest {
        
        /// <remarks/>
        [MessageBodyMember(Namespace="InteropManager.MiLibraryServiceClient.LibraryService", Order=0)]
        public string Identifier;
        
        public IsHarvestedFileRequest() {
        }
        
        public IsHarvestedFileRequest(string Identifier) {
            this.Identifier = Identifier;
        }
    }
    
    [MessageContract(WrapperName="isHarvestedFileResponse", WrapperNamespace="InteropManager.MiLibraryServiceClient.LibraryService", IsWrapped=true)]
    /// <remarks/>
    public partial class IsHarvestedFileResponse {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Namespace="InteropManager.MiLibraryServiceClient.LibraryService", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool isHarvested;
        
        public IsHarvestedFileResponse() {
        }
        
        public IsHarvestedFileResponse(bool isHarvested) {
            this.isHarvested = isHarvested;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class getCapabilitiesRequest1 {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="InteropManager.MiLibraryServiceClient.LibraryService", Order=0)]
        public TeltaTro.MelsaNex.LibraryServices.GetCapabilitiesRequest GetCapabilitiesRequest;

        public getCapabilitiesRequest1() {
        }

        public getCapabilitiesRequest1(TeltaTro.MelsaNex.LibraryServices.GetCapabilitiesRequest GetCapabilitiesRequest) {
            this.GetCapabilitiesRequest = GetCapabilitiesRequest;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class getCapabilitiesResponse1 {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="InteropManager.MiLibraryServiceClient.LibraryService", Order=0, Name="GetCapabilitiesResponse")]
        [System.Xml.Serialization.XmlElementAttribute("GetCapabilitiesResponse", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public TeltaTro.MelsaNex.LibraryServices.GetCapabilitiesResponse GetCapabilitiesResponse;

        public getCapabilitiesResponse1() {
        }

        public getCapabilitiesResponse1(TeltaTro.MelsaNex.LibraryServices.GetCapabilitiesResponse GetCapabilitiesResponse) {
            this.GetCapabilitiesResponse = GetCapabilitiesResponse;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class insertRecordRequest1 {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="InteropManager.MiLibraryServiceClient.LibraryService", Order=0)]
        public TeltaTro.MelsaNex.LibraryServices.InsertRecordRequest InsertRecordRequest;

        public insertRecordRequest1() {
        }

        public insertRecordRequest1(TeltaTro.MelsaNex.LibraryServices.InsertRecordRequest InsertRecordRequest) {
            this.InsertRecordRequest = InsertRecordRequest;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class insertRecordResponse1 {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="InteropManager.MiLibraryServiceClient.LibraryService", Order=0, Name="InsertRecordResponse")]
        [System.Xml.Serialization.XmlElementAttribute("InsertRecordResponse", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public TeltaTro.MelsaNex.LibraryServices.InsertRecordResponse InsertRecordResponse;

        public insertRecordResponse1() {
        }

        public insertRecordResponse1(TeltaTro.MelsaNex.LibraryServices.InsertRecordResponse InsertRecordResponse) {
            this.InsertRecordResponse = InsertRecordResponse;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class updateRecordRequest1 {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="InteropManager.MiLibraryServiceClient.LibraryService", Order=0)]
        public TeltaTro.MelsaNex.LibraryServices.UpdateRecordRequest UpdateRecordRequest;

        public updateRecordRequest1() {
        }

        public updateRecordRequest1(TeltaTro.MelsaNex.LibraryServices.UpdateRecordRequest UpdateRecordRequest) {
            this.UpdateRecordRequest = UpdateRecordRequest;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class updateRecordResponse1 {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="InteropManager.MiLibraryServiceClient.LibraryService", Order=0, Name="UpdateRecordResponse")]
        [System.Xml.Serialization.XmlElementAttribute("UpdateRecordResponse", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public TeltaTro.MelsaNex.LibraryServices.UpdateRecordResponse UpdateRecordResponse;

        public updateRecordResponse1() {
        }

        public updateRecordResponse1(TeltaTro.MelsaNex.LibraryServices.UpdateRecordResponse UpdateRecordResponse) {
            this.UpdateRecordResponse = UpdateRecordResponse;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class updateRecordByIdRequest1 {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="InteropManager.MiLibraryServiceClient.LibraryService", Order=0)]
        public TeltaTro.MelsaNex.LibraryServices.UpdateRecordByIdRequest UpdateRecordByIdRequest;

        public updateRecordByIdRequest1() {
        }

        public updateRecordByIdRequest1(TeltaTro.MelsaNex.LibraryServices.UpdateRecordByIdRequest UpdateRecordByIdRequest) {
            this.UpdateRecordByIdRequest = UpdateRecordByIdRequest;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class updateRecordByIdResponse1 {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="InteropManager.MiLibraryServiceClient.LibraryService", Order=0, Name="UpdateRecordByIdResponse")]
        [System.Xml.Serialization.XmlElementAttribute("UpdateRecordByIdResponse", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public TeltaTro.MelsaNex.LibraryServices.UpdateRecordByIdResponse UpdateRecordByIdResponse;

        public updateRecordByIdResponse1() {
        }

        public updateRecordByIdResponse1(TeltaTro.MelsaNex.LibraryServices.UpdateRecordByIdResponse UpdateRecordByIdResponse) {
            this.UpdateRecordByIdResponse = UpdateRecordByIdResponse;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class isManagedRequest1 {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="InteropManager.MiLibraryServiceClient.LibraryService", Order=0)]
        public TeltaTro.MelsaNex.LibraryServices.IsManagedRequest IsManagedRequest;

        public isManagedRequest1() {
        }

        public isManagedRequest1(TeltaTro.MelsaNex.LibraryServices.IsManagedRequest IsManagedRequest) {
            this.IsManagedRequest = IsManagedRequest;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class isManagedResponse1 {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="InteropManager.MiLibraryServiceClient.LibraryService", Order=0, Name="IsManagedResponse")]
        [System.Xml.Serialization.XmlElementAttribute("IsManagedResponse", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public TeltaTro.MelsaNex.LibraryServices.IsManagedResponse IsManagedResponse;

        public isManagedResponse1() {
        }

        public isManagedResponse1(TeltaTro.MelsaNex.LibraryServices.IsManagedResponse IsManagedResponse) {
            this.IsManagedResponse = IsManagedResponse;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class getCatalogsRequest1 {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="InteropManager.MiLibraryServiceClient.LibraryService", Order=0)]
        public TeltaTro.MelsaNex.LibraryServices.GetCatalogsRequest GetCatalogsRequest;

        public getCatalogsRequest1() {
        }

        public getCatalogsRequest1(TeltaTro.MelsaNex.LibraryServices.GetCatalogsRequest GetCatalogsRequest) {
            this.GetCatalogsRequest = GetCatalogsRequest;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class getCatalogsResponse1 {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="InteropManager.MiLibraryServiceClient.LibraryService", Order=0, Name="GetCatalogsResponse")]
        [System.Xml.Serialization.XmlElementAttribute("GetCatalogsResponse", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public TeltaTro.MelsaNex.LibraryServices.GetCatalogsResponse GetCatalogsResponse;

        public getCatalogsResponse1() {
        }

        public getCatalogsResponse1(TeltaTro.MelsaNex.LibraryServices.GetCatalogsResponse GetCatalogsResponse) {
            this.GetCatalogsResponse = GetCatalogsResponse;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class getRecordRequest1 {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="InteropManager.MiLibraryServiceClient.LibraryService", Order=0)]
        public TeltaTro.MelsaNex.LibraryServices.GetRecordRequest GetRecordRequest;

        public getRecordRequest1() {
        }

        public getRecordRequest1(TeltaTro.MelsaNex.LibraryServices.GetRecordRequest GetRecordRequest) {
            this.GetRecordRequest = GetRecordRequest;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class getRecordResponse1 {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="InteropManager.MiLibraryServiceClient.LibraryService", Order=0, Name="GetRecordResponse")]
        [System.Xml.Serialization.XmlElementAttribute("GetRecordResponse", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public TeltaTro.MelsaNex.LibraryServices.GetRecordResponse GetRecordResponse;

        public getRecordResponse1() {
        }

        public getRecordResponse1(TeltaTro.MelsaNex.LibraryServices.GetRecordResponse GetRecordResponse) {
            this.GetRecordResponse = GetRecordResponse;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class listFolderEntriesRequest1 {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="InteropManager.MiLibraryServiceClient.LibraryService", Order=0)]
        public TeltaTro.MelsaNex.LibraryServices.ListFolderEntriesRequest ListFolderEntriesRequest;

        public listFolderEntriesRequest1() {
        }

        public listFolderEntriesRequest1(TeltaTro.MelsaNex.LibraryServices.ListFolderEntriesRequest ListFolderEntriesRequest) {
            this.ListFolderEntriesRequest = ListFolderEntriesRequest;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class listFolderEntriesResponse1 {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="InteropManager.MiLibraryServiceClient.LibraryService", Order=0, Name="ListFolderEntriesResponse")]
        [System.Xml.Serialization.XmlElementAttribute("ListFolderEntriesResponse", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public TeltaTro.MelsaNex.LibraryServices.ListFolderEntriesResponse ListFolderEntriesResponse;

        public listFolderEntriesResponse1() {
        }

        public listFolderEntriesResponse1(TeltaTro.MelsaNex.LibraryServices.ListFolderEntriesResponse ListFolderEntriesResponse) {
            this.ListFolderEntriesResponse = ListFolderEntriesResponse;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class getNamedResourceRequest1 {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="InteropManager.MiLibraryServiceClient.LibraryService", Order=0)]
        public TeltaTro.MelsaNex.LibraryServices.GetNamedResourceRequest GetNamedResourceRequest;

        public getNamedResourceRequest1() {
        }

        public getNamedResourceRequest1(TeltaTro.MelsaNex.LibraryServices.GetNamedResourceRequest GetNamedResourceRequest) {
            this.GetNamedResourceRequest = GetNamedResourceRequest;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class getNamedResourceResponse1 {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="InteropManager.MiLibraryServiceClient.LibraryService", Order=0, Name="GetNamedResourceResponse")]
        [System.Xml.Serialization.XmlElementAttribute("GetNamedResourceResponse", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public TeltaTro.MelsaNex.LibraryServices.GetNamedResourceResponse GetNamedResourceResponse;

        public getNamedResourceResponse1() {
        }

        public getNamedResourceResponse1(TeltaTro.MelsaNex.LibraryServices.GetNamedResourceResponse GetNamedResourceResponse) {
            this.GetNamedResourceResponse = GetNamedResourceResponse;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class getNamedResourceByIdRequest1 {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="InteropManager.MiLibraryServiceClient.LibraryService", Order=0)]
        public TeltaTro.MelsaNex.LibraryServices.GetNamedResourceByIdRequest GetNamedResourceByIdRequest;

        public getNamedResourceByIdRequest1() {
        }

        public getNamedResourceByIdRequest1(TeltaTro.MelsaNex.LibraryServices.GetNamedResourceByIdRequest GetNamedResourceByIdRequest) {
            this.GetNamedResourceByIdRequest = GetNamedResourceByIdRequest;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class isDataSourceLocationReadOnlyRequest1 {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="InteropManager.MiLibraryServiceClient.LibraryService", Order=0)]
        public TeltaTro.MelsaNex.LibraryServices.IsDataSourceLocationReadOnlyRequest IsDataSourceLocationReadOnlyRequest;

        public isDataSourceLocationReadOnlyRequest1() {
        }

        public isDataSourceLocationReadOnlyRequest1(TeltaTro.MelsaNex.LibraryServices.IsDataSourceLocationReadOnlyRequest IsDataSourceLocationReadOnlyRequest) {
            this.IsDataSourceLocationReadOnlyRequest = IsDataSourceLocationReadOnlyRequest;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class isDataSourceLocationReadOnlyResponse1 {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="InteropManager.MiLibraryServiceClient.LibraryService", Order=0, Name="IsDataSourceLocationReadOnlyResponse")]
        [System.Xml.Serialization.XmlElementAttribute("IsDataSourceLocationReadOnlyResponse", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public TeltaTro.MelsaNex.LibraryServices.IsDataSourceLocationReadOnlyResponse IsDataSourceLocationReadOnlyResponse;

        public isDataSourceLocationReadOnlyResponse1() {
        }

        public isDataSourceLocationReadOnlyResponse1(TeltaTro.MelsaNex.LibraryServices.IsDataSourceLocationReadOnlyResponse IsDataSourceLocationReadOnlyResponse) {
            this.IsDataSourceLocationReadOnlyResponse = IsDataSourceLocationReadOnlyResponse;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class canEditMetadataRequest1 {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="InteropManager.MiLibraryServiceClient.LibraryService", Order=0)]
        public TeltaTro.MelsaNex.LibraryServices.CanEditMetadataRequest CanEditMetadataRequest;

        public canEditMetadataRequest1() {
        }

        public canEditMetadataRequest1(TeltaTro.MelsaNex.LibraryServices.CanEditMetadataRequest CanEditMetadataRequest) {
            this.CanEditMetadataRequest = CanEditMetadataRequest;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class canEditMetadataResponse1 {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="InteropManager.MiLibraryServiceClient.LibraryService", Order=0, Name="CanEditMetadataResponse")]
        [System.Xml.Serialization.XmlElementAttribute("CanEditMetadataResponse", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public TeltaTro.MelsaNex.LibraryServices.CanEditMetadataResponse CanEditMetadataResponse;

        public canEditMetadataResponse1() {
        }

        public canEditMetadataResponse1(TeltaTro.MelsaNex.LibraryServices.CanEditMetadataResponse CanEditMetadataResponse) {
            this.CanEditMetadataResponse = CanEditMetadataResponse;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class isHarvestedFileRequest1 {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="InteropManager.MiLibraryServiceClient.LibraryService", Order=0)]
        public TeltaTro.MelsaNex.LibraryServices.IsHarvestedFileRequest IsHarvestedFileRequest;

        public isHarvestedFileRequest1() {
        }

        public isHarvestedFileRequest1(TeltaTro.MelsaNex.LibraryServices.IsHarvestedFileRequest IsHarvestedFileRequest) {
            this.IsHarvestedFileRequest = IsHarvestedFileRequest;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class isHarvestedFileResponse1 {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="InteropManager.MiLibraryServiceClient.LibraryService", Order=0, Name="IsHarvestedFileResponse")]
        [System.Xml.Serialization.XmlElementAttribute("IsHarvestedFileResponse", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public TeltaTro.MelsaNex.LibraryServices.IsHarvestedFileResponse IsHarvestedFileResponse;

        public isHarvestedFileResponse1() {
        }

        public isHarvestedFileResponse1(TeltaTro.MelsaNex.LibraryServices.IsHarvestedFileResponse IsHarvestedFileResponse) {
            this.IsHarvestedFileResponse = IsHarvestedFileResponse;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="InteropManager.MiLibraryServiceClient.LibraryService", ConfigurationName="TeltaTro.MelsaNex.LibraryServices.LibraryServiceInterface")]
    public interface LibraryServiceInterface {
        
        [System.ServiceModel.OperationContractAttribute(Action="InteropManager.MiLibraryServiceClient.LibraryService/getCapabilities", ReplyAction="InteropManager.MiLibraryServiceClient.LibraryService/getCapabilitiesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(TeltaTro.MelsaNex.LibraryServices.ExceptionReport), Action="InteropManager.MiLibraryServiceClient.LibraryService/getCapabilities/GetCapabiliti" +
            "esException", Name="ExceptionReport", Namespace="http://www.opengis.net/ows/1.1")]
        [System.ServiceModel.FaultContractAttribute(typeof(TeltaTro.MelsaNex.LibraryServices.TeltaTroManagerException), Name="TeltaTroManagerException", Namespace="http://www.lanvario.com/mimgr/library/v1")]
        TeltaTro.MelsaNex.LibraryServices.getCapabilitiesResponse1 getCapabilities(TeltaTro.MelsaNex.LibraryServices.getCapabilitiesRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="InteropManager.MiLibraryServiceClient.LibraryService/getCapabilities", ReplyAction="InteropManager.MiLibraryServiceClient.LibraryService/getCapabilitiesResponse")]
        System.IAsyncResult BegingetCapabilities(TeltaTro.MelsaNex.LibraryServices.getCapabilitiesRequest1 request, System.AsyncCallback callback, object asyncState);
        
        TeltaTro.MelsaNex.LibraryServices.getCapabilitiesResponse1 EndgetCapabilities(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="InteropManager.MiLibraryServiceClient.LibraryService/insertRecord", ReplyAction="InteropManager.MiLibraryServiceClient.LibraryService/insertRecordResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(TeltaTro.MelsaNex.LibraryServices.ExceptionReport), Action="InteropManager.MiLibraryServiceClient.LibraryService/insertRecord/InsertRecordEx" +
            "ception", Name="ExceptionReport", Namespace="http://www.opengis.net/ows/1.1")]
        [System.ServiceModel.FaultContractAttribute(typeof(TeltaTro.MelsaNex.LibraryServices.TeltaTroManagerException), Name="TeltaTroManagerException", Namespace="http://www.lanvario.com/mimgr/library/v1")]
        TeltaTro.MelsaNex.LibraryServices.insertRecordResponse1 insertRecord(TeltaTro.MelsaNex.LibraryServices.insertRecordRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="InteropManager.MiLibraryServiceClient.LibraryService/insertRecord", ReplyAction="InteropManager.MiLibraryServiceClient.LibraryService/insertRecordResponse")]
        System.IAsyncResult BegininsertRecord(TeltaTro.MelsaNex.LibraryServices.insertRecordRequest1 request, System.AsyncCallback callback, object asyncState);
        
        TeltaTro.MelsaNex.LibraryServices.insertRecordResponse1 EndinsertRecord(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="InteropManager.MiLibraryServiceClient.LibraryService/updateRecord", ReplyAction="InteropManager.MiLibraryServiceClient.LibraryService/updateRecordResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(TeltaTro.MelsaNex.LibraryServices.ExceptionReport), Action="InteropManager.MiLibraryServiceClient.LibraryService/updateRecord/UpdateRecordEx" +
            "ception", Name="ExceptionReport", Namespace="http://www.opengis.net/ows/1.1")]
        [System.ServiceModel.FaultContractAttribute(typeof(TeltaTro.MelsaNex.LibraryServices.TeltaTroManagerException), Name="TeltaTroManagerException", Namespace="http://www.lanvario.com/mimgr/library/v1")]
        TeltaTro.MelsaNex.LibraryServices.updateRecordResponse1 updateRecord(TeltaTro.MelsaNex.LibraryServices.updateRecordRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="InteropManager.MiLibraryServiceClient.LibraryService/updateRecord", ReplyAction="InteropManager.MiLibraryServiceClient.LibraryService/updateRecordResponse")]
        System.IAsyncResult BeginupdateRecord(TeltaTro.MelsaNex.LibraryServices.updateRecordRequest1 request, System.AsyncCallback callback, object asyncState);
        
        TeltaTro.MelsaNex.LibraryServices.updateRecordResponse1 EndupdateRecord(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="InteropManager.MiLibraryServiceClient.LibraryService/updateRecordById", ReplyAction="InteropManager.MiLibraryServiceClient.LibraryService/updateRecordByIdResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(TeltaTro.MelsaNex.LibraryServices.ExceptionReport), Action="InteropManager.MiLibraryServiceClient.LibraryService/updateRecordById/UpdateRe" +
            "cordByIdException", Name="ExceptionReport", Namespace="http://www.opengis.net/ows/1.1")]
        [System.ServiceModel.FaultContractAttribute(typeof(TeltaTro.MelsaNex.LibraryServices.TeltaTroManagerException), Name="TeltaTroManagerException", Namespace="http://www.lanvario.com/mimgr/library/v1")]
        TeltaTro.MelsaNex.LibraryServices.updateRecordByIdResponse1 updateRecordById(TeltaTro.MelsaNex.LibraryServices.updateRecordByIdRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="InteropManager.MiLibraryServiceClient.LibraryService/updateRecordById", ReplyAction="InteropManager.MiLibraryServiceClient.LibraryService/updateRecordByIdResponse")]
        System.IAsyncResult BeginupdateRecordById(TeltaTro.MelsaNex.LibraryServices.updateRecordByIdRequest1 request, System.AsyncCallback callback, object asyncState);
        
        TeltaTro.MelsaNex.LibraryServices.updateRecordByIdResponse1 EndupdateRecordById(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="InteropManager.MiLibraryServiceClient.LibraryService/isManaged", ReplyAction="InteropManager.MiLibraryServiceClient.LibraryService/isManagedResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(TeltaTro.MelsaNex.LibraryServices.ExceptionReport), Action="InteropManager.MiLibraryServiceClient.LibraryService/isManaged/IsManagedException" +
            "", Name="ExceptionReport", Namespace="http://www.opengis.net/ows/1.1")]
        [System.ServiceModel.FaultContractAttribute(typeof(TeltaTro.MelsaNex.LibraryServices.TeltaTroManagerException), Name="TeltaTroManagerException", Namespace="http://www.lanvario.com/mimgr/library/v1")]
        TeltaTro.MelsaNex.LibraryServices.isManagedResponse1 isManaged(TeltaTro.MelsaNex.LibraryServices.isManagedRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="InteropManager.MiLibraryServiceClient.LibraryService/isManaged", ReplyAction="InteropManager.MiLibraryServiceClient.LibraryService/isManagedResponse")]
        System.IAsyncResult BeginisManaged(TeltaTro.MelsaNex.LibraryServices.isManagedRequest1 request, System.AsyncCallback callback, object asyncState);
        
        TeltaTro.MelsaNex.LibraryServices.isManagedResponse1 EndisManaged(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="InteropManager.MiLibraryServiceClient.LibraryService/getCatalogs", ReplyAction="InteropManager.MiLibraryServiceClient.LibraryService/getCatalogsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(TeltaTro.MelsaNex.LibraryServices.ExceptionReport), Action="InteropManager.MiLibraryServiceClient.LibraryService/getCatalogs/GetCatalogsExc" +
            "eption", Name="ExceptionReport", Namespace="http://www.opengis.net/ows/1.1")]
        [System.ServiceModel.FaultContractAttribute(typeof(TeltaTro.MelsaNex.LibraryServices.TeltaTroManagerException), Name="TeltaTroManagerException", Namespace="http://www.lanvario.com/mimgr/library/v1")]
        TeltaTro.MelsaNex.LibraryServices.getCatalogsResponse1 getCatalogs(TeltaTro.MelsaNex.LibraryServices.getCatalogsRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="InteropManager.MiLibraryServiceClient.LibraryService/getCatalogs", ReplyAction="InteropManager.MiLibraryServiceClient.LibraryService/getCatalogsResponse")]
        System.IAsyncResult BegingetCatalogs(TeltaTro.MelsaNex.LibraryServices.getCatalogsRequest1 request, System.AsyncCallback callback, object asyncState);
        
        TeltaTro.MelsaNex.LibraryServices.getCatalogsResponse1 EndgetCatalogs(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="InteropManager.MiLibraryServiceClient.LibraryService/getRecord", ReplyAction="InteropManager.MiLibraryServiceClient.LibraryService/getRecordResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(TeltaTro.MelsaNex.LibraryServices.ExceptionReport), Action="InteropManager.MiLibraryServiceClient.LibraryService/getRecord/GetRecordException" +
            "", Name="ExceptionReport", Namespace="http://www.opengis.net/ows/1.1")]
        [System.ServiceModel.FaultContractAttribute(typeof(TeltaTro.MelsaNex.LibraryServices.TeltaTroManagerException), Name="TeltaTroManagerException", Namespace="http://www.lanvario.com/mimgr/library/v1")]
        TeltaTro.MelsaNex.LibraryServices.getRecordResponse1 getRecord(TeltaTro.MelsaNex.LibraryServices.getRecordRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="InteropManager.MiLibraryServiceClient.LibraryService/getRecord", ReplyAction="InteropManager.MiLibraryServiceClient.LibraryService/getRecordResponse")]
        System.IAsyncResult BegingetRecord(TeltaTro.MelsaNex.LibraryServices.getRecordRequest1 request, System.AsyncCallback callback, object asyncState);
        
        TeltaTro.MelsaNex.LibraryServices.getRecordResponse1 EndgetRecord(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="InteropManager.MiLibraryServiceClient.LibraryService/listFolderEntries", ReplyAction="InteropManager.MiLibraryServiceClient.LibraryService/listFolderEntriesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(TeltaTro.MelsaNex.LibraryServices.ExceptionReport), Action="InteropManager.MiLibraryServiceClient.LibraryService/listFolderEntries/ListFo" +
            "lderEntriesException", Name="ExceptionReport", Namespace="http://www.opengis.net/ows/1.1")]
        [System.ServiceModel.FaultContractAttribute(typeof(TeltaTro.MelsaNex.LibraryServices.TeltaTroManagerException), Name="TeltaTroManagerException", Namespace="http://www.lanvario.com/mimgr/library/v1")]
        TeltaTro.MelsaNex.LibraryServices.listFolderEntriesResponse1 listFolderEntries(TeltaTro.MelsaNex.LibraryServices.listFolderEntriesRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="InteropManager.MiLibraryServiceClient.LibraryService/listFolderEntries", ReplyAction="InteropManager.MiLibraryServiceClient.LibraryService/listFolderEntriesResponse")]
        System.IAsyncResult BeginlistFolderEntries(TeltaTro.MelsaNex.LibraryServices.listFolderEntriesRequest1 request, System.AsyncCallback callback, object asyncState);
        
        TeltaTro.MelsaNex.LibraryServices.listFolderEntriesResponse1 EndlistFolderEntries(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="InteropManager.MiLibraryServiceClient.LibraryService/getNamedResource", ReplyAction="InteropManager.MiLibraryServiceClient.LibraryService/getNamedResourceResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(TeltaTro.MelsaNex.LibraryServices.ExceptionReport), Action="InteropManager.MiLibraryServiceClient.LibraryService/getNamedResource/GetNamedResou" +
            "rceException", Name="ExceptionReport", Namespace="http://www.opengis.net/ows/1.1")]
        [System.ServiceModel.FaultContractAttribute(typeof(TeltaTro.MelsaNex.LibraryServices.TeltaTroManagerException), Name="TeltaTroManagerException", Namespace="http://www.lanvario.com/mimgr/library/v1")]
        TeltaTro.MelsaNex.LibraryServices.getNamedResourceResponse1 getNamedResource(TeltaTro.MelsaNex.LibraryServices.getNamedResourceRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="InteropManager.MiLibraryServiceClient.LibraryService/getNamedResource", ReplyAction="InteropManager.MiLibraryServiceClient.LibraryService/getNamedResourceResponse")]
        System.IAsyncResult BegingetNamedResource(TeltaTro.MelsaNex.LibraryServices.getNamedResourceRequest1 request, System.AsyncCallback callback, object asyncState);
        
        TeltaTro.MelsaNex.LibraryServices.getNamedResourceResponse1 EndgetNamedResource(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="InteropManager.MiLibraryServiceClient.LibraryService/getNamedResourceById", ReplyAction="InteropManager.MiLibraryServiceClient.LibraryService/getNamedResourceByIdResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(TeltaTro.MelsaNex.LibraryServices.ExceptionReport), Action="InteropManager.MiLibraryServiceClient.LibraryService/getNamedResourceById/GetNa" +
            "medResourceByIdException", Name="ExceptionReport", Namespace="http://www.opengis.net/ows/1.1")]
        [System.ServiceModel.FaultContractAttribute(typeof(TeltaTro.MelsaNex.LibraryServices.TeltaTroManagerException), Name="TeltaTroManagerException", Namespace="http://www.lanvario.com/mimgr/library/v1")]
        TeltaTro.MelsaNex.LibraryServices.getNamedResourceResponse1 getNamedResourceById(TeltaTro.MelsaNex.LibraryServices.getNamedResourceByIdRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="InteropManager.MiLibraryServiceClient.LibraryService/getNamedResourceById", ReplyAction="InteropManager.MiLibraryServiceClient.LibraryService/getNamedResourceByIdResponse")]
        System.IAsyncResult BegingetNamedResourceById(TeltaTro.MelsaNex.LibraryServices.getNamedResourceByIdRequest1 request, System.AsyncCallback callback, object asyncState);
        
        TeltaTro.MelsaNex.LibraryServices.getNamedResourceResponse1 EndgetNamedResourceById(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="InteropManager.MiLibraryServiceClient.LibraryService/uploadData", ReplyAction="InteropManager.MiLibraryServiceClient.LibraryService/uploadDataResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(TeltaTro.MelsaNex.LibraryServices.ExceptionReport), Action="InteropManager.MiLibraryServiceClient.LibraryService/uploadData/uploadDataExcep" +
            "tion", Name="ExceptionReport", Namespace="http://www.opengis.net/ows/1.1")]
        [System.ServiceModel.FaultContractAttribute(typeof(TeltaTro.MelsaNex.LibraryServices.TeltaTroManagerException), Name="TeltaTroManagerException", Namespace="http://www.lanvario.com/mimgr/library/v1")]
        TeltaTro.MelsaNex.LibraryServices.uploadDataResponse uploadData(TeltaTro.MelsaNex.LibraryServices.uploadDataRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="InteropManager.MiLibraryServiceClient.LibraryService/uploadData", ReplyAction="InteropManager.MiLibraryServiceClient.LibraryService/uploadDataResponse")]
        System.IAsyncResult BeginuploadData(TeltaTro.MelsaNex.LibraryServices.uploadDataRequest request, System.AsyncCallback callback, object asyncState);
        
        TeltaTro.MelsaNex.LibraryServices.uploadDataResponse EnduploadData(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="InteropManager.MiLibraryServiceClient.LibraryService/isDataSourceLocationReadOn" +
            "ly", ReplyAction="InteropManager.MiLibraryServiceClient.LibraryService/isDataSourceLocationReadOnlyRe" +
            "sponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(TeltaTro.MelsaNex.LibraryServices.ExceptionReport), Action="InteropManager.MiLibraryServiceClient.LibraryService/isDataSourceLocationReadOnly/" +
            "isDataSourceLocationReadOnlyException", Name="ExceptionReport", Namespace="http://www.opengis.net/ows/1.1")]
        [System.ServiceModel.FaultContractAttribute(typeof(TeltaTro.MelsaNex.LibraryServices.TeltaTroManagerException), Name="TeltaTroManagerException", Namespace="http://www.lanvario.com/mimgr/library/v1")]
        TeltaTro.MelsaNex.LibraryServices.isDataSourceLocationReadOnlyResponse1 isDataSourceLocationReadOnly(TeltaTro.MelsaNex.LibraryServices.isDataSourceLocationReadOnlyRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="InteropManager.MiLibraryServiceClient.LibraryService/isDataSourceLocationReadOn" +
            "ly", ReplyAction="InteropManager.MiLibraryServiceClient.LibraryService/isDataSourceLocationReadOnlyRe" +
            "sponse")]
        System.IAsyncResult BeginisDataSourceLocationReadOnly(TeltaTro.MelsaNex.LibraryServices.isDataSourceLocationReadOnlyRequest1 request, System.AsyncCallback callback, object asyncState);
        
        TeltaTro.MelsaNex.LibraryServices.isDataSourceLocationReadOnlyResponse1 EndisDataSourceLocationReadOnly(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="InteropManager.MiLibraryServiceClient.LibraryService/canEditMetadata", ReplyAction="InteropManager.MiLibraryServiceClient.LibraryService/canEditMetadataResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(TeltaTro.MelsaNex.LibraryServices.ExceptionReport), Action="InteropManager.MiLibraryServiceClient.LibraryService/canEditMetadata/canEditMetada" +
            "taException", Name="ExceptionReport", Namespace="http://www.opengis.net/ows/1.1")]
        [System.ServiceModel.FaultContractAttribute(typeof(TeltaTro.MelsaNex.LibraryServices.TeltaTroManagerException), Name="TeltaTroManagerException", Namespace="http://www.lanvario.com/mimgr/library/v1")]
        TeltaTro.MelsaNex.LibraryServices.canEditMetadataResponse1 canEditMetadata(TeltaTro.MelsaNex.LibraryServices.canEditMetadataRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="InteropManager.MiLibraryServiceClient.LibraryService/canEditMetadata", ReplyAction="InteropManager.MiLibraryServiceClient.LibraryService/canEditMetadataResponse")]
        System.IAsyncResult BegincanEditMetadata(TeltaTro.MelsaNex.LibraryServices.canEditMetadataRequest1 request, System.AsyncCallback callback, object asyncState);
        
        TeltaTro.MelsaNex.LibraryServices.canEditMetadataResponse1 EndcanEditMetadata(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="InteropManager.MiLibraryServiceClient.LibraryService/isHarvestedFile", ReplyAction="InteropManager.MiLibraryServiceClient.LibraryService/isHarvestedFileResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(TeltaTro.MelsaNex.LibraryServices.ExceptionReport), Action="InteropManager.MiLibraryServiceClient.LibraryService/isHarvestedFile/isHarvestedF" +
            "ileException", Name="ExceptionReport", Namespace="http://www.opengis.net/ows/1.1")]
        [System.ServiceModel.FaultContractAttribute(typeof(TeltaTro.MelsaNex.LibraryServices.TeltaTroManagerException), Name="TeltaTroManagerException", Namespace="http://www.lanvario.com/mimgr/library/v1")]
        TeltaTro.MelsaNex.LibraryServices.isHarvestedFileResponse1 isHarvestedFile(TeltaTro.MelsaNex.LibraryServices.isHarvestedFileRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="InteropManager.MiLibraryServiceClient.LibraryService/isHarvestedFile", ReplyAction="InteropManager.MiLibraryServiceClient.LibraryService/isHarvestedFileResponse")]
        System.IAsyncResult BeginisHarvestedFile(TeltaTro.MelsaNex.LibraryServices.isHarvestedFileRequest1 request, System.AsyncCallback callback, object asyncState);
        
        TeltaTro.MelsaNex.LibraryServices.isHarvestedFileResponse1 EndisHarvestedFile(System.IAsyncResult result);
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ExceptionReport))]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3053")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.opengis.net/ows/1.1")]
    [System.Xml.Serialization.XmlRootAttribute("Exception", Namespace="http://www.opengis.net/ows/1.1", IsNullable=false)]
    public partial class ExceptionType {
        
        private string exceptionTextField;
        
        private string exceptionCodeField;
        
        private string locatorField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ExceptionText {
            get {
                return this.exceptionTextField;
            }
            set {
                this.exceptionTextField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string exceptionCode {
            get {
                return this.exceptionCodeField;
            }
            set {
                this.exceptionCodeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string locator {
            get {
                return this.locatorField;
            }
            set {
                this.locatorField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3053")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.opengis.net/ows/1.1")]
    [System.Xml.Serialization.XmlRootAttribute("ExceptionReport", Namespace="http://www.opengis.net/ows/1.1", IsNullable=false)]
    public partial class ExceptionReport : System.Exception {
        
        private ExceptionType[] exceptionField;
        
        private string serviceVersionField;
        
        private string languageField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Exception")]
        public ExceptionType[] Exception {
            get {
                return this.exceptionField;
            }
            set {
                this.exceptionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string version {
            get {
                return this.serviceVersionField;
            }
            set {
                this.serviceVersionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://www.w3.org/XML/1998/namespace")]
        public string lang {
            get {
                return this.languageField;
            }
            set {
                this.languageField = value;
            }
        }

       }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public interface LibraryServiceInterfaceChannel : TeltaTro.MelsaNex.LibraryServices.LibraryServiceInterface, System.ServiceModel.IClientChannel {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class LibraryServiceInterfaceClient : System.ServiceModel.ClientBase<TeltaTro.MelsaNex.LibraryServices.LibraryServiceInterface>, TeltaTro.MelsaNex.LibraryServices.LibraryServiceInterface {
        
        private BeginOperationDelegate onBegingetCapabilitiesDelegate;
        
        private EndOperationDelegate onEndgetCapabilitiesDelegate;
        
        private System.Threading.SendOrPostCallback ongetCapabilitiesCompletedDelegate;
        
        private BeginOperationDelegate onBegininsertRecordDelegate;
        
        private EndOperationDelegate onEndinsertRecordDelegate;
        
        private System.Threading.SendOrPostCallback oninsertRecordCompletedDelegate;
        
        private BeginOperationDelegate onBeginupdateRecordDelegate;
        
        private EndOperationDelegate onEndupdateRecordDelegate;
        
        private System.Threading.SendOrPostCallback onupdateRecordCompletedDelegate;
        
        private BeginOperationDelegate onBeginupdateRecordByIdDelegate;
        
        private EndOperationDelegate onEndupdateRecordByIdDelegate;
        
        private System.Threading.SendOrPostCallback onupdateRecordByIdCompletedDelegate;
        
        private BeginOperationDelegate onBeginisManagedDelegate;
        
        private EndOperationDelegate onEndisManagedDelegate;
        
        private System.Threading.SendOrPostCallback onisManagedCompletedDelegate;
        
        private BeginOperationDelegate onBegingetCatalogsDelegate;
        
        private EndOperationDelegate onEndgetCatalogsDelegate;
        
        private System.Threading.SendOrPostCallback ongetCatalogsCompletedDelegate;
        
        private BeginOperationDelegate onBegingetRecordDelegate;
        
        private EndOperationDelegate onEndgetRecordDelegate;
        
        private System.Threading.SendOrPostCallback ongetRecordCompletedDelegate;
        
        private BeginOperationDelegate onBeginlistFolderEntriesDelegate;
        
        private EndOperationDelegate onEndlistFolderEntriesDelegate;
        
        private System.Threading.SendOrPostCallback onlistFolderEntriesCompletedDelegate;
        
        private BeginOperationDelegate onBegingetNamedResourceDelegate;
        
        private EndOperationDelegate onEndgetNamedResourceDelegate;
        
        private System.Threading.SendOrPostCallback ongetNamedResourceCompletedDelegate;
        
        private BeginOperationDelegate onBegingetNamedResourceByIdDelegate;
        
        private EndOperationDelegate onEndgetNamedResourceByIdDelegate;
        
        private System.Threading.SendOrPostCallback ongetNamedResourceByIdCompletedDelegate;
        
        private BeginOperationDelegate onBeginuploadDataDelegate;
        
        private EndOperationDelegate onEnduploadDataDelegate;
        
        private System.Threading.SendOrPostCallback onuploadDataCompletedDelegate;
        
        private BeginOperationDelegate onBeginisDataSourceLocationReadOnlyDelegate;
        
        private EndOperationDelegate onEndisDataSourceLocationReadOnlyDelegate;
        
        private System.Threading.SendOrPostCallback onisDataSourceLocationReadOnlyCompletedDelegate;
        
        private BeginOperationDelegate onBegincanEditMetadataDelegate;
        
        private EndOperationDelegate onEndcanEditMetadataDelegate;
        
        private System.Threading.SendOrPostCallback oncanEditMetadataCompletedDelegate;
        
        private BeginOperationDelegate onBeginisHarvestedFileDelegate;
        
        private EndOperationDelegate onEndisHarvestedFileDelegate;
        
        private System.Threading.SendOrPostCallback onisHarvestedFileCompletedDelegate;
        
        public LibraryServiceInterfaceClient() {
        }
        
        public LibraryServiceInterfaceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public LibraryServiceInterfaceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public LibraryServiceInterfaceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public LibraryServiceInterfaceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        TeltaTro.MelsaNex.LibraryServices.getCapabilitiesResponse1 TeltaTro.MelsaNex.LibraryServices.LibraryServiceInterface.getCapabilities(TeltaTro.MelsaNex.LibraryServices.getCapabilitiesRequest1 request) {
            return base.Channel.getCapabilities(request);
        }
        
        public TeltaTro.MelsaNex.LibraryServices.GetCapabilitiesResponse getCapabilities(TeltaTro.MelsaNex.LibraryServices.GetCapabilitiesRequest GetCapabilitiesRequest) {
            TeltaTro.MelsaNex.LibraryServices.getCapabilitiesRequest1 inValue = new TeltaTro.MelsaNex.LibraryServices.getCapabilitiesRequest1();
            inValue.GetCapabilitiesRequest = GetCapabilitiesRequest;
            TeltaTro.MelsaNex.LibraryServices.getCapabilitiesResponse1 retVal = ((TeltaTro.MelsaNex.LibraryServices.LibraryServiceInterface)(this)).getCapabilities(inValue);
            return retVal.GetCapabilitiesResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult TeltaTro.MelsaNex.LibraryServices.LibraryServiceInterface.BegingetCapabilities(TeltaTro.MelsaNex.LibraryServices.getCapabilitiesRequest1 request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BegingetCapabilities(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BegingetCapabilities(TeltaTro.MelsaNex.LibraryServices.GetCapabilitiesRequest GetCapabilitiesRequest, System.AsyncCallback callback, object asyncState) {
            TeltaTro.MelsaNex.LibraryServices.getCapabilitiesRequest1 inValue = new TeltaTro.MelsaNex.LibraryServices.getCapabilitiesRequest1();
            inValue.GetCapabilitiesRequest = GetCapabilitiesRequest;
            return ((TeltaTro.MelsaNex.LibraryServices.LibraryServiceInterface)(this)).BegingetCapabilities(inValue, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        TeltaTro.MelsaNex.LibraryServices.getCapabilitiesResponse1 TeltaTro.MelsaNex.LibraryServices.LibraryServiceInterface.EndgetCapabilities(System.IAsyncResult result) {
            return base.Channel.EndgetCapabilities(result);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public TeltaTro.MelsaNex.LibraryServices.GetCapabilitiesResponse EndgetCapabilities(System.IAsyncResult result) {
            TeltaTro.MelsaNex.LibraryServices.getCapabilitiesResponse1 retVal = ((TeltaTro.MelsaNex.LibraryServices.LibraryServiceInterface)(this)).EndgetCapabilities(result);
            return retVal.GetCapabilitiesResponse;
        }
        
        private System.IAsyncResult OnBegingetCapabilities(object[] inValues, System.AsyncCallback callback, object asyncState) {
            TeltaTro.MelsaNex.LibraryServices.GetCapabilitiesRequest GetCapabilitiesRequest = ((TeltaTro.MelsaNex.LibraryServices.GetCapabilitiesRequest)(inValues[0]));
            return this.BegingetCapabilities(GetCapabilitiesRequest, callback, asyncState);
        }
        
        private object[] OnEndgetCapabilities(System.IAsyncResult result) {
            TeltaTro.MelsaNex.LibraryServices.GetCapabilitiesResponse retVal = this.EndgetCapabilities(result);
            return new object[] {
                    retVal};
        }
        
        private void OngetCapabilitiesCompleted(object state) {
            if ((this.getCapabilitiesCompleted != null)) {
                System.ServiceModel.ClientBase<TeltaTro.MelsaNex.LibraryServices.LibraryServiceInterface>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<TeltaTro.MelsaNex.LibraryServices.LibraryServiceInterface>.InvokeAsyncCompletedEventArgs)(state));
                this.getCapabilitiesCompleted(this, new getCapabilitiesCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public event System.EventHandler<getCapabilitiesCompletedEventArgs> getCapabilitiesCompleted;
        
        /// <remarks/>
        public void getCapabilitiesAsync(TeltaTro.MelsaNex.LibraryServices.GetCapabilitiesRequest GetCapabilitiesRequest) {
            this.getCapabilitiesAsync(GetCapabilitiesRequest, null);
        }
        
        /// <remarks/>
        public void getCapabilitiesAsync(TeltaTro.MelsaNex.LibraryServices.GetCapabilitiesRequest GetCapabilitiesRequest, object userState) {
            if ((this.onBegingetCapabilitiesDelegate == null)) {
                this.onBegingetCapabilitiesDelegate = new BeginOperationDelegate(this.OnBegingetCapabilities);
            }
            if ((this.onEndgetCapabilitiesDelegate == null)) {
                this.onEndgetCapabilitiesDelegate = new EndOperationDelegate(this.OnEndgetCapabilities);
            }
            if ((this.ongetCapabilitiesCompletedDelegate == null)) {
                this.ongetCapabilitiesCompletedDelegate = new System.Threading.SendOrPostCallback(this.OngetCapabilitiesCompleted);
            }
            base.InvokeAsync(this.onBegingetCapabilitiesDelegate, new object[] {
                        GetCapabilitiesRequest}, this.onEndgetCapabilitiesDelegate, this.ongetCapabilitiesCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        TeltaTro.MelsaNex.LibraryServices.insertRecordResponse1 TeltaTro.MelsaNex.LibraryServices.LibraryServiceInterface.insertRecord(TeltaTro.MelsaNex.LibraryServices.insertRecordRequest1 request) {
            return base.Channel.insertRecord(request);
        }
        
        public TeltaTro.MelsaNex.LibraryServices.InsertRecordResponse insertRecord(TeltaTro.MelsaNex.LibraryServices.InsertRecordRequest InsertRecordRequest) {
            TeltaTro.MelsaNex.LibraryServices.insertRecordRequest1 inValue = new TeltaTro.MelsaNex.LibraryServices.insertRecordRequest1();
            inValue.InsertRecordRequest = InsertRecordRequest;
            TeltaTro.MelsaNex.LibraryServices.insertRecordResponse1 retVal = ((TeltaTro.MelsaNex.LibraryServices.LibraryServiceInterface)(this)).insertRecord(inValue);
            return retVal.InsertRecordResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult TeltaTro.MelsaNex.LibraryServices.LibraryServiceInterface.BegininsertRecord(TeltaTro.MelsaNex.LibraryServices.insertRecordRequest1 request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BegininsertRecord(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BegininsertRecord(TeltaTro.MelsaNex.LibraryServices.InsertRecordRequest InsertRecordRequest, System.AsyncCallback callback, object asyncState) {
            TeltaTro.MelsaNex.LibraryServices.insertRecordRequest1 inValue = new TeltaTro.MelsaNex.LibraryServices.insertRecordRequest1();
            inValue.InsertRecordRequest = InsertRecordRequest;
            return ((TeltaTro.MelsaNex.LibraryServices.LibraryServiceInterface)(this)).BegininsertRecord(inValue, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        TeltaTro.MelsaNex.LibraryServices.insertRecordResponse1 TeltaTro.MelsaNex.LibraryServices.LibraryServiceInterface.EndinsertRecord(System.IAsyncResult result) {
            return base.Channel.EndinsertRecord(result);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public TeltaTro.MelsaNex.LibraryServices.InsertRecordResponse EndinsertRecord(System.IAsyncResult result) {
            TeltaTro.MelsaNex.LibraryServices.insertRecordResponse1 retVal = ((TeltaTro.MelsaNex.LibraryServices.LibraryServiceInterface)(this)).EndinsertRecord(result);
            return retVal.InsertRecordResponse;
        }
        
        private System.IAsyncResult OnBegininsertRecord(object[] inValues, System.AsyncCallback callback, object asyncState) {
            TeltaTro.MelsaNex.LibraryServices.InsertRecordRequest InsertRecordRequest = ((TeltaTro.MelsaNex.LibraryServices.InsertRecordRequest)(inValues[0]));
            return this.BegininsertRecord(InsertRecordRequest, callback, asyncState);
        }
        
        private object[] OnEndinsertRecord(System.IAsyncResult result) {
            TeltaTro.MelsaNex.LibraryServices.InsertRecordResponse retVal = this.EndinsertRecord(result);
            return new object[] {
                    retVal};
        }
        
        private void OninsertRecordCompleted(object state) {
            if ((this.insertRecordCompleted != null)) {
                System.ServiceModel.ClientBase<TeltaTro.MelsaNex.LibraryServices.LibraryServiceInterface>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<TeltaTro.MelsaNex.LibraryServices.LibraryServiceInterface>.InvokeAsyncCompletedEventArgs)(state));
                this.insertRecordCompleted(this, new insertRecordCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public event System.EventHandler<insertRecordCompletedEventArgs> insertRecordCompleted;
        
        /// <remarks/>
        public void insertRecordAsync(TeltaTro.MelsaNex.LibraryServices.InsertRecordRequest InsertRecordRequest) {
            this.insertRecordAsync(InsertRecordRequest, null);
        }
        
        /// <remarks/>
        public void insertRecordAsync(TeltaTro.MelsaNex.LibraryServices.InsertRecordRequest InsertRecordRequest, object userState) {
            if ((this.onBegininsertRecordDelegate == null)) {
                this.onBegininsertRecordDelegate = new BeginOperationDelegate(this.OnBegininsertRecord);
            }
            if ((this.onEndinsertRecordDelegate == null)) {
                this.onEndinsertRecordDelegate = new EndOperationDelegate(this.OnEndinsertRecord);
            }
            if ((this.oninsertRecordCompletedDelegate == null)) {
                this.oninsertRecordCompletedDelegate = new System.Threading.SendOrPostCallback(this.OninsertRecordCompleted);
            }
            base.InvokeAsync(this.onBegininsertRecordDelegate, new object[] {
                        InsertRecordRequest}, this.onEndinsertRecordDelegate, this.oninsertRecordCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        TeltaTro.MelsaNex.LibraryServices.updateRecordResponse1 TeltaTro.MelsaNex.LibraryServices.LibraryServiceInterface.updateRecord(TeltaTro.MelsaNex.LibraryServices.updateRecordRequest1 request) {
            return base.Channel.updateRecord(request);
        }
        
        public TeltaTro.MelsaNex.LibraryServices.UpdateRecordResponse updateRecord(TeltaTro.MelsaNex.LibraryServices.UpdateRecordRequest UpdateRecordRequest) {
            TeltaTro.MelsaNex.LibraryServices.updateRecordRequest1 inValue = new TeltaTro.MelsaNex.LibraryServices.updateRecordRequest1();
            inValue.UpdateRecordRequest = UpdateRecordRequest;
            TeltaTro.MelsaNex.LibraryServices.updateRecordResponse1 retVal = ((TeltaTro.MelsaNex.LibraryServices.LibraryServiceInterface)(this)).updateRecord(inValue);
            return retVal.UpdateRecordResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult TeltaTro.MelsaNex.LibraryServices.LibraryServiceInterface.BeginupdateRecord(TeltaTro.MelsaNex.LibraryServices.updateRecordRequest1 request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginupdateRecord(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginupdateRecord(TeltaTro.MelsaNex.LibraryServices.UpdateRecordRequest UpdateRecordRequest, System.AsyncCallback callback, object asyncState) {
            TeltaTro.MelsaNex.LibraryServices.updateRecordRequest1 inValue = new TeltaTro.MelsaNex.LibraryServices.updateRecordRequest1();
            inValue.UpdateRecordRequest = UpdateRecordRequest;
            return ((TeltaTro.MelsaNex.LibraryServices.LibraryServiceInterface)(this)).BeginupdateRecord(inValue, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        TeltaTro.MelsaNex.LibraryServices.updateRecordResponse1 TeltaTro.MelsaNex.LibraryServices.LibraryServiceInterface.EndupdateRecord(System.IAsyncResult result) {
            return base.Channel.EndupdateRecord(result);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public TeltaTro.MelsaNex.LibraryServices.UpdateRecordResponse EndupdateRecord(System.IAsyncResult result) {
            TeltaTro.MelsaNex.LibraryServices.updateRecordResponse1 retVal = ((TeltaTro.MelsaNex.LibraryServices.LibraryServiceInterface)(this)).EndupdateRecord(result);
            return retVal.UpdateRecordResponse;
        }
        
        private System.IAsyncResult OnBeginupdateRecord(object[] inValues, System.AsyncCallback callback, object asyncState) {
            TeltaTro.MelsaNex.LibraryServices.UpdateRecordRequest UpdateRecordRequest = ((TeltaTro.MelsaNex.LibraryServices.UpdateRecordRequest)(inValues[0]));
            return this.BeginupdateRecord(UpdateRecordRequest, callback, asyncState);
        }
        
        private object[] OnEndupdateRecord(System.IAsyncResult result) {
            TeltaTro.MelsaNex.LibraryServices.UpdateRecordResponse retVal = this.EndupdateRecord(result);
            return new object[] {
                    retVal};
        }
        
        private void OnupdateRecordCompleted(object state) {
            if ((this.updateRecordCompleted != null)) {
                System.ServiceModel.ClientBase<TeltaTro.MelsaNex.LibraryServices.LibraryServiceInterface>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<TeltaTro.MelsaNex.LibraryServices.LibraryServiceInterface>.InvokeAsyncCompletedEventArgs)(state));
                this.updateRecordCompleted(this, new updateRecordCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public event System.EventHandler<updateRecordCompletedEventArgs> updateRecordCompleted;
        
        /// <remarks/>
        public void updateRecordAsync(TeltaTro.MelsaNex.LibraryServices.UpdateRecordRequest UpdateRecordRequest) {
            this.updateRecordAsync(UpdateRecordRequest, null);
        }
        
        /// <remarks/>
        public void updateRecordAsync(TeltaTro.MelsaNex.LibraryServices.UpdateRecordRequest UpdateRecordRequest, object userState) {
            if ((this.onBeginupdateRecordDelegate == null)) {
                this.onBeginupdateRecordDelegate = new BeginOperationDelegate(this.OnBeginupdateRecord);
            }
            if ((this.onEndupdateRecordDelegate == null)) {
                this.onEndupdateRecordDelegate = new EndOperationDelegate(this.OnEndupdateRecord);
            }
            if ((this.onupdateRecordCompletedDelegate == null)) {
                this.onupdateRecordCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnupdateRecordCompleted);
            }
            base.InvokeAsync(this.onBeginupdateRecordDelegate, new object[] {
                        UpdateRecordRequest}, this.onEndupdateRecordDelegate, this.onupdateRecordCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        TeltaTro.MelsaNex.LibraryServices.updateRecordByIdResponse1 TeltaTro.MelsaNex.LibraryServices.LibraryServiceInterface.updateRecordById(TeltaTro.MelsaNex.LibraryServices.updateRecordByIdRequest1 request) {
            return base.Channel.updateRecordById(request);
        }
        
        public TeltaTro.MelsaNex.LibraryServices.UpdateRecordByIdResponse updateRecordById(TeltaTro.MelsaNex.LibraryServices.UpdateRecordByIdRequest UpdateRecordByIdRequest) {
            TeltaTro.MelsaNex.LibraryServices.updateRecordByIdRequest1 inValue = new TeltaTro.MelsaNex.LibraryServices.updateRecordByIdRequest1();
            inValue.UpdateRecordByIdRequest = UpdateRecordByIdRequest;
            TeltaTro.MelsaNex.LibraryServices.updateRecordByIdResponse1 retVal = ((TeltaTro.MelsaNex.LibraryServices.LibraryServiceInterface)(this)).updateRecordById(inValue);
            return retVal.UpdateRecordByIdResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult TeltaTro.MelsaNex.LibraryServices.LibraryServiceInterface.BeginupdateRecordById(TeltaTro.MelsaNex.LibraryServices.updateRecordByIdRequest1 request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginupdateRecordById(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginupdateRecordById(TeltaTro.MelsaNex.LibraryServices.UpdateRecordByIdRequest UpdateRecordByIdRequest, System.AsyncCallback callback, object asyncState) {
            TeltaTro.MelsaNex.LibraryServices.updateRecordByIdRequest1 inValue = new TeltaTro.MelsaNex.LibraryServices.updateRecordByIdRequest1();
            inValue.UpdateRecordByIdRequest = UpdateRecordByIdRequest;
            return ((TeltaTro.MelsaNex.LibraryServices.LibraryServiceInterface)(this)).BeginupdateRecordById(inValue, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        TeltaTro.MelsaNex.LibraryServices.updateRecordByIdResponse1 TeltaTro.MelsaNex.LibraryServices.LibraryServiceInterface.EndupdateRecordById(System.IAsyncResult result) {
            return base.Channel.EndupdateRecordById(result);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public TeltaTro.MelsaNex.LibraryServices.UpdateRecordByIdResponse EndupdateRecordById(System.IAsyncResult result) {
            TeltaTro.MelsaNex.LibraryServices.updateRecordByIdResponse1 retVal = ((TeltaTro.MelsaNex.LibraryServices.LibraryServiceInterface)(this)).EndupdateRecordById(result);
            return retVal.UpdateRecordByIdResponse;
        }
        
        private System.IAsyncResult OnBeginupdateRecordById(object[] inValues, System.AsyncCallback callback, object asyncState) {
            TeltaTro.MelsaNex.LibraryServices.UpdateRecordByIdRequest UpdateRecordByIdRequest = ((TeltaTro.MelsaNex.LibraryServices.UpdateRecordByIdRequest)(inValues[0]));
            return this.BeginupdateRecordById(UpdateRecordByIdRequest, callback, asyncState);
        }
        
        private object[] OnEndupdateRecordById(System.IAsyncResult result) {
            TeltaTro.MelsaNex.LibraryServices.UpdateRecordByIdResponse retVal = this.EndupdateRecordById(result);
            return new object[] {
                    retVal};
        }
        
        private void OnupdateRecordByIdCompleted(object state) {
            if ((this.updateRecordByIdCompleted != null)) {
                System.ServiceModel.ClientBase<TeltaTro.MelsaNex.LibraryServices.LibraryServiceInterface>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<TeltaTro.MelsaNex.LibraryServices.LibraryServiceInterface>.InvokeAsyncCompletedEventArgs)(state));
                this.updateRecordByIdCompleted(this, new updateRecordByIdCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public event System.EventHandler<updateRecordByIdCompletedEventArgs> updateRecordByIdCompleted;
        
        /// <remarks/>
        public void updateRecordByIdAsync(TeltaTro.MelsaNex.LibraryServices.UpdateRecordByIdRequest UpdateRecordByIdRequest) {
            this.updateRecordByIdAsync(UpdateRecordByIdRequest, null);
        }
        
        /// <remarks/>
        public void updateRecordByIdAsync(TeltaTro.MelsaNex.LibraryServices.UpdateRecordByIdRequest UpdateRecordByIdRequest, object userState) {
            if ((this.onBeginupdateRecordByIdDelegate == null)) {
                this.onBeginupdateRecordByIdDelegate = new BeginOperationDelegate(this.OnBeginupdateRecordById);
            }
            if ((this.onEndupdateRecordByIdDelegate == null)) {
                this.onEndupdateRecordByIdDelegate = new EndOperationDelegate(this.OnEndupdateRecordById);
            }
            if ((this.onupdateRecordByIdCompletedDelegate == null)) {
                this.onupdateRecordByIdCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnupdateRecordByIdCompleted);
            }
            base.InvokeAsync(this.onBeginupdateRecordByIdDelegate, new object[] {
                        UpdateRecordByIdRequest}, this.onEndupdateRecordByIdDelegate, this.onupdateRecordByIdCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        TeltaTro.MelsaNex.LibraryServices.isManagedResponse1 TeltaTro.MelsaNex.LibraryServices.LibraryServiceInterface.isManaged(TeltaTro.MelsaNex.LibraryServices.isManagedRequest1 request) {
            return base.Channel.isManaged(request);
        }
        
        public TeltaTro.MelsaNex.LibraryServices.IsManagedResponse isManaged(TeltaTro.MelsaNex.LibraryServices.IsManagedRequest IsManagedRequest) {
            TeltaTro.MelsaNex.LibraryServices.isManagedRequest1 inValue = new TeltaTro.MelsaNex.LibraryServices.isManagedRequest1();
            inValue.IsManagedRequest = IsManagedRequest;
            TeltaTro.MelsaNex.LibraryServices.isManagedResponse1 retVal = ((TeltaTro.MelsaNex.LibraryServices.LibraryServiceInterface)(this)).isManaged(inValue);
            return retVal.IsManagedResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult TeltaTro.MelsaNex.LibraryServices.LibraryServiceInterface.BeginisManaged(TeltaTro.MelsaNex.LibraryServices.isManagedRequest1 request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginisManaged(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginisManaged(TeltaTro.MelsaNex.LibraryServices.IsManagedRequest IsManagedRequest, System.AsyncCallback callback, object asyncState) {
            TeltaTro.MelsaNex.LibraryServices.isManagedRequest1 inValue = new TeltaTro.MelsaNex.LibraryServices.isManagedRequest1();
            inValue.IsManagedRequest = IsManagedRequest;
            return ((TeltaTro.MelsaNex.LibraryServices.LibraryServiceInterface)(this)).BeginisManaged(inValue, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        TeltaTro.MelsaNex.LibraryServices.isManagedResponse1 TeltaTro.MelsaNex.LibraryServices.LibraryServiceInterface.EndisManaged(System.IAsyncResult result) {
            return base.Channel.EndisManaged(result);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public TeltaTro.MelsaNex.LibraryServices.IsManagedResponse EndisManaged(System.IAsyncResult result) {
            TeltaTro.MelsaNex.LibraryServices.isManagedResponse1 retVal = ((TeltaTro.MelsaNex.LibraryServices.LibraryServiceInterface)(this)).EndisManaged(result);
            return retVal.IsManagedResponse;
        }
        
        private System.IAsyncResult OnBeginisManaged(object[] inValues, System.AsyncCallback callback, object asyncState) {
            TeltaTro.MelsaNex.LibraryServices.IsManagedRequest IsManagedRequest = ((TeltaTro.MelsaNex.LibraryServices.IsManagedRequest)(inValues[0]));
            return this.BeginisManaged(IsManagedRequest, callback, asyncState);
        }
        
        private object[] OnEndisManaged(System.IAsyncResult result) {
            TeltaTro.MelsaNex.LibraryServices.IsManagedResponse retVal = this.EndisManaged(result);
            return new object[] {
                    retVal};
        }
        
        private void OnisManagedCompleted(object state) {
            if ((this.isManagedCompleted != null)) {
                System.ServiceModel.ClientBase<TeltaTro.MelsaNex.LibraryServices.LibraryServiceInterface>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<TeltaTro.MelsaNex.LibraryServices.LibraryServiceInterface>.InvokeAsyncCompletedEventArgs)(state));
                this.isManagedCompleted(this, new isManagedCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public event System.EventHandler<isManagedCompletedEventArgs> isManagedCompleted;
        
        /// <remarks/>
        public void isManagedAsync(TeltaTro.MelsaNex.LibraryServices.IsManagedRequest IsManagedRequest) {
            this.isManagedAsync(IsManagedRequest, null);
        }
        
        /// <remarks/>
        public void isManagedAsync(TeltaTro.MelsaNex.LibraryServices.IsManagedRequest IsManagedRequest, object userState) {
            if ((this.onBeginisManagedDelegate == null)) {
                this.onBeginisManagedDelegate = new BeginOperationDelegate(this.OnBeginisManaged);
            }
            if ((this.onEndisManagedDelegate == null)) {
                this.onEndisManagedDelegate = new EndOperationDelegate(this.OnEndisManaged);
            }
            if ((this.onisManagedCompletedDelegate == null)) {
                this.onisManagedCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnisManagedCompleted);
            }
            base.InvokeAsync(this.onBeginisManagedDelegate, new object[] {
                        IsManagedRequest}, this.onEndisManagedDelegate, this.onisManagedCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        TeltaTro.MelsaNex.LibraryServices.getCatalogsResponse1 TeltaTro.MelsaNex.LibraryServices.LibraryServiceInterface.getCatalogs(TeltaTro.MelsaNex.LibraryServices.getCatalogsRequest1 request) {
            return base.Channel.getCatalogs(request);
        }
        
        public TeltaTro.MelsaNex.LibraryServices.GetCatalogsResponse getCatalogs(TeltaTro.MelsaNex.LibraryServices.GetCatalogsRequest GetCatalogsRequest) {
            TeltaTro.MelsaNex.LibraryServices.getCatalogsRequest1 inValue = new TeltaTro.MelsaNex.LibraryServices.getCatalogsRequest1();
            inValue.GetCatalogsRequest = GetCatalogsRequest;
            TeltaTro.MelsaNex.LibraryServices.getCatalogsResponse1 retVal = ((TeltaTro.MelsaNex.LibraryServices.LibraryServiceInterface)(this)).getCatalogs(inValue);
            return retVal.GetCatalogsResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult TeltaTro.MelsaNex.LibraryServices.LibraryServiceInterface.BegingetCatalogs(TeltaTro.MelsaNex.LibraryServices.getCatalogsRequest1 request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BegingetCatalogs(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BegingetCatalogs(TeltaTro.MelsaNex.LibraryServices.GetCatalogsRequest GetCatalogsRequest, System.AsyncCallback callback, object asyncState) {
            TeltaTro.MelsaNex.LibraryServices.getCatalogsRequest1 inValue = new TeltaTro.MelsaNex.LibraryServices.getCatalogsRequest1();
            inValue.GetCatalogsRequest = GetCatalogsRequest;
            return ((TeltaTro.MelsaNex.LibraryServices.LibraryServiceInterface)(this)).BegingetCatalogs(inValue, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        TeltaTro.MelsaNex.LibraryServices.getCatalogsResponse1 TeltaTro.MelsaNex.LibraryServices.LibraryServiceInterface.EndgetCatalogs(System.IAsyncResult result) {
            return base.Channel.EndgetCatalogs(result);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public TeltaTro.MelsaNex.LibraryServices.GetCatalogsResponse EndgetCatalogs(System.IAsyncResult result) {
            TeltaTro.MelsaNex.LibraryServices.getCatalogsResponse1 retVal = ((TeltaTro.MelsaNex.LibraryServices.LibraryServiceInterface)(this)).EndgetCatalogs(result);
            return retVal.GetCatalogsResponse;
        }
        
        private System.IAsyncResult OnBegingetCatalogs(object[] inValues, System.AsyncCallback callback, object asyncState) {
            TeltaTro.MelsaNex.LibraryServices.GetCatalogsRequest GetCatalogsRequest = ((TeltaTro.MelsaNex.LibraryServices.GetCatalogsRequest)(inValues[0]));
            return this.BegingetCatalogs(GetCatalogsRequest, callback, asyncState);
        }
        
        private object[] OnEndgetCatalogs(System.IAsyncResult result) {
            TeltaTro.MelsaNex.LibraryServices.GetCatalogsResponse retVal = this.EndgetCatalogs(result);
            return new object[] {
                    retVal};
        }
        
        private void OngetCatalogsCompleted(object state) {
            if ((this.getCatalogsCompleted != null)) {
                System.ServiceModel.ClientBase<TeltaTro.MelsaNex.LibraryServices.LibraryServiceInterface>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<TeltaTro.MelsaNex.LibraryServices.LibraryServiceInterface>.InvokeAsyncCompletedEventArgs)(state));
                this.getCatalogsCompleted(this, new getCatalogsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public event System.EventHandler<getCatalogsCompletedEventArgs> getCatalogsCompleted;
        
        /// <remarks/>
        public void getCatalogsAsync(TeltaTro.MelsaNex.LibraryServices.GetCatalogsRequest GetCatalogsRequest) {
            this.getCatalogsAsync(GetCatalogsRequest, null);
        }
        
        /// <remarks/>
        public void getCatalogsAsync(TeltaTro.MelsaNex.LibraryServices.GetCatalogsRequest GetCatalogsRequest, object userState) {
            if ((this.onBegingetCatalogsDelegate == null)) {
                this.onBegingetCatalogsDelegate = new BeginOperationDelegate(this.OnBegingetCatalogs);
            }
            if ((this.onEndgetCatalogsDelegate == null)) {
                this.onEndgetCatalogsDelegate = new EndOperationDelegate(this.OnEndgetCatalogs);
            }
            if ((this.ongetCatalogsCompletedDelegate == null)) {
                this.ongetCatalogsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OngetCatalogsCompleted);
            }
            base.InvokeAsync(this.onBegingetCatalogsDelegate, new object[] {
                        GetCatalogsRequest}, this.onEndgetCatalogsDelegate, this.ongetCatalogsCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        TeltaTro.MelsaNex.LibraryServices.getRecordResponse1 TeltaTro.MelsaNex.LibraryServices.LibraryServiceInterface.getRecord(TeltaTro.MelsaNex.LibraryServices.getRecordRequest1 request) {
            return base.Channel.getRecord(request);
        }
        
        public TeltaTro.MelsaNex.LibraryServices.GetRecordResponse getRecord(TeltaTro.MelsaNex.LibraryServices.GetRecordRequest GetRecordRequest) {
            TeltaTro.MelsaNex.LibraryServices.getRecordRequest1 inValue = new TeltaTro.MelsaNex.LibraryServices.getRecordRequest1();
            inValue.GetRecordRequest = GetRecordRequest;
            TeltaTro.MelsaNex.LibraryServices.getRecordResponse1 retVal = ((TeltaTro.MelsaNex.LibraryServices.LibraryServiceInterface)(this)).getRecord(inValue);
            return retVal.GetRecordResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult TeltaTro.MelsaNex.LibraryServices.LibraryServiceInterface.BegingetRecord(TeltaTro.MelsaNex.LibraryServices.getRecordRequest1 request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BegingetRecord(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BegingetRecord(TeltaTro.MelsaNex.LibraryServices.GetRecordRequest GetRecordRequest, System.AsyncCallback callback, object asyncState) {
            TeltaTro.MelsaNex.LibraryServices.getRecordRequest1 inValue = new TeltaTro.MelsaNex.LibraryServices.getRecordRequest1();
            inValue.GetRecordRequest = GetRecordRequest;
            return ((TeltaTro.MelsaNex.LibraryServices.LibraryServiceInterface)(this)).BegingetRecord(inValue, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        TeltaTro.MelsaNex.LibraryServices.getRecordResponse1 TeltaTro.MelsaNex.LibraryServices.LibraryServiceInterface.EndgetRecord(System.IAsyncResult result) {
            return base.Channel.EndgetRecord(result);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public TeltaTro.MelsaNex.LibraryServices.GetRecordResponse EndgetRecord(System.IAsyncResult result) {
            TeltaTro.MelsaNex.LibraryServices.getRecordResponse1 retVal = ((TeltaTro.MelsaNex.LibraryServices.LibraryServiceInterface)(this)).EndgetRecord(result);
            return retVal.GetRecordResponse;
        }
        
        private System.IAsyncResult OnBegingetRecord(object[] inValues, System.AsyncCallback callback, object asyncState) {
            TeltaTro.MelsaNex.LibraryServices.GetRecordRequest GetRecordRequest = ((TeltaTro.MelsaNex.LibraryServices.GetRecordRequest)(inValues[0]));
            return this.BegingetRecord(GetRecordRequest, callback, asyncState);
        }
        
        private object[] OnEndgetRecord(System.IAsyncResult result) {
            TeltaTro.MelsaNex.LibraryServices.GetRecordResponse retVal = this.EndgetRecord(result);
            return new object[] {
                    retVal};
        }
        
        private void OngetRecordCompleted(object state) {
            if ((this.getRecordCompleted != null)) {
                System.ServiceModel.ClientBase<TeltaTro.MelsaNex.LibraryServices.LibraryServiceInterface>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<TeltaTro.MelsaNex.LibraryServices.LibraryServiceInterface>.InvokeAsyncCompletedEventArgs)(state));
                this.getRecordCompleted(this, new getRecordCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public event System.EventHandler<getRecordCompletedEventArgs> getRecordCompleted;
        
        /// <remarks/>
        public void getRecordAsync(TeltaTro.MelsaNex.LibraryServices.GetRecordRequest GetRecordRequest) {
            this.getRecordAsync(GetRecordRequest, null);
        }
        
        /// <remarks/>
        public void getRecordAsync(TeltaTro.MelsaNex.LibraryServices.GetRecordRequest GetRecordRequest, object userState) {
            if ((this.onBegingetRecordDelegate == null)) {
                this.onBegingetRecordDelegate = new BeginOperationDelegate(this.OnBegingetRecord);
            }
            if ((this.onEndgetRecordDelegate == null)) {
                this.onEndgetRecordDelegate = new EndOperationDelegate(this.OnEndgetRecord);
            }
            if ((this.ongetRecordCompletedDelegate == null)) {
                this.ongetRecordCompletedDelegate = new System.Threading.SendOrPostCallback(this.OngetRecordCompleted);
            }
            base.InvokeAsync(this.onBegingetRecordDelegate, new object[] {
                        GetRecordRequest}, this.onEndgetRecordDelegate, this.ongetRecordCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        TeltaTro.MelsaNex.LibraryServices.listFolderEntriesResponse1 TeltaTro.MelsaNex.LibraryServices.LibraryServiceInterface.listFolderEntries(TeltaTro.MelsaNex.LibraryServices.listFolderEntriesRequest1 request) {
            return base.Channel.listFolderEntries(request);
        }
        
        public TeltaTro.MelsaNex.LibraryServices.ListFolderEntriesResponse listFolderEntries(TeltaTro.MelsaNex.LibraryServices.ListFolderEntriesRequest ListFolderEntriesRequest) {
            TeltaTro.MelsaNex.LibraryServices.listFolderEntriesRequest1 inValue = new TeltaTro.MelsaNex.LibraryServices.listFolderEntriesRequest1();
            inValue.ListFolderEntriesRequest = ListFolderEntriesRequest;
            TeltaTro.MelsaNex.LibraryServices.listFolderEntriesResponse1 retVal = ((TeltaTro.MelsaNex.LibraryServices.LibraryServiceInterface)(this)).listFolderEntries(inValue);
            return retVal.ListFolderEntriesResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult TeltaTro.MelsaNex.LibraryServices.LibraryServiceInterface.BeginlistFolderEntries(TeltaTro.MelsaNex.LibraryServices.listFolderEntriesRequest1 request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginlistFolderEntries(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginlistFolderEntries(TeltaTro.MelsaNex.LibraryServices.ListFolderEntriesRequest ListFolderEntriesRequest, System.AsyncCallback callback, object asyncState) {
            TeltaTro.MelsaNex.LibraryServices.listFolderEntriesRequest1 inValue = new TeltaTro.MelsaNex.LibraryServices.listFolderEntriesRequest1();
            inValue.ListFolderEntriesRequest = ListFolderEntriesRequest;
            return ((TeltaTro.MelsaNex.LibraryServices.LibraryServiceInterface)(this)).BeginlistFolderEntries(inValue, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        TeltaTro.MelsaNex.LibraryServices.listFolderEntriesResponse1 TeltaTro.MelsaNex.LibraryServices.LibraryServiceInterface.EndlistFolderEntries(System.IAsyncResult result) {
            return base.Channel.EndlistFolderEntries(result);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public TeltaTro.MelsaNex.LibraryServices.ListFolderEntriesResponse EndlistFolderEntries(System.IAsyncResult result) {
            TeltaTro.MelsaNex.LibraryServices.listFolderEntriesResponse1 retVal = ((TeltaTro.MelsaNex.LibraryServices.LibraryServiceInterface)(this)).EndlistFolderEntries(result);
            return retVal.ListFolderEntriesResponse;
        }
        
        private System.IAsyncResult OnBeginlistFolderEntries(object[] inValues, System.AsyncCallback callback, object asyncState) {
            TeltaTro.MelsaNex.LibraryServices.ListFolderEntriesRequest ListFolderEntriesRequest = ((TeltaTro.MelsaNex.LibraryServices.ListFolderEntriesRequest)(inValues[0]));
            return this.BeginlistFolderEntries(ListFolderEntriesRequest, callback, asyncState);
        }
        
        private object[] OnEndlistFolderEntries(System.IAsyncResult result) {
            TeltaTro.MelsaNex.LibraryServices.ListFolderEntriesResponse retVal = this.EndlistFolderEntries(result);
            return new object[] {
                    retVal};
        }
        
        private void OnlistFolderEntriesCompleted(object state) {
            if ((this.listFolderEntriesCompleted != null)) {
                System.ServiceModel.ClientBase<TeltaTro.MelsaNex.LibraryServices.LibraryServiceInterface>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<TeltaTro.MelsaNex.LibraryServices.LibraryServiceInterface>.InvokeAsyncCompletedEventArgs)(state));
                this.listFolderEntriesCompleted(this, new listFolderEntriesCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public event System.EventHandler<listFolderEntriesCompletedEventArgs> listFolderEntriesCompleted;
        
        /// <remarks/>
        public void listFolderEntriesAsync(TeltaTro.MelsaNex.LibraryServices.ListFolderEntriesRequest ListFolderEntriesRequest) {
            this.listFolderEntriesAsync(ListFolderEntriesRequest, null);
        }
        
        /// <remarks/>
        public void listFolderEntriesAsync(TeltaTro.MelsaNex.LibraryServices.ListFolderEntriesRequest ListFolderEntriesRequest, object userState) {
            if ((this.onBeginlistFolderEntriesDelegate == null)) {
                this.onBeginlistFolderEntriesDelegate = new BeginOperationDelegate(this.OnBeginlistFolderEntries);
            }
            if ((this.onEndlistFolderEntriesDelegate == null)) {
                this.onEndlistFolderEntriesDelegate = new EndOperationDelegate(this.OnEndlistFolderEntries);
            }
            if ((this.onlistFolderEntriesCompletedDelegate == null)) {
                this.onlistFolderEntriesCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnlistFolderEntriesCompleted);
            }
            base.InvokeAsync(this.onBeginlistFolderEntriesDelegate, new object[] {
                        ListFolderEntriesRequest}, this.onEndlistFolderEntriesDelegate, this.onlistFolderEntriesCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        TeltaTro.MelsaNex.LibraryServices.getNamedResourceResponse1 TeltaTro.MelsaNex.LibraryServices.LibraryServiceInterface.getNamedResource(TeltaTro.MelsaNex.LibraryServices.getNamedResourceRequest1 request) {
            return base.Channel.getNamedResource(request);
        }
        
        public TeltaTro.MelsaNex.LibraryServices.GetNamedResourceResponse getNamedResource(TeltaTro.MelsaNex.LibraryServices.GetNamedResourceRequest GetNamedResourceRequest) {
            TeltaTro.MelsaNex.LibraryServices.getNamedResourceRequest1 inValue = new TeltaTro.MelsaNex.LibraryServices.getNamedResourceRequest1();
            inValue.GetNamedResourceRequest = GetNamedResourceRequest;
            TeltaTro.MelsaNex.LibraryServices.getNamedResourceResponse1 retVal = ((TeltaTro.MelsaNex.LibraryServices.LibraryServiceInterface)(this)).getNamedResource(inValue);
            return retVal.GetNamedResourceResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult TeltaTro.MelsaNex.LibraryServices.LibraryServiceInterface.BegingetNamedResource(TeltaTro.MelsaNex.LibraryServices.getNamedResourceRequest1 request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BegingetNamedResource(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BegingetNamedResource(TeltaTro.MelsaNex.LibraryServices.GetNamedResourceRequest GetNamedResourceRequest, System.AsyncCallback callback, object asyncState) {
            TeltaTro.MelsaNex.LibraryServices.getNamedResourceRequest1 inValue = new TeltaTro.MelsaNex.LibraryServices.getNamedResourceRequest1();
            inValue.GetNamedResourceRequest = GetNamedResourceRequest;
            return ((TeltaTro.MelsaNex.LibraryServices.LibraryServiceInterface)(this)).BegingetNamedResource(inValue, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        TeltaTro.MelsaNex.LibraryServices.getNamedResourceResponse1 TeltaTro.MelsaNex.LibraryServices.LibraryServiceInterface.EndgetNamedResource(System.IAsyncResult result) {
            return base.Channel.EndgetNamedResource(result);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public TeltaTro.MelsaNex.LibraryServices.GetNamedResourceResponse EndgetNamedResource(System.IAsyncResult result) {
            TeltaTro.MelsaNex.LibraryServices.getNamedResourceResponse1 retVal = ((TeltaTro.MelsaNex.LibraryServices.LibraryServiceInterface)(this)).EndgetNamedResource(result);
            return retVal.GetNamedResourceResponse;
        }
        
        private System.IAsyncResult OnBegingetNamedResource(object[] inValues, System.AsyncCallback callback, object asyncState) {
            TeltaTro.MelsaNex.LibraryServices.GetNamedResourceRequest GetNamedResourceRequest = ((TeltaTro.MelsaNex.LibraryServices.GetNamedResourceRequest)(inValues[0]));
            return this.BegingetNamedResource(GetNamedResourceRequest, callback, asyncState);
        }
        
        private object[] OnEndgetNamedResource(System.IAsyncResult result) {
            TeltaTro.MelsaNex.LibraryServices.GetNamedResourceResponse retVal = this.EndgetNamedResource(result);
            return new object[] {
                    retVal};
        }
        
        private void OngetNamedResourceCompleted(object state) {
            if ((this.getNamedResourceCompleted != null)) {
                System.ServiceModel.ClientBase<TeltaTro.MelsaNex.LibraryServices.LibraryServiceInterface>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<TeltaTro.MelsaNex.LibraryServices.LibraryServiceInterface>.InvokeAsyncCompletedEventArgs)(state));
                this.getNamedResourceCompleted(this, new getNamedResourceCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public event System.EventHandler<getNamedResourceCompletedEventArgs> getNamedResourceCompleted;
        
        /// <remarks/>
        public void getNamedResourceAsync(TeltaTro.MelsaNex.LibraryServices.GetNamedResourceRequest GetNamedResourceRequest) {
            this.getNamedResourceAsync(GetNamedResourceRequest, null);
        }
        
        /// <remarks/>
        public void getNamedResourceAsync(TeltaTro.MelsaNex.LibraryServices.GetNamedResourceRequest GetNamedResourceRequest, object userState) {
            if ((this.onBegingetNamedResourceDelegate == null)) {
                this.onBegingetNamedResourceDelegate = new BeginOperationDelegate(this.OnBegingetNamedResource);
            }
            if ((this.onEndgetNamedResourceDelegate == null)) {
                this.onEndgetNamedResourceDelegate = new EndOperationDelegate(this.OnEndgetNamedResource);
            }
            if ((this.ongetNamedResourceCompletedDelegate == null)) {
                this.ongetNamedResourceCompletedDelegate = new System.Threading.SendOrPostCallback(this.OngetNamedResourceCompleted);
            }
            base.InvokeAsync(this.onBegingetNamedResourceDelegate, new object[] {
                        GetNamedResourceRequest}, this.onEndgetNamedResourceDelegate, this.ongetNamedResourceCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        TeltaTro.MelsaNex.LibraryServices.getNamedResourceResponse1 TeltaTro.MelsaNex.LibraryServices.LibraryServiceInterface.getNamedResourceById(TeltaTro.MelsaNex.LibraryServices.getNamedResourceByIdRequest1 request) {
            return base.Channel.getNamedResourceById(request);
        }
        
        public TeltaTro.MelsaNex.LibraryServices.GetNamedResourceResponse getNamedResourceById(TeltaTro.MelsaNex.LibraryServices.GetNamedResourceByIdRequest GetNamedResourceByIdRequest) {
            TeltaTro.MelsaNex.LibraryServices.getNamedResourceByIdRequest1 inValue = new TeltaTro.MelsaNex.LibraryServices.getNamedResourceByIdRequest1();
            inValue.GetNamedResourceByIdRequest = GetNamedResourceByIdRequest;
            TeltaTro.MelsaNex.LibraryServices.getNamedResourceResponse1 retVal = ((TeltaTro.MelsaNex.LibraryServices.LibraryServiceInterface)(this)).getNamedResourceById(inValue);
            return retVal.GetNamedResourceResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult TeltaTro.MelsaNex.LibraryServices.LibraryServiceInterface.BegingetNamedResourceById(TeltaTro.MelsaNex.LibraryServices.getNamedResourceByIdRequest1 request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BegingetNamedResourceById(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BegingetNamedResourceById(TeltaTro.MelsaNex.LibraryServices.GetNamedResourceByIdRequest GetNamedResourceByIdRequest, System.AsyncCallback callback, object asyncState) {
            TeltaTro.MelsaNex.LibraryServices.getNamedResourceByIdRequest1 inValue = new TeltaTro.MelsaNex.LibraryServices.getNamedResourceByIdRequest1();
            inValue.GetNamedResourceByIdRequest = GetNamedResourceByIdRequest;
            return ((TeltaTro.MelsaNex.LibraryServices.LibraryServiceInterface)(this)).BegingetNamedResourceById(inValue, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        TeltaTro.MelsaNex.LibraryServices.getNamedResourceResponse1 TeltaTro.MelsaNex.LibraryServices.LibraryServiceInterface.EndgetNamedResourceById(System.IAsyncResult result) {
            return base.Channel.EndgetNamedResourceById(result);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public TeltaTro.MelsaNex.LibraryServices.GetNamedResourceResponse EndgetNamedResourceById(System.IAsyncResult result) {
            TeltaTro.MelsaNex.LibraryServices.getNamedResourceResponse1 retVal = ((TeltaTro.MelsaNex.LibraryServices.LibraryServiceInterface)(this)).EndgetNamedResourceById(result);
            return retVal.GetNamedResourceResponse;
        }
        
        private System.IAsyncResult OnBegingetNamedResourceById(object[] inValues, System.AsyncCallback callback, object asyncState) {
            TeltaTro.MelsaNex.LibraryServices.GetNamedResourceByIdRequest GetNamedResourceByIdRequest = ((TeltaTro.MelsaNex.LibraryServices.GetNamedResourceByIdRequest)(inValues[0]));
            return this.BegingetNamedResourceById(GetNamedResourceByIdRequest, callback, asyncState);
        }
        
        private object[] OnEndgetNamedResourceById(System.IAsyncResult result) {
            TeltaTro.MelsaNex.LibraryServices.GetNamedResourceResponse retVal = this.EndgetNamedResourceById(result);
            return new object[] {
                    retVal};
        }
        
        private void OngetNamedResourceByIdCompleted(object state) {
            if ((this.getNamedResourceByIdCompleted != null)) {
                System.ServiceModel.ClientBase<TeltaTro.MelsaNex.LibraryServices.LibraryServiceInterface>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<TeltaTro.MelsaNex.LibraryServices.LibraryServiceInterface>.InvokeAsyncCompletedEventArgs)(state));
                this.getNamedResourceByIdCompleted(this, new getNamedResourceByIdCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public event System.EventHandler<getNamedResourceByIdCompletedEventArgs> getNamedResourceByIdCompleted;
        
        /// <remarks/>
        public void getNamedResourceByIdAsync(TeltaTro.MelsaNex.LibraryServices.GetNamedResourceByIdRequest GetNamedResourceByIdRequest) {
            this.getNamedResourceByIdAsync(GetNamedResourceByIdRequest, null);
        }
        
        /// <remarks/>
        public void getNamedResourceByIdAsync(TeltaTro.MelsaNex.LibraryServices.GetNamedResourceByIdRequest GetNamedResourceByIdRequest, object userState) {
            if ((this.onBegingetNamedResourceByIdDelegate == null)) {
                this.onBegingetNamedResourceByIdDelegate = new BeginOperationDelegate(this.OnBegingetNamedResourceById);
            }
            if ((this.onEndgetNamedResourceByIdDelegate == null)) {
                this.onEndgetNamedResourceByIdDelegate = new EndOperationDelegate(this.OnEndgetNamedResourceById);
            }
            if ((this.ongetNamedResourceByIdCompletedDelegate == null)) {
                this.ongetNamedResourceByIdCompletedDelegate = new System.Threading.SendOrPostCallback(this.OngetNamedResourceByIdCompleted);
            }
            base.InvokeAsync(this.onBegingetNamedResourceByIdDelegate, new object[] {
                        GetNamedResourceByIdRequest}, this.onEndgetNamedResourceByIdDelegate, this.ongetNamedResourceByIdCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        TeltaTro.MelsaNex.LibraryServices.uploadDataResponse TeltaTro.MelsaNex.LibraryServices.LibraryServiceInterface.uploadData(TeltaTro.MelsaNex.LibraryServices.uploadDataRequest request) {
            return base.Channel.uploadData(request);
        }
        
        public bool uploadData(string UploadDataLocation, System.IO.Stream Data, out int InsertedRecords, out int UpdatedRecords, out int SkippedRecords) {
            TeltaTro.MelsaNex.LibraryServices.uploadDataRequest inValue = new TeltaTro.MelsaNex.LibraryServices.uploadDataRequest();
            inValue.UploadDataLocation = UploadDataLocation;
            inValue.Data = Data;
            TeltaTro.MelsaNex.LibraryServices.uploadDataResponse retVal = ((TeltaTro.MelsaNex.LibraryServices.LibraryServiceInterface)(this)).uploadData(inValue);
            InsertedRecords = retVal.InsertedRecords;
            UpdatedRecords = retVal.UpdatedRecords;
            SkippedRecords = retVal.SkippedRecords;
            return retVal.Status;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult TeltaTro.MelsaNex.LibraryServices.LibraryServiceInterface.BeginuploadData(TeltaTro.MelsaNex.LibraryServices.uploadDataRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginuploadData(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginuploadData(string UploadDataLocation, System.IO.Stream Data, System.AsyncCallback callback, object asyncState) {
            TeltaTro.MelsaNex.LibraryServices.uploadDataRequest inValue = new TeltaTro.MelsaNex.LibraryServices.uploadDataRequest();
            inValue.UploadDataLocation = UploadDataLocation;
            inValue.Data = Data;
            return ((TeltaTro.MelsaNex.LibraryServices.LibraryServiceInterface)(this)).BeginuploadData(inValue, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        TeltaTro.MelsaNex.LibraryServices.uploadDataResponse TeltaTro.MelsaNex.LibraryServices.LibraryServiceInterface.EnduploadData(System.IAsyncResult result) {
            return base.Channel.EnduploadData(result);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public bool EnduploadData(System.IAsyncResult result, out int InsertedRecords, out int UpdatedRecords, out int SkippedRecords) {
            TeltaTro.MelsaNex.LibraryServices.uploadDataResponse retVal = ((TeltaTro.MelsaNex.LibraryServices.LibraryServiceInterface)(this)).EnduploadData(result);
            InsertedRecords = retVal.InsertedRecords;
            UpdatedRecords = retVal.UpdatedRecords;
            SkippedRecords = retVal.SkippedRecords;
            return retVal.Status;
        }
        
        private System.IAsyncResult OnBeginuploadData(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string UploadDataLocation = ((string)(inValues[0]));
            System.IO.Stream Data = ((System.IO.Stream)(inValues[1]));
            return this.BeginuploadData(UploadDataLocation, Data, callback, asyncState);
        }
        
        private object[] OnEnduploadData(System.IAsyncResult result) {
            int InsertedRecords;
            int UpdatedRecords;
            int SkippedRecords;
            bool retVal = this.EnduploadData(result, out InsertedRecords, out UpdatedRecords, out SkippedRecords);
            return new object[] {
                    InsertedRecords,
                    UpdatedRecords,
                    SkippedRecords,
                    retVal};
        }
        
        private void OnuploadDataCompleted(object state) {
            if ((this.uploadDataCompleted != null)) {
                System.ServiceModel.ClientBase<TeltaTro.MelsaNex.LibraryServices.LibraryServiceInterface>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<TeltaTro.MelsaNex.LibraryServices.LibraryServiceInterface>.InvokeAsyncCompletedEventArgs)(state));
                this.uploadDataCompleted(this, new uploadDataCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public event System.EventHandler<uploadDataCompletedEventArgs> uploadDataCompleted;
        
        /// <remarks/>
        public void uploadDataAsync(string UploadDataLocation, System.IO.Stream Data) {
            this.uploadDataAsync(UploadDataLocation, Data, null);
        }
        
        /// <remarks/>
        public void uploadDataAsync(string UploadDataLocation, System.IO.Stream Data, object userState) {
            if ((this.onBeginuploadDataDelegate == null)) {
                this.onBeginuploadDataDelegate = new BeginOperationDelegate(this.OnBeginuploadData);
            }
            if ((this.onEnduploadDataDelegate == null)) {
                this.onEnduploadDataDelegate = new EndOperationDelegate(this.OnEnduploadData);
            }
            if ((this.onuploadDataCompletedDelegate == null)) {
                this.onuploadDataCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnuploadDataCompleted);
            }
            base.InvokeAsync(this.onBeginuploadDataDelegate, new object[] {
                        UploadDataLocation,
                        Data}, this.onEnduploadDataDelegate, this.onuploadDataCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        TeltaTro.MelsaNex.LibraryServices.isDataSourceLocationReadOnlyResponse1 TeltaTro.MelsaNex.LibraryServices.LibraryServiceInterface.isDataSourceLocationReadOnly(TeltaTro.MelsaNex.LibraryServices.isDataSourceLocationReadOnlyRequest1 request) {
            return base.Channel.isDataSourceLocationReadOnly(request);
        }
        
        public TeltaTro.MelsaNex.LibraryServices.IsDataSourceLocationReadOnlyResponse isDataSourceLocationReadOnly(TeltaTro.MelsaNex.LibraryServices.IsDataSourceLocationReadOnlyRequest IsDataSourceLocationReadOnlyRequest) {
            TeltaTro.MelsaNex.LibraryServices.isDataSourceLocationReadOnlyRequest1 inValue = new TeltaTro.MelsaNex.LibraryServices.isDataSourceLocationReadOnlyRequest1();
            inValue.IsDataSourceLocationReadOnlyRequest = IsDataSourceLocationReadOnlyRequest;
            TeltaTro.MelsaNex.LibraryServices.isDataSourceLocationReadOnlyResponse1 retVal = ((TeltaTro.MelsaNex.LibraryServices.LibraryServiceInterface)(this)).isDataSourceLocationReadOnly(inValue);
            return retVal.IsDataSourceLocationReadOnlyResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult TeltaTro.MelsaNex.LibraryServices.LibraryServiceInterface.BeginisDataSourceLocationReadOnly(TeltaTro.MelsaNex.LibraryServices.isDataSourceLocationReadOnlyRequest1 request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginisDataSourceLocationReadOnly(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginisDataSourceLocationReadOnly(TeltaTro.MelsaNex.LibraryServices.IsDataSourceLocationReadOnlyRequest IsDataSourceLocationReadOnlyRequest, System.AsyncCallback callback, object asyncState) {
            TeltaTro.MelsaNex.LibraryServices.isDataSourceLocationReadOnlyRequest1 inValue = new TeltaTro.MelsaNex.LibraryServices.isDataSourceLocationReadOnlyRequest1();
            inValue.IsDataSourceLocationReadOnlyRequest = IsDataSourceLocationReadOnlyRequest;
            return ((TeltaTro.MelsaNex.LibraryServices.LibraryServiceInterface)(this)).BeginisDataSourceLocationReadOnly(inValue, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        TeltaTro.MelsaNex.LibraryServices.isDataSourceLocationReadOnlyResponse1 TeltaTro.MelsaNex.LibraryServices.LibraryServiceInterface.EndisDataSourceLocationReadOnly(System.IAsyncResult result) {
            return base.Channel.EndisDataSourceLocationReadOnly(result);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public TeltaTro.MelsaNex.LibraryServices.IsDataSourceLocationReadOnlyResponse EndisDataSourceLocationReadOnly(System.IAsyncResult result) {
            TeltaTro.MelsaNex.LibraryServices.isDataSourceLocationReadOnlyResponse1 retVal = ((TeltaTro.MelsaNex.LibraryServices.LibraryServiceInterface)(this)).EndisDataSourceLocationReadOnly(result);
            return retVal.IsDataSourceLocationReadOnlyResponse;
        }
        
        private System.IAsyncResult OnBeginisDataSourceLocationReadOnly(object[] inValues, System.AsyncCallback callback, object asyncState) {
            TeltaTro.MelsaNex.LibraryServices.IsDataSourceLocationReadOnlyRequest IsDataSourceLocationReadOnlyRequest = ((TeltaTro.MelsaNex.LibraryServices.IsDataSourceLocationReadOnlyRequest)(inValues[0]));
            return this.BeginisDataSourceLocationReadOnly(IsDataSourceLocationReadOnlyRequest, callback, asyncState);
        }
        
        private object[] OnEndisDataSourceLocationReadOnly(System.IAsyncResult result) {
            TeltaTro.MelsaNex.LibraryServices.IsDataSourceLocationReadOnlyResponse retVal = this.EndisDataSourceLocationReadOnly(result);
            return new object[] {
                    retVal};
        }
        
        private void OnisDataSourceLocationReadOnlyCompleted(object state) {
            if ((this.isDataSourceLocationReadOnlyCompleted != null)) {
                System.ServiceModel.ClientBase<TeltaTro.MelsaNex.LibraryServices.LibraryServiceInterface>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<TeltaTro.MelsaNex.LibraryServices.LibraryServiceInterface>.InvokeAsyncCompletedEventArgs)(state));
                this.isDataSourceLocationReadOnlyCompleted(this, new isDataSourceLocationReadOnlyCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public event System.EventHandler<isDataSourceLocationReadOnlyCompletedEventArgs> isDataSourceLocationReadOnlyCompleted;
        
        /// <remarks/>
        public void isDataSourceLocationReadOnlyAsync(TeltaTro.MelsaNex.LibraryServices.IsDataSourceLocationReadOnlyRequest IsDataSourceLocationReadOnlyRequest) {
            this.isDataSourceLocationReadOnlyAsync(IsDataSourceLocationReadOnlyRequest, null);
        }
        
        /// <remarks/>
        public void isDataSourceLocationReadOnlyAsync(TeltaTro.MelsaNex.LibraryServices.IsDataSourceLocationReadOnlyRequest IsDataSourceLocationReadOnlyRequest, object userState) {
            if ((this.onBeginisDataSourceLocationReadOnlyDelegate == null)) {
                this.onBeginisDataSourceLocationReadOnlyDelegate = new BeginOperationDelegate(this.OnBeginisDataSourceLocationReadOnly);
            }
            if ((this.onEndisDataSourceLocationReadOnlyDelegate == null)) {
                this.onEndisDataSourceLocationReadOnlyDelegate = new EndOperationDelegate(this.OnEndisDataSourceLocationReadOnly);
            }
            if ((this.onisDataSourceLocationReadOnlyCompletedDelegate == null)) {
                this.onisDataSourceLocationReadOnlyCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnisDataSourceLocationReadOnlyCompleted);
            }
            base.InvokeAsync(this.onBeginisDataSourceLocationReadOnlyDelegate, new object[] {
                        IsDataSourceLocationReadOnlyRequest}, this.onEndisDataSourceLocationReadOnlyDelegate, this.onisDataSourceLocationReadOnlyCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        TeltaTro.MelsaNex.LibraryServices.canEditMetadataResponse1 TeltaTro.MelsaNex.LibraryServices.LibraryServiceInterface.canEditMetadata(TeltaTro.MelsaNex.LibraryServices.canEditMetadataRequest1 request) {
            return base.Channel.canEditMetadata(request);
        }
        
        public TeltaTro.MelsaNex.LibraryServices.CanEditMetadataResponse canEditMetadata(TeltaTro.MelsaNex.LibraryServices.CanEditMetadataRequest CanEditMetadataRequest) {
            TeltaTro.MelsaNex.LibraryServices.canEditMetadataRequest1 inValue = new TeltaTro.MelsaNex.LibraryServices.canEditMetadataRequest1();
            inValue.CanEditMetadataRequest = CanEditMetadataRequest;
            TeltaTro.MelsaNex.LibraryServices.canEditMetadataResponse1 retVal = ((TeltaTro.MelsaNex.LibraryServices.LibraryServiceInterface)(this)).canEditMetadata(inValue);
            return retVal.CanEditMetadataResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult TeltaTro.MelsaNex.LibraryServices.LibraryServiceInterface.BegincanEditMetadata(TeltaTro.MelsaNex.LibraryServices.canEditMetadataRequest1 request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BegincanEditMetadata(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BegincanEditMetadata(TeltaTro.MelsaNex.LibraryServices.CanEditMetadataRequest CanEditMetadataRequest, System.AsyncCallback callback, object asyncState) {
            TeltaTro.MelsaNex.LibraryServices.canEditMetadataRequest1 inValue = new TeltaTro.MelsaNex.LibraryServices.canEditMetadataRequest1();
            inValue.CanEditMetadataRequest = CanEditMetadataRequest;
            return ((TeltaTro.MelsaNex.LibraryServices.LibraryServiceInterface)(this)).BegincanEditMetadata(inValue, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        TeltaTro.MelsaNex.LibraryServices.canEditMetadataResponse1 TeltaTro.MelsaNex.LibraryServices.LibraryServiceInterface.EndcanEditMetadata(System.IAsyncResult result) {
            return base.Channel.EndcanEditMetadata(result);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public TeltaTro.MelsaNex.LibraryServices.CanEditMetadataResponse EndcanEditMetadata(System.IAsyncResult result) {
            TeltaTro.MelsaNex.LibraryServices.canEditMetadataResponse1 retVal = ((TeltaTro.MelsaNex.LibraryServices.LibraryServiceInterface)(this)).EndcanEditMetadata(result);
            return retVal.CanEditMetadataResponse;
        }
        
        private System.IAsyncResult OnBegincanEditMetadata(object[] inValues, System.AsyncCallback callback, object asyncState) {
            TeltaTro.MelsaNex.LibraryServices.CanEditMetadataRequest CanEditMetadataRequest = ((TeltaTro.MelsaNex.LibraryServices.CanEditMetadataRequest)(inValues[0]));
            return this.BegincanEditMetadata(CanEditMetadataRequest, callback, asyncState);
        }
        
        private object[] OnEndcanEditMetadata(System.IAsyncResult result) {
            TeltaTro.MelsaNex.LibraryServices.CanEditMetadataResponse retVal = this.EndcanEditMetadata(result);
            return new object[] {
                    retVal};
        }
        
        private void OncanEditMetadataCompleted(object state) {
            if ((this.canEditMetadataCompleted != null)) {
                System.ServiceModel.ClientBase<TeltaTro.MelsaNex.LibraryServices.LibraryServiceInterface>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<TeltaTro.MelsaNex.LibraryServices.LibraryServiceInterface>.InvokeAsyncCompletedEventArgs)(state));
                this.canEditMetadataCompleted(this, new canEditMetadataCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public event System.EventHandler<canEditMetadataCompletedEventArgs> canEditMetadataCompleted;
        
        /// <remarks/>
        public void canEditMetadataAsync(TeltaTro.MelsaNex.LibraryServices.CanEditMetadataRequest CanEditMetadataRequest) {
            this.canEditMetadataAsync(CanEditMetadataRequest, null);
        }
        
        /// <remarks/>
        public void canEditMetadataAsync(TeltaTro.MelsaNex.LibraryServices.CanEditMetadataRequest CanEditMetadataRequest, object userState) {
            if ((this.onBegincanEditMetadataDelegate == null)) {
                this.onBegincanEditMetadataDelegate = new BeginOperationDelegate(this.OnBegincanEditMetadata);
            }
            if ((this.onEndcanEditMetadataDelegate == null)) {
                this.onEndcanEditMetadataDelegate = new EndOperationDelegate(this.OnEndcanEditMetadata);
            }
            if ((this.oncanEditMetadataCompletedDelegate == null)) {
                this.oncanEditMetadataCompletedDelegate = new System.Threading.SendOrPostCallback(this.OncanEditMetadataCompleted);
            }
            base.InvokeAsync(this.onBegincanEditMetadataDelegate, new object[] {
                        CanEditMetadataRequest}, this.onEndcanEditMetadataDelegate, this.oncanEditMetadataCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        TeltaTro.MelsaNex.LibraryServices.isHarvestedFileResponse1 TeltaTro.MelsaNex.LibraryServices.LibraryServiceInterface.isHarvestedFile(TeltaTro.MelsaNex.LibraryServices.isHarvestedFileRequest1 request) {
            return base.Channel.isHarvestedFile(request);
        }
        
        public TeltaTro.MelsaNex.LibraryServices.IsHarvestedFileResponse isHarvestedFile(TeltaTro.MelsaNex.LibraryServices.IsHarvestedFileRequest IsHarvestedFileRequest) {
            TeltaTro.MelsaNex.LibraryServices.isHarvestedFileRequest1 inValue = new TeltaTro.MelsaNex.LibraryServices.isHarvestedFileRequest1();
            inValue.IsHarvestedFileRequest = IsHarvestedFileRequest;
            TeltaTro.MelsaNex.LibraryServices.isHarvestedFileResponse1 retVal = ((TeltaTro.MelsaNex.LibraryServices.LibraryServiceInterface)(this)).isHarvestedFile(inValue);
            return retVal.IsHarvestedFileResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult TeltaTro.MelsaNex.LibraryServices.LibraryServiceInterface.BeginisHarvestedFile(TeltaTro.MelsaNex.LibraryServices.isHarvestedFileRequest1 request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginisHarvestedFile(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginisHarvestedFile(TeltaTro.MelsaNex.LibraryServices.IsHarvestedFileRequest IsHarvestedFileRequest, System.AsyncCallback callback, object asyncState) {
            TeltaTro.MelsaNex.LibraryServices.isHarvestedFileRequest1 inValue = new TeltaTro.MelsaNex.LibraryServices.isHarvestedFileRequest1();
            inValue.IsHarvestedFileRequest = IsHarvestedFileRequest;
            return ((TeltaTro.MelsaNex.LibraryServices.LibraryServiceInterface)(this)).BeginisHarvestedFile(inValue, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        TeltaTro.MelsaNex.LibraryServices.isHarvestedFileResponse1 TeltaTro.MelsaNex.LibraryServices.LibraryServiceInterface.EndisHarvestedFile(System.IAsyncResult result) {
            return base.Channel.EndisHarvestedFile(result);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public TeltaTro.MelsaNex.LibraryServices.IsHarvestedFileResponse EndisHarvestedFile(System.IAsyncResult result) {
            TeltaTro.MelsaNex.LibraryServices.isHarvestedFileResponse1 retVal = ((TeltaTro.MelsaNex.LibraryServices.LibraryServiceInterface)(this)).EndisHarvestedFile(result);
            return retVal.IsHarvestedFileResponse;
        }
        
        private System.IAsyncResult OnBeginisHarvestedFile(object[] inValues, System.AsyncCallback callback, object asyncState) {
            TeltaTro.MelsaNex.LibraryServices.IsHarvestedFileRequest IsHarvestedFileRequest = ((TeltaTro.MelsaNex.LibraryServices.IsHarvestedFileRequest)(inValues[0]));
            return this.BeginisHarvestedFile(IsHarvestedFileRequest, callback, asyncState);
        }
        
        private object[] OnEndisHarvestedFile(System.IAsyncResult result) {
            TeltaTro.MelsaNex.LibraryServices.IsHarvestedFileResponse retVal = this.EndisHarvestedFile(result);
            return new object[] {
                    retVal};
        }
        
        private void OnisHarvestedFileCompleted(object state) {
            if ((this.isHarvestedFileCompleted != null)) {
                System.ServiceModel.ClientBase<TeltaTro.MelsaNex.LibraryServices.LibraryServiceInterface>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<TeltaTro.MelsaNex.LibraryServices.LibraryServiceInterface>.InvokeAsyncCompletedEventArgs)(state));
                this.isHarvestedFileCompleted(this, new isHarvestedFileCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public event System.EventHandler<isHarvestedFileCompletedEventArgs> isHarvestedFileCompleted;
        
        /// <remarks/>
        public void isHarvestedFileAsync(TeltaTro.MelsaNex.LibraryServices.IsHarvestedFileRequest IsHarvestedFileRequest) {
            this.isHarvestedFileAsync(IsHarvestedFileRequest, null);
        }
        
        /// <remarks/>
        public void isHarvestedFileAsync(TeltaTro.MelsaNex.LibraryServices.IsHarvestedFileRequest IsHarvestedFileRequest, object userState) {
            if ((this.onBeginisHarvestedFileDelegate == null)) {
                this.onBeginisHarvestedFileDelegate = new BeginOperationDelegate(this.OnBeginisHarvestedFile);
            }
            if ((this.onEndisHarvestedFileDelegate == null)) {
                this.onEndisHarvestedFileDelegate = new EndOperationDelegate(this.OnEndisHarvestedFile);
            }
            if ((this.onisHarvestedFileCompletedDelegate == null)) {
                this.onisHarvestedFileCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnisHarvestedFileCompleted);
            }
            base.InvokeAsync(this.onBeginisHarvestedFileDelegate, new object[] {
                        IsHarvestedFileRequest}, this.onEndisHarvestedFileDelegate, this.onisHarvestedFileCompletedDelegate, userState);
        }
    }
}
