namespace DrareNo.ContentServer.CSRef {
    using System.ServiceModel;
    
    
    // Headers are written by the data contract serializer on some runtimes, by the XML serializer on others:
    // both give the same elements.
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:contentserver.ws")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="urn:contentserver.ws")]
    public partial class OTAuthentication {
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AuthenticationToken { get; set; }
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:contentserver.ws")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="urn:contentserver.ws")]
    public partial class FileAtts {
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime CreatedDate { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FileName { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long FileSize { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime ModifiedDate { get; set; }
    }
    
    [System.ServiceModel.ServiceContractAttribute(Namespace="urn:contentserver.ws", ConfigurationName="CSRef.ContentService")]
    public interface ContentService {
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:contentserver.ws/ContentService/UploadContent", ReplyAction="*")]
        UploadContentResponse UploadContent(UploadContentRequest request);
    }
    
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class UploadContentRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:contentserver.ws")]
        public OTAuthentication OTAuthentication;
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:contentserver.ws")]
        public string contextID;
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:contentserver.ws")]
        public FileAtts fileAtts;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:contentserver.ws", Order=0)]
        public System.IO.Stream Contents;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="UploadContentResponse", WrapperNamespace="urn:contentserver.ws", IsWrapped=true)]
    public partial class UploadContentResponse {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:contentserver.ws")]
        public OTAuthentication OTAuthentication;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:contentserver.ws", Order=0)]
        public string UploadContentResult;
    }
    
    // The reply's OTAuthentication header replaces the one sent; where the runtime leaves reply headers unread
    // (Mono's XML serializer formatter), the one sent is kept.
    public partial class ContentServiceClient : System.ServiceModel.ClientBase<ContentService>, ContentService {
        
        public ContentServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        UploadContentResponse ContentService.UploadContent(UploadContentRequest request) {
            return base.Channel.UploadContent(request);
        }
        
        public string UploadContent(ref OTAuthentication OTAuthentication, string contextID, FileAtts fileAtts, System.IO.Stream Contents) {
            UploadContentRequest inValue = new UploadContentRequest();
            inValue.OTAuthentication = OTAuthentication;
            inValue.contextID = contextID;
            inValue.fileAtts = fileAtts;
            inValue.Contents = Contents;
            UploadContentResponse retVal = ((ContentService)(this)).UploadContent(inValue);
            OTAuthentication = retVal.OTAuthentication ?? OTAuthentication;
            return retVal.UploadContentResult;
        }
    }
}
