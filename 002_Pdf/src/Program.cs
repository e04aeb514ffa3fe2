/*
 * Command-line front end that parses /key:value or -key:value switches plus up to two bare paths.
 * It then either writes the input's page count to the output file or renders its pages to JPEGs
 * through PDFConverter. The exit code is 0 after counting or a successful conversion, 1 for too
 * few arguments or a failed conversion, and 2 when the input file is missing.
 */
using System;
using System.Linq;
using System.Text;
using System.IO;

namespace Pdf
{
    class Program
    {
        static int ShowSyntax()
        {
            Console.WriteLine("pdf /c:count /s:input.pdf /d:pages.txt /pw:password");
            Console.WriteLine("pdf /c:print /s:input.pdf /d:output%d.jpg /rx:resolution /j:quality /pw:password");
            return 1;
        }

        static int Main(string[] args)
        {
            // Fewer than three arguments can't name a command, a source and a destination, so
            // usage is shown.
            if (args.Length < 3)
                return ShowSyntax();

            string input = null;
            string output = null;
            // Empty rather than null; PDFConverter treats both as no password.
            string password = "";
            // Defaults of page 1 and step 1 make a single process render every page.
            int threadIndex = 1;
            int threadCount = 1;
            int resolution = 200;
            int quality = 80;

            // Created before parsing, so the license load happens even when the arguments turn out
            // invalid.
            PDFConverter converter = new PDFConverter();

            bool count = false;
            foreach (string arg in args)
            {
                // An empty argument yields '\0' here and so goes to the bare-path branch.
                char c = arg.FirstOrDefault();
                if (c == '/' || c == '-')
                {
                    int index = arg.IndexOf(':');
                    // A switch without a colon is ignored, as are unknown keys, and a later switch
                    // overrides an earlier one.
                    if (index > 0)
                    {
                        string key = arg.Substring(1, index - 1);
                        string value = arg.Substring(index + 1);
                        // Stray CR and LF characters are stripped from values.
                        value = value.Replace("\r", "");
                        value = value.Replace("\n", "");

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
                            threadIndex = int.Parse(value);
                        else if (key.Equals("tc", StringComparison.InvariantCultureIgnoreCase))
                            threadCount = int.Parse(value);
                        else if (key.Equals("j", StringComparison.InvariantCultureIgnoreCase))
                            quality = int.Parse(value);
                    }
                }
                else
                {
                    // Bare arguments fill input first, then output; any further ones are ignored.
                    if (string.IsNullOrEmpty(input))
                        input = arg;
                    else if (String.IsNullOrEmpty(output))
                        output = arg;
                }
            }

            if (!File.Exists(input))
            {
                Console.WriteLine("input " + input + " doesn't exist");
                return 2;
            }

            if (count)
            {
                // Count mode skips directory creation and exits 0 even when the count written is
                // 0.
                converter.WritePageCount(input, output, password);
                return 0;
            }

            // Creates the folder for the page images when output names one; a bare file name
            // writes into the current directory.
            string dir = Path.GetDirectoryName(output);
            if (!string.IsNullOrEmpty(dir) && !Directory.Exists(dir))
                Directory.CreateDirectory(dir);
            return converter.Convert(input, output, password, resolution, quality, threadIndex, threadCount) ? 0 : 1;
        }
    }
}
