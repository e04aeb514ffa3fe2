using IPSx.Api;

namespace IPSxCore
{
    // What the capture window logs for the activity report (Reporting.LogData), each a line of its own.

    /// <summary>A script event sent for a node.</summary>
    public class NodeEventData
    {
        public NodeEventData(ScriptEvent scriptEvent, Node node)
        {
            Event = scriptEvent;
            Node = node;
        }

        public ScriptEvent Event { get; }

        public Node Node { get; }

        public override string ToString() => Event + " " + Node?.Path;
    }

    /// <summary>A node the user deleted.</summary>
    public class NodeDeleteData
    {
        public NodeDeleteData(Node node)
        {
            Node = node;
        }

        public Node Node { get; }

        public override string ToString() => Node?.Path;
    }

    /// <summary>A node the user restored.</summary>
    public class NodeUndeleteData : NodeDeleteData
    {
        public NodeUndeleteData(Node node) : base(node)
        {
        }
    }

    /// <summary>The input a scan ran with.</summary>
    public class InputData
    {
        public InputData(Settings settings)
        {
            Settings = settings;
        }

        public Settings Settings { get; }

        public override string ToString() => Settings?.Name + " " + Settings?.DisplayName;
    }

    /// <summary>What a scan (input) or an export made, from its summary.</summary>
    public class InputSummaryData
    {
        public InputSummaryData(Summary summary)
        {
            Summary = summary;
        }

        public Summary Summary { get; }

        public override string ToString() => Summary == null ? "" : Summary.ProcessedPages + " pages, " + Summary.ProcessedImages + " images";
    }

    public class ExportSummaryData : InputSummaryData
    {
        public ExportSummaryData(Summary summary) : base(summary)
        {
        }
    }
}
