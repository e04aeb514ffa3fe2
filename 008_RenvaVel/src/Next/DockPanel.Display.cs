using System.Windows;

namespace Next
{
    // What the capture window asks of its right pane.
    public partial class DockPanel
    {
        /// <summary>
        /// The pane's operations (the operation stack's panel and the operations tree) shown
        /// with the tree and hidden without it, when no fields share the pane (the window then
        /// offers no button to switch to them; with fields, its buttons choose).
        /// </summary>
        public void UpdateDisplay(UIElement operations, UIElement operationsTree, bool hasFields)
        {
            if (!hasFields)
                operations.Visibility = operationsTree.Visibility == Visibility.Visible ? Visibility.Visible : Visibility.Collapsed;
        }
    }
}
