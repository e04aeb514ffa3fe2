using LanvaLio.Connection;
using LanvaLio.Messages;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace LanvaLio.Services.API
{
    #region FileSystemService

    /// <summary>
    /// Service for the file systems
    /// </summary>
    internal sealed class FileSystemService : IFileSystemService
    {
        #region constructor

        public FileSystemService(IConnection pConnection)
        {
            // The file system paths have no database placeholder, so these calls do not depend on
            // which database the connection points to.
            Connection = pConnection;
        }

        #endregion

        #region properties

        public IConnection Connection { get; }

        #endregion

        #region service methods

        #region physical things
        /// <summary>
        /// Get the roots of the server file system
        /// </summary>
        public IList<MFileSystemEntry> GetRootsOfServerFileSystem()
        {
            // The lfs paths address the server's physical file system; the matching vfs methods
            // below use the same shapes on the virtual one.
            return Connection.SendGet<IList<MFileSystemEntry>>("/filesystem/lfs/root"
                                                               , new string[0], new IMessage[0]
                                                               , new string[0], new IMessage[0]);
        }

        /// <summary>
        /// Get the roots of the server file system (async)
        /// </summary>
        public Task<IList<MFileSystemEntry>> GetRootsOfServerFileSystemAsync()
        {
            return Connection.SendGetAsync<IList<MFileSystemEntry>>("/filesystem/lfs/root"
                                                                    , new string[0], new IMessage[0]
                                                                    , new string[0], new IMessage[0]);
        }

        /// <summary>
        /// Gets the parent entries of the path in the server file system (is null if the path is a root)
        /// </summary>
        public IList<MFileSystemEntry> GetParentInServerFileSystem(MPath pPath)
        {
            // The path message fills the path placeholder; by the summary a root path gets null
            // back, so callers must check for it before walking up.
            return Connection.SendGet<IList<MFileSystemEntry>>("/filesystem/lfs/path({path})/parent"
                                                               , new[] {"path"}, new IMessage[] {pPath}
                                                               , new string[0], new IMessage[0]);
        }

        /// <summary>
        /// Gets the parent entries of the path in the server file system (is null if the path is a root) (async)
        /// </summary>
        public Task<IList<MFileSystemEntry>> GetParentInServerFileSystemAsync(MPath pPath)
        {
            return Connection.SendGetAsync<IList<MFileSystemEntry>>("/filesystem/lfs/path({path})/parent"
                                                                    , new[] {"path"}, new IMessage[] {pPath}
                                                                    , new string[0], new IMessage[0]);
        }

        /// <summary>
        /// Gets the child entries of the path in the server file system (is an empty list if the entry has no children or is an item)
        /// </summary>
        public IList<MFileSystemEntry> GetChildrenInServerFileSystem(MPath pPath)
        {
            // An item or an empty folder both give an empty list, so the result alone cannot tell
            // a file from an empty folder.
            return Connection.SendGet<IList<MFileSystemEntry>>("/filesystem/lfs/path({path})/child"
                                                               , new[] {"path"}, new IMessage[] {pPath}
                                                               , new string[0], new IMessage[0]);
        }

        /// <summary>
        /// Gets the child entries of the path in the server file system (is an empty list if the entry has no children or is an item) (async)
        /// </summary>
        public Task<IList<MFileSystemEntry>> GetChildrenInServerFileSystemAsync(MPath pPath)
        {
            return Connection.SendGetAsync<IList<MFileSystemEntry>>("/filesystem/lfs/path({path})/child"
                                                                    , new[] {"path"}, new IMessage[] {pPath}
                                                                    , new string[0], new IMessage[0]);
        }

        /// <summary>
        /// Create a folder in the server file system
        /// </summary>
        public MFileSystemEntry CreateFolderInServerFileSystem(MPath pPath, MString pFolder)
        {
            // A POST on an existing path creates a child folder whose name is the string body; the
            // new entry is returned.
            return Connection.SendPost<MFileSystemEntry>("/filesystem/lfs/path({path})"
                                                         , new[] {"path"}, new IMessage[] {pPath}
                                                         , pFolder);
        }

        /// <summary>
        /// Create a folder in the server file system (async)
        /// </summary>
        public Task<MFileSystemEntry> CreateFolderInServerFileSystemAsync(MPath pPath, MString pFolder)
        {
            return Connection.SendPostAsync<MFileSystemEntry>("/filesystem/lfs/path({path})"
                                                              , new[] {"path"}, new IMessage[] {pPath}
                                                              , pFolder);
        }

        /// <summary>
        /// Get the entry in the server file system
        /// </summary>
        public MFileSystemEntry GetEntryInServerFileSystem(MPath pPath)
        {
            // Same path as folder creation and deletion; only the HTTP verb selects read, create
            // or remove.
            return Connection.SendGet<MFileSystemEntry>("/filesystem/lfs/path({path})"
                                                        , new[] {"path"}, new IMessage[] {pPath}
                                                        , new string[0], new IMessage[0]);
        }

        /// <summary>
        /// Get the entry in the server file system (async)
        /// </summary>
        public Task<MFileSystemEntry> GetEntryInServerFileSystemAsync(MPath pPath)
        {
            return Connection.SendGetAsync<MFileSystemEntry>("/filesystem/lfs/path({path})"
                                                             , new[] {"path"}, new IMessage[] {pPath}
                                                             , new string[0], new IMessage[0]);
        }

        /// <summary>
        /// Delete an entry in the server file system
        /// </summary>
        public void DeleteFromServerFileSystem(MPath pPath)
        {
            // The response is dropped; success is only known by the call not failing.
            Connection.SendDelete<dynamic>("/filesystem/lfs/path({path})"
                                           , new[] {"path"}, new IMessage[] {pPath});
        }

        /// <summary>
        /// Delete an entry in the server file system (async)
        /// </summary>
        public Task DeleteFromServerFileSystemAsync(MPath pPath)
        {
            return Connection.SendDeleteAsync<dynamic>("/filesystem/lfs/path({path})"
                                                       , new[] {"path"}, new IMessage[] {pPath});
        }
        #endregion

        #region virtual things
        /// <summary>
        /// Get the roots of the virtual server file system
        /// </summary>
        public IList<MFileSystemEntry> GetRootsOfVirtualFileSystem()
        {
            // Virtual roots are distinct from the physical roots and are listed from the vfs path.
            return Connection.SendGet<IList<MFileSystemEntry>>("/filesystem/vfs/root"
                                                               , new string[0], new IMessage[0]
                                                               , new string[0], new IMessage[0]);
        }

        /// <summary>
        /// Get the roots of the virtual server file system (async)
        /// </summary>
        public Task<IList<MFileSystemEntry>> GetRootsOfVirtualFileSystemAsync()
        {
            return Connection.SendGetAsync<IList<MFileSystemEntry>>("/filesystem/vfs/root"
                                                                    , new string[0], new IMessage[0]
                                                                    , new string[0], new IMessage[0]);
        }

        /// <summary>
        /// Gets the array of ancestor entries (parent of the path and all other ancestors up of the path) in virtual file system (is null if the path is a root)
        /// </summary>
        public IList<MFileSystemEntry> GetParentInVirtualFileSystem(MPath pPath)
        {
            // Unlike the physical parent call, this uses the ancestor action and returns the whole
            // chain up from the path, not only the direct parent.
            return Connection.SendGet<IList<MFileSystemEntry>>("/filesystem/vfs/path({path})/ancestor"
                                                               , new[] {"path"}, new IMessage[] {pPath}
                                                               , new string[0], new IMessage[0]);
        }

        /// <summary>
        /// Gets the array of ancestor entries (parent of the path and all other ancestors up of the path) in virtual file system (is null if the path is a root) (async)
        /// </summary>
        public Task<IList<MFileSystemEntry>> GetParentInVirtualFileSystemAsync(MPath pPath)
        {
            return Connection.SendGetAsync<IList<MFileSystemEntry>>("/filesystem/vfs/path({path})/ancestor"
                                                                    , new[] {"path"}, new IMessage[] {pPath}
                                                                    , new string[0], new IMessage[0]);
        }

        /// <summary>
        /// Gets the child entries of the path in the virtual file system (is an empty list if the entry has no children or is an item)
        /// </summary>
        public IList<MFileSystemEntry> GetChildrenInVirtualFileSystem(MPath pPath)
        {
            // As on the physical side, both an item and a childless folder yield an empty list.
            return Connection.SendGet<IList<MFileSystemEntry>>("/filesystem/vfs/path({path})/child"
                                                               , new[] {"path"}, new IMessage[] {pPath}
                                                               , new string[0], new IMessage[0]);
        }

        /// <summary>
        /// Gets the child entries of the path in the virtual file system (is an empty list if the entry has no children or is an item) (async)
        /// </summary>
        public Task<IList<MFileSystemEntry>> GetChildrenInVirtualFileSystemAsync(MPath pPath)
        {
            return Connection.SendGetAsync<IList<MFileSystemEntry>>("/filesystem/vfs/path({path})/child"
                                                                    , new[] {"path"}, new IMessage[] {pPath}
                                                                    , new string[0], new IMessage[0]);
        }

        /// <summary>
        /// Gets the safe path of the path in virtual file system.
        /// If there are some correction, a new path is returned.
        /// </summary>
        public MPath GetSafePathInVirtualFileSystem(MPath pPath)
        {
            // The server may correct the given path; a returned path that differs from the input
            // is the corrected one, so use it instead of the original.
            return Connection.SendGet<MPath>("/filesystem/vfs/path({path})/safe"
                                             , new[] {"path"}, new IMessage[] {pPath}
                                             , new string[0], new IMessage[0]);
        }

        /// <summary>
        /// Gets the safe path of the path in virtual file system.
        /// If there are some correction, a new path is returned.
        /// <para>(async)</para>        
        /// </summary>
        public Task<MPath> GetSafePathInVirtualFileSystemAsync(MPath pPath)
        {
            return Connection.SendGetAsync<MPath>("/filesystem/vfs/path({path})/safe"
                                                  , new[] {"path"}, new IMessage[] {pPath}
                                                  , new string[0], new IMessage[0]);
        }

        /// <summary>
        /// Gets the virtual path of the parent.
        /// The parent of a root path is null.
        /// </summary>
        public MPath GetParentVFSPath(MPath pPath)
        {
            // Returns only the parent path, not entries; for a root the result is null, so callers
            // walking upward must stop on null.
            return Connection.SendGet<MPath>("/filesystem/vfs/path({path})/parent"
                                             , new[] {"path"}, new IMessage[] {pPath}
                                             , new string[0], new IMessage[0]);
        }

        /// <summary>
        /// Gets the virtual path of the parent.
        /// The parent of a root path is null.
        /// <para>(async)</para>           
        /// </summary>
        public Task<MPath> GetParentVFSPathAsync(MPath pPath)
        {
            return Connection.SendGetAsync<MPath>("/filesystem/vfs/path({path})/parent"
                                                  , new[] {"path"}, new IMessage[] {pPath}
                                                  , new string[0], new IMessage[0]);
        }

        /// <summary>
        /// Create a folder in the virtual file system
        /// </summary>
        public MFileSystemEntry CreateFolderInVirtualFileSystem(MPath pPath, MString pFolder)
        {
            // The string body is the name of the folder created under the given virtual path.
            return Connection.SendPost<MFileSystemEntry>("/filesystem/vfs/path({path})"
                                                         , new[] {"path"}, new IMessage[] {pPath}
                                                         , pFolder);
        }

        /// <summary>
        /// Create a folder in the virtual file system (async)
        /// </summary>
        public Task<MFileSystemEntry> CreateFolderInVirtualFileSystemAsync(MPath pPath, MString pFolder)
        {
            return Connection.SendPostAsync<MFileSystemEntry>("/filesystem/vfs/path({path})"
                                                              , new[] {"path"}, new IMessage[] {pPath}
                                                              , pFolder);
        }

        /// <summary>
        /// Get the entry in the virtual file system
        /// </summary>
        public MFileSystemEntry GetEntryInVirtualFileSystem(MPath pPath)
        {
            // Read, create and delete share this path and differ only by HTTP verb.
            return Connection.SendGet<MFileSystemEntry>("/filesystem/vfs/path({path})"
                                                        , new[] {"path"}, new IMessage[] {pPath}
                                                        , new string[0], new IMessage[0]);
        }

        /// <summary>
        /// Get the entry in the virtual file system (async)
        /// </summary>
        public Task<MFileSystemEntry> GetEntryInVirtualFileSystemAsync(MPath pPath)
        {
            return Connection.SendGetAsync<MFileSystemEntry>("/filesystem/vfs/path({path})"
                                                             , new[] {"path"}, new IMessage[] {pPath}
                                                             , new string[0], new IMessage[0]);
        }

        /// <summary>
        /// Delete an entry in the virtual file system
        /// </summary>
        public void DeleteFromVirtualFileSystem(MPath pPath)
        {
            // DELETE on the virtual path; any response content is discarded.
            Connection.SendDelete<dynamic>("/filesystem/vfs/path({path})"
                                           , new[] {"path"}, new IMessage[] {pPath});
        }

        /// <summary>
        /// Delete an entry in the virtual file system (async)
        /// </summary>
        public Task DeleteFromVirtualFileSystemAsync(MPath pPath)
        {
            return Connection.SendDeleteAsync<dynamic>("/filesystem/vfs/path({path})"
                                                       , new[] {"path"}, new IMessage[] {pPath});
        }
        #endregion

        #endregion
    }

    #endregion
}
