/*
 * Converts path parameters to and from a form built only from ASCII letters, digits and '_'.
 * EncodePathParameter escapes every other byte of the string's encoded form, and
 * DecodePathParameter reverses this with the same Encoding, which both sides must agree on.
 */
using System;
using System.IO;
using System.Text;

namespace LanvaLio.Connection
{
  public static class PathParameterCodec
  {
    private static readonly char SpecialChar = '_';

    public static string EncodePathParameter(string pathParameter, Encoding currentEncoding)
    {
      // This one-byte buffer is reused so that GetString and BitConverter.ToString each handle a
      // single byte at a time.
      byte[] rawByte = new byte[1];
      StringBuilder encodedPathParameterBuilder = new StringBuilder();

      foreach (byte currentByte in currentEncoding.GetBytes(pathParameter))
      {
        rawByte[0] = currentByte;

        if ((currentByte >= '0' && currentByte <= '9') || (currentByte >= 'A' && currentByte <= 'Z') || (currentByte >= 'a' && currentByte <= 'z'))
        {
          encodedPathParameterBuilder.Append(currentEncoding.GetString(rawByte));
        }
        else if (currentByte == '_')
        {
          encodedPathParameterBuilder.Append(SpecialChar);
          encodedPathParameterBuilder.Append(SpecialChar);
        }
        else
        {
          encodedPathParameterBuilder.Append(SpecialChar);
          // BitConverter.ToString on one byte gives two uppercase hex digits without dashes; for
          // example with UTF-8, "a b" becomes "a_20b", "x_y" becomes "x__y" and "é" becomes
          // "_C3_A9".
          encodedPathParameterBuilder.Append(BitConverter.ToString(rawByte));
        }
      }

      return encodedPathParameterBuilder.ToString();
    }

    public static string DecodePathParameter(string encodedPathParameter, Encoding currentEncoding)
    {
      try
      {
        using (MemoryStream rawBytes = new MemoryStream())
        {
          // The index advances by 2 for "__", by 3 for "_XX" and by 1 otherwise, so every escape
          // is consumed whole.
          for (int currentIndex = 0; currentIndex < encodedPathParameter.Length;)
          {
            if (encodedPathParameter[currentIndex] == SpecialChar)
            {
              // '_' special-character detected.
              if (currentIndex + 1 >= encodedPathParameter.Length)
              {
                // '_' was last character of encoded path-parameter; this should never occur.
                throw new ArgumentException();
              }

              if (encodedPathParameter[currentIndex + 1] == SpecialChar)
              {
                // "__" detected...
                rawBytes.WriteByte(Convert.ToByte(SpecialChar));
                currentIndex += 2;
              }
              else
              {
                // '_XX' detected...
                if (currentIndex + 2 >= encodedPathParameter.Length)
                {
                  // '_' was followed by only one character; this should never occur.
                  throw new ArgumentException();
                }

                // Convert.ToByte with base 16 throws FormatException for non-hex digits such as
                // "_4G", and the catch below turns that into an ArgumentException carrying the
                // input.
                rawBytes.WriteByte(Convert.ToByte(encodedPathParameter.Substring(currentIndex + 1, 2), 16));
                currentIndex += 3;
              }
            }
            else
            {
              // Common character detected.
              byte[] oneByte = currentEncoding.GetBytes(encodedPathParameter.Substring(currentIndex, 1));
              // Characters outside the escape form are taken as they stand and re-encoded, so the
              // decoder also accepts input the encoder would never produce.
              rawBytes.Write(oneByte, 0, oneByte.Length);
              currentIndex++;
            }
          }

          rawBytes.Position = 0;
          // All bytes are decoded together, so multi-byte sequences written as several escapes,
          // like "_C3_A9", rebuild one character.
          return currentEncoding.GetString(rawBytes.ToArray());
        }
      }
      catch (Exception ex) when (ex is ArgumentException || ex is OverflowException || ex is FormatException)
      {
        // Most likely, the encoded path-parameter was invalid (e.g. special-character not followed by two hexadecimal letters)
        throw new ArgumentException("Unable to decode path parameter with value '" + encodedPathParameter + " '.");
      }
    }
  }
}
