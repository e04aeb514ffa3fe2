namespace CyvaTixApi
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.IO;
    using System.Linq;
    using IPSxCore;

    /// <summary>What a run of a data flow does to the batch.</summary>
    public enum ScanOperation
    {
        Normal = 0,
        Scanning,
        Processing,
        AppendSimple,
        InsertBefore,
        InsertAfter,
        BatchIndexes,
        Delete,
        DeleteManaged,
        Discard,
        Archive,
    }

    /// <summary>
    /// One chain of a project's work: the plug-in settings it runs, its input first. A run begins a
    /// plug-in on each enabled step, all on one stream; each RunOnce has the input hand on its
    /// next image and the other steps take it, until the input stops the stream; End ends them.
    /// </summary>
    public partial class DataFlow : IFlow
    {
        private readonly List<KeyValuePair<Plugin, IPluginContext>> running = new List<KeyValuePair<Plugin, IPluginContext>>();
        private Node input;
        private Image handed;
        private Node page;
        private Folder document;
        private readonly HashSet<object> passed = new HashSet<object>();
        private ScanOperation operation;

        public DataFlow(IPSxCore.Settings input)
        {
            if (input != null)
                Steps.Add(input);
        }

        /// <summary>The settings of the input the flow starts from.</summary>
        public IPSxCore.Settings Input => FindByCategory("Input");

        public ObservableCollection<IPSxCore.Settings> Steps { get; } = new ObservableCollection<IPSxCore.Settings>();

        /// <summary>The stream of the run (after Begin).</summary>
        public StreamContext Context { get; private set; }

        public GlobalContext GlobalContext => Context?.Global;

        public Summary Summary => GlobalContext?.Summary;

        /// <summary>The output type each step of an exportation flow belongs to (the run tells the steps whose files are theirs).</summary>
        public Dictionary<IPSxCore.Settings, object> OutputTypes { get; } = new Dictionary<IPSxCore.Settings, object>();

        /// <summary>The flow exports (what it reads is flagged exported at its end).</summary>
        public bool IsExportation { get; set; }

        /// <summary>True from Prepare until the input stops the stream.</summary>
        public bool IsScanning { get; private set; }

        public IEnumerable<IPSxCore.Settings> EnumerateAllInCategory(string category) =>
            Steps.Where(s => string.Equals(s.Factory?.Category, category, StringComparison.InvariantCultureIgnoreCase));

        public IPSxCore.Settings FindByCategory(string category) => EnumerateAllInCategory(category).FirstOrDefault();

        public void InsertPlugin(int index, IPSxCore.Settings settings) => Steps.Insert(index, settings);

        /// <summary>
        /// A plug-in begun on each enabled step (a step whose factory makes none is passed over), all
        /// on a new stream into output (the root: a new batch under it).
        /// </summary>
        public bool Begin(Node output)
        {
            Context = new StreamContext(new GlobalContext()) { Output = output?.Type == ItemType.Root ? null : output };
            running.Clear();
            typed.Clear();
            foreach (var settings in Steps.Where(s => !s.IsDisabled))
            {
                var plugin = PluginManager.GetPlugin(settings.Factory);
                if (plugin == null)
                    continue;
                var context = plugin.Begin(settings);
                if (context == null)
                    return false;
                context.Stream = Context;
                var step = new KeyValuePair<Plugin, IPluginContext>(plugin, context);
                // At capture the project's reading steps listed after its first counter or Bates stamp run before it, where the types place the page.
                int first = Project == null ? -1 : running.FindIndex(s => Numbers(s.Value));
                if (Definitions.ContainsKey(settings))
                    typed.Add(step);
                else if (first > 0 && settings.Name.StartsWith("Extract", StringComparison.Ordinal))
                    running.Insert(first, step);
                else
                    running.Add(step);
            }
            return running.Count > 0;
        }

        /// <summary>Sets what the run reads (a stored tree, read through its folder; none: nothing to read) and what it does.</summary>
        public bool Prepare(Node input, Node output, Node insertPoint, bool isRescanning, bool isAttaching, ScanOperation operation)
        {
            this.input = input;
            this.operation = operation;
            handed = null;
            page = null;
            document = null;
            GlobalContext.IsScanning = operation is ScanOperation.Scanning or ScanOperation.AppendSimple or ScanOperation.InsertBefore or ScanOperation.InsertAfter;
            GlobalContext.IsExporting = IsExportation;
            // A stored tree's images are counted (the outputs close a document at its last image only when the count is known).
            GlobalContext.ImageTotalCount = GlobalContext.IsScanning ? 0 : input?.EnumerateChildren.Count(n => n.Item is Image && !n.IsDeleted) ?? 0;
            Context.IsRescaning = isRescanning;
            Context.IsAttaching = isAttaching;
            // A scan inserting before (after) a page or its image puts its pages before that page (before the one after it).
            var point = insertPoint?.GetParent(ItemType.Page);
            Context.InsertBefore = operation == ScanOperation.InsertBefore ? point : operation == ScanOperation.InsertAfter ? point?.GetNextSibling() : null;
            GlobalContext.IsReadingStorage = GlobalContext.IsProcessingStorage = true;
            if (input != null)
            {
                if (input.Item == null)
                    input.Item = input.Type == ItemType.Batch ? new Batch(input.Name) : new Folder(input.Type, input.Name);
                GlobalContext.Folder = input.Item as Folder;
            }
            IsScanning = true;
            return true;
        }

        /// <summary>
        /// The input hands on its next image and each other step takes it, then the project's types (ApplyTypes), which
        /// place the page at the project's first counter or Bates stamp (Place). A scanned image is kept
        /// in the capture session's folder (Node.CurrentScanningContext), as is its batch; a
        /// multi-threaded scan then hands it to the post-scanning flow (OrderedScanTasks).
        /// </summary>
        public void RunOnce()
        {
            if (!IsScanning)
                return;
            running[0].Key.Run(running[0].Value);
            if (Context.Status == StreamContext.StatusStop)
            {
                IsScanning = false;
                return;
            }
            var image = GlobalContext.Image;
            if (image == null || image == handed)
                return;
            handed = image;
            var session = Node.CurrentScanningContext;
            if (GlobalContext.IsScanning && session != null && image.PathOnDisk != null && !image.PathOnDisk.StartsWith(session.DirectoryName, StringComparison.Ordinal))
            {
                string kept = Path.Combine(session.DirectoryName, image.Guid + Path.GetExtension(image.PathOnDisk));
                File.Copy(image.PathOnDisk, kept, true);
                image.PathOnDisk = kept;
                image.ScanningContext = session;
                if (Context.Output?.Item != null)
                    Context.Output.Item.ScanningContext = session;
            }
            if (GlobalContext.Document != document)
            {
                document = GlobalContext.Document;
                GlobalContext.ImageIndex = 0;
                passed.Clear();
            }
            Context.ImageIndex = ++GlobalContext.ImageIndex;
            // The first image the flow hands on for its page (the Bates counter's condition).
            GlobalContext.Variables["Image.IsFirstStream"] = Context.Node != page;
            if (Context.Node != page)
            {
                page = Context.Node;
                GlobalContext.PageIndex++;
                if (GlobalContext.IsScanning)
                    Summary.ScannedPages++;
                if (Project != null)
                    PublishPlace();
            }
            // A stored document ends at its last image (of its pages not deleted): the outputs close their document there.
            Context.LastImage = !GlobalContext.IsScanning && image == document?.Node?.EnumerateChildren.LastOrDefault(n => n.Item is Image && !n.IsDeleted && !(n.GetParent(ItemType.Page)?.IsDeleted ?? false))?.Item;
            for (int i = 1; i < running.Count; i++)
            {
                // The types place the page at the project's first counter or Bates stamp, which pass over a page they take out (Place):
                // a counter gives it the number of the next page it counts, whether or not its condition holds there, without counting it
                // (run there as if it had no condition, its count then taken back).
                if (Project != null && Numbers(running[i].Value) && Place())
                {
                    if (running[i].Value.Settings is DraneTia.SetCounterSettings counter)
                    {
                        var condition = counter.Condition;
                        counter.Condition = null;
                        running[i].Key.Run(running[i].Value);
                        counter.Condition = condition;
                        counter.Value--;
                    }
                    continue;
                }
                var outputType = OutputTypeOf(running[i].Value);
                // Each output type's steps start from the image handed on (another type's operations drew on a copy of it),
                // and take it only where the output type's condition holds (always when it has none).
                if (outputType != GlobalContext.OutputType)
                {
                    GlobalContext.Image = image;
                    Context.Skipped = !DraneTia.SetCounter.Holds((outputType as OutputType)?.Condition, GlobalContext.Variables, true);
                    if (!Context.Skipped)
                        passed.Add(outputType);
                }
                GlobalContext.OutputType = outputType;
                // Its steps see no other image; at a document's last image, where an image of the document met its condition,
                // its format and destinations still end the document (the image skipped).
                if (Context.Skipped && !(Context.LastImage && passed.Contains(outputType) && running[i].Value.Settings.Factory?.Category is "Output" or "Connector"))
                    continue;
                running[i].Key.Run(running[i].Value);
            }
            GlobalContext.OutputType = null;
            Context.Skipped = false;
            if (Project != null)
                ApplyTypes();
            // The stream's image is again the one handed on: where the input hands on none (a document without images),
            // no output type's copy of it goes through the steps again.
            GlobalContext.Image = image;
            if (SystemVariables.IsMultiThreadFlow && this is ScanFlow)
                IPSxCore.GlobalContext.Instance.OrderedScanTasks.Add(image);
        }

        /// <summary>
        /// Ends each step. An export flags what it read as exported; a capture tells the
        /// listeners its batch is complete ("closeBatch").
        /// </summary>
        public void End()
        {
            foreach (var step in running.Concat(typed))
            {
                GlobalContext.OutputType = OutputTypeOf(step.Value);
                step.Key.End(step.Value);
            }
            GlobalContext.OutputType = null;
            if (GlobalContext.IsExporting && !GlobalContext.EndInError && input != null)
            {
                foreach (var node in new[] { input }.Concat(input.EnumerateChildren).Where(n => (n.Type == ItemType.Batch || n.Type == ItemType.Document) && !n.IsDeleted))
                    node.IsExported = true;
            }
            if (operation == ScanOperation.Scanning && Context.Output?.Item is Folder batch)
                GlobalContext.SendEvent("closeBatch", batch);
        }

        private object OutputTypeOf(IPluginContext step) => OutputTypes.TryGetValue(step.Settings, out var output) ? output : null;

        public void Abort()
        {
            foreach (var step in running.Concat(typed))
                step.Key.Abort(step.Value);
        }

        public void FreeContext(bool force)
        {
            foreach (var step in running.Concat(typed))
                step.Key.Free(step.Value);
            running.Clear();
            typed.Clear();
        }

        public void Free(bool force = false) => FreeContext(force);

        /// <summary>The flow scans from a scanner (the scanner bridge's input).</summary>
        public bool IsInputScan => Input is InputScanSettings;

        /// <summary>The name of the document the run is on.</summary>
        public string GetDocumentPath() => Context?.DocumentPath;

        /// <summary>The index of the page the run is on (from 0).</summary>
        public int GetPage() => GlobalContext.PageIndex - 1;

        /// <summary>A flow is named and reported as its input.</summary>
        public static explicit operator IPSxCore.Settings(DataFlow flow) => flow.Input;
    }

    /// <summary>The flows of one kind (scanning, processing, exportation) of a project.</summary>
    public class DataFlowCollection : ObservableCollection<DataFlow>
    {
        public DataFlowCollection(int kind)
        {
            Kind = kind;
        }

        public int Kind { get; }
    }

    /// <summary>The scan flow the project runs.</summary>
    public class ScanFlow : DataFlow
    {
        public ScanFlow(IPSxCore.Settings input) : base(input)
        {
        }

        public string Name => Input?.Name;
    }

    /// <summary>What the window's scanning thread runs: the scan flow, where its pages go, how.</summary>
    public class ExecutionScanContext : ExecutionContext
    {
        public ExecutionScanContext(ScanFlow flow, Node input, Node output, Node insertPoint, bool isRescanning, bool isFreeing, bool isAttaching, ScanOperation operation, uint maxPages = uint.MaxValue)
            : base(flow, input, output, insertPoint, isRescanning, isFreeing, isAttaching, operation, maxPages)
        {
        }

        public new ScanFlow Flow => (ScanFlow)base.Flow;
    }
}
