// Stand-in for the TorroVan document-management server: the part of its REST API
// ({server}/api/rest) the TorroVan client library calls in its main jobs, on 127.0.0.1.
// It logs users in (JWT in the TORROVANJWT header), answers the database lookup, creates
// objects with their file (multipart, or JSON naming a large upload), loads them
// (shortinfo/indexcard/info/fullinfo), hands back a version's file and takes tus-style large
// uploads. Everything it answers comes from what it was started with or was sent; errors go
// out as {"nature","message","details"}. Nothing is written to disk. HTTP framing: Http.cs.
//
// Usage: TorroVanServer <port> --database NAME[:LANG,LANG...] ... --user LOGIN:PASSWORD ...
//                              [--token-lifetime SECONDS]
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Collections.Specialized;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace TorroVanServer
{
    /// <summary>
    /// An error answered to the client: HTTP status plus the server error body.
    /// </summary>
    public class ServerError : Exception
    {
        public const int NATURE_UNEXPECTED = 0;
        public const int NATURE_USER = 1;
        public const int NATURE_SYSTEM = 2;
        public const int NATURE_UNKNOWN_INSTANCE = 3;
        public const int NATURE_SECURITY = 4;

        public ServerError(int status, int nature, string message, string details = null) : base(message)
        {
            Status = status;
            Nature = nature;
            Details = details;
        }

        public int Status { get; }
        public int Nature { get; }
        public string Details { get; }
    }

    /// <summary>
    /// A stored document object: the create data as sent, and its one version's file if it had one.
    /// </summary>
    public class StoredObject
    {
        public string Code;
        public JObject CreateData;
        public string User;
        public DateTime Created;
        public string VersionCode;
        public string FileName;
        public string MimeType;
        public byte[] Content;
    }

    /// <summary>
    /// A large upload in progress or done: bytes received so far and the declared length, if any.
    /// </summary>
    public class LargeUpload
    {
        public long? Length;
        public string FileName;
        public string ContentType;
        public MemoryStream Data = new MemoryStream();
        public bool Complete => Length.HasValue && Data.Length == Length.Value;
    }

    public class Server
    {
        private const string RestRoot = "/api/rest";
        private static readonly Encoding Utf8 = new UTF8Encoding(false);

        private readonly Dictionary<string, string[]> databases = new Dictionary<string, string[]>();
        private readonly Dictionary<string, string> users = new Dictionary<string, string>();
        private readonly Dictionary<string, Dictionary<string, StoredObject>> objects = new Dictionary<string, Dictionary<string, StoredObject>>();
        private readonly Dictionary<string, LargeUpload> uploads = new Dictionary<string, LargeUpload>();
        private readonly byte[] signingKey = new byte[32];
        private readonly object sync = new object();
        private long tokenLifetime = 3600;
        private int nextId = 1;

        public static int Main(string[] args)
        {
            var server = new Server();
            int port;
            if (args.Length == 0 || !int.TryParse(args[0], out port) || !server.ReadOptions(args.Skip(1).ToArray()))
            {
                Console.Error.WriteLine("Usage: TorroVanServer <port> --database NAME[:LANG,LANG...] ... --user LOGIN:PASSWORD ... [--token-lifetime SECONDS]");
                return 2;
            }
            var listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Console.WriteLine("TorroVan stand-in listening on http://127.0.0.1:" + port + "/");
            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                new System.Threading.Thread(() => server.Serve(client, port)) { IsBackground = true }.Start();
            }
            return 0;
        }

        private bool ReadOptions(string[] options)
        {
            for (int i = 0; i + 1 < options.Length; i += 2)
            {
                string value = options[i + 1];
                switch (options[i])
                {
                    case "--database":
                        int colon = value.IndexOf(':');
                        string name = colon < 0 ? value : value.Substring(0, colon);
                        databases[name] = colon < 0 ? new[] { "EN" } : value.Substring(colon + 1).Split(',');
                        objects[name] = new Dictionary<string, StoredObject>();
                        break;
                    case "--user":
                        int sep = value.IndexOf(':');
                        if (sep <= 0) return false;
                        users[value.Substring(0, sep)] = value.Substring(sep + 1);
                        break;
                    case "--token-lifetime":
                        tokenLifetime = long.Parse(value, CultureInfo.InvariantCulture);
                        break;
                    default:
                        return false;
                }
            }
            using (var rng = RandomNumberGenerator.Create())
            {
                rng.GetBytes(signingKey);
            }
            return options.Length % 2 == 0 && databases.Count > 0 && users.Count > 0;
        }

        /// <summary>
        /// Answers the requests of one connection until the client closes it. The server never closes
        /// first: a client still finishing its request write would see its socket closed under it.
        /// </summary>
        public void Serve(TcpClient client, int port)
        {
            using (client)
            using (NetworkStream stream = client.GetStream())
            {
                while (true)
                {
                    HttpRequest request;
                    try
                    {
                        request = HttpRequest.Read(stream, port);
                    }
                    catch (IOException)
                    {
                        return;
                    }
                    if (request == null)
                    {
                        return;
                    }
                    var response = new HttpResponse();
                    Handle(request, response);
                    response.WriteTo(stream);
                }
            }
        }

        public void Handle(HttpRequest request, HttpResponse response)
        {
            try
            {
                Route(request, response);
            }
            catch (Exception e)
            {
                ServerError error = e as ServerError ?? new ServerError(500, ServerError.NATURE_UNEXPECTED, "Unexpected server error", e.ToString());
                var body = new JObject { ["nature"] = error.Nature, ["message"] = error.Message, ["details"] = error.Details ?? "" };
                WriteJson(response, error.Status, body);
            }
        }

        private void Route(HttpRequest request, HttpResponse response)
        {
            string path = request.Url.AbsolutePath;
            if (!path.StartsWith(RestRoot, StringComparison.Ordinal))
            {
                throw UnknownRoute(request);
            }
            path = path.Substring(RestRoot.Length);
            string method = request.HttpMethod;
            Match m;

            if (method == "POST" && path == "/server/loginwithfullcredentials")
            {
                LoginWithFullCredentials(ReadJson(request), response);
                return;
            }

            JObject session = Authenticate(request);

            if (method == "POST" && path == "/largeupload")
            {
                CreateLargeUpload(request, response);
            }
            else if (method == "PATCH" && (m = Regex.Match(path, @"^/largeupload/([A-Za-z0-9]+)$")).Success)
            {
                AppendLargeUpload(m.Groups[1].Value, request, response);
            }
            else if ((m = Regex.Match(path, @"^/database/code\(([A-Za-z0-9_]*)\)(/.*)?$")).Success)
            {
                string database = DecodePathParameter(m.Groups[1].Value);
                if (!databases.ContainsKey(database))
                {
                    throw new ServerError(404, ServerError.NATURE_UNKNOWN_INSTANCE, "Unknown database '" + database + "'");
                }
                if ((string)session["db"] != database)
                {
                    throw new ServerError(403, ServerError.NATURE_SECURITY, "The session is not logged in to database '" + database + "'");
                }
                RouteDatabase(database, m.Groups[2].Value, session, request, response);
            }
            else
            {
                throw UnknownRoute(request);
            }
        }

        private void RouteDatabase(string database, string rest, JObject session, HttpRequest request, HttpResponse response)
        {
            string method = request.HttpMethod;
            Match m;
            if (method == "GET" && rest == "")
            {
                var languages = new JArray(databases[database].Select(l => new JObject { ["language"] = l }));
                WriteJson(response, 200, new JObject { ["code"] = Code(database), ["languages"] = languages });
            }
            else if (method == "POST" && rest == "/dcobject")
            {
                string code = CreateObject(database, (string)session["sub"], request);
                WriteJson(response, 200, Code(code));
            }
            else if (method == "GET" && (m = Regex.Match(rest, @"^/dcobject/code\(([A-Za-z0-9_]*)\)$")).Success)
            {
                StoredObject o = FindObject(database, DecodePathParameter(m.Groups[1].Value));
                WriteJson(response, 200, ObjectInfo(o, request.QueryString["format"]));
            }
            else if (method == "GET" && (m = Regex.Match(rest, @"^/dcobject/code\(([A-Za-z0-9_]*)\)/version/code\(([A-Za-z0-9_]*)\)/file$")).Success)
            {
                StoredObject o = FindObject(database, DecodePathParameter(m.Groups[1].Value));
                string version = DecodePathParameter(m.Groups[2].Value);
                if (o.Content == null || version != o.VersionCode)
                {
                    throw new ServerError(404, ServerError.NATURE_UNKNOWN_INSTANCE, "Unknown version '" + version + "' of object '" + o.Code + "'");
                }
                response.StatusCode = 200;
                response.ContentType = o.MimeType;
                response.AddHeader("Content-Disposition", "attachment; filename=\"" + o.FileName + "\"");
                response.OutputStream.Write(o.Content, 0, o.Content.Length);
            }
            else
            {
                throw UnknownRoute(request);
            }
        }

        private static ServerError UnknownRoute(HttpRequest request)
        {
            return new ServerError(404, ServerError.NATURE_SYSTEM, "Unknown route", request.HttpMethod + " " + request.Url.AbsolutePath);
        }

        #region Sessions

        private void LoginWithFullCredentials(JObject login, HttpResponse response)
        {
            string user = (string)login.SelectToken("user.code");
            string database = (string)login.SelectToken("database.code");
            string password;
            if (user == null || !users.TryGetValue(user, out password) || password != (string)login["password"])
            {
                throw new ServerError(401, ServerError.NATURE_SECURITY, "Invalid user name or password");
            }
            if (database == null || !databases.ContainsKey(database))
            {
                throw new ServerError(404, ServerError.NATURE_UNKNOWN_INSTANCE, "Unknown database '" + database + "'");
            }
            long exp = DateTimeOffset.UtcNow.ToUnixTimeSeconds() + tokenLifetime;
            var payload = new JObject { ["sub"] = user, ["db"] = database, ["lang"] = (string)login["language"], ["exp"] = exp };
            response.AddHeader("TORROVANJWT", CreateJwt(payload));
            response.StatusCode = 204;
        }

        private string CreateJwt(JObject payload)
        {
            string unsigned = Base64Url(Utf8.GetBytes("{\"alg\":\"HS256\",\"typ\":\"JWT\"}")) + "." + Base64Url(Utf8.GetBytes(payload.ToString(Formatting.None)));
            using (var hmac = new HMACSHA256(signingKey))
            {
                return unsigned + "." + Base64Url(hmac.ComputeHash(Utf8.GetBytes(unsigned)));
            }
        }

        /// <summary>
        /// Checks the bearer token (signature and expiry) and returns its payload.
        /// </summary>
        private JObject Authenticate(HttpRequest request)
        {
            string header = request.Headers["Authorization"];
            if (header == null || !header.StartsWith("Bearer ", StringComparison.Ordinal))
            {
                throw new ServerError(401, ServerError.NATURE_SECURITY, "Not logged in");
            }
            string[] parts = header.Substring(7).Split('.');
            if (parts.Length == 3)
            {
                using (var hmac = new HMACSHA256(signingKey))
                {
                    string expected = Base64Url(hmac.ComputeHash(Utf8.GetBytes(parts[0] + "." + parts[1])));
                    if (expected == parts[2])
                    {
                        JObject payload = JObject.Parse(Utf8.GetString(FromBase64Url(parts[1])));
                        if ((long)payload["exp"] > DateTimeOffset.UtcNow.ToUnixTimeSeconds())
                        {
                            return payload;
                        }
                        throw new ServerError(401, ServerError.NATURE_SECURITY, "Session expired");
                    }
                }
            }
            throw new ServerError(401, ServerError.NATURE_SECURITY, "Invalid token");
        }

        private static string Base64Url(byte[] bytes)
        {
            return Convert.ToBase64String(bytes).TrimEnd('=').Replace('+', '-').Replace('/', '_');
        }

        private static byte[] FromBase64Url(string text)
        {
            string s = text.Replace('-', '+').Replace('_', '/');
            return Convert.FromBase64String(s + new string('=', (4 - s.Length % 4) % 4));
        }

        #endregion

        #region Objects

        /// <summary>
        /// The create data comes either as a multipart body (part "message" holds the JSON, in which
        /// each file is named by its part, "file1"...), or as plain JSON in which each file is named
        /// by the id of a completed large upload.
        /// </summary>
        private string CreateObject(string database, string user, HttpRequest request)
        {
            JObject data;
            Func<string, LargeUpload> resolveFile;
            string contentType = request.ContentType ?? "";
            if (contentType.StartsWith("multipart/form-data", StringComparison.OrdinalIgnoreCase))
            {
                Dictionary<string, MultipartPart> parts = ReadMultipart(request);
                MultipartPart message;
                if (!parts.TryGetValue("message", out message))
                {
                    throw new ServerError(400, ServerError.NATURE_USER, "Missing part 'message'");
                }
                data = ParseObject(Utf8.GetString(message.Content));
                resolveFile = name =>
                {
                    MultipartPart part;
                    if (!parts.TryGetValue(name, out part))
                    {
                        throw new ServerError(400, ServerError.NATURE_USER, "Missing part '" + name + "'");
                    }
                    var file = new LargeUpload { FileName = part.FileName, ContentType = part.ContentType, Length = part.Content.Length };
                    file.Data.Write(part.Content, 0, part.Content.Length);
                    return file;
                };
            }
            else
            {
                data = ReadJson(request);
                resolveFile = id =>
                {
                    LargeUpload upload;
                    lock (sync)
                    {
                        if (!uploads.TryGetValue(id, out upload) || !upload.Complete)
                        {
                            throw new ServerError(400, ServerError.NATURE_USER, "No completed large upload '" + id + "'");
                        }
                        uploads.Remove(id);
                    }
                    return upload;
                };
            }

            var stored = new StoredObject { CreateData = data, User = user, Created = DateTime.UtcNow };
            JObject binary = data.SelectToken("binaryContent.data") as JObject;
            string fileRef = (string)binary?["dataAsRawBinary"];
            if (fileRef != null)
            {
                LargeUpload file = resolveFile(fileRef);
                stored.Content = file.Data.ToArray();
                stored.FileName = (string)binary.SelectToken("baseInfo.originalFileName") ?? file.FileName ?? "file";
                stored.MimeType = (string)binary.SelectToken("baseInfo.mimeType") ?? file.ContentType ?? "application/octet-stream";
            }
            lock (sync)
            {
                int id = nextId++;
                stored.Code = "DCO" + id.ToString("D6", CultureInfo.InvariantCulture);
                if (stored.Content != null)
                {
                    stored.VersionCode = "VER" + id.ToString("D6", CultureInfo.InvariantCulture);
                }
                objects[database][stored.Code] = stored;
            }
            return stored.Code;
        }

        private StoredObject FindObject(string database, string code)
        {
            lock (sync)
            {
                StoredObject o;
                if (!objects[database].TryGetValue(code, out o))
                {
                    throw new ServerError(404, ServerError.NATURE_UNKNOWN_INSTANCE, "Unknown object '" + code + "'");
                }
                return o;
            }
        }

        /// <summary>
        /// shortinfo: identity, dates and properties; indexcard adds the index card; info and
        /// fullinfo add the root version with its file's description.
        /// </summary>
        private static JObject ObjectInfo(StoredObject o, string format)
        {
            if (format != "shortinfo" && format != "indexcard" && format != "info" && format != "fullinfo")
            {
                throw new ServerError(400, ServerError.NATURE_USER, "Unknown format '" + format + "'");
            }
            string date = o.Created.ToString("yyyy-MM-dd'T'HH:mm:ss'Z'", CultureInfo.InvariantCulture);
            var info = new JObject
            {
                ["code"] = Code(o.Code),
                ["revisionNumber"] = 1,
                ["creationUser"] = Code(o.User),
                ["createDate"] = date,
                ["lastUpdateUser"] = Code(o.User),
                ["lastUpdateDate"] = date,
                ["locked"] = false
            };
            if (o.CreateData["properties"] != null)
            {
                info["properties"] = o.CreateData["properties"].DeepClone();
            }
            if (format != "shortinfo" && o.CreateData["indexCard"] != null)
            {
                info["indexCard"] = o.CreateData["indexCard"].DeepClone();
            }
            if ((format == "info" || format == "fullinfo") && o.VersionCode != null)
            {
                var version = new JObject
                {
                    ["code"] = Code(o.VersionCode),
                    ["versionNumber"] = "1",
                    ["creationDate"] = date,
                    ["creator"] = Code(o.User),
                    ["binaryInfo"] = new JObject
                    {
                        ["code"] = Code(o.VersionCode),
                        ["baseInfo"] = new JObject { ["originalFileName"] = o.FileName, ["mimeType"] = o.MimeType, ["fileSize"] = o.Content.Length }
                    }
                };
                foreach (string key in new[] { "versionType", "vo", "workInProgress" })
                {
                    JToken sent = o.CreateData.SelectToken("binaryContent." + key);
                    if (sent != null)
                    {
                        version[key] = sent.DeepClone();
                    }
                }
                info["rootVersion"] = version;
            }
            return info;
        }

        private static JObject Code(string code)
        {
            return new JObject { ["code"] = code };
        }

        #endregion

        #region Large upload (tus-style)

        private void CreateLargeUpload(HttpRequest request, HttpResponse response)
        {
            var upload = new LargeUpload();
            string length = request.Headers["Upload-Length"];
            if (length != null)
            {
                upload.Length = long.Parse(length, CultureInfo.InvariantCulture);
            }
            else if (request.Headers["Upload-Defer-Length"] != "1")
            {
                throw new ServerError(400, ServerError.NATURE_USER, "Upload-Length or Upload-Defer-Length: 1 is required");
            }
            string metadata = request.Headers["Upload-Metadata"];
            if (metadata != null)
            {
                foreach (string pair in metadata.Split(','))
                {
                    string[] kv = pair.Trim().Split(' ');
                    string value = kv.Length > 1 ? Utf8.GetString(Convert.FromBase64String(kv[1])) : null;
                    if (kv[0] == "OriginalFileName") upload.FileName = value;
                    if (kv[0] == "ContentType") upload.ContentType = value;
                }
            }
            string id;
            lock (sync)
            {
                id = "UPL" + (nextId++).ToString("D6", CultureInfo.InvariantCulture);
                uploads[id] = upload;
            }
            response.AddHeader("Location", RestRoot + "/largeupload/" + id);
            response.StatusCode = 201;
        }

        private void AppendLargeUpload(string id, HttpRequest request, HttpResponse response)
        {
            LargeUpload upload;
            lock (sync)
            {
                if (!uploads.TryGetValue(id, out upload))
                {
                    throw new ServerError(404, ServerError.NATURE_UNKNOWN_INSTANCE, "Unknown large upload '" + id + "'");
                }
            }
            lock (upload)
            {
                long offset = long.Parse(request.Headers["Upload-Offset"] ?? "-1", CultureInfo.InvariantCulture);
                if (offset != upload.Data.Length)
                {
                    throw new ServerError(409, ServerError.NATURE_USER, "Upload-Offset " + offset + " does not match the " + upload.Data.Length + " bytes received");
                }
                request.InputStream.CopyTo(upload.Data);
                string length = request.Headers["Upload-Length"];
                if (length != null)
                {
                    upload.Length = long.Parse(length, CultureInfo.InvariantCulture);
                }
                if (upload.Length.HasValue && upload.Data.Length > upload.Length.Value)
                {
                    throw new ServerError(400, ServerError.NATURE_USER, "More bytes received than the declared Upload-Length");
                }
                response.AddHeader("Upload-Offset", upload.Data.Length.ToString(CultureInfo.InvariantCulture));
                response.StatusCode = 204;
            }
        }

        #endregion

        #region Request reading

        public class MultipartPart
        {
            public string Name;
            public string FileName;
            public string ContentType;
            public byte[] Content;
        }

        private static JObject ReadJson(HttpRequest request)
        {
            using (var reader = new StreamReader(request.InputStream, Utf8))
            {
                return ParseObject(reader.ReadToEnd());
            }
        }

        private static JObject ParseObject(string json)
        {
            try
            {
                return JObject.Parse(json);
            }
            catch (JsonException e)
            {
                throw new ServerError(400, ServerError.NATURE_USER, "The request body is not a JSON object", e.Message);
            }
        }

        /// <summary>
        /// Splits a multipart/form-data body on its boundary; each part's headers give its name,
        /// file name and content type.
        /// </summary>
        private static Dictionary<string, MultipartPart> ReadMultipart(HttpRequest request)
        {
            Match b = Regex.Match(request.ContentType, "boundary=\"?([^\";]+)\"?");
            if (!b.Success)
            {
                throw new ServerError(400, ServerError.NATURE_USER, "Multipart request without boundary");
            }
            byte[] body;
            using (var ms = new MemoryStream())
            {
                request.InputStream.CopyTo(ms);
                body = ms.ToArray();
            }
            byte[] delimiter = Encoding.ASCII.GetBytes("--" + b.Groups[1].Value);
            var result = new Dictionary<string, MultipartPart>();
            int start = IndexOf(body, delimiter, 0);
            while (start >= 0)
            {
                int partStart = start + delimiter.Length;
                if (partStart + 2 <= body.Length && body[partStart] == '-' && body[partStart + 1] == '-')
                {
                    break;
                }
                int next = IndexOf(body, delimiter, partStart);
                if (next < 0)
                {
                    throw new ServerError(400, ServerError.NATURE_USER, "Multipart body not closed");
                }
                partStart += 2; // CRLF after the delimiter
                int headersEnd = IndexOf(body, Encoding.ASCII.GetBytes("\r\n\r\n"), partStart);
                string headers = Utf8.GetString(body, partStart, headersEnd - partStart);
                int contentStart = headersEnd + 4;
                int contentEnd = next - 2; // CRLF before the next delimiter
                var part = new MultipartPart
                {
                    Name = Regex.Match(headers, "name=\"([^\"]*)\"").Groups[1].Value,
                    FileName = Regex.Match(headers, "filename=\"([^\"]*)\"").Success ? Regex.Match(headers, "filename=\"([^\"]*)\"").Groups[1].Value : null,
                    ContentType = Regex.Match(headers, @"Content-Type:\s*([^\r\n]+)", RegexOptions.IgnoreCase).Success ? Regex.Match(headers, @"Content-Type:\s*([^\r\n]+)", RegexOptions.IgnoreCase).Groups[1].Value.Trim() : null,
                    Content = new byte[Math.Max(0, contentEnd - contentStart)]
                };
                Buffer.BlockCopy(body, contentStart, part.Content, 0, part.Content.Length);
                result[part.Name] = part;
                start = next;
            }
            return result;
        }

        private static int IndexOf(byte[] haystack, byte[] needle, int from)
        {
            for (int i = from; i <= haystack.Length - needle.Length; i++)
            {
                int j = 0;
                while (j < needle.Length && haystack[i + j] == needle[j]) j++;
                if (j == needle.Length) return i;
            }
            return -1;
        }

        /// <summary>
        /// Path parameters inside code(...): letters and digits stand as they are, "__" is "_",
        /// "_XX" is the byte XX; the bytes are UTF-8.
        /// </summary>
        public static string DecodePathParameter(string encoded)
        {
            var bytes = new List<byte>();
            for (int i = 0; i < encoded.Length; i++)
            {
                if (encoded[i] != '_')
                {
                    bytes.Add((byte)encoded[i]);
                }
                else if (i + 1 < encoded.Length && encoded[i + 1] == '_')
                {
                    bytes.Add((byte)'_');
                    i++;
                }
                else if (i + 2 < encoded.Length)
                {
                    bytes.Add(byte.Parse(encoded.Substring(i + 1, 2), NumberStyles.HexNumber, CultureInfo.InvariantCulture));
                    i += 2;
                }
                else
                {
                    throw new ServerError(400, ServerError.NATURE_USER, "Malformed path parameter '" + encoded + "'");
                }
            }
            return Utf8.GetString(bytes.ToArray());
        }

        private static void WriteJson(HttpResponse response, int status, JToken body)
        {
            byte[] bytes = Utf8.GetBytes(body.ToString(Formatting.None));
            response.StatusCode = status;
            response.ContentType = "application/json; charset=utf-8";
            response.OutputStream.Write(bytes, 0, bytes.Length);
        }

        #endregion
    }
}
