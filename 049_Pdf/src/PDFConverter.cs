/*
 * Renders PDF pages to JPEG files and counts PDF pages through the iDRS imaging library.
 * Initialize checks and starts the library; it runs from the constructor and again at the start of
 * each page count. Convert gets the page count, then walks the pages assigned to one worker and
 * hands each to Process. Process loads a single page with the given password and saves it as a
 * JPEG under a temporary name, which Convert then moves onto the final name. IsReadable and Wait
 * test whether a file can be opened for reading, and Wait polls until it can or time runs out.
 */
using System;
using System.Diagnostics;
using System.IO;
using IDRSNET;

using IPSxCore;
using CyvaTixApi;

using IPSxCore.iDRS;

namespace Pdf
{
    public class PDFConverter
    {
        /// <summary>
        /// Checks the library's DLLs and resources before starting it; because GetPageCount calls
        /// this again, it runs more than once in one process.
        /// </summary>
        public static void Initialize()
        {
            Manager.CheckIdrsDlls();
            Manager.CheckIdrsResources();
            Service.InitializeIdrs(Modules.IdrsNetFramework16);
        }
        public PDFConverter()
        {
            Initialize();
        }

        const bool IsAborting = false;

        /// <summary>
        /// Returns 0 when the file does not exist, so a caller cannot tell a missing file from a
        /// document with no pages. The open password is set only when one is given.
        /// </summary>
        public int GetPageCount(string filename, string password = null)
        {
            Initialize();
            int PageCount = 0;
            if (!File.Exists(filename))
                return PageCount;
            var pdfLoadOptions = new CImageLoadOptionsPdf(true);
            if (string.IsNullOrEmpty(password) == false)
            {
                pdfLoadOptions.OpenPassword = password;
            }
            var imageIO = new CImageIO(Idrs.Instance);
            imageIO.PdfLoadOptions = pdfLoadOptions;
            PageCount = (int)imageIO.GetPageCount(filename);
            return PageCount;
        }

        /// <summary>
        /// A wrong password shows up only as a zero page count; a missing file also yields false.
        /// </summary>
        public bool VerifyPassword(string filename, string password = null)
        {
            return (GetPageCount(filename, password) != 0);
        }

        /// <summary>
        /// Writes the count as plain decimal text, replacing any existing output; a missing input
        /// writes "0".
        /// </summary>
        public void WritePageCount(string input, string output, string password)
        {
            int pageCount = GetPageCount(input, password);
            File.WriteAllText(output, pageCount.ToString());
        }

        /// <summary>
        /// Opening with FileShare.Read succeeds while other readers hold the file but fails while a
        /// writer holds it; any exception is swallowed and reported as false.
        /// </summary>
        static public bool IsReadable(string filePath)
        {
            FileStream stream = null;
            bool res = false;
            try
            {
                if (File.Exists(filePath) == false)
                    return false;
                stream = File.Open(filePath, FileMode.Open, FileAccess.Read, FileShare.Read);
                res = true;
            }
            catch (Exception ex) { }
            finally
            {
                stream?.Dispose();
            }
            return res;
        }

        /// <summary>
        /// A timeout of -1 (Timeout.Infinite) polls every 300 ms without end; otherwise polling
        /// stops once the elapsed time reaches timeout milliseconds.
        /// </summary>
        static bool Wait(string filePath, int timeout = -1)
        {
            var available = IsReadable(filePath);
            if (available)
                return available;
            try
            {
                var now = DateTime.Now;
                while (timeout == System.Threading.Timeout.Infinite || (DateTime.Now - now).TotalMilliseconds < timeout)
                {
                    available = IsReadable(filePath);
                    if (available)
                        return available;
                    System.Threading.Thread.Sleep(300);
                }
                return false;
            }
            catch (IOException) { }
            return available;
        }

        /// <summary>
        /// index is zero-based; any failure in loading or saving becomes a false result instead of
        /// an exception.
        /// </summary>
        bool Process(string inputFile, string password, int index, string path, int resolution, int quality, int annotations)
        {
            try
            {
                var iDRSNET = new CImageIO(Idrs.Instance);
                {
                    iDRSNET.JpegSaveOptions = new CImageSaveOptionsJpeg
                    {
                        CompressionQuality = ((byte)quality).ToCompressionQuality()
                    };

                    var pdfLoadOptions = new CImageLoadOptionsPdf(annotations != 0);
                    if (string.IsNullOrEmpty(password) == false)
                    {
                        pdfLoadOptions.OpenPassword = password;
                    }
                    iDRSNET.PdfLoadOptions = pdfLoadOptions;
                    // Loads only the page at index, decoded with the PDF options set above.
                    using var bitmap = iDRSNET.LoadImage(inputFile, (uint)index); ;
                    iDRSNET.SaveImage(bitmap, path, ImageFormat.Jpg);
                }
                iDRSNET.Dispose();
            }
            catch (Exception ex)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Pages are numbered from 1 here, and this worker takes pages threadIndex, threadIndex +
        /// threadCount and so on up to the page count. With 10 pages, threadIndex 2 and threadCount
        /// 3, it renders pages 2, 5 and 8.
        /// </summary>
        public bool Convert(string input, string output, string password, int resolution, int quality, int threadIndex, int threadCount, int annotations)
        {
            try
            {
                var iPage = GetPageCount(input, password);
                int iPageStart = threadIndex;
                int iPageStep = threadCount;
                int iPageStop = 0;
                // iPageStop starts at 0, so this always sets the stop to the full page count.
                if (iPageStop <= 0 || iPageStop > iPage)
                    iPageStop = iPage;
                for (var i = iPageStart; i <= iPageStop; i += iPageStep)
                {
                    // The "%d.jpg" part of output is replaced by the page number: "out%d.jpg" with
                    // page 3 gives "out3.tmp" and then "out3.jpg".
                    var tempPath = output.Replace("%d.jpg", i.ToString() + ".tmp");
                    var newPath = output.Replace("%d.jpg", i.ToString() + ".jpg");
                    var res = Process(input, password, i - 1, tempPath, resolution, quality, annotations);
                    if (res)
                    {
                        // Saving to the .tmp name first means a file with the final .jpg name
                        // appears only after its page was saved. An older file of that name is
                        // deleted first because File.Move does not overwrite.
                        File.Delete(newPath);
                        File.Move(tempPath, newPath);
                    }
                    else
                        throw new Exception("Corrupted PDF");
                }
                return true;
            }
            catch (Exception ex)
            {
                Trace.TraceError("input = " + input + "; output = " + output + "; threadindex = " + threadIndex + "; threadcount = " + threadCount);
                Trace.TraceError(ex.Message);
            }
            return false;
        }

    }
}
