using System.Runtime.InteropServices;

namespace IPSxRibbon
{
    /// <summary>
    /// What the window is asked to do at its start, by its command line or by another program
    /// (WM_COPYDATA, in this layout): open a project, make a batch or a document, scan (from a folder).
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public class AutomaticOptions
    {
        [MarshalAs(UnmanagedType.Bool)] public bool Scan;
        [MarshalAs(UnmanagedType.Bool)] public bool NewBatch;
        [MarshalAs(UnmanagedType.Bool)] public bool NewDocument;
        [MarshalAs(UnmanagedType.Bool)] public bool SortByName;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)] public string ProjectName;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)] public string FromFolder;

        public void Copy(AutomaticOptions options)
        {
            Scan = options.Scan;
            NewBatch = options.NewBatch;
            NewDocument = options.NewDocument;
            SortByName = options.SortByName;
            ProjectName = options.ProjectName;
            FromFolder = options.FromFolder;
        }

        public void Clear() => Copy(new AutomaticOptions());
    }

    /// <summary>Which side of the window shows: the batches (navigator) or the project's design.</summary>
    public enum MainWindowState
    {
        None,
        Navigator,
        Designer,
    }
}
