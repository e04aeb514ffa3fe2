/*
 * Base64 conversion and parsing of Content-Disposition headers, all in static methods with no
 * shared state. ExtractFilenameFromContentDisposition splits the header with
 * ExtractKeyValuePairsFromHeaderValue into trimmed key/value pairs. It prefers the extended
 * "filename*" parameter, decoded by ParseUtf8EncodedFilename, and otherwise uses the plain
 * "filename" value with its surrounding quotes removed.
 */
namespace TorroVan.Tools
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Text;

    /// <summary>
    /// Provides helper functions to work with HTTP responses.
    /// </summary>
    public class HttpTools
    {
        /// <summary>
        /// Encodes a string in base64.
        /// </summary>
        /// <param name="data">The data to encode.</param>
        /// <returns>A base64 encoded string.</returns>
        public static string base64Encode(string data)
        {
            try
            {
                // The UTF-8 bytes of the text are encoded, so "é" becomes the bytes C3 A9 and then
                // "w6k=".
                return Convert.ToBase64String(Encoding.UTF8.GetBytes(data));
            }
            catch (Exception ex)
            {
                // Any failure is rethrown as a plain Exception that carries only the original
                // message, so the original exception type and stack trace are lost to callers.
                throw new Exception("Error in base64Encode: " + ex.Message);
            }
        }

        /// <summary>
        /// Decodes a string in base64.
        /// </summary>
        /// <param name="data">The base64 encoded data.</param>
        /// <param name="encoding">
        /// Charset encoding of result string.</param>
        /// <returns>A unencoded string.</returns>
        public static string base64Decode(string data, Encoding encoding)
        {
            try
            {
                // The caller picks the charset used to turn the decoded bytes back into text;
                // malformed base64 fails here and is wrapped below.
                return encoding.GetString(Convert.FromBase64String(data));
            }
            catch (Exception ex)
            {
                throw new Exception("Error in base64Decode: " + ex.Message);
            }
        }

        /// <summary>
        /// Extracts filename from the Header Content-Disposition.
        /// </summary>
        /// <param name="contentDisposition">The Content-Disposition header content</param>
        /// <returns>The filename.</returns>
        public static string ExtractFilenameFromContentDisposition(string contentDisposition)
        {
            var fileName = string.Empty;

            // A null or empty header yields an empty filename without any parsing.
            if (string.IsNullOrEmpty(contentDisposition))
            {
                return fileName;
            }

            var headerValues = ExtractKeyValuePairsFromHeaderValue(contentDisposition);

            // Keys are matched case-insensitively with the invariant culture, and "filename*" wins
            // whenever it is present, even if a plain "filename" also exists.
            if (
                headerValues.Any(
                    kv =>
                    string.Compare(kv.Key, "filename*", true, CultureInfo.InvariantCulture) == 0))
            {
                fileName =
                    ParseUtf8EncodedFilename(
                        headerValues.First(
                            kv =>
                            string.Compare(kv.Key, "filename*", true, CultureInfo.InvariantCulture) == 0)
                                    .Value);
            }
            else if (
                headerValues.Any(
                    kv =>
                    string.Compare(kv.Key, "filename", true, CultureInfo.InvariantCulture) == 0))
            {
                // The parser keeps quote characters in values, so they are trimmed here. For
                // example, attachment; filename="a;b.txt" gives the pairs attachment→"" and
                // filename→"\"a;b.txt\"", and the result is a;b.txt.
                fileName =
                    headerValues.First(
                        kv =>
                        string.Compare(kv.Key, "filename", true, CultureInfo.InvariantCulture) == 0)
                                .Value.Trim('"');
            }

            return fileName;
        }

        /// <summary>
        /// Parses the utf 8 encoded filename.
        /// </summary>
        /// <param name="fileName">Name of the file.</param>
        /// <returns>The parsed filename.</returns>
        public static string ParseUtf8EncodedFilename(string fileName)
        {
            // Only values with the exact "UTF-8''" prefix and an empty language tag are
            // percent-decoded; any other value is returned as it is.
            if (!fileName.StartsWith("UTF-8''"))
            {
                return fileName;
            }

            // 7 is the length of the "UTF-8''" prefix.
            fileName = fileName.Substring(7);

            // The work is done on bytes so that each %XX escape yields one raw byte, and
            // multi-byte sequences are rebuilt only at the end.
            var intermediate = Encoding.UTF8.GetBytes(fileName);

            using (var result = new MemoryStream())
            {
                var index = 0;

                while (index < intermediate.Length)
                {
                    var current = intermediate[index];

                    if (current != '%')
                    {
                        result.WriteByte(current);
                        index++;
                        continue;
                    }

                    // The two characters after '%' are read as a hex byte, and the index skips all
                    // three characters.
                    var hexValue = Encoding.UTF8.GetString(new[] { intermediate[index + 1], intermediate[index + 2] });
                    result.WriteByte(Convert.ToByte(hexValue, 16));
                    index += 3;
                }

                result.Position = 0;

                // The collected bytes are read as UTF-8, so "%C3%A9.txt" becomes "é.txt".
                return Encoding.UTF8.GetString(result.ToArray());
            }
        }

        /// <summary>
        /// Extracts the key value pairs from HTTP header values.
        /// </summary>
        /// <param name="headerValue">The header value.</param>
        /// <returns>The extracted dictionary.</returns>
        /// <example>&lt;value&gt;;&lt;key1&gt;=&lt;value1&gt;;&lt;key2&gt;=&lt;value2&gt;... </example>
        public static Dictionary<string, string> ExtractKeyValuePairsFromHeaderValue(string headerValue)
        {
            // Dictionary.Add throws if the same trimmed key appears twice in one header.
            var extractedPairs = new Dictionary<string, string>();
            var characters = headerValue.ToArray();
            var insideQuotes = false;
            // Characters go to the key until the first unquoted '='. After that they go to the
            // value, and later unquoted '=' signs are dropped.
            var readKeyEnabled = true;
            var key = string.Empty;
            var value = string.Empty;

            foreach (var c in characters)
            {
                // An unquoted ';' closes the current pair; a segment with an empty key, such as in
                // ";;", is discarded.
                if (c == ';' && !insideQuotes)
                {
                    if (!string.IsNullOrEmpty(key))
                    {
                        extractedPairs.Add(key.Trim(), value.Trim());
                    }

                    key = string.Empty;
                    value = string.Empty;
                    readKeyEnabled = true;
                    continue;
                }

                if (c == '=' && !insideQuotes)
                {
                    readKeyEnabled = false;
                    continue;
                }

                // Quote characters only switch the quoting state; they are still stored in the key
                // or value.
                if (c == '"')
                {
                    insideQuotes = !insideQuotes;
                }

                if (readKeyEnabled)
                {
                    key += c;
                }
                else
                {
                    value += c;
                }
            }

            // The last pair has no closing ';', so it is added after the loop.
            if (!string.IsNullOrEmpty(key))
            {
                extractedPairs.Add(key.Trim(), value.Trim());
            }

            return extractedPairs;
        }
    }
}
