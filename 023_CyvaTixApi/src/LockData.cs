namespace CyvaTixApi
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;

    /// <summary>
    /// The content of a lock file of the repository: the session holding it alone (exclusive),
    /// or the sessions sharing it. One line per session: "owner &lt;token&gt;" or "shared &lt;token&gt;".
    /// </summary>
    public class LockData
    {
        private Guid owner;
        private readonly HashSet<Guid> sharers = new HashSet<Guid>();

        public bool IsOwned => owner != Guid.Empty;

        /// <summary>The lock is still held by somebody.</summary>
        public bool IsOk => IsOwned || sharers.Count > 0;

        public bool IsOwnedBy(Guid token) => owner == token;

        /// <summary>Nobody holds the lock, or only this session shares it.</summary>
        public bool IsSharedOnlyBy(Guid token) => !IsOwned && sharers.All(s => s == token);

        public void SetMine(Guid token)
        {
            owner = token;
            sharers.Clear();
        }

        public void Share(Guid token) => sharers.Add(token);

        public void UnShare(Guid token) => sharers.Remove(token);

        public bool Read(string path, ProjectManager configuration)
        {
            if (!File.Exists(path))
                return false;
            owner = Guid.Empty;
            sharers.Clear();
            foreach (string line in File.ReadAllLines(path))
            {
                var parts = line.Split(' ');
                if (parts.Length != 2 || !Guid.TryParse(parts[1], out Guid token))
                    continue;
                if (parts[0] == "owner")
                    owner = token;
                else if (parts[0] == "shared")
                    sharers.Add(token);
            }
            return true;
        }

        public bool Write(string path, ProjectManager configuration)
        {
            var lines = new List<string>();
            if (IsOwned)
                lines.Add("owner " + owner);
            lines.AddRange(sharers.Select(s => "shared " + s));
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllLines(path, lines);
            return true;
        }
    }
}
