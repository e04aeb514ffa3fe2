using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace IPSxCore
{
    /// <summary>
    /// Password hashing and checking, authentication tokens, and the reversible encryption of
    /// secrets stored in projects (connection strings, archive passwords), marked "hash:".
    /// </summary>
    public static class Crypto
    {
        public const string EncryptedPrefix = "hash:";
        private const string UserPrefix = "$p$";
        private const string SharedPrefix = "$s$";
        private const int Iterations = 10000;
        private const int HashSize = 32;

        // The key of the stored secrets is derived from a fixed phrase, so that a project opened on
        // another station can still read them.
        private static readonly byte[] SecretKey = new Rfc2898DeriveBytes("IPSxCore stored settings", Encoding.UTF8.GetBytes("IPSxCore.Crypto"), Iterations).GetBytes(32);

        #region Stored secrets

        /// <summary>"hash:" + the encrypted text (AES, random IV), or the text itself when null or empty.</summary>
        public static string Encrypt(string text)
        {
            if (string.IsNullOrEmpty(text))
                return text;
            using (var aes = Aes.Create())
            {
                aes.Key = SecretKey;
                aes.GenerateIV();
                using (var encryptor = aes.CreateEncryptor())
                {
                    var plain = Encoding.UTF8.GetBytes(text);
                    var cipher = encryptor.TransformFinalBlock(plain, 0, plain.Length);
                    return EncryptedPrefix + Convert.ToBase64String(aes.IV.Concat(cipher).ToArray());
                }
            }
        }

        /// <summary>The text Encrypt was given; a value without "hash:" is returned as it is.</summary>
        public static string Decrypt(string value)
        {
            if (string.IsNullOrEmpty(value) || !value.StartsWith(EncryptedPrefix, StringComparison.Ordinal))
                return value;
            var data = Convert.FromBase64String(value.Substring(EncryptedPrefix.Length));
            using (var aes = Aes.Create())
            {
                aes.Key = SecretKey;
                aes.IV = data.Take(16).ToArray();
                using (var decryptor = aes.CreateDecryptor())
                    return Encoding.UTF8.GetString(decryptor.TransformFinalBlock(data, 16, data.Length - 16));
            }
        }

        #endregion

        #region Hashes and passwords

        /// <summary>SHA-256 of the text, as hexadecimal (footprints of project contents).</summary>
        public static string Hash(string text)
        {
            using (var sha = SHA256.Create())
                return ToHex(sha.ComputeHash(Encoding.UTF8.GetBytes(text ?? "")));
        }

        public static string Hash(byte[] data)
        {
            using (var sha = SHA256.Create())
                return ToHex(sha.ComputeHash(data ?? new byte[0]));
        }

        public static string GenerateSalt()
        {
            var salt = new byte[16];
            using (var random = RandomNumberGenerator.Create())
                random.GetBytes(salt);
            return Convert.ToBase64String(salt);
        }

        private static string Derive(string password, string salt)
        {
            using (var pbkdf2 = new Rfc2898DeriveBytes(password ?? "", Encoding.UTF8.GetBytes(salt ?? ""), Iterations))
                return Convert.ToBase64String(pbkdf2.GetBytes(HashSize));
        }

        /// <summary>The stored form of a local user's password: "$p$salt$hash" (new salt each time).</summary>
        public static string HashPwd(string password)
        {
            var salt = GenerateSalt();
            return UserPrefix + salt + "$" + Derive(password, salt);
        }

        /// <summary>The password against a local user's hash, or a server user's shared secret (as a station keeps the server's users).</summary>
        public static bool CheckUserPwd(string password, string stored)
        {
            return Check(UserPrefix, password, stored) || Check(SharedPrefix, password, stored);
        }

        /// <summary>The shared secret of a remote user from the account salt: "$s$salt$hash".</summary>
        public static string GenerateSharedPassword(string password, string salt)
        {
            return SharedPrefix + salt + "$" + Derive(password, salt);
        }

        public static bool CheckSharedPassword(string password, string stored)
        {
            return Check(SharedPrefix, password, stored);
        }

        private static bool Check(string prefix, string password, string stored)
        {
            if (stored == null || !stored.StartsWith(prefix, StringComparison.Ordinal))
                return false;
            var parts = stored.Substring(prefix.Length).Split('$');
            if (parts.Length != 2)
                return false;
            return SlowEquals(Derive(password, parts[0]), parts[1]);
        }

        /// <summary>
        /// Brings a stored password to the current form: a value in neither form is an old
        /// plain password and is hashed (needMigration set). Null stays null.
        /// </summary>
        public static string MigratePwd(string stored, ref bool needMigration)
        {
            if (stored == null || stored.StartsWith(UserPrefix, StringComparison.Ordinal) || stored.StartsWith(SharedPrefix, StringComparison.Ordinal))
                return stored;
            needMigration = true;
            return HashPwd(stored);
        }

        /// <summary>At least 8 characters, with a lower-case and an upper-case letter and a digit.</summary>
        public static bool CheckPasswordPolicy(string password)
        {
            return password != null && password.Length >= 8 && password.Any(char.IsLower) && password.Any(char.IsUpper) && password.Any(char.IsDigit);
        }

        #endregion

        #region Authentication tokens

        /// <summary>The token a client proves its secret with: "nonce:HMAC-SHA256(secret, nonce)".</summary>
        public static string GenerateAuthenticationToken(string secret, string nonce)
        {
            using (var hmac = new HMACSHA256(Encoding.UTF8.GetBytes(secret ?? "")))
                return nonce + ":" + Convert.ToBase64String(hmac.ComputeHash(Encoding.UTF8.GetBytes(nonce ?? "")));
        }

        public static bool CheckAuthenticationToken(string secret, string token)
        {
            if (string.IsNullOrEmpty(token))
                return false;
            int colon = token.LastIndexOf(':');
            if (colon < 0)
                return false;
            return SlowEquals(GenerateAuthenticationToken(secret, token.Substring(0, colon)), token);
        }

        #endregion

        private static bool SlowEquals(string a, string b)
        {
            if (a == null || b == null || a.Length != b.Length)
                return false;
            int difference = 0;
            for (int i = 0; i < a.Length; i++)
                difference |= a[i] ^ b[i];
            return difference == 0;
        }

        internal static string ToHex(byte[] bytes)
        {
            var text = new StringBuilder(bytes.Length * 2);
            foreach (var b in bytes)
                text.Append(b.ToString("x2"));
            return text.ToString();
        }
    }
}
