using System.Net.Http;
using System.Linq;
using System.Collections.Generic;

using LanvaLio.Tools;

namespace LanvaLio.Extensions
{
    /// <summary>
    /// Extension methods for the HttpResponseMessage class.
    /// </summary>
    internal static class HttpResponseMessageExtensions
    {
        /// <summary>
        /// Gets the first suggested filename from a web response (if any).
        /// </summary>
        /// <param name="responseMessage">The response from a web request.</param>
        /// <returns>The first filename from the response, or an empty string.</returns>
        public static string GetFilenameFromContentDispositionHeader(this HttpResponseMessage responseMessage)
        {
            if (responseMessage.Content == null ||
                !responseMessage.Content.Headers.TryGetValues("Content-Disposition", out IEnumerable<string> dispositionValues))
            {
                return string.Empty;
            }

            // Only the first Content-Disposition value holding any filename key is used, and
            // within it the first such key, whether plain or starred, wins.
            var filenameValue = dispositionValues.Select(HttpResponseHeadersParser.ExtractKeyValuePairsFromHeaderValue)
                                                 .FirstOrDefault(dictionary => dictionary.Any(kvp => kvp.Key.StartsWith("filename", System.StringComparison.OrdinalIgnoreCase)))?
                                                 .Where(kvp => kvp.Key.StartsWith("filename", System.StringComparison.OrdinalIgnoreCase))
                                                 .Select(kvp => kvp)
                                                 .FirstOrDefault();

            // The projection yields a nullable pair, so null here means no header value had a
            // filename key.
            if (filenameValue is null)
            {
                return string.Empty;
            }

            // A starred key holds an encoded value that must be decoded, while a plain key's value
            // is returned as parsed.
            return filenameValue.Value.Key.StartsWith("filename*", System.StringComparison.OrdinalIgnoreCase) ? HttpResponseHeadersParser.ParseUtf8EncodedValue(filenameValue.Value.Value) : filenameValue.Value.Value;
        }
    }
}
