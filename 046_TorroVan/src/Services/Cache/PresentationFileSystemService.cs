/*
 * Forwards every IFileSystemService call unchanged to the instance given to the constructor, with
 * no cache or other state, although it sits among the caching presentation services. Roots,
 * children, entries and parents for both the server and the virtual file system, and the safe
 * virtual path, each map to the same-named call on the wrapped service.
 */
namespace TorroVan.Services.Cache
{
    using System.Collections.Generic;

    using TorroVan;
    using TorroVan.Messages;
	
    public class PresentationFileSystemService : IFileSystemService
    {
        //------
        // Local variables
        //------

        private IFileSystemService fileSystemService;

        //------
        // Constructor
        //------

        public PresentationFileSystemService(IFileSystemService fileSystemService)
        {
            // The wrapped service is stored as given; a null argument is not checked here and
            // would only fail on the first call.
            this.fileSystemService = fileSystemService;
        }

        //------
        // IFileSystemService implementation
        //------

        public IList<MFileSystemEntry> GetRootsOfServerFileSystem()
        {
            // Results are not cached, so each listing comes fresh from the wrapped service at call
            // time.
            return this.fileSystemService.GetRootsOfServerFileSystem();
        }
        
        public IList<MFileSystemEntry> GetRootsOfVirtualFileSystem()
        {
            return this.fileSystemService.GetRootsOfVirtualFileSystem();
        }

        public IList<MFileSystemEntry> GetChildrenInServerFileSystem(MPath tmpparampath)
        {
            return this.fileSystemService.GetChildrenInServerFileSystem(tmpparampath);
        }
        
        public IList<MFileSystemEntry> GetChildrenInVirtualFileSystem(MPath tmpparampath)
        {
            return this.fileSystemService.GetChildrenInVirtualFileSystem(tmpparampath);
        }

        public MFileSystemEntry GetEntryInVirtualFileSystem(MPath tmpthisinstance)
        {
            return this.fileSystemService.GetEntryInVirtualFileSystem(tmpthisinstance);
        }

        public MFileSystemEntry GetEntryInServerFileSystem(MPath tmpthisinstance)
        {
            return this.fileSystemService.GetEntryInServerFileSystem(tmpthisinstance);
        }

        /// <summary>
        /// The path is returned exactly as the wrapped service builds it; no check is added here.
        /// </summary>
        public MPath GetSafePathInVirtualFileSystem(MPath path_)
        {
            return this.fileSystemService.GetSafePathInVirtualFileSystem(path_);
        }

        public MFileSystemEntry GetParentInServerFileSystem(MPath tmpparampath)
        {
            return this.fileSystemService.GetParentInServerFileSystem(tmpparampath);
        }

        public MFileSystemEntry GetParentInVirtualFileSystem(MPath tmpparampath)
        {
            return this.fileSystemService.GetParentInVirtualFileSystem(tmpparampath);
        }
    }
}
