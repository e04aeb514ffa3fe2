// Stand-in for Microsoft 365 (the sign-in routes of login.microsoftonline.com and the Graph routes of
// graph.microsoft.com), which can't be had here. It listens on 127.0.0.1 as the HTTP proxy the connector is
// pointed at (its proxyHost/proxyPort settings): a CONNECT to either host is answered and the tunnel is served
// with TLS (graph.pfx, a self-signed certificate the client must trust). Sign-in: authorize redirects to the
// redirect_uri with a code for the one user it is started with, token exchanges a code or a refresh token
// (checking the client id, secret and redirect_uri; refresh tokens expire after --refresh-lifetime seconds).
// Graph: the folders under the data folder are the sites, their folders the document libraries (drives), and
// what lies below the folders and files; the columns of a library (written there when it is set up), the column
// values and versions of its files are kept in the library's ".library.json". Errors are answered as
// {"error":{"code","message"}}.
// Usage: GraphServer <port> <data folder> --user "Name:email" --client id:secret [--token-lifetime s] [--refresh-lifetime s]
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading;
using System.Web;
using Newtonsoft.Json.Linq;

namespace GraphServer
{
    public static class Program
    {
        static string root;
        static string[] user = { "User", "user@example.com" };
        static string[] client = { "", "" };
        static int tokenLifetime = 3600;
        static int refreshLifetime = 7776000;
        static X509Certificate2 certificate;
        static readonly Dictionary<string, string> Codes = new Dictionary<string, string>();
        static readonly Dictionary<string, DateTime> AccessTokens = new Dictionary<string, DateTime>();
        static readonly Dictionary<string, DateTime> RefreshTokens = new Dictionary<string, DateTime>();
        static readonly object Lock = new object();

        public static void Main(string[] args)
        {
            root = Path.GetFullPath(args[1]);
            for (int i = 2; i < args.Length - 1; i += 2)
            {
                if (args[i] == "--user") user = args[i + 1].Split(':');
                else if (args[i] == "--client") client = args[i + 1].Split(':');
                else if (args[i] == "--token-lifetime") tokenLifetime = int.Parse(args[i + 1]);
                else if (args[i] == "--refresh-lifetime") refreshLifetime = int.Parse(args[i + 1]);
            }
            certificate = new X509Certificate2(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "graph.pfx"), "");
            var listener = new TcpListener(IPAddress.Loopback, int.Parse(args[0]));
            listener.Start();
            Console.WriteLine("listening on " + args[0]);
            while (true)
            {
                var socket = listener.AcceptTcpClient();
                new Thread(() => Serve(socket)) { IsBackground = true }.Start();
            }
        }

        #region HTTP

        class Request
        {
            public string Method, Host, Path, Query;
            public Dictionary<string, string> Headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            public byte[] Body;
            public string Text => Encoding.UTF8.GetString(Body);
        }

        class Answer : Exception
        {
            public readonly int Status;
            public readonly string Location;
            public readonly string Body;

            public Answer(int status, string body, string location = null)
            {
                Status = status;
                Body = body;
                Location = location;
            }
        }

        static void Serve(TcpClient socket)
        {
            try
            {
                using (socket)
                {
                    Stream stream = socket.GetStream();
                    string host = null;
                    while (true)
                    {
                        var request = Read(stream, host);
                        if (request == null) return;
                        if (request.Method == "CONNECT")
                        {
                            host = request.Path.Split(':')[0];
                            Write(stream, "HTTP/1.1 200 Connection established\r\n\r\n");
                            var ssl = new SslStream(stream);
                            ssl.AuthenticateAsServer(certificate);
                            stream = ssl;
                            continue;
                        }
                        Answer answer;
                        try
                        {
                            lock (Lock) answer = new Answer(200, Handle(request));
                        }
                        catch (Answer a) { answer = a; }
                        catch (Exception e) { answer = Error(500, "generalException", e.Message); }
                        var body = Encoding.UTF8.GetBytes(answer.Body ?? "");
                        Write(stream, "HTTP/1.1 " + answer.Status + " " + (answer.Status < 300 ? "OK" : answer.Status < 400 ? "Found" : "Error") + "\r\n" +
                            "Content-Type: application/json; charset=utf-8\r\nContent-Length: " + body.Length + "\r\n" +
                            (answer.Location != null ? "Location: " + answer.Location + "\r\n" : "") + "\r\n");
                        stream.Write(body, 0, body.Length);
                        stream.Flush();
                    }
                }
            }
            catch (Exception e)
            {
                // A client that drops the connection or the TLS handshake ends only its own connection.
                Console.Error.WriteLine(e.Message);
            }
        }

        static void Write(Stream stream, string text)
        {
            var bytes = Encoding.ASCII.GetBytes(text);
            stream.Write(bytes, 0, bytes.Length);
            stream.Flush();
        }

        static string ReadLine(Stream stream)
        {
            var line = new StringBuilder();
            int c;
            while ((c = stream.ReadByte()) >= 0 && c != '\n')
                if (c != '\r') line.Append((char)c);
            return c < 0 && line.Length == 0 ? null : line.ToString();
        }

        /// <summary>A request (the target of a proxied one is an absolute URL), or null once the client closes.</summary>
        static Request Read(Stream stream, string host)
        {
            var line = ReadLine(stream);
            if (String.IsNullOrEmpty(line)) return null;
            var parts = line.Split(' ');
            var request = new Request { Method = parts[0], Host = host };
            string header;
            while (!String.IsNullOrEmpty(header = ReadLine(stream)))
            {
                int colon = header.IndexOf(':');
                request.Headers[header.Substring(0, colon).Trim()] = header.Substring(colon + 1).Trim();
            }
            var target = parts[1];
            if (target.StartsWith("http"))
            {
                var uri = new Uri(target);
                request.Host = uri.Host;
                target = uri.PathAndQuery;
            }
            if (request.Host == null && request.Headers.ContainsKey("Host")) request.Host = request.Headers["Host"].Split(':')[0];
            int q = target.IndexOf('?');
            request.Path = q < 0 ? target : target.Substring(0, q);
            request.Query = q < 0 ? "" : target.Substring(q + 1);
            if (request.Headers.TryGetValue("Expect", out var expect) && expect.Equals("100-continue", StringComparison.OrdinalIgnoreCase))
                Write(stream, "HTTP/1.1 100 Continue\r\n\r\n");
            int length = request.Headers.TryGetValue("Content-Length", out var l) ? int.Parse(l) : 0;
            request.Body = new byte[length];
            for (int read = 0; read < length;)
            {
                int n = stream.Read(request.Body, read, length - read);
                if (n <= 0) throw new IOException("closed");
                read += n;
            }
            return request;
        }

        static Answer Error(int status, string code, string message) =>
            new Answer(status, new JObject { ["error"] = new JObject { ["code"] = code, ["message"] = message } }.ToString());

        static Answer TokenError(string error, string description) =>
            new Answer(400, new JObject { ["error"] = error, ["error_description"] = description }.ToString());

        #endregion

        static string Handle(Request request)
        {
            if (request.Host == "login.microsoftonline.com") return SignIn(request);
            if (request.Host != "graph.microsoft.com") throw Error(404, "itemNotFound", "Unknown host " + request.Host);

            var auth = request.Headers.TryGetValue("Authorization", out var a) ? a : "";
            if (!auth.StartsWith("Bearer ") || !AccessTokens.TryGetValue(auth.Substring(7), out var expires) || expires < DateTime.UtcNow)
                throw Error(401, "InvalidAuthenticationToken", "Access token is empty, invalid or has expired.");

            var path = Uri.UnescapeDataString(request.Path);
            if (path.TrimEnd('/') == "/oidc/userinfo")
                return new JObject { ["sub"] = user[1], ["name"] = user[0], ["email"] = user[1] }.ToString();
            var segments = path.Split(new[] { '/' }, 3);
            if (segments.Length < 3 || (segments[1] != "beta" && segments[1] != "v1.0")) throw Error(400, "BadRequest", "Invalid version");
            return Graph(request, segments[2].TrimEnd('/'));
        }

        #region Sign-in

        static string SignIn(Request request)
        {
            var query = HttpUtility.ParseQueryString(request.Query);
            if (request.Method == "GET" && request.Path.EndsWith("/oauth2/v2.0/authorize"))
            {
                if (query["client_id"] != client[0]) throw TokenError("unauthorized_client", "AADSTS700016: Application '" + query["client_id"] + "' was not found.");
                if (query["response_type"] != "code") throw TokenError("unsupported_response_type", "Only the code flow is served.");
                var code = Guid.NewGuid().ToString("N");
                Codes[code] = query["redirect_uri"];
                throw new Answer(302, "", query["redirect_uri"] + "?code=" + code);
            }
            if (request.Method != "POST" || !request.Path.EndsWith("/oauth2/v2.0/token")) throw TokenError("invalid_request", "Unknown route " + request.Path);

            var form = HttpUtility.ParseQueryString(request.Text);
            if (form["client_id"] != client[0]) throw TokenError("unauthorized_client", "AADSTS700016: Application '" + form["client_id"] + "' was not found.");
            if (client.Length > 1 && client[1].Length > 0 && form["client_secret"] != client[1])
                throw new Answer(401, new JObject { ["error"] = "invalid_client", ["error_description"] = "AADSTS7000218: The request body must contain the client_secret of the application." }.ToString());
            switch (form["grant_type"])
            {
                case "authorization_code":
                    if (form["code"] == null || !Codes.TryGetValue(form["code"], out var redirect)) throw TokenError("invalid_grant", "AADSTS70000: The code is invalid or has been used.");
                    Codes.Remove(form["code"]);
                    if (redirect != form["redirect_uri"]) throw TokenError("invalid_grant", "AADSTS50011: The redirect URI does not match the one the code was issued for.");
                    break;
                case "refresh_token":
                    if (form["refresh_token"] == null || !RefreshTokens.TryGetValue(form["refresh_token"], out var until)) throw TokenError("invalid_grant", "AADSTS9002313: Invalid refresh token.");
                    RefreshTokens.Remove(form["refresh_token"]);
                    if (until < DateTime.UtcNow) throw TokenError("invalid_grant", "AADSTS700082: The refresh token has expired due to inactivity.");
                    break;
                default:
                    throw TokenError("unsupported_grant_type", "Unsupported grant type " + form["grant_type"]);
            }
            var access = Guid.NewGuid().ToString("N");
            var refresh = Guid.NewGuid().ToString("N");
            AccessTokens[access] = DateTime.UtcNow.AddSeconds(tokenLifetime);
            RefreshTokens[refresh] = DateTime.UtcNow.AddSeconds(refreshLifetime);
            return new JObject { ["token_type"] = "Bearer", ["scope"] = "Sites.ReadWrite.All", ["expires_in"] = tokenLifetime, ["access_token"] = access, ["refresh_token"] = refresh }.ToString();
        }

        #endregion

        #region Graph

        static string Id(string value) => Convert.ToBase64String(Encoding.UTF8.GetBytes(value)).TrimEnd('=').Replace('+', '-').Replace('/', '_');

        static string FromId(string id)
        {
            var s = id.Replace('-', '+').Replace('_', '/');
            try { return Encoding.UTF8.GetString(Convert.FromBase64String(s.PadRight(s.Length + (4 - s.Length % 4) % 4, '='))); }
            catch (FormatException) { throw Error(404, "itemNotFound", "The resource could not be found."); }
        }

        static IEnumerable<string> Folders(string dir) =>
            Directory.GetDirectories(dir).Where(d => !Path.GetFileName(d).StartsWith(".")).OrderBy(d => d, StringComparer.Ordinal);

        static string Value(IEnumerable<JObject> items) => new JObject { ["value"] = new JArray(items) }.ToString();

        static string Graph(Request request, string path)
        {
            var query = HttpUtility.ParseQueryString(request.Query);
            var s = path.Split('/');
            if (path == "me/drive" && request.Method == "GET")
                return new JObject { ["id"] = Id("me"), ["driveType"] = "business", ["owner"] = new JObject { ["user"] = new JObject { ["displayName"] = user[0] } } }.ToString();
            if (path == "sites" && request.Method == "GET")
            {
                var search = query["search"] ?? "*";
                return Value(Folders(root).Select(Path.GetFileName).Where(n => search == "*" || n.IndexOf(search, StringComparison.OrdinalIgnoreCase) >= 0)
                    .Select(n => new JObject { ["id"] = n, ["name"] = n, ["displayName"] = n }));
            }
            if (s.Length == 3 && s[0] == "sites" && s[2] == "drives" && request.Method == "GET")
            {
                var site = Path.Combine(root, s[1]);
                if (s[1].StartsWith(".") || !Directory.Exists(site)) throw Error(404, "itemNotFound", "Site not found");
                return Value(Folders(site).Select(d => new JObject { ["id"] = Id(s[1] + "/" + Path.GetFileName(d)), ["name"] = Path.GetFileName(d), ["driveType"] = "documentLibrary" }));
            }
            if (s.Length < 3 || s[0] != "drives") throw Error(400, "invalidRequest", "Unknown route " + path);

            var drive = new Library(FromId(s[1]));
            var rest = String.Join("/", s.Skip(2));
            if (rest == "list/columns" && request.Method == "GET")
                return Value(drive.Columns.Cast<JObject>());
            if (rest.StartsWith("root:/") && rest.EndsWith(":/content") && request.Method == "PUT")
                return drive.Upload(rest.Substring(6, rest.Length - 15), request.Body, query["@microsoft.graph.conflictBehavior"] ?? "replace").ToString();
            string item = rest.StartsWith("root") ? "" : rest.StartsWith("items/") ? FromId(s[3]) : throw Error(400, "invalidRequest", "Unknown route " + path);
            var tail = String.Join("/", rest.Split('/').Skip(rest.StartsWith("root") ? 1 : 2));
            if (tail == "children" && request.Method == "GET")
            {
                var dir = drive.Full(item);
                if (!Directory.Exists(dir)) throw Error(404, "itemNotFound", "The resource could not be found.");
                return Value(Folders(dir).Concat(Directory.GetFiles(dir).Where(f => !Path.GetFileName(f).StartsWith(".")).OrderBy(f => f, StringComparer.Ordinal))
                    .Select(f => drive.Item(drive.Relative(f))));
            }
            if (tail == "listItem/fields" && request.Method == "PATCH")
                return drive.SetFields(item, JObject.Parse(request.Text)).ToString();
            if (tail == "" && request.Method == "GET")
                return drive.Item(item).ToString();
            throw Error(400, "invalidRequest", "Unknown route " + path);
        }

        /// <summary>A document library: a folder under its site's, with its columns, values and versions in ".library.json".</summary>
        class Library
        {
            readonly string dir;
            readonly string id;
            readonly JObject data;

            public Library(string siteAndDrive)
            {
                var parts = siteAndDrive.Split('/');
                dir = Path.Combine(root, parts[0], parts.Length > 1 ? parts[1] : "");
                if (parts.Length != 2 || parts.Any(p => p.Length == 0 || p.StartsWith(".")) || !Directory.Exists(dir))
                    throw Error(404, "itemNotFound", "Drive not found");
                id = Id(siteAndDrive);
                var file = Path.Combine(dir, ".library.json");
                data = File.Exists(file) ? JObject.Parse(File.ReadAllText(file)) : new JObject { ["columns"] = new JArray(), ["items"] = new JObject() };
            }

            public JArray Columns => (JArray)data["columns"];
            JObject Items => (JObject)data["items"];

            public JObject Column(string name) => Columns.Cast<JObject>().FirstOrDefault(c => (string)c["name"] == name);

            void Save() => File.WriteAllText(Path.Combine(dir, ".library.json"), data.ToString());

            public string Full(string relative)
            {
                if (relative.Split('/').Any(p => p == ".." || p.StartsWith("."))) throw Error(400, "invalidRequest", "Invalid path");
                return relative.Length == 0 ? dir : Path.Combine(dir, relative.Replace('/', Path.DirectorySeparatorChar));
            }

            public string Relative(string full) => full.Substring(dir.Length).Replace(Path.DirectorySeparatorChar, '/').Trim('/');

            public JObject Item(string relative)
            {
                var full = Full(relative);
                var isFolder = Directory.Exists(full);
                if (!isFolder && !File.Exists(full)) throw Error(404, "itemNotFound", "The resource could not be found.");
                var parent = relative.Contains("/") ? relative.Substring(0, relative.LastIndexOf('/')) : "";
                var item = new JObject
                {
                    ["id"] = relative.Length == 0 ? "root" : Id(relative),
                    ["name"] = relative.Length == 0 ? "root" : Path.GetFileName(full),
                    ["parentReference"] = new JObject { ["driveId"] = id, ["path"] = "/drive/root:" + (parent.Length > 0 ? "/" + parent : "") }
                };
                if (isFolder) item["folder"] = new JObject { ["childCount"] = Directory.GetFileSystemEntries(full).Count(e => !Path.GetFileName(e).StartsWith(".")) };
                else
                {
                    item["size"] = new FileInfo(full).Length;
                    item["file"] = new JObject();
                    item["version"] = (string)Items[relative]?["version"] ?? "1.0";
                }
                return item;
            }

            /// <summary>Stores a file; an existing one fails, gets a new version or is kept beside under a numbered name.</summary>
            public JObject Upload(string relative, byte[] content, string behavior)
            {
                relative = relative.Trim('/');
                var full = Full(relative);
                if (Directory.Exists(full)) throw Error(409, "nameAlreadyExists", "A folder of that name exists.");
                var version = 1;
                if (File.Exists(full))
                {
                    switch (behavior)
                    {
                        case "fail":
                            throw Error(409, "nameAlreadyExists", "The specified item name already exists.");
                        case "rename":
                            var stem = Path.GetFileNameWithoutExtension(relative);
                            var folder = relative.Contains("/") ? relative.Substring(0, relative.LastIndexOf('/') + 1) : "";
                            for (int n = 1; File.Exists(full); n++)
                                full = Full(relative = folder + stem + " " + n + Path.GetExtension(relative));
                            break;
                        case "replace":
                            version = (int)double.Parse((string)Items[relative]?["version"] ?? "1.0", System.Globalization.CultureInfo.InvariantCulture) + 1;
                            break;
                        default:
                            throw Error(400, "invalidRequest", "Unknown conflict behavior " + behavior);
                    }
                }
                Directory.CreateDirectory(Path.GetDirectoryName(full));
                File.WriteAllBytes(full, content);
                var entry = Items[relative] as JObject ?? new JObject { ["fields"] = new JObject() };
                entry["version"] = version + ".0";
                Items[relative] = entry;
                Save();
                return Item(relative);
            }

            /// <summary>Sets column values of a file; a name that is no column of the library is refused.</summary>
            public JObject SetFields(string relative, JObject values)
            {
                if (!File.Exists(Full(relative))) throw Error(404, "itemNotFound", "The resource could not be found.");
                foreach (var value in values.Properties())
                {
                    var column = Column(value.Name);
                    if (column == null) throw Error(400, "invalidRequest", "Field '" + value.Name + "' is not recognized");
                    if ((bool?)column["readOnly"] == true) throw Error(400, "invalidRequest", "Field '" + value.Name + "' is read-only");
                }
                var entry = Items[relative] as JObject ?? new JObject { ["version"] = "1.0" };
                var fields = entry["fields"] as JObject ?? new JObject();
                fields.Merge(values);
                entry["fields"] = fields;
                Items[relative] = entry;
                Save();
                return fields;
            }
        }

        #endregion
    }
}
