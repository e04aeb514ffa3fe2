/*
 * Renders PDF pages to JPEG files through PDFium, counts pages, and can instead hand conversion to
 * an external executable. Convert opens the document once and takes every threadCount-th page,
 * starting at threadIndex. It passes each page to Process, which rasterizes it, encodes it as JPEG
 * into a temporary file, and lets Convert rename that file into place. GetPageCount opens the
 * document the same way and reports zero for any failure, and VerifyPassword and WritePageCount
 * build on that. IsReadable and Wait check whether a file can be opened for reading, and Wait
 * polls until it can.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Drawing.Imaging;
using System.Drawing;
using System.Threading;
using PDFiumSharp.Types;
using PDFiumSharp;

namespace IPS12PdfConverter
{
    public class PDFConverter
    {
        const bool IsAborting = false;
        public static void Initialize()
        {
        }

        public PDFConverter()
        {
            Initialize();
        }

        /// <summary>
        /// Returns 0 when the file is missing or cannot be opened, including for a wrong password
        /// or a damaged file, because every exception is swallowed; callers cannot tell these cases
        /// apart from a document with no pages.
        /// </summary>
        public int GetPageCount(string filename, string password = null)
        {
            Initialize();

            int result = 0;
            if (!File.Exists(filename)) return result;

            PdfDocument doc = null;
            try
            {
                using (FileStream fs = File.OpenRead(filename))
                {
                    FPDF_FILEREAD fr = FPDF_FILEREAD.FromStream(fs, 0);
                    // A null or empty password is passed to PDFium as null, so the document is
                    // opened as unprotected.
                    doc = string.IsNullOrEmpty(password) ? new PdfDocument(fs, fr, 0, null) : new PdfDocument(fs, fr, 0, password);
                    result = doc.Pages.Count;
                }
            }
            catch (Exception) { } // continue
            finally
            {
                doc?.Close();
            }
            return result;
        }

        /// <summary>
        /// True only when the document opens with this password and has at least one page; a
        /// missing file also gives false.
        /// </summary>
        public bool VerifyPassword(string filename, string password = null)
        {
            return GetPageCount(filename, password) != 0;
        }

        /// <summary>
        /// The output file receives the count as plain digits, or 0 when the document could not be
        /// read.
        /// </summary>
        public void WritePageCount(string input, string output, string password)
        {
            int count = GetPageCount(input, password);
            File.WriteAllText(output, count.ToString());
        }

        /// <summary>
        /// Succeeds only when the file can be opened for reading while other readers are allowed;
        /// if another process holds the file open for writing, the open throws and the result is
        /// false.
        /// </summary>
        public static bool IsReadable(string filePath)
        {
            FileStream stream = null;
            bool readable = false;

            try
            {
                if (!File.Exists(filePath)) return false;
                stream = File.Open(filePath, FileMode.Open, FileAccess.Read, FileShare.Read);
                readable = true;
            }
            catch (Exception) { } // continue
            finally
            {
                stream?.Dispose();
            }
            return readable;
        }

        /// <summary>
        /// Polls IsReadable every 300 ms until it succeeds; a timeout of -1 waits with no limit,
        /// while a timeout of 1000 allows about four checks after the first one before returning
        /// false.
        /// </summary>
        private static bool Wait(string filePath, int timeout = -1)
        {
            bool readable = IsReadable(filePath);
            if (readable)
                return true;

            try
            {
                DateTime start = DateTime.Now;
                while (timeout == -1 || (DateTime.Now - start).TotalMilliseconds < timeout)
                {
                    readable = IsReadable(filePath);
                    if (readable)
                        return true;

                    Thread.Sleep(300);
                }
                return false;
            }
            catch (IOException)
            {
                /* continue */
            }

            return readable;
        }

        private bool Process(PdfDocument doc, int index, string path, int resolution, int quality, int annotations)
        {
            PdfPage pdfPage = null;
            try
            {
                pdfPage = doc.Pages[index];
                // Page sizes are in points, 72 per inch, so the pixel size scales by
                // resolution/72: a 612 x 792 point page at 200 dpi becomes 1700 x 2200 pixels.
                var w = (int)(((double)resolution / 72.0) * pdfPage.Width);
                var h = (int)(((double)resolution / 72.0) * pdfPage.Height);

                using (var bitmap = new PDFiumBitmap(w, h, false))
                {
                    var backgroundColor = new FPDF_COLOR(byte.MaxValue, byte.MaxValue, byte.MaxValue, byte.MaxValue);
                    // The bitmap is filled with opaque white before rendering, so any area the
                    // page leaves unpainted comes out white in the JPEG.
                    bitmap.FillRectangle(0, 0, w, h, backgroundColor);
                    RenderingFlags flags = RenderingFlags.DisableTextAntialiasing | RenderingFlags.DisableImageAntialiasing | RenderingFlags.DisablePathAntialiasing;
                    // Anti-aliasing is always turned off, and annotations are drawn only when the
                    // caller passes a nonzero flag.
                    if (annotations != 0)
                    {
                        flags |= RenderingFlags.Annotations;
                    }
                    pdfPage.Render(bitmap, (0, 0, w, h), PageOrientations.Normal, flags);
                    // The resolution is written into the BMP stream as its horizontal and vertical
                    // dots per inch.
                    Stream stream = bitmap.AsBmpStream(resolution, resolution);
                    var bmp = new Bitmap(stream);

                    var codec = GetEncoder(ImageFormat.Jpeg);
                    var encoder = System.Drawing.Imaging.Encoder.Quality;
                    var encoderParameters = new EncoderParameters(1);
                    // GDI+ expects the JPEG quality as a long on a 0 to 100 scale.
                    var encoderParameter = new EncoderParameter(encoder, (long)quality);
                    encoderParameters.Param[0] = encoderParameter;
                    bmp.Save(path, codec, encoderParameters);
                    bmp.Dispose();
                    stream.Dispose();
                }
            }
            catch (Exception)
            {
                // Any failure, including an index past the last page, is reported as false, and
                // Convert turns that into an error for the whole run.
                return false;
            }
            finally
            {
                pdfPage?.Dispose();
            }
            return true;
        }

        /// <summary>
        /// Returns the codec whose format id matches the requested image format, or null when none
        /// matches.
        /// </summary>
        private ImageCodecInfo GetEncoder(ImageFormat format)
        {
            var encoders = ImageCodecInfo.GetImageDecoders();
            foreach (var codec in encoders)
            {
                if (codec.FormatID == format.Guid)
                {
                    return codec;
                }
            }
            return null;
        }

        /// <summary>
        /// Pages are numbered from 1 here and shared among parallel runs by stride: with
        /// threadIndex 2, threadCount 3 and 7 pages, this run writes pages 2 and 5.
        /// </summary>
        public bool Convert(string input, string output, string password, int resolution, int quality, int threadIndex, int threadCount, int annotations)
        {
            PdfDocument doc = null;

            try
            {
                using (FileStream fs = File.OpenRead(input))
                {
                    FPDF_FILEREAD fr = FPDF_FILEREAD.FromStream(fs, 0);
                    doc = string.IsNullOrEmpty(password) ? new PdfDocument(fs, fr, 0, null) : new PdfDocument(fs, fr, 0, password);
                    {
                        int pagecount = doc.Pages.Count;
                        int index = threadIndex;
                        int tileSize = threadCount;
                        int maxPage = 0;

                        // maxPage starts at 0, so this always sets it to the page count.
                        if (maxPage <= 0 || maxPage > pagecount) maxPage = pagecount;

                        for (int i = index; i <= maxPage; i += tileSize)
                        {
                            // The literal %d.jpg in the output pattern is replaced by the page
                            // number, so output%d.jpg gives output5.tmp and then output5.jpg for
                            // page 5.
                            string tempFile = output.Replace("%d.jpg", i.ToString() + ".tmp");
                            string realFile = output.Replace("%d.jpg", i.ToString() + ".jpg");
                            if (Process(doc, i - 1, tempFile, resolution, quality, annotations))
                            {
                                // The image is saved under the temporary name and renamed only
                                // after Process succeeds, so a .jpg appears only once its image is
                                // fully saved; any existing .jpg is deleted first because
                                // File.Move does not overwrite.
                                File.Delete(realFile);
                                File.Move(tempFile, realFile);
                            }
                            else
                                throw new Exception("Corrupted PDF");
                        }
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                // A failed page stops the loop and leaves earlier pages in place; the error goes
                // to the trace listeners and to standard error, and the method returns false.
                Trace.TraceError($"input = {input}; output = {output}; threadindex = {threadIndex}; threadcount = {threadCount}");
                Trace.TraceError(ex.Message);
                Console.Error.Write(ex.Message);
            }
            finally
            {
                doc?.Close();
            }

            return false;
        }

        /// <summary>
        /// Runs the external converter with the given command line, blocks until it exits, and
        /// reports success only for exit code 0.
        /// </summary>
        public bool Convert(string arguments)
        {
            // The existence check uses the same fixed absolute path from which the process is
            // started.
            if (!File.Exists(@"C:\Program Files (x86)\IRISPowerscan 10\PDF2BMP.exe"))
                return false;
            Process p = new Process
            {
                StartInfo =
                {
                    FileName = @"C:\Program Files (x86)\IRISPowerscan 10\PDF2BMP.exe",
                    WorkingDirectory = @"C:\Program Files (x86)\IRISPowerscan 10",
                    CreateNoWindow = true,
                    UseShellExecute = false,
                    WindowStyle = ProcessWindowStyle.Hidden,
                    RedirectStandardOutput = false,
                    Arguments = arguments
                }
            };
            p.Start();
            p.WaitForExit();
            return p.ExitCode == 0;
        }
    }
}
