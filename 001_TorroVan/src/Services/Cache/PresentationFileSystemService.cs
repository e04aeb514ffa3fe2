/*
 * Forwards each IFileSystemService call unchanged to the wrapped service given to the constructor,
 * for both the server file system and the virtual file system. No method here keeps or reads any
 * state besides that reference. Each call therefore reaches the wrapped service every time and
 * gets its current answer, including reads such as roots, parents, children and entries.
 */
using System.Collections.Generic;

using TorroVan.DataCache;
using TorroVan.Messages;
using TorroVan.Services;
using TorroVan.Types;

namespace TorroVan.Services.Cache
{
	public class PresentationFileSystemService : IFileSystemService, IService
	{
		/// <summary>
		/// The only field; it is set once in the constructor and used by every method, so it must
		/// not be null.
		/// </summary>
		private IFileSystemService fileSystemService;


		public PresentationFileSystemService(IFileSystemService fileSystemService)
			: base()
		{
			this.fileSystemService = fileSystemService;
		}

		/// <summary>
		/// Roots are fetched on every call and not kept.
		/// </summary>
		public IList<MFileSystemEntry> GetRootsOfServerFileSystem()
		{
			return this.fileSystemService.GetRootsOfServerFileSystem();
		}

		public IList<MFileSystemEntry> GetRootsOfVirtualFileSystem()
		{
			return this.fileSystemService.GetRootsOfVirtualFileSystem();
		}

		public IList<MFileSystemEntry> GetParentInServerFileSystem(MPath tmpparampath)
		{
			return this.fileSystemService.GetParentInServerFileSystem(tmpparampath);
		}

		public IList<MFileSystemEntry> GetChildrenInServerFileSystem(MPath tmpparampath)
		{
			return this.fileSystemService.GetChildrenInServerFileSystem(tmpparampath);
		}

		public IList<MFileSystemEntry> GetParentInVirtualFileSystem(MPath tmpparampath)
		{
			return this.fileSystemService.GetParentInVirtualFileSystem(tmpparampath);
		}

		public IList<MFileSystemEntry> GetChildrenInVirtualFileSystem(MPath tmpparampath)
		{
			return this.fileSystemService.GetChildrenInVirtualFileSystem(tmpparampath);
		}

		public MPath GetParentVFSPath(MPath tmpparampath)
		{
			return this.fileSystemService.GetParentVFSPath(tmpparampath);
		}

		/// <summary>
		/// Folder creation and the deletes below need no cache update because this class holds no
		/// listing. A following GetChildren call returns whatever the wrapped service reports after
		/// the change.
		/// </summary>
		public MFileSystemEntry CreateFolderInVirtualFileSystem(MPath tmpthisinstance, MString tmpparamfoldername)
		{
			return this.fileSystemService.CreateFolderInVirtualFileSystem(tmpthisinstance, tmpparamfoldername);
		}

		public MFileSystemEntry CreateFolderInServerFileSystem(MPath tmpthisinstance, MString tmpparamfoldername)
		{
			return this.fileSystemService.CreateFolderInServerFileSystem(tmpthisinstance, tmpparamfoldername);
		}

		public MFileSystemEntry GetEntryInVirtualFileSystem(MPath tmpthisinstance)
		{
			return this.fileSystemService.GetEntryInVirtualFileSystem(tmpthisinstance);
		}

		public MFileSystemEntry GetEntryInServerFileSystem(MPath tmpthisinstance)
		{
			return this.fileSystemService.GetEntryInServerFileSystem(tmpthisinstance);
		}

		public void DeleteFromVirtualFileSystem(MPath tmpthisinstance)
		{
			this.fileSystemService.DeleteFromVirtualFileSystem(tmpthisinstance);
		}

		public void DeleteFromServerFileSystem(MPath tmpthisinstance)
		{
			this.fileSystemService.DeleteFromServerFileSystem(tmpthisinstance);
		}

		/// <summary>
		/// The path is returned exactly as the wrapped service computes it; this class adds no
		/// checks of its own.
		/// </summary>
		public MPath GetSafePathInVirtualFileSystem(MPath path_)
		{
			return this.fileSystemService.GetSafePathInVirtualFileSystem(path_);
		}
	}
}
