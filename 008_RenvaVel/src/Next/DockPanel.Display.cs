using System.Windows;

namespace Next
{
    // What the capture window asks of its right pane.
    public partial class DockPanel
    {
        /// <summary>
        /// The pane's operations (the operation stack's panel and the operations tree) shown
        /// whenever the tree is, when no fields share the pane (the window then offers no button
        /// to switch to them).
        /// </summary>
        public void UpdateDisplay(UIElement operations, UIElement operationsTree, bool hasFields)
        {
            if (!hasFields && operationsTree.Visibility == Visibility.Visible)
                operations.Visibility = Visibility.Visible;
        }
    }
}
