namespace CyvaTixApi
{
    using System.Collections.ObjectModel;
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
    /// One chain of a project's work: the input it starts from and the plug-in settings it runs
    /// one after the other.
    /// </summary>
    public class DataFlow
    {
        public DataFlow(IPSxCore.Settings input)
        {
            Input = input;
        }

        public IPSxCore.Settings Input { get; }

        public ObservableCollection<IPSxCore.Settings> Steps { get; } = new ObservableCollection<IPSxCore.Settings>();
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

    /// <summary>What a scanning run shares between its pages (the pages scanned so far).</summary>
    public class ScanningContext
    {
        public int PageCount { get; set; }
    }

    /// <summary>The scan flow the project runs.</summary>
    public class ScanFlow
    {
    }
}
