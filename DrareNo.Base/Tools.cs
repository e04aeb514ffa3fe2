using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;

namespace DrareNo
{
    /// <summary>Conversions and file helpers shared by the connectors.</summary>
    public static class Tools
    {
        static readonly Dictionary<string, string> MimeTypes = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            {".pdf", "application/pdf"}, {".tif", "image/tiff"}, {".tiff", "image/tiff"}, {".jpg", "image/jpeg"},
            {".jpeg", "image/jpeg"}, {".png", "image/png"}, {".gif", "image/gif"}, {".bmp", "image/bmp"},
            {".txt", "text/plain"}, {".xml", "text/xml"}, {".htm", "text/html"}, {".html", "text/html"},
            {".csv", "text/csv"}, {".json", "application/json"}, {".zip", "application/zip"},
            {".doc", "application/msword"}, {".xls", "application/vnd.ms-excel"},
            {".docx", "application/vnd.openxmlformats-officedocument.wordprocessingml.document"},
            {".xlsx", "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet"},
            {".msg", "application/vnd.ms-outlook"}, {".eml", "message/rfc822"}
        };

        public static string Encrypt(string value) => DrareNo.Base.Crypto.Encrypt(value);

        public static string Decrypt(string value) => DrareNo.Base.Crypto.Decrypt(value);

        /// <summary>Reads a date in the current culture, then in the invariant one (ISO forms).</summary>
        public static DateTime CreateDateTime(string value)
        {
            if (DateTime.TryParse(value, CultureInfo.CurrentCulture, DateTimeStyles.None, out var date))
                return date;
            return DateTime.Parse(value, CultureInfo.InvariantCulture);
        }

        public static double CreateDouble(string value) => CreateDouble(value, NumberStyles.Float | NumberStyles.AllowThousands);

        /// <summary>Accepts either decimal separator: the current culture's, then the invariant one.</summary>
        public static double CreateDouble(string value, NumberStyles styles)
        {
            if (Double.TryParse(value, styles, CultureInfo.CurrentCulture, out var d))
                return d;
            return Double.Parse(value, styles, CultureInfo.InvariantCulture);
        }

        public static double CreateFloat(string value, NumberStyles styles) => CreateDouble(value, styles);

        public static Guid CreateGuid(string value) => new Guid(value.Trim());

        public static bool IsGuid(string value) => Guid.TryParse(value, out _);

        /// <summary>True for true/yes/y/on/1 (any case); false for anything else.</summary>
        public static bool CreateLogical(string value)
        {
            if (String.IsNullOrEmpty(value))
                return false;
            switch (value.Trim().ToLowerInvariant())
            {
                case "true": case "yes": case "y": case "on": case "1": case "-1":
                    return true;
            }
            return false;
        }

        public static string GetMimeTypeFromFileExtension(string extension)
        {
            if (String.IsNullOrEmpty(extension))
                return "application/octet-stream";
            if (!extension.StartsWith("."))
                extension = "." + extension;
            return MimeTypes.TryGetValue(extension, out var mime) ? mime : "application/octet-stream";
        }

        public static byte[] ReadContentFromFile(string path) => File.ReadAllBytes(path);

        public static long ToUnixTimeMillis(DateTime date) => new DateTimeOffset(date).ToUnixTimeMilliseconds();

        /// <summary>The UTC time of a count of Unix milliseconds (the inverse of ToUnixTimeMillis).</summary>
        public static DateTime FromUnixTimeMillis(this long millis) => DateTimeOffset.FromUnixTimeMilliseconds(millis).UtcDateTime;

        /// <summary>Throws InvalidURL unless the text is an absolute URI.</summary>
        public static Uri ValidateUri(string value)
        {
            if (String.IsNullOrEmpty(value) || !Uri.TryCreate(value, UriKind.Absolute, out var uri))
                throw new ICException(ErrorCode.InvalidURL, "Invalid URL", "Invalid URL '" + value + "'");
            return uri;
        }

        /// <summary>The "Templates" folder beside the base assembly (created when missing).</summary>
        public static string GetTemplatesDir()
        {
            var dir = Path.Combine(Path.GetDirectoryName(typeof(Tools).Assembly.Location) ?? ".", "Templates");
            Directory.CreateDirectory(dir);
            return dir;
        }
    }
}

namespace DrareNo.Base
{
    /// <summary>
    /// Reversible encryption of the passwords kept in configuration files (AES, Base64 text).
    /// A value that is not such a text is taken to be a password written in clear and is returned
    /// unchanged by Decrypt.
    /// </summary>
    public static class Crypto
    {
        static readonly byte[] Salt = Encoding.ASCII.GetBytes("DrareNo.Base.Crypto");

        static Aes Create()
        {
            var aes = Aes.Create();
            using (var kdf = new Rfc2898DeriveBytes("DrareNo", Salt, 1000))
            {
                aes.Key = kdf.GetBytes(32);
                aes.IV = kdf.GetBytes(16);
            }
            return aes;
        }

        public static string Encrypt(string value)
        {
            if (String.IsNullOrEmpty(value))
                return "";
            using (var aes = Create())
            using (var enc = aes.CreateEncryptor())
            {
                var data = Encoding.UTF8.GetBytes(value);
                return Convert.ToBase64String(enc.TransformFinalBlock(data, 0, data.Length));
            }
        }

        public static string Decrypt(string value)
        {
            if (String.IsNullOrEmpty(value))
                return "";
            try
            {
                var data = Convert.FromBase64String(value);
                using (var aes = Create())
                using (var dec = aes.CreateDecryptor())
                {
                    return Encoding.UTF8.GetString(dec.TransformFinalBlock(data, 0, data.Length));
                }
            }
            catch (Exception e) when (e is FormatException || e is ArgumentException)
            {
                return value;
            }
            catch (CryptographicException)
            {
                return value;
            }
        }
    }

    /// <summary>Hands out "name (1).ext", "name (2).ext"... for a name that already exists.</summary>
    public class Renamer
    {
        readonly string _stem;
        readonly string _extension;
        int _count;

        Renamer(string name)
        {
            name = name ?? "";
            _extension = Path.GetExtension(name);
            _stem = name.Substring(0, name.Length - _extension.Length);
        }

        public static Renamer Init(string name) => new Renamer(name);

        public string Next() => String.Format("{0} ({1}){2}", _stem, ++_count, _extension);
    }

    /// <summary>Reads and writes INI files ([section] key=value), as the Windows profile API does.</summary>
    public static class Ini
    {
        // Connectors of one process share the token file: a write (read, change, rewrite) is not interleaved with another's.
        static readonly object Lock = new object();

        static List<string> ReadLines(string path)
        {
            lock (Lock)
                return File.Exists(path) ? new List<string>(File.ReadAllLines(path)) : new List<string>();
        }

        static bool IsSection(string line, string section) =>
            line.Trim().StartsWith("[") && String.Equals(line.Trim().Trim('[', ']'), section, StringComparison.OrdinalIgnoreCase);

        public static List<string> GetKeys(string path, string section)
        {
            var keys = new List<string>();
            var inSection = false;
            foreach (var line in ReadLines(path))
            {
                var l = line.Trim();
                if (l.StartsWith("["))
                    inSection = IsSection(l, section);
                else if (inSection && l.Contains("=") && !l.StartsWith(";"))
                    keys.Add(l.Substring(0, l.IndexOf('=')).Trim());
            }
            return keys;
        }

        public static string GetValue(string path, string section, string key, string defaultValue)
        {
            var inSection = false;
            foreach (var line in ReadLines(path))
            {
                var l = line.Trim();
                if (l.StartsWith("["))
                    inSection = IsSection(l, section);
                else if (inSection && l.Contains("=") && String.Equals(l.Substring(0, l.IndexOf('=')).Trim(), key, StringComparison.OrdinalIgnoreCase))
                    return l.Substring(l.IndexOf('=') + 1).Trim();
            }
            return defaultValue;
        }

        /// <summary>Sets key=value in the section, adding the section or key as needed; a null value removes the key.</summary>
        public static bool WriteValue(string path, string section, string key, string value)
        {
            lock (Lock)
                return Write(path, section, key, value);
        }

        static bool Write(string path, string section, string key, string value)
        {
            var lines = ReadLines(path);
            var start = lines.FindIndex(l => IsSection(l, section));
            if (start < 0)
            {
                if (value == null)
                    return true;
                lines.Add("[" + section + "]");
                lines.Add(key + "=" + value);
            }
            else
            {
                var end = lines.FindIndex(start + 1, l => l.Trim().StartsWith("["));
                if (end < 0)
                    end = lines.Count;
                var at = lines.FindIndex(start + 1, end - start - 1,
                    l => l.Contains("=") && String.Equals(l.Substring(0, l.IndexOf('=')).Trim(), key, StringComparison.OrdinalIgnoreCase));
                if (at >= 0)
                {
                    if (value == null)
                        lines.RemoveAt(at);
                    else
                        lines[at] = key + "=" + value;
                }
                else if (value != null)
                    lines.Insert(end, key + "=" + value);
            }
            var dir = Path.GetDirectoryName(Path.GetFullPath(path));
            Directory.CreateDirectory(dir);
            File.WriteAllLines(path, lines);
            return true;
        }
    }

    /// <summary>Logger under the framework's namespace (some connectors name it so).</summary>
    public class Logger : DrareNo.Logger
    {
    }

    /// <summary>The error levels under the framework's namespace (some connectors alias them so).</summary>
    public static class ErrorLevel
    {
        public const DrareNo.ErrorLevel None = DrareNo.ErrorLevel.None;
        public const DrareNo.ErrorLevel Info = DrareNo.ErrorLevel.Info;
        public const DrareNo.ErrorLevel Warning = DrareNo.ErrorLevel.Warning;
        public const DrareNo.ErrorLevel Error = DrareNo.ErrorLevel.Error;
        public const DrareNo.ErrorLevel Faulted = DrareNo.ErrorLevel.Faulted;
        public const DrareNo.ErrorLevel SWITCH = DrareNo.ErrorLevel.SWITCH;
    }
}
