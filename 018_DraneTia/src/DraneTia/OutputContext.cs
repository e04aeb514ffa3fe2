/*
 * Gathers page images from a processing stream into files, then builds one output document from
 * them, either in a separate IPSxConsole.exe process or in the current one. AddImage(Plugin) runs
 * once per stream image: it initializes lazily, saves each accepted page through AddImage(Image)
 * and calls the EndDocument hook on the last image. When the console executable is present,
 * EndDocument(pluginName, params) writes a config.xml listing settings and files, launches the
 * console and polls a shared ".counter" file for progress. Execute reads that same config format
 * and calls ExecuteNewOutput, where worker threads run OCR on each file into a shared CDocument
 * while a separate thread saves it. Progress values pass between processes through the counter
 * file, guarded by a named semaphore.
 */
namespace DraneTia
{
    using IDRSNET;
    using IdrsExtensions;
    using IPSxCore;
    using IPSxCore.Cryptography;
    using IPSxCore.Exceptions;
    using IPSxCore.Expression;
    using IPSxCore.Extensions;
    using IPSxCore.iDRS;
    using DraneTia.Output.Document;
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.IO;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using System.Security.Authentication;
    using System.Threading;
    using System.Threading.Tasks;
    using System.Windows;
    using System.Windows.Media;
    using System.Xml;
    using WPFLocalizeExtension.Engine;

    public class OutputContext : IPSxCore.IPluginContext, IProgressDocumentWriting, IStreamFactory
    {
        /// <summary>
        /// Paths of the page images for the current document, in page order. AddImage(Image) fills
        /// it on the producing side and Execute fills it from the config's File elements; a
        /// successful EndDocument clears it.
        /// </summary>
        private readonly List<string> _files = new List<string>();

        protected CResize proc;

        protected CTextRecognition reader;

        protected bool isInitialized;

        /// <summary>
        /// Target document path. It is also the base for the ".Images" folder, the ".counter"
        /// progress file and the semaphore name.
        /// </summary>
        protected string outputPath;

        /// <summary>
        /// Number of pages added to the current document; it also becomes the numeric prefix of
        /// each saved image name. EndDocument adds it into totalPageCount and resets it.
        /// </summary>
        protected int pageCount;

        protected int totalPageCount;

        /// <summary>
        /// True once BeginDocument has run for the current document. It is cleared when the stream
        /// starts a new document and in EndDocument, so the next page begins a new one.
        /// </summary>
        private bool created;

        /// <summary>
        /// Base temp path the save thread writes to; CreateStream derives numbered part files from
        /// it.
        /// </summary>
        private string _outputTemp;
        private CDocumentWriter _documentWriter;

        private string pluginLauncher;

        private bool isUsingPluginLauncher;

        private readonly object m_objLock = new object();

        protected OutputSettings settings;

        /// <summary>
        /// GetCounter and SetCounter try up to 10 times, sleeping 200 ms between tries, so they
        /// give up after roughly two seconds.
        /// </summary>
        private const int CounterRetry = 10;

        private const int CounterTimeout = 200;

        /// <summary>
        /// One-count semaphore named "ProgressSync" plus the output file name, so every process
        /// using the same output path shares it around counter file access. It is null outside
        /// document production, and the counter methods then skip locking.
        /// </summary>
        private Semaphore _progressSemaphore;
        /// <summary>
        /// Queue of pages to recognize, filled and closed before any worker starts.
        /// </summary>
        private BlockingCollection<OutputPageState> _bqFiles;
        private int _counterOutputFile;
        /// <summary>
        /// Pages fully recognized by the workers. _counterIndexSaved holds the last page index
        /// reported by the writer callback.
        /// </summary>
        private int _counterIndex;
        private int _counterIndexSaved;
        /// <summary>
        /// One state per file; each state's index is its file's position in _files and its page
        /// slot in Document.
        /// </summary>
        private OutputPageState[] _pageStates;

        public OutputContext(OutputSettings settings)
            : base(settings)
        {
            this.isInitialized = false;
            this.reader = null;
            this.outputPath = string.Empty;
            this.pageCount = 0;
            this.totalPageCount = 0;
            this.created = false;
            this.settings = settings;
        }

        /// <summary>
        /// Empty hook. AddImage(Image) calls it before the first page of a document, and subclasses
        /// can call BeginDocument(string) from it.
        /// </summary>
        protected virtual void BeginDocument()
        {
        }

        /// <summary>
        /// Empty hook, called by AddImage(Plugin) on the last image and by End.
        /// </summary>
        protected virtual void EndDocument()
        {
        }

        /// <summary>
        /// Empty hook, called after each added page when the console launcher is used.
        /// </summary>
        protected virtual void ReportFeatureUsage()
        {
        }

        /// <summary>
        /// Gives the page a bitonal work image. Unless AlwaysBinarize is set, an existing file at
        /// path (the ".bw" copy made by AddImage) is loaded instead of binarizing again. If that
        /// load throws, the error is logged and the source image is binarized.
        /// </summary>
        private void Binarize(CPage page, CImage bitmap, string path)
        {
            if (!SystemVariables.AlwaysBinarize && File.Exists(path))
            {
                try
                {
                    CImageIO imageIO = new CImageIO(Idrs.Instance);
                    page.WorkImage = imageIO.LoadImage(path, 0);
                    imageIO.Dispose();
                    return;
                }
                catch (Exception ex)
                {
                    Log.TraceException(ex);
                }
            }

            this.Binarize(page, bitmap);
        }

        /// <summary>
        /// Binarizes source into a new image, sets it as the page's work image, then disposes the
        /// local handle.
        /// </summary>
        private void Binarize(CPage page, CImage source)
        {
            CImage workImage = new CImage(Idrs.Instance);
            IPSxCore.Binarize.DoBinarize(ref workImage, source);
            page.WorkImage = workImage;
            workImage.Dispose();
        }

        /// <summary>
        /// Returns the first non-original 1-bit child at once, otherwise the last original 1-bit
        /// child seen, otherwise null. Children [original 1-bit A, 24-bit B, derived 1-bit C] give
        /// C; [original A, original D] give D.
        /// </summary>
        private static Image GetBitonal(Node parent)
        {
            if (parent?.Children == null)
                return null;

            Image original = null;
            foreach(Node child in parent.Children)
            {
                if(child.Item is Image image)
                {
                    if (image.BitsPerPixel == 1)
                    {
                        if (image.IsOriginal == false)
                            return image;
                        original = image;
                    }
                }
            }

            return original;
        }

        /// <summary>
        /// Stores one page image as a file and records its path. Returns false for a null image or
        /// any logged exception.
        /// </summary>
        private bool AddImage(Image image)
        {
            if(image == null)
                return false;

            CImage bitmap = image.HasIdrsImage ? image.IdrsImage : null;
            try
            {
                if (this.created == false)
                {
                    this.BeginDocument();
                }

                // 1-bit images get ".tif", all others ".jpg"; the same choice selects the save
                // format below. With pageCount 3, a 24-bit page is named "3_24.jpg" and a 1-bit
                // page "3_1.tif".
                string extension = image.BitsPerPixel == 1 ? ".tif" : ".jpg";
                string name = string.Format("{0}_{1}{2}", this.pageCount, image.BitsPerPixel, extension);
                // In launcher mode the file goes into the "<output>.Images" folder under that
                // name; otherwise a new temp file from GetTempFileName is used and the name is
                // ignored.
                string path = this.isUsingPluginLauncher ? Path.Combine(this.outputPath + ".Images", name) : Path.GetTempFileName();

                FileIO.PrepareWrite(path, CopyFlags.None);
                CImageIO imageIO = new CImageIO(Idrs.Instance);
                // JPEG quality comes from the highest byte value through the ToCompressionQuality
                // extension.
                imageIO.JpegSaveOptions = new CImageSaveOptionsJpeg()
                {
                    CompressionQuality = ((byte)255).ToCompressionQuality(),
                };
                // Color TIFFs use LZW and bitonal TIFFs CCITT Group 4.
                imageIO.TiffSaveOptions = new CImageSaveOptionsTiff()
                {
                    ColorCompression = TiffCompression.Lzw,
                    BitonalCompression = TiffCompression.CcittG4,
                };

                // An in-memory iDRS image is encoded to the chosen format. Otherwise the file on
                // disk is copied unchanged, whatever the extension says.
                if (bitmap != null)
                {
                    imageIO.SaveImage(bitmap, path, extension == ".jpg" ? ImageFormat.Jpeg : ImageFormat.Tiff);
                }
                else
                {
                    File.Copy(image.PathOnDisk, path, true);
                }

                this._files.Add(path);
                // Copies a sibling bitonal image next to the page as "<path>.bw". Execute's
                // workers then load it through Binarize instead of computing a new one.
                if(SystemVariables.AlwaysBinarize == false)
                {
                    Image original = GetBitonal(image.Parent);
                    if(original != null)
                        File.Copy(original.PathOnDisk, path + ".bw", true);
                }

                imageIO.Dispose();
                return true;
            }
            catch (Exception ex)
            {
                Log.TraceException(ex);
                return false;
            }
        }

        /// <summary>
        /// Per-image entry point. Returns false only when initialization fails; a skipped image
        /// still returns true.
        /// </summary>
        public bool AddImage(Plugin plugin)
        {
            if (!this.isInitialized)
            {
                this.Initialize(plugin);
                if (!this.isInitialized)
                {
                    return false;
                }
            }
            // A new document in the stream clears created, so the next accepted page calls
            // BeginDocument again.
            if (base.Stream.IsNewDocument())
            {
                this.created = false;
            }
            // The progress window is only touched when a WPF Application exists.
            if (Application.Current != null)
            {
                RenvaVel.IdrsProgressWindow.Instance.Set(base.Stream.Global.PageIndex - 1);
            }
            // Stream.AddImage is not called at all for a skipped image unless ExportAll is set.
            // pageCount only rises when that call succeeds.
            if ((SystemVariables.ExportAll || !base.Stream.IsSkipped()) && base.Stream.AddImage(this.AddImage, this.settings.Condition))
            {
                this.pageCount++;
                if (this.isUsingPluginLauncher)
                {
                    this.ReportFeatureUsage();
                }
            }
            // Only ends here when the total image count is positive; End covers the negative total
            // case.
            if (base.Stream.IsLastImage() && base.Stream.Global.ImageTotalCount > 0L)
            {
                this.EndDocument();
            }
            return true;
        }

        /// <summary>
        /// Resets the page count and turns on out-of-process output only when IPSxConsole.exe sits
        /// in the application base directory.
        /// </summary>
        protected void Initialize(Plugin plugin)
        {
            this.isInitialized = true;
            this.pageCount = 0;
            this.pluginLauncher = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "IPSxConsole.exe");
            this.isUsingPluginLauncher = File.Exists(this.pluginLauncher);
        }

        /// <summary>
        /// Looks for IPSxConsole.exe in the base directory, then in the install directory. The
        /// process runs hidden with standard error redirected, so a caller can read its error text.
        /// Throws if Process.Start returns null.
        /// </summary>
        protected Process Launch(string arguments)
        {
            string name = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "IPSxConsole.exe");
            if (!File.Exists(name))
            {
                name = Path.Combine(SystemVariables.InstallDir, "IPSxConsole.exe");
            }
            Process process = Process.Start(new ProcessStartInfo(name)
            {
                CreateNoWindow = true,
                UseShellExecute = false,
                WindowStyle = ProcessWindowStyle.Hidden,
                RedirectStandardError = true,
                Arguments = arguments
            });
            if (process == null)
            {
                throw new Exception("Cannot start IPSxConsole");
            }
            return process;
        }

        /// <summary>
        /// Stream factory used by the writer when documents are split by size. The first call
        /// returns _outputTemp itself; the counter is incremented before formatting, so the second
        /// call gives "&lt;temp&gt;_00002" and the third "&lt;temp&gt;_00003".
        /// </summary>
        public System.IO.Stream CreateStream()
        {
            string _path = _outputTemp;

            if (_counterOutputFile++ > 0)
            {
                _path = _outputTemp.Left(_outputTemp.Length) + "_" + _counterOutputFile.ToString("D5");
            }

            // FileMode.Create overwrites any existing file of that name.
            return new FileStream(_path, FileMode.Create, FileAccess.ReadWrite);
        }

        /// <summary>
        /// Closes and disposes a stream handed out by CreateStream.
        /// </summary>
        public void CloseStream(System.IO.Stream stream)
        {
            stream.Close();
            stream.Dispose();
        }

        /// <summary>
        /// Reads the progress value written by SetCounter and returns 0 when the file doesn't exist
        /// yet. Each try holds the semaphore, and a failed parse or read sleeps before the finally
        /// block releases it. After 10 failures it throws.
        /// </summary>
        protected double GetCounter(string path)
        {
            if (!File.Exists(path))
            {
                return 0.0;
            }
            for (int i = 0; i < CounterRetry; i++)
            {
                _progressSemaphore?.WaitOne();
                try
                {
                    // Parsed with the invariant culture to match what SetCounter writes.
                    return double.Parse(File.ReadAllText(path), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture);
                }
                catch
                {
                    Thread.Sleep(CounterTimeout);
                }
                finally
                {
                    _progressSemaphore?.Release();
                }
            }
            throw new Exception("'" + path + "' is used by another process");
        }

        /// <summary>
        /// Overwrites the counter file with the value as invariant-culture text. It retries like
        /// GetCounter and throws after 10 failures.
        /// </summary>
        protected void SetCounter(string path, double value)
        {
            for (int i = 0; i < CounterRetry; i++)
            {
                try
                {
                    _progressSemaphore?.WaitOne();
                    File.WriteAllText(path, value.ToString(System.Globalization.CultureInfo.InvariantCulture));
                    return;
                }
                catch
                {
                    Thread.Sleep(CounterTimeout);
                }
                finally
                {
                    _progressSemaphore?.Release();
                }
            }
            throw new Exception("'" + path + "' is used by another process");
        }

        /// <summary>
        /// Helper for subclasses. It shows the "create images" message and resets the progress
        /// range to the global page count when a UI exists, then marks the document as created.
        /// </summary>
        protected void BeginDocument(string name)
        {
            if (Application.Current != null)
            {
                RenvaVel.IdrsProgressWindow.Instance.SetMessage(Babl.GetString("ProgressCreateImages"));
                RenvaVel.IdrsProgressWindow.Instance.Reset(Stream.Global.PageCount);
            }
            this.created = true;
        }

        [MethodImpl(MethodImplOptions.NoOptimization)]
        protected void EndDocument(string pluginName, COutputParams outputParameters)
        {
            // With no pages added nothing happens, so no empty document is produced.
            if (this.pageCount == 0)
            {
                return;
            }
            // Counts are rolled over and created is cleared first, so the next document starts
            // from zero.
            this.totalPageCount += this.pageCount;
            this.pageCount = 0;
            this.created = false;

            this.settings.WriteBookmarks(this.Stream.Global.Document?.Name);
            // For PDF output, each non-empty metadata template (title, subject, author, keywords)
            // is evaluated against the stream variables. The result goes into the value object
            // that is written to the config below.
            OutputPdfSettings pdfSettings = this.settings as OutputPdfSettings;
            if (pdfSettings != null && pdfSettings.OutputMetaDatasSettings != null)
            {
                if (string.IsNullOrEmpty(pdfSettings.OutputMetaDatasSettings.Title) == false)
                {
                    StringExpression title = new StringExpression(pdfSettings.OutputMetaDatasSettings.Title);
                    pdfSettings.OutputMetaDatasSettingsValue.TitleValue = title.Evaluate(Stream.Global.Variables, false).ToString();
                }

                if (string.IsNullOrEmpty(pdfSettings.OutputMetaDatasSettings.Subject) == false)
                {
                    StringExpression subject = new StringExpression(pdfSettings.OutputMetaDatasSettings.Subject);
                    pdfSettings.OutputMetaDatasSettingsValue.SubjectValue = subject.Evaluate(Stream.Global.Variables, false).ToString();
                }

                if (string.IsNullOrEmpty(pdfSettings.OutputMetaDatasSettings.Author) == false)
                {
                    StringExpression author = new StringExpression(pdfSettings.OutputMetaDatasSettings.Author);
                    pdfSettings.OutputMetaDatasSettingsValue.AuthorValue = author.Evaluate(Stream.Global.Variables, false).ToString();
                }

                if (string.IsNullOrEmpty(pdfSettings.OutputMetaDatasSettings.Keywords) == false)
                {
                    StringExpression keywords = new StringExpression(pdfSettings.OutputMetaDatasSettings.Keywords);
                    pdfSettings.OutputMetaDatasSettingsValue.KeywordsValue = keywords.Evaluate(Stream.Global.Variables, false).ToString();
                }
            }

            // Writes config.xml inside the images folder. Execute reads back the element names
            // written here: Config attributes, Settings, Output, one File per page, the metadata
            // values and an optional IndexFile.
            if (this.isUsingPluginLauncher)
            {
                string config = Path.Combine(this.outputPath + ".Images", "config.xml");
                XmlWriter writer = XmlWriter.Create(config, IPSxCore.Extensions.Xml.Settings);
                writer.WriteStartElement("Config");
                int threads = settings.Threads;
                // A setting below 1 becomes the processor count minus two: 8 cores give 6, but 2
                // cores give 0, which is still written.
                if (threads < 1) threads = Environment.ProcessorCount - 2;
                writer.WriteAttributeString("threads", threads.ToString());
                writer.WriteAttributeString("smoothing", SystemVariables.BinarizationSmoothing.ToString());
                writer.WriteAttributeString("threshold", SystemVariables.BinarizationThreshold.ToString());
                writer.WriteAttributeString("DocumentMaxMemory", SystemVariables.OutputDocumentMaximumMemoryConsumption.ToString());
                writer.WriteAttributeString("MaxDocumentSize", this.settings.MaxDocumentSize.ToString());
                writer.WriteStartElement("Settings");
                settings.Write(writer);
                writer.WriteEndElement();
                writer.WriteStartElement("Output");
                writer.WriteCData(this.outputPath);
                writer.WriteEndElement();
                foreach (string file in this._files)
                {
                    writer.WriteStartElement("File");
                    writer.WriteCData(file);
                    writer.WriteEndElement();
                }
                pdfSettings = this.settings as OutputPdfSettings;
                if (pdfSettings != null)
                {
                    pdfSettings.OutputMetaDatasSettingsValue.Write(writer);
                    if (pdfSettings.EmbedIndexes)
                    {
                        if (pdfSettings.PdfOutputIndexingSettings?.Output != null && Stream.Global.Document !=null)
                        {
                            writer.WriteStartElement("IndexFile");
                            writer.WriteCData(Path.Combine(pdfSettings.PdfOutputIndexingSettings.Output, string.Format("{0}.{1}", Stream.Global.Document.Guid, pdfSettings.PdfOutputIndexingSettings.Format.ToLower())));
                            writer.WriteEndElement();
                        }
                    }
                }

                writer.WriteEndElement();
                writer.Flush();
                writer.Close();
                // Same name ExecuteNewOutput builds, so both processes share one semaphore for the
                // counter file.
                string syncerName = "ProgressSync" + Path.GetFileNameWithoutExtension(this.outputPath);
                // Arguments are -exec, the quoted application name, the quoted root directory, the
                // quoted config path and the plugin name.
                Process process = Launch("-exec \"" + SystemVariables.ApplicationName + "\" \"" + SystemVariables.AppRootDir + "\" \"" + config + "\" " +pluginName);
                // Standard error is read asynchronously before waiting, so the pipe keeps draining
                // while the child runs; its text becomes the error message on failure.
                Task<string> taskReadString = process.StandardError.ReadToEndAsync();
                RenvaVel.Processes.Instance.Add(process);
                // Created only after launch; until then the counter methods in this process run
                // without locking.
                _progressSemaphore = new Semaphore(1, 1, syncerName);
                if (Application.Current != null)
                {
                    RenvaVel.IdrsProgressWindow.Instance.SetCaption(this.Stream.Global.Caption);
                    RenvaVel.IdrsProgressWindow.Instance.SetMessage(Babl.GetString("ProgressCreateDocuments"));
                    // Progress range is the file count; the polled counter values fall in it.
                    RenvaVel.IdrsProgressWindow.Instance.Reset(this._files.Count);
                }
                // Polls every 500 ms until the child exits, updating progress from the counter
                // file when a UI exists.
                while (!process.WaitForExit(500))
                {
                    if (Application.Current != null)
                    {
                        RenvaVel.IdrsProgressWindow.Instance.Set(this.GetCounter(this.outputPath + ".counter"));
                    }
                }
                // The semaphore is released and the images folder removed whatever the exit code.
                _progressSemaphore.Dispose();
                _progressSemaphore = null;
                FileIO.TryDeleteDirectory(this.outputPath + ".Images", "*.*");
                // A nonzero exit returns silently if the shared process list reports an abort;
                // otherwise it throws with the child's error output.
                if (process.ExitCode != 0)
                {
                    if (RenvaVel.Processes.Instance.Aborted)
                        return;
                    throw new UserException(taskReadString.Result);
                }
            }

            // Checked in both modes: a missing output throws, and an empty one is deleted before
            // throwing. Only a non-empty file is registered as an output document.
            FileInfo fileInfo = new FileInfo(this.outputPath);
            if (!fileInfo.Exists)
            {
                throw new UserException("File not found '{0}'", this.outputPath);
            }
            if (fileInfo.Length < 1L)
            {
                FileIO.TryDelete(this.outputPath);
                throw new UserException("File is empty '{0}'", this.outputPath);
            }
            this.Stream.Global.AddOutputDocument(this.outputPath);
            this.Stream.Global.Summary.TemporaryFiles++;
            this._files.Clear();
        }

        /// <summary>
        /// Body of the save thread. The memory limit is applied only when configured. With a
        /// positive MaxDocumentSize, saving goes through this object as stream factory so
        /// CreateStream can open part files; otherwise it goes straight to path. Exceptions are
        /// logged and rethrown.
        /// </summary>
        private void Format(string path)
        {
            try
            {
                if(SystemVariables.OutputDocumentMaximumMemoryConsumption > 0)
                {
                    _documentWriter.DocumentMaxMemoryConsumption = SystemVariables.OutputDocumentMaximumMemoryConsumption;
                }

                if (settings.MaxDocumentSize > 0)
                {
                    _documentWriter.Save(this, Document);
                }
                else
                {
                    _documentWriter.Save(path, Document);
                }
            }
            catch(Exception ex)
            {
                Log.TraceException(ex);
                throw;
            }
        }

        /// <summary>
        /// Rebuilds settings, file list and output path from a config file in the format
        /// EndDocument writes, then produces the document. Element names match case-insensitively.
        /// Each Config attribute overrides its setting only when present and parsable. Returns
        /// true; failures surface as exceptions.
        /// </summary>
        public bool Execute(string path)
        {
            this._files.Clear();
            int threads = -1;
            XmlReader xmlReader = null;
            try
            {
                OutputPdfSettings pdfSettings = this.settings as OutputPdfSettings;
                xmlReader = XmlReader.Create(path);
                while (xmlReader.Read())
                {
                    if (xmlReader.NodeType == XmlNodeType.Element)
                    {
                        if (xmlReader.Name.Equals("Config", StringComparison.InvariantCultureIgnoreCase))
                        {
                            string attribute = xmlReader.GetAttribute("threads");
                            if (attribute != null)
                            {
                                // If the attribute is missing or invalid, threads stays -1 and is
                                // passed on as the thread option.
                                int.TryParse(attribute, out threads);
                            }
                            attribute = xmlReader.GetAttribute("smoothing");
                            if (attribute != null && bool.TryParse(attribute, out bool smoothing))
                            {
                                SystemVariables.BinarizationSmoothing = smoothing;
                            }
                            attribute = xmlReader.GetAttribute("threshold");
                            if (attribute != null && int.TryParse(attribute, out int threshold))
                            {
                                SystemVariables.BinarizationThreshold = threshold;
                            }
                            attribute = xmlReader.GetAttribute("DocumentMaxMemory");
                            if (attribute != null && ulong.TryParse(attribute, out ulong maxMemory))
                            {
                                SystemVariables.OutputDocumentMaximumMemoryConsumption = maxMemory;
                            }
                            attribute = xmlReader.GetAttribute("MaxDocumentSize");
                            if (attribute != null && int.TryParse(attribute, out int maxDocumentSize))
                            {
                                settings.MaxDocumentSize = maxDocumentSize;
                            }
                        }
                        else if (xmlReader.Name.Equals("Settings", StringComparison.InvariantCultureIgnoreCase))
                        {
                            this.settings.Read(xmlReader);
                        }
                        else if (xmlReader.Name.Equals("File", StringComparison.InvariantCultureIgnoreCase))
                        {
                            // ReadElementContentAsString consumes the whole element, including its
                            // CDATA.
                            this._files.Add(xmlReader.ReadElementContentAsString());
                        }
                        else if (xmlReader.Name.Equals("Output", StringComparison.InvariantCultureIgnoreCase))
                        {
                            this.outputPath = xmlReader.ReadElementContentAsString();
                        }
                        else if (xmlReader.Name.Equals("IndexFile", StringComparison.InvariantCultureIgnoreCase) && pdfSettings!=null && pdfSettings.EmbedIndexes)
                        {
                            string indexPath = xmlReader.ReadElementContentAsString();
                            pdfSettings.UpdateOutputParameters(indexPath);
                        }
                        else if (xmlReader.Name.Equals("OutputMetaDatasSettingsValue", StringComparison.InvariantCultureIgnoreCase) && pdfSettings!=null)
                        {
                            // Metadata values are read, then pushed into the output parameters
                            // through GetDocumentMetadata.
                            pdfSettings.OutputMetaDatasSettingsValue.Read(xmlReader);
                            pdfSettings.UpdateOutputParameters(pdfSettings.GetDocumentMetadata());
                        }
                    }
                }
            }
            finally
            {
                xmlReader.Dispose();
            }
            // Whatever threads ended up as, including -1, is stored as the "Threads" option text.
            this.settings.SetOption("Threads", threads.ToString());
            // Temp output gets a fresh GUID name in the temp directory; both it and the final path
            // are prepared for writing.
            string outputTemp = Path.Combine(SystemVariables.TempDir, Guid.NewGuid().ToString());
            FileIO.PrepareWrite(outputTemp,  CopyFlags.Folder | CopyFlags.File | CopyFlags.NetworkRetry);
            FileIO.PrepareWrite(this.outputPath, CopyFlags.Folder | CopyFlags.File | CopyFlags.NetworkRetry);

            ExecuteNewOutput(outputTemp);
            return true;
        }

        /// <summary>
        /// Document shared by the worker threads, which fill page slots, and the save thread, which
        /// writes it.
        /// </summary>
        public CDocument Document { get; set; }

        /// <summary>
        /// Writer progress callback, via BeginPageProcess. Progress is half the saved page index
        /// plus half the recognized count. With 10 pages all recognized and page 4 being saved, 4/2
        /// + 10/2 = 7 of the range 10 that EndDocument sets. The lock keeps both counters and the
        /// file write consistent with the worker threads.
        /// </summary>
        public void UpdateCounter(int value)
        {
            lock (m_objLock)
            {
                _counterIndexSaved = value;
                double counter = _counterIndexSaved / 2D + _counterIndex / 2D;
                SetCounter(outputPath + ".counter", counter);
            }
        }

        /// <summary>
        /// Runs OCR on every file into Document across worker threads while a save thread writes
        /// it. It then moves the temp output, or each numbered part, to the final path and writes a
        /// checksum.
        /// </summary>
        private void ExecuteNewOutput(string outputTemp)
        {
            lock (m_objLock)
            {
                _counterIndex = 0;
                _counterIndexSaved = 0;
                _counterOutputFile = 0;
            }

            _outputTemp = outputTemp;
            // Processed pages are not kept. The memory threshold is the configured limit, or
            // 500000000 when none is set.
            Document = new CDocument(Idrs.Instance, true);
            Document.Pages.StorageOptions.KeepProcessedPages = false;
            if (SystemVariables.OutputDocumentMaximumMemoryConsumption > 0)
            {
                Document.Pages.StorageOptions.MemoryThreshold = SystemVariables.OutputDocumentMaximumMemoryConsumption;
            }
            else
            {
                Document.Pages.StorageOptions.MemoryThreshold = 500000000UL;
            }

            // Settings metadata replaces the document's only when not null.
            CDocumentMetadata metadata = settings.GetDocumentMetadata();
            if (metadata != null)
            {
                Document.Metadata = metadata;
            }

            _documentWriter = new CDocumentWriter(Idrs.Instance);
            // The writer reports progress back through this object, which drives BeginPageProcess
            // and UpdateCounter.
            _documentWriter.OutputProgressCallback = this;
            _documentWriter.OutputParams = settings.GetOutputParameters();

            // Page indexes follow _files order, so page i is always file i, whichever thread
            // finishes it.
            _pageStates = new OutputPageState[_files.Count];
            for (var i = 0; i < _files.Count; i++)
                _pageStates[i] = new OutputPageState { path = _files[i], index = i };

            // The queue holds every page and is closed at once, so TryTake returns false as soon
            // as it is empty instead of waiting.
            _bqFiles = new BlockingCollection<OutputPageState>(new ConcurrentQueue<OutputPageState>(_pageStates));
            _bqFiles.CompleteAdding();

            // Saving starts before any page is recognized and runs alongside the workers.
            // ReadyToClose is set only after every worker has joined.
            Thread tSaving = null;
            tSaving = new Thread(() =>
            {
                Format(outputTemp);
            }) { Name = "Save", Priority = ThreadPriority.Normal };
            tSaving.Start();

            string syncerName = "ProgressSync" + Path.GetFileNameWithoutExtension(this.outputPath);
            _progressSemaphore = new Semaphore(1, 1, syncerName);

            // Any setting of 0 or below runs one worker.
            int threads = settings.Threads > 0 ? settings.Threads : 1;
            Thread[] t = new Thread[threads];

            for (int i = 0; i < threads; i++)
            {
                t[i] = new Thread(() =>
                {
                    // Each worker has its own iDRS instance, recognizer and image IO; only
                    // Document, the queue and the counters are shared.
                    CIDRS idrs = new CIDRS();
                    CTextRecognition _reader = new CTextRecognition(idrs);
                    CImageIO _imageIO = new CImageIO(idrs);
                    var list = new Int32Collection()
                    {
                        settings.PrimaryLanguage,
                        settings.SecondaryLanguage,
                        settings.ThirdLanguage,
                        settings.FourthLanguage,
                    };
                    COcrContext cOcrContext = _reader.CreateOCRParameters(list);
                    // Image-only output uses zonal parameters with a single zone setting;
                    // otherwise full-page recognition is used. The context is disposed once handed
                    // over.
                    if (settings.ImageOnly)
                    {
                        _reader.OcrParams = new COcrZonalParams()
                        {
                            ZonalSettings = new CIDRSObjArray<COcrZonalSettings>()
                            {
                                new COcrZonalSettings() { Context = cOcrContext }
                            },
                        };
                    }
                    else
                    {
                        _reader.OcrParams = new COcrPageParams(cOcrContext);
                    }
                    cOcrContext.Dispose();
                    CDocumentWriter _documentWriterOcr = null;
                    // Per-page OCR XML is written only when ExportOcr is set.
                    if (settings.ExportOcr)
                    {
                        _documentWriterOcr = new CDocumentWriter(idrs);
                        _documentWriterOcr.OutputParams = new CXmlOutputParams(XmlSchema.Ipsx2_1);
                    }
                    // Waits up to 30 seconds per take; the loop ends when the closed queue is
                    // empty.
                    while (_bqFiles.TryTake(out OutputPageState bqFile, 30000))
                    {
                        try
                        {
                            CPage page = new CPage(idrs);
                            CImage idrsImage = _imageIO.LoadImage(bqFile.path, 0);
                            page.SourceImage = idrsImage;
                            // Indexed color images and image-only output skip binarization; all
                            // others get a bitonal work image, preferring the "<path>.bw" copy.
                            if (idrsImage.ColorMode != ColorMode.Indexed && settings.ImageOnly == false)
                            {
                                Binarize(page, idrsImage, bqFile.path + ".bw");
                            }
                            idrsImage.Dispose();
                            _reader.RecognizeText(page);
                            if (settings.ExportOcr)
                            {
                                _documentWriterOcr?.Save(bqFile.path + ".ocr.xml", page);
                            }
                            // The page goes into its own slot, so out-of-order completion keeps
                            // page order.
                            Document.Pages.SetAt((uint)bqFile.index, page);
                            page.Dispose();
                            if (settings.ExportOcr)
                            {
                                // The OCR XML is copied next to the output, named after the
                                // image's base name: "3_24.jpg" gives "3_24.ocr.xml".
                                string sourceOcr = bqFile.path + ".ocr.xml";
                                string outputOcr = Path.GetFileName(bqFile.path);
                                outputOcr = Path.GetFileNameWithoutExtension(outputOcr) + ".ocr.xml";
                                File.Copy(sourceOcr, Path.Combine(Path.GetDirectoryName(outputPath), outputOcr), true);
                            }
                            // Recognized count and counter file are updated under the lock shared
                            // with UpdateCounter.
                            lock (m_objLock)
                            {
                                _counterIndex++;
                                double counter = _counterIndexSaved / 2D + _counterIndex / 2D;
                                SetCounter(outputPath + ".counter", counter);
                            }
                        }
                        catch (Exception ex)
                        {
                            // The exception is printed to the console and rethrown, ending this
                            // worker.
                            Console.WriteLine(ex);
                            throw;
                        }
                    }
                    _reader.Dispose();
                    _imageIO.Dispose();
                    _documentWriterOcr?.Dispose();
                }) { Name = "Read" + i, Priority = ThreadPriority.Normal };
                t[i].Start();
            }
            for (var i = 0; i < threads; i++)
                t[i].Join();
            Document.Pages.ReadyToClose = true;

            // If fewer pages were counted than files, this throws before waiting for the save
            // thread.
            if (_counterIndex < _pageStates.Length)
            {
                throw new Exception("Cannot export document because some pages have not been processed (time out).");
            }
            tSaving?.Join();
            _progressSemaphore.Dispose();
            _progressSemaphore = null;
            // A MaxDocumentSize of 0 means a single temp file moved to the output path. Otherwise
            // the parts named by CreateStream are sorted and renamed: for "out.pdf", parts T,
            // T_00002, T_00003 become out.pdf, out_00001.pdf and out_00002.pdf.
            if (settings.MaxDocumentSize == 0)
            {
                File.Move(outputTemp, outputPath);
            }
            else
            {
                string targetPath = Path.GetDirectoryName(outputTemp);
                string fileName = Path.GetFileName(outputTemp);
                IOrderedEnumerable<string> paths = Directory
                    .EnumerateFiles(targetPath, fileName + "*.*")
                    .OrderBy(x => x);
                int index = 0;
                string extension = Path.GetExtension(outputPath);
                foreach(var path in paths)
                {
                    string newOutput = index > 0 ? outputPath.Left(outputPath.Length - extension.Length) + "_" + index.ToString("D5") + extension : outputPath;
                    File.Move(path, newOutput);
                    index++;
                }
            }

            // The checksum is written for the main output path only.
            ChecksumHelper.WriteChecksum((HashAlgorithmType)settings.HashAlgorithm, this.outputPath);

            _documentWriter.Dispose();
            _pageStates = null;
            _bqFiles.Dispose();
            _bqFiles = null;
        }

        /// <summary>
        /// Deletes the images folder and releases the recognizer and resize objects when they are
        /// set.
        /// </summary>
        public void Free()
        {
            FileIO.TryDeleteDirectory(this.outputPath + ".Images", "*.*");
            
            if(reader != null)
            {
                reader.ResetOCRParameters();
                reader.Dispose();
                reader = null;
            }

            if (this.proc != null)
            {
                this.proc.Dispose();
                this.proc = null;
            }
        }

        /// <summary>
        /// Signals an OCR abort only when a recognizer exists. Output and images folder are deleted
        /// unless the output is already registered as a finished document.
        /// </summary>
        public void Abort()
        {
            if(this.reader != null)
            {
                IPSxCore.Progress.Abort(IPSxCore.ProgressPhase.Ocr);
            }
            if (!this.Stream.Global.OutputDocuments.Contains(this.outputPath))
            {
                FileIO.TryDelete(this.outputPath);
                FileIO.TryDeleteDirectory(this.outputPath + ".Images", "*.*");
            }
        }

        /// <summary>
        /// Ends the document when the total image count is unknown (negative) or pages are still
        /// pending. Errors are logged, not thrown; Free always runs, and a failed end deletes any
        /// partial output file.
        /// </summary>
        public void End()
        {
            bool ended = false;
            try
            {
                if (this.Stream.Global.ImageTotalCount < 0L || this.pageCount > 0)
                {
                    this.EndDocument();
                }
                ended = true;
            }
            catch (Exception ex)
            {
                Log.TraceException(ex);
            }
            string path = this.outputPath;
            this.Free();
            if (!ended && File.Exists(path))
            {
                File.Delete(path);
            }
        }

        /// <summary>
        /// Writer callback with the page index being saved; feeds the shared progress counter.
        /// </summary>
        public void BeginPageProcess(uint uiPageIndex)
        {
            this.UpdateCounter((int)uiPageIndex);
        }

        /// <summary>
        /// Returns false unconditionally.
        /// </summary>
        public bool GetAbortFlag()
        {
            return false;
        }
    }
}
