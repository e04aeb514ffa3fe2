using System.Windows.Controls;
using System.Windows.Media;

namespace RenvaVel
{
    /// <summary>An item of a tree that allows several selected items.</summary>
    public class MultipleSelectionTreeViewItem : TreeViewItem
    {
        /// <summary>How many tree items stand above this one (0 for a root item).</summary>
        public int GetDepth()
        {
            int depth = 0;
            for (var parent = ItemsControlFromItemContainer(this); parent is TreeViewItem item; parent = ItemsControlFromItemContainer(item))
                depth++;
            return depth;
        }
    }
}
