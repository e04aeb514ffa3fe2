/*
 * Requests a ticket over HTTP with the current Windows credentials and reads the XML body into a
 * Ticket. SsoConnectionUrl is a format string with three placeholders. GetTicketInformation
 * returns null when the status is not OK or the body cannot be deserialized.
 */
using System;
using System.IO;
using System.Net;
using System.Xml;
using System.Xml.Serialization;

namespace LanvaLio.Tools
{
    public static class SSOTools
    {
        public const string SsoConnectionUrl = "{0}/idx/{1}/{2}/api/url/ticket/create.dcw";

        public static Ticket GetTicketInformation(string url)
        {
            // ORing adds TLS 1.1 and 1.2 to the process-wide set without removing protocols
            // already enabled.
            ServicePointManager.SecurityProtocol |= SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;

            Ticket ticket = null;
            var request = (HttpWebRequest)WebRequest.Create(url);
            request.ImpersonationLevel = System.Security.Principal.TokenImpersonationLevel.Delegation;
            request.UseDefaultCredentials = true;
            // Redirects are not followed, so a 3xx reply is not OK and yields null.
            request.AllowAutoRedirect = false;

            var httpResponse = (HttpWebResponse)request.GetResponse();
            if (httpResponse.StatusCode == HttpStatusCode.OK)
            {
                var st = httpResponse.GetResponseStream();
                var contents = string.Empty;

                httpResponse.GetResponseHeader(contents);

                var myXmlReader = new XmlTextReader(new StreamReader(st));
                // A null resolver keeps the reader from fetching external entities or DTDs named
                // in the body.
                myXmlReader.XmlResolver = null;
                try
                {
                    var serializer = new XmlSerializer(typeof(Ticket));
                    ticket = (Ticket)serializer.Deserialize(myXmlReader);
                }
                catch(Exception) // try catch for cleaning
                {
                    return null;
                }
                finally
                {
                    if(myXmlReader != null)
                    {
                        myXmlReader.Close();
                    }
                }
            }
            httpResponse.Close();
            return ticket;
        }
    }

    /// <summary>
    /// XmlSerializer maps the ticket root and its User and Value child elements here, using the
    /// public parameterless constructor.
    /// </summary>
    [XmlRoot("ticket")]
    public class Ticket
    {
        public Ticket()
        {

        }

        public string User { get; set; }

        public string Value { get; set; }
    }
}
