/*
 * Command-line entry point that parses switches into settings and then takes one of two paths. It
 * either writes the input PDF's page count to a file or renders the pages to numbered JPEG files
 * through PDFConverter. Exit code 0 means success, 1 means a usage error or a failed conversion,
 * and 2 means a missing input file.
 */
using System;
using System.Linq;
using System.IO;

namespace IPS12PdfConverter
{
    internal class Program
    {
        private static int ShowSyntax()
        {
            Console.WriteLine("IPS12PdfConverter /c:count /s:input.pdf /d:pages.txt /pw:password");
            Console.WriteLine("IPS12PdfConverter /c:print /s:input.pdf /d:output%d.jpg /ry:resolution /pw:password");
            return 1;
        }

        private static int Main(string[] args)
        {
            // With fewer than three arguments, the usage is printed and the exit code is 1.
            if (args.Length < 3)
                return ShowSyntax();

            string input = null;
            string output = null;
            string password = "";
            // The default index 1 and count 1 make a single run convert every page.
            int thread = 1;
            int totalThread = 1;
            int resolution = 200;
            int quality = 80;
            int annotations = 0;
            PDFConverter converter;
            bool count = false;

            /*
             * argument list syntax: /a:b where a can be
             * pw = password
             * rx = resolution
             * j  = quality
             * ti = thread index
             * tc = thread count
             * s  = pdffile
             * d  = output
             * c  = method (print or count)
             * an = annotations
             */

            foreach (var s in args)
            {
                char f = s.FirstOrDefault();
                // A switch starts with / or - and splits at its first colon, so /s:C:\a.pdf gives
                // key s and value C:\a.pdf, and a switch without a colon is skipped; arguments
                // without a prefix fill input and then output, but only while those are still
                // unset.
                if (f == '/' || f == '-')
                {
                    int q = s.IndexOf(':');
                    if (q <= 0)
                    {
                        continue;
                    }
                    
                    string key = s.Substring(1, q - 1);
                    string value = s.Substring(q + 1);
                    // Carriage returns and line feeds are removed anywhere in the value, not only
                    // at its end.
                    value = value.Replace("\r", "");
                    value = value.Replace("\n", "");
                    // Any /c value other than count selects image conversion, and unknown keys are
                    // ignored; a non-numeric value for a numeric key makes int.Parse throw, and
                    // that exception is not caught here.
                    if (key.Equals("c", StringComparison.InvariantCultureIgnoreCase))
                        count = string.Equals(value, "count", StringComparison.InvariantCultureIgnoreCase);
                    else if (key.Equals("s", StringComparison.InvariantCultureIgnoreCase))
                        input = value;
                    else if (key.Equals("d", StringComparison.InvariantCultureIgnoreCase))
                        output = value;
                    else if (key.Equals("pw", StringComparison.InvariantCultureIgnoreCase))
                        password = value;
                    else if (key.Equals("rx", StringComparison.InvariantCultureIgnoreCase))
                        resolution = int.Parse(value);
                    else if (key.Equals("ti", StringComparison.InvariantCultureIgnoreCase))
                        thread = int.Parse(value);
                    else if (key.Equals("tc", StringComparison.InvariantCultureIgnoreCase))
                        totalThread = int.Parse(value);
                    else if (key.Equals("j", StringComparison.InvariantCultureIgnoreCase))
                        quality = int.Parse(value);
                    else if (key.Equals("an", StringComparison.InvariantCultureIgnoreCase))
                        annotations = int.Parse(value);
                }
                else if (string.IsNullOrEmpty(input))
                    input = s;
                else if (string.IsNullOrEmpty(output))
                    output = s;
            }

            // File.Exists returns false for a null path, so a run that gives no source also ends
            // here with code 2.
            if (!File.Exists(input))
            {
                Console.WriteLine("input " + input + " doesn't exist");
                return 2;
            }

            converter = new PDFConverter();

            if (count)
            {
                // Count mode returns 0 even when the document could not be read, because the file
                // then simply holds 0.
                converter.WritePageCount(input, output, password);
                return 0;
            }

            // The output folder is created when the pattern names one that does not exist yet; a
            // bare file name writes into the current directory.
            string outputpath = Path.GetDirectoryName(output);
            if (!string.IsNullOrEmpty(outputpath) && !Directory.Exists(outputpath))
                Directory.CreateDirectory(outputpath);

            // A failed conversion maps to exit code 1.
            return converter.Convert(input, output, password, resolution, quality, thread, totalThread, annotations) ? 0 : 1;
        }
    }
}
