// The operations and messages of the document management service's generated client (DocumentManagementClient.cs),
// and the data types the Wrapper uses; the data types only the other operations name are empty. The client keeps
// the token it sent where the runtime leaves a reply's OTAuthentication header unread (Mono's XML serializer formatter).
namespace DrareNo.ContentServer.DmRef {
    using System;
    using System.ServiceModel;
    
    
    [System.ServiceModel.ServiceContractAttribute(Namespace="urn:contentserver.ws", ConfigurationName="DmRef.DocumentManagement")]
    public interface DocumentManagement {
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:contentserver.ws/DocumentManagement/GetNode", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetNodeResponse GetNode(GetNodeRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="urn:contentserver.ws/DocumentManagement/GetRootNode", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetRootNodeResponse GetRootNode(GetRootNodeRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="urn:contentserver.ws/DocumentManagement/ListNodes", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ListNodesResponse ListNodes(ListNodesRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="urn:contentserver.ws/DocumentManagement/GetCategoryDefinitions", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetCategoryDefinitionsResponse GetCategoryDefinitions(GetCategoryDefinitionsRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="urn:contentserver.ws/DocumentManagement/GetAttributeGroupDefinition", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetAttributeGroupDefinitionResponse GetAttributeGroupDefinition(GetAttributeGroupDefinitionRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="urn:contentserver.ws/DocumentManagement/GetCategoryDefinition", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetCategoryDefinitionResponse GetCategoryDefinition(GetCategoryDefinitionRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="urn:contentserver.ws/DocumentManagement/GetNodeByNickname", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetNodeByNicknameResponse GetNodeByNickname(GetNodeByNicknameRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="urn:contentserver.ws/DocumentManagement/GetNodeByName", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetNodeByNameResponse GetNodeByName(GetNodeByNameRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="urn:contentserver.ws/DocumentManagement/UpdateNode", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        UpdateNodeResponse UpdateNode(UpdateNodeRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="urn:contentserver.ws/DocumentManagement/GetAttributeGroupTemplate", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetAttributeGroupTemplateResponse GetAttributeGroupTemplate(GetAttributeGroupTemplateRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="urn:contentserver.ws/DocumentManagement/CreateDocumentContext", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        CreateDocumentContextResponse CreateDocumentContext(CreateDocumentContextRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="urn:contentserver.ws/DocumentManagement/AddVersionContext", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        AddVersionContextResponse AddVersionContext(AddVersionContextRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="urn:contentserver.ws/DocumentManagement/CreateFolder", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        CreateFolderResponse CreateFolder(CreateFolderRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="urn:contentserver.ws/DocumentManagement/GetNodesInContainer", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetNodesInContainerResponse GetNodesInContainer(GetNodesInContainerRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="urn:contentserver.ws/DocumentManagement/CreateShortcut", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        CreateShortcutResponse CreateShortcut(CreateShortcutRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="urn:contentserver.ws/DocumentManagement/UpdateMultilingualMetadata", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        UpdateMultilingualMetadataResponse UpdateMultilingualMetadata(UpdateMultilingualMetadataRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="urn:contentserver.ws/DocumentManagement/GetAllMultilingualMetadata", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetAllMultilingualMetadataResponse GetAllMultilingualMetadata(GetAllMultilingualMetadataRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="urn:contentserver.ws/DocumentManagement/GetMultilingualMetadata", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetMultilingualMetadataResponse GetMultilingualMetadata(GetMultilingualMetadataRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="urn:contentserver.ws/DocumentManagement/GetNodeGUID", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetNodeGUIDResponse GetNodeGUID(GetNodeGUIDRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="urn:contentserver.ws/DocumentManagement/GetNodeByGUID", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetNodeByGUIDResponse GetNodeByGUID(GetNodeByGUIDRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="urn:contentserver.ws/DocumentManagement/GetVersionGUID", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetVersionGUIDResponse GetVersionGUID(GetVersionGUIDRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="urn:contentserver.ws/DocumentManagement/GetVersionByGUID", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetVersionByGUIDResponse GetVersionByGUID(GetVersionByGUIDRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="urn:contentserver.ws/DocumentManagement/AddFavorite", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        AddFavoriteResponse AddFavorite(AddFavoriteRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="urn:contentserver.ws/DocumentManagement/GetAllFavorites", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetAllFavoritesResponse GetAllFavorites(GetAllFavoritesRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="urn:contentserver.ws/DocumentManagement/RemoveFavorite", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        RemoveFavoriteResponse RemoveFavorite(RemoveFavoriteRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="urn:contentserver.ws/DocumentManagement/GetMetadataLanguages", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetMetadataLanguagesResponse GetMetadataLanguages(GetMetadataLanguagesRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="urn:contentserver.ws/DocumentManagement/ReserveNode", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ReserveNodeResponse ReserveNode(ReserveNodeRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="urn:contentserver.ws/DocumentManagement/UnreserveNode", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        UnreserveNodeResponse UnreserveNode(UnreserveNodeRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="urn:contentserver.ws/DocumentManagement/GetVersion", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetVersionResponse GetVersion(GetVersionRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="urn:contentserver.ws/DocumentManagement/GetVersionContents", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetVersionContentsResponse GetVersionContents(GetVersionContentsRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="urn:contentserver.ws/DocumentManagement/GetVersionContentsContext", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetVersionContentsContextResponse GetVersionContentsContext(GetVersionContentsContextRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="urn:contentserver.ws/DocumentManagement/AddVersion", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        AddVersionResponse AddVersion(AddVersionRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="urn:contentserver.ws/DocumentManagement/AddMajorVersion", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        AddMajorVersionResponse AddMajorVersion(AddMajorVersionRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="urn:contentserver.ws/DocumentManagement/AddMajorVersionContext", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        AddMajorVersionContextResponse AddMajorVersionContext(AddMajorVersionContextRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="urn:contentserver.ws/DocumentManagement/PurgeVersions", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        PurgeVersionsResponse PurgeVersions(PurgeVersionsRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="urn:contentserver.ws/DocumentManagement/PromoteVersion", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        PromoteVersionResponse PromoteVersion(PromoteVersionRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="urn:contentserver.ws/DocumentManagement/ListNodesByPage", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ListNodesByPageResponse ListNodesByPage(ListNodesByPageRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="urn:contentserver.ws/DocumentManagement/ListReferences", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ListReferencesResponse ListReferences(ListReferencesRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="urn:contentserver.ws/DocumentManagement/CopyNode", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        CopyNodeResponse CopyNode(CopyNodeRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="urn:contentserver.ws/DocumentManagement/DeleteNode", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        DeleteNodeResponse DeleteNode(DeleteNodeRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="urn:contentserver.ws/DocumentManagement/MoveNode", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        MoveNodeResponse MoveNode(MoveNodeRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="urn:contentserver.ws/DocumentManagement/UpdateVersion", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        UpdateVersionResponse UpdateVersion(UpdateVersionRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="urn:contentserver.ws/DocumentManagement/DeleteVersion", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        DeleteVersionResponse DeleteVersion(DeleteVersionRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="urn:contentserver.ws/DocumentManagement/LockVersion", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        LockVersionResponse LockVersion(LockVersionRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="urn:contentserver.ws/DocumentManagement/UnlockVersion", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        UnlockVersionResponse UnlockVersion(UnlockVersionRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="urn:contentserver.ws/DocumentManagement/CreateRelease", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        CreateReleaseResponse CreateRelease(CreateReleaseRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="urn:contentserver.ws/DocumentManagement/ListReleases", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ListReleasesResponse ListReleases(ListReleasesRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="urn:contentserver.ws/DocumentManagement/GetRelease", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetReleaseResponse GetRelease(GetReleaseRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="urn:contentserver.ws/DocumentManagement/DeleteRelease", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        DeleteReleaseResponse DeleteRelease(DeleteReleaseRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="urn:contentserver.ws/DocumentManagement/LockRelease", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        LockReleaseResponse LockRelease(LockReleaseRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="urn:contentserver.ws/DocumentManagement/UnlockRelease", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        UnlockReleaseResponse UnlockRelease(UnlockReleaseRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="urn:contentserver.ws/DocumentManagement/GetNodeAuditRecords", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetNodeAuditRecordsResponse GetNodeAuditRecords(GetNodeAuditRecordsRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="urn:contentserver.ws/DocumentManagement/GetPagedNodeAuditData", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetPagedNodeAuditDataResponse GetPagedNodeAuditData(GetPagedNodeAuditDataRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="urn:contentserver.ws/DocumentManagement/GetNodeRights", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetNodeRightsResponse GetNodeRights(GetNodeRightsRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="urn:contentserver.ws/DocumentManagement/SetNodeRights", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        SetNodeRightsResponse SetNodeRights(SetNodeRightsRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="urn:contentserver.ws/DocumentManagement/AddNodeRight", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        AddNodeRightResponse AddNodeRight(AddNodeRightRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="urn:contentserver.ws/DocumentManagement/RemoveNodeRight", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        RemoveNodeRightResponse RemoveNodeRight(RemoveNodeRightRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="urn:contentserver.ws/DocumentManagement/UpdateNodeRight", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        UpdateNodeRightResponse UpdateNodeRight(UpdateNodeRightRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="urn:contentserver.ws/DocumentManagement/UpdateNodeRightsContext", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        UpdateNodeRightsContextResponse UpdateNodeRightsContext(UpdateNodeRightsContextRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="urn:contentserver.ws/DocumentManagement/UpdateNodeRights", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        UpdateNodeRightsResponse UpdateNodeRights(UpdateNodeRightsRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="urn:contentserver.ws/DocumentManagement/CreateDocument", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        CreateDocumentResponse CreateDocument(CreateDocumentRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="urn:contentserver.ws/DocumentManagement/CreateURL", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        CreateURLResponse CreateURL(CreateURLRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="urn:contentserver.ws/DocumentManagement/CreateCategory", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        CreateCategoryResponse CreateCategory(CreateCategoryRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="urn:contentserver.ws/DocumentManagement/UpgradeCategoryItemsContext", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        UpgradeCategoryItemsContextResponse UpgradeCategoryItemsContext(UpgradeCategoryItemsContextRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="urn:contentserver.ws/DocumentManagement/UpgradeCategoryItems", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        UpgradeCategoryItemsResponse UpgradeCategoryItems(UpgradeCategoryItemsRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="urn:contentserver.ws/DocumentManagement/GetNodeTemplate", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetNodeTemplateResponse GetNodeTemplate(GetNodeTemplateRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="urn:contentserver.ws/DocumentManagement/GetNodeTypes", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetNodeTypesResponse GetNodeTypes(GetNodeTypesRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="urn:contentserver.ws/DocumentManagement/CreateNode", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        CreateNodeResponse CreateNode(CreateNodeRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="urn:contentserver.ws/DocumentManagement/CreateNodeAndVersion", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        CreateNodeAndVersionResponse CreateNodeAndVersion(CreateNodeAndVersionRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="urn:contentserver.ws/DocumentManagement/CreateNodeAndVersionContext", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        CreateNodeAndVersionContextResponse CreateNodeAndVersionContext(CreateNodeAndVersionContextRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="urn:contentserver.ws/DocumentManagement/GetNodes", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetNodesResponse GetNodes(GetNodesRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="urn:contentserver.ws/DocumentManagement/GetRootNodeTypes", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetRootNodeTypesResponse GetRootNodeTypes(GetRootNodeTypesRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="urn:contentserver.ws/DocumentManagement/GetNodesByNickname", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetNodesByNicknameResponse GetNodesByNickname(GetNodesByNicknameRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="urn:contentserver.ws/DocumentManagement/GetNodeByPath", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetNodeByPathResponse GetNodeByPath(GetNodeByPathRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="urn:contentserver.ws/DocumentManagement/GetCategoryTemplate", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetCategoryTemplateResponse GetCategoryTemplate(GetCategoryTemplateRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="urn:contentserver.ws/DocumentManagement/ListRenditions", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ListRenditionsResponse ListRenditions(ListRenditionsRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="urn:contentserver.ws/DocumentManagement/CreateRendition", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        CreateRenditionResponse CreateRendition(CreateRenditionRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="urn:contentserver.ws/DocumentManagement/CreateRenditionContext", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        CreateRenditionContextResponse CreateRenditionContext(CreateRenditionContextRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="urn:contentserver.ws/DocumentManagement/DeleteRendition", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        DeleteRenditionResponse DeleteRendition(DeleteRenditionRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="urn:contentserver.ws/DocumentManagement/GetRenditionContents", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetRenditionContentsResponse GetRenditionContents(GetRenditionContentsRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="urn:contentserver.ws/DocumentManagement/GetRenditionContentsContext", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetRenditionContentsContextResponse GetRenditionContentsContext(GetRenditionContentsContextRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="urn:contentserver.ws/DocumentManagement/UpdateCategory", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        UpdateCategoryResponse UpdateCategory(UpdateCategoryRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="urn:contentserver.ws/DocumentManagement/RenameNode", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        RenameNodeResponse RenameNode(RenameNodeRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="urn:contentserver.ws/DocumentManagement/RepositionNode", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        RepositionNodeResponse RepositionNode(RepositionNodeRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="urn:contentserver.ws/DocumentManagement/RearrangeNodes", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        RearrangeNodesResponse RearrangeNodes(RearrangeNodesRequest request);

    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetNode", WrapperNamespace="urn:contentserver.ws", IsWrapped=true)]
    public partial class GetNodeRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:contentserver.ws")]
        public OTAuthentication OTAuthentication;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:contentserver.ws", Order=0)]
        public int ID;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetNodeResponse", WrapperNamespace="urn:contentserver.ws", IsWrapped=true)]
    public partial class GetNodeResponse {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:contentserver.ws")]
        public OTAuthentication OTAuthentication;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:contentserver.ws", Order=0)]
        public Node GetNodeResult;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetRootNode", WrapperNamespace="urn:contentserver.ws", IsWrapped=true)]
    public partial class GetRootNodeRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:contentserver.ws")]
        public OTAuthentication OTAuthentication;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:contentserver.ws", Order=0)]
        public string rootType;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetRootNodeResponse", WrapperNamespace="urn:contentserver.ws", IsWrapped=true)]
    public partial class GetRootNodeResponse {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:contentserver.ws")]
        public OTAuthentication OTAuthentication;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:contentserver.ws", Order=0)]
        public Node GetRootNodeResult;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="ListNodes", WrapperNamespace="urn:contentserver.ws", IsWrapped=true)]
    public partial class ListNodesRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:contentserver.ws")]
        public OTAuthentication OTAuthentication;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:contentserver.ws", Order=0)]
        public int parentID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:contentserver.ws", Order=1)]
        public bool partialData;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="ListNodesResponse", WrapperNamespace="urn:contentserver.ws", IsWrapped=true)]
    public partial class ListNodesResponse {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:contentserver.ws")]
        public OTAuthentication OTAuthentication;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:contentserver.ws", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("ListNodesResult")]
        public Node[] ListNodesResult;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetCategoryDefinitions", WrapperNamespace="urn:contentserver.ws", IsWrapped=true)]
    public partial class GetCategoryDefinitionsRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:contentserver.ws")]
        public OTAuthentication OTAuthentication;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:contentserver.ws", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("categoryIDs")]
        public int[] categoryIDs;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetCategoryDefinitionsResponse", WrapperNamespace="urn:contentserver.ws", IsWrapped=true)]
    public partial class GetCategoryDefinitionsResponse {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:contentserver.ws")]
        public OTAuthentication OTAuthentication;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:contentserver.ws", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("GetCategoryDefinitionsResult")]
        public AttributeGroupDefinition[] GetCategoryDefinitionsResult;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetAttributeGroupDefinition", WrapperNamespace="urn:contentserver.ws", IsWrapped=true)]
    public partial class GetAttributeGroupDefinitionRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:contentserver.ws")]
        public OTAuthentication OTAuthentication;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:contentserver.ws", Order=0)]
        public string type;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:contentserver.ws", Order=1)]
        public string key;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetAttributeGroupDefinitionResponse", WrapperNamespace="urn:contentserver.ws", IsWrapped=true)]
    public partial class GetAttributeGroupDefinitionResponse {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:contentserver.ws")]
        public OTAuthentication OTAuthentication;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:contentserver.ws", Order=0)]
        public AttributeGroupDefinition GetAttributeGroupDefinitionResult;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetCategoryDefinition", WrapperNamespace="urn:contentserver.ws", IsWrapped=true)]
    public partial class GetCategoryDefinitionRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:contentserver.ws")]
        public OTAuthentication OTAuthentication;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:contentserver.ws", Order=0)]
        public int categoryID;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetCategoryDefinitionResponse", WrapperNamespace="urn:contentserver.ws", IsWrapped=true)]
    public partial class GetCategoryDefinitionResponse {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:contentserver.ws")]
        public OTAuthentication OTAuthentication;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:contentserver.ws", Order=0)]
        public AttributeGroupDefinition GetCategoryDefinitionResult;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetNodeByNickname", WrapperNamespace="urn:contentserver.ws", IsWrapped=true)]
    public partial class GetNodeByNicknameRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:contentserver.ws")]
        public OTAuthentication OTAuthentication;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:contentserver.ws", Order=0)]
        public string nickname;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetNodeByNicknameResponse", WrapperNamespace="urn:contentserver.ws", IsWrapped=true)]
    public partial class GetNodeByNicknameResponse {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:contentserver.ws")]
        public OTAuthentication OTAuthentication;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:contentserver.ws", Order=0)]
        public Node GetNodeByNicknameResult;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetNodeByName", WrapperNamespace="urn:contentserver.ws", IsWrapped=true)]
    public partial class GetNodeByNameRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:contentserver.ws")]
        public OTAuthentication OTAuthentication;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:contentserver.ws", Order=0)]
        public int parentID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:contentserver.ws", Order=1)]
        public string name;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetNodeByNameResponse", WrapperNamespace="urn:contentserver.ws", IsWrapped=true)]
    public partial class GetNodeByNameResponse {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:contentserver.ws")]
        public OTAuthentication OTAuthentication;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:contentserver.ws", Order=0)]
        public Node GetNodeByNameResult;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="UpdateNode", WrapperNamespace="urn:contentserver.ws", IsWrapped=true)]
    public partial class UpdateNodeRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:contentserver.ws")]
        public OTAuthentication OTAuthentication;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:contentserver.ws", Order=0)]
        public Node node;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="UpdateNodeResponse", WrapperNamespace="urn:contentserver.ws", IsWrapped=true)]
    public partial class UpdateNodeResponse {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:contentserver.ws")]
        public OTAuthentication OTAuthentication;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetAttributeGroupTemplate", WrapperNamespace="urn:contentserver.ws", IsWrapped=true)]
    public partial class GetAttributeGroupTemplateRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:contentserver.ws")]
        public OTAuthentication OTAuthentication;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:contentserver.ws", Order=0)]
        public string type;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:contentserver.ws", Order=1)]
        public string key;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetAttributeGroupTemplateResponse", WrapperNamespace="urn:contentserver.ws", IsWrapped=true)]
    public partial class GetAttributeGroupTemplateResponse {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:contentserver.ws")]
        public OTAuthentication OTAuthentication;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:contentserver.ws", Order=0)]
        public AttributeGroup GetAttributeGroupTemplateResult;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="CreateDocumentContext", WrapperNamespace="urn:contentserver.ws", IsWrapped=true)]
    public partial class CreateDocumentContextRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:contentserver.ws")]
        public OTAuthentication OTAuthentication;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:contentserver.ws", Order=0)]
        public int parentID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:contentserver.ws", Order=1)]
        public string name;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:contentserver.ws", Order=2)]
        public string comment;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:contentserver.ws", Order=3)]
        public bool advancedVersionControl;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:contentserver.ws", Order=4)]
        public Metadata metadata;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="CreateDocumentContextResponse", WrapperNamespace="urn:contentserver.ws", IsWrapped=true)]
    public partial class CreateDocumentContextResponse {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:contentserver.ws")]
        public OTAuthentication OTAuthentication;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:contentserver.ws", Order=0)]
        public string CreateDocumentContextResult;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="AddVersionContext", WrapperNamespace="urn:contentserver.ws", IsWrapped=true)]
    public partial class AddVersionContextRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:contentserver.ws")]
        public OTAuthentication OTAuthentication;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:contentserver.ws", Order=0)]
        public int ID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:contentserver.ws", Order=1)]
        public Metadata metadata;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="AddVersionContextResponse", WrapperNamespace="urn:contentserver.ws", IsWrapped=true)]
    public partial class AddVersionContextResponse {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:contentserver.ws")]
        public OTAuthentication OTAuthentication;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:contentserver.ws", Order=0)]
        public string AddVersionContextResult;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="CreateFolder", WrapperNamespace="urn:contentserver.ws", IsWrapped=true)]
    public partial class CreateFolderRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:contentserver.ws")]
        public OTAuthentication OTAuthentication;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:contentserver.ws", Order=0)]
        public int parentID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:contentserver.ws", Order=1)]
        public string name;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:contentserver.ws", Order=2)]
        public string comment;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:contentserver.ws", Order=3)]
        public Metadata metadata;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="CreateFolderResponse", WrapperNamespace="urn:contentserver.ws", IsWrapped=true)]
    public partial class CreateFolderResponse {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:contentserver.ws")]
        public OTAuthentication OTAuthentication;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:contentserver.ws", Order=0)]
        public Node CreateFolderResult;
    }
    
    // Headers are written by the data contract serializer on some runtimes, by the XML serializer on others:
    // both give the same elements.
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:contentserver.ws")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="urn:contentserver.ws")]
    public partial class OTAuthentication {
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AuthenticationToken { get; set; }
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:contentserver.ws")]
    public partial class Node {
        
        public string Comment { get; set; }
        
        public int ID { get; set; }
        
        public Metadata Metadata { get; set; }
        
        public string Name { get; set; }
        
        public string Nickname { get; set; }
        
        public int ParentID { get; set; }
        
        public string Type { get; set; }
        
        public VersionInfo VersionInfo { get; set; }
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:contentserver.ws")]
    public partial class VersionInfo {
        
        public long VersionNum { get; set; }
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:contentserver.ws")]
    public partial class Metadata {
        
        [System.Xml.Serialization.XmlElementAttribute("AttributeGroups")]
        public AttributeGroup[] AttributeGroups { get; set; }
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:contentserver.ws")]
    public partial class AttributeGroup {
        
        public string DisplayName { get; set; }
        
        public string Key { get; set; }
        
        public string Type { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("Values")]
        public DataValue[] Values { get; set; }
    }
    
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(StringValue))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(BooleanValue))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(IntegerValue))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(RealValue))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(DateValue))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:contentserver.ws")]
    public partial class DataValue {
        
        public string Description { get; set; }
        
        public string Key { get; set; }
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:contentserver.ws")]
    public partial class StringValue : DataValue {
        
        [System.Xml.Serialization.XmlElementAttribute("Values", IsNullable=true)]
        public string[] Values { get; set; }
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:contentserver.ws")]
    public partial class BooleanValue : DataValue {
        
        [System.Xml.Serialization.XmlElementAttribute("Values", IsNullable=true)]
        public System.Nullable<bool>[] Values { get; set; }
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:contentserver.ws")]
    public partial class IntegerValue : DataValue {
        
        [System.Xml.Serialization.XmlElementAttribute("Values", IsNullable=true)]
        public System.Nullable<int>[] Values { get; set; }
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:contentserver.ws")]
    public partial class RealValue : DataValue {
        
        [System.Xml.Serialization.XmlElementAttribute("Values", IsNullable=true)]
        public System.Nullable<double>[] Values { get; set; }
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:contentserver.ws")]
    public partial class DateValue : DataValue {
        
        [System.Xml.Serialization.XmlElementAttribute("Values", IsNullable=true)]
        public System.Nullable<System.DateTime>[] Values { get; set; }
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:contentserver.ws")]
    public partial class AttributeGroupDefinition {
        
        [System.Xml.Serialization.XmlElementAttribute("Attributes")]
        public Attribute[] Attributes { get; set; }
        
        public string DisplayName { get; set; }
        
        public int ID { get; set; }
        
        public string Key { get; set; }
        
        public string Type { get; set; }
    }
    
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(StringAttribute))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(MultiLineAttribute))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(DateAttribute))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(IntegerAttribute))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:contentserver.ws")]
    public partial class Attribute {
        
        public string DisplayName { get; set; }
        
        public int ID { get; set; }
        
        public string Key { get; set; }
        
        public int MaxValues { get; set; }
        
        public System.Nullable<bool> Required { get; set; }
        
        public string Type { get; set; }
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:contentserver.ws")]
    public partial class StringAttribute : Attribute {
        
        [System.Xml.Serialization.XmlElementAttribute("ValidValues")]
        public string[] ValidValues { get; set; }
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:contentserver.ws")]
    public partial class MultiLineAttribute : StringAttribute {
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:contentserver.ws")]
    public partial class DateAttribute : Attribute {
        
        [System.Xml.Serialization.XmlElementAttribute("ValidValues")]
        public System.DateTime[] ValidValues { get; set; }
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:contentserver.ws")]
    public partial class IntegerAttribute : Attribute {
        
        [System.Xml.Serialization.XmlElementAttribute("ValidValues")]
        public int[] ValidValues { get; set; }
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetNodesInContainer", WrapperNamespace="urn:contentserver.ws", IsWrapped=true)]
    public partial class GetNodesInContainerRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:contentserver.ws")]
        public OTAuthentication OTAuthentication;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:contentserver.ws", Order=0)]
        public int containerID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:contentserver.ws", Order=1)]
        public GetNodesInContainerOptions options;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetNodesInContainerResponse", WrapperNamespace="urn:contentserver.ws", IsWrapped=true)]
    public partial class GetNodesInContainerResponse {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:contentserver.ws")]
        public OTAuthentication OTAuthentication;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:contentserver.ws", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("GetNodesInContainerResult")]
        public Node[] GetNodesInContainerResult;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="CreateShortcut", WrapperNamespace="urn:contentserver.ws", IsWrapped=true)]
    public partial class CreateShortcutRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:contentserver.ws")]
        public OTAuthentication OTAuthentication;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:contentserver.ws", Order=0)]
        public int parentID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:contentserver.ws", Order=1)]
        public string name;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:contentserver.ws", Order=2)]
        public string comment;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:contentserver.ws", Order=3)]
        public int sourceID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:contentserver.ws", Order=4)]
        public Metadata metadata;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="CreateShortcutResponse", WrapperNamespace="urn:contentserver.ws", IsWrapped=true)]
    public partial class CreateShortcutResponse {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:contentserver.ws")]
        public OTAuthentication OTAuthentication;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:contentserver.ws", Order=0)]
        public Node CreateShortcutResult;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="UpdateMultilingualMetadata", WrapperNamespace="urn:contentserver.ws", IsWrapped=true)]
    public partial class UpdateMultilingualMetadataRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:contentserver.ws")]
        public OTAuthentication OTAuthentication;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:contentserver.ws", Order=0)]
        public int nodeID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:contentserver.ws", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute("metadata")]
        public MultilingualMetadata[] metadata;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="UpdateMultilingualMetadataResponse", WrapperNamespace="urn:contentserver.ws", IsWrapped=true)]
    public partial class UpdateMultilingualMetadataResponse {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:contentserver.ws")]
        public OTAuthentication OTAuthentication;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetAllMultilingualMetadata", WrapperNamespace="urn:contentserver.ws", IsWrapped=true)]
    public partial class GetAllMultilingualMetadataRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:contentserver.ws")]
        public OTAuthentication OTAuthentication;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:contentserver.ws", Order=0)]
        public int nodeID;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetAllMultilingualMetadataResponse", WrapperNamespace="urn:contentserver.ws", IsWrapped=true)]
    public partial class GetAllMultilingualMetadataResponse {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:contentserver.ws")]
        public OTAuthentication OTAuthentication;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:contentserver.ws", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("GetAllMultilingualMetadataResult")]
        public MultilingualMetadata[] GetAllMultilingualMetadataResult;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetMultilingualMetadata", WrapperNamespace="urn:contentserver.ws", IsWrapped=true)]
    public partial class GetMultilingualMetadataRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:contentserver.ws")]
        public OTAuthentication OTAuthentication;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:contentserver.ws", Order=0)]
        public int nodeID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:contentserver.ws", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute("languageCodes")]
        public string[] languageCodes;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetMultilingualMetadataResponse", WrapperNamespace="urn:contentserver.ws", IsWrapped=true)]
    public partial class GetMultilingualMetadataResponse {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:contentserver.ws")]
        public OTAuthentication OTAuthentication;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:contentserver.ws", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("GetMultilingualMetadataResult")]
        public MultilingualMetadata[] GetMultilingualMetadataResult;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetNodeGUID", WrapperNamespace="urn:contentserver.ws", IsWrapped=true)]
    public partial class GetNodeGUIDRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:contentserver.ws")]
        public OTAuthentication OTAuthentication;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:contentserver.ws", Order=0)]
        public int nodeID;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetNodeGUIDResponse", WrapperNamespace="urn:contentserver.ws", IsWrapped=true)]
    public partial class GetNodeGUIDResponse {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:contentserver.ws")]
        public OTAuthentication OTAuthentication;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:contentserver.ws", Order=0)]
        public string GetNodeGUIDResult;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetNodeByGUID", WrapperNamespace="urn:contentserver.ws", IsWrapped=true)]
    public partial class GetNodeByGUIDRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:contentserver.ws")]
        public OTAuthentication OTAuthentication;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:contentserver.ws", Order=0)]
        public string guid;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetNodeByGUIDResponse", WrapperNamespace="urn:contentserver.ws", IsWrapped=true)]
    public partial class GetNodeByGUIDResponse {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:contentserver.ws")]
        public OTAuthentication OTAuthentication;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:contentserver.ws", Order=0)]
        public Node GetNodeByGUIDResult;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetVersionGUID", WrapperNamespace="urn:contentserver.ws", IsWrapped=true)]
    public partial class GetVersionGUIDRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:contentserver.ws")]
        public OTAuthentication OTAuthentication;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:contentserver.ws", Order=0)]
        public int nodeID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:contentserver.ws", Order=1)]
        public int versionNumber;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetVersionGUIDResponse", WrapperNamespace="urn:contentserver.ws", IsWrapped=true)]
    public partial class GetVersionGUIDResponse {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:contentserver.ws")]
        public OTAuthentication OTAuthentication;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:contentserver.ws", Order=0)]
        public string GetVersionGUIDResult;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetVersionByGUID", WrapperNamespace="urn:contentserver.ws", IsWrapped=true)]
    public partial class GetVersionByGUIDRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:contentserver.ws")]
        public OTAuthentication OTAuthentication;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:contentserver.ws", Order=0)]
        public string guid;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetVersionByGUIDResponse", WrapperNamespace="urn:contentserver.ws", IsWrapped=true)]
    public partial class GetVersionByGUIDResponse {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:contentserver.ws")]
        public OTAuthentication OTAuthentication;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:contentserver.ws", Order=0)]
        public Version GetVersionByGUIDResult;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="AddFavorite", WrapperNamespace="urn:contentserver.ws", IsWrapped=true)]
    public partial class AddFavoriteRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:contentserver.ws")]
        public OTAuthentication OTAuthentication;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:contentserver.ws", Order=0)]
        public int nodeID;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="AddFavoriteResponse", WrapperNamespace="urn:contentserver.ws", IsWrapped=true)]
    public partial class AddFavoriteResponse {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:contentserver.ws")]
        public OTAuthentication OTAuthentication;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetAllFavorites", WrapperNamespace="urn:contentserver.ws", IsWrapped=true)]
    public partial class GetAllFavoritesRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:contentserver.ws")]
        public OTAuthentication OTAuthentication;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetAllFavoritesResponse", WrapperNamespace="urn:contentserver.ws", IsWrapped=true)]
    public partial class GetAllFavoritesResponse {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:contentserver.ws")]
        public OTAuthentication OTAuthentication;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:contentserver.ws", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("GetAllFavoritesResult")]
        public Node[] GetAllFavoritesResult;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="RemoveFavorite", WrapperNamespace="urn:contentserver.ws", IsWrapped=true)]
    public partial class RemoveFavoriteRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:contentserver.ws")]
        public OTAuthentication OTAuthentication;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:contentserver.ws", Order=0)]
        public int nodeID;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="RemoveFavoriteResponse", WrapperNamespace="urn:contentserver.ws", IsWrapped=true)]
    public partial class RemoveFavoriteResponse {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:contentserver.ws")]
        public OTAuthentication OTAuthentication;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetMetadataLanguages", WrapperNamespace="urn:contentserver.ws", IsWrapped=true)]
    public partial class GetMetadataLanguagesRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:contentserver.ws")]
        public OTAuthentication OTAuthentication;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetMetadataLanguagesResponse", WrapperNamespace="urn:contentserver.ws", IsWrapped=true)]
    public partial class GetMetadataLanguagesResponse {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:contentserver.ws")]
        public OTAuthentication OTAuthentication;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:contentserver.ws", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("GetMetadataLanguagesResult")]
        public MetadataLanguage[] GetMetadataLanguagesResult;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="ReserveNode", WrapperNamespace="urn:contentserver.ws", IsWrapped=true)]
    public partial class ReserveNodeRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:contentserver.ws")]
        public OTAuthentication OTAuthentication;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:contentserver.ws", Order=0)]
        public int ID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:contentserver.ws", Order=1)]
        public System.Nullable<int> userID;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="ReserveNodeResponse", WrapperNamespace="urn:contentserver.ws", IsWrapped=true)]
    public partial class ReserveNodeResponse {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:contentserver.ws")]
        public OTAuthentication OTAuthentication;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="UnreserveNode", WrapperNamespace="urn:contentserver.ws", IsWrapped=true)]
    public partial class UnreserveNodeRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:contentserver.ws")]
        public OTAuthentication OTAuthentication;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:contentserver.ws", Order=0)]
        public int ID;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="UnreserveNodeResponse", WrapperNamespace="urn:contentserver.ws", IsWrapped=true)]
    public partial class UnreserveNodeResponse {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:contentserver.ws")]
        public OTAuthentication OTAuthentication;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetVersion", WrapperNamespace="urn:contentserver.ws", IsWrapped=true)]
    public partial class GetVersionRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:contentserver.ws")]
        public OTAuthentication OTAuthentication;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:contentserver.ws", Order=0)]
        public int ID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:contentserver.ws", Order=1)]
        public int versionNum;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetVersionResponse", WrapperNamespace="urn:contentserver.ws", IsWrapped=true)]
    public partial class GetVersionResponse {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:contentserver.ws")]
        public OTAuthentication OTAuthentication;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:contentserver.ws", Order=0)]
        public Version GetVersionResult;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetVersionContents", WrapperNamespace="urn:contentserver.ws", IsWrapped=true)]
    public partial class GetVersionContentsRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:contentserver.ws")]
        public OTAuthentication OTAuthentication;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:contentserver.ws", Order=0)]
        public int ID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:contentserver.ws", Order=1)]
        public int versionNum;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetVersionContentsResponse", WrapperNamespace="urn:contentserver.ws", IsWrapped=true)]
    public partial class GetVersionContentsResponse {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:contentserver.ws")]
        public OTAuthentication OTAuthentication;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:contentserver.ws", Order=0)]
        public Attachment GetVersionContentsResult;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetVersionContentsContext", WrapperNamespace="urn:contentserver.ws", IsWrapped=true)]
    public partial class GetVersionContentsContextRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:contentserver.ws")]
        public OTAuthentication OTAuthentication;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:contentserver.ws", Order=0)]
        public int ID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:contentserver.ws", Order=1)]
        public int versionNum;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetVersionContentsContextResponse", WrapperNamespace="urn:contentserver.ws", IsWrapped=true)]
    public partial class GetVersionContentsContextResponse {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:contentserver.ws")]
        public OTAuthentication OTAuthentication;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:contentserver.ws", Order=0)]
        public string GetVersionContentsContextResult;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="AddVersion", WrapperNamespace="urn:contentserver.ws", IsWrapped=true)]
    public partial class AddVersionRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:contentserver.ws")]
        public OTAuthentication OTAuthentication;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:contentserver.ws", Order=0)]
        public int ID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:contentserver.ws", Order=1)]
        public Metadata metadata;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:contentserver.ws", Order=2)]
        public Attachment attach;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="AddVersionResponse", WrapperNamespace="urn:contentserver.ws", IsWrapped=true)]
    public partial class AddVersionResponse {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:contentserver.ws")]
        public OTAuthentication OTAuthentication;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:contentserver.ws", Order=0)]
        public Version AddVersionResult;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="AddMajorVersion", WrapperNamespace="urn:contentserver.ws", IsWrapped=true)]
    public partial class AddMajorVersionRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:contentserver.ws")]
        public OTAuthentication OTAuthentication;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:contentserver.ws", Order=0)]
        public int ID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:contentserver.ws", Order=1)]
        public Metadata metadata;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:contentserver.ws", Order=2)]
        public Attachment attach;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="AddMajorVersionResponse", WrapperNamespace="urn:contentserver.ws", IsWrapped=true)]
    public partial class AddMajorVersionResponse {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:contentserver.ws")]
        public OTAuthentication OTAuthentication;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:contentserver.ws", Order=0)]
        public Version AddMajorVersionResult;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="AddMajorVersionContext", WrapperNamespace="urn:contentserver.ws", IsWrapped=true)]
    public partial class AddMajorVersionContextRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:contentserver.ws")]
        public OTAuthentication OTAuthentication;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:contentserver.ws", Order=0)]
        public int ID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:contentserver.ws", Order=1)]
        public Metadata metadata;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="AddMajorVersionContextResponse", WrapperNamespace="urn:contentserver.ws", IsWrapped=true)]
    public partial class AddMajorVersionContextResponse {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:contentserver.ws")]
        public OTAuthentication OTAuthentication;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:contentserver.ws", Order=0)]
        public string AddMajorVersionContextResult;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="PurgeVersions", WrapperNamespace="urn:contentserver.ws", IsWrapped=true)]
    public partial class PurgeVersionsRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:contentserver.ws")]
        public OTAuthentication OTAuthentication;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:contentserver.ws", Order=0)]
        public int ID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:contentserver.ws", Order=1)]
        public int numberToKeep;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="PurgeVersionsResponse", WrapperNamespace="urn:contentserver.ws", IsWrapped=true)]
    public partial class PurgeVersionsResponse {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:contentserver.ws")]
        public OTAuthentication OTAuthentication;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="PromoteVersion", WrapperNamespace="urn:contentserver.ws", IsWrapped=true)]
    public partial class PromoteVersionRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:contentserver.ws")]
        public OTAuthentication OTAuthentication;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:contentserver.ws", Order=0)]
        public int ID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:contentserver.ws", Order=1)]
        public int versionNum;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:contentserver.ws", Order=2)]
        public Metadata metadata;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="PromoteVersionResponse", WrapperNamespace="urn:contentserver.ws", IsWrapped=true)]
    public partial class PromoteVersionResponse {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:contentserver.ws")]
        public OTAuthentication OTAuthentication;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:contentserver.ws", Order=0)]
        public Version PromoteVersionResult;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="ListNodesByPage", WrapperNamespace="urn:contentserver.ws", IsWrapped=true)]
    public partial class ListNodesByPageRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:contentserver.ws")]
        public OTAuthentication OTAuthentication;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:contentserver.ws", Order=0)]
        public int parentID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:contentserver.ws", Order=1)]
        public NodePageSpecification pageSpec;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="ListNodesByPageResponse", WrapperNamespace="urn:contentserver.ws", IsWrapped=true)]
    public partial class ListNodesByPageResponse {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:contentserver.ws")]
        public OTAuthentication OTAuthentication;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:contentserver.ws", Order=0)]
        public NodePageResult ListNodesByPageResult;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="ListReferences", WrapperNamespace="urn:contentserver.ws", IsWrapped=true)]
    public partial class ListReferencesRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:contentserver.ws")]
        public OTAuthentication OTAuthentication;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:contentserver.ws", Order=0)]
        public int ID;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="ListReferencesResponse", WrapperNamespace="urn:contentserver.ws", IsWrapped=true)]
    public partial class ListReferencesResponse {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:contentserver.ws")]
        public OTAuthentication OTAuthentication;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:contentserver.ws", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("ListReferencesResult")]
        public Node[] ListReferencesResult;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="CopyNode", WrapperNamespace="urn:contentserver.ws", IsWrapped=true)]
    public partial class CopyNodeRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:contentserver.ws")]
        public OTAuthentication OTAuthentication;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:contentserver.ws", Order=0)]
        public int ID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:contentserver.ws", Order=1)]
        public int parentID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:contentserver.ws", Order=2)]
        public string newName;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:contentserver.ws", Order=3)]
        public CopyOptions copyOptions;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="CopyNodeResponse", WrapperNamespace="urn:contentserver.ws", IsWrapped=true)]
    public partial class CopyNodeResponse {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:contentserver.ws")]
        public OTAuthentication OTAuthentication;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:contentserver.ws", Order=0)]
        public Node CopyNodeResult;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="DeleteNode", WrapperNamespace="urn:contentserver.ws", IsWrapped=true)]
    public partial class DeleteNodeRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:contentserver.ws")]
        public OTAuthentication OTAuthentication;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:contentserver.ws", Order=0)]
        public int ID;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="DeleteNodeResponse", WrapperNamespace="urn:contentserver.ws", IsWrapped=true)]
    public partial class DeleteNodeResponse {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:contentserver.ws")]
        public OTAuthentication OTAuthentication;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="MoveNode", WrapperNamespace="urn:contentserver.ws", IsWrapped=true)]
    public partial class MoveNodeRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:contentserver.ws")]
        public OTAuthentication OTAuthentication;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:contentserver.ws", Order=0)]
        public int ID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:contentserver.ws", Order=1)]
        public int parentID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:contentserver.ws", Order=2)]
        public string newName;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:contentserver.ws", Order=3)]
        public MoveOptions moveOptions;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="MoveNodeResponse", WrapperNamespace="urn:contentserver.ws", IsWrapped=true)]
    public partial class MoveNodeResponse {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:contentserver.ws")]
        public OTAuthentication OTAuthentication;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="UpdateVersion", WrapperNamespace="urn:contentserver.ws", IsWrapped=true)]
    public partial class UpdateVersionRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:contentserver.ws")]
        public OTAuthentication OTAuthentication;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:contentserver.ws", Order=0)]
        public Version version;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="UpdateVersionResponse", WrapperNamespace="urn:contentserver.ws", IsWrapped=true)]
    public partial class UpdateVersionResponse {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:contentserver.ws")]
        public OTAuthentication OTAuthentication;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="DeleteVersion", WrapperNamespace="urn:contentserver.ws", IsWrapped=true)]
    public partial class DeleteVersionRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:contentserver.ws")]
        public OTAuthentication OTAuthentication;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:contentserver.ws", Order=0)]
        public int ID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:contentserver.ws", Order=1)]
        public int versionNum;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="DeleteVersionResponse", WrapperNamespace="urn:contentserver.ws", IsWrapped=true)]
    public partial class DeleteVersionResponse {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:contentserver.ws")]
        public OTAuthentication OTAuthentication;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="LockVersion", WrapperNamespace="urn:contentserver.ws", IsWrapped=true)]
    public partial class LockVersionRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:contentserver.ws")]
        public OTAuthentication OTAuthentication;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:contentserver.ws", Order=0)]
        public int ID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:contentserver.ws", Order=1)]
        public int versionNum;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="LockVersionResponse", WrapperNamespace="urn:contentserver.ws", IsWrapped=true)]
    public partial class LockVersionResponse {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:contentserver.ws")]
        public OTAuthentication OTAuthentication;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="UnlockVersion", WrapperNamespace="urn:contentserver.ws", IsWrapped=true)]
    public partial class UnlockVersionRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:contentserver.ws")]
        public OTAuthentication OTAuthentication;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:contentserver.ws", Order=0)]
        public int ID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:contentserver.ws", Order=1)]
        public int versionNum;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="UnlockVersionResponse", WrapperNamespace="urn:contentserver.ws", IsWrapped=true)]
    public partial class UnlockVersionResponse {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:contentserver.ws")]
        public OTAuthentication OTAuthentication;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="CreateRelease", WrapperNamespace="urn:contentserver.ws", IsWrapped=true)]
    public partial class CreateReleaseRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:contentserver.ws")]
        public OTAuthentication OTAuthentication;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:contentserver.ws", Order=0)]
        public int ID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:contentserver.ws", Order=1)]
        public bool major;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:contentserver.ws", Order=2)]
        public string releaseName;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="CreateReleaseResponse", WrapperNamespace="urn:contentserver.ws", IsWrapped=true)]
    public partial class CreateReleaseResponse {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:contentserver.ws")]
        public OTAuthentication OTAuthentication;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:contentserver.ws", Order=0)]
        public CompoundDocRelease CreateReleaseResult;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="ListReleases", WrapperNamespace="urn:contentserver.ws", IsWrapped=true)]
    public partial class ListReleasesRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:contentserver.ws")]
        public OTAuthentication OTAuthentication;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:contentserver.ws", Order=0)]
        public int ID;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="ListReleasesResponse", WrapperNamespace="urn:contentserver.ws", IsWrapped=true)]
    public partial class ListReleasesResponse {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:contentserver.ws")]
        public OTAuthentication OTAuthentication;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:contentserver.ws", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("ListReleasesResult")]
        public CompoundDocRelease[] ListReleasesResult;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetRelease", WrapperNamespace="urn:contentserver.ws", IsWrapped=true)]
    public partial class GetReleaseRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:contentserver.ws")]
        public OTAuthentication OTAuthentication;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:contentserver.ws", Order=0)]
        public int ID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:contentserver.ws", Order=1)]
        public int major;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:contentserver.ws", Order=2)]
        public int minor;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetReleaseResponse", WrapperNamespace="urn:contentserver.ws", IsWrapped=true)]
    public partial class GetReleaseResponse {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:contentserver.ws")]
        public OTAuthentication OTAuthentication;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:contentserver.ws", Order=0)]
        public CompoundDocRelease GetReleaseResult;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="DeleteRelease", WrapperNamespace="urn:contentserver.ws", IsWrapped=true)]
    public partial class DeleteReleaseRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:contentserver.ws")]
        public OTAuthentication OTAuthentication;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:contentserver.ws", Order=0)]
        public int ID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:contentserver.ws", Order=1)]
        public int major;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:contentserver.ws", Order=2)]
        public int minor;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="DeleteReleaseResponse", WrapperNamespace="urn:contentserver.ws", IsWrapped=true)]
    public partial class DeleteReleaseResponse {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:contentserver.ws")]
        public OTAuthentication OTAuthentication;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="LockRelease", WrapperNamespace="urn:contentserver.ws", IsWrapped=true)]
    public partial class LockReleaseRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:contentserver.ws")]
        public OTAuthentication OTAuthentication;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:contentserver.ws", Order=0)]
        public int ID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:contentserver.ws", Order=1)]
        public int major;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:contentserver.ws", Order=2)]
        public int minor;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="LockReleaseResponse", WrapperNamespace="urn:contentserver.ws", IsWrapped=true)]
    public partial class LockReleaseResponse {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:contentserver.ws")]
        public OTAuthentication OTAuthentication;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="UnlockRelease", WrapperNamespace="urn:contentserver.ws", IsWrapped=true)]
    public partial class UnlockReleaseRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:contentserver.ws")]
        public OTAuthentication OTAuthentication;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:contentserver.ws", Order=0)]
        public int ID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:contentserver.ws", Order=1)]
        public int major;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:contentserver.ws", Order=2)]
        public int minor;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="UnlockReleaseResponse", WrapperNamespace="urn:contentserver.ws", IsWrapped=true)]
    public partial class UnlockReleaseResponse {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:contentserver.ws")]
        public OTAuthentication OTAuthentication;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetNodeAuditRecords", WrapperNamespace="urn:contentserver.ws", IsWrapped=true)]
    public partial class GetNodeAuditRecordsRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:contentserver.ws")]
        public OTAuthentication OTAuthentication;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:contentserver.ws", Order=0)]
        public int ID;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetNodeAuditRecordsResponse", WrapperNamespace="urn:contentserver.ws", IsWrapped=true)]
    public partial class GetNodeAuditRecordsResponse {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:contentserver.ws")]
        public OTAuthentication OTAuthentication;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:contentserver.ws", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("GetNodeAuditRecordsResult")]
        public NodeAuditRecord[] GetNodeAuditRecordsResult;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetPagedNodeAuditData", WrapperNamespace="urn:contentserver.ws", IsWrapped=true)]
    public partial class GetPagedNodeAuditDataRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:contentserver.ws")]
        public OTAuthentication OTAuthentication;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:contentserver.ws", Order=0)]
        public int ID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:contentserver.ws", Order=1)]
        public PageHandle pageHandle;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetPagedNodeAuditDataResponse", WrapperNamespace="urn:contentserver.ws", IsWrapped=true)]
    public partial class GetPagedNodeAuditDataResponse {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:contentserver.ws")]
        public OTAuthentication OTAuthentication;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:contentserver.ws", Order=0)]
        public PagedNodeAuditData GetPagedNodeAuditDataResult;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetNodeRights", WrapperNamespace="urn:contentserver.ws", IsWrapped=true)]
    public partial class GetNodeRightsRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:contentserver.ws")]
        public OTAuthentication OTAuthentication;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:contentserver.ws", Order=0)]
        public int ID;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetNodeRightsResponse", WrapperNamespace="urn:contentserver.ws", IsWrapped=true)]
    public partial class GetNodeRightsResponse {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:contentserver.ws")]
        public OTAuthentication OTAuthentication;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:contentserver.ws", Order=0)]
        public NodeRights GetNodeRightsResult;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="SetNodeRights", WrapperNamespace="urn:contentserver.ws", IsWrapped=true)]
    public partial class SetNodeRightsRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:contentserver.ws")]
        public OTAuthentication OTAuthentication;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:contentserver.ws", Order=0)]
        public int ID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:contentserver.ws", Order=1)]
        public NodeRights rights;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="SetNodeRightsResponse", WrapperNamespace="urn:contentserver.ws", IsWrapped=true)]
    public partial class SetNodeRightsResponse {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:contentserver.ws")]
        public OTAuthentication OTAuthentication;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="AddNodeRight", WrapperNamespace="urn:contentserver.ws", IsWrapped=true)]
    public partial class AddNodeRightRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:contentserver.ws")]
        public OTAuthentication OTAuthentication;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:contentserver.ws", Order=0)]
        public int ID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:contentserver.ws", Order=1)]
        public NodeRight nodeRight;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="AddNodeRightResponse", WrapperNamespace="urn:contentserver.ws", IsWrapped=true)]
    public partial class AddNodeRightResponse {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:contentserver.ws")]
        public OTAuthentication OTAuthentication;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="RemoveNodeRight", WrapperNamespace="urn:contentserver.ws", IsWrapped=true)]
    public partial class RemoveNodeRightRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:contentserver.ws")]
        public OTAuthentication OTAuthentication;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:contentserver.ws", Order=0)]
        public int ID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:contentserver.ws", Order=1)]
        public NodeRight nodeRight;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="RemoveNodeRightResponse", WrapperNamespace="urn:contentserver.ws", IsWrapped=true)]
    public partial class RemoveNodeRightResponse {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:contentserver.ws")]
        public OTAuthentication OTAuthentication;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="UpdateNodeRight", WrapperNamespace="urn:contentserver.ws", IsWrapped=true)]
    public partial class UpdateNodeRightRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:contentserver.ws")]
        public OTAuthentication OTAuthentication;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:contentserver.ws", Order=0)]
        public int ID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:contentserver.ws", Order=1)]
        public NodeRight nodeRight;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="UpdateNodeRightResponse", WrapperNamespace="urn:contentserver.ws", IsWrapped=true)]
    public partial class UpdateNodeRightResponse {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:contentserver.ws")]
        public OTAuthentication OTAuthentication;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="UpdateNodeRightsContext", WrapperNamespace="urn:contentserver.ws", IsWrapped=true)]
    public partial class UpdateNodeRightsContextRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:contentserver.ws")]
        public OTAuthentication OTAuthentication;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:contentserver.ws", Order=0)]
        public int nodeID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:contentserver.ws", Order=1)]
        public RightOperation operation;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:contentserver.ws", Order=2)]
        [System.Xml.Serialization.XmlElementAttribute("rights")]
        public NodeRight[] rights;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:contentserver.ws", Order=3)]
        public RightPropagation propagation;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="UpdateNodeRightsContextResponse", WrapperNamespace="urn:contentserver.ws", IsWrapped=true)]
    public partial class UpdateNodeRightsContextResponse {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:contentserver.ws")]
        public OTAuthentication OTAuthentication;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:contentserver.ws", Order=0)]
        public ChunkedOperationContext UpdateNodeRightsContextResult;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="UpdateNodeRights", WrapperNamespace="urn:contentserver.ws", IsWrapped=true)]
    public partial class UpdateNodeRightsRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:contentserver.ws")]
        public OTAuthentication OTAuthentication;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:contentserver.ws", Order=0)]
        public ChunkedOperationContext context;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="UpdateNodeRightsResponse", WrapperNamespace="urn:contentserver.ws", IsWrapped=true)]
    public partial class UpdateNodeRightsResponse {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:contentserver.ws")]
        public OTAuthentication OTAuthentication;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:contentserver.ws", Order=0)]
        public NodeRightUpdateInfo UpdateNodeRightsResult;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="CreateDocument", WrapperNamespace="urn:contentserver.ws", IsWrapped=true)]
    public partial class CreateDocumentRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:contentserver.ws")]
        public OTAuthentication OTAuthentication;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:contentserver.ws", Order=0)]
        public int parentID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:contentserver.ws", Order=1)]
        public string name;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:contentserver.ws", Order=2)]
        public string comment;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:contentserver.ws", Order=3)]
        public bool advancedVersionControl;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:contentserver.ws", Order=4)]
        public Metadata metadata;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:contentserver.ws", Order=5)]
        public Attachment attach;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="CreateDocumentResponse", WrapperNamespace="urn:contentserver.ws", IsWrapped=true)]
    public partial class CreateDocumentResponse {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:contentserver.ws")]
        public OTAuthentication OTAuthentication;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:contentserver.ws", Order=0)]
        public Node CreateDocumentResult;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="CreateURL", WrapperNamespace="urn:contentserver.ws", IsWrapped=true)]
    public partial class CreateURLRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:contentserver.ws")]
        public OTAuthentication OTAuthentication;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:contentserver.ws", Order=0)]
        public int parentID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:contentserver.ws", Order=1)]
        public string name;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:contentserver.ws", Order=2)]
        public string comment;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:contentserver.ws", Order=3)]
        public string location;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:contentserver.ws", Order=4)]
        public Metadata metadata;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="CreateURLResponse", WrapperNamespace="urn:contentserver.ws", IsWrapped=true)]
    public partial class CreateURLResponse {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:contentserver.ws")]
        public OTAuthentication OTAuthentication;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:contentserver.ws", Order=0)]
        public Node CreateURLResult;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="CreateCategory", WrapperNamespace="urn:contentserver.ws", IsWrapped=true)]
    public partial class CreateCategoryRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:contentserver.ws")]
        public OTAuthentication OTAuthentication;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:contentserver.ws", Order=0)]
        public int parentID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:contentserver.ws", Order=1)]
        public string name;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:contentserver.ws", Order=2)]
        public string comment;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:contentserver.ws", Order=3)]
        [System.Xml.Serialization.XmlElementAttribute("attributes")]
        public Attribute[] attributes;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:contentserver.ws", Order=4)]
        public Metadata metadata;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="CreateCategoryResponse", WrapperNamespace="urn:contentserver.ws", IsWrapped=true)]
    public partial class CreateCategoryResponse {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:contentserver.ws")]
        public OTAuthentication OTAuthentication;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:contentserver.ws", Order=0)]
        public Node CreateCategoryResult;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="UpgradeCategoryItemsContext", WrapperNamespace="urn:contentserver.ws", IsWrapped=true)]
    public partial class UpgradeCategoryItemsContextRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:contentserver.ws")]
        public OTAuthentication OTAuthentication;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:contentserver.ws", Order=0)]
        public int categoryID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:contentserver.ws", Order=1)]
        public int version;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:contentserver.ws", Order=2)]
        public bool addVersion;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="UpgradeCategoryItemsContextResponse", WrapperNamespace="urn:contentserver.ws", IsWrapped=true)]
    public partial class UpgradeCategoryItemsContextResponse {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:contentserver.ws")]
        public OTAuthentication OTAuthentication;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:contentserver.ws", Order=0)]
        public ChunkedOperationContext UpgradeCategoryItemsContextResult;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="UpgradeCategoryItems", WrapperNamespace="urn:contentserver.ws", IsWrapped=true)]
    public partial class UpgradeCategoryItemsRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:contentserver.ws")]
        public OTAuthentication OTAuthentication;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:contentserver.ws", Order=0)]
        public ChunkedOperationContext context;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="UpgradeCategoryItemsResponse", WrapperNamespace="urn:contentserver.ws", IsWrapped=true)]
    public partial class UpgradeCategoryItemsResponse {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:contentserver.ws")]
        public OTAuthentication OTAuthentication;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:contentserver.ws", Order=0)]
        public CategoryItemsUpgradeInfo UpgradeCategoryItemsResult;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetNodeTemplate", WrapperNamespace="urn:contentserver.ws", IsWrapped=true)]
    public partial class GetNodeTemplateRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:contentserver.ws")]
        public OTAuthentication OTAuthentication;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:contentserver.ws", Order=0)]
        public int parentID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:contentserver.ws", Order=1)]
        public string nodeType;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetNodeTemplateResponse", WrapperNamespace="urn:contentserver.ws", IsWrapped=true)]
    public partial class GetNodeTemplateResponse {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:contentserver.ws")]
        public OTAuthentication OTAuthentication;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:contentserver.ws", Order=0)]
        public Node GetNodeTemplateResult;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetNodeTypes", WrapperNamespace="urn:contentserver.ws", IsWrapped=true)]
    public partial class GetNodeTypesRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:contentserver.ws")]
        public OTAuthentication OTAuthentication;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetNodeTypesResponse", WrapperNamespace="urn:contentserver.ws", IsWrapped=true)]
    public partial class GetNodeTypesResponse {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:contentserver.ws")]
        public OTAuthentication OTAuthentication;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:contentserver.ws", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("GetNodeTypesResult")]
        public string[] GetNodeTypesResult;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="CreateNode", WrapperNamespace="urn:contentserver.ws", IsWrapped=true)]
    public partial class CreateNodeRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:contentserver.ws")]
        public OTAuthentication OTAuthentication;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:contentserver.ws", Order=0)]
        public Node node;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="CreateNodeResponse", WrapperNamespace="urn:contentserver.ws", IsWrapped=true)]
    public partial class CreateNodeResponse {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:contentserver.ws")]
        public OTAuthentication OTAuthentication;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:contentserver.ws", Order=0)]
        public Node CreateNodeResult;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="CreateNodeAndVersion", WrapperNamespace="urn:contentserver.ws", IsWrapped=true)]
    public partial class CreateNodeAndVersionRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:contentserver.ws")]
        public OTAuthentication OTAuthentication;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:contentserver.ws", Order=0)]
        public Node node;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:contentserver.ws", Order=1)]
        public Attachment attach;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="CreateNodeAndVersionResponse", WrapperNamespace="urn:contentserver.ws", IsWrapped=true)]
    public partial class CreateNodeAndVersionResponse {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:contentserver.ws")]
        public OTAuthentication OTAuthentication;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:contentserver.ws", Order=0)]
        public Node CreateNodeAndVersionResult;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="CreateNodeAndVersionContext", WrapperNamespace="urn:contentserver.ws", IsWrapped=true)]
    public partial class CreateNodeAndVersionContextRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:contentserver.ws")]
        public OTAuthentication OTAuthentication;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:contentserver.ws", Order=0)]
        public Node node;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="CreateNodeAndVersionContextResponse", WrapperNamespace="urn:contentserver.ws", IsWrapped=true)]
    public partial class CreateNodeAndVersionContextResponse {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:contentserver.ws")]
        public OTAuthentication OTAuthentication;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:contentserver.ws", Order=0)]
        public string CreateNodeAndVersionContextResult;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetNodes", WrapperNamespace="urn:contentserver.ws", IsWrapped=true)]
    public partial class GetNodesRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:contentserver.ws")]
        public OTAuthentication OTAuthentication;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:contentserver.ws", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("IDs")]
        public int[] IDs;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetNodesResponse", WrapperNamespace="urn:contentserver.ws", IsWrapped=true)]
    public partial class GetNodesResponse {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:contentserver.ws")]
        public OTAuthentication OTAuthentication;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:contentserver.ws", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("GetNodesResult")]
        public Node[] GetNodesResult;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetRootNodeTypes", WrapperNamespace="urn:contentserver.ws", IsWrapped=true)]
    public partial class GetRootNodeTypesRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:contentserver.ws")]
        public OTAuthentication OTAuthentication;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetRootNodeTypesResponse", WrapperNamespace="urn:contentserver.ws", IsWrapped=true)]
    public partial class GetRootNodeTypesResponse {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:contentserver.ws")]
        public OTAuthentication OTAuthentication;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:contentserver.ws", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("GetRootNodeTypesResult")]
        public string[] GetRootNodeTypesResult;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetNodesByNickname", WrapperNamespace="urn:contentserver.ws", IsWrapped=true)]
    public partial class GetNodesByNicknameRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:contentserver.ws")]
        public OTAuthentication OTAuthentication;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:contentserver.ws", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("nicknames")]
        public string[] nicknames;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetNodesByNicknameResponse", WrapperNamespace="urn:contentserver.ws", IsWrapped=true)]
    public partial class GetNodesByNicknameResponse {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:contentserver.ws")]
        public OTAuthentication OTAuthentication;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:contentserver.ws", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("GetNodesByNicknameResult")]
        public Node[] GetNodesByNicknameResult;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetNodeByPath", WrapperNamespace="urn:contentserver.ws", IsWrapped=true)]
    public partial class GetNodeByPathRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:contentserver.ws")]
        public OTAuthentication OTAuthentication;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:contentserver.ws", Order=0)]
        public int rootID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:contentserver.ws", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute("pathElements")]
        public string[] pathElements;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetNodeByPathResponse", WrapperNamespace="urn:contentserver.ws", IsWrapped=true)]
    public partial class GetNodeByPathResponse {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:contentserver.ws")]
        public OTAuthentication OTAuthentication;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:contentserver.ws", Order=0)]
        public Node GetNodeByPathResult;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetCategoryTemplate", WrapperNamespace="urn:contentserver.ws", IsWrapped=true)]
    public partial class GetCategoryTemplateRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:contentserver.ws")]
        public OTAuthentication OTAuthentication;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:contentserver.ws", Order=0)]
        public int categoryID;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetCategoryTemplateResponse", WrapperNamespace="urn:contentserver.ws", IsWrapped=true)]
    public partial class GetCategoryTemplateResponse {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:contentserver.ws")]
        public OTAuthentication OTAuthentication;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:contentserver.ws", Order=0)]
        public AttributeGroup GetCategoryTemplateResult;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="ListRenditions", WrapperNamespace="urn:contentserver.ws", IsWrapped=true)]
    public partial class ListRenditionsRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:contentserver.ws")]
        public OTAuthentication OTAuthentication;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:contentserver.ws", Order=0)]
        public int nodeID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:contentserver.ws", Order=1)]
        public int versionNum;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="ListRenditionsResponse", WrapperNamespace="urn:contentserver.ws", IsWrapped=true)]
    public partial class ListRenditionsResponse {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:contentserver.ws")]
        public OTAuthentication OTAuthentication;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:contentserver.ws", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("ListRenditionsResult")]
        public Version[] ListRenditionsResult;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="CreateRendition", WrapperNamespace="urn:contentserver.ws", IsWrapped=true)]
    public partial class CreateRenditionRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:contentserver.ws")]
        public OTAuthentication OTAuthentication;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:contentserver.ws", Order=0)]
        public int nodeID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:contentserver.ws", Order=1)]
        public int versionNum;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:contentserver.ws", Order=2)]
        public string renditionType;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:contentserver.ws", Order=3)]
        public Attachment attach;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="CreateRenditionResponse", WrapperNamespace="urn:contentserver.ws", IsWrapped=true)]
    public partial class CreateRenditionResponse {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:contentserver.ws")]
        public OTAuthentication OTAuthentication;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:contentserver.ws", Order=0)]
        public Version CreateRenditionResult;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="CreateRenditionContext", WrapperNamespace="urn:contentserver.ws", IsWrapped=true)]
    public partial class CreateRenditionContextRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:contentserver.ws")]
        public OTAuthentication OTAuthentication;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:contentserver.ws", Order=0)]
        public int nodeID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:contentserver.ws", Order=1)]
        public int versionNum;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:contentserver.ws", Order=2)]
        public string renditionType;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="CreateRenditionContextResponse", WrapperNamespace="urn:contentserver.ws", IsWrapped=true)]
    public partial class CreateRenditionContextResponse {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:contentserver.ws")]
        public OTAuthentication OTAuthentication;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:contentserver.ws", Order=0)]
        public string CreateRenditionContextResult;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="DeleteRendition", WrapperNamespace="urn:contentserver.ws", IsWrapped=true)]
    public partial class DeleteRenditionRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:contentserver.ws")]
        public OTAuthentication OTAuthentication;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:contentserver.ws", Order=0)]
        public int nodeID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:contentserver.ws", Order=1)]
        public int versionNum;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:contentserver.ws", Order=2)]
        public string renditionType;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="DeleteRenditionResponse", WrapperNamespace="urn:contentserver.ws", IsWrapped=true)]
    public partial class DeleteRenditionResponse {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:contentserver.ws")]
        public OTAuthentication OTAuthentication;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetRenditionContents", WrapperNamespace="urn:contentserver.ws", IsWrapped=true)]
    public partial class GetRenditionContentsRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:contentserver.ws")]
        public OTAuthentication OTAuthentication;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:contentserver.ws", Order=0)]
        public int nodeID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:contentserver.ws", Order=1)]
        public int versionNum;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:contentserver.ws", Order=2)]
        public string renditionType;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetRenditionContentsResponse", WrapperNamespace="urn:contentserver.ws", IsWrapped=true)]
    public partial class GetRenditionContentsResponse {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:contentserver.ws")]
        public OTAuthentication OTAuthentication;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:contentserver.ws", Order=0)]
        public Attachment GetRenditionContentsResult;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetRenditionContentsContext", WrapperNamespace="urn:contentserver.ws", IsWrapped=true)]
    public partial class GetRenditionContentsContextRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:contentserver.ws")]
        public OTAuthentication OTAuthentication;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:contentserver.ws", Order=0)]
        public int nodeID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:contentserver.ws", Order=1)]
        public int versionNum;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:contentserver.ws", Order=2)]
        public string renditionType;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetRenditionContentsContextResponse", WrapperNamespace="urn:contentserver.ws", IsWrapped=true)]
    public partial class GetRenditionContentsContextResponse {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:contentserver.ws")]
        public OTAuthentication OTAuthentication;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:contentserver.ws", Order=0)]
        public string GetRenditionContentsContextResult;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="UpdateCategory", WrapperNamespace="urn:contentserver.ws", IsWrapped=true)]
    public partial class UpdateCategoryRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:contentserver.ws")]
        public OTAuthentication OTAuthentication;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:contentserver.ws", Order=0)]
        public int categoryID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:contentserver.ws", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute("attributes")]
        public Attribute[] attributes;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="UpdateCategoryResponse", WrapperNamespace="urn:contentserver.ws", IsWrapped=true)]
    public partial class UpdateCategoryResponse {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:contentserver.ws")]
        public OTAuthentication OTAuthentication;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:contentserver.ws", Order=0)]
        public AttributeGroupDefinition UpdateCategoryResult;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="RenameNode", WrapperNamespace="urn:contentserver.ws", IsWrapped=true)]
    public partial class RenameNodeRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:contentserver.ws")]
        public OTAuthentication OTAuthentication;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:contentserver.ws", Order=0)]
        public int ID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:contentserver.ws", Order=1)]
        public string newName;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="RenameNodeResponse", WrapperNamespace="urn:contentserver.ws", IsWrapped=true)]
    public partial class RenameNodeResponse {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:contentserver.ws")]
        public OTAuthentication OTAuthentication;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="RepositionNode", WrapperNamespace="urn:contentserver.ws", IsWrapped=true)]
    public partial class RepositionNodeRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:contentserver.ws")]
        public OTAuthentication OTAuthentication;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:contentserver.ws", Order=0)]
        public int ID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:contentserver.ws", Order=1)]
        public int position;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="RepositionNodeResponse", WrapperNamespace="urn:contentserver.ws", IsWrapped=true)]
    public partial class RepositionNodeResponse {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:contentserver.ws")]
        public OTAuthentication OTAuthentication;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="RearrangeNodes", WrapperNamespace="urn:contentserver.ws", IsWrapped=true)]
    public partial class RearrangeNodesRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:contentserver.ws")]
        public OTAuthentication OTAuthentication;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:contentserver.ws", Order=0)]
        public int ID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:contentserver.ws", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute("positions")]
        public NodePosition[] positions;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="RearrangeNodesResponse", WrapperNamespace="urn:contentserver.ws", IsWrapped=true)]
    public partial class RearrangeNodesResponse {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:contentserver.ws")]
        public OTAuthentication OTAuthentication;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:contentserver.ws")]
    public partial class Attachment {
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:contentserver.ws")]
    public partial class CategoryItemsUpgradeInfo {
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:contentserver.ws")]
    public partial class ChunkedOperationContext {
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:contentserver.ws")]
    public partial class CompoundDocRelease {
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:contentserver.ws")]
    public partial class CopyOptions {
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:contentserver.ws")]
    public partial class GetNodesInContainerOptions {
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:contentserver.ws")]
    public partial class MetadataLanguage {
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:contentserver.ws")]
    public partial class MoveOptions {
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:contentserver.ws")]
    public partial class MultilingualMetadata {
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:contentserver.ws")]
    public partial class NodeAuditRecord {
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:contentserver.ws")]
    public partial class NodePageResult {
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:contentserver.ws")]
    public partial class NodePageSpecification {
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:contentserver.ws")]
    public partial class NodePosition {
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:contentserver.ws")]
    public partial class NodeRight {
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:contentserver.ws")]
    public partial class NodeRightUpdateInfo {
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:contentserver.ws")]
    public partial class NodeRights {
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:contentserver.ws")]
    public partial class PageHandle {
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:contentserver.ws")]
    public partial class PagedNodeAuditData {
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:contentserver.ws")]
    public partial class RightOperation {
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:contentserver.ws")]
    public partial class RightPropagation {
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:contentserver.ws")]
    public partial class Version {
    }
}
