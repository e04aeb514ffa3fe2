using System.Collections.Generic;

namespace IPSxCore
{
    /// <summary>
    /// Values of the variables an expression is evaluated against, keyed by full name
    /// (for example "Document.Name" or "Batch.Counters[Invoice]").
    /// </summary>
    public class VariableCollection : Dictionary<string, object>
    {
    }
}
