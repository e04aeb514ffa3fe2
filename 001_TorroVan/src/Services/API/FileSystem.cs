namespace TorroVan.Services.API
{
    using System.Collections.Generic;
    using TorroVan.LowLevel;
    using TorroVan.Messages;
    using TorroVan.Services;
    using TorroVan.Types;

    /// <summary>
    /// Static wrapper over the file system browsing routes. /lfs routes reach the server's local
    /// file system and /vfs routes reach the virtual one. None of them uses {database}.
    /// </summary>
    public class FileSystem
    {
        private FileSystem()
        {
        }         /// <summary>
          /// Retourne la liste des fichiers du système local à la racine du Jukebox Serveur
          /// </summary>
        public static IList<MFileSystemEntry> GetRootsOfServerFileSystem(Connection connection_)
        {
            // Roots need no path, so every parameter array is empty.
            return connection_.SendGet<IList<MFileSystemEntry>>(@"/filesystem/lfs/root", new string[]{}, new IMessage[]{}, new string[]{}, new IMessage[]{});
        }

        /// <summary>
        /// Recherche du parent d'un chemin dans un système de fichiers local au Jukebox Serveur
        /// </summary>
        public static IList<MFileSystemEntry> GetParentInServerFileSystem(MPath path_, Connection connection_)
        {
            // On the local file system the parent is read from /parent as a list; the virtual file
            // system uses /ancestor for the list and keeps /parent for a single path.
            return connection_.SendGet<IList<MFileSystemEntry>>(@"/filesystem/lfs/path({path})/parent", new string[] {"path"}, new IMessage[] {path_}, new string[]{}, new IMessage[]{});
        }

        public static IList<MFileSystemEntry> GetChildrenInServerFileSystem(MPath path_, Connection connection_)
        {
            return connection_.SendGet<IList<MFileSystemEntry>>(@"/filesystem/lfs/path({path})/child", new string[] {"path"}, new IMessage[] {path_}, new string[]{}, new IMessage[]{});
        }

        /// <summary>
        /// Création d'un sous-dossier dans un dossier du système de fichiers local au Jukebox Serveur
        /// </summary>
        public static MFileSystemEntry CreateFolderInServerFileSystem(MPath path_, MString folder_, Connection connection_)
        {
            // The POST goes to the parent folder's path, and the body holds only the new folder
            // name.
            return connection_.SendPost<MFileSystemEntry>(@"/filesystem/lfs/path({path})", new string[] {"path"}, new IMessage[] {path_}, folder_);
        }

        /// <summary>
        /// Recherche des infos d'un élement dans un système de fichiers local au Jukebox Serveur
        /// </summary>
        public static MFileSystemEntry GetEntryInServerFileSystem(MPath path_, Connection connection_)
        {
            return connection_.SendGet<MFileSystemEntry>(@"/filesystem/lfs/path({path})", new string[] {"path"}, new IMessage[] {path_}, new string[]{}, new IMessage[]{});
        }

        /// <summary>
        /// Suppression d'un élément dans un système de fichiers local au Jukebox Serveur
        /// </summary>
        public static void DeleteFromServerFileSystem(MPath path_, Connection connection_)
        {
            // Deletes whatever entry the path names, through a DELETE with no body.
            connection_.SendDelete<object>(@"/filesystem/lfs/path({path})", new string[] {"path"}, new IMessage[] {path_});
        }

        /// <summary>
        /// Retourne la liste des racines accessibles par le jukebox serveur
        /// </summary>
        public static IList<MFileSystemEntry> GetRootsOfVirtualFileSystem(Connection connection_)
        {
            return connection_.SendGet<IList<MFileSystemEntry>>(@"/filesystem/vfs/root", new string[]{}, new IMessage[]{}, new string[]{}, new IMessage[]{});
        }

        /// <summary>
        /// Recherche de la liste des ressources parentes de ce chemin
        /// </summary>
        public static IList<MFileSystemEntry> GetParentInVirtualFileSystem(MPath path_, Connection connection_)
        {
            // Returns a list of the parent resources, unlike GetParentVFSPath, which returns a
            // single MPath.
            return connection_.SendGet<IList<MFileSystemEntry>>(@"/filesystem/vfs/path({path})/ancestor", new string[] {"path"}, new IMessage[] {path_}, new string[]{}, new IMessage[]{});
        }

        /// <summary>
        /// Recherche de la liste des enfants du chemin
        /// </summary>
        public static IList<MFileSystemEntry> GetChildrenInVirtualFileSystem(MPath path_, Connection connection_)
        {
            return connection_.SendGet<IList<MFileSystemEntry>>(@"/filesystem/vfs/path({path})/child", new string[] {"path"}, new IMessage[] {path_}, new string[]{}, new IMessage[]{});
        }

        public static MPath GetSafePathInVirtualFileSystem(MPath path_, Connection connection_)
        {
            // The server returns a transformed path; the client does no path checking here.
            return connection_.SendGet<MPath>(@"/filesystem/vfs/path({path})/safe", new string[] {"path"}, new IMessage[] {path_}, new string[]{}, new IMessage[]{});
        }

        public static MPath GetParentVFSPath(MPath path_, Connection connection_)
        {
            // Returns only the parent path as an MPath, with no entry details.
            return connection_.SendGet<MPath>(@"/filesystem/vfs/path({path})/parent", new string[] {"path"}, new IMessage[] {path_}, new string[]{}, new IMessage[]{});
        }

        /// <summary>
        /// Création d'un sous-dossier
        /// </summary>
        public static MFileSystemEntry CreateFolderInVirtualFileSystem(MPath path_, MString folder_, Connection connection_)
        {
            // Same pattern as the local version: the parent path goes in the route and the folder
            // name in the body.
            return connection_.SendPost<MFileSystemEntry>(@"/filesystem/vfs/path({path})", new string[] {"path"}, new IMessage[] {path_}, folder_);
        }

        /// <summary>
        /// Recherche des infos d'un élément
        /// </summary>
        public static MFileSystemEntry GetEntryInVirtualFileSystem(MPath path_, Connection connection_)
        {
            return connection_.SendGet<MFileSystemEntry>(@"/filesystem/vfs/path({path})", new string[] {"path"}, new IMessage[] {path_}, new string[]{}, new IMessage[]{});
        }

        /// <summary>
        /// Suppression d'un élément
        /// </summary>
        public static void DeleteFromVirtualFileSystem(MPath path_, Connection connection_)
        {
            connection_.SendDelete<object>(@"/filesystem/vfs/path({path})", new string[] {"path"}, new IMessage[] {path_});
        }

    }
}
