// Stand-in for the note service SDK's EDAM types and its user and note store clients: the members
// the connector calls. Each client call is posted to the service (see Thrift.cs).
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Thrift.Protocol;

namespace Evernote.EDAM.Type
{
    [DataContract(Namespace = "")]
    public class User
    {
        [DataMember] public int Id { get; set; }
        [DataMember] public string Username { get; set; }
        [DataMember] public string ShardId { get; set; }
    }

    [DataContract(Namespace = "")]
    public class Notebook
    {
        [DataMember] public string Guid { get; set; }
        [DataMember] public string Name { get; set; }
    }

    [DataContract(Namespace = "")]
    public class Data
    {
        [DataMember] public byte[] BodyHash { get; set; }
        [DataMember] public int Size { get; set; }
        [DataMember] public byte[] Body { get; set; }
    }

    [DataContract(Namespace = "")]
    public class ResourceAttributes
    {
        [DataMember] public string FileName { get; set; }
    }

    [DataContract(Namespace = "")]
    public class Resource
    {
        [DataMember] public Data Data { get; set; }
        [DataMember] public string Mime { get; set; }
        [DataMember] public ResourceAttributes Attributes { get; set; }
    }

    [DataContract(Namespace = "")]
    public class Note
    {
        [DataMember] public string Guid { get; set; }
        [DataMember] public string Title { get; set; }
        [DataMember] public string Content { get; set; }
        [DataMember] public string NotebookGuid { get; set; }
        [DataMember] public List<Resource> Resources { get; set; }
        /// <summary>Milliseconds since 1970 (UTC), set by the service.</summary>
        [DataMember] public long Created { get; set; }
    }
}

namespace Evernote.EDAM.Error
{
    public enum EDAMErrorCode
    {
        UNKNOWN = 1,
        BAD_DATA_FORMAT = 2,
        PERMISSION_DENIED = 3,
        INTERNAL_ERROR = 4,
        DATA_REQUIRED = 5,
        LIMIT_REACHED = 6,
        QUOTA_REACHED = 7,
        INVALID_AUTH = 8,
        AUTH_EXPIRED = 9,
        DATA_CONFLICT = 10,
        ENML_VALIDATION = 11
    }

    public class EDAMUserException : Exception
    {
        public EDAMErrorCode ErrorCode { get; set; }
        public string Parameter { get; set; }
        public override string Message => ErrorCode + (Parameter != null ? " (" + Parameter + ")" : "");
    }

    public class EDAMSystemException : Exception
    {
        string _message;
        public EDAMErrorCode ErrorCode { get; set; }
        public new string Message { get => _message ?? ErrorCode.ToString(); set => _message = value; }
    }

    public class EDAMNotFoundException : Exception
    {
        public string Identifier { get; set; }
        public override string Message => "Not found: " + Identifier;
    }
}

namespace Evernote.EDAM.UserStore
{
    using Evernote.EDAM.Type;

    public static class UserStore
    {
        public class Client
        {
            readonly TProtocol _protocol;

            public Client(TProtocol protocol)
            {
                _protocol = protocol;
            }

            public User getUser(string authenticationToken) => (User) _protocol.Call("getUser", authenticationToken);
        }
    }
}

namespace Evernote.EDAM.NoteStore
{
    using Evernote.EDAM.Type;

    public static class NoteStore
    {
        public class Client
        {
            readonly TProtocol _protocol;

            public Client(TProtocol protocol)
            {
                _protocol = protocol;
            }

            public List<Notebook> listNotebooks(string authenticationToken) => (List<Notebook>) _protocol.Call("listNotebooks", authenticationToken);

            public Note createNote(string authenticationToken, Note note) => (Note) _protocol.Call("createNote", authenticationToken, note);
        }
    }
}
