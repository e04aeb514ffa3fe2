/*
 * Turns CMIS service faults into WCF faults whose code and reason come from the fault's detail
 * element. FaultFormatingBehavior adds a FaultMessageInspector to the client runtime. The
 * inspector leaves requests alone. For a fault reply, it reads the code and message children of
 * the detail element and builds a replacement fault from them. Non-fault replies pass through as
 * received; faults with no code in their detail pass on as a buffered copy.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;
using System.Xml;

namespace DrareNo.CMIS
{
    internal class FaultFormatingBehavior : IEndpointBehavior
    {
        public void Validate(ServiceEndpoint endpoint)
        {}

        public void AddBindingParameters(ServiceEndpoint endpoint, BindingParameterCollection bindingParameters)
        {}

        public void ApplyDispatchBehavior(ServiceEndpoint endpoint, EndpointDispatcher endpointDispatcher)
        {}

        public void ApplyClientBehavior(ServiceEndpoint endpoint, ClientRuntime clientRuntime)
        {
            clientRuntime.MessageInspectors.Add(new FaultMessageInspector());
        }
    }

    public class FaultMessageInspector : IClientMessageInspector
    {
        public object BeforeSendRequest(ref Message request, IClientChannel channel)
        {
            return null;
        }

        public void AfterReceiveReply(ref Message reply, object correlationState)
        {
            Logger.TraceVerbose("CMIS.FaultMessageInspector.AfterReceiveReply");
            if (reply.IsFault)
            {
                Logger.TraceVerbose("CMIS.FaultMessageInspector.AfterReceiveReply:: faulty reply");
                var errorCode = "";
                var errorMessage = "";
                // Reading a body consumes a Message, so the reply is buffered, reply becomes one
                // copy and a second copy is scanned.
                var buffer = reply.CreateBufferedCopy(int.MaxValue);
                reply = buffer.CreateMessage();
                using (var reader = buffer.CreateMessage().GetReaderAtBodyContents())
                {
                    while (!reader.EOF)
                    {
                        // Names are compared by local name only, ignoring case and namespace.
                        if ((reader.NodeType == XmlNodeType.Element) && String.Compare(reader.LocalName, "detail", StringComparison.OrdinalIgnoreCase) == 0)
                        {
                            var depth = reader.Depth;
                            reader.Read();
                            // The loop reads only the detail element's subtree and stops when the
                            // reader climbs back to detail's depth. ReadElementContentAsString
                            // moves past the element it reads, so only other nodes need an
                            // explicit Read. If code appears twice, the last one wins.
                            while (reader.Depth > depth)
                            {
                                if ((reader.NodeType == XmlNodeType.Element) && String.Compare(reader.LocalName, "code", StringComparison.OrdinalIgnoreCase) == 0)
                                {
                                    errorCode = reader.ReadElementContentAsString();
                                }
                                else if ((reader.NodeType == XmlNodeType.Element) && String.Compare(reader.LocalName, "message", StringComparison.OrdinalIgnoreCase) == 0)
                                {
                                    errorMessage = reader.ReadElementContentAsString();
                                }
                                else
                                {
                                    reader.Read();
                                }
                            }
                        }
                        reader.Read();
                    }

                    // Without a code, the buffered copy stays as the reply.
                    if (string.IsNullOrEmpty(errorCode)) return;
                    var code = new FaultCode(errorCode);
                    // The new fault keeps the original message version and has an empty action.
                    // errorMessage becomes the reason text, which is empty when no message element
                    // was found.
                    var newReply = Message.CreateMessage(reply.Version, code, errorMessage, "");
                    reply = newReply;
                    Logger.TraceVerbose($"CMIS.FaultMessageInspector.AfterReceiveReply:: error code {errorCode} - error message {errorMessage}");
                }
            }
        }
    }
}
