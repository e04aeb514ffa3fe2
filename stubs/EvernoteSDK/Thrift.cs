// Stand-in for the Thrift runtime the note service's SDK carries: an HTTP transport and a protocol
// that posts one call to the service and reads its answer. Calls travel as XML (TMessage), not in
// Thrift's binary form; the service stand-in is stubs/EvernoteServer.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Runtime.Serialization;
using Evernote.EDAM.Error;
using Evernote.EDAM.Type;

namespace Thrift.Transport
{
    public class THttpClient
    {
        readonly string _url;
        int _connectTimeout = 100000;
        int _readTimeout = 100000;

        public IWebProxy proxy;

        public THttpClient(string url)
        {
            _url = url;
        }

        public void SetConnectTimeout(int timeout) => _connectTimeout = timeout;

        public void SetReadTimeout(int timeout) => _readTimeout = timeout;

        /// <summary>Posts a request and returns the answer's body.</summary>
        public byte[] Send(byte[] request)
        {
            var web = (HttpWebRequest) WebRequest.Create(_url);
            web.Method = "POST";
            web.ContentType = "application/x-thrift";
            web.Timeout = _connectTimeout;
            web.ReadWriteTimeout = _readTimeout;
            if (proxy != null)
                web.Proxy = proxy;
            using (var stream = web.GetRequestStream())
                stream.Write(request, 0, request.Length);
            using (var response = web.GetResponse())
            using (var body = new MemoryStream())
            {
                response.GetResponseStream().CopyTo(body);
                return body.ToArray();
            }
        }
    }
}

namespace Thrift.Protocol
{
    using Thrift.Transport;

    /// <summary>One call or its answer: the method and arguments, then the result or the fault.</summary>
    [DataContract(Namespace = "")]
    [KnownType(typeof(User)), KnownType(typeof(Notebook)), KnownType(typeof(List<Notebook>)), KnownType(typeof(Note))]
    public class TMessage
    {
        [DataMember] public string Method { get; set; }
        [DataMember] public List<object> Args { get; set; } = new List<object>();
        [DataMember] public object Result { get; set; }
        /// <summary>"user", "system" or "notfound" when the call failed.</summary>
        [DataMember] public string Fault { get; set; }
        [DataMember] public EDAMErrorCode ErrorCode { get; set; } = EDAMErrorCode.UNKNOWN;
        [DataMember] public string Parameter { get; set; }

        static readonly DataContractSerializer Serializer = new DataContractSerializer(typeof(TMessage));

        public byte[] Write()
        {
            using (var stream = new MemoryStream())
            {
                Serializer.WriteObject(stream, this);
                return stream.ToArray();
            }
        }

        public static TMessage Read(Stream stream) => (TMessage) Serializer.ReadObject(stream);

        /// <summary>The result, or the fault thrown as the service's exception.</summary>
        public object GetResult()
        {
            switch (Fault)
            {
                case null: return Result;
                case "user": throw new EDAMUserException { ErrorCode = ErrorCode, Parameter = Parameter };
                case "notfound": throw new EDAMNotFoundException { Identifier = Parameter };
                default: throw new EDAMSystemException { ErrorCode = ErrorCode, Message = Parameter };
            }
        }
    }

    public abstract class TProtocol
    {
        protected TProtocol(THttpClient transport)
        {
            Transport = transport;
        }

        public THttpClient Transport { get; }

        public object Call(string method, params object[] args)
        {
            var request = new TMessage { Method = method, Args = new List<object>(args) };
            using (var answer = new MemoryStream(Transport.Send(request.Write())))
                return TMessage.Read(answer).GetResult();
        }
    }

    public class TBinaryProtocol : TProtocol
    {
        public TBinaryProtocol(THttpClient transport) : base(transport)
        {
        }
    }
}
