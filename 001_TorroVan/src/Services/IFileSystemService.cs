using System.Collections.Generic;
using TorroVan.Messages;
using TorroVan.Types;
using TorroVan;
using TorroVan.Constants;

namespace TorroVan.Services
{
/**
*  \ingroup Service
*  \brief Service enabling to read and maintain a virtual file system of databases
*  \note Build on 07/03/2017 from version 9.0.120 of the specifications
**/
	public interface IFileSystemService : IService
  {
		/**
		*  \details Directory provides direct access to local file system
		**/
    IList<MFileSystemEntry> GetRootsOfServerFileSystem();

    /**
    *  \brief Gets parent entry in server file system (and children included)
    *  \exception INVALID_PATH
    **/
    IList<MFileSystemEntry> GetParentInServerFileSystem(MPath path_);

    /**
    *  \brief Gets children entries in server file system
    *  \exception INVALID_PATH
    *  \exception FS_FILE_OR_DIRECTORY_NOT_FOUND
    *  \exception FS_ACCESS_DENIED
    **/
    IList<MFileSystemEntry> GetChildrenInServerFileSystem(MPath path_);

    /// <summary>
    /// Creates a folder named folder_ under path_ on the server's own file system and returns the
    /// new entry. GetEntryInServerFileSystem and DeleteFromServerFileSystem act on a single entry
    /// at a given path.
    /// </summary>
    MFileSystemEntry CreateFolderInServerFileSystem(MPath path_, MString folder_);
    MFileSystemEntry GetEntryInServerFileSystem(MPath path_);
    void DeleteFromServerFileSystem(MPath path_);

		/**
		*  \details Directory provides a simple local file system within the installed databases
		**/
    IList<MFileSystemEntry> GetRootsOfVirtualFileSystem();

    /**
    *  \brief Gets parent entry in virtual file system (and children included)
    *  \exception INVALID_PATH
    *  \exception FS_FILE_OR_DIRECTORY_NOT_FOUND
    *  \exception FS_ACCESS_DENIED
    **/
    IList<MFileSystemEntry> GetParentInVirtualFileSystem(MPath path_);

    /**
    *  \brief Gets children entries in virtual file system, hides unfinished operations
    *  \exception INVALID_PATH
    *  \exception FS_FILE_OR_DIRECTORY_NOT_FOUND
    *  \exception FS_ACCESS_DENIED
    **/
    IList<MFileSystemEntry> GetChildrenInVirtualFileSystem(MPath path_);

    /**
    *  \brief Gets path of folder in virtual file system, skips unfinished operations
    *  \details Normaly changes <root>/dc18 to <root>/dc18.new, or <root>/dcXY to <root>.
    *  \exception INVALID_PATH
    *  \exception FS_FILE_OR_DIRECTORY_NOT_FOUND
    *  \exception FS_ACCESS_DENIED
    **/
    MPath GetSafePathInVirtualFileSystem(MPath path_);

    /// <summary>
    /// Returns the parent path of path_ in the virtual file system, whereas
    /// GetParentInVirtualFileSystem returns the parent entries themselves, children included.
    /// </summary>
    MPath GetParentVFSPath(MPath path_);

    /// <summary>
    /// Virtual file system counterparts of the server file system operations. Paths are resolved
    /// inside the installed databases rather than on the local disk.
    /// </summary>
    MFileSystemEntry CreateFolderInVirtualFileSystem(MPath path_, MString folder_);
    MFileSystemEntry GetEntryInVirtualFileSystem(MPath path_);
    void DeleteFromVirtualFileSystem(MPath path_);
  } // end of interface TorroVan.Services.IFileSystemService

} // end of namespace TorroVan.Services
