/*
 * Browses two file trees exposed by the server: a local tree under /filesystem/lfs and a virtual
 * tree under /filesystem/vfs. Each tree has a roots call plus parent, children and single-entry
 * lookups keyed by an MPath filled into the {path} placeholder. Only the virtual tree has a
 * safe-path call. Unlike the other services in this document, these paths carry no {database}
 * segment, and every call is a GET with empty query arrays.
 */
using TorroVan;

namespace TorroVan.Services.Proprietary
{
	// --------------------------------------------------------------------------
	// Class TorroVan.Services.Proprietary.FileSystemProprietaryService (1)
	// --------------------------------------------------------------------------

	// IService /////////

	internal sealed class FileSystemProprietaryService : IFileSystemService
	{
		public FileSystemProprietaryService(TorroVan.LowLevel.ConnectionWeb pConnection)
		{
			Connection = pConnection;
		}

		public TorroVan.LowLevel.ConnectionWeb Connection { get; }

		// API ////////

		public System.Collections.Generic.IList<TorroVan.Messages.MFileSystemEntry> GetRootsOfServerFileSystem()
		{
			// Takes no argument and returns the top-level entries of the local tree as a list.
			return Connection.SendGet<System.Collections.Generic.IList<TorroVan.Messages.MFileSystemEntry> >("/filesystem/lfs/root", new string[] {  }, new TorroVan.LowLevel.IMessage[] {  } , new string[] {  }, new TorroVan.LowLevel.IMessage[] {  });
		}

		public TorroVan.Messages.MFileSystemEntry GetParentInServerFileSystem(TorroVan.Messages.MPath pPath)
		{
			// The local tree asks for /parent, while GetParentInVirtualFileSystem asks for
			// /ancestor. Both return a single entry.
			return Connection.SendGet<TorroVan.Messages.MFileSystemEntry>("/filesystem/lfs/path({path})/parent", new string[] { "path" }, new TorroVan.LowLevel.IMessage[] { pPath } , new string[] {  }, new TorroVan.LowLevel.IMessage[] {  });
		}

		public System.Collections.Generic.IList<TorroVan.Messages.MFileSystemEntry> GetChildrenInServerFileSystem(TorroVan.Messages.MPath pPath)
		{
			// Children come back as a list, whereas the parent and entry lookups return one entry.
			return Connection.SendGet<System.Collections.Generic.IList<TorroVan.Messages.MFileSystemEntry> >("/filesystem/lfs/path({path})/child", new string[] { "path" }, new TorroVan.LowLevel.IMessage[] { pPath } , new string[] {  }, new TorroVan.LowLevel.IMessage[] {  });
		}

		public TorroVan.Messages.MFileSystemEntry GetEntryInServerFileSystem(TorroVan.Messages.MPath pPath)
		{
			return Connection.SendGet<TorroVan.Messages.MFileSystemEntry>("/filesystem/lfs/path({path})", new string[] { "path" }, new TorroVan.LowLevel.IMessage[] { pPath } , new string[] {  }, new TorroVan.LowLevel.IMessage[] {  });
		}

		public System.Collections.Generic.IList<TorroVan.Messages.MFileSystemEntry> GetRootsOfVirtualFileSystem()
		{
			// Same shape as GetRootsOfServerFileSystem but under /vfs, so the two trees never mix.
			return Connection.SendGet<System.Collections.Generic.IList<TorroVan.Messages.MFileSystemEntry> >("/filesystem/vfs/root", new string[] {  }, new TorroVan.LowLevel.IMessage[] {  } , new string[] {  }, new TorroVan.LowLevel.IMessage[] {  });
		}

		public TorroVan.Messages.MFileSystemEntry GetParentInVirtualFileSystem(TorroVan.Messages.MPath pPath)
		{
			return Connection.SendGet<TorroVan.Messages.MFileSystemEntry>("/filesystem/vfs/path({path})/ancestor", new string[] { "path" }, new TorroVan.LowLevel.IMessage[] { pPath } , new string[] {  }, new TorroVan.LowLevel.IMessage[] {  });
		}

		public System.Collections.Generic.IList<TorroVan.Messages.MFileSystemEntry> GetChildrenInVirtualFileSystem(TorroVan.Messages.MPath pPath)
		{
			return Connection.SendGet<System.Collections.Generic.IList<TorroVan.Messages.MFileSystemEntry> >("/filesystem/vfs/path({path})/child", new string[] { "path" }, new TorroVan.LowLevel.IMessage[] { pPath } , new string[] {  }, new TorroVan.LowLevel.IMessage[] {  });
		}

		public TorroVan.Messages.MPath GetSafePathInVirtualFileSystem(TorroVan.Messages.MPath pPath)
		{
			// Sends the path to /safe and returns a path, not an entry. The local tree has no
			// counterpart to this call.
			return Connection.SendGet<TorroVan.Messages.MPath>("/filesystem/vfs/path({path})/safe", new string[] { "path" }, new TorroVan.LowLevel.IMessage[] { pPath } , new string[] {  }, new TorroVan.LowLevel.IMessage[] {  });
		}

		public TorroVan.Messages.MFileSystemEntry GetEntryInVirtualFileSystem(TorroVan.Messages.MPath pPath)
		{
			// The single entry for the exact path given, with no /child, /ancestor or /safe
			// suffix.
			return Connection.SendGet<TorroVan.Messages.MFileSystemEntry>("/filesystem/vfs/path({path})", new string[] { "path" }, new TorroVan.LowLevel.IMessage[] { pPath } , new string[] {  }, new TorroVan.LowLevel.IMessage[] {  });
		}
	}
}
