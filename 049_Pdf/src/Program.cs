/*
 * Command-line entry point that parses switches and then either writes a PDF's page count to a
 * text file or renders its pages to JPEG files through PDFConverter. The exit code reports the
 * outcome: 1 for too few arguments, 2 for a missing input file, 3 for a failed conversion and 0
 * for success. Library and parsing errors are printed and rethrown, so they end the process with
 * an exception instead of a code.
 */
using System;
using System.Linq;
using System.Text;
using System.IO;
using Pdf;
using IDRSNET;
using CyvaTixApi;

namespace Pdf
{
    class Program
    {
        /// <summary>
        /// Prints usage and returns exit code 1 for Main to pass back.
        /// </summary>
        static int ShowSyntax()
        {
            Console.WriteLine("PdfConverter /c:count /s:input.pdf /d:pages.txt /pw:password");
            Console.WriteLine("PdfConverter /c:print /s:input.pdf /d:output%d.jpg /ry:resolution /pw:password");
            return 1;
        }
        static int Main(string[] args)
        {
            try
            {
                // Three arguments is the least that can name a mode, a source and a destination.
                if (args.Length < 3)
                    return ShowSyntax();

                string source = null;
                string destination = null;
                string password = "";
                int threadIndex = 1;
                int threadCount = 1;
                int resolution = 200;
                int quality = 80;
                int annotations = 0;

                // Constructing the converter initializes the imaging library before any argument
                // is parsed, so a library setup failure surfaces even when the arguments would
                // later prove invalid.
                var pdfConverter = new PDFConverter();

                var count = false;

                foreach (var arg in args)
                {
                    char firstChar = arg.FirstOrDefault();
                    if (firstChar == '/' || firstChar == '-')
                    {
                        // Only the first colon separates name from value, so a value such as
                        // "/s:C:\in.pdf" keeps its own colons; a switch with no colon is skipped,
                        // and unknown names are ignored.
                        int separatorPos = arg.IndexOf(':');
                        if (separatorPos > 0)
                        {
                            string name = arg.Substring(1, separatorPos - 1);
                            string value = arg.Substring(separatorPos + 1);
                            // Removing CR and LF keeps a value that arrives with a trailing line
                            // break usable as a path or number.
                            value = value.Replace("\r", "");
                            value = value.Replace("\n", "");

                            if (name.Equals("c", StringComparison.InvariantCultureIgnoreCase))
                            {
                                // Any value other than "count", such as "print", selects
                                // conversion; a later /c switch overrides an earlier one.
                                count = String.Equals(value, "count", StringComparison.InvariantCultureIgnoreCase);
                            }
                            else if (name.Equals("s", StringComparison.InvariantCultureIgnoreCase))
                            {
                                source = value;
                            }
                            else if (name.Equals("d", StringComparison.InvariantCultureIgnoreCase))
                            {
                                destination = value;
                            }
                            else if (name.Equals("pw", StringComparison.InvariantCultureIgnoreCase))
                            {
                                password = value;
                            }
                            else if (name.Equals("rx", StringComparison.InvariantCultureIgnoreCase))
                            {
                                // int.Parse throws on non-numeric text; the general handler below
                                // prints that exception and rethrows it.
                                resolution = int.Parse(value);
                            }
                            else if (name.Equals("ti", StringComparison.InvariantCultureIgnoreCase))
                            {
                                threadIndex = int.Parse(value);
                            }
                            else if (name.Equals("tc", StringComparison.InvariantCultureIgnoreCase))
                            {
                                threadCount = int.Parse(value);
                            }
                            else if (name.Equals("j", StringComparison.InvariantCultureIgnoreCase))
                            {
                                quality = int.Parse(value);
                            }
                            else if (name.Equals("an", StringComparison.InvariantCultureIgnoreCase))
                            {
                                annotations = int.Parse(value);
                            }
                        }
                    }
                    else if (string.IsNullOrEmpty(source))
                        source = arg;
                    else if (string.IsNullOrEmpty(destination))
                        destination = arg;
                }

                // Also catches an input that was never given, since File.Exists returns false for
                // null.
                if (File.Exists(source) == false)
                {
                    Console.WriteLine("input " + source + " doesn't exist");
                    return 2;
                }

                // Count mode finalizes the library itself because it returns before the shared
                // finalization at the end.
                if (count)
                {
                    pdfConverter.WritePageCount(source, destination, password);
                    Service.FinalizeIdrs();
                    return 0;
                }

                // The output pattern's folder is created if missing; a bare file name gives an
                // empty directory, and nothing is created.
                var directory = System.IO.Path.GetDirectoryName(destination);
                if (string.IsNullOrEmpty(directory) == false && Directory.Exists(directory) == false)
                {
                    Directory.CreateDirectory(directory);
                }
                // A failed conversion exits with a non-zero code.
                if (!pdfConverter.Convert(source, destination, password, resolution, quality, threadIndex, threadCount, annotations))
                {
                    Service.FinalizeIdrs();
                    return 3;
                }
            }
            catch (CIDRSException ex)
            {
                Console.WriteLine(ex);
                Console.WriteLine("ErCode = " + ex.ErrorCode);
                Console.WriteLine("InnerException" + ex.InnerException);
                Console.WriteLine("SrcFile = " + ex.SourceFile);
                Console.WriteLine("SrcLine = " + ex.SourceLine);
                throw;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                throw;
            }

            // Success path: finalize the library and return 0.
            Service.FinalizeIdrs();
            return 0;
        }
    }
}
