using System.Collections.Generic;

namespace IPSxCore
{
    /// <summary>
    /// Values of the variables an expression is evaluated against, keyed by full name
    /// (for example "Document.Name" or "Batch.Counters[Invoice]").
    /// </summary>
    public class VariableCollection : Dictionary<string, object>
    {
        public VariableCollection()
        {
        }

        /// <summary>A copy of variables.</summary>
        public VariableCollection(IDictionary<string, object> variables) : base(variables)
        {
        }

        /// <summary>Takes the variables given (a name already here gets their value); none: nothing.</summary>
        public void Add(IDictionary<string, object> variables)
        {
            foreach (var pair in variables ?? new Dictionary<string, object>())
                this[pair.Key] = pair.Value;
        }
    }
}
