using System;
using System.Diagnostics;
using System.IO;
using System.Linq;

namespace IPSxCore
{
    /// <summary>
    /// A count shared by all processes of the machine under one name (connections of a user,
    /// background activities): each holder that is "on" counts once until it sets itself off or
    /// its process ends. Holders are marker files in a folder named after the counter.
    /// </summary>
    public class InterprocessCounter
    {
        private readonly string holder = Process.GetCurrentProcess().Id + "-" + Guid.NewGuid().ToString("N");
        private string folder;

        public void Init(string name)
        {
            string safe = string.Concat(name.Select(c => Path.GetInvalidFileNameChars().Contains(c) || c == '\\' || c == ':' ? '_' : c));
            string next = Path.Combine(Path.GetTempPath(), "InterprocessCounter", safe);
            if (folder != null && folder != next)
                SetOff();
            folder = next;
            Directory.CreateDirectory(folder);
        }

        public void SetOn()
        {
            File.WriteAllText(Path.Combine(folder, holder), string.Empty);
        }

        public void SetOff()
        {
            if (folder == null)
                return;
            string file = Path.Combine(folder, holder);
            if (File.Exists(file))
                File.Delete(file);
        }

        /// <summary>Holders that are on and whose process still runs.</summary>
        public int Count()
        {
            if (folder == null || !Directory.Exists(folder))
                return 0;
            int count = 0;
            foreach (string file in Directory.GetFiles(folder))
            {
                string name = Path.GetFileName(file);
                int dash = name.IndexOf('-');
                if (dash > 0 && int.TryParse(name.Substring(0, dash), out int pid) && IsRunning(pid))
                    count++;
            }
            return count;
        }

        private static bool IsRunning(int pid)
        {
            try
            {
                return !Process.GetProcessById(pid).HasExited;
            }
            catch (ArgumentException)
            {
                return false;
            }
        }
    }
}
