namespace DrareNo.ActaNova.ActaNova2 {

    /// <summary>
    /// The scan process service's SOAP 1.1 contract (document/literal, XmlSerializer), as the client class calls it:
    /// every operation but UsesWindowsAuthentication carries the UserSoapHeader and is sent as a wrapped message.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace=ScanProcessService2Soap_Namespace.Value, ConfigurationName="ActaNova2.ScanProcessService2Soap")]
    public interface ScanProcessService2Soap {

        [System.ServiceModel.OperationContractAttribute(Action=ScanProcessService2Soap_Namespace.Value + "/RegisterIncomingsFromScan", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        RegisterIncomingsFromScanResponse RegisterIncomingsFromScan(RegisterIncomingsFromScanRequest request);

        [System.ServiceModel.OperationContractAttribute(Action=ScanProcessService2Soap_Namespace.Value + "/RegisterIncomingFromScan", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        RegisterIncomingFromScanResponse RegisterIncomingFromScan(RegisterIncomingFromScanRequest request);

        [System.ServiceModel.OperationContractAttribute(Action=ScanProcessService2Soap_Namespace.Value + "/GetGroupsForRequestingUser", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetGroupsForRequestingUserResponse GetGroupsForRequestingUser(GetGroupsForRequestingUserRequest request);

        [System.ServiceModel.OperationContractAttribute(Action=ScanProcessService2Soap_Namespace.Value + "/UsesWindowsAuthentication", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool UsesWindowsAuthentication();

        [System.ServiceModel.OperationContractAttribute(Action=ScanProcessService2Soap_Namespace.Value + "/ExistsUserForRequest", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ExistsUserForRequestResponse ExistsUserForRequest(ExistsUserForRequestRequest request);
    }

    internal static class ScanProcessService2Soap_Namespace {
        public const string Value = "http://www.rubicon-it.com/actaNova/client/webservices/ScanProcessService/2.0";
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="RegisterIncomingsFromScan", WrapperNamespace=ScanProcessService2Soap_Namespace.Value, IsWrapped=true)]
    public partial class RegisterIncomingsFromScanRequest {

        [System.ServiceModel.MessageHeaderAttribute(Namespace=ScanProcessService2Soap_Namespace.Value)]
        public UserSoapHeader UserSoapHeader;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace=ScanProcessService2Soap_Namespace.Value, Order=0)]
        public Incoming2[] batch;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace=ScanProcessService2Soap_Namespace.Value, Order=1)]
        public DomainObjectProxy receivingGroup;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="RegisterIncomingsFromScanResponse", WrapperNamespace=ScanProcessService2Soap_Namespace.Value, IsWrapped=true)]
    public partial class RegisterIncomingsFromScanResponse {
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="RegisterIncomingFromScan", WrapperNamespace=ScanProcessService2Soap_Namespace.Value, IsWrapped=true)]
    public partial class RegisterIncomingFromScanRequest {

        [System.ServiceModel.MessageHeaderAttribute(Namespace=ScanProcessService2Soap_Namespace.Value)]
        public UserSoapHeader UserSoapHeader;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace=ScanProcessService2Soap_Namespace.Value, Order=0)]
        public Incoming2 scannedIncoming;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace=ScanProcessService2Soap_Namespace.Value, Order=1)]
        public DomainObjectProxy receivingGroup;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="RegisterIncomingFromScanResponse", WrapperNamespace=ScanProcessService2Soap_Namespace.Value, IsWrapped=true)]
    public partial class RegisterIncomingFromScanResponse {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace=ScanProcessService2Soap_Namespace.Value, Order=0)]
        public string RegisterIncomingFromScanResult;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="GetGroupsForRequestingUser", WrapperNamespace=ScanProcessService2Soap_Namespace.Value, IsWrapped=true)]
    public partial class GetGroupsForRequestingUserRequest {

        [System.ServiceModel.MessageHeaderAttribute(Namespace=ScanProcessService2Soap_Namespace.Value)]
        public UserSoapHeader UserSoapHeader;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="GetGroupsForRequestingUserResponse", WrapperNamespace=ScanProcessService2Soap_Namespace.Value, IsWrapped=true)]
    public partial class GetGroupsForRequestingUserResponse {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace=ScanProcessService2Soap_Namespace.Value, Order=0)]
        public DomainObjectProxy[] GetGroupsForRequestingUserResult;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="ExistsUserForRequest", WrapperNamespace=ScanProcessService2Soap_Namespace.Value, IsWrapped=true)]
    public partial class ExistsUserForRequestRequest {

        [System.ServiceModel.MessageHeaderAttribute(Namespace=ScanProcessService2Soap_Namespace.Value)]
        public UserSoapHeader UserSoapHeader;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="ExistsUserForRequestResponse", WrapperNamespace=ScanProcessService2Soap_Namespace.Value, IsWrapped=true)]
    public partial class ExistsUserForRequestResponse {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace=ScanProcessService2Soap_Namespace.Value, Order=0)]
        public bool ExistsUserForRequestResult;
    }
}
