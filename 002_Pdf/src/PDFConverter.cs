/*
 * Turns PDF files into per-page JPEG images with Aspose.Pdf and reports page counts. Convert opens
 * the document once and renders every threadCount-th page starting at threadIndex. When the
 * in-process renderer can't handle a page, Convert hands it to an external converter executable
 * through the string overload of Convert, which blocks until that process exits. A static flag
 * makes the license load run once per process, and both the constructor and GetPageCount call
 * Initialize before touching Aspose. Page counting swallows all errors and reports 0, which
 * VerifyPassword reads as a failed open.
 */
using Aspose.Pdf.Devices;
using Aspose.Pdf.Facades;
using System;
using System.Diagnostics;
using System.IO;
using System.Text.RegularExpressions;
using System.Threading;
using WPFLocalizeExtension.Engine;

namespace Pdf
{
    public class PDFConverter
    {
        /// <summary>
        /// Shared by all instances; once set, Initialize skips the license load.
        /// </summary>
        private static bool _hasLicense = false;

        private const bool IsAborting = false;

        public static void Initialize()
        {
            if (_hasLicense)
            {
                return;
            }
            new Aspose.Pdf.License().SetLicense("Aspose.Total.NET.lic");
            _hasLicense = true;
        }

        public PDFConverter()
        {
            Initialize();
        }

        /// <summary>
        /// Returns the number of pages, or 0 if the file can't be read.
        /// </summary>
        /// <param name="filename"></param>
        /// <param name="password"></param>
        /// <returns></returns>
        public int GetPageCount(string filename, string password = null)
        {
            Initialize();
            int nPages = 0;
            if (!File.Exists(filename)) return nPages;
            PdfFileInfo pdfInfo = null;
            try
            {
                // A null or empty password opens the file without one, so Main's default empty
                // string and null behave the same.
                pdfInfo = String.IsNullOrEmpty(password) ? new PdfFileInfo(filename) : new PdfFileInfo(filename, password);
                nPages = pdfInfo.NumberOfPages;
            }
            // Only exceptions thrown on a bad/unreadable file
            // or the file is password protected and the password is wrong
            catch (Exception) { }
            finally { pdfInfo?.Dispose(); }
            // Stays 0 when the file is missing, can't be parsed or the password is wrong.
            return nPages;
        }

        public bool VerifyPassword(string filename, string password = null)
        {
            // A document that opens but has zero pages also fails this check, since only the count
            // is compared.
            return GetPageCount(filename, password) != 0;
        }

        public void WritePageCount(string input, string output, string password)
        {
            int pageCount = GetPageCount(input, password);
            // Writes just the number as text, so a failed read leaves "0" in the output file.
            File.WriteAllText(output, pageCount.ToString());
        }

        public static bool IsReadable(string filePath)
        {
            FileStream fs = null;
            bool isPdfReadable = false;
            try
            {
                if (!File.Exists(filePath))
                {
                    return false;
                }
                //Try to open the document as readable only by allowing sharing 
                //and return false if it's already being writen to
                fs = File.Open(filePath, FileMode.Open, FileAccess.Read, FileShare.Read);
                isPdfReadable = true;
            }
            catch (Exception)
            {
            }
            finally
            {
                fs?.Dispose();
            }
            return isPdfReadable;
        }

        /// <summary>
        /// Polls IsReadable every 300 ms until the file opens or timeout milliseconds pass; -1
        /// waits with no limit. Example: a timeout of 1000 gives the first check plus about four
        /// polls before returning false.
        /// </summary>
        private static bool Wait(string filePath, int timeout = -1)
        {
            bool isPdfReadable = IsReadable(filePath);
            if (isPdfReadable)
            {
                return true;
            }
            try
            {
                DateTime startTime = DateTime.Now;
                while (timeout == -1 || (DateTime.Now - startTime).TotalMilliseconds < timeout)
                {
                    isPdfReadable = IsReadable(filePath);
                    if (isPdfReadable) return true;
                    Thread.Sleep(300);
                }
                return false;
            }
            catch (System.IO.IOException) { }
            return isPdfReadable;
        }

        /// <summary>
        /// Renders one page to a JPEG file.
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="index"></param>
        /// <param name="path"></param>
        /// <param name="resolution"></param>
        /// <param name="quality"></param>
        private bool Process(Aspose.Pdf.Document doc, int index, string path, Resolution resolution, int quality)
        {
            try
            {
                Aspose.Pdf.Page page = doc.Pages[index];
                // A page rotated a quarter turn is rendered with width and height swapped, so a
                // 612 x 792 page rotated 90 gets a 792 x 612 device size.
                bool isVertical = page.Rotate == Aspose.Pdf.Rotation.on270
                               || page.Rotate == Aspose.Pdf.Rotation.on90;
                float rx = isVertical ? (float)(page.MediaBox.Height) : (float)(page.MediaBox.Width);
                float ry = isVertical ? (float)(page.MediaBox.Width) : (float)(page.MediaBox.Height);
                JpegDevice jpegDevice = new JpegDevice(new Aspose.Pdf.PageSize(rx, ry), resolution, quality);
                jpegDevice.Process(page, path);
                // Reads page entries from index up to one below the page count; a null entry makes
                // the call report failure.
                while (index < doc.Pages.Count)
                {
                    page = doc.Pages[index++];
                    if(page == null)
                    {
                        return false;
                    }
                }
            }
            catch (Exception e)
            {
                // Any rendering error returns false, which makes Convert try the external
                // converter for that page.
                return false;
            }
            return true;
        }

        /// <summary>
        /// Pages are 1-based, and this worker handles threadIndex, threadIndex + threadCount and so
        /// on. Example: threadIndex 2 and threadCount 3 on a 10-page file render pages 2, 5 and 8.
        /// Returns false on the first page that neither renderer manages, leaving earlier pages in
        /// place.
        /// </summary>
        public bool Convert(string input, string output, string password, int resolution, int quality, int threadIndex, int threadCount)
        {
            Aspose.Pdf.Document doc = null;
            try
            {
                doc = string.IsNullOrEmpty(password) ? new Aspose.Pdf.Document(input) : new Aspose.Pdf.Document(input, password);
                int lastPage = doc.Pages.Count;
                int index = threadIndex;
                int count = threadCount;
                int lastIndex = 0;
                // lastIndex starts at 0, so this always caps the range at the document's page
                // count.
                if(lastIndex <= 0 || lastIndex > lastPage)
                {
                    lastIndex = lastPage;
                }

                Resolution res = new Resolution(resolution);
                while (index <= lastIndex)
                {
                    // Per-page names come from replacing the literal "%d.jpg" in output;
                    // "out%d.jpg" for page 5 gives out5.tmp and out5.jpg.
                    string tempout = output.Replace("%d.jpg", index.ToString() + ".tmp");
                    string pdfout = output.Replace("%d.jpg", index.ToString() + ".jpg");
                    // Rendering goes to a .tmp name first and is moved to the .jpg name only on
                    // success, so a .jpg never holds a half-written page. A .jpg already there is
                    // replaced.
                    if(Process(doc, index, tempout, res, quality)){
                        File.Delete(pdfout);
                        File.Move(tempout, pdfout);
                    }
                    else
                    {
                        // Removes any partial render before handing the page to the external tool,
                        // which writes straight to the .jpg name.
                        if (File.Exists(tempout))
                        {
                            File.Delete(tempout);
                        }
                        // The external tool gets index - 1 as its page, so page 5 is sent as /p:4;
                        // paths and password are quoted for its command line.
                        string args = "/c:print /p:" + (index - 1) + " /s:" + QuoteArgument(input) + " /d:" + QuoteArgument(pdfout) + " /f:jpeg " +
                                    " /rx:" + resolution.ToString() + " /ry:" + resolution.ToString() + " /q:" + quality.ToString();
                        if (!String.IsNullOrEmpty(password))
                            args += " /pw:" + QuoteArgument(password);
                        // A fallback failure throws, which stops this worker's remaining pages and
                        // lands in the catch below.
                        if (!Convert(args))
                            throw new Exception(Babl.GetString("InvalidFileFormat") + " \"" + input + "\"");

                    }
                    index += count; //increment to next index
            }
                return true;
            }
            catch(Exception e)
            {
                // Errors go to trace and stderr, and the method then returns false from its end.
                Trace.TraceError("input = " + input + "; output = " + output + "; threadindex = " + threadIndex.ToString() + "; threadcount = " + threadCount.ToString());
                Trace.TraceError(e.Message);
                Console.Error.Write(e.Message);
            }
            finally
            {
                doc?.Dispose();
            }
            return false;
        }

        /// <summary>
        /// Quotes a value by Windows command-line rules: backslashes before a quote are doubled and
        /// the quote is escaped, and trailing backslashes are doubled so they don't escape the
        /// closing quote. Example: C:\out\ becomes "C:\out\\" and a"b becomes "a\"b". Null becomes
        /// an empty quoted string.
        /// </summary>
        private static string QuoteArgument(string value)
        {
            string escaped = Regex.Replace(value ?? "", @"(\\*)""", "$1$1\\\"");
            escaped = Regex.Replace(escaped, @"(\\+)$", "$1$1");
            return "\"" + escaped + "\"";
        }

        /// <summary>
        /// Runs the external converter hidden, blocks until it exits and treats exit code 0 as
        /// success; returns false without starting anything if the executable is absent.
        /// </summary>
        public bool Convert(string arguments)
        {
            // This check uses the same fixed install path that the process below starts from.
            if (!File.Exists("C:\\Program Files (x86)\\IRISPowerscan 10\\PDF2BMP.exe")) return false;
            System.Diagnostics.Process proc1 = new System.Diagnostics.Process();
            proc1.StartInfo.FileName = "C:\\Program Files (x86)\\IRISPowerscan 10\\PDF2BMP.exe";
            proc1.StartInfo.WorkingDirectory = "C:\\Program Files (x86)\\IRISPowerscan 10";
            proc1.StartInfo.CreateNoWindow = true;
            proc1.StartInfo.UseShellExecute = false;
            proc1.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
            proc1.StartInfo.RedirectStandardOutput = false;
            proc1.StartInfo.Arguments = arguments;

            // Start PDF2BMP.exe
            proc1.Start();
            proc1.WaitForExit();
            return proc1.ExitCode == 0;
        }
    }
}
