using System.Linq;

namespace IPSxCore
{
    // What the capture window keeps in the process-wide context.
    public partial class GlobalContext
    {
        /// <summary>The project or batch the window works on.</summary>
        public Node Node { get; private set; }

        public void SetNode(Node node) => Node = node;

        /// <summary>The batch's values entered before a scan ("Batch.*" and "&lt;batch type&gt;.*"), handed to the scan's flow.</summary>
        public VariableCollection BatchVariables { get; private set; }

        public void SetBatchVariables(string kind)
        {
            BatchVariables = new VariableCollection();
            foreach (var pair in Variables.Where(v => v.Key.StartsWith("Batch.") || v.Key.StartsWith(kind + ".")))
                BatchVariables[pair.Key] = pair.Value;
        }

        public void ClearBatchVariables() => BatchVariables = null;
    }
}
