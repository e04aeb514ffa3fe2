/*
 * Fetches a ticket from a URL using the caller's Windows credentials and deserializes the XML body
 * into `Ticket`. It also asks a server whether it uses SSO.
 */
using System;
using System.Net;
using TorroVan.Tools;
using System.Xml;
using TorroVan.Services;
using System.Xml.Serialization;

namespace TorroVan.Tools
{
    public static class SSOTools
    {
        /// <summary>
        /// A composite format string with three placeholders: `{0}` is the prefix, and `{1}` and
        /// `{2}` fill the two path segments after `idx`.
        /// </summary>
        public const string SS0_CONNECTION_URL = "{0}/idx/{1}/{2}/api/url/ticket/create.dcw";

        public static Ticket GetTicketInformation(string url)
        {
            // OR-ing adds TLS 1.1 and 1.2 to the process-wide setting without removing protocols
            // already enabled; this affects every later request in the process.
            ServicePointManager.SecurityProtocol |= SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;

            string responseUrl = string.Empty;

            Ticket result = null;

            HttpWebRequest http = (HttpWebRequest)(WebRequest.Create(url));
            // Delegation together with default credentials lets the server act with the caller's
            // Windows identity.
            http.ImpersonationLevel = System.Security.Principal.TokenImpersonationLevel.Delegation;
            http.UseDefaultCredentials = true;
            // With redirects off, a 3xx reply is returned as the response; since it is not OK, the
            // method returns null.
            http.AllowAutoRedirect = false;

            HttpWebResponse response = (HttpWebResponse)http.GetResponse();
            if (response.StatusCode == HttpStatusCode.OK)
            {
                System.IO.Stream stream = response.GetResponseStream();

                string nwUrl = string.Empty;
                string nwDir = response.GetResponseHeader(nwUrl);
                XmlTextReader xml = new XmlTextReader(new System.IO.StreamReader(stream));
                // Prohibiting DTDs and clearing the resolver stops the reader from processing DTDs
                // or loading external resources.
                xml.DtdProcessing = DtdProcessing.Prohibit;
                xml.XmlResolver = null;

                try
                {
                    XmlSerializer ser = new XmlSerializer(typeof(Ticket));
                    result = (Ticket)ser.Deserialize(xml);
                }
                catch (Exception)
                {
                    // A body that does not deserialize as a `ticket` element yields null; the
                    // finally block still closes the reader.
                    return null;
                }
                finally
                {
                    if (xml != null)
                        xml.Close();
                }
            }
            response.Close();
            return result;

        }

        public static bool IsAConnectionUsingSSO(string server)
        {
            // Any failure while building the factory or calling the server propagates to the
            // caller.
            return APIFactory.CreateFactoryFactory(new TorroVan.LowLevel.ConnectionInformations(server, true), false).ClearCacheService<IServerService>().GetServerInformation().Sso;
        }
    }
    /// <summary>
    /// `XmlSerializer` needs the public parameterless constructor. The lowercase properties map to
    /// child elements named `user` and `value`.
    /// </summary>
    [XmlRoot("ticket")]
    public class Ticket
    {
        public Ticket()
        {
        }

        public string user { get; set; }
        public string value { get; set; }
    }
}
