namespace DrareNo.ActaNova.ActaNova2 {

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class ScanProcessService2SoapClient : System.ServiceModel.ClientBase<ScanProcessService2Soap>, ScanProcessService2Soap {

        public ScanProcessService2SoapClient() {
        }

        public ScanProcessService2SoapClient(string endpointConfigurationName) :
                base(endpointConfigurationName) {
        }

        public ScanProcessService2SoapClient(string endpointConfigurationName, string remoteAddress) :
                base(endpointConfigurationName, remoteAddress) {
        }

        public ScanProcessService2SoapClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) :
                base(endpointConfigurationName, remoteAddress) {
        }

        public ScanProcessService2SoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) :
                base(binding, remoteAddress) {
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        RegisterIncomingsFromScanResponse ScanProcessService2Soap.RegisterIncomingsFromScan(RegisterIncomingsFromScanRequest request) {
            return base.Channel.RegisterIncomingsFromScan(request);
        }

        public void RegisterIncomingsFromScan(UserSoapHeader UserSoapHeader, Incoming2[] batch, DomainObjectProxy receivingGroup) {
            RegisterIncomingsFromScanRequest inValue = new RegisterIncomingsFromScanRequest();
            inValue.UserSoapHeader = UserSoapHeader;
            inValue.batch = batch;
            inValue.receivingGroup = receivingGroup;
            RegisterIncomingsFromScanResponse retVal = ((ScanProcessService2Soap)(this)).RegisterIncomingsFromScan(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        RegisterIncomingFromScanResponse ScanProcessService2Soap.RegisterIncomingFromScan(RegisterIncomingFromScanRequest request) {
            return base.Channel.RegisterIncomingFromScan(request);
        }

        public string RegisterIncomingFromScan(UserSoapHeader UserSoapHeader, Incoming2 scannedIncoming, DomainObjectProxy receivingGroup) {
            RegisterIncomingFromScanRequest inValue = new RegisterIncomingFromScanRequest();
            inValue.UserSoapHeader = UserSoapHeader;
            inValue.scannedIncoming = scannedIncoming;
            inValue.receivingGroup = receivingGroup;
            RegisterIncomingFromScanResponse retVal = ((ScanProcessService2Soap)(this)).RegisterIncomingFromScan(inValue);
            return retVal.RegisterIncomingFromScanResult;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetGroupsForRequestingUserResponse ScanProcessService2Soap.GetGroupsForRequestingUser(GetGroupsForRequestingUserRequest request) {
            return base.Channel.GetGroupsForRequestingUser(request);
        }

        public DomainObjectProxy[] GetGroupsForRequestingUser(UserSoapHeader UserSoapHeader) {
            GetGroupsForRequestingUserRequest inValue = new GetGroupsForRequestingUserRequest();
            inValue.UserSoapHeader = UserSoapHeader;
            GetGroupsForRequestingUserResponse retVal = ((ScanProcessService2Soap)(this)).GetGroupsForRequestingUser(inValue);
            return retVal.GetGroupsForRequestingUserResult;
        }

        public bool UsesWindowsAuthentication() {
            return base.Channel.UsesWindowsAuthentication();
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ExistsUserForRequestResponse ScanProcessService2Soap.ExistsUserForRequest(ExistsUserForRequestRequest request) {
            return base.Channel.ExistsUserForRequest(request);
        }

        public bool ExistsUserForRequest(UserSoapHeader UserSoapHeader) {
            ExistsUserForRequestRequest inValue = new ExistsUserForRequestRequest();
            inValue.UserSoapHeader = UserSoapHeader;
            ExistsUserForRequestResponse retVal = ((ScanProcessService2Soap)(this)).ExistsUserForRequest(inValue);
            return retVal.ExistsUserForRequestResult;
        }
    }
}
