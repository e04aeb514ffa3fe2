// Stand-in for the TorroVan server: the plain HTTP/1.1 framing it is reached through (one
// connection kept open for the next request; bodies by Content-Length or chunked; "Expect: 100-continue" answered).
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Globalization;
using System.IO;
using System.Net;
using System.Text;

namespace TorroVanServer
{
    public class HttpRequest
    {
        public string HttpMethod;
        public Uri Url;
        public NameValueCollection Headers = new NameValueCollection(StringComparer.OrdinalIgnoreCase);
        public NameValueCollection QueryString = new NameValueCollection();
        public Stream InputStream;

        public string ContentType => Headers["Content-Type"];

        /// <summary>
        /// Reads one request from the connection; null when the peer closed it before sending one.
        /// </summary>
        public static HttpRequest Read(Stream stream, int port)
        {
            string requestLine = ReadLine(stream);
            if (string.IsNullOrEmpty(requestLine))
            {
                return null;
            }
            string[] parts = requestLine.Split(' ');
            var request = new HttpRequest { HttpMethod = parts[0], Url = new Uri("http://127.0.0.1:" + port + parts[1]) };
            for (string line = ReadLine(stream); !string.IsNullOrEmpty(line); line = ReadLine(stream))
            {
                int colon = line.IndexOf(':');
                request.Headers.Add(line.Substring(0, colon).Trim(), line.Substring(colon + 1).Trim());
            }
            foreach (string pair in request.Url.Query.TrimStart('?').Split(new[] { '&' }, StringSplitOptions.RemoveEmptyEntries))
            {
                int eq = pair.IndexOf('=');
                string name = eq < 0 ? pair : pair.Substring(0, eq);
                string value = eq < 0 ? "" : pair.Substring(eq + 1);
                request.QueryString.Add(Uri.UnescapeDataString(name.Replace('+', ' ')), Uri.UnescapeDataString(value.Replace('+', ' ')));
            }

            if (string.Equals(request.Headers["Expect"], "100-continue", StringComparison.OrdinalIgnoreCase))
            {
                byte[] proceed = Encoding.ASCII.GetBytes("HTTP/1.1 100 Continue\r\n\r\n");
                stream.Write(proceed, 0, proceed.Length);
                stream.Flush();
            }

            var body = new MemoryStream();
            if (string.Equals(request.Headers["Transfer-Encoding"], "chunked", StringComparison.OrdinalIgnoreCase))
            {
                for (int size = ReadChunkSize(stream); size > 0; size = ReadChunkSize(stream))
                {
                    Copy(stream, body, size);
                    ReadLine(stream);
                }
                while (!string.IsNullOrEmpty(ReadLine(stream)))
                {
                }
            }
            else if (request.Headers["Content-Length"] != null)
            {
                Copy(stream, body, long.Parse(request.Headers["Content-Length"], CultureInfo.InvariantCulture));
            }
            body.Position = 0;
            request.InputStream = body;
            return request;
        }

        private static int ReadChunkSize(Stream stream)
        {
            string line = ReadLine(stream).Split(';')[0].Trim();
            return int.Parse(line, NumberStyles.HexNumber, CultureInfo.InvariantCulture);
        }

        private static void Copy(Stream from, Stream to, long count)
        {
            var buffer = new byte[65536];
            while (count > 0)
            {
                int read = from.Read(buffer, 0, (int)Math.Min(buffer.Length, count));
                if (read <= 0)
                {
                    throw new IOException("Connection closed inside the request body");
                }
                to.Write(buffer, 0, read);
                count -= read;
            }
        }

        private static string ReadLine(Stream stream)
        {
            var line = new List<byte>();
            int b;
            while ((b = stream.ReadByte()) >= 0 && b != '\n')
            {
                line.Add((byte)b);
            }
            if (b < 0 && line.Count == 0)
            {
                return null;
            }
            return Encoding.UTF8.GetString(line.ToArray()).TrimEnd('\r');
        }
    }

    public class HttpResponse
    {
        private readonly List<KeyValuePair<string, string>> headers = new List<KeyValuePair<string, string>>();

        public int StatusCode = 200;
        public string ContentType;
        public MemoryStream OutputStream = new MemoryStream();

        public void AddHeader(string name, string value)
        {
            headers.Add(new KeyValuePair<string, string>(name, value));
        }

        public void WriteTo(Stream stream)
        {
            var head = new StringBuilder();
            head.Append("HTTP/1.1 ").Append(StatusCode).Append(' ').Append((HttpStatusCode)StatusCode).Append("\r\n");
            if (ContentType != null)
            {
                head.Append("Content-Type: ").Append(ContentType).Append("\r\n");
            }
            foreach (var header in headers)
            {
                head.Append(header.Key).Append(": ").Append(header.Value).Append("\r\n");
            }
            head.Append("Content-Length: ").Append(OutputStream.Length).Append("\r\n\r\n");
            byte[] bytes = Encoding.UTF8.GetBytes(head.ToString());
            stream.Write(bytes, 0, bytes.Length);
            OutputStream.WriteTo(stream);
            stream.Flush();
        }
    }
}
