using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace IPSxCore
{
    /// <summary>What the designer has selected: the image, page and image definitions, settings, zone being drawn.</summary>
    public class Selection : INotifyPropertyChanged
    {
        public static Selection Instance { get; } = new Selection();

        private Image currentImage;
        private Page currentPage;
        private IHierarchicalData currentImageDefinition;
        private HierarchicalData currentSettings;
        private Zone currentTemporaryZone;

        public event PropertyChangedEventHandler PropertyChanged;

        public Image CurrentImage
        {
            get => currentImage;
            set => Set(ref currentImage, value, "CurrentImage");
        }

        /// <summary>The page shown (a page definition's page in the designer).</summary>
        public Page CurrentPage
        {
            get => currentPage;
            set => Set(ref currentPage, value, "CurrentPage");
        }

        /// <summary>The sample image definition shown (a project item).</summary>
        public IHierarchicalData CurrentImageDefinition
        {
            get => currentImageDefinition;
            set => Set(ref currentImageDefinition, value, "CurrentImageDefinition");
        }

        /// <summary>The plug-in settings shown.</summary>
        public HierarchicalData CurrentSettings
        {
            get => currentSettings;
            set => Set(ref currentSettings, value, "CurrentSettings");
        }

        public Zone CurrentTemporaryZone
        {
            get => currentTemporaryZone;
            set => Set(ref currentTemporaryZone, value, "CurrentTemporaryZone");
        }

        public void Clear()
        {
            CurrentImage = null;
            CurrentPage = null;
            CurrentImageDefinition = null;
            CurrentSettings = null;
            CurrentTemporaryZone = null;
        }

        private void Set<T>(ref T field, T value, string name)
        {
            field = value;
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }
    }

    /// <summary>The nodes selected in the batch tree, and the one previewed.</summary>
    public static class NodeSelection
    {
        public static List<Node> Nodes { get; } = new List<Node>();

        /// <summary>The node shown in the preview, selected or not.</summary>
        public static Node Preview { get; set; }

        public static Node SelectedNode => Nodes.Count == 1 ? Nodes[0] : null;

        public static List<Node> GetNodes() => Nodes.ToList();

        /// <summary>The selected nodes in tree order.</summary>
        public static List<Node> GetSortedNodes()
        {
            var order = new Dictionary<Node, int>();
            var index = 0;
            foreach (var node in new[] { Node.Master }.Concat(Node.Master.EnumerateChildren))
                order[node] = index++;
            return Nodes.OrderBy(n => order.TryGetValue(n, out var i) ? i : int.MaxValue).ToList();
        }

        /// <summary>Whether node is the first selected one in tree order.</summary>
        public static bool IsFirst(Node node) => GetSortedNodes().FirstOrDefault() == node;

        public static void Remove(Node node)
        {
            Nodes.Remove(node);
            if (Preview == node) Preview = null;
        }

        /// <summary>Drops the selected nodes that are no longer in the open tree.</summary>
        public static void Reload()
        {
            var inTree = new HashSet<Node>(Node.Master.EnumerateChildren);
            Nodes.RemoveAll(n => !inTree.Contains(n));
            if (Preview != null && !inTree.Contains(Preview)) Preview = null;
        }
    }

    /// <summary>What a scan or a process run did: counts and one entry per page.</summary>
    public class Summary
    {
        /// <summary>The pages the run made.</summary>
        public int PageCount => ProcessedPages;

        /// <summary>The pages an export wrote.</summary>
        public int SavedPages => ProcessedPages;

        public class PageSummary
        {
            public Node Node { get; set; }

            /// <summary>The turn (degrees) found for the page by automatic rotation.</summary>
            public int Angle { get; set; }

            public bool IsBlank { get; set; }

            /// <summary>The page's image is in colour.</summary>
            public bool IsColor => Node?.ImageType == ImageType.Color;
        }

        public List<PageSummary> Pages { get; } = new List<PageSummary>();

        public int ScannedPages { get; set; }

        public int ProcessedPages { get; set; }

        /// <summary>The files the outputs of the run created.</summary>
        public int CreatedFiles { get; set; }

        /// <summary>The outputs of the run still going; one that fails counts itself off.</summary>
        public int DestinationsCount { get; set; }

        /// <summary>The files outputs wrote for later steps (removed or moved at the end of the run).</summary>
        public int TemporaryFiles { get; set; }

        public int ProcessedImages { get; set; }

        /// <summary>The pages left out because they were deleted (or tagged so) by hand.</summary>
        public int ManuallyDeletedPages { get; set; }

        /// <summary>The images an input skipped as unreadable, and why (the last one).</summary>
        public int Skipped { get; set; }

        public string SkippedReason { get; set; }

        public void AddProcessedPage() => ProcessedPages++;

        public void AddProcessedImage(int count) => ProcessedImages += count;

        public void AddManuallyDeletedPage(int count) => ManuallyDeletedPages += count;
    }

    /// <summary>A flow run's resources, freed by the application when the run ends.</summary>
    public interface IFlow
    {
        void Free(bool force);

        void FreeContext(bool force);
    }

    /// <summary>The progress of the recognition engine's phases.</summary>
    public static class Progress
    {
        /// <summary>The phase asked to stop, read by the engine's progress callback.</summary>
        public static ProgressPhase? AbortedPhase { get; private set; }

        public static void Abort(ProgressPhase phase) => AbortedPhase = phase;

        public static string GetPhaseName(ProgressPhase phase) => phase.ToString();

        /// <summary>Told when the engine begins a phase (its number).</summary>
        public static Action<uint> BeginPhaseCallback { get; private set; }

        /// <summary>Told of the progress of the phase (percent).</summary>
        public static Action<uint> ProgressCallback { get; private set; }

        /// <summary>Told of each zone read.</summary>
        public static Action<object> ObjectCallback { get; set; }

        /// <summary>Told of each page read (document name, page number).</summary>
        public static Action<string, uint> PageCallback { get; set; }

        /// <summary>The engine is (re)started: no phase is asked to stop.</summary>
        public static void Initialize() => AbortedPhase = null;

        /// <summary>A new run from phase: nothing is asked to stop.</summary>
        public static void Reset(ProgressPhase phase) => Initialize();

        /// <summary>Tells the page callback the document and page (from 1) being read.</summary>
        public static void SetPageIndex(string document, int page) => PageCallback?.Invoke(document, (uint)page);

        public static void RemoveCallbacks()
        {
            BeginPhaseCallback = null;
            ProgressCallback = null;
            ObjectCallback = null;
            PageCallback = null;
        }

        public static void SetCallbacks(Action<uint> beginPhase, Action<uint> progress)
        {
            BeginPhaseCallback = beginPhase;
            ProgressCallback = progress;
        }
    }

    public static class ArrangementHelper
    {
        /// <summary>The arrangement of that name (any case); UsedInProject for anything else.</summary>
        public static Arrangement Parse(string value)
        {
            return System.Enum.TryParse(value, true, out Arrangement arrangement) ? arrangement : Arrangement.UsedInProject;
        }
    }

    public static class ColorExtension
    {
        public static string GetName(NodeColor color) => color == NodeColor.None ? string.Empty : color.ToString();

        /// <summary>The resource key of the small tag icon of color (null for none).</summary>
        public static string GetTagIcon(NodeColor color) => color == NodeColor.None ? null : "Tag" + color;

        /// <summary>The resource key of the tag editor's icon of color.</summary>
        public static string GetTaggedIcon(NodeColor color) => "Tagged" + color;
    }
}
