using System.Windows;
using System.Windows.Controls;

namespace Next
{
    /// <summary>The pictures that follow the mouse while an item is dragged over the window: the children of the window's layer.</summary>
    public static class DragDropHelper
    {
        /// <summary>The window's layer above its content.</summary>
        public static Canvas Layer { get; set; }

        /// <summary>A dragged item's picture is on the layer.</summary>
        public static bool IsDragging => Layer != null && Layer.Children.Count > 0;

        /// <summary>Moves the pictures on the layer to the mouse.</summary>
        public static void MoveAdorner(DragEventArgs e)
        {
            Point at = e.GetPosition(Layer);
            foreach (UIElement adorner in Layer.Children)
            {
                Canvas.SetLeft(adorner, at.X);
                Canvas.SetTop(adorner, at.Y);
            }
        }
    }
}
