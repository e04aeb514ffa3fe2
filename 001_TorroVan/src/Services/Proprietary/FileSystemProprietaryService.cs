/*
 * Implements IFileSystemService by forwarding each call to the static FileSystem helper with the
 * stored Connection appended, returning the helper's result unchanged. Methods come in two
 * mirrored sets, one for the server file system and one for the virtual file system. Paths travel
 * as MPath values and are never inspected or altered here, so their format is entirely up to the
 * caller and FileSystem.
 */
using TorroVan.Messages;
using System.Collections.Generic;
using Newtonsoft.Json;
using TorroVan.LowLevel;
using TorroVan.Services.API;

namespace TorroVan.Services.Proprietary
{
    internal class FileSystemProprietaryService : IFileSystemService
    {
        /// <summary>
        /// Connection set by the constructor and passed to every FileSystem call.
        /// </summary>
        private Connection dcc;

        public FileSystemProprietaryService(Connection dcc)
        {
            this.dcc = dcc;
        }
        /// <summary>
        /// Takes no argument: the root listing depends only on the connection, as does
        /// GetRootsOfVirtualFileSystem.
        /// </summary>
        public IList<MFileSystemEntry> GetRootsOfServerFileSystem()
        {
            return FileSystem.GetRootsOfServerFileSystem(this.dcc);
        }

        public IList<MFileSystemEntry> GetParentInServerFileSystem(MPath path_)
        {
            return FileSystem.GetParentInServerFileSystem(path_, this.dcc);
        }

        public IList<MFileSystemEntry> GetChildrenInServerFileSystem(MPath path_)
        {
            return FileSystem.GetChildrenInServerFileSystem(path_, this.dcc);
        }

        /// <summary>
        /// The location and the folder name arrive as two separate arguments, path_ and folder_,
        /// rather than one joined path; CreateFolderInVirtualFileSystem splits them the same way.
        /// </summary>
        public MFileSystemEntry CreateFolderInServerFileSystem(MPath path_, MString folder_)
        {
            return FileSystem.CreateFolderInServerFileSystem(path_, folder_, this.dcc);
        }

        public MFileSystemEntry GetEntryInServerFileSystem(MPath path_)
        {
            return FileSystem.GetEntryInServerFileSystem(path_, this.dcc);
        }

        public void DeleteFromServerFileSystem(MPath path_)
        {
            FileSystem.DeleteFromServerFileSystem(path_, this.dcc);
        }

        public IList<MFileSystemEntry> GetRootsOfVirtualFileSystem()
        {
            return FileSystem.GetRootsOfVirtualFileSystem(this.dcc);
        }

        public IList<MFileSystemEntry> GetParentInVirtualFileSystem(MPath path_)
        {
            return FileSystem.GetParentInVirtualFileSystem(path_, this.dcc);
        }

        public IList<MFileSystemEntry> GetChildrenInVirtualFileSystem(MPath path_)
        {
            return FileSystem.GetChildrenInVirtualFileSystem(path_, this.dcc);
        }

        /// <summary>
        /// GetSafePathInVirtualFileSystem and GetParentVFSPath return an MPath rather than entries,
        /// so their results can be passed straight back into the path-based methods of this class.
        /// </summary>
        public MPath GetSafePathInVirtualFileSystem(MPath path_)
        {
            return FileSystem.GetSafePathInVirtualFileSystem(path_, this.dcc);
        }

        public MPath GetParentVFSPath(MPath path_)
        {
            return FileSystem.GetParentVFSPath(path_, this.dcc);
        }

        public MFileSystemEntry CreateFolderInVirtualFileSystem(MPath path_, MString folder_)
        {
            return FileSystem.CreateFolderInVirtualFileSystem(path_, folder_, this.dcc);
        }

        public MFileSystemEntry GetEntryInVirtualFileSystem(MPath path_)
        {
            return FileSystem.GetEntryInVirtualFileSystem(path_, this.dcc);
        }

        public void DeleteFromVirtualFileSystem(MPath path_)
        {
            FileSystem.DeleteFromVirtualFileSystem(path_, this.dcc);
        }
    }
}
