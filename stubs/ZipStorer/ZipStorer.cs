// Stand-in for ZipStorer, the single-file zip class (not served as a package here), with only the members
// 005, 011, 021 and 047 call, over System.IO.Compression. It sits in the namespace all four callers import.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;

namespace IPSxCore
{
    public class ZipStorer
    {
        public enum Compression : ushort { Store = 0, Deflate = 8 }

        public class ZipFileEntry
        {
            internal ZipArchiveEntry Entry;
            public string FilenameInZip { get; internal set; }
        }

        private ZipArchive archive;

        private ZipStorer(string filename, FileMode mode, FileAccess access, ZipArchiveMode zipMode)
        {
            archive = new ZipArchive(new FileStream(filename, mode, access), zipMode);
        }

        /// <summary>A new, empty zip file (an existing file is replaced).</summary>
        public static ZipStorer Create(string filename) => new ZipStorer(filename, FileMode.Create, FileAccess.ReadWrite, ZipArchiveMode.Create);

        public static ZipStorer Open(string filename, FileAccess access) =>
            new ZipStorer(filename, FileMode.Open, access, access == FileAccess.Read ? ZipArchiveMode.Read : ZipArchiveMode.Update);

        /// <summary>Adds a file; the name in the zip takes '/' separators, without a drive or leading '/'.</summary>
        public void AddFile(Compression method, string pathname, string filenameInZip, string comment)
        {
            var name = filenameInZip.Replace('\\', '/');
            name = name.Substring(name.IndexOf(':') + 1).Trim('/');
            var entry = archive.CreateEntry(name, method == Compression.Store ? CompressionLevel.NoCompression : CompressionLevel.Optimal);
            using (var input = File.OpenRead(pathname))
            using (var output = entry.Open())
                input.CopyTo(output);
        }

        public List<ZipFileEntry> ReadCentralDir() =>
            archive.Entries.Select(e => new ZipFileEntry { Entry = e, FilenameInZip = e.FullName }).ToList();

        /// <summary>Writes the entry to the file, creating its folder; a folder entry only creates the folder.</summary>
        public bool ExtractFile(ZipFileEntry entry, string filename)
        {
            var path = Path.GetDirectoryName(filename);
            if (!Directory.Exists(path))
                Directory.CreateDirectory(path);
            if (Directory.Exists(filename))
                return true;
            using (var input = entry.Entry.Open())
            using (var output = new FileStream(filename, FileMode.Create, FileAccess.Write))
                input.CopyTo(output);
            return true;
        }

        public void Close()
        {
            archive?.Dispose();
            archive = null;
        }
    }
}
