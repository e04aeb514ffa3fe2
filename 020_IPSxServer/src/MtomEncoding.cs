using System;
using System.IO;
using System.ServiceModel.Channels;
using System.Text;
using System.Xml;

namespace IPSxServer
{
    /// <summary>
    /// The MTOM encoding of the transfer endpoint, written out because Mono's own does not read what Mono's
    /// clients send (their HTTP Content-Type has no boundary: the MIME headers come first in the body) and
    /// writes its replies the same way. Requests are read with the HTTP Content-Type when it is whole, else
    /// from the MIME headers in the body; replies are written with their boundary and start in the Content-Type.
    /// </summary>
    public class MtomEncoding : MessageEncodingBindingElement
    {
        public override MessageVersion MessageVersion
        {
            get => MessageVersion.Soap11;
            set { }
        }

        public override MessageEncoderFactory CreateMessageEncoderFactory() => new Factory();

        public override BindingElement Clone() => new MtomEncoding();

        public override IChannelListener<TChannel> BuildChannelListener<TChannel>(BindingContext context)
        {
            context.BindingParameters.Add(this);
            return context.BuildInnerChannelListener<TChannel>();
        }

        public override bool CanBuildChannelListener<TChannel>(BindingContext context) => context.CanBuildInnerChannelListener<TChannel>();

        private class Factory : MessageEncoderFactory
        {
            public override MessageEncoder Encoder { get; } = new Encoder();

            public override MessageVersion MessageVersion => MessageVersion.Soap11;
        }

        private class Encoder : MessageEncoder
        {
            private readonly string boundary = Guid.NewGuid().ToString("N");

            public override string ContentType => "multipart/related; type=\"application/xop+xml\"; boundary=\"" + boundary + "\"; start=\"<root>\"; start-info=\"text/xml\"";

            public override string MediaType => "multipart/related";

            public override MessageVersion MessageVersion => MessageVersion.Soap11;

            public override bool IsContentTypeSupported(string contentType) => contentType.StartsWith(MediaType, StringComparison.OrdinalIgnoreCase);

            public override Message ReadMessage(Stream stream, int maxSizeOfHeaders, string contentType)
            {
                var reader = contentType.Contains("boundary=")
                    ? XmlDictionaryReader.CreateMtomReader(stream, new[] { Encoding.UTF8 }, contentType, XmlDictionaryReaderQuotas.Max)
                    : XmlDictionaryReader.CreateMtomReader(stream, Encoding.UTF8, XmlDictionaryReaderQuotas.Max);
                return Message.CreateMessage(reader, maxSizeOfHeaders, MessageVersion);
            }

            public override Message ReadMessage(ArraySegment<byte> buffer, BufferManager bufferManager, string contentType) =>
                ReadMessage(new MemoryStream(buffer.Array, buffer.Offset, buffer.Count), int.MaxValue, contentType);

            public override void WriteMessage(Message message, Stream stream)
            {
                var writer = XmlDictionaryWriter.CreateMtomWriter(stream, Encoding.UTF8, int.MaxValue, "text/xml", boundary, "root", false, false);
                message.WriteMessage(writer);
                writer.Flush();
            }

            public override ArraySegment<byte> WriteMessage(Message message, int maxMessageSize, BufferManager bufferManager, int messageOffset)
            {
                var stream = new MemoryStream();
                stream.SetLength(messageOffset);
                stream.Position = messageOffset;
                WriteMessage(message, stream);
                byte[] buffer = bufferManager.TakeBuffer((int)stream.Length);
                Array.Copy(stream.GetBuffer(), buffer, stream.Length);
                return new ArraySegment<byte>(buffer, messageOffset, (int)stream.Length - messageOffset);
            }
        }
    }
}
