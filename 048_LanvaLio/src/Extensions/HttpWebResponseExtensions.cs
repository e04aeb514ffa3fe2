using System.Net;
using System.Linq;
using System.Net.Http;
using LanvaLio.Tools;

namespace LanvaLio.Extensions
{
    /// <summary>
    /// Extension methods for the HttpWebResponse class.
    /// </summary>
    internal static class HttpWebResponseExtensions
    {
        /// <summary>
        /// Determines whether an HTTP response message have a successful status code.
        /// </summary>
        /// <param name="response">The response from a web request.</param>
        /// <returns>True if the status was success, otherwise false.</returns>
        /// <remarks>
        /// Same logic is used by the actual method in <see cref="HttpResponseMessage"/>.
        /// </remarks>
        public static bool IsSuccessStatusCode(this HttpWebResponse response)
        {
            // Covers every 2xx code, for example 204 No Content counts as success.
            return (int)response.StatusCode >= 200 && (int)response.StatusCode <= 299;
        }

        /// <summary>
        /// Gets the first suggested filename from a web response (if any).
        /// </summary>
        /// <param name="response">The response from a web request.</param>
        /// <returns>The first filename from the response, or an empty string.</returns>
        public static string GetFilenameFromContentDispositionHeader(this HttpWebResponse response)
        {
            string filename = string.Empty;

            // Headers.Get returns null when the header is absent, and the IsNullOrEmpty check also
            // covers an empty value.
            string rawDispositionHeader = response.Headers.Get("Content-Disposition");

            if (string.IsNullOrEmpty(rawDispositionHeader))
            {
                return filename;
            }

            var dispositionValue = HttpResponseHeadersParser.ExtractKeyValuePairsFromHeaderValue(rawDispositionHeader);

            // Keys are matched by prefix without regard to case, so "FileName" and "filename*"
            // both count.
            if (!dispositionValue.Any(kvp => kvp.Key.StartsWith("filename", System.StringComparison.OrdinalIgnoreCase)))
            {
                return filename;
            }

            // First takes the first filename-type key in parse order, whether starred or plain.
            var filenameValue = dispositionValue.First(kvp => kvp.Key.StartsWith("filename", System.StringComparison.OrdinalIgnoreCase));

            // The starred form is decoded here, while the plain form is returned as it was parsed.
            if (filenameValue.Key.StartsWith("filename*", System.StringComparison.OrdinalIgnoreCase))
            {
                return HttpResponseHeadersParser.ParseUtf8EncodedValue(filenameValue.Value);
            }

            return filenameValue.Value;
        }
    }
}
