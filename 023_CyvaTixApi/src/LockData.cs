namespace CyvaTixApi
{
    using System;
    using System.Collections.Generic;
    using System.Data.Odbc;
    using System.IO;
    using System.Linq;

    /// <summary>
    /// The content of a lock file of the repository (with the database, of its row of the table locks): the session holding it alone (exclusive),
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
            string[] lines = configuration?.UseDb == true ? ReadDb(path, configuration) : File.Exists(path) ? File.ReadAllLines(path) : null;
            if (lines == null)
                return false;
            owner = Guid.Empty;
            sharers.Clear();
            foreach (string line in lines)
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
            if (configuration?.UseDb == true)
                return WriteDb(path, configuration, string.Join("\n", lines));
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllLines(path, lines);
            return true;
        }

        /// <summary>With the database, a lock is the row of the table locks named as its file is (the project's or batch's guid).</summary>
        private static string[] ReadDb(string path, ProjectManager configuration)
        {
            using (var connection = new OdbcConnection(configuration.ConnectionString))
            {
                connection.Open();
                var command = connection.CreateCommand();
                command.CommandText = "select data from locks where guid=?";
                command.Parameters.Add("@guid", OdbcType.Char, 36).Value = Path.GetFileNameWithoutExtension(path);
                return (command.ExecuteScalar() as string)?.Split('\n');
            }
        }

        private static bool WriteDb(string path, ProjectManager configuration, string data)
        {
            using (var connection = new OdbcConnection(configuration.ConnectionString))
            {
                connection.Open();
                var command = connection.CreateCommand();
                command.CommandText = "delete from locks where guid=?";
                command.Parameters.Add("@guid", OdbcType.Char, 36).Value = Path.GetFileNameWithoutExtension(path);
                command.ExecuteNonQuery();
                command.CommandText = "insert into locks(guid, data) values(?, ?)";
                command.Parameters.Add("@data", OdbcType.VarChar, 1000).Value = data;
                command.ExecuteNonQuery();
                return true;
            }
        }
    }
}
