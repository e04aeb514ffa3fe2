// Stand-in for the document-management server's web services, which can't be had here: a small HTTP server on
// 127.0.0.1 answering the SOAP operations connector 030 calls (Authentication.svc, DocumentManagement.svc,
// ContentService.svc). AuthenticateUser hands out a token for a known user; every other operation wants it in the
// OTAuthentication header. The nodes live in a folder, one <id>.xml per node, the uploaded versions beside them as
// <id>.v<version>.<file name>. Two workspaces are made on first start; categories are nodes of type "Category"
// whose file also holds a <Definition> (an attribute group definition) and are put in the folder by whoever runs it.
// Usage: ContentServer <port> <folder> [--user name:password]...
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Xml.Linq;

namespace ContentServer
{
    public static class Program
    {
        static readonly XNamespace Ns = "urn:contentserver.ws";
        static readonly XNamespace Soap = "http://schemas.xmlsoap.org/soap/envelope/";
        static readonly XNamespace Xsi = "http://www.w3.org/2001/XMLSchema-instance";
        static readonly Dictionary<string, string> Users = new Dictionary<string, string>();
        static readonly HashSet<string> Tokens = new HashSet<string>();
        static readonly Dictionary<string, XElement> Contexts = new Dictionary<string, XElement>();
        static string folder;
        static bool mtom;

        public static void Main(string[] args)
        {
            folder = args[1];
            Directory.CreateDirectory(folder);
            for (int i = 2; i < args.Length - 1; i += 2)
                if (args[i] == "--user") { var u = args[i + 1].Split(new[] { ':' }, 2); Users[u[0]] = u[1]; }
            if (!Load().Any(n => Value(n, "Type") == "EnterpriseWS"))
            {
                Save(NewNode(-1, "Enterprise", "EnterpriseWS", null));
                Save(NewNode(-1, "Personal Workspace", "PersonalWS", null));
            }
            var listener = new HttpListener();
            listener.Prefixes.Add($"http://127.0.0.1:{args[0]}/");
            listener.Start();
            Console.WriteLine("listening on " + args[0]);
            while (true)
            {
                var context = listener.GetContext();
                // Each answer closes its connection: Mono's client, sending on a kept-alive connection to this listener
                // again a moment later, can wait for an answer that never comes.
                context.Response.KeepAlive = false;
                try { Handle(context); }
                catch (Exception e) { Reply(context.Response, 500, new XElement(Soap + "Fault", new XElement("faultcode", "s:Server"), new XElement("faultstring", e.Message)), null); }
                context.Response.Close();
            }
        }

        class Fault : Exception { public Fault(string message) : base(message) { } }

        static void Handle(HttpListenerContext context)
        {
            byte[] body;
            using (var ms = new MemoryStream()) { context.Request.InputStream.CopyTo(ms); body = ms.ToArray(); }
            var parts = Parts(context.Request.ContentType, body);
            mtom = parts.Count > 1 || context.Request.ContentType?.StartsWith("multipart/related") == true;
            var envelope = XDocument.Parse(Encoding.UTF8.GetString(parts[""])).Root;
            string action = (context.Request.Headers["SOAPAction"] ?? "").Trim('"');
            string operation = action.Substring(action.LastIndexOf('/') + 1);
            var header = envelope.Element(Soap + "Header");
            var request = envelope.Element(Soap + "Body").Elements().FirstOrDefault();
            string token = header?.Descendants().FirstOrDefault(e => e.Name.LocalName == "AuthenticationToken")?.Value;
            try
            {
                if (operation == "AuthenticateUser")
                {
                    string password;
                    if (!Users.TryGetValue(Value(request, "userName") ?? "", out password) || password != Value(request, "userPassword"))
                        throw new Fault("Invalid username/password specified.");
                    token = Guid.NewGuid().ToString("N");
                    Tokens.Add(token);
                    Reply(context.Response, 200, Result(operation, token), null);
                    return;
                }
                if (token == null || !Tokens.Contains(token))
                    throw new Fault("Your session has expired or the authentication token is invalid.");
                object result = operation == "UploadContent"
                    ? Upload(header, request, parts)
                    : Operation(operation, request);
                Reply(context.Response, 200, Result(operation, result), token);
            }
            catch (Fault fault)
            {
                Reply(context.Response, 500, new XElement(Soap + "Fault", new XElement("faultcode", "s:Client"), new XElement("faultstring", fault.Message)), null);
            }
        }

        static object Operation(string operation, XElement request)
        {
            var nodes = Load();
            switch (operation)
            {
                case "GetNode":
                    return nodes.FirstOrDefault(n => Value(n, "ID") == Value(request, "ID"));
                case "GetRootNode":
                    return nodes.FirstOrDefault(n => Value(n, "Type") == Value(request, "rootType"));
                case "ListNodes":
                    return nodes.Where(n => Value(n, "ParentID") == Value(request, "parentID")).ToList();
                case "GetNodeByName":
                    return nodes.FirstOrDefault(n => Value(n, "ParentID") == Value(request, "parentID") && Value(n, "Name") == Value(request, "name"));
                case "GetNodeByNickname":
                    return nodes.FirstOrDefault(n => Value(n, "Nickname") == Value(request, "nickname"));
                case "GetCategoryDefinition":
                    return Definition(nodes, Value(request, "categoryID"));
                case "GetCategoryDefinitions":
                    return request.Elements().Where(e => e.Name.LocalName == "categoryIDs").Select(e => Definition(nodes, e.Value)).ToList();
                case "GetAttributeGroupDefinition":
                    return Definition(nodes, Value(request, "key").Split('.')[0]);
                case "GetAttributeGroupTemplate":
                    return Template(Definition(nodes, Value(request, "key").Split('.')[0]), Value(request, "type"), Value(request, "key"));
                case "CreateFolder":
                    var parent = Parent(nodes, request);
                    var folderNode = NewNode(int.Parse(Value(parent, "ID")), Value(request, "name"), "Folder", Element(request, "metadata"));
                    SetValue(folderNode, "Comment", Value(request, "comment"));
                    Save(folderNode);
                    return folderNode;
                case "CreateDocumentContext":
                    Parent(nodes, request);
                    return NewContext(request);
                case "AddVersionContext":
                    if (!nodes.Any(n => Value(n, "ID") == Value(request, "ID") && Value(n, "Type") == "Document"))
                        throw new Fault("Node " + Value(request, "ID") + " is not a document.");
                    return NewContext(request);
                case "UpdateNode":
                    var sent = Element(request, "node");
                    var node = nodes.FirstOrDefault(n => Value(n, "ID") == Value(sent, "ID")) ?? throw new Fault("Node " + Value(sent, "ID") + " not found.");
                    string nickname = Value(sent, "Nickname");
                    if (!string.IsNullOrEmpty(nickname) && nodes.Any(n => n != node && Value(n, "Nickname") == nickname))
                        throw new Fault("Nicknames must be unique.");
                    foreach (var name in new[] { "Name", "Comment", "Nickname" })
                        SetValue(node, name, Value(sent, name));
                    SetMetadata(node, Element(sent, "Metadata"));
                    Save(node);
                    return null;
            }
            throw new Fault("Operation not supported: " + operation);
        }

        /// <summary>Runs the context's step with the uploaded file: creates the document or adds its next version.</summary>
        static object Upload(XElement header, XElement request, Dictionary<string, byte[]> parts)
        {
            string contextId = header.Descendants().First(e => e.Name.LocalName == "contextID").Value;
            XElement context;
            if (!Contexts.TryGetValue(contextId, out context))
                throw new Fault("Invalid context: " + contextId);
            Contexts.Remove(contextId);
            string fileName = Path.GetFileName(header.Descendants().First(e => e.Name.LocalName == "FileName").Value);
            var include = request.DescendantsAndSelf().FirstOrDefault(e => e.Name.LocalName == "Include");
            byte[] content = include != null
                ? parts["<" + include.Attribute("href").Value.Substring(4) + ">"]
                : Convert.FromBase64String(request.Value);

            XElement node;
            if (context.Name.LocalName == "CreateDocumentContext")
            {
                var nodes = Load();
                var parent = Parent(nodes, context);
                node = NewNode(int.Parse(Value(parent, "ID")), Value(context, "name"), "Document", Element(context, "metadata"));
                SetValue(node, "Comment", Value(context, "comment"));
            }
            else
            {
                node = Load().First(n => Value(n, "ID") == Value(context, "ID"));
                SetValue(node.Element(Ns + "VersionInfo"), "VersionNum", (long.Parse(Value(node.Element(Ns + "VersionInfo"), "VersionNum")) + 1).ToString());
                if (Element(context, "metadata") != null)
                    SetMetadata(node, Element(context, "metadata"));
            }
            Save(node);
            File.WriteAllBytes(Path.Combine(folder, $"{Value(node, "ID")}.v{Value(node.Element(Ns + "VersionInfo"), "VersionNum")}.{fileName}"), content);
            return Value(node, "ID");
        }

        static string NewContext(XElement request)
        {
            string id = Guid.NewGuid().ToString("N");
            Contexts[id] = new XElement(request);
            return id;
        }

        static XElement Parent(List<XElement> nodes, XElement request)
        {
            var parent = nodes.FirstOrDefault(n => Value(n, "ID") == Value(request, "parentID")) ?? throw new Fault("Parent " + Value(request, "parentID") + " not found.");
            if (nodes.Any(n => Value(n, "ParentID") == Value(parent, "ID") && Value(n, "Name") == Value(request, "name")))
                throw new Fault("An item with the name '" + Value(request, "name") + "' already exists.");
            return parent;
        }

        static XElement Definition(List<XElement> nodes, string categoryId)
        {
            var category = nodes.FirstOrDefault(n => Value(n, "ID") == categoryId && Value(n, "Type") == "Category") ?? throw new Fault("Category " + categoryId + " not found.");
            var definition = new XElement(category.Element(Ns + "Definition"));
            SetValue(definition, "ID", categoryId);
            SetValue(definition, "Key", categoryId + "." + Value(category.Element(Ns + "VersionInfo"), "VersionNum"));
            return definition;
        }

        /// <summary>An empty attribute group of the category: one value per attribute, typed by the attribute's type.</summary>
        static XElement Template(XElement definition, string type, string key)
        {
            var group = new XElement(Ns + "AttributeGroup", new XElement(Ns + "DisplayName", Value(definition, "DisplayName")), new XElement(Ns + "Key", key), new XElement(Ns + "Type", type));
            foreach (var attribute in definition.Elements(Ns + "Attributes").Where(a => Value(a, "Type") != "Set"))
                group.Add(new XElement(Ns + "Values", new XAttribute(Xsi + "type", Value(attribute, "Type") + "Value"), new XElement(Ns + "Key", key + "." + Value(attribute, "ID"))));
            return group;
        }

        static XElement NewNode(int parentId, string name, string type, XElement metadata)
        {
            var nodes = Load();
            int id = nodes.Count == 0 ? 2000 : nodes.Max(n => int.Parse(Value(n, "ID"))) + 1;
            var node = new XElement(Ns + "Node", new XElement(Ns + "Comment"), new XElement(Ns + "ID", id), new XElement(Ns + "Name", name),
                new XElement(Ns + "Nickname", id), new XElement(Ns + "ParentID", parentId), new XElement(Ns + "Type", type),
                new XElement(Ns + "VersionInfo", new XElement(Ns + "VersionNum", 1)));
            SetMetadata(node, metadata);
            return node;
        }

        static void SetMetadata(XElement node, XElement metadata)
        {
            node.Element(Ns + "Metadata")?.Remove();
            if (metadata != null)
                node.Add(Plain(new XElement(Ns + "Metadata", metadata.Elements())));
        }

        /// <summary>The element with every name in the service namespace and xsi:type values unprefixed.</summary>
        static XElement Plain(XElement element)
        {
            var copy = new XElement(Ns + element.Name.LocalName, element.Attributes().Where(a => !a.IsNamespaceDeclaration).Select(a =>
                a.Name == Xsi + "type" ? new XAttribute(a.Name, a.Value.Substring(a.Value.IndexOf(':') + 1)) : new XAttribute(a)));
            copy.Add(element.Nodes().Select(n => n is XElement e ? Plain(e) : (object)n));
            return copy;
        }

        static List<XElement> Load() => Directory.GetFiles(folder, "*.xml").Select(f => XElement.Load(f)).ToList();

        static void Save(XElement node) => Plain(node).Save(Path.Combine(folder, Value(node, "ID") + ".xml"));

        static XElement Element(XElement parent, string name) => parent?.Elements().FirstOrDefault(e => e.Name.LocalName == name);

        static string Value(XElement parent, string name)
        {
            var element = Element(parent, name);
            return element == null || element.Attribute(Xsi + "nil")?.Value == "true" ? null : element.Value;
        }

        static void SetValue(XElement parent, string name, string value)
        {
            if (value != null)
                parent.SetElementValue(Ns + name, value);
        }

        /// <summary>The response body: one element per result (none for null), named after the operation.</summary>
        static XElement Result(string operation, object result)
        {
            var response = new XElement(Ns + (operation + "Response"));
            var items = result is List<XElement> list ? list : result == null ? new List<XElement>() : new List<XElement> { result as XElement ?? new XElement(Ns + "x", result) };
            foreach (var item in items)
            {
                var plain = Plain(item);
                plain.Name = Ns + (operation + "Result");
                plain.Elements(Ns + "Definition").Remove();
                response.Add(plain);
            }
            return response;
        }

        /// <summary>Answers in the request's encoding: an MTOM request gets an MTOM reply with the envelope as its one
        /// part, its multipart headers both in the HTTP header and at the start of the body.</summary>
        static void Reply(HttpListenerResponse response, int status, XElement body, string token)
        {
            var envelope = new XElement(Soap + "Envelope", new XAttribute(XNamespace.Xmlns + "s", Soap), new XAttribute(XNamespace.Xmlns + "xsi", Xsi),
                new XElement(Soap + "Header", token == null ? null : new XElement(Ns + "OTAuthentication", new XElement(Ns + "AuthenticationToken", token))),
                new XElement(Soap + "Body", body));
            byte[] bytes = Encoding.UTF8.GetBytes(envelope.ToString(SaveOptions.DisableFormatting));
            response.StatusCode = status;
            response.ContentType = "text/xml; charset=utf-8";
            if (mtom)
            {
                response.ContentType = "multipart/related; type=\"application/xop+xml\"; start=\"<root>\"; boundary=\"part\"; start-info=\"text/xml\"";
                bytes = Encoding.UTF8.GetBytes("MIME-Version: 1.0\r\nContent-Type: " + response.ContentType + "\r\n\r\n--part\r\nContent-ID: <root>\r\nContent-Transfer-Encoding: 8bit\r\nContent-Type: application/xop+xml;charset=utf-8;type=\"text/xml\"\r\n\r\n"
                    + Encoding.UTF8.GetString(bytes) + "\r\n--part--\r\n");
            }
            response.OutputStream.Write(bytes, 0, bytes.Length);
        }

        /// <summary>The request's parts: a plain SOAP request is one part; an MTOM request is split at its boundary
        /// into the envelope (key "") and its attachments (keyed by Content-ID).</summary>
        static Dictionary<string, byte[]> Parts(string contentType, byte[] body)
        {
            var parts = new Dictionary<string, byte[]>();
            if (contentType == null || !contentType.StartsWith("multipart/related"))
            {
                parts[""] = body;
                return parts;
            }
            // Some clients put the multipart headers (with the boundary) at the start of the body instead of the HTTP header.
            if (!contentType.Contains("boundary="))
                contentType = Encoding.ASCII.GetString(body, 0, IndexOf(body, Encoding.ASCII.GetBytes("\r\n\r\n"), 0)).Replace("\r\n", ";");
            string boundary = contentType.Split(';').Select(p => p.Trim()).First(p => p.StartsWith("boundary=")).Substring(9).Trim('"');
            byte[] marker = Encoding.ASCII.GetBytes("--" + boundary);
            int start = IndexOf(body, marker, 0);
            while (start >= 0)
            {
                int headerStart = start + marker.Length + 2;
                int next = IndexOf(body, marker, headerStart);
                if (next < 0)
                    break;
                int contentStart = IndexOf(body, Encoding.ASCII.GetBytes("\r\n\r\n"), headerStart) + 4;
                string headers = Encoding.ASCII.GetString(body, headerStart, contentStart - headerStart);
                string id = headers.Split(new[] { "\r\n" }, StringSplitOptions.None).FirstOrDefault(h => h.StartsWith("Content-ID:", StringComparison.OrdinalIgnoreCase))?.Substring(11).Trim();
                var content = new byte[next - 2 - contentStart];
                Array.Copy(body, contentStart, content, 0, content.Length);
                parts[parts.Count == 0 ? "" : Uri.UnescapeDataString(id ?? "")] = content;
                start = next;
            }
            return parts;
        }

        static int IndexOf(byte[] data, byte[] pattern, int from)
        {
            for (int i = from; i <= data.Length - pattern.Length; i++)
            {
                int j = 0;
                while (j < pattern.Length && data[i + j] == pattern[j])
                    j++;
                if (j == pattern.Length)
                    return i;
            }
            return -1;
        }
    }
}
