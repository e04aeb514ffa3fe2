using System.Collections.Generic;
using System.Threading.Tasks;
using LanvaLio.Messages;

namespace LanvaLio.Services
{
    /// <summary>
    /// File system service
    /// </summary>
    public interface IFileSystemService : IService
    {
        /// <summary>
        /// Get list of server file system roots
        /// </summary>
        /// <returns>List of file system entries</returns>
        IList<MFileSystemEntry> GetRootsOfServerFileSystem();

        /// <summary>
        /// Get list of server file system roots
        /// </summary>
        /// <returns>List of file system entries</returns>
        Task<IList<MFileSystemEntry>> GetRootsOfServerFileSystemAsync();

        /// <summary>
        /// Get the real parent entry of a file in the server file system (up folder)
        /// </summary>
        /// <param name="pPath">Path (see notes)</param>
        /// <returns>List of entries</returns>
        IList<MFileSystemEntry> GetParentInServerFileSystem(MPath pPath);

        /// <summary>
        /// Get the real parent entry of a file in the server file system (up folder)
        /// </summary>
        /// <param name="pPath">Path (see notes)</param>
        /// <returns>List of entries</returns>
        Task<IList<MFileSystemEntry>> GetParentInServerFileSystemAsync(MPath pPath);

        /// <summary>
        /// Get children of a folder located in the server file system
        /// </summary>
        /// <param name="pPath">Path</param>
        /// <returns>List of entries</returns>
        IList<MFileSystemEntry> GetChildrenInServerFileSystem(MPath pPath);

        /// <summary>
        /// Get children of a folder located in the server file system
        /// </summary>
        /// <param name="pPath">Path</param>
        /// <returns>List of entries</returns>
        Task<IList<MFileSystemEntry>> GetChildrenInServerFileSystemAsync(MPath pPath);

        /// <summary>
        /// Create a child folder of a folder located in the server file system
        /// </summary>
        /// <param name="pPath">Path</param>
        /// <param name="pFolder">New folder name</param>
        /// <returns>Created folder description</returns>
        MFileSystemEntry CreateFolderInServerFileSystem(MPath pPath, MString pFolder);

        /// <summary>
        /// Create a child folder of a folder located in the server file system
        /// </summary>
        /// <param name="pPath">Path</param>
        /// <param name="pFolder">New folder name</param>
        /// <returns>Created folder description</returns>
        Task<MFileSystemEntry> CreateFolderInServerFileSystemAsync(MPath pPath, MString pFolder);

        /// <summary>
        /// Get an entry located in the server file system
        /// </summary>
        /// <param name="pPath">Path</param>
        /// <returns>Entry description</returns>
        MFileSystemEntry GetEntryInServerFileSystem(MPath pPath);

        /// <summary>
        /// Get an entry located in the server file system
        /// </summary>
        /// <param name="pPath">Path</param>
        /// <returns>Entry description</returns>
        Task<MFileSystemEntry> GetEntryInServerFileSystemAsync(MPath pPath);

        /// <summary>
        /// Delete an entry located in the server file system
        /// </summary>
        /// <param name="pPath">Path</param>
        void DeleteFromServerFileSystem(MPath pPath);

        /// <summary>
        /// Delete an entry located in the server file system
        /// </summary>
        /// <param name="pPath">Path</param>
        Task DeleteFromServerFileSystemAsync(MPath pPath);

        /// <summary>
        /// Get list of virtual file system roots
        /// </summary>
        /// <returns>List of file system entries</returns>
        IList<MFileSystemEntry> GetRootsOfVirtualFileSystem();

        /// <summary>
        /// Get list of virtual file system roots
        /// </summary>
        /// <returns>List of file system entries</returns>
        Task<IList<MFileSystemEntry>> GetRootsOfVirtualFileSystemAsync();

        /// <summary>
        /// Get the real parent entry of a file in the virtual file system (up folder)
        /// </summary>
        /// <param name="pPath">Path (see notes)</param>
        /// <returns>List of entries</returns>
        IList<MFileSystemEntry> GetParentInVirtualFileSystem(MPath pPath);

        /// <summary>
        /// Get the real parent entry of a file in the virtual file system (up folder)
        /// </summary>
        /// <param name="pPath">Path (see notes)</param>
        /// <returns>List of entries</returns>
        Task<IList<MFileSystemEntry>> GetParentInVirtualFileSystemAsync(MPath pPath);

        /// <summary>
        /// Get children of a folder located in the virtual file system
        /// </summary>
        /// <param name="pPath">Path</param>
        /// <returns>List of entries</returns>
        IList<MFileSystemEntry> GetChildrenInVirtualFileSystem(MPath pPath);

        /// <summary>
        /// Get children of a folder located in the virtual file system
        /// </summary>
        /// <param name="pPath">Path</param>
        /// <returns>List of entries</returns>
        Task<IList<MFileSystemEntry>> GetChildrenInVirtualFileSystemAsync(MPath pPath);
        
        /// <summary>
        /// Get the safe path of the entry.That is, if the pPath crosses to a file, we return the path of parent of this file.
        /// </summary>
        /// <param name="pPath">Path</param>
        /// <returns>Safe path (do not crosses a file path content)</returns>
        MPath GetSafePathInVirtualFileSystem(MPath pPath);

        
        /// <summary>
        /// Get the safe path of the entry.That is, if the pPath crosses to a file, we return the path of parent of this file.
        /// </summary>
        /// <param name="pPath">Path</param>
        /// <returns>Safe path (do not crosses a file path content)</returns>
        Task<MPath> GetSafePathInVirtualFileSystemAsync(MPath pPath);
        
        /// <summary>
        /// Get the parent virtual file system path of the entry.That is
        /// </summary>
        /// <param name="pPath">Path</param>
        /// <returns>Safe path (do not crosses a file path content)</returns>
        MPath GetParentVFSPath(MPath pPath);

        
        /// <summary>
        /// Get the parent virtual file system path of the entry.That is, if the pPath crosses to a file, we return the path of parent of this file.
        /// </summary>
        /// <param name="pPath">Path</param>
        /// <returns>Safe path (do not crosses a file path content)</returns>
        Task<MPath> GetParentVFSPathAsync(MPath pPath);
        
        /// <summary>
        /// Create a child folder of a folder located in the virtual file system
        /// </summary>
        /// <param name="pPath">Path</param>
        /// <param name="pFolder">New folder name</param>
        /// <returns>Created folder description</returns>
        MFileSystemEntry CreateFolderInVirtualFileSystem(MPath pPath, MString pFolder);

        /// <summary>
        /// Create a child folder of a folder located in the virtual file system
        /// </summary>
        /// <param name="pPath">Path</param>
        /// <param name="pFolder">New folder name</param>
        /// <returns>Created folder description</returns>
        Task<MFileSystemEntry> CreateFolderInVirtualFileSystemAsync(MPath pPath, MString pFolder);

        /// <summary>
        /// Get an entry located in the virtual file system
        /// </summary>
        /// <param name="pPath">Path</param>
        /// <returns>Entry description</returns>
        MFileSystemEntry GetEntryInVirtualFileSystem(MPath pPath);

        /// <summary>
        /// Get an entry located in the virtual file system
        /// </summary>
        /// <param name="pPath">Path</param>
        /// <returns>Entry description</returns>
        Task<MFileSystemEntry> GetEntryInVirtualFileSystemAsync(MPath pPath);

        /// <summary>
        /// Delete an entry located in the virtual file system
        /// </summary>
        /// <param name="pPath">Path</param>
        void DeleteFromVirtualFileSystem(MPath pPath);

        /// <summary>
        /// Delete an entry located in the virtual file system
        /// </summary>
        /// <param name="pPath">Path</param>
        Task DeleteFromVirtualFileSystemAsync(MPath pPath);
    }
}
