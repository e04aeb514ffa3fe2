// Stand-in for an SMTP mail server, which is not installed here: a small server on 127.0.0.1 that speaks the SMTP
// System.Net.Mail.SmtpClient uses (EHLO/HELO, AUTH LOGIN and PLAIN, MAIL FROM, RCPT TO, DATA, RSET, NOOP, QUIT) and
// stores each message it receives, as sent (dot-unstuffed), as <nnnnnn>.eml in the mail folder. With --user given,
// AUTH is offered, only those users are accepted and MAIL needs a login first; without, no login is asked.
// Usage: SmtpServer <port> <mail folder> [--user name:password]...
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace SmtpServer
{
    public static class Program
    {
        static readonly Dictionary<string, string> Users = new Dictionary<string, string>();
        static string folder;

        public static void Main(string[] args)
        {
            folder = args[1];
            for (int i = 2; i < args.Length - 1; i += 2)
            {
                if (args[i] == "--user") { int c = args[i + 1].IndexOf(':'); Users[args[i + 1].Substring(0, c)] = args[i + 1].Substring(c + 1); }
            }
            Directory.CreateDirectory(folder);
            var listener = new TcpListener(IPAddress.Loopback, int.Parse(args[0]));
            listener.Start();
            Console.WriteLine("listening on " + args[0]);
            while (true)
            {
                var client = listener.AcceptTcpClient();
                new Thread(() => { try { Session(client); } catch (IOException) { } finally { client.Close(); } }).Start();
            }
        }

        /// <summary>One connection: answers commands until QUIT or the client goes.</summary>
        static void Session(TcpClient client)
        {
            var stream = client.GetStream();
            var reader = new StreamReader(stream, Encoding.ASCII);
            var writer = new StreamWriter(stream, Encoding.ASCII) { NewLine = "\r\n", AutoFlush = true };
            writer.WriteLine("220 127.0.0.1 SMTP stand-in ready");
            bool loggedIn = Users.Count == 0;
            string from = null;
            var to = new List<string>();
            string line;
            while ((line = reader.ReadLine()) != null)
            {
                string verb = line.Split(' ')[0].ToUpperInvariant();
                string rest = line.Length > verb.Length ? line.Substring(verb.Length + 1) : "";
                switch (verb)
                {
                    case "EHLO":
                        writer.WriteLine("250-127.0.0.1");
                        if (Users.Count > 0) writer.WriteLine("250-AUTH LOGIN PLAIN");
                        writer.WriteLine("250 8BITMIME");
                        break;
                    case "HELO":
                        writer.WriteLine("250 127.0.0.1");
                        break;
                    case "AUTH":
                        loggedIn = Auth(rest, reader, writer);
                        writer.WriteLine(loggedIn ? "235 Authentication succeeded" : "535 Authentication failed");
                        break;
                    case "MAIL":
                        if (!loggedIn) { writer.WriteLine("530 Authentication required"); break; }
                        from = Address(rest);
                        to.Clear();
                        writer.WriteLine("250 OK");
                        break;
                    case "RCPT":
                        if (from == null) { writer.WriteLine("503 MAIL first"); break; }
                        to.Add(Address(rest));
                        writer.WriteLine("250 OK");
                        break;
                    case "DATA":
                        if (to.Count == 0) { writer.WriteLine("503 RCPT first"); break; }
                        writer.WriteLine("354 End data with <CR><LF>.<CR><LF>");
                        var message = new StringBuilder();
                        while ((line = reader.ReadLine()) != null && line != ".")
                            message.Append(line.StartsWith(".") ? line.Substring(1) : line).Append("\r\n");
                        Store(message.ToString());
                        from = null;
                        to.Clear();
                        writer.WriteLine("250 OK queued");
                        break;
                    case "RSET":
                        from = null;
                        to.Clear();
                        writer.WriteLine("250 OK");
                        break;
                    case "NOOP":
                        writer.WriteLine("250 OK");
                        break;
                    case "QUIT":
                        writer.WriteLine("221 Bye");
                        return;
                    default:
                        writer.WriteLine("502 Command not implemented");
                        break;
                }
            }
        }

        /// <summary>AUTH LOGIN (user and password asked in turn) or AUTH PLAIN (given or asked): true for a known user.</summary>
        static bool Auth(string rest, StreamReader reader, StreamWriter writer)
        {
            string[] parts = rest.Split(' ');
            string user, password;
            if (parts[0].ToUpperInvariant() == "LOGIN")
            {
                writer.WriteLine("334 VXNlcm5hbWU6");
                user = Decode(parts.Length > 1 ? parts[1] : reader.ReadLine());
                writer.WriteLine("334 UGFzc3dvcmQ6");
                password = Decode(reader.ReadLine());
            }
            else if (parts[0].ToUpperInvariant() == "PLAIN")
            {
                if (parts.Length == 1) writer.WriteLine("334 ");
                string[] plain = Decode(parts.Length > 1 ? parts[1] : reader.ReadLine()).Split('\0');
                if (plain.Length != 3) return false;
                user = plain[1];
                password = plain[2];
            }
            else return false;
            return Users.TryGetValue(user, out var known) && known == password;
        }

        static string Decode(string base64) => Encoding.UTF8.GetString(Convert.FromBase64String(base64 ?? ""));

        /// <summary>The address between the angle brackets of "FROM:&lt;a@b&gt;" or "TO:&lt;a@b&gt;".</summary>
        static string Address(string rest)
        {
            int start = rest.IndexOf('<'), end = rest.IndexOf('>');
            return start >= 0 && end > start ? rest.Substring(start + 1, end - start - 1) : rest.Substring(rest.IndexOf(':') + 1).Trim();
        }

        static void Store(string message)
        {
            lock (Users)
            {
                string path = Path.Combine(folder, (Directory.GetFiles(folder, "*.eml").Length + 1).ToString("000000") + ".eml");
                File.WriteAllText(path, message, Encoding.ASCII);
            }
        }
    }
}
