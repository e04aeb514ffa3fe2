// Stand-in for the SecurityMessageInspector library: an endpoint behaviour whose message inspector adds a
// WS-Security header (a timestamp and a username token with the password in plain text) to every request.
using System;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;
using System.Xml;

namespace SecurityMessageInspector
{
    /// <summary>How the password goes into the token: Text sends it as it is (PasswordText).</summary>
    public enum PasswordType
    {
        Text
    }

    public class UsernameTokenBehavior : IEndpointBehavior
    {
        readonly string _username;
        readonly string _password;

        public UsernameTokenBehavior(string username, string password, PasswordType passwordType)
        {
            _username = username;
            _password = password;
        }

        public void AddBindingParameters(ServiceEndpoint endpoint, BindingParameterCollection bindingParameters) { }

        public void ApplyClientBehavior(ServiceEndpoint endpoint, ClientRuntime clientRuntime)
        {
            clientRuntime.MessageInspectors.Add(new UsernameTokenInspector(_username, _password));
        }

        public void ApplyDispatchBehavior(ServiceEndpoint endpoint, EndpointDispatcher endpointDispatcher) { }

        public void Validate(ServiceEndpoint endpoint) { }
    }

    class UsernameTokenInspector : IClientMessageInspector
    {
        readonly string _username;
        readonly string _password;

        public UsernameTokenInspector(string username, string password)
        {
            _username = username;
            _password = password;
        }

        public object BeforeSendRequest(ref Message request, IClientChannel channel)
        {
            request.Headers.Add(new SecurityHeader(_username, _password));
            return null;
        }

        public void AfterReceiveReply(ref Message reply, object correlationState) { }
    }

    class SecurityHeader : MessageHeader
    {
        const string Wsse = "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-secext-1.0.xsd";
        const string Wsu = "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-utility-1.0.xsd";
        const string PasswordText = "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-username-token-profile-1.0#PasswordText";

        readonly string _username;
        readonly string _password;

        public SecurityHeader(string username, string password)
        {
            _username = username;
            _password = password;
        }

        public override string Name => "Security";
        public override string Namespace => Wsse;
        public override bool MustUnderstand => true;

        protected override void OnWriteStartHeader(XmlDictionaryWriter writer, MessageVersion messageVersion)
        {
            writer.WriteStartElement("wsse", Name, Namespace);
            writer.WriteXmlnsAttribute("wsu", Wsu);
            WriteHeaderAttributes(writer, messageVersion);
        }

        protected override void OnWriteHeaderContents(XmlDictionaryWriter writer, MessageVersion messageVersion)
        {
            var created = DateTime.UtcNow;
            writer.WriteStartElement("wsu", "Timestamp", Wsu);
            writer.WriteElementString("wsu", "Created", Wsu, XmlConvert.ToString(created, "yyyy-MM-ddTHH:mm:ssZ"));
            writer.WriteElementString("wsu", "Expires", Wsu, XmlConvert.ToString(created.AddMinutes(5), "yyyy-MM-ddTHH:mm:ssZ"));
            writer.WriteEndElement();
            writer.WriteStartElement("wsse", "UsernameToken", Wsse);
            writer.WriteElementString("wsse", "Username", Wsse, _username ?? "");
            writer.WriteStartElement("wsse", "Password", Wsse);
            writer.WriteAttributeString("Type", PasswordText);
            writer.WriteString(_password ?? "");
            writer.WriteEndElement();
            writer.WriteElementString("wsu", "Created", Wsu, XmlConvert.ToString(created, "yyyy-MM-ddTHH:mm:ssZ"));
            writer.WriteEndElement();
        }
    }
}
