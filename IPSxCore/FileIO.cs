using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;

namespace IPSxCore
{
    /// <summary>What a file operation of FileIO may do besides its main work.</summary>
    [Flags]
    public enum CopyFlags
    {
        None = 0,
        /// <summary>Replace an existing target.</summary>
        Overwrite = 1,
        /// <summary>Create the target's folder when missing.</summary>
        CreateDirectory = 2,
        CreatePath = CreateDirectory,
        CreateTargetDirectory = CreateDirectory,
        Folder = CreateDirectory,
        /// <summary>Delete an existing target file first.</summary>
        File = 4,
        /// <summary>Delete a target that is in use (after the retries).</summary>
        DeleteBusy = 8,
        /// <summary>Delete a folder standing where the target file goes.</summary>
        DeleteFolder = 16,
        /// <summary>Wait and retry while the target is in use.</summary>
        SleepIfBusy = 32,
        /// <summary>Retry on network errors.</summary>
        NetworkRetry = 64,
        /// <summary>Leave an identical target as it is.</summary>
        OmitModifyIfIdentical = 128,
        /// <summary>Clear the read-only/hidden attributes of the target.</summary>
        ResetErrorStatus = 256,
        /// <summary>The file is written as Unicode text (a BOM is written by PrepareWrite).</summary>
        Unicode = 512,
    }

    /// <summary>
    /// File helpers that tolerate files in use: retried deletes, moves and copies, waiting for a
    /// file to become readable, and a small INI file reader/writer (counters files).
    /// </summary>
    public static class FileIO
    {
        /// <summary>Pause between two attempts, in milliseconds.</summary>
        public static int RetryDelay { get; set; } = 200;

        public static string GetTempPath()
        {
            var path = SystemVariables.TempDir;
            Directory.CreateDirectory(path);
            return path;
        }

        private static bool Retry(Func<bool> action, int retries, string context)
        {
            for (int attempt = 0; ; attempt++)
            {
                try
                {
                    if (action())
                        return true;
                }
                catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
                {
                    if (attempt >= retries)
                    {
                        if (!string.IsNullOrEmpty(context))
                            Log.TraceWarning(context + ": " + e.Message);
                        return false;
                    }
                }
                if (attempt >= retries)
                    return false;
                Thread.Sleep(RetryDelay);
            }
        }

        #region Delete

        /// <summary>Deletes the file if it exists; false when it could not be deleted.</summary>
        public static bool TryDelete(string path)
        {
            return TryDeleteWithRetry(path, null, 0);
        }

        public static bool TryDeleteWithRetry(string path, string context)
        {
            return TryDeleteWithRetry(path, context, 10);
        }

        private static bool TryDeleteWithRetry(string path, string context, int retries)
        {
            if (string.IsNullOrEmpty(path))
                return false;
            return Retry(() =>
            {
                if (File.Exists(path))
                {
                    File.SetAttributes(path, FileAttributes.Normal);
                    File.Delete(path);
                }
                return !File.Exists(path);
            }, retries, context);
        }

        /// <summary>Deletes a file; with ignoreErrors a failure is only logged, otherwise it is thrown.</summary>
        public static void Delete(string path, bool ignoreErrors)
        {
            if (!TryDeleteWithRetry(path, ignoreErrors ? "Delete " + path : null, 5) && !ignoreErrors)
                File.Delete(path);
        }

        /// <summary>Deletes the folder with everything in it.</summary>
        public static bool TryDeleteDirectory(string path)
        {
            return TryDeleteDirectory(path, "*.*");
        }

        /// <summary>
        /// Deletes the files matching the pattern in the folder and its subfolders, then the
        /// folders left empty. False when something stays.
        /// </summary>
        public static bool TryDeleteDirectory(string path, string pattern)
        {
            if (string.IsNullOrEmpty(path) || !Directory.Exists(path))
                return true;
            bool all = true;
            try
            {
                foreach (var file in Directory.GetFiles(path, pattern, SearchOption.AllDirectories))
                    all &= TryDelete(file);
                foreach (var directory in Directory.GetDirectories(path, "*", SearchOption.AllDirectories).OrderByDescending(d => d.Length))
                    if (!Directory.EnumerateFileSystemEntries(directory).Any())
                        Directory.Delete(directory);
                if (!Directory.EnumerateFileSystemEntries(path).Any())
                    Directory.Delete(path);
                return all && !Directory.Exists(path);
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
            {
                Log.TraceWarning("TryDeleteDirectory " + path + ": " + e.Message);
                return false;
            }
        }

        #endregion

        #region Move, rename, copy

        /// <summary>Moves a file (replacing the target when overwrite), retrying while in use.</summary>
        public static bool TryMove(string source, string target, bool overwrite, bool createDirectory, int retries = 10)
        {
            if (!File.Exists(source))
                return false;
            if (File.Exists(target) && !overwrite)
                return false;
            return Retry(() =>
            {
                if (createDirectory)
                    CreateDirectoryOf(target);
                if (File.Exists(target))
                {
                    File.SetAttributes(target, FileAttributes.Normal);
                    File.Delete(target);
                }
                File.Move(source, target);
                return true;
            }, retries, "TryMove " + source);
        }

        /// <summary>Renames a file or a folder; false when the target exists or the source is missing.</summary>
        public static bool TryRename(string source, string target)
        {
            if (File.Exists(target) || Directory.Exists(target))
                return false;
            return Retry(() =>
            {
                if (File.Exists(source))
                    File.Move(source, target);
                else if (Directory.Exists(source))
                    Directory.Move(source, target);
                else
                    return false;
                return true;
            }, 3, "TryRename " + source);
        }

        /// <summary>Copies a file as the flags say; false when it could not be copied.</summary>
        public static bool CopyFile(string source, string target, CopyFlags flags, Action<long> progress, int retries)
        {
            if (!PrepareCopy(source, target, flags, progress, retries))
                return false;
            if (flags.HasFlag(CopyFlags.OmitModifyIfIdentical) && IsIdentical(source, target))
                return true;
            return Retry(() =>
            {
                File.Copy(source, target, true);
                if (flags.HasFlag(CopyFlags.ResetErrorStatus))
                    File.SetAttributes(target, FileAttributes.Normal);
                progress?.Invoke(new FileInfo(target).Length);
                return true;
            }, retries, "CopyFile " + source);
        }

        /// <summary>
        /// Makes ready to copy source to target: the source must exist, an existing target
        /// needs Overwrite (or OmitModifyIfIdentical with an identical file), the folder is made
        /// when asked.
        /// </summary>
        public static bool PrepareCopy(string source, string target, CopyFlags flags, Action<long> progress, int retries)
        {
            if (!File.Exists(source))
                return false;
            if (File.Exists(target) && !flags.HasFlag(CopyFlags.Overwrite) && !(flags.HasFlag(CopyFlags.OmitModifyIfIdentical) && IsIdentical(source, target)))
                return false;
            return PrepareWrite(target, flags & ~CopyFlags.File, retries);
        }

        /// <summary>Copies the files of a folder (and its subfolders) into another, replacing existing ones.</summary>
        public static void CopyFiles(string sourceDirectory, string targetDirectory)
        {
            if (!Directory.Exists(sourceDirectory))
                return;
            foreach (var file in Directory.GetFiles(sourceDirectory, "*", SearchOption.AllDirectories))
            {
                var relative = file.Substring(sourceDirectory.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar).Length + 1);
                CopyFile(file, Path.Combine(targetDirectory, relative), CopyFlags.Overwrite | CopyFlags.CreateDirectory, null, 3);
            }
        }

        private static bool IsIdentical(string a, string b)
        {
            if (!File.Exists(a) || !File.Exists(b))
                return false;
            var fa = new FileInfo(a);
            var fb = new FileInfo(b);
            return fa.Length == fb.Length && File.ReadAllBytes(a).SequenceEqual(File.ReadAllBytes(b));
        }

        #endregion

        #region Write

        /// <summary>Makes the path ready for a new file: its folder created, a file already there removed.</summary>
        public static bool PrepareWrite(string path)
        {
            return PrepareWrite(path, CopyFlags.CreateDirectory | CopyFlags.File, 0);
        }

        public static bool PrepareWrite(string path, CopyFlags flags)
        {
            return PrepareWrite(path, flags, 0);
        }

        /// <summary>
        /// Makes the path ready to be written: its folder is created (whatever the flags: the
        /// project server's uploads into new folders ask only DeleteBusy and DeleteFolder),
        /// a folder in the way is removed (DeleteFolder), an existing file is removed (File,
        /// DeleteBusy), a Unicode file starts with its byte-order mark. Retries while in use.
        /// </summary>
        public static bool PrepareWrite(string path, CopyFlags flags, int retries)
        {
            if (string.IsNullOrEmpty(path))
                return false;
            if (flags.HasFlag(CopyFlags.SleepIfBusy) || flags.HasFlag(CopyFlags.NetworkRetry))
                retries = Math.Max(retries, 10);
            return Retry(() =>
            {
                if (flags.HasFlag(CopyFlags.DeleteFolder) && Directory.Exists(path))
                    Directory.Delete(path, true);
                CreateDirectoryOf(path);
                if ((flags.HasFlag(CopyFlags.File) || flags.HasFlag(CopyFlags.DeleteBusy)) && File.Exists(path))
                {
                    File.SetAttributes(path, FileAttributes.Normal);
                    File.Delete(path);
                }
                if (flags.HasFlag(CopyFlags.Unicode))
                    File.WriteAllText(path, "", Encoding.Unicode);
                return true;
            }, retries, "PrepareWrite " + path);
        }

        /// <summary>True when the file can be opened for writing (it is created if missing, then left as it was).</summary>
        public static bool TryWrite(string path)
        {
            return TryWrite(path, CopyFlags.None, 0);
        }

        public static bool TryWrite(string path, CopyFlags flags, int retries)
        {
            if (string.IsNullOrEmpty(path))
                return false;
            return Retry(() =>
            {
                if (flags.HasFlag(CopyFlags.CreateDirectory))
                    CreateDirectoryOf(path);
                var existed = File.Exists(path);
                using (new FileStream(path, FileMode.OpenOrCreate, FileAccess.Write, FileShare.Read))
                {
                }
                if (!existed)
                    File.Delete(path);
                return true;
            }, retries, null);
        }

        /// <summary>Creates the file if missing, else sets its write time to now.</summary>
        public static void Touch(string path)
        {
            CreateDirectoryOf(path);
            if (File.Exists(path))
                File.SetLastWriteTimeUtc(path, DateTime.UtcNow);
            else
                using (File.Create(path))
                {
                }
        }

        private static void CreateDirectoryOf(string path)
        {
            var directory = Path.GetDirectoryName(path);
            if (!string.IsNullOrEmpty(directory))
                Directory.CreateDirectory(directory);
        }

        #endregion

        #region Read and wait

        /// <summary>The integer a text file holds, or defaultValue when it is missing or holds none.</summary>
        public static int ReadInteger(string path, int defaultValue)
        {
            if (!File.Exists(path))
                return defaultValue;
            return int.TryParse(File.ReadAllText(path).Trim(), out var value) ? value : defaultValue;
        }

        /// <summary>Reads all lines, retrying while the file is in use; false when it could not be read.</summary>
        public static bool ReadAllLinesWithRetry(string path, out string[] lines, string context)
        {
            string[] read = null;
            var ok = Retry(() =>
            {
                using (var stream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete))
                using (var reader = new StreamReader(stream))
                {
                    var list = new List<string>();
                    string line;
                    while ((line = reader.ReadLine()) != null)
                        list.Add(line);
                    read = list.ToArray();
                }
                return true;
            }, 10, context);
            lines = read ?? new string[0];
            return ok;
        }

        /// <summary>The encoding of a text file from its byte-order mark (Default when it has none).</summary>
        public static Encoding GetFileEncoding(string path)
        {
            var bom = new byte[4];
            int read;
            using (var stream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                read = stream.Read(bom, 0, 4);
            if (read >= 3 && bom[0] == 0xEF && bom[1] == 0xBB && bom[2] == 0xBF)
                return Encoding.UTF8;
            if (read >= 4 && bom[0] == 0xFF && bom[1] == 0xFE && bom[2] == 0 && bom[3] == 0)
                return Encoding.UTF32;
            if (read >= 2 && bom[0] == 0xFF && bom[1] == 0xFE)
                return Encoding.Unicode;
            if (read >= 2 && bom[0] == 0xFE && bom[1] == 0xFF)
                return Encoding.BigEndianUnicode;
            return Encoding.Default;
        }

        private static bool CanOpen(string path)
        {
            try
            {
                using (new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read))
                    return true;
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
            {
                return false;
            }
        }

        /// <summary>Waits until the file exists and can be opened alone, at most timeout ms.</summary>
        public static bool Wait(string path, int timeout)
        {
            var end = DateTime.UtcNow.AddMilliseconds(timeout);
            while (true)
            {
                if (File.Exists(path) && CanOpen(path))
                    return true;
                if (DateTime.UtcNow >= end)
                    return false;
                Thread.Sleep(RetryDelay);
            }
        }

        /// <summary>
        /// Like Wait, but stops early (false) when stop is signalled. A timeout of 0 or less means
        /// one minute.
        /// </summary>
        public static bool SoftWait(string path, WaitHandle stop, int timeout)
        {
            var end = DateTime.UtcNow.AddMilliseconds(timeout > 0 ? timeout : 60000);
            while (true)
            {
                if (File.Exists(path) && CanOpen(path))
                    return true;
                if (DateTime.UtcNow >= end)
                    return false;
                if (stop != null ? stop.WaitOne(RetryDelay) : !Sleep())
                    return false;
            }
        }

        private static bool Sleep()
        {
            Thread.Sleep(RetryDelay);
            return true;
        }

        #endregion

        #region INI files

        /// <summary>Writes key=value in [section] of an INI file (the file and section are made when missing).</summary>
        public static bool WritePrivateProfileString(string section, string key, string value, string file)
        {
            var lines = File.Exists(file) ? File.ReadAllLines(file).ToList() : new List<string>();
            int start = FindSection(lines, section);
            if (start < 0)
            {
                lines.Add("[" + section + "]");
                lines.Add(key + "=" + value);
            }
            else
            {
                int end = start + 1;
                while (end < lines.Count && !IsSection(lines[end]))
                    end++;
                int at = -1;
                for (int i = start + 1; i < end; i++)
                    if (KeyOf(lines[i]) is string k && string.Equals(k, key, StringComparison.OrdinalIgnoreCase))
                        at = i;
                if (at >= 0)
                    lines[at] = key + "=" + value;
                else
                    lines.Insert(end, key + "=" + value);
            }
            CreateDirectoryOf(file);
            File.WriteAllLines(file, lines);
            return true;
        }

        /// <summary>
        /// Reads key of [section] into buffer (at most size - 1 characters, as the Windows call
        /// does); defaultValue when missing. Returns the number of characters copied.
        /// </summary>
        public static int GetPrivateProfileCharBuffer(string section, string key, string defaultValue, char[] buffer, int size, string file)
        {
            var value = defaultValue ?? "";
            if (File.Exists(file))
            {
                var lines = File.ReadAllLines(file).ToList();
                int start = FindSection(lines, section);
                if (start >= 0)
                    for (int i = start + 1; i < lines.Count && !IsSection(lines[i]); i++)
                        if (KeyOf(lines[i]) is string k && string.Equals(k, key, StringComparison.OrdinalIgnoreCase))
                            value = lines[i].Substring(lines[i].IndexOf('=') + 1).Trim();
            }
            int count = Math.Min(value.Length, Math.Min(size, buffer.Length) - 1);
            if (count < 0)
                return 0;
            value.CopyTo(0, buffer, 0, count);
            if (count < buffer.Length)
                buffer[count] = '\0';
            return count;
        }

        private static bool IsSection(string line)
        {
            var trimmed = line.Trim();
            return trimmed.StartsWith("[") && trimmed.EndsWith("]");
        }

        private static int FindSection(List<string> lines, string section)
        {
            for (int i = 0; i < lines.Count; i++)
                if (IsSection(lines[i]) && string.Equals(lines[i].Trim().Trim('[', ']').Trim(), section, StringComparison.OrdinalIgnoreCase))
                    return i;
            return -1;
        }

        private static string KeyOf(string line)
        {
            int equal = line.IndexOf('=');
            return equal > 0 ? line.Substring(0, equal).Trim() : null;
        }

        #endregion
    }

    /// <summary>Paths of the document tree as the user types them.</summary>
    public partial class PhysicalPath
    {
        /// <summary>The characters that part the names of a path.</summary>
        public static readonly char[] Separators = { '\\', '/' };
    }
}
