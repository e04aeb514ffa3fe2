/*
 * Converts a string into a path segment made only of ASCII letters, digits and '_', and back
 * again. Encoding works on the bytes of the given Encoding: letters and digits are kept, '_' is
 * doubled, and every other byte becomes '_' followed by two uppercase hex digits. Decoding
 * reverses this into a byte stream and must use the same Encoding. In UTF-8, "a b_" encodes to
 * "a_20b__".
 */
namespace TorroVan.Tools
{
    using System;
    using System.IO;
    using System.Text;

    /// <summary>
    /// Encoder and decoder for Virtual JSON Rest API URLs
    /// </summary>
    public static class TorroVanPathParameterCodec
    {
        private static char SPECIAL_CHAR = '_';

        public static string EncodePathParameter(string pathParameter, Encoding currentEncoding)
        {
            // BitConverter.ToString on a single byte gives two hex digits with no separator, for
            // example 0x2F gives "2F".
            var oneByte = new byte[1]; // A buffer required due to encoding function being designed to operate on strings.

            StringBuilder encoded = new StringBuilder();
            foreach (var byteToEncode in currentEncoding.GetBytes(pathParameter))
            {
                oneByte[0] = byteToEncode;
                if (
                    // 0-9 -> 0-9
                    (byteToEncode >= '0' && byteToEncode <= '9')
                    ||

                    // A-Z -> A-Z
                    (byteToEncode >= 'A' && byteToEncode <= 'Z')

                    // a-z -> a-z
                    || (byteToEncode >= 'a' && byteToEncode <= 'z'))
                {
                    // A letter or digit byte is turned back into one character; with an
                    // ASCII-compatible encoding such as UTF-8 this is the same character.
                    encoded.Append(currentEncoding.GetString(oneByte));
                }
                else if (byteToEncode == '_')
                {
                    // Doubling the underscore keeps a literal '_' apart from the escape prefix.
                    encoded.Append(SPECIAL_CHAR);
                    encoded.Append(SPECIAL_CHAR);
                }
                else
                {
                    encoded.Append(SPECIAL_CHAR);
                    // Each byte gets its own escape, so "é" in UTF-8 becomes "_C3_A9".
                    encoded.Append(String.Concat(BitConverter.ToString(oneByte)));
                }
            }

            return encoded.ToString();
        }

        public static string DecodePathParameter(string encodedPathParameter, Encoding currentEncoding)
        {
            try
            {
                using (var hexDecoded = new MemoryStream())
                {
                    int i = 0;
                    while (i < encodedPathParameter.Length)
                    {
                        if (encodedPathParameter[i] == SPECIAL_CHAR)
                        {
                            // A lone '_' at the very end cannot be decoded.
                            if (i + 1 >= encodedPathParameter.Length)
                            {
                                throw new ArgumentException();
                            }

                            // "__" stands for one literal underscore byte.
                            if (encodedPathParameter[i + 1] == SPECIAL_CHAR)
                            {
                                hexDecoded.WriteByte(Convert.ToByte(SPECIAL_CHAR));
                                i += 2;
                                continue;
                            }

                            if ((i + 2) >= encodedPathParameter.Length)
                            {
                                throw new ArgumentException();
                            }

                            // Non-hex digits raise a FormatException, which is turned into an
                            // ArgumentException below.
                            hexDecoded.WriteByte(Convert.ToByte(encodedPathParameter.Substring(i + 1, 2), 16));
                            i += 3;
                        }
                        else
                        {
                            // Plain characters are re-encoded to bytes so that they join the
                            // escaped bytes in one stream, which is decoded only once at the end.
                            var byteToEncode = currentEncoding.GetBytes(encodedPathParameter.Substring(i, 1));
                            hexDecoded.Write(byteToEncode, 0, byteToEncode.Length);
                            i += 1;
                        }
                    }

                    hexDecoded.Position = 0;
                    return currentEncoding.GetString(hexDecoded.ToArray());
                }
            }
            catch (Exception exception) when (exception is ArgumentException || exception is OverflowException || exception is FormatException)
            {
                // Argument, overflow and format errors all become one ArgumentException that names
                // the input; the original exception is not attached.
                throw new ArgumentException("Unable to decode path parameter with value '" + encodedPathParameter + " '.");
            }
        }
    }
}
