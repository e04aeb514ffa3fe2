/*
 * Decodes header parameter values that start with UTF-8'' and hold percent-encoded text, and
 * splits a header value into trimmed name/value pairs at semicolons outside double quotes. The two
 * methods share no state and work only on their string argument.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace LanvaLio.Tools
{
    internal static class HttpResponseHeadersParser
    {
        /// <summary>
        /// Values without the exact, case-sensitive UTF-8'' prefix come back unchanged. Otherwise
        /// each %XX triple becomes one byte, other bytes pass through, and the result is decoded as
        /// UTF-8, so "UTF-8''caf%C3%A9" yields "café".
        /// </summary>
        public static string ParseUtf8EncodedValue(string value)
        {
            if(!value.StartsWith("UTF-8''"))
            {
                return value;
            }

            // Seven is the length of the prefix UTF-8''.
            value = value.Substring(7);
            var bytes = System.Text.Encoding.UTF8.GetBytes(value);
            using (var memoryStream = new MemoryStream())
            {
                int index = 0;
                while(index < bytes.Length)
                {
                    byte targetByte = bytes[index];
                    // 37 is the ASCII percent sign.
                    if(targetByte != 37)
                    {                    
                        memoryStream.WriteByte(targetByte);
                        index++;
                    }
                    else
                    {
                        string hex = System.Text.Encoding.UTF8.GetString(new byte[] { bytes[index + 1], bytes[index + 2] });
                        memoryStream.WriteByte(System.Convert.ToByte(hex, 16));
                        index += 3;
                    }
                }

                memoryStream.Position = 0;
                return Encoding.UTF8.GetString(memoryStream.ToArray());
            }
        }

        /// <summary>
        /// A ';' outside quotes ends a pair, and an '=' outside quotes switches from name to value.
        /// Quote marks are kept in the value. Pairs with an empty name are skipped, and a repeated
        /// name makes Dictionary.Add throw. For example, attachment; filename="a;b.txt" gives
        /// attachment with an empty value and filename with "a;b.txt", quotes included.
        /// </summary>
        public static Dictionary<string, string> ExtractKeyValuePairsFromHeaderValue(string headerValue)
        {
            var keyValuePairs = new Dictionary<string, string>();

            char[] chars = headerValue.ToArray();
            bool isInAQuotedValue = false;
            bool isKey = true;
            string currentKey = string.Empty;
            string currentValue = string.Empty;

            foreach(char c in chars)
            {
                if(c == ';' && !isInAQuotedValue)
                {
                    if(!string.IsNullOrEmpty(currentKey))
                    {
                        keyValuePairs.Add(currentKey.Trim(), currentValue.Trim());
                    }
                    currentKey = string.Empty;
                    currentValue = string.Empty;
                    isKey = true;
                    continue;
                }

                if(c == '=' && !isInAQuotedValue)
                {
                    isKey = false;
                    continue;
                }

                if(c == '"')
                {
                    isInAQuotedValue = !isInAQuotedValue;
                }

                if(isKey)
                {
                    currentKey += c.ToString();
                }
                else
                {
                    currentValue += c.ToString();
                }
            }

            // Adds the last pair, which has no trailing ';'.
            if(!string.IsNullOrEmpty(currentKey))
            {
                keyValuePairs.Add(currentKey.Trim(), currentValue.Trim());
            }

            return keyValuePairs;
        }
    }
}
