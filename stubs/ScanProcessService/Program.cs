// Stand-in for the scan process SOAP service 2.0, which can't be had here: a small HTTP server on 127.0.0.1 that
// reads SOAP 1.1 envelopes and answers the operations the connector calls (UsesWindowsAuthentication,
// ExistsUserForRequest, GetGroupsForRequestingUser, RegisterIncomingFromScan). Its users, their passwords and
// groups are kept in a small XML file:
//   <service windowsAuthentication="false">
//     <group id="G1" name="Mail room"/>
//     <user name="scan" password="secret"><group id="G1"/></user>
//   </service>
// A form login names the user in the UserSoapHeader; with Windows authentication on and the header not used, the
// requester is the account this service runs under (it only listens on this machine). Each registered item is
// stored in a folder of its own under the store folder: incoming.xml (the item as sent, with the user and group)
// and its attachments' files. Failures are answered as SOAP faults.
// Usage: ScanProcessService <port> <service.xml> <store folder>
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Xml.Linq;

namespace ScanProcessService
{
    public static class Program
    {
        static readonly XNamespace Soap = "http://schemas.xmlsoap.org/soap/envelope/";
        static readonly XNamespace Xsi = "http://www.w3.org/2001/XMLSchema-instance";
        static readonly XNamespace Ns = "http://www.rubicon-it.com/actaNova/client/webservices/ScanProcessService/2.0";
        static string serviceFile;
        static string store;

        public static void Main(string[] args)
        {
            serviceFile = args[1];
            store = args[2];
            Directory.CreateDirectory(store);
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
                XElement answer;
                try
                {
                    var envelope = XDocument.Load(context.Request.InputStream).Root;
                    answer = Handle(envelope.Element(Soap + "Header"), envelope.Element(Soap + "Body").Elements().First());
                }
                catch (Exception e)
                {
                    context.Response.StatusCode = 500;
                    answer = new XElement(Soap + "Fault", new XElement("faultcode", "soap:Server"), new XElement("faultstring", e.Message));
                }
                var body = Encoding.UTF8.GetBytes(new XElement(Soap + "Envelope", new XAttribute(XNamespace.Xmlns + "soap", Soap),
                    new XElement(Soap + "Body", answer)).ToString(SaveOptions.DisableFormatting));
                context.Response.ContentType = "text/xml; charset=utf-8";
                context.Response.OutputStream.Write(body, 0, body.Length);
                context.Response.Close();
            }
        }

        /// <summary>Answers one operation: the body's first element names it.</summary>
        static XElement Handle(XElement header, XElement request)
        {
            var service = XDocument.Load(serviceFile).Root;
            bool windows = (bool?) service.Attribute("windowsAuthentication") ?? false;
            string operation = request.Name.LocalName;
            if (request.Name.Namespace != Ns)
                throw new InvalidOperationException("Unknown operation " + request.Name);
            if (operation == "UsesWindowsAuthentication")
                return Response(operation, windows);

            var user = User(service, header?.Element(Ns + "UserSoapHeader"), windows);
            if (operation == "ExistsUserForRequest")
                return Response(operation, user != null);
            if (user == null)
                throw new UnauthorizedAccessException("User doesn't exist for request");
            var groups = user.Elements("group").Select(g => service.Elements("group").Single(x => (string) x.Attribute("id") == (string) g.Attribute("id"))).ToList();
            switch (operation)
            {
                case "GetGroupsForRequestingUser":
                    return Response(operation, groups.Select(g => new XElement(Ns + "DomainObjectProxy",
                        new XElement(Ns + "UniqueIdentifier", (string) g.Attribute("id")), new XElement(Ns + "DisplayName", (string) g.Attribute("name")))));
                case "RegisterIncomingFromScan":
                    var item = request.Element(Ns + "scannedIncoming");
                    if (item == null || (bool?) item.Attribute(Xsi + "nil") == true)
                        throw new ArgumentException("No incoming sent");
                    string group = (string) request.Element(Ns + "receivingGroup")?.Element(Ns + "UniqueIdentifier");
                    if (group != null && groups.All(g => (string) g.Attribute("id") != group))
                        throw new ArgumentException("The user is no member of group " + group);
                    return Response(operation, Register(item, (string) user.Attribute("name"), group));
            }
            throw new InvalidOperationException("Unknown operation " + operation);
        }

        /// <summary>
        /// The requesting user: the one the header names, with the password given, or with Windows authentication
        /// and the header not used, this service's own account. Null when there is none.
        /// </summary>
        static XElement User(XElement service, XElement header, bool windows)
        {
            bool useHeader = (bool?) header?.Element(Ns + "UseSoapHeader") ?? false;
            if (!useHeader)
                return windows ? service.Elements("user").FirstOrDefault(u => (string) u.Attribute("name") == Environment.UserName) : null;
            string name = (string) header.Element(Ns + "Name");
            return service.Elements("user").FirstOrDefault(u => (string) u.Attribute("name") == name && (string) u.Attribute("password") == (string) header.Element(Ns + "Password"));
        }

        /// <summary>Stores the item in a new folder: its attachments' content as files, the rest as incoming.xml.</summary>
        static string Register(XElement item, string user, string group)
        {
            string id = (Directory.GetDirectories(store).Length + 1).ToString("D6");
            string folder = Path.Combine(store, id);
            Directory.CreateDirectory(folder);
            foreach (var attachment in item.Element(Ns + "Attachments")?.Elements(Ns + "Attachment") ?? Enumerable.Empty<XElement>())
            {
                var content = attachment.Element(Ns + "Content");
                string name = Path.GetFileName((string) attachment.Element(Ns + "FileName"));
                if (content == null || string.IsNullOrEmpty(name) || File.Exists(Path.Combine(folder, name)))
                    throw new ArgumentException("Attachment without content or with a missing or repeated file name");
                File.WriteAllBytes(Path.Combine(folder, name), Convert.FromBase64String(content.Value));
                content.Remove();
            }
            new XElement("incoming", new XAttribute("id", id), new XAttribute("user", user), new XAttribute("group", group ?? ""),
                item.Elements().Select(Plain)).Save(Path.Combine(folder, "incoming.xml"));
            return id;
        }

        /// <summary>The element as sent, without the service's namespace.</summary>
        static XElement Plain(XElement e) => new XElement(e.Name.LocalName, e.HasElements ? e.Elements().Select(Plain) : e.Value);

        static XElement Response(string operation, object result)
        {
            return new XElement(Ns + (operation + "Response"), new XElement(Ns + (operation + "Result"), result));
        }
    }
}
