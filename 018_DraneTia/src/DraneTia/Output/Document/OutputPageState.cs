namespace DraneTia.Output.Document
{
    /// <summary>
    /// Pairs a page's file path with its index. Both are freely settable and unchecked.
    /// </summary>
    public class OutputPageState
    {
        public string path { get; set; }
        public int index { get; set; }
    }
}
