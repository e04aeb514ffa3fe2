using System.IO;
using System.Security.Authentication;
using System.Security.Cryptography;

namespace IPSxCore.Cryptography
{
    /// <summary>Writes the checksum of an output file next to it.</summary>
    public static class ChecksumHelper
    {
        /// <summary>
        /// Writes &lt;file&gt;.md5 / .sha1 / .sha256 / .sha384 / .sha512 holding the hexadecimal
        /// hash of the file and its name; nothing for None. With a list given, the line is added to
        /// the list's file instead (&lt;list&gt;.md5, ...). Returns the checksum file, or null.
        /// </summary>
        public static string WriteChecksum(HashAlgorithmType algorithm, string file, string list = null)
        {
            string extension;
            HashAlgorithm hash;
            switch (algorithm)
            {
                case HashAlgorithmType.Md5:
                    extension = ".md5";
                    hash = MD5.Create();
                    break;
                case HashAlgorithmType.Sha1:
                    extension = ".sha1";
                    hash = SHA1.Create();
                    break;
                case HashAlgorithmType.Sha256:
                    extension = ".sha256";
                    hash = SHA256.Create();
                    break;
                case HashAlgorithmType.Sha384:
                    extension = ".sha384";
                    hash = SHA384.Create();
                    break;
                case HashAlgorithmType.Sha512:
                    extension = ".sha512";
                    hash = SHA512.Create();
                    break;
                default:
                    return null;
            }
            using (hash)
            {
                byte[] value;
                using (var stream = File.OpenRead(file))
                    value = hash.ComputeHash(stream);
                var checksumFile = (list ?? file) + extension;
                string line = Crypto.ToHex(value) + " *" + Path.GetFileName(file) + "\n";
                if (list == null)
                    File.WriteAllText(checksumFile, line);
                else
                    File.AppendAllText(checksumFile, line);
                return checksumFile;
            }
        }
    }
}
