/*
 * Finds a bundled MAPI helper executable that matches the OS bitness. It runs that helper as a
 * hidden child process, either to send mail from a directory or to read the current user's email
 * address. Non-zero exit codes become exceptions with localized messages. The helper path is
 * looked up lazily and cached in a static field. The user's address is cached too, and SendEmail
 * refreshes it before sending.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using IPSxCore;
using WPFLocalizeExtension.Engine;

namespace DraneTia
{
    public class MapiUtils
    {
        private static String mapiExePath;
        private static String currentUserEmail;
        public static string GetMapi()
        {
            // A null result means the bitness is unknown; GetMapi then returns null, and
            // MapiExePath turns that into an exception.
            bool? is64BitOS = OsDetector.Is64BitMapi;
            if (is64BitOS == null)
                return null;

            String path = String.Empty;
            if (is64BitOS.Value)
                path = Path.Combine(SystemVariables.GetApplicationDir(),"Mapi64", "DraneTia.Mail.MapiAddressBookamd64.exe");
            else
                path = Path.Combine(SystemVariables.GetApplicationDir(),"DraneTia.Mail.MapiAddressBookx86.exe");

            // A missing file yields null instead of a path, so MapiExePath can report the
            // localized InvalidMapi error.
            if (!File.Exists(path))
                return null;

            return path;
        }
        public static String MapiExePath
        {
            get
            {
                // The path is cached only on success; after a failed lookup the field stays null,
                // so the next access tries again.
                if (mapiExePath == null)
                {
                    mapiExePath = GetMapi();
                    if (String.IsNullOrEmpty(mapiExePath))
                        throw new Exception(Babl.GetString("InvalidMapi"));
                }
                return mapiExePath;
            }
        }

        public static void SendEmail(String directoryPath)
        {
            // Querying the user's address first also fails fast: a non-zero exit from that run
            // throws, so no send is attempted.
            GetUserEmail();
            Process process = new Process();
            process.StartInfo.FileName = MapiExePath;
            // The directory is quoted so that paths with spaces or quotes reach the helper as a
            // single argument.
            process.StartInfo.Arguments = "-s " + QuoteArgument(directoryPath);
            process.StartInfo.UseShellExecute = false;
            process.StartInfo.CreateNoWindow = true;
            process.StartInfo.RedirectStandardOutput = false;

            process.Start();
            process.WaitForExit();


            int exitCode = process.ExitCode;
            if (exitCode != 0)
            {
                String msg;
                // The cast to uint lets codes above 0x7FFFFFFF, which arrive as negative ints,
                // match these hex constants.
                switch ((uint)exitCode)
                {
                    case 0x80070002: //cancel
                        // Returning without an exception makes this outcome look like success to
                        // the caller.
                        return;                        
                    case 0xF0000001://mapi no installado
                        msg = Babl.GetString("InvalidMapi");
                        break;
                    case 0xF0000002://fallo al abrir mapi
                        msg = Babl.GetString("SmtpConnectionError");
                        msg = String.Format(msg, "Mapi");
                        break;
                    case 0xF0000003: //lista llena de 0 invalida
                        msg = Babl.GetString("InvalidRecipients");
                        break;
                    default:
                        msg = Babl.GetString("MapiInternalError");
                        // Unknown codes are inserted into the message as unsigned numbers.
                        msg = String.Format(msg, (uint)exitCode);
                        break;
                }
                throw new Exception(msg);

            }
        }

        /// <summary>
        /// Applies Windows command-line escaping, where backslashes matter only before a quote or
        /// the closing quote. For example, a"b becomes "a\"b" and C:\a b\ becomes "C:\a b\\".
        /// </summary>
        static String QuoteArgument(String value)
        {
            // A null value becomes an empty quoted argument.
            if (value == null)
                return "\"\"";

            StringBuilder builder = new StringBuilder("\"");
            int backslashes = 0;
            foreach (char c in value)
            {
                if (c == '\\')
                {
                    backslashes++;
                    continue;
                }
                if (c == '"')
                {
                    builder.Append('\\', backslashes * 2 + 1);
                }
                else
                {
                    builder.Append('\\', backslashes);
                }
                builder.Append(c);
                backslashes = 0;
            }
            // Trailing backslashes are doubled so they do not escape the closing quote.
            builder.Append('\\', backslashes * 2);
            builder.Append('"');
            return builder.ToString();
        }

        static void GetUserEmail()
        {

            Process process = new Process();
            process.StartInfo.FileName = MapiExePath;
            process.StartInfo.Arguments = "-u";
            process.StartInfo.UseShellExecute = false;
            process.StartInfo.CreateNoWindow = true;
            process.StartInfo.RedirectStandardOutput = true;
            process.StartInfo.StandardOutputEncoding = Encoding.Unicode;

            process.Start();
            // ReadLine runs before WaitForExit so the child cannot stall on a full output pipe.
            // Only the first line is read.
            String mail = process.StandardOutput.ReadLine();
            process.WaitForExit();


            // The address is stored even when the exit code below then throws.
            if (mail != null)
                currentUserEmail = mail.Trim();
            if (process.ExitCode != 0)
            {
                throw new Exception(Babl.GetString("InvalidMapi"));
            }
            return;
        }

        public static String CurrentUserEmail
        {
            get
            {
                // A null result, meaning the helper printed nothing, triggers a new helper run on
                // every access.
                if (currentUserEmail == null)
                    GetUserEmail();
                return currentUserEmail;
            }
        }
           
       
    }
}
