namespace DrareNo.ContentServer.AuthRef {
    using System.ServiceModel;
    
    
    // Headers are written by the data contract serializer on some runtimes, by the XML serializer on others:
    // both give the same elements.
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:contentserver.ws")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="urn:contentserver.ws")]
    public partial class OTAuthentication {
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AuthenticationToken { get; set; }
    }
    
    [System.ServiceModel.ServiceContractAttribute(Namespace="urn:contentserver.ws", ConfigurationName="AuthRef.Authentication")]
    public interface Authentication {
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:contentserver.ws/Authentication/AuthenticateUser", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string AuthenticateUser(string userName, string userPassword);
    }
    
    public partial class AuthenticationClient : System.ServiceModel.ClientBase<Authentication>, Authentication {
        
        public AuthenticationClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public string AuthenticateUser(string userName, string userPassword) {
            return base.Channel.AuthenticateUser(userName, userPassword);
        }
    }
}
