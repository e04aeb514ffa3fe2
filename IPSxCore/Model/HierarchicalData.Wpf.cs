using System.Windows.Media;

namespace IPSxCore
{
    public abstract partial class HierarchicalData
    {
        /// <summary>The tree icon; the UI's subclasses give theirs from the application resources.</summary>
        public virtual ImageSource Icon => null;
    }
}
