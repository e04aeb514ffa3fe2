using System;
using System.Collections.Generic;
using System.Linq;
using IPSx.Api;

namespace IPSxCore
{
    /// <summary>
    /// The state of a flow run (Instance: the current one; each data flow holds its own) and the
    /// process-wide capture options, plus the event hub: listeners registered here get the events
    /// sent by name (SendEvent).
    /// </summary>
    public partial class GlobalContext
    {
        /// <summary>The summary of the window's current scan, shared by its flows (read by the speed meter).</summary>
        public static Summary SharedSummary { get; set; }

        private static readonly object Sync = new object();
        private static readonly List<IEventListener> Listeners = new List<IEventListener>();

        public GlobalContext()
        {
            Initialize();
            SetSystemVariables();
        }

        /// <summary>The context of the current run.</summary>
        public static GlobalContext Instance { get; set; } = new GlobalContext();

        #region Process-wide options

        public static bool AutoCreateBatch { get; set; }
        public static bool AutoCreateDocument { get; set; }
        public static bool AutoCreateFolder { get; set; }
        public static bool TemporaryStorage { get; set; }
        public static bool BackgroundProcessing { get; set; }
        public static bool InDesign { get; set; }
        public static bool IsWatchedFolder { get; set; }
        public static bool KeepOriginal { get; set; }

        /// <summary>Image indexes start at this value (outputs compare against it for the first image).</summary>
        public static int FirstIndex { get; set; } = 1;

        public static DateTime StartTime { get; set; } = DateTime.UtcNow;

        #endregion

        #region Run state

        public bool IsScanning { get; set; }
        public bool IsPreScanning { get; set; }
        public bool IsExporting { get; set; }
        public bool IsCancelling { get; set; }
        public bool IsReadingStorage { get; set; }
        public bool IsProcessingStorage { get; set; }
        public bool IsSortingStorage { get; set; }
        public bool EndInError { get; set; }
        public bool InvalidImageSkipped { get; set; }
        public bool Separator { get; set; }
        public bool Rear { get; set; }
        public bool Duplex { get; set; }
        public int Sides { get; set; } = 1;
        public long MinSize { get; set; }
        public long MaxSize { get; set; }
        public int PageIndex { get; set; }
        public int PageCount { get; set; }
        public int ImageIndex { get; set; }
        public int ImageCount { get; set; }
        public int ImageTotalCount { get; set; }
        public int DocumentIndex { get; set; }
        public int DocumentCount { get; set; }
        /// <summary>The FastLink index the fields gave the current document (empty: none).</summary>
        public string FastlinkIndex { get; set; }
        public string ImprinterStartIndex { get; set; }
        public string Caption { get; set; }

        /// <summary>The document the run is on now, or the stored separator or folder read as one (outputs name and count their files by it).</summary>
        public Folder Document { get; set; }

        /// <summary>The documents and batches a page was taken out of by their types, and a duplex sheet's once its front is read (ExtractData fills them from none of the images after it).</summary>
        public HashSet<Node> Separated { get; } = new HashSet<Node>();

        /// <summary>What the run did (files created, destinations left), read after the run.</summary>
        public Summary Summary { get; set; } = new Summary();

        /// <summary>The variables expressions of this run are evaluated against.</summary>
        public VariableCollection Variables { get; set; } = new VariableCollection();

        /// <summary>Back to the state of a new run.</summary>
        public void Initialize()
        {
            IsScanning = IsPreScanning = IsExporting = IsCancelling = false;
            IsReadingStorage = IsProcessingStorage = IsSortingStorage = false;
            EndInError = InvalidImageSkipped = Separator = Rear = false;
            PageIndex = PageCount = ImageIndex = ImageCount = ImageTotalCount = 0;
            DocumentIndex = DocumentCount = 0;
            FastlinkIndex = null;
        }

        /// <summary>
        /// Publishes the system variables ("System.*") into Variables; with the settings of a
        /// scanner input, takes over its duplex mode and its blank-page size limits.
        /// </summary>
        public void SetSystemVariables(Settings settings = null)
        {
            if (settings is InputScanSettings scan)
            {
                Duplex = scan.Duplex;
                MinSize = scan.MinSize;
                MaxSize = scan.MaxSize;
            }
            Variables["System.UserName"] = SystemVariables.UserName;
            Variables["System.WindowsUserName"] = Environment.UserName;
            Variables["System.MyDocuments"] = SystemVariables.UserDocuments;
            Variables["System.Today"] = DateTime.Today;
            Variables["System.Now"] = DateTime.Now;
            Variables["System.OutputDirectory"] = SystemVariables.UserDocuments;
            Variables["System.ProjectName"] = SystemVariables.ProjectName;
            Variables["System.ProjectDirectory"] = SystemVariables.ProjectDirectory;
            Variables["System.InputDirectory"] = System.IO.Path.Combine(SystemVariables.ProjectDirectory, "Input");
        }

        /// <summary>Writes the run's state as an HTML page (the scanning/export report, the error report of the console).</summary>
        public void GenerateReport(string path)
        {
            var rows = new List<KeyValuePair<string, object>>
            {
                new KeyValuePair<string, object>("Start", StartTime.ToLocalTime()),
                new KeyValuePair<string, object>("End", DateTime.Now),
                new KeyValuePair<string, object>("Documents", DocumentCount),
                new KeyValuePair<string, object>("Pages", PageCount),
                new KeyValuePair<string, object>("Images", ImageTotalCount > 0 ? ImageTotalCount : ImageCount),
                new KeyValuePair<string, object>("Cancelled", IsCancelling),
                new KeyValuePair<string, object>("Error", EndInError),
            };
            var html = new System.Text.StringBuilder();
            html.Append("<html><head><meta charset=\"utf-8\"><title>").Append(System.Net.WebUtility.HtmlEncode(Caption ?? SystemVariables.ApplicationName)).Append("</title></head><body>");
            html.Append("<h1>").Append(System.Net.WebUtility.HtmlEncode(Caption ?? SystemVariables.ApplicationName)).Append("</h1><table>");
            foreach (var row in rows)
                html.Append("<tr><th>").Append(row.Key).Append("</th><td>").Append(System.Net.WebUtility.HtmlEncode(Convert.ToString(row.Value, System.Globalization.CultureInfo.InvariantCulture))).Append("</td></tr>");
            html.Append("</table></body></html>");
            FileIO.PrepareWrite(path, CopyFlags.CreateDirectory);
            System.IO.File.WriteAllText(path, html.ToString());
        }

        #endregion

        /// <summary>A stream context of its own (the designer's previews), on a new run state.</summary>
        public static StreamContext NewTemporaryStreamContext()
        {
            return new StreamContext(new GlobalContext()) { IsImporting = true };
        }

        #region Events

        public static void Register(IEventListener listener)
        {
            if (listener == null)
                return;
            lock (Sync)
                if (!Listeners.Contains(listener))
                    Listeners.Add(listener);
        }

        public static void Register(object listener)
        {
            Register(listener as IEventListener);
        }

        public static void Unregister(object listener)
        {
            lock (Sync)
                Listeners.Remove(listener as IEventListener);
        }

        /// <summary>
        /// Sends the event to the registered listeners in order, until one handles it (returns
        /// true). True when a listener handled it.
        /// </summary>
        public static bool SendEvent(string name, object parameter)
        {
            IEventListener[] listeners;
            lock (Sync)
                listeners = Listeners.ToArray();
            foreach (var listener in listeners)
            {
                try
                {
                    if (listener.OnEvent(name, parameter))
                        return true;
                }
                catch (Exception e)
                {
                    Log.TraceException(e, "Event " + name);
                }
            }
            return false;
        }

        #endregion
    }

    /// <summary>
    /// The stream a plug-in works on during a run: here only as
    /// far as IPluginContext and GlobalContext need it.
    /// </summary>
    public partial class StreamContext
    {
        public const int StatusStop = -1;

        public StreamContext(GlobalContext global)
        {
            Global = global;
        }

        public GlobalContext Global { get; }

        public int Status { get; set; }

        public bool IsImporting { get; set; }

        /// <summary>The page (or image) node the stream carries now.</summary>
        public Node Node { get; set; }

        /// <summary>The index of the stream's image; at or below GlobalContext.FirstIndex a new document starts.</summary>
        public int ImageIndex { get; set; }

        /// <summary>Set while the flow runs the steps of an output type whose condition does not hold at the stream's image.</summary>
        public bool Skipped { get; set; }

        public bool IsSkipped() => Skipped;

        /// <summary>
        /// Hands the stream's image (a page's side; without one, each image of the stream's node) to add, stopping at
        /// the first it refuses; true when all were taken. None while the output type's condition skips it (ExportAll too).
        /// </summary>
        public bool AddImage(Func<Image, bool> add)
        {
            if (Node == null || Skipped)
                return false;
            var images = Global.Image != null ? new[] { Global.Image } : Node.Item is Image image ? new[] { image } : Node.Children.Select(c => c.Item).OfType<Image>().ToArray();
            return images.All(add);
        }
    }
}
