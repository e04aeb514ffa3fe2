// The operations, messages and data types of the document management service that the Wrapper calls.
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
    
    // The reply's OTAuthentication header replaces the one sent; where the runtime leaves reply headers unread
    // (Mono's XML serializer formatter), the one sent is kept.
    public partial class DocumentManagementClient : System.ServiceModel.ClientBase<DocumentManagement>, DocumentManagement {
        
        public DocumentManagementClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetNodeResponse DocumentManagement.GetNode(GetNodeRequest request) {
            return base.Channel.GetNode(request);
        }
        
        public Node GetNode(ref OTAuthentication OTAuthentication, int ID) {
            GetNodeRequest inValue = new GetNodeRequest();
            inValue.OTAuthentication = OTAuthentication;
            inValue.ID = ID;
            GetNodeResponse retVal = ((DocumentManagement)(this)).GetNode(inValue);
            OTAuthentication = retVal.OTAuthentication ?? OTAuthentication;
            return retVal.GetNodeResult;
        }
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetRootNodeResponse DocumentManagement.GetRootNode(GetRootNodeRequest request) {
            return base.Channel.GetRootNode(request);
        }
        
        public Node GetRootNode(ref OTAuthentication OTAuthentication, string rootType) {
            GetRootNodeRequest inValue = new GetRootNodeRequest();
            inValue.OTAuthentication = OTAuthentication;
            inValue.rootType = rootType;
            GetRootNodeResponse retVal = ((DocumentManagement)(this)).GetRootNode(inValue);
            OTAuthentication = retVal.OTAuthentication ?? OTAuthentication;
            return retVal.GetRootNodeResult;
        }
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ListNodesResponse DocumentManagement.ListNodes(ListNodesRequest request) {
            return base.Channel.ListNodes(request);
        }
        
        public Node[] ListNodes(ref OTAuthentication OTAuthentication, int parentID, bool partialData) {
            ListNodesRequest inValue = new ListNodesRequest();
            inValue.OTAuthentication = OTAuthentication;
            inValue.parentID = parentID;
            inValue.partialData = partialData;
            ListNodesResponse retVal = ((DocumentManagement)(this)).ListNodes(inValue);
            OTAuthentication = retVal.OTAuthentication ?? OTAuthentication;
            return retVal.ListNodesResult;
        }
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetCategoryDefinitionsResponse DocumentManagement.GetCategoryDefinitions(GetCategoryDefinitionsRequest request) {
            return base.Channel.GetCategoryDefinitions(request);
        }
        
        public AttributeGroupDefinition[] GetCategoryDefinitions(ref OTAuthentication OTAuthentication, int[] categoryIDs) {
            GetCategoryDefinitionsRequest inValue = new GetCategoryDefinitionsRequest();
            inValue.OTAuthentication = OTAuthentication;
            inValue.categoryIDs = categoryIDs;
            GetCategoryDefinitionsResponse retVal = ((DocumentManagement)(this)).GetCategoryDefinitions(inValue);
            OTAuthentication = retVal.OTAuthentication ?? OTAuthentication;
            return retVal.GetCategoryDefinitionsResult;
        }
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetAttributeGroupDefinitionResponse DocumentManagement.GetAttributeGroupDefinition(GetAttributeGroupDefinitionRequest request) {
            return base.Channel.GetAttributeGroupDefinition(request);
        }
        
        public AttributeGroupDefinition GetAttributeGroupDefinition(ref OTAuthentication OTAuthentication, string type, string key) {
            GetAttributeGroupDefinitionRequest inValue = new GetAttributeGroupDefinitionRequest();
            inValue.OTAuthentication = OTAuthentication;
            inValue.type = type;
            inValue.key = key;
            GetAttributeGroupDefinitionResponse retVal = ((DocumentManagement)(this)).GetAttributeGroupDefinition(inValue);
            OTAuthentication = retVal.OTAuthentication ?? OTAuthentication;
            return retVal.GetAttributeGroupDefinitionResult;
        }
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetCategoryDefinitionResponse DocumentManagement.GetCategoryDefinition(GetCategoryDefinitionRequest request) {
            return base.Channel.GetCategoryDefinition(request);
        }
        
        public AttributeGroupDefinition GetCategoryDefinition(ref OTAuthentication OTAuthentication, int categoryID) {
            GetCategoryDefinitionRequest inValue = new GetCategoryDefinitionRequest();
            inValue.OTAuthentication = OTAuthentication;
            inValue.categoryID = categoryID;
            GetCategoryDefinitionResponse retVal = ((DocumentManagement)(this)).GetCategoryDefinition(inValue);
            OTAuthentication = retVal.OTAuthentication ?? OTAuthentication;
            return retVal.GetCategoryDefinitionResult;
        }
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetNodeByNicknameResponse DocumentManagement.GetNodeByNickname(GetNodeByNicknameRequest request) {
            return base.Channel.GetNodeByNickname(request);
        }
        
        public Node GetNodeByNickname(ref OTAuthentication OTAuthentication, string nickname) {
            GetNodeByNicknameRequest inValue = new GetNodeByNicknameRequest();
            inValue.OTAuthentication = OTAuthentication;
            inValue.nickname = nickname;
            GetNodeByNicknameResponse retVal = ((DocumentManagement)(this)).GetNodeByNickname(inValue);
            OTAuthentication = retVal.OTAuthentication ?? OTAuthentication;
            return retVal.GetNodeByNicknameResult;
        }
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetNodeByNameResponse DocumentManagement.GetNodeByName(GetNodeByNameRequest request) {
            return base.Channel.GetNodeByName(request);
        }
        
        public Node GetNodeByName(ref OTAuthentication OTAuthentication, int parentID, string name) {
            GetNodeByNameRequest inValue = new GetNodeByNameRequest();
            inValue.OTAuthentication = OTAuthentication;
            inValue.parentID = parentID;
            inValue.name = name;
            GetNodeByNameResponse retVal = ((DocumentManagement)(this)).GetNodeByName(inValue);
            OTAuthentication = retVal.OTAuthentication ?? OTAuthentication;
            return retVal.GetNodeByNameResult;
        }
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        UpdateNodeResponse DocumentManagement.UpdateNode(UpdateNodeRequest request) {
            return base.Channel.UpdateNode(request);
        }
        
        public void UpdateNode(ref OTAuthentication OTAuthentication, Node node) {
            UpdateNodeRequest inValue = new UpdateNodeRequest();
            inValue.OTAuthentication = OTAuthentication;
            inValue.node = node;
            UpdateNodeResponse retVal = ((DocumentManagement)(this)).UpdateNode(inValue);
            OTAuthentication = retVal.OTAuthentication ?? OTAuthentication;
        }
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetAttributeGroupTemplateResponse DocumentManagement.GetAttributeGroupTemplate(GetAttributeGroupTemplateRequest request) {
            return base.Channel.GetAttributeGroupTemplate(request);
        }
        
        public AttributeGroup GetAttributeGroupTemplate(ref OTAuthentication OTAuthentication, string type, string key) {
            GetAttributeGroupTemplateRequest inValue = new GetAttributeGroupTemplateRequest();
            inValue.OTAuthentication = OTAuthentication;
            inValue.type = type;
            inValue.key = key;
            GetAttributeGroupTemplateResponse retVal = ((DocumentManagement)(this)).GetAttributeGroupTemplate(inValue);
            OTAuthentication = retVal.OTAuthentication ?? OTAuthentication;
            return retVal.GetAttributeGroupTemplateResult;
        }
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CreateDocumentContextResponse DocumentManagement.CreateDocumentContext(CreateDocumentContextRequest request) {
            return base.Channel.CreateDocumentContext(request);
        }
        
        public string CreateDocumentContext(ref OTAuthentication OTAuthentication, int parentID, string name, string comment, bool advancedVersionControl, Metadata metadata) {
            CreateDocumentContextRequest inValue = new CreateDocumentContextRequest();
            inValue.OTAuthentication = OTAuthentication;
            inValue.parentID = parentID;
            inValue.name = name;
            inValue.comment = comment;
            inValue.advancedVersionControl = advancedVersionControl;
            inValue.metadata = metadata;
            CreateDocumentContextResponse retVal = ((DocumentManagement)(this)).CreateDocumentContext(inValue);
            OTAuthentication = retVal.OTAuthentication ?? OTAuthentication;
            return retVal.CreateDocumentContextResult;
        }
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        AddVersionContextResponse DocumentManagement.AddVersionContext(AddVersionContextRequest request) {
            return base.Channel.AddVersionContext(request);
        }
        
        public string AddVersionContext(ref OTAuthentication OTAuthentication, int ID, Metadata metadata) {
            AddVersionContextRequest inValue = new AddVersionContextRequest();
            inValue.OTAuthentication = OTAuthentication;
            inValue.ID = ID;
            inValue.metadata = metadata;
            AddVersionContextResponse retVal = ((DocumentManagement)(this)).AddVersionContext(inValue);
            OTAuthentication = retVal.OTAuthentication ?? OTAuthentication;
            return retVal.AddVersionContextResult;
        }
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CreateFolderResponse DocumentManagement.CreateFolder(CreateFolderRequest request) {
            return base.Channel.CreateFolder(request);
        }
        
        public Node CreateFolder(ref OTAuthentication OTAuthentication, int parentID, string name, string comment, Metadata metadata) {
            CreateFolderRequest inValue = new CreateFolderRequest();
            inValue.OTAuthentication = OTAuthentication;
            inValue.parentID = parentID;
            inValue.name = name;
            inValue.comment = comment;
            inValue.metadata = metadata;
            CreateFolderResponse retVal = ((DocumentManagement)(this)).CreateFolder(inValue);
            OTAuthentication = retVal.OTAuthentication ?? OTAuthentication;
            return retVal.CreateFolderResult;
        }
    }
}
