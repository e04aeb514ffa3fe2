// Stand-in for the work-site document server's COM interop: the interfaces and enums the connector
// declares its variables with, holding the members it calls.
using System;
using System.Collections;

namespace IManage
{
    public enum imProfileAttributeID
    {
        imProfileDatabase = 0, imProfileDocNum = 1, imProfileVersion = 2, imProfileDescription = 3, imProfileName = 4,
        imProfileAuthor = 5, imProfileOperator = 6, imProfileType = 7, imProfileClass = 8, imProfileSubClass = 9,
        imProfileEditDate = 10, imProfileCreateDate = 11, imProfileSize = 13, imProfileComment = 24,
        imProfileCustom1 = 25, imProfileCustom2 = 26, imProfileCustom3 = 27, imProfileCustom4 = 28, imProfileCustom5 = 29,
        imProfileCustom6 = 30, imProfileCustom7 = 31, imProfileCustom8 = 32, imProfileCustom9 = 33, imProfileCustom10 = 34,
        imProfileCustom11 = 35, imProfileCustom12 = 36
    }

    public enum imAttributeType
    {
        imEmpty = 0, imLong = 3, imDouble = 5, imDate = 7, imString = 8, imBoolean = 11
    }

    public enum imCheckOutOptions
    {
        imDontReplaceExistingFile = 0, imReplaceExistingFile = 1
    }

    public enum imCheckinDisposition
    {
        imCheckinNewVersion = 0, imCheckinNewDocument = 1
    }

    public enum imCheckinOptions
    {
        imDontKeepCheckedOut = 0, imKeepCheckedOut = 1
    }

    public enum imSearchAttributeType
    {
        imSearchID = 1, imSearchFullName = 2, imSearchBoth = 3, imSearchExactMatch = 4
    }

    public enum imSearchEnabledDisabled
    {
        imSearchEnabledOrDisabled = 0, imSearchEnabledOnly = 1024, imSearchDisabledOnly = 2048
    }

    // Named only by the connector's embedded interface copies that nothing calls (no members used).
    public enum imFolderAttributeID { }

    public enum imObjectType { }

    public interface IManFolderSearchParameter { }

    public interface IManObject
    {
        string ObjectID { get; }
    }

    public interface IManObjectSort
    {
        bool Less(IManObject object1, IManObject object2);
    }

    public interface IManDMS : IManObject
    {
        IManSessions Sessions { get; }
        IManProfileSearchParameters CreateProfileSearchParameters();
        object GetObjectByID(string ObjectID);
        void Close();
    }

    public interface IManSessions : IManObject
    {
        IManSession Add(string ServerName);
    }

    public interface IManSession : IManObject
    {
        string ServerName { get; }
        bool Connected { get; }
        IManDatabases Databases { get; }
        void Login(string UserID, string Password);
        void Logout();
        IManWorkspaces SearchWorkspaces(string DatabaseList, IManProfileSearchParameters ProfileParameters);
    }

    public interface IManDatabases : IManObject, IEnumerable
    {
    }

    public interface IManDatabase : IManObject
    {
        string Name { get; }
        IManAttributeDefinitions AttributeDefinitions { get; }
        IManWorkspaces Workspaces { get; }
        IManDocument CreateDocument();
        IManUsers SearchUsers(string SearchCriteria, imSearchAttributeType searchType, bool SearchAtBegin);
        IManCustomAttributes SearchCustomAttributes(string SearchCriteria, imProfileAttributeID tableType, imSearchAttributeType searchType, imSearchEnabledDisabled EnabledOrDisabled, bool SearchAtBegin);
        IManDocumentTypes SearchDocumentTypes(string SearchCriteria, imSearchAttributeType searchType, bool SearchAtBegin);
        IManDocumentClasses SearchDocumentClasses(string SearchCriteria, imSearchAttributeType searchType, bool SearchAtBegin);
    }

    public interface IManAttributeDefinitions : IManObject, IEnumerable
    {
    }

    public interface IManAttributeDefinition : IManObject
    {
        string Caption { get; }
        imAttributeType Type { get; }
        imProfileAttributeID AttrID { get; }
    }

    public interface IManAttributeSelections : IManObject
    {
        bool Item(imProfileAttributeID Index);
    }

    public interface IManDocumentClasses : IManObject, IEnumerable
    {
    }

    public interface IManDocumentClass : IManObject
    {
        string Name { get; }
        IManAttributeSelections RequiredFields { get; }
    }

    public interface IManDocumentTypes : IManObject, IEnumerable
    {
    }

    public interface IManDocumentType : IManObject
    {
        string Name { get; }
        string ApplicationExtension { get; }
    }

    public interface IManCustomAttributes : IManObject, IEnumerable
    {
    }

    public interface IManCustomAttribute : IManObject
    {
        string Name { get; }
    }

    public interface IManUsers : IManObject, IEnumerable
    {
    }

    public interface IManUser : IManObject
    {
        string Name { get; }
    }

    public interface IManProfileSearchParameters : IManObject, IEnumerable
    {
        IManProfileSearchParameter Add(imProfileAttributeID AttributeToAdd, string ValueToAdd);
    }

    public interface IManProfileSearchParameter : IManObject
    {
        imProfileAttributeID AttributeID { get; }
        string Value { get; }
    }

    /// <summary>A workspace, tab or folder.</summary>
    public interface IManFolder : IManObject
    {
        string Name { get; }
        string Description { get; }
        IManFolder Parent { get; }
        IManDatabase Database { get; }
        IManFolders SubFolders { get; }
        IManContents Contents { get; }
    }

    public interface IManFolders : IManObject, IEnumerable
    {
        int Count { get; }
        IManFolder ItemByIndex(int Index);
        void Sort(IManObjectSort sort);
    }

    public interface IManDocumentFolders : IManFolders
    {
        IManDocumentFolder AddNewDocumentFolderInheriting(string Name, string Description);
    }

    public interface IManDocumentFolder : IManFolder
    {
    }

    public interface IManTab : IManFolder
    {
    }

    public interface IManWorkspace : IManFolder
    {
        IManDocumentFolders DocumentFolders { get; }
    }

    public interface IManWorkspaces : IManFolders
    {
    }

    public interface IManContents : IManObject, IEnumerable
    {
        void Sort(IManObjectSort sort);
        void AddDocumentReference(IManDocument Document);
    }

    public interface IManContent : IManObject
    {
    }

    public interface IManProfiledContent : IManContent
    {
        object GetAttributeByID(imProfileAttributeID Attribute);
        void SetAttributeByID(imProfileAttributeID Attribute, object pVal);
    }

    public interface IManDocument : IManProfiledContent
    {
        IManDatabase Database { get; }
        string Name { get; set; }
        string Description { get; set; }
        bool Locked { get; }
        bool UnlockContent();
        void CheckOut(string filename, imCheckOutOptions options, DateTime duedate, string comments);
        IManFolders Folders { get; }
        IManCheckinResult CheckInWithResults(string filename, imCheckinDisposition action, imCheckinOptions options);
    }

    public interface IManCheckinResult : IManObject
    {
        bool Succeeded { get; }
        string ErrorMessage { get; }
    }
}
