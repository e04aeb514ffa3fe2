using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using IPSxCore.Extensions;

namespace IPSxCore
{
    /// <summary>
    /// The message of a PDF conversion worker that failed.
    /// </summary>
    public class PdfConverterJobEventArgs : EventArgs
    {
        public PdfConverterJobEventArgs(string message)
        {
            Message = message;
        }

        public string Message { get; }
    }

    /// <summary>
    /// The core's side of the PDF tool (Pdf.exe, beside the application): counts the pages of
    /// <see cref="Filename"/> with "/c:count", then renders them with <see cref="ThreadCount"/>
    /// workers of "/c:print", worker i taking pages i, i+n, i+2n... Each page is written as .tmp
    /// and then renamed, so the caller waits for the page files themselves.
    /// </summary>
    public class PDFConverter
    {
        /// <summary>
        /// Raised when a worker ends with an error, with the worker's error.
        /// </summary>
        public static event EventHandler<PdfConverterJobEventArgs> ExceptionHandler;

        public string Filename { get; set; }

        public string Password { get; set; }

        public int Resolution { get; set; } = 200;

        public int JPEGQuality { get; set; } = 80;

        public int ThreadCount { get; set; } = Math.Max(1, Environment.ProcessorCount / 2);

        public int ImageAntialiasing { get; set; }

        public int TextAntialiasing { get; set; }

        public string OutputFormat { get; set; } = "jpg";

        /// <summary>
        /// The page count Pdf.exe writes, or 0 when the file can't be read or the tool fails.
        /// </summary>
        public int GetPageCount()
        {
            string countFile = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".txt");
            try
            {
                using (Process process = Start("/c:count", "/s:" + Filename, "/d:" + countFile))
                {
                    string error = process.StandardError.ReadToEnd();
                    process.WaitForExit();
                    if (process.ExitCode != 0)
                    {
                        Log.TraceError($"{Path.GetFileName(Filename)}: PDF page count failed ({process.ExitCode}) {error}");
                    }
                }

                return File.Exists(countFile) && int.TryParse(File.ReadAllText(countFile).Trim(), out int count) ? count : 0;
            }
            catch (Exception ex)
            {
                ex.TraceException();
                return 0;
            }
            finally
            {
                File.Delete(countFile);
            }
        }

        /// <summary>
        /// Starts the workers and returns without waiting; <paramref name="pattern"/> holds "%d"
        /// where the page number (from 1) goes.
        /// </summary>
        public void ConvertPDF(int pageCount, string pattern)
        {
            int workers = Math.Max(1, Math.Min(ThreadCount, pageCount));
            for (int i = 1; i <= workers; i++)
            {
                Process process = Start("/c:print", "/s:" + Filename, "/d:" + pattern, "/rx:" + Resolution, "/j:" + JPEGQuality, "/ti:" + i, "/tc:" + workers);
                // The tool's error: the first line giving an exception and its message.
                string error = null;
                process.ErrorDataReceived += (sender, e) => error = error ?? (e.Data != null && e.Data.Contains("Exception: ") ? e.Data.Trim() : null);
                process.Exited += (sender, e) =>
                {
                    process.WaitForExit();
                    if (process.ExitCode != 0)
                    {
                        string message = $"{Path.GetFileName(Filename)}: PDF conversion failed ({process.ExitCode}) {error}";
                        Log.TraceError(message);
                        ExceptionHandler?.Invoke(this, new PdfConverterJobEventArgs(message));
                    }

                    process.Dispose();
                };
                process.BeginErrorReadLine();
            }
        }

        /// <summary>
        /// Runs Pdf.exe from the application folder (through mono where the runtime is Mono).
        /// </summary>
        private Process Start(params string[] args)
        {
            string tool = Path.Combine(SystemVariables.InstallDir, "Pdf.exe");
            if (!string.IsNullOrEmpty(Password))
            {
                args = args.Concat(new[] { "/pw:" + Password }).ToArray();
            }

            string arguments = string.Join(" ", args.Select(a => "\"" + a + "\""));
            bool mono = Type.GetType("Mono.Runtime") != null;
            var info = new ProcessStartInfo(mono ? "mono" : tool, mono ? "\"" + tool + "\" " + arguments : arguments)
            {
                UseShellExecute = false,
                CreateNoWindow = true,
                RedirectStandardOutput = false,
                RedirectStandardError = true,
            };
            var process = new Process { StartInfo = info, EnableRaisingEvents = true };
            process.Start();
            return process;
        }
    }
}
