using IPSxCore;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;

namespace DraneTia
{
    /// <summary>
    /// The files of one input folder as the hot folder (watched folder) takes them. A file is taken
    /// once it can be locked and has not been written for the idle time; it keeps a marker
    /// ("a.tif.processing") while a run works on it, and after the run it is backed up, deleted
    /// or marked processed. What became of each file is kept in the folder's index
    /// ("name|hash|status" lines), so that a file is taken again only when it comes back changed.
    /// Index and markers are in the cache (Watches\&lt;folder&gt;). Outside a hot folder every
    /// matching file is taken.
    /// </summary>
    internal class WatchedFileList
    {
        const string IndexName = "index";

        readonly string directory;
        readonly string watchesDir;
        readonly Dictionary<string, WatchedFile> index;
        readonly List<Tuple<WatchedFile, byte[]>> taken = new List<Tuple<WatchedFile, byte[]>>();

        WatchedFileList(string directory)
        {
            this.directory = directory;
            watchesDir = GetWatchesDir(directory);
            index = ReadIndex(directory, watchesDir);
        }

        /// <summary>Where the indexes and markers of the watched folders are kept.</summary>
        public static string WatchesRoot => Path.Combine(SystemVariables.CacheRootDirectory, "Watches");

        static string GetWatchesDir(string directory)
        {
            var key = string.Join("_", Path.GetFullPath(directory).Split(Path.GetInvalidFileNameChars().Concat(new[] { '\\', '/', ':' }).ToArray(), StringSplitOptions.RemoveEmptyEntries));
            return Path.Combine(WatchesRoot, key);
        }

        /// <summary>The files of directory matching pattern, each taken as it is reached.</summary>
        public static IEnumerable<string> EnumerateFile(string root, string directory, string pattern, InputFileContext context, InputFileSettings settings)
        {
            var list = settings.IsWatched ? Register(directory, context, settings) : null;
            foreach (var file in Directory.EnumerateFiles(directory, pattern))
                if (!(settings.IgnoreHiddenFiles && new FileInfo(file).Attributes.HasFlag(FileAttributes.Hidden)) && (list == null || list.Take(file)))
                    yield return file;
        }

        public static string[] GetFiles(string root, string directory, string pattern, InputFileContext context, InputFileSettings settings)
        {
            return EnumerateFile(root, directory, pattern, context, settings).ToArray();
        }

        /// <summary>Whether the file is there to take (in a hot folder: taken now).</summary>
        public static bool FileIsReady(string path, InputFileContext context, InputFileSettings settings)
        {
            if (!File.Exists(path))
                return false;
            return !settings.IsWatched || Register(Path.GetDirectoryName(path), context, settings).Take(path);
        }

        static WatchedFileList Register(string directory, InputFileContext context, InputFileSettings settings)
        {
            WatchedFile.IdleTimeout = settings.IdleTimeout;
            var list = new WatchedFileList(directory);
            context.RegisterWatchedFileList(list);
            return list;
        }

        /// <summary>
        /// Takes the file when it is not in work elsewhere, not already done (same content, not
        /// failed) and ready: locked and idle.
        /// </summary>
        bool Take(string path)
        {
            var name = Path.GetFileName(path);
            if (File.Exists(Path.Combine(watchesDir, name + "." + FileStatus.Processing.ToString().ToLower())))
                return false;
            var hash = ComputeHash(path);
            if (hash == null)
                return false;
            if (index.TryGetValue(name, out var known) && known.Hash.SequenceEqual(hash) && !known.New && !known.Error && !known.Deleted)
                return false;
            var file = new WatchedFile(directory, watchesDir, name);
            if (!file.IsReady())
            {
                file.Dispose();
                return false;
            }
            file.SetProcessing();
            taken.Add(Tuple.Create(file, hash));
            return true;
        }

        static byte[] ComputeHash(string path)
        {
            try
            {
                using (var sha = SHA256.Create())
                using (var stream = File.Open(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                    return sha.ComputeHash(stream);
            }
            catch (IOException)
            {
                return null;
            }
        }

        IEnumerable<WatchedFile> Find(string path) => taken.Select(t => t.Item1).Where(f => string.Equals(f.FullPath, path, StringComparison.OrdinalIgnoreCase)).ToList();

        /// <summary>Lets the run read the file (it stays taken).</summary>
        public void Unlock(string file)
        {
            foreach (var watched in Find(file))
                watched.UnLock();
        }

        /// <summary>Marks the file skipped (an invalid image): it is not taken again unless it changes.</summary>
        public void Skip(string path)
        {
            foreach (var watched in Find(path))
            {
                watched.UnLock();
                watched.SetSkipped();
            }
            WriteIndex();
        }

        /// <summary>Gives the file back to the folder: the next run takes it again.</summary>
        public void Reset(string source)
        {
            foreach (var watched in Find(source))
            {
                watched.Dispose();
                watched.Reset();
                taken.RemoveAll(t => t.Item1 == watched);
            }
        }

        /// <summary>Gives every file in work back to the folder.</summary>
        public void Reset()
        {
            foreach (var watched in taken.Select(t => t.Item1).Where(f => f.Processing).ToList())
                Reset(watched.FullPath);
        }

        /// <summary>
        /// After the run: each file in work is copied to the backup folder (moved there when the
        /// files are deleted after the run), else deleted or marked processed; the index keeps it.
        /// </summary>
        public void PostProcess(InputFileSettings settings, string backupFolder)
        {
            foreach (var watched in taken.Select(t => t.Item1).Where(f => f.Processing))
            {
                watched.UnLock();
                if (!string.IsNullOrEmpty(backupFolder))
                {
                    var target = Path.Combine(backupFolder, watched.FileName);
                    if (settings.DeleteAfter ? FileIO.TryMove(watched.FullPath, target, settings.Overwrite, true)
                                             : FileIO.CopyFile(watched.FullPath, target, settings.Overwrite ? CopyFlags.Overwrite | CopyFlags.CreateDirectory : CopyFlags.CreateDirectory, null, 5))
                        watched.SetBackedup();
                    else
                        watched.SetError();
                }
                else if (settings.DeleteAfter)
                {
                    if (FileIO.TryDeleteWithRetry(watched.FullPath, "Watched folder"))
                        watched.SetDeleted();
                    else
                        watched.SetError();
                }
                else
                    watched.SetProcessed();
            }
            WriteIndex();
        }

        /// <summary>Writes this list's files that are done into the folder's index (other entries stay as they are).</summary>
        void WriteIndex()
        {
            var entries = ReadIndex(directory, watchesDir);
            foreach (var t in taken.Where(t => !t.Item1.Processing))
                entries[t.Item1.FileName] = new WatchedFile(directory, t.Item1.FileName, t.Item2, t.Item1.Status);
            Directory.CreateDirectory(watchesDir);
            using (var writer = new StreamWriter(Path.Combine(watchesDir, IndexName)))
                foreach (var entry in entries.Values)
                    entry.Write(writer);
        }

        static Dictionary<string, WatchedFile> ReadIndex(string directory, string watchesDir)
        {
            var entries = new Dictionary<string, WatchedFile>(StringComparer.OrdinalIgnoreCase);
            var path = Path.Combine(watchesDir, IndexName);
            if (File.Exists(path))
                foreach (var fields in File.ReadAllLines(path).Select(l => l.Split('|')).Where(f => f.Length == 3))
                    entries[fields[0]] = new WatchedFile(directory, fields[0], Convert.FromBase64String(fields[1]), (FileStatus)Enum.Parse(typeof(FileStatus), fields[2]));
            return entries;
        }
    }

    public static class WatchedFileUtils
    {
        /// <summary>At the service's start: the markers of runs that did not end are removed, so their files are taken again.</summary>
        public static void CheckIndexFile()
        {
            if (!Directory.Exists(WatchedFileList.WatchesRoot))
                return;
            foreach (var marker in Directory.GetFiles(WatchedFileList.WatchesRoot, "*." + FileStatus.Processing.ToString().ToLower(), SearchOption.AllDirectories))
                FileIO.TryDelete(marker);
        }
    }
}
