using System.Windows;
using System.Windows.Media;

namespace RenvaVel
{
    public static class Utilities
    {
        /// <summary>The first element of type T below parent in the visual tree (depth first); null when there is none.</summary>
        public static T FindVisualChild<T>(DependencyObject parent) where T : DependencyObject
        {
            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(parent); i++)
            {
                var child = VisualTreeHelper.GetChild(parent, i);
                var found = child as T ?? FindVisualChild<T>(child);
                if (found != null)
                    return found;
            }
            return null;
        }
    }
}
