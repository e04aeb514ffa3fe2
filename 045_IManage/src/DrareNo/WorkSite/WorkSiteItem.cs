using System;
using System.Collections.Generic;
using System.Windows.Forms;
using IManage;

namespace DrareNo.WorkSite
{
    public class WsType
    {
        public const string Database = "Database";
        public const string Workspace = "Workspace";
        public const string Tab = "Tab";
        public const string Folder = "Folder";
        public const string Document = "Document";
        public const string Category = "Category";
    }

    public class Location
    {
        public const string Path = "path";
        public const string Rule = "rule";
        public const string Search = "search";
    }


    /// <summary>
    /// Wraps a workspace, tab, folder or document so it can be browsed as a tree; any other object
    /// keeps the ObjectID as its name and an empty Type.
    /// </summary>
    public class WorkSiteItem
    {
        private readonly IManWorkspace _objWs;
        private readonly IManTab _objTab;
        private readonly IManFolder _objFld;
        private IManDocument _objDoc;
        private List<WorkSiteItem> _subitems;

        public string Name { get; set; } = "";
        public string Description { get; set; } = "";
        public string ObjectId { get; } = "";
        public string Type { get; } = "";

        public WorkSiteItem(IManObject item)
        {
            _subitems = null;

            // A null item leaves every field at its default, and SubItems then returns an empty
            // list.
            if (item != null)
            {
                ObjectId = item.ObjectID;
                Name = item.ObjectID;
            }

            if (item is IManWorkspace)
            {
                _objWs = (IManWorkspace) item;
                Type = WsType.Workspace;
                Name = _objWs.Name;
                Description = _objWs.Description;
                Parent = _objWs.Parent;
                Database = _objWs.Database;
            }
            else if (item is IManTab)
            {
                _objTab = (IManTab) item;
                Type = WsType.Tab;
                Name = _objTab.Name;
                Description = _objTab.Description;
                Parent = _objTab.Parent;
                Database = _objTab.Database;
            }
            else if (item is IManFolder)
            {
                _objFld = (IManFolder) item;
                Type = WsType.Folder;
                Name = _objFld.Name;
                Description = _objFld.Description;
                Parent = _objFld.Parent;
                Database = _objFld.Database;
            }
            else if (item is IManDocument)
            {
                _objDoc = (IManDocument) item;
                Type = WsType.Document;
                // A document with no description shows its name twice, so Description is never
                // empty when Name is set.
                if (string.IsNullOrEmpty(_objDoc.Description))
                {
                    Name = _objDoc.Name;
                    Description = _objDoc.Name;
                }
                else
                {
                    Name = _objDoc.Name;
                    Description = _objDoc.Description;
                }

                // A document can sit in several folders; only the first is taken as Parent, since
                // the collection is indexed from 1. With no folders, Parent stays null.
                if (_objDoc.Folders != null && _objDoc.Folders.Count > 0)
                {
                    Parent = _objDoc.Folders.ItemByIndex(1);
                }

                Database = _objDoc.Database;
            }
        }

        public IManDocument IManDocument
        {
            get => _objDoc;
            set => _objDoc = value;
        }

        public IManObject Parent { get; }
        public IManDatabase Database { get; }

        public List<WorkSiteItem> SubItems()
        {
            // Children are loaded once and cached; later calls return the same list even if the
            // repository has changed since.
            if (_subitems == null)
            {
                _subitems = new List<WorkSiteItem>();
                // These case labels must match the WsType constants, or the item shows no
                // children.
                switch (Type)
                {
                    case "Workspace":
                        if (_objWs.SubFolders != null)
                        {
                            foreach (IManFolder folder in _objWs.SubFolders)
                            {
                                _subitems.Add(new WorkSiteItem(folder));
                            }
                        }

                        break;
                    
                    // Tabs and workspaces list only subfolders. Documents come only from folder
                    // contents.
                    case "Tab":
                        if (_objTab.SubFolders != null)
                        {
                            foreach (IManFolder folder in _objTab.SubFolders)
                            {
                                _subitems.Add(new WorkSiteItem(folder));
                            }
                        }

                        break;


                    case "Folder":
                        if (_objFld.SubFolders != null)
                        {
                            foreach (IManFolder folder in _objFld.SubFolders)
                            {
                                _subitems.Add(new WorkSiteItem(folder));
                            }
                        }

                        if (_objFld.Contents != null)
                        {
                            foreach (IManContent content in _objFld.Contents)
                            {
                                // Each entry in the contents is wrapped as it is; an entry that is
                                // not a known type gets an empty Type and has no children.
                                _subitems.Add(new WorkSiteItem(content));
                            }
                        }

                        break;
                }
            }

            return _subitems;
        }
    }
}
