// Stand-in for the Therefore archive API (COM interop): the server. Its archive is a folder holding
// archive.xml (folders, categories, case definitions, keyword lists, users, cases and documents' index
// data) and streams/<document No.>/ (the documents' files). The folder is THEREFORE_ARCHIVE, else
// <local application data>/Therefore/Archive; a tenant is a subfolder of it.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Xml.Linq;

namespace Therefore.API
{
    public class TheServer
    {
        /// <summary>HRESULT of a refused login (the connector reports it as invalid credentials).</summary>
        internal const int LoginRefused = -1073741823;

        /// <summary>HRESULT of a missing archive, object or document.</summary>
        internal const int NotFound = -2147467259;

        private string _tenant = "";

        public bool Connected { get; private set; }

        internal string Folder { get; private set; }

        internal string User { get; private set; }

        public void SetTenant(string strTenant)
        {
            _tenant = strTenant ?? "";
        }

        /// <summary>Single sign-on: the account running the process must be a user of the archive.</summary>
        public void Connect(TheClientType clientType)
        {
            Open(Environment.UserName, null);
        }

        public void Connect(TheClientType clientType, string strUser, string strPassword, string strDomain,
            string strApplication, bool bAllowUI, bool bForceLogin)
        {
            Open(strUser, strPassword);
        }

        private void Open(string user, string password)
        {
            var root = Environment.GetEnvironmentVariable("THEREFORE_ARCHIVE");
            if (string.IsNullOrEmpty(root))
                root = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Therefore", "Archive");
            var folder = string.IsNullOrEmpty(_tenant) ? root : Path.Combine(root, _tenant);
            if (!File.Exists(Path.Combine(folder, "archive.xml")))
                throw new COMException("No archive at " + folder, NotFound);
            Folder = folder;
            var account = Load().Elements("user").FirstOrDefault(u =>
                string.Equals((string)u.Attribute("name"), user, StringComparison.OrdinalIgnoreCase));
            if (account == null || (password != null && (string)account.Attribute("password") != password))
            {
                Folder = null;
                throw new COMException("Login refused for " + user, LoginRefused);
            }
            User = user;
            Connected = true;
        }

        public void Disconnect()
        {
            Connected = false;
            Folder = null;
        }

        public void GetVersion(out int pnMajor, out int pnMinor, out int pnBuild)
        {
            var parts = ((string)Load().Attribute("version") ?? "0.0.0").Split('.').Select(p => int.Parse(p, CultureInfo.InvariantCulture)).ToArray();
            pnMajor = parts[0];
            pnMinor = parts.Length > 1 ? parts[1] : 0;
            pnBuild = parts.Length > 2 ? parts[2] : 0;
        }

        /// <summary>The categories or case definitions the user is not denied, with every folder of the archive unless none are asked for.</summary>
        public void GetObjects(TheObjectType objType, ThePermissionType permission, TheGetObjectFlags flags,
            out TheFolderItemList pObjects, out TheFolderList pFolders)
        {
            var archive = Load();
            pObjects = new TheFolderItemList();
            foreach (var e in archive.Elements(objType == TheObjectType.CaseDefinition ? "casedefinition" : "category").Where(e => !Denies(e)))
                pObjects.Add(new TheFolderItem { ID = (int)e.Attribute("no"), FolderNo = (int?)e.Attribute("folder") ?? 0,
                    Name = (string)e.Attribute("name"), Data = (int?)e.Attribute("casedefinition") ?? 0 });
            pFolders = new TheFolderList();
            foreach (var e in archive.Elements("folder").Where(e => flags == TheGetObjectFlags.GetAllFolders))
                pFolders.Add(new TheFolder { FolderNo = (int)e.Attribute("no"), ParentFolderNo = (int?)e.Attribute("parent") ?? 0, Name = (string)e.Attribute("name") });
        }

        /// <summary>The object must exist, and neither it nor the sub-object may deny the user ("deny" lists user names).</summary>
        public bool HasPermission(TheObjectType objType, int nObjNo, int nSubObjNo, ThePermissionType permission)
        {
            var obj = Find(objType == TheObjectType.CaseDefinition ? "casedefinition" : "category", nObjNo);
            return !Denies(obj) && !Denies(Load().Elements("category").FirstOrDefault(c => (int)c.Attribute("no") == nSubObjNo));
        }

        private bool Denies(XElement obj) =>
            obj != null && ((string)obj.Attribute("deny") ?? "").Split(',').Any(u => string.Equals(u.Trim(), User, StringComparison.OrdinalIgnoreCase));

        public void DeleteDoc(int nDocNo)
        {
            var archive = Load();
            Find(archive, "document", nDocNo).Remove();
            Save(archive);
            var streams = Path.Combine(Folder, "streams", nDocNo.ToString(CultureInfo.InvariantCulture));
            if (Directory.Exists(streams))
                Directory.Delete(streams, true);
        }

        internal XElement Load()
        {
            if (Folder == null)
                throw new COMException("Not connected", NotFound);
            return XDocument.Load(Path.Combine(Folder, "archive.xml")).Root;
        }

        internal void Save(XElement archive) => archive.Document.Save(Path.Combine(Folder, "archive.xml"));

        internal XElement Find(string kind, int no) => Find(Load(), kind, no);

        internal static XElement Find(XElement archive, string kind, int no) =>
            archive.Elements(kind).FirstOrDefault(e => (int)e.Attribute("no") == no)
            ?? throw new COMException($"No {kind} {no}", NotFound);

        /// <summary>Takes the next number of a sequence kept on the archive element ("nextdocument", "nextcase").</summary>
        internal static int Next(XElement archive, string sequence)
        {
            var no = (int?)archive.Attribute(sequence) ?? 1;
            archive.SetAttributeValue(sequence, no + 1);
            return no;
        }
    }
}
