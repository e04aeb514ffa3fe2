// Stand-in for the note service: its OAuth 1.0 sign-in (PLAINTEXT), the user store and the note
// store, served on 127.0.0.1 for the SDK stand-in (stubs/EvernoteSDK). Everything is kept in a folder:
// each sub-folder is a notebook (its guid in ".guid"), each note a "<guid>.xml" in its notebook's
// folder, attachments included; the access tokens issued are the lines of ".tokens"
// (token, user id, expiry); a token removed from there is revoked.
//
//   EvernoteServer <port> <folder> [--user <id>:<username>] [--consumer <key>:<secret>]
//
// Prints "ready" once it listens.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Web;
using Evernote.EDAM.Error;
using Evernote.EDAM.Type;
using Thrift.Protocol;

namespace EvernoteServer
{
    internal static class Program
    {
        const string Shard = "s1";
        static string _root;
        static string _url;
        static readonly Dictionary<int, string> Users = new Dictionary<int, string>();
        static readonly Dictionary<string, string> Consumers = new Dictionary<string, string>();

        /// <summary>Temporary tokens: callback, and once the user agreed, the verifier and user id.</summary>
        class Request
        {
            public string Consumer;
            public string Callback;
            public string Verifier;
            public int UserId;
        }

        static readonly Dictionary<string, Request> Requests = new Dictionary<string, Request>();

        static int Main(string[] args)
        {
            if (args.Length < 2)
            {
                Console.Error.WriteLine("usage: EvernoteServer <port> <folder> [--user <id>:<username>] [--consumer <key>:<secret>]");
                return 1;
            }
            _url = "http://127.0.0.1:" + args[0];
            _root = Path.GetFullPath(args[1]);
            Directory.CreateDirectory(_root);
            for (int i = 2; i + 1 < args.Length; i += 2)
            {
                var pair = args[i + 1].Split(new[] { ':' }, 2);
                if (args[i] == "--user")
                    Users[int.Parse(pair[0])] = pair[1];
                else if (args[i] == "--consumer")
                    Consumers[pair[0]] = pair[1];
            }

            var listener = new HttpListener();
            listener.Prefixes.Add(_url + "/");
            listener.Start();
            Console.WriteLine("ready");
            while (true)
            {
                var context = listener.GetContext();
                try
                {
                    Serve(context);
                }
                catch (Exception ex)
                {
                    Reply(context, 500, "text/plain", ex.Message);
                }
            }
        }

        static void Serve(HttpListenerContext context)
        {
            var path = context.Request.Url.AbsolutePath;
            var query = context.Request.QueryString;
            if (path == "/oauth")
                OAuth(context, query);
            else if (path == "/OAuth.action" && context.Request.HttpMethod == "GET")
                Reply(context, 200, "text/html", "<html><body><form method=\"post\"><input type=\"hidden\" name=\"oauth_token\" value=\""
                    + HttpUtility.HtmlAttributeEncode(query["oauth_token"]) + "\"/>Username <input name=\"username\"/><input type=\"submit\" value=\"Authorize\"/></form></body></html>");
            else if (path == "/OAuth.action")
                Authorize(context);
            else if (path == "/edam/user" || path == "/shard/" + Shard + "/notestore")
                Call(context);
            else
                Reply(context, 404, "text/plain", "Not found");
        }

        #region Sign-in

        /// <summary>Step one hands out a temporary token; step two trades it and its verifier for an access token.</summary>
        static void OAuth(HttpListenerContext context, System.Collections.Specialized.NameValueCollection query)
        {
            string key = query["oauth_consumer_key"] ?? "";
            if (!Consumers.TryGetValue(key, out var secret) || query["oauth_signature"] != secret)
            {
                Reply(context, 401, "text/plain", "Invalid consumer key or signature");
                return;
            }
            var token = query["oauth_token"];
            if (token == null)
            {
                var temp = key + "." + Random();
                Requests[temp] = new Request { Consumer = key, Callback = query["oauth_callback"] };
                Reply(context, 200, "text/plain", "oauth_token=" + Uri.EscapeDataString(temp) + "&oauth_token_secret=&oauth_callback_confirmed=true");
                return;
            }
            if (!Requests.TryGetValue(token, out var request) || request.Consumer != key || request.Verifier == null || request.Verifier != query["oauth_verifier"])
            {
                Reply(context, 401, "text/plain", "Invalid temporary token or verifier");
                return;
            }
            Requests.Remove(token);
            long expires = (long) (DateTime.UtcNow.AddYears(1) - new DateTime(1970, 1, 1)).TotalMilliseconds;
            var access = "S=" + Shard + ":U=" + request.UserId.ToString("x") + ":E=" + expires.ToString("x") + ":P=1cd:A=" + key + ":H=" + Random();
            File.AppendAllText(Path.Combine(_root, ".tokens"), access + "\t" + request.UserId + "\t" + expires + "\n");
            Reply(context, 200, "text/plain", "oauth_token=" + Uri.EscapeDataString(access) + "&oauth_token_secret=&edam_shard=" + Shard
                + "&edam_userId=" + request.UserId + "&edam_expires=" + expires
                + "&edam_noteStoreUrl=" + Uri.EscapeDataString(_url + "/shard/" + Shard + "/notestore")
                + "&edam_webApiUrlPrefix=" + Uri.EscapeDataString(_url + "/shard/" + Shard + "/"));
        }

        /// <summary>The login page's answer: a known user name sends the browser back to the callback with a verifier.</summary>
        static void Authorize(HttpListenerContext context)
        {
            string body;
            using (var reader = new StreamReader(context.Request.InputStream))
                body = reader.ReadToEnd();
            var form = HttpUtility.ParseQueryString(body);
            var user = Users.FirstOrDefault(u => u.Value == form["username"]);
            if (!Requests.TryGetValue(form["oauth_token"] ?? "", out var request) || user.Value == null)
            {
                Reply(context, 403, "text/plain", "Access denied");
                return;
            }
            request.UserId = user.Key;
            request.Verifier = Random();
            var callback = request.Callback + (request.Callback.Contains("?") ? "&" : "?") + "oauth_token=" + Uri.EscapeDataString(form["oauth_token"]) + "&oauth_verifier=" + request.Verifier;
            context.Response.Redirect(callback);
            context.Response.Close();
        }

        static string Random()
        {
            var bytes = new byte[8];
            using (var rng = RandomNumberGenerator.Create())
                rng.GetBytes(bytes);
            return BitConverter.ToString(bytes).Replace("-", "").ToLowerInvariant();
        }

        #endregion

        #region User and note store

        static void Call(HttpListenerContext context)
        {
            var call = TMessage.Read(context.Request.InputStream);
            var answer = new TMessage { Method = call.Method };
            try
            {
                int userId = Authenticate((string) call.Args[0]);
                switch (call.Method)
                {
                    case "getUser":
                        answer.Result = new User { Id = userId, Username = Users.TryGetValue(userId, out var name) ? name : null, ShardId = Shard };
                        break;
                    case "listNotebooks":
                        answer.Result = Directory.GetDirectories(_root).Select(GetNotebook).ToList();
                        break;
                    case "createNote":
                        answer.Result = CreateNote((Note) call.Args[1]);
                        break;
                    default:
                        throw new EDAMSystemException { ErrorCode = EDAMErrorCode.UNKNOWN, Message = "Unknown method " + call.Method };
                }
            }
            catch (EDAMUserException ex)
            {
                answer.Fault = "user";
                answer.ErrorCode = ex.ErrorCode;
                answer.Parameter = ex.Parameter;
            }
            catch (EDAMNotFoundException ex)
            {
                answer.Fault = "notfound";
                answer.Parameter = ex.Identifier;
            }
            catch (EDAMSystemException ex)
            {
                answer.Fault = "system";
                answer.ErrorCode = ex.ErrorCode;
                answer.Parameter = ex.Message;
            }
            var bytes = answer.Write();
            context.Response.ContentType = "application/x-thrift";
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }

        /// <summary>The user of a token held in ".tokens" and not expired; any other token is expired or revoked.</summary>
        static int Authenticate(string token)
        {
            if (string.IsNullOrEmpty(token))
                throw new EDAMUserException { ErrorCode = EDAMErrorCode.INVALID_AUTH, Parameter = "authenticationToken" };
            var file = Path.Combine(_root, ".tokens");
            var line = File.Exists(file) ? File.ReadAllLines(file).Select(l => l.Split('\t')).FirstOrDefault(l => l.Length == 3 && l[0] == token) : null;
            long now = (long) (DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalMilliseconds;
            if (line == null || long.Parse(line[2]) <= now)
                throw new EDAMUserException { ErrorCode = EDAMErrorCode.AUTH_EXPIRED, Parameter = "authenticationToken" };
            return int.Parse(line[1]);
        }

        static Notebook GetNotebook(string folder)
        {
            var file = Path.Combine(folder, ".guid");
            if (!File.Exists(file))
                File.WriteAllText(file, Guid.NewGuid().ToString());
            return new Notebook { Guid = File.ReadAllText(file).Trim(), Name = Path.GetFileName(folder) };
        }

        /// <summary>Checks the note as the service does (notebook, title, content, resource hashes) and stores it.</summary>
        static Note CreateNote(Note note)
        {
            var folder = Directory.GetDirectories(_root).FirstOrDefault(d => GetNotebook(d).Guid == note.NotebookGuid);
            if (folder == null)
                throw new EDAMNotFoundException { Identifier = "Note.notebookGuid" };
            if (string.IsNullOrEmpty(note.Title) || note.Title.Length > 255 || note.Title.Trim() != note.Title)
                throw new EDAMUserException { ErrorCode = EDAMErrorCode.BAD_DATA_FORMAT, Parameter = "Note.title" };
            if (string.IsNullOrEmpty(note.Content) || !note.Content.Contains("<en-note"))
                throw new EDAMUserException { ErrorCode = EDAMErrorCode.ENML_VALIDATION, Parameter = "Note.content" };
            using (var md5 = MD5.Create())
            {
                foreach (var resource in note.Resources ?? new List<Resource>())
                {
                    if (resource.Data?.Body == null)
                        throw new EDAMUserException { ErrorCode = EDAMErrorCode.DATA_REQUIRED, Parameter = "Resource.data" };
                    if (resource.Data.BodyHash == null || !md5.ComputeHash(resource.Data.Body).SequenceEqual(resource.Data.BodyHash))
                        throw new EDAMUserException { ErrorCode = EDAMErrorCode.BAD_DATA_FORMAT, Parameter = "Resource.data.bodyHash" };
                }
            }
            note.Guid = Guid.NewGuid().ToString();
            note.Created = (long) (DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalMilliseconds;
            var serializer = new System.Runtime.Serialization.DataContractSerializer(typeof(Note));
            using (var stream = File.Create(Path.Combine(folder, note.Guid + ".xml")))
                serializer.WriteObject(stream, note);
            return note;
        }

        #endregion

        static void Reply(HttpListenerContext context, int status, string type, string text)
        {
            var bytes = Encoding.UTF8.GetBytes(text);
            context.Response.StatusCode = status;
            context.Response.ContentType = type + "; charset=utf-8";
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }
    }
}
