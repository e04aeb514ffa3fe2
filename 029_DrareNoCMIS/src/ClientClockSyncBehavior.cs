/*
 * Keeps client request timestamps in step with the server clock on a WCF endpoint.
 * ClientClockSyncBehavior adds a TimestampsInspector to the client runtime. The inspector takes
 * the first reply that carries a WS-Security Created timestamp, measures how far the local clock
 * runs ahead of the server, and stores that offset in the shared Wrapper.JetLag. Before each
 * request it rewrites the Security header's Created, Expires and UsernameToken Created values,
 * using local time minus that offset. It then sends the edited XML through CustomSecurityHeader.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;
using System.Xml;

namespace DrareNo.CMIS
{
    public class ClientClockSyncBehavior : IEndpointBehavior
    {
        public void AddBindingParameters(
            ServiceEndpoint endpoint,
            BindingParameterCollection bindingParameters)
        {}

        public void ApplyClientBehavior(
            ServiceEndpoint endpoint,
            ClientRuntime clientRuntime)
        {
            // Only the client side gets an inspector; the dispatch, binding and validation hooks
            // stay empty.
            var inspector = new TimestampsInspector();
            clientRuntime.MessageInspectors.Add(inspector);
        }

        public void ApplyDispatchBehavior(
            ServiceEndpoint endpoint,
            EndpointDispatcher endpointDispatcher)
        {}

        public void Validate(
            ServiceEndpoint endpoint)
        {}
    }

    public class TimestampsInspector : IClientMessageInspector
    {
        public void AfterReceiveReply(ref Message reply, object correlationState)
        {
            // TimeSpan.MinValue marks the offset as not yet measured. Once a reply has set it,
            // later replies skip the parse, so the offset is measured only once.
            if (Wrapper.JetLag != TimeSpan.MinValue)
                return;

            var xml = new XmlDocument();
            var message = reply?.ToString();
            if (!string.IsNullOrEmpty(message))
            {
                Logger.TraceVerbose($"CMIS.TimestampsInspector::AfterReceiveReply:: {message}");
                xml.LoadXml(message);
                // The local-name() tests ignore namespace prefixes and URIs, so any SOAP or
                // WS-Security namespace version matches.
                var node = xml.SelectSingleNode("//*[local-name() = 'Envelope']/*[local-name() = 'Header']/*[local-name() = 'Security']/*[local-name() = 'Timestamp']/*[local-name() = 'Created']");
                if (node != null)
                {
                    var timestamp = node.InnerText;
                    if (DateTime.TryParse(timestamp, out var server))
                    {
                        var client = DateTime.Now.ToUniversalTime();
                        // The offset is client minus server. If the local UTC clock reads 30
                        // seconds past the server's Created value, JetLag becomes +30 s, and
                        // BeforeSendRequest subtracts it to stamp server time.
                        Wrapper.JetLag = client.Subtract(server.ToUniversalTime());
                        // The reply that set the offset is rejected with a MessageExpired fault,
                        // so that call fails even though the offset is now stored.
                        throw new FaultException(
                            new FaultReason("MessageExpired"),
                            new FaultCode("MessageExpired"));
                    }
                }
            }

            Logger.TraceVerbose("CMIS.TimestampsInspector.AfterReceiveReply:: reply is null");
        }

        public object BeforeSendRequest(ref Message request, IClientChannel channel)
        {
            // A Message can be read only once, so the request is buffered and rebuilt. The rebuilt
            // copy replaces request on every path, with or without a Security header.
            var buffer = request.CreateBufferedCopy(int.MaxValue);
            var message = buffer.CreateMessage();

            var xml = new XmlDocument();
            // The Security header is expected at index 1; any other layout is passed on without
            // edits.
            if (message.Headers.Count > 1 && message.Headers[1] != null && message.Headers[1].Name == "Security")
            {
                xml.LoadXml(message.Headers[1].ToString());
                var clientDateTime =
                    Wrapper.JetLag == TimeSpan.MinValue
                        ? DateTime.Now
                        : DateTime.Now.Subtract(Wrapper.JetLag);
                // The s pattern gives yyyy-MM-ddTHH:mm:ss with no fractions, and Z marks the
                // converted UTC value. Expires is one day later.
                var clientTimestamp = $"{clientDateTime.ToUniversalTime():s}Z";
                var clientExpires = $"{clientDateTime.AddDays(1).ToUniversalTime():s}Z";

                var createdNode = xml.SelectSingleNode("//*[local-name() = 'Security']/*[local-name() = 'Timestamp']/*[local-name() = 'Created']");
                if (createdNode != null)
                    createdNode.InnerXml = clientTimestamp;
                
                var expiresNode = xml.SelectSingleNode("//*[local-name() = 'Security']/*[local-name() = 'Timestamp']/*[local-name() = 'Expires']");
                if (expiresNode != null)
                    expiresNode.InnerXml = clientExpires;

                var createdNoneUsername = xml.SelectSingleNode("//*[local-name() = 'Security']/*[local-name() = 'UsernameToken']/*[local-name() = 'Created']");
                if (createdNoneUsername != null)
                    createdNoneUsername.InnerXml = clientTimestamp;

                message.Headers.RemoveAt(1);
                // The new header takes its name and namespace from the original and carries the
                // edited element's inner XML as raw content.
                var securityHeader = new CustomSecurityHeader(request.Headers[1].Name, request.Headers[1].Namespace, xml.DocumentElement.InnerXml);
                message.Headers.Insert(1, securityHeader);
            }
            request = message;
            return null;
        }
    }
    
    public class CustomSecurityHeader : MessageHeader
    {
        private readonly string _headerContent;

        public CustomSecurityHeader(string headerName, string headerNamespace, string headerContent)
        {
            Name = headerName;
            Namespace = headerNamespace;
            _headerContent = headerContent;
        }

        protected override void OnWriteHeaderContents(XmlDictionaryWriter writer, MessageVersion messageVersion)
        {
            writer.WriteRaw(_headerContent);
        }

        public override string Name { get; }
        public override string Namespace { get; }
    }
}
