// Stand-in for a CMIS 1.0 repository server, which can't be had here: a small HTTP server on 127.0.0.1 that
// answers the SOAP web-service binding (services under /<base>/RepositoryService, NavigationService,
// ObjectService, VersioningService, DiscoveryService) for the operations a client calls: repositories, type
// children/descendants/definition, children, parents, object and object by path, properties, content stream,
// create folder/document, delete, check-out/check-in/cancel and a simple query. Each subfolder of the store
// folder is a repository; every object is a file <id>.xml there (its properties), its content <id>.bin.
// Requests must carry a WS-Security username token of a known user; replies carry a WS-Security timestamp.
// Usage: CMISServer <port> <store folder> [--user name:password]... [--repository id]...
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;
using System.Xml.Linq;

namespace CMISServer
{
    public static class Program
    {
        static readonly XNamespace Soap = "http://schemas.xmlsoap.org/soap/envelope/";
        static readonly XNamespace Wsse = "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-secext-1.0.xsd";
        static readonly XNamespace Wsu = "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-utility-1.0.xsd";
        static readonly XNamespace M = "http://docs.oasis-open.org/ns/cmis/messaging/200908/";
        static readonly XNamespace C = "http://docs.oasis-open.org/ns/cmis/core/200908/";

        static readonly Dictionary<string, string> Users = new Dictionary<string, string>();
        static string store;
        static XElement types;

        public static void Main(string[] args)
        {
            store = args[1];
            Directory.CreateDirectory(store);
            for (int i = 2; i < args.Length - 1; i += 2)
            {
                if (args[i] == "--user") { var u = args[i + 1].Split(new[] { ':' }, 2); Users[u[0]] = u[1]; }
                else if (args[i] == "--repository") Directory.CreateDirectory(Path.Combine(store, args[i + 1]));
            }
            var typesFile = Path.Combine(store, "types.xml");
            types = XElement.Load(File.Exists(typesFile) ? typesFile : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "types.xml"));
            foreach (var repository in Directory.GetDirectories(store))
                if (!File.Exists(Path.Combine(repository, "root.xml")))
                    Save(repository, NewObject("root", "cmis:folder", "cmis:folder", "", null));

            var listener = new HttpListener();
            listener.Prefixes.Add($"http://127.0.0.1:{args[0]}/");
            listener.Start();
            Console.WriteLine("listening on " + args[0]);
            while (true)
            {
                var context = listener.GetContext();
                var mtom = (context.Request.ContentType ?? "").StartsWith("multipart/related", StringComparison.OrdinalIgnoreCase);
                XElement reply;
                try { reply = Handle(mtom ? ReadMtom(context.Request) : XDocument.Load(context.Request.InputStream).Root); }
                catch (CmisException e) { reply = Fault(e.Type, e.Code, e.Message); }
                catch (Exception e) { reply = Fault("runtime", 500, e.Message); }
                var fault = reply.Element(Soap + "Body").Element(Soap + "Fault") != null;
                var bytes = Encoding.UTF8.GetBytes(reply.ToString(SaveOptions.DisableFormatting));
                context.Response.StatusCode = fault ? 500 : 200;
                context.Response.ContentType = "text/xml; charset=utf-8";
                if (mtom)
                {
                    // An MTOM request is answered in MTOM: the envelope as the one (root) part.
                    var boundary = Guid.NewGuid().ToString("N");
                    context.Response.ContentType = $"multipart/related; type=\"application/xop+xml\"; boundary=\"{boundary}\"; start=\"<root>\"; start-info=\"text/xml\"";
                    bytes = Encoding.UTF8.GetBytes($"--{boundary}\r\nContent-ID: <root>\r\nContent-Transfer-Encoding: 8bit\r\nContent-Type: application/xop+xml;charset=utf-8;type=\"text/xml\"\r\n\r\n")
                        .Concat(bytes).Concat(Encoding.UTF8.GetBytes($"\r\n--{boundary}--\r\n")).ToArray();
                }
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                context.Response.Close();
            }
        }

        // An MTOM (XOP) request: MIME parts split at the boundary; the root part is the envelope, whose
        // xop:Include elements are replaced by the base64 text of the parts they name.
        static XElement ReadMtom(HttpListenerRequest request)
        {
            byte[] body;
            using (var ms = new MemoryStream()) { request.InputStream.CopyTo(ms); body = ms.ToArray(); }
            var text = Encoding.GetEncoding("ISO-8859-1").GetString(body);
            var boundary = Regex.Match(request.ContentType + " " + text.Substring(0, Math.Min(text.Length, 1024)), "boundary=\"?([^\";\r\n]+)").Groups[1].Value;
            var parts = new List<KeyValuePair<string, string>>();
            foreach (var part in text.Split(new[] { "--" + boundary }, StringSplitOptions.None).Skip(1))
            {
                var split = part.IndexOf("\r\n\r\n", StringComparison.Ordinal);
                if (split < 0) continue;
                var id = Regex.Match(part.Substring(0, split), "Content-ID:\\s*<([^>]*)>", RegexOptions.IgnoreCase).Groups[1].Value;
                var content = part.Substring(split + 4);
                parts.Add(new KeyValuePair<string, string>(id, content.EndsWith("\r\n") ? content.Substring(0, content.Length - 2) : content));
            }
            var root = XElement.Parse(Encoding.UTF8.GetString(Encoding.GetEncoding("ISO-8859-1").GetBytes(parts[0].Value)));
            XNamespace xop = "http://www.w3.org/2004/08/xop/include";
            foreach (var include in root.Descendants(xop + "Include").ToList())
            {
                var cid = Uri.UnescapeDataString(((string)include.Attribute("href") ?? "").Replace("cid:", ""));
                var data = parts.First(p => p.Key == cid).Value;
                include.ReplaceWith(new XText(Convert.ToBase64String(Encoding.GetEncoding("ISO-8859-1").GetBytes(data))));
            }
            return root;
        }

        class CmisException : Exception
        {
            public readonly string Type;
            public readonly int Code;
            public CmisException(string type, int code, string message) : base(message) { Type = type; Code = code; }
        }

        static CmisException NotFound(string what) => new CmisException("objectNotFound", 404, what + " not found");
        static CmisException Constraint(string message) => new CmisException("constraint", 409, message);

        static XElement Envelope(XElement header, XElement body) =>
            new XElement(Soap + "Envelope", new XAttribute(XNamespace.Xmlns + "s", Soap), new XElement(Soap + "Header", header), new XElement(Soap + "Body", body));

        // CMIS faults carry their type, code and message in the detail; a refused sign-in is a plain Server fault.
        static XElement Fault(string type, int code, string message) =>
            Envelope(null, new XElement(Soap + "Fault", new XElement("faultcode", "s:Server"), new XElement("faultstring", message),
                type == null ? null : new XElement("detail", new XElement(M + "cmisFault", new XElement(M + "type", type), new XElement(M + "code", code), new XElement(M + "message", message)))));

        static XElement Handle(XElement envelope)
        {
            var security = envelope.Element(Soap + "Header")?.Element(Wsse + "Security");
            var token = security?.Element(Wsse + "UsernameToken");
            var user = (string)token?.Element(Wsse + "Username");
            if (user == null || !Users.TryGetValue(user, out var password) || password != (string)token.Element(Wsse + "Password"))
                return Fault(null, 0, "The security token could not be authenticated or authorized");

            var request = envelope.Element(Soap + "Body").Elements().First();
            var operation = request.Name.LocalName;
            Console.WriteLine(user + ": " + operation);
            var response = new XElement(M + (operation + "Response"));
            foreach (var element in Answer(operation, request))
                response.Add(element);
            var now = DateTime.UtcNow;
            var timestamp = new XElement(Wsse + "Security", new XAttribute(XNamespace.Xmlns + "wsse", Wsse),
                new XElement(Wsu + "Timestamp", new XAttribute(XNamespace.Xmlns + "wsu", Wsu),
                    new XElement(Wsu + "Created", XmlConvert.ToString(now, "yyyy-MM-ddTHH:mm:ss.fffZ")),
                    new XElement(Wsu + "Expires", XmlConvert.ToString(now.AddMinutes(5), "yyyy-MM-ddTHH:mm:ss.fffZ"))));
            return Envelope(timestamp, response);
        }

        static string Arg(XElement request, string name) => (string)request.Elements().FirstOrDefault(e => e.Name.LocalName == name && !e.IsEmpty);
        static XElement ArgElement(XElement request, string name) => request.Elements().FirstOrDefault(e => e.Name.LocalName == name);
        static bool Flag(XElement request, string name) => Arg(request, name) == "true";
        static int Number(XElement request, string name, int value) => int.TryParse(Arg(request, name), out var n) ? n : value;

        static IEnumerable<XElement> Answer(string operation, XElement request)
        {
            if (operation == "getRepositories")
                return Directory.GetDirectories(store).Select(d => new XElement(M + "repositories",
                    new XElement(M + "repositoryId", Path.GetFileName(d)), new XElement(M + "repositoryName", Path.GetFileName(d))));

            var repository = Path.Combine(store, Arg(request, "repositoryId") ?? "");
            if (!Directory.Exists(repository) || Path.GetFileName(repository) == "")
                throw new CmisException("invalidArgument", 400, "Unknown repository");
            var extension = new XElement(M + "extension");
            switch (operation)
            {
                case "getRepositoryInfo":
                    return new[] { new XElement(M + "repositoryInfo", new XElement(C + "rootFolderId", "root"),
                        new XElement(C + "capabilities", new XElement(C + "capabilityGetDescendants", "true"))) };
                case "getTypeChildren":
                {
                    var skip = Number(request, "skipCount", 0);
                    var max = Number(request, "maxItems", 100);
                    var children = Children(Arg(request, "typeId")).ToList();
                    return new[] { new XElement(M + "types",
                        children.Skip(skip).Take(max).Select(t => TypeDefinition(M + "types", t, Flag(request, "includePropertyDefinitions"))),
                        new XElement(M + "hasMoreItems", skip + max < children.Count ? "true" : "false")) };
                }
                case "getTypeDescendants":
                    return Descendants(Arg(request, "typeId"), Number(request, "depth", -1), Flag(request, "includePropertyDefinitions"));
                case "getTypeDefinition":
                    return new[] { TypeDefinition(M + "type", Type(Arg(request, "typeId")), true) };
                case "getChildren":
                {
                    var folder = Load(repository, Arg(request, "folderId"));
                    var children = Directory.GetFiles(repository, "*.xml").Select(XElement.Load)
                        .Where(o => (string)o.Attribute("parent") == Id(folder)).OrderBy(o => Value(o, "cmis:name")).ToList();
                    return new[] { new XElement(M + "objects", children.Skip(Number(request, "skipCount", 0)).Take(Number(request, "maxItems", 100))
                        .Select(o => new XElement(M + "objects", Object(M + "object", o, false)))) };
                }
                case "getObjectParents":
                {
                    var item = Load(repository, Arg(request, "objectId"));
                    var parent = Load(repository, (string)item.Attribute("parent"));
                    return new[] { new XElement(M + "parents", Object(M + "object", parent, false), new XElement(M + "relativePathSegment", Value(item, "cmis:name"))) };
                }
                case "getObject":
                    return new[] { Object(M + "object", Load(repository, Arg(request, "objectId")), Flag(request, "includeAllowableActions")) };
                case "getObjectByPath":
                    return new[] { Object(M + "object", ByPath(repository, Arg(request, "path")), Flag(request, "includeAllowableActions")) };
                case "getProperties":
                    return new[] { Properties(M + "properties", Load(repository, Arg(request, "objectId"))) };
                case "getContentStream":
                {
                    var item = Load(repository, Arg(request, "objectId"));
                    var content = Path.Combine(repository, Id(item) + ".bin");
                    if (!File.Exists(content))
                        throw new CmisException("constraint", 409, "The object has no content");
                    var data = File.ReadAllBytes(content);
                    var offset = Math.Min(Number(request, "offset", 0), data.Length);
                    var length = Math.Min(Number(request, "length", data.Length - offset), data.Length - offset);
                    return new[] { new XElement(M + "contentStream", new XElement(M + "length", length), new XElement(M + "mimeType", Value(item, "cmis:contentStreamMimeType")),
                        new XElement(M + "filename", Value(item, "cmis:contentStreamFileName")), new XElement(M + "stream", Convert.ToBase64String(data, offset, length))) };
                }
                case "createFolder":
                    return new[] { new XElement(M + "objectId", Create(repository, request, "cmis:folder")), extension };
                case "createDocument":
                    return new[] { new XElement(M + "objectId", Create(repository, request, "cmis:document")), extension };
                case "deleteObject":
                {
                    var item = Load(repository, Arg(request, "objectId"));
                    if (Directory.GetFiles(repository, "*.xml").Select(XElement.Load).Any(o => (string)o.Attribute("parent") == Id(item)))
                        throw Constraint("The folder is not empty");
                    if (Id(item) == "root")
                        throw Constraint("The root folder can't be deleted");
                    var series = Value(item, "cmis:versionSeriesId");
                    var doomed = series != null && Flag(request, "allVersions")
                        ? Directory.GetFiles(repository, "*.xml").Select(XElement.Load).Where(o => Value(o, "cmis:versionSeriesId") == series).ToList()
                        : new List<XElement> { item };
                    foreach (var o in doomed)
                    {
                        File.Delete(Path.Combine(repository, Id(o) + ".xml"));
                        File.Delete(Path.Combine(repository, Id(o) + ".bin"));
                    }
                    return new[] { extension };
                }
                case "checkOut":
                {
                    var item = Load(repository, Arg(request, "objectId"));
                    if (!CanCheckOut(item))
                        throw new CmisException("versioning", 409, "The document can't be checked out");
                    var pwc = new XElement(item);
                    var id = NewId();
                    pwc.SetAttributeValue("id", id);
                    pwc.SetAttributeValue("pwc", "true");
                    pwc.SetAttributeValue("parent", null);
                    Set(pwc, "cmis:objectId", "id", id);
                    Set(pwc, "cmis:isLatestVersion", "boolean", "false");
                    Save(repository, pwc);
                    var source = Path.Combine(repository, Id(item) + ".bin");
                    if (File.Exists(source))
                        File.Copy(source, Path.Combine(repository, id + ".bin"));
                    Set(item, "cmis:isVersionSeriesCheckedOut", "boolean", "true");
                    Save(repository, item);
                    return new[] { new XElement(M + "objectId", id), new XElement(M + "contentCopied", "true"), extension };
                }
                case "cancelCheckOut":
                case "checkIn":
                {
                    var pwc = Load(repository, Arg(request, "objectId"));
                    if ((string)pwc.Attribute("pwc") != "true")
                        throw new CmisException("versioning", 409, "The object is not a private working copy");
                    var latest = Directory.GetFiles(repository, "*.xml").Select(XElement.Load)
                        .First(o => Value(o, "cmis:versionSeriesId") == Value(pwc, "cmis:versionSeriesId") && Value(o, "cmis:isLatestVersion") == "true");
                    Set(latest, "cmis:isVersionSeriesCheckedOut", "boolean", "false");
                    if (operation == "cancelCheckOut")
                    {
                        Save(repository, latest);
                        File.Delete(Path.Combine(repository, Id(pwc) + ".xml"));
                        File.Delete(Path.Combine(repository, Id(pwc) + ".bin"));
                        return new[] { extension };
                    }
                    // The working copy becomes the new latest version, filed where the previous one was.
                    var type = Type(Value(pwc, "cmis:objectTypeId"));
                    SetProperties(pwc, ArgElement(request, "properties"), type, p => (string)p.Attribute("updatability") == "readwrite" || (string)p.Attribute("updatability") == "whencheckedout");
                    var label = Value(latest, "cmis:versionLabel").Split('.');
                    Set(pwc, "cmis:versionLabel", "string", Flag(request, "major") ? (int.Parse(label[0]) + 1) + ".0" : label[0] + "." + (int.Parse(label[1]) + 1));
                    Set(pwc, "cmis:isLatestVersion", "boolean", "true");
                    pwc.SetAttributeValue("pwc", null);
                    pwc.SetAttributeValue("parent", (string)latest.Attribute("parent"));
                    latest.SetAttributeValue("parent", null);
                    Set(latest, "cmis:isLatestVersion", "boolean", "false");
                    var content = ArgElement(request, "contentStream");
                    if (content != null && !content.IsEmpty)
                        SetContent(repository, pwc, content);
                    Save(repository, latest);
                    Save(repository, pwc);
                    return new[] { new XElement(M + "objectId", Id(pwc)), extension };
                }
                case "query":
                    return new[] { new XElement(M + "objects", Query(repository, Arg(request, "statement"))
                        .Skip(Number(request, "skipCount", 0)).Take(Number(request, "maxItems", 100))) };
            }
            throw new CmisException("notSupported", 405, "Operation " + operation + " is not supported");
        }

        // ---- types

        static XElement Type(string id) =>
            types.Elements("type").FirstOrDefault(t => (string)t.Attribute("id") == id) ?? throw NotFound("Type " + id);

        static IEnumerable<XElement> Children(string id) =>
            types.Elements("type").Where(t => (string)t.Attribute("parent") == (string.IsNullOrEmpty(id) ? null : Type(id).Attribute("id").Value));

        static string BaseId(XElement type) =>
            type.Attribute("parent") == null ? (string)type.Attribute("id") : BaseId(Type((string)type.Attribute("parent")));

        static IEnumerable<XElement> PropertyDefinitions(XElement type) =>
            (type.Attribute("parent") == null ? Enumerable.Empty<XElement>() : PropertyDefinitions(Type((string)type.Attribute("parent")))).Concat(type.Elements("property"));

        static IEnumerable<XElement> Descendants(string id, int depth, bool definitions) =>
            depth == 0 ? Enumerable.Empty<XElement>() : Children(id).Select(t => new XElement(M + "types",
                TypeDefinition(M + "type", t, definitions), Descendants((string)t.Attribute("id"), depth - 1, definitions)
                    .Select(c => new XElement(M + "children", c.Elements()))));

        static XElement TypeDefinition(XName name, XElement type, bool definitions)
        {
            var id = (string)type.Attribute("id");
            return new XElement(name,
                new XElement(C + "id", id), new XElement(C + "localName", id.Split(':').Last()),
                new XElement(C + "displayName", (string)type.Attribute("displayName") ?? id), new XElement(C + "queryName", (string)type.Attribute("queryName") ?? id),
                new XElement(C + "baseId", BaseId(type)), new XElement(C + "creatable", (string)type.Attribute("creatable") ?? "false"),
                new XElement(C + "fileable", BaseId(type) == "cmis:document" || BaseId(type) == "cmis:folder" ? "true" : "false"),
                new XElement(C + "queryable", (string)type.Attribute("queryable") ?? "false"),
                new XElement(C + "controllablePolicy", "false"), new XElement(C + "controllableACL", "false"),
                definitions ? PropertyDefinitions(type).Select(p => new XElement(C + "propertyDefinition",
                    new XElement(C + "id", (string)p.Attribute("id")), new XElement(C + "localName", ((string)p.Attribute("id")).Split(':').Last()),
                    new XElement(C + "displayName", (string)p.Attribute("displayName")), new XElement(C + "propertyType", (string)p.Attribute("type")),
                    new XElement(C + "cardinality", (string)p.Attribute("cardinality") ?? "single"), new XElement(C + "updatability", (string)p.Attribute("updatability")),
                    new XElement(C + "required", (string)p.Attribute("required") ?? "false"))) : null);
        }

        // ---- objects

        static string NewId() => Guid.NewGuid().ToString("N").Substring(0, 16);

        static string Id(XElement item) => (string)item.Attribute("id");

        static XElement Load(string repository, string id)
        {
            var file = Path.Combine(repository, (id ?? "") + ".xml");
            if (string.IsNullOrEmpty(id) || id.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0 || !File.Exists(file))
                throw NotFound("Object " + id);
            return XElement.Load(file);
        }

        static void Save(string repository, XElement item) => item.Save(Path.Combine(repository, Id(item) + ".xml"));

        static string Value(XElement item, string property) =>
            (string)item.Elements("property").FirstOrDefault(p => (string)p.Attribute("id") == property)?.Element("value");

        static void Set(XElement item, string property, string type, params string[] values)
        {
            item.Elements("property").Where(p => (string)p.Attribute("id") == property).Remove();
            item.Add(new XElement("property", new XAttribute("id", property), new XAttribute("type", type), values.Select(v => new XElement("value", v))));
        }

        static XElement NewObject(string id, string typeId, string baseId, string name, string parent)
        {
            var item = new XElement("object", new XAttribute("id", id), parent == null ? null : new XAttribute("parent", parent));
            Set(item, "cmis:objectId", "id", id);
            Set(item, "cmis:baseTypeId", "id", baseId);
            Set(item, "cmis:objectTypeId", "id", typeId);
            Set(item, "cmis:name", "string", name);
            return item;
        }

        static XElement ByPath(string repository, string path)
        {
            var item = Load(repository, "root");
            foreach (var segment in (path ?? "").Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries))
                item = Directory.GetFiles(repository, "*.xml").Select(XElement.Load)
                    .FirstOrDefault(o => (string)o.Attribute("parent") == Id(item) && Value(o, "cmis:name") == segment) ?? throw NotFound("Path " + path);
            return item;
        }

        static bool CanCheckOut(XElement item) =>
            Value(item, "cmis:baseTypeId") == "cmis:document" && Value(item, "cmis:isLatestVersion") == "true" && Value(item, "cmis:isVersionSeriesCheckedOut") != "true";

        static XElement Properties(XName name, XElement item, ICollection<string> select = null) =>
            new XElement(name, item.Elements("property").Where(p => select == null || select.Contains((string)p.Attribute("id"))).Select(p =>
                new XElement(C + ("property" + PropertyElement((string)p.Attribute("type"))), new XAttribute("propertyDefinitionId", (string)p.Attribute("id")),
                    p.Elements("value").Select(v => new XElement(C + "value", v.Value)))));

        static string PropertyElement(string type) =>
            type == "datetime" ? "DateTime" : type == "id" ? "Id" : char.ToUpperInvariant(type[0]) + type.Substring(1);

        static XElement Object(XName name, XElement item, bool allowableActions, ICollection<string> select = null) =>
            new XElement(name, Properties(C + "properties", item, select),
                allowableActions ? new XElement(C + "allowableActions", new XElement(C + "canCheckOut", CanCheckOut(item) ? "true" : "false")) : null);

        // Sets the properties sent that the type defines and allows to be set now; other ones are refused.
        static void SetProperties(XElement item, XElement properties, XElement type, Func<XElement, bool> settable)
        {
            if (properties == null) return;
            var definitions = PropertyDefinitions(type).ToList();
            foreach (var property in properties.Elements())
            {
                var id = (string)property.Attribute("propertyDefinitionId");
                if (id == "cmis:objectTypeId") continue;
                var definition = definitions.FirstOrDefault(d => (string)d.Attribute("id") == id)
                    ?? throw Constraint("Property " + id + " is not defined by type " + (string)type.Attribute("id"));
                if (!settable(definition))
                    throw Constraint("Property " + id + " can't be set");
                var kind = (string)definition.Attribute("type");
                if (property.Name.LocalName != "property" + PropertyElement(kind))
                    throw Constraint("Property " + id + " must be of type " + kind);
                var values = property.Elements().Where(v => v.Name.LocalName == "value").Select(v => v.Value).ToArray();
                if (kind == "integer" && values.Any(v => !long.TryParse(v, out _)))
                    throw Constraint("Property " + id + " must be an integer");
                Set(item, id, kind, values);
            }
        }

        static void SetContent(string repository, XElement item, XElement content)
        {
            var data = Convert.FromBase64String((string)content.Elements().FirstOrDefault(e => e.Name.LocalName == "stream") ?? "");
            File.WriteAllBytes(Path.Combine(repository, Id(item) + ".bin"), data);
            Set(item, "cmis:contentStreamLength", "integer", data.Length.ToString());
            Set(item, "cmis:contentStreamMimeType", "string", (string)content.Elements().FirstOrDefault(e => e.Name.LocalName == "mimeType") ?? "application/octet-stream");
            Set(item, "cmis:contentStreamFileName", "string", (string)content.Elements().FirstOrDefault(e => e.Name.LocalName == "filename") ?? "");
        }

        static string Create(string repository, XElement request, string baseId)
        {
            var properties = ArgElement(request, "properties");
            string Sent(string id) => (string)properties?.Elements().FirstOrDefault(p => (string)p.Attribute("propertyDefinitionId") == id)?.Elements().FirstOrDefault();
            var type = Type(Sent("cmis:objectTypeId"));
            if (BaseId(type) != baseId || (string)type.Attribute("creatable") != "true")
                throw Constraint("Type " + (string)type.Attribute("id") + " can't be created as " + baseId);
            var parent = Load(repository, Arg(request, "folderId"));
            if (Value(parent, "cmis:baseTypeId") != "cmis:folder")
                throw Constraint("The parent is not a folder");
            var name = Sent("cmis:name");
            if (string.IsNullOrEmpty(name) || name.Contains("/"))
                throw new CmisException("nameConstraintViolation", 409, "Invalid name '" + name + "'");
            if (Directory.GetFiles(repository, "*.xml").Select(XElement.Load).Any(o => (string)o.Attribute("parent") == Id(parent) && Value(o, "cmis:name") == name))
                throw new CmisException("contentAlreadyExists", 409, name + " already exists");

            var id = NewId();
            var item = NewObject(id, (string)type.Attribute("id"), baseId, name, Id(parent));
            SetProperties(item, properties, type, p => (string)p.Attribute("updatability") != "readonly");
            var missing = PropertyDefinitions(type).FirstOrDefault(p => (string)p.Attribute("required") == "true" && Value(item, (string)p.Attribute("id")) == null);
            if (missing != null)
                throw Constraint("Property " + (string)missing.Attribute("id") + " is required");
            if (baseId == "cmis:folder")
            {
                Set(item, "cmis:parentId", "id", Id(parent));
                Set(item, "cmis:path", "string", Value(parent, "cmis:path")?.TrimEnd('/') + "/" + name);
            }
            else
            {
                Set(item, "cmis:versionSeriesId", "id", id);
                Set(item, "cmis:versionLabel", "string", Arg(request, "versioningState") == "minor" ? "0.1" : "1.0");
                Set(item, "cmis:isLatestVersion", "boolean", "true");
                Set(item, "cmis:isVersionSeriesCheckedOut", "boolean", "false");
                var content = ArgElement(request, "contentStream");
                if (content != null && !content.IsEmpty)
                    SetContent(repository, item, content);
            }
            Save(repository, item);
            return id;
        }

        // ---- query: SELECT <properties|*> FROM <query name> [WHERE <condition> [AND <condition>]...], a condition
        // being IN_FOLDER('<folder id>') or <property> = '<text>' (quotes and backslashes escaped by a backslash).

        static readonly Regex Statement = new Regex(@"^\s*select\s+(?<select>.+?)\s+from\s+(?<from>\S+)(\s+where\s+(?<where>.+))?\s*$", RegexOptions.IgnoreCase | RegexOptions.Singleline);
        static readonly Regex Condition = new Regex(@"\G\s*(?:(?<infolder>IN_FOLDER)\s*\(\s*'(?<value>(?:\\.|[^'\\])*)'\s*\)|(?<property>[\w:.]+)\s*=\s*'(?<value>(?:\\.|[^'\\])*)')\s*(?:and\b|$)", RegexOptions.IgnoreCase);

        static IEnumerable<XElement> Query(string repository, string statement)
        {
            var match = Statement.Match(statement ?? "");
            if (!match.Success)
                throw new CmisException("invalidArgument", 400, "Invalid statement");
            var from = types.Elements("type").FirstOrDefault(t => ((string)t.Attribute("queryName") ?? (string)t.Attribute("id")) == match.Groups["from"].Value)
                ?? throw new CmisException("invalidArgument", 400, "Unknown type " + match.Groups["from"].Value);
            var conditions = new List<Func<XElement, bool>>();
            var where = match.Groups["where"].Value;
            for (var at = 0; at < where.Length;)
            {
                var condition = Condition.Match(where, at);
                if (!condition.Success || condition.Length == 0)
                    throw new CmisException("invalidArgument", 400, "Invalid condition: " + where.Substring(at));
                var value = Regex.Replace(condition.Groups["value"].Value, @"\\(.)", "$1");
                var property = condition.Groups["property"].Value;
                if (condition.Groups["infolder"].Success) conditions.Add(o => (string)o.Attribute("parent") == value);
                else conditions.Add(o => Value(o, property) == value);
                at += condition.Length;
            }
            var select = match.Groups["select"].Value.Trim() == "*" ? null : match.Groups["select"].Value.Split(',').Select(s => s.Trim()).ToList();
            bool OfType(string typeId) => typeId == (string)from.Attribute("id") || (Type(typeId).Attribute("parent") is XAttribute p && OfType(p.Value));
            return Directory.GetFiles(repository, "*.xml").Select(XElement.Load)
                .Where(o => o.Attribute("parent") != null && OfType(Value(o, "cmis:objectTypeId")) && conditions.All(c => c(o)))
                .Select(o => Object(M + "objects", o, false, select));
        }
    }
}
