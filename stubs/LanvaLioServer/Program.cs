// Stand-in for the LanvaLio server, which can't be had here: a small HTTP server on 127.0.0.1 that serves the
// sign-in routes under /pulse_auth/ (JWT access tokens, refresh, sign-out) and the REST routes under /database/
// as a plain object store: a POST to a collection creates an object with a new code, a POST to an object updates
// it, a POST to an object's action (commit, rollback, ...) records its state, PUT .../file stores the bytes sent,
// GET answers what is held, DELETE removes it. Errors are answered as {nature, message, details}.
// Usage: LanvaLioServer <port> [--user name:password[:email]]... [--token-lifetime seconds]
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Web;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace LanvaLioServer
{
    public static class Program
    {
        static readonly Dictionary<string, string[]> Users = new Dictionary<string, string[]>();
        static readonly Dictionary<string, string> Codes = new Dictionary<string, string>();
        static readonly Dictionary<string, string> RefreshTokens = new Dictionary<string, string>();
        static readonly HashSet<string> AccessTokens = new HashSet<string>();
        static readonly Dictionary<string, JObject> Objects = new Dictionary<string, JObject>();
        static readonly Dictionary<string, byte[]> Files = new Dictionary<string, byte[]>();
        static readonly string[] Actions = { "commit", "rollback", "cancel", "retry", "desactivate", "reactivate" };
        static int tokenLifetime = 300;
        static int next;

        public static void Main(string[] args)
        {
            for (int i = 1; i < args.Length - 1; i += 2)
            {
                if (args[i] == "--user") { var u = args[i + 1].Split(':'); Users[u[0]] = u; }
                else if (args[i] == "--token-lifetime") tokenLifetime = int.Parse(args[i + 1]);
            }
            var listener = new HttpListener();
            listener.Prefixes.Add($"http://127.0.0.1:{args[0]}/");
            listener.Start();
            Console.WriteLine("listening on " + args[0]);
            while (true)
            {
                var context = listener.GetContext();
                lock (Objects)
                {
                    try { Handle(context); }
                    catch (Exception e) { Error(context.Response, 500, "0", e.Message); }
                }
                context.Response.Close();
            }
        }

        static void Handle(HttpListenerContext context)
        {
            var request = context.Request;
            var response = context.Response;
            string path = request.Url.AbsolutePath.TrimEnd('/');
            byte[] body;
            using (var ms = new MemoryStream()) { request.InputStream.CopyTo(ms); body = ms.ToArray(); }

            if (path.StartsWith("/pulse_auth/"))
            {
                Authenticate(path.Substring("/pulse_auth/".Length), request, body, response);
                return;
            }
            string auth = request.Headers["Authorization"] ?? "";
            if (!auth.StartsWith("Bearer ") || !AccessTokens.Contains(auth.Substring(7)))
            {
                Error(response, 401, "4", "Not signed in");
                return;
            }
            string last = path.Substring(path.LastIndexOf('/') + 1);
            string parent = path.Substring(0, path.LastIndexOf('/'));
            switch (request.HttpMethod)
            {
                case "GET":
                    if (last == "file" && Files.TryGetValue(parent, out var bytes))
                    {
                        response.ContentType = "application/octet-stream";
                        response.OutputStream.Write(bytes, 0, bytes.Length);
                    }
                    else if (Objects.TryGetValue(path, out var found)) Json(response, found);
                    else if (!last.StartsWith("code("))
                    {
                        var criteria = request.QueryString["criteria"] == null ? new JObject() : JObject.Parse(request.QueryString["criteria"]);
                        var list = Children(path).Where(o => Matches(o, criteria)).ToList();
                        if (request.QueryString["format"] == "count") Json(response, new JObject { ["value"] = list.Count });
                        else Json(response, new JArray(list));
                    }
                    else Error(response, 404, "3", "Unknown instance " + last);
                    break;
                case "POST":
                    var data = body.Length == 0 ? new JObject() : JObject.Parse(Encoding.UTF8.GetString(body));
                    if (Actions.Contains(last) && Objects.TryGetValue(parent, out var target))
                    {
                        target["state"] = new JObject { ["value"] = last };
                        response.StatusCode = 204;
                    }
                    else if (last.StartsWith("code("))
                    {
                        if (!Objects.TryGetValue(path, out var existing)) { Error(response, 404, "3", "Unknown instance " + last); return; }
                        existing.Merge(data);
                        response.StatusCode = 204;
                    }
                    else
                    {
                        string owner = parent.Substring(parent.LastIndexOf('/') + 1);
                        if (owner.StartsWith("code(") && parent.Count(c => c == '/') > 2 && !Objects.ContainsKey(parent))
                        {
                            Error(response, 404, "3", "Unknown instance " + owner);
                            return;
                        }
                        // Messages carry their code as {"code": ...}; one the client didn't choose is made here.
                        string code = data["code"]?.Value<string>("code") ?? (++next).ToString();
                        data["code"] = new JObject { ["code"] = code };
                        if (data["state"] == null) data["state"] = new JObject { ["value"] = "Active" };
                        Objects[path + "/code(" + code + ")"] = data;
                        Json(response, new JObject { ["code"] = code });
                    }
                    break;
                case "PUT":
                    if (last != "file" || !Objects.ContainsKey(parent)) { Error(response, 404, "3", "Unknown instance " + parent); return; }
                    Files[parent] = body;
                    Objects[parent]["file"] = new JObject { ["contentType"] = request.ContentType, ["size"] = body.Length };
                    response.StatusCode = 204;
                    break;
                case "DELETE":
                    if (!Objects.Remove(path)) { Error(response, 404, "3", "Unknown instance " + last); return; }
                    foreach (var key in Objects.Keys.Where(k => k.StartsWith(path + "/")).ToList()) Objects.Remove(key);
                    response.StatusCode = 204;
                    break;
            }
        }

        static IEnumerable<JObject> Children(string path)
        {
            return Objects.Where(o => o.Key.StartsWith(path + "/code(") && o.Key.IndexOf('/', path.Length + 1) < 0).Select(o => o.Value);
        }

        // The criteria's state and states (in any case); the other criteria fields are not looked at.
        static bool Matches(JObject item, JObject criteria)
        {
            var states = criteria["states"] is JArray a ? a.Select(s => s.Value<string>("value")).ToList() : new List<string>();
            if (criteria["state"] is JObject s1) states.Add(s1.Value<string>("value"));
            return states.Count == 0 || states.Contains(item["state"]?.Value<string>("value"), StringComparer.OrdinalIgnoreCase);
        }

        static void Authenticate(string route, HttpListenerRequest request, byte[] body, HttpListenerResponse response)
        {
            if (route == "signin" && request.HttpMethod == "GET")
            {
                // The sign-in page: a form the browser posts back to this route.
                var q = request.QueryString;
                string page = "<html><body><form method=\"post\">" +
                    $"<input type=\"hidden\" name=\"Redirect\" value=\"{HttpUtility.HtmlAttributeEncode(q["Redirect"])}\"/>" +
                    $"<input type=\"hidden\" name=\"State\" value=\"{HttpUtility.HtmlAttributeEncode(q["State"])}\"/>" +
                    $"<input type=\"hidden\" name=\"Culture\" value=\"{HttpUtility.HtmlAttributeEncode(q["Culture"])}\"/>" +
                    "<input name=\"username\"/><input name=\"password\" type=\"password\"/><input type=\"submit\"/></form></body></html>";
                Write(response, "text/html", page);
                return;
            }
            if (route == "signin" && request.HttpMethod == "POST")
            {
                var form = HttpUtility.ParseQueryString(Encoding.UTF8.GetString(body));
                if (!CheckUser(form["username"], form["password"])) { Error(response, 401, "4", "Wrong user name or password"); return; }
                string code = Guid.NewGuid().ToString("N");
                Codes[code] = form["username"];
                string redirect = form["Redirect"] + (form["Redirect"].Contains("?") ? "&" : "?") +
                    $"code={code}&state={Uri.EscapeDataString(form["State"] ?? "")}&culture={Uri.EscapeDataString(form["Culture"] ?? "")}";
                response.Redirect(redirect);
                return;
            }
            var json = body.Length == 0 ? new JObject() : JObject.Parse(Encoding.UTF8.GetString(body));
            string user = null;
            switch (route)
            {
                case "signin/user":
                    if (CheckUser(json.Value<string>("userName"), json.Value<string>("password"))) user = json.Value<string>("userName");
                    break;
                case "signin/authorization":
                    string code = json.Value<string>("code");
                    if (code != null && Codes.TryGetValue(code, out user)) Codes.Remove(code);
                    break;
                case "refresh":
                    string refresh = json.Value<string>("refreshToken");
                    if (refresh != null && RefreshTokens.TryGetValue(refresh, out user)) RefreshTokens.Remove(refresh);
                    break;
                case "signout":
                    RefreshTokens.Remove(json.Value<string>("refreshToken") ?? "");
                    response.StatusCode = 204;
                    return;
                default:
                    Error(response, 404, "3", "Unknown route " + route);
                    return;
            }
            if (user == null) { Error(response, 401, "4", "Not accepted"); return; }
            Json(response, Tokens(user));
        }

        static bool CheckUser(string name, string password)
        {
            return name != null && Users.TryGetValue(name, out var u) && u.Length > 1 && u[1] == password;
        }

        static JObject Tokens(string user)
        {
            var u = Users[user];
            long exp = DateTimeOffset.UtcNow.ToUnixTimeSeconds() + tokenLifetime;
            var payload = new JObject { ["preferred_username"] = user, ["email"] = u.Length > 2 ? u[2] : user, ["exp"] = exp, ["jti"] = Guid.NewGuid().ToString("N") };
            string access = Base64Url("{\"alg\":\"none\",\"typ\":\"JWT\"}") + "." + Base64Url(payload.ToString(Formatting.None)) + ".";
            string refresh = Guid.NewGuid().ToString("N");
            AccessTokens.Add(access);
            RefreshTokens[refresh] = user;
            return new JObject
            {
                ["accessToken"] = access, ["expiresIn"] = tokenLifetime,
                ["refreshToken"] = refresh, ["refreshExpiresIn"] = 3600, ["tokenType"] = "Bearer"
            };
        }

        static string Base64Url(string text)
        {
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(text)).TrimEnd('=').Replace('+', '-').Replace('/', '_');
        }

        static void Json(HttpListenerResponse response, JToken value)
        {
            Write(response, "application/json", value.ToString(Formatting.None));
        }

        static void Write(HttpListenerResponse response, string contentType, string text)
        {
            var bytes = Encoding.UTF8.GetBytes(text);
            response.ContentType = contentType + "; charset=utf-8";
            response.OutputStream.Write(bytes, 0, bytes.Length);
        }

        static void Error(HttpListenerResponse response, int status, string nature, string message)
        {
            response.StatusCode = status;
            Json(response, new JObject { ["nature"] = nature, ["message"] = message, ["details"] = "" });
        }
    }
}
