// Stand-in for the content-engine .NET API (FileNet.Api): the constants, ids, exception, sign-in
// context, collections and interfaces the connector names. The objects behind them are in Domain.cs
// and Objects.cs.
using System;
using System.Collections;
using System.IO;
using FileNet.Api.Collection;
using FileNet.Api.Constants;
using FileNet.Api.Meta;
using FileNet.Api.Property;
using FileNet.Api.Util;
using Microsoft.Web.Services3.Security.Tokens;

namespace FileNet.Api.Constants
{
    public enum RefreshMode { REFRESH, NO_REFRESH }
    public enum AutoClassify { AUTO_CLASSIFY, DO_NOT_AUTO_CLASSIFY }
    public enum CheckinType { MAJOR_VERSION, MINOR_VERSION }
    public enum AutoUniqueName { AUTO_UNIQUE, NOT_AUTO_UNIQUE }
    public enum DefineSecurityParentage { DEFINE_SECURITY_PARENTAGE, DO_NOT_DEFINE_SECURITY_PARENTAGE }
    public enum TypeID { BINARY, BOOLEAN, DATE, DOUBLE, GUID, LONG, OBJECT, STRING }
    public enum Cardinality { SINGLE, ENUM, LIST }
    public enum CompoundDocumentState { STANDARD_DOCUMENT, COMPOUND_DOCUMENT }
    public enum ReservationType { COLLABORATIVE, EXCLUSIVE, OBJECT_STORE_DEFAULT }
}

namespace FileNet.Api.Exception
{
    public class EngineRuntimeException : System.Exception
    {
        public EngineRuntimeException(string message, System.Exception inner = null) : base(message, inner)
        {
        }
    }
}

namespace FileNet.Api.Util
{
    /// <summary>An object id: a GUID, written in braces and upper case.</summary>
    public class Id
    {
        readonly Guid _guid;

        public Id(Guid guid)
        {
            _guid = guid;
        }

        public Id(string id) : this(new Guid(id))
        {
        }

        public static bool IsId(string id) => Guid.TryParse(id, out _);

        public override string ToString() => _guid.ToString("B").ToUpperInvariant();
        public override bool Equals(object obj) => obj is Id id && id._guid == _guid;
        public override int GetHashCode() => _guid.GetHashCode();
    }

    /// <summary>The credentials of the whole process, checked when a domain is fetched.</summary>
    public static class UserContext
    {
        internal static UsernameToken Token;

        public static void SetProcessSecurityToken(SecurityToken token)
        {
            Token = token as UsernameToken;
        }
    }
}

namespace FileNet.Api.Property
{
    public class PropertyFilter
    {
    }

    /// <summary>An object's property values by symbolic name; a value set is sent with the object's next Save.</summary>
    public interface IProperties
    {
        object this[string name] { get; set; }
    }
}

namespace FileNet.Api.Collection
{
    public interface IObjectStoreSet : IEnumerable { }
    public interface IFolderSet : IEnumerable { }
    public interface IDocumentSet : IEnumerable { }
    public interface IClassDescriptionSet : IEnumerable { }
    public interface IPropertyDescriptionList : IList { }
    public interface IContentElementList : IList { }
    public interface IInteger32List : IList { }
    public interface IDateTimeList : IList { }
    public interface IFloat64List : IList { }
    public interface IBooleanList : IList { }
    public interface IIdList : IList { }
    public interface IStringList : IList { }

    /// <summary>Every set and list of the API.</summary>
    internal class EngineList : ArrayList, IObjectStoreSet, IFolderSet, IDocumentSet, IClassDescriptionSet,
        IPropertyDescriptionList, IContentElementList, IInteger32List, IDateTimeList, IFloat64List, IBooleanList,
        IIdList, IStringList
    {
        public EngineList()
        {
        }

        public EngineList(IEnumerable items)
        {
            foreach (object item in items)
                Add(item);
        }
    }
}

namespace FileNet.Api.Meta
{
    public interface IClassDescription
    {
        string SymbolicName { get; }
        string Name { get; }
        IClassDescription SuperclassDescription { get; }
        bool? IsHidden { get; }
        bool? AllowsInstances { get; }
        bool? IsPersistent { get; }
        IPropertyDescriptionList PropertyDescriptions { get; }
    }

    public interface IPropertyDescription
    {
        string SymbolicName { get; }
        string DisplayName { get; }
        TypeID DataType { get; }
        Cardinality Cardinality { get; }
        bool? IsHidden { get; }
        bool? IsReadOnly { get; }
        bool? IsSystemOwned { get; }
        bool? IsSystemGenerated { get; }
        bool? IsValueRequired { get; }
    }
}

namespace FileNet.Api.Core
{
    public interface IConnection
    {
        string URI { get; }
    }

    public interface IDomain
    {
        string Name { get; }
        IObjectStoreSet ObjectStores { get; }
    }

    public interface IObjectStore
    {
        string Name { get; }
        string DisplayName { get; }
        IClassDescriptionSet ClassDescriptions { get; }
    }

    public interface IEngineObject
    {
        IProperties Properties { get; }
        IClassDescription ClassDescription { get; }
    }

    public interface IIndependentlyPersistableObject : IEngineObject
    {
        Id Id { get; }
        string Name { get; }
        void Save(RefreshMode refreshMode);
        void Delete();
    }

    public interface IFolder : IIndependentlyPersistableObject
    {
        string FolderName { get; set; }
        IFolder Parent { get; set; }
        string PathName { get; }
        IFolderSet SubFolders { get; }
        IDocumentSet ContainedDocuments { get; }
        IReferentialContainmentRelationship File(IIndependentlyPersistableObject containee, AutoUniqueName autoUniqueName,
            string containmentName, DefineSecurityParentage defineSecurityParentage);
    }

    public interface IDocument : IIndependentlyPersistableObject
    {
        IContentElementList ContentElements { get; set; }
        CompoundDocumentState CompoundDocumentState { get; set; }
        IIndependentlyPersistableObject Reservation { get; }
        void Checkout(ReservationType type, Id reservationId, string reservationClass, IProperties reservationProperties);
        void Checkin(AutoClassify autoClassify, CheckinType checkinType);
    }

    public interface IReferentialContainmentRelationship
    {
        void Save(RefreshMode refreshMode);
    }

    public interface IContentElement
    {
        string ContentType { get; set; }
    }

    public interface IContentTransfer : IContentElement
    {
        string RetrievalName { get; set; }
        void SetCaptureSource(Stream source);
        Stream AccessContentStream();
    }
}
