using System.Collections.Generic;
using Newtonsoft.Json;
using TorroVan.Types;
using TorroVan.Messages;

namespace TorroVan.Services
{
    /// <summary>
    /// Browses two file systems: the server's own, and a virtual one in the designated database.
    /// Only the virtual members are documented as needing a "Download" right on the target
    /// database. GetSafePathInVirtualFileSystem is the member that strips path segments such as
    /// "..".
    /// </summary>
    public interface IFileSystemService : IService
    {
        /// <summary>
        /// Returns descriptors of roots of the server's file system.
        /// 
        /// This service is compatible with v6.5.x.
        /// </summary>
        IList<MFileSystemEntry> GetRootsOfServerFileSystem();
        /// <summary>
        /// Returns descriptor of the parent of the entry given its path in the server's file system.
        /// 
        /// This service is compatible with v6.5.x.
        /// </summary>
        MFileSystemEntry GetParentInServerFileSystem(MPath path_);
        /// <summary>
        /// Returns descriptors of children of the entry given its path in the server's file system.
        /// 
        /// This service is compatible with v6.5.x.
        /// </summary>
        IList<MFileSystemEntry> GetChildrenInServerFileSystem(MPath path_);
        /// <summary>
        /// Returns descriptor of the entry given its path in the server's file system.
        /// 
        /// This service is compatible with v6.5.x.
        /// </summary>
        MFileSystemEntry GetEntryInServerFileSystem(MPath path_);
        /// <summary>
        /// Returns descriptors of roots of the file system in the designated database (requires a "Download" right to the target database).
        /// 
        /// This service is compatible with v6.5.x.
        /// </summary>
        IList<MFileSystemEntry> GetRootsOfVirtualFileSystem();
        /// <summary>
        /// Returns descriptor of the parent of the entry given its path in the file system in the designated database (requires a "Download" right to the target database).
        /// 
        /// This service is compatible with v6.5.x.
        /// </summary>
        MFileSystemEntry GetParentInVirtualFileSystem(MPath path_);
        /// <summary>
        /// Returns descriptors of children of the entry given its path in the file system in the designated database (requires a "Download" right to the target database).
        /// 
        /// This service is compatible with v6.5.x.
        /// </summary>
        IList<MFileSystemEntry> GetChildrenInVirtualFileSystem(MPath path_);
        /// <summary>
        /// Returns a safe path of supplied path, removing dangerous underlying hacks such as "..".
        /// 
        /// This service is compatible with v6.5.x.
        /// </summary>
        MPath GetSafePathInVirtualFileSystem(MPath path_);
        /// <summary>
        /// Returns descriptor of the entry given its path in the file system in the designated database (requires a "Download" right to the target database).
        /// 
        /// This service is compatible with v6.5.x.
        /// </summary>
        MFileSystemEntry GetEntryInVirtualFileSystem(MPath path_);
    }
}
