namespace IPSxCore
{
    /// <summary>A page or image an input read from the stored batch, logged for the activity report.</summary>
    public class ExportData
    {
        public ExportData(ActivityId activity, Node node)
        {
            Activity = activity;
            Node = node;
        }

        public ActivityId Activity { get; }

        public Node Node { get; }

        public override string ToString() => Activity + " " + Node?.Path;
    }

    /// <summary>A file an input read, logged for the activity report.</summary>
    public class InputFileContextData
    {
        public InputFileContextData(string file)
        {
            File = file;
        }

        public string File { get; }

        public override string ToString() => File;
    }

    /// <summary>The statistics a plug-in keeps of its run (enabled: kept at all).</summary>
    public class Statistics
    {
        public Statistics(bool enabled)
        {
            IsEnabled = enabled;
        }

        public bool IsEnabled { get; }
    }
}
