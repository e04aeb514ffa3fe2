/*
 * Builds MLogin login messages and sets their Password field, either to an MD5 hex digest or to
 * the password RSA-encrypted and base64-encoded. The Complete methods set only Password, so the
 * MLogin they receive gets its database, user, language and on-behalf-of fields from
 * PrepareLoginInf. GetRSAPassword produces the same RSA text without needing an MLogin.
 */
using TorroVan.Messages;
using System;
using System.IO;
using System.Text;
using System.Security.Cryptography;

namespace TorroVan.LowLevel
{
    public class LoginTools
    {
        public static MLogin PrepareLoginInf(string database, string username, string onBehalfOf, string language)
        {
            MLogin logininf = new MLogin();
            logininf.Database = new MCode();
            logininf.Database.Code = database;

            logininf.User = new MCode();
            logininf.User.Code = username;

            logininf.Language = language;

            // OnBehalfOf stays unset, rather than holding an empty MCode, when the argument is
            // null or empty, so the field is present only for a non-empty code.
            if (!string.IsNullOrEmpty(onBehalfOf))
            {
                logininf.OnBehalfOf = new MCode();
                logininf.OnBehalfOf.Code = onBehalfOf;
            }

            return logininf;
        }

        /// <summary>
        /// Hashes the password as UTF-8 without a byte-order mark. DecodeHexStr then turns the
        /// 16-byte digest into 32 lowercase hex characters.
        /// </summary>
        public static void CompleteLoginInfWithMD5Hash(MLogin logininf, string password)
        {
            // Convert the string to a byte[]
            byte[] buffer = new UTF8Encoding(false).GetBytes(password);

            // Compute the hash
            MD5CryptoServiceProvider md5handle = new MD5CryptoServiceProvider();
            byte[] sig = md5handle.ComputeHash(buffer); // byte array

            // Return a Hexa String
            logininf.Password = DecodeHexStr(sig);
        }

        public static void CompleteLoginInfWithRSAPassword(MLogin logininf, string password)
        {
            // Convert the string to a byte[]
            byte[] buffer = new UTF8Encoding(false).GetBytes(password);

            // Encrypt with the public key
            RSACryptoServiceProvider rsa = new RSACryptoServiceProvider();
            // Imports a fixed public key from its base64 exponent and modulus and encrypts with
            // PKCS#1 v1.5 padding (fOAEP false). That padding is random, so the output differs
            // between calls for the same password. Input longer than the key allows makes Encrypt
            // throw CryptographicException.
            byte[] exponent = Convert.FromBase64String("AQAB");
            byte[] modulus = Convert.FromBase64String("c9VYGsXNtIOUo2ODXRrqOAQ84U4QoLvja319d1bCuXY+yDwoNVl6RcdjxgCnFBDGE+Wi3VtLlj7QfPEA6w68N+C74KqYHmyBAeGysJ5JL3JF7imKlyWqqBcZ3jtonGsNIx6FwQ5cpZevYOJeEtpa1AVDvaANRD+q8BwXQmh/6+M=");
            rsa.ImportParameters(new RSAParameters() { Exponent = exponent, Modulus = modulus });
            byte[] crypted_password = rsa.Encrypt(buffer, false);

            // Return a base64 String
            logininf.Password = Convert.ToBase64String(crypted_password);
        }

        /// <summary>
        /// Same key and encryption as CompleteLoginInfWithRSAPassword, but returns the base64 text
        /// instead of storing it.
        /// </summary>
        public static string GetRSAPassword(string password)
        {
            // Convert the string to a byte[]
            byte[] buffer = new UTF8Encoding(false).GetBytes(password);

            // Encrypt with the public key
            RSACryptoServiceProvider rsa = new RSACryptoServiceProvider();
            byte[] exponent = Convert.FromBase64String("AQAB");
            byte[] modulus = Convert.FromBase64String("c9VYGsXNtIOUo2ODXRrqOAQ84U4QoLvja319d1bCuXY+yDwoNVl6RcdjxgCnFBDGE+Wi3VtLlj7QfPEA6w68N+C74KqYHmyBAeGysJ5JL3JF7imKlyWqqBcZ3jtonGsNIx6FwQ5cpZevYOJeEtpa1AVDvaANRD+q8BwXQmh/6+M=");
            rsa.ImportParameters(new RSAParameters() { Exponent = exponent, Modulus = modulus });
            byte[] crypted_password = rsa.Encrypt(buffer, false);

            // Return a base64 String
            return Convert.ToBase64String(crypted_password);
        }

        /// <summary>
        /// Encodes each byte as two lowercase hex digits, high nibble first. For a nibble of 10 or
        /// more, 'W' plus the nibble gives 'a' to 'f'. For example, 0xAB gives 10, which becomes
        /// 'a', then 11, which becomes 'b', so "ab"; 0x05 gives "05".
        /// </summary>
        private static string DecodeHexStr(byte[] buf)
        {
            int len = buf.Length;
            int pos = 0;

            StringWriter sw = new StringWriter();

            while (len-- > 0)
            {
                byte b1 = buf[pos++];

                int n1 = (b1 >> 4) & 0xf;
                sw.Write((char)(n1 >= 10 ? ('W' + n1) : ('0' + n1)));

                n1 = (b1 & 0xf);
                sw.Write((char)(n1 >= 10 ? ('W' + n1) : ('0' + n1)));
            }
            return sw.ToString();
        }
    }
}
