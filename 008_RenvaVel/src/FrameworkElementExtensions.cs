/*
 * Extension helpers for WPF elements: a depth-first visual-tree search, a near-zero test for
 * doubles, and a PreviewMouseWheel hook that turns wheel turns into line scrolls of the nearest
 * logical-tree ScrollViewer, attached and detached in pairs.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace RenvaVel
{
	public static class FrameworkElementExtensions
	{
		/// <summary>The first element of type T below parent in the visual tree, or null.</summary>
		public static T FindChild<T>(this DependencyObject parent) where T : DependencyObject
		{
			for (int i = 0; i < System.Windows.Media.VisualTreeHelper.GetChildrenCount(parent); i++)
			{
				var child = System.Windows.Media.VisualTreeHelper.GetChild(parent, i);
				// Checks the child itself before its subtree, so the result is the first match in
				// pre-order.
				var found = child as T ?? child.FindChild<T>();
				if (found != null)
					return found;
			}
			return null;
		}

		/// <summary>Whether the value is 0 (within double's precision).</summary>
		public static bool IsZero(this double value) => System.Math.Abs(value) < double.Epsilon * 8;

		public static void PropagateMouseWheel(this FrameworkElement scroll)
		{
			scroll.PreviewMouseWheel += scroll_MouseWheel;
		}

		public static void StopPropagateMouseWheel(this FrameworkElement scroll)
		{
			// Removal works because both calls pass the same static handler.
			scroll.PreviewMouseWheel -= scroll_MouseWheel;
		}

		static void scroll_MouseWheel(object sender, MouseWheelEventArgs e)
		{
			DependencyObject parent = sender as FrameworkElement;
			while (parent != null)
			{
				parent = System.Windows.LogicalTreeHelper.GetParent(parent);
				if (parent is ScrollViewer)
				{
					// A zero delta falls to LineDown, and e.Handled is left unset.
					if (e.Delta > 0)
					{
						((ScrollViewer)parent).LineUp();
					}
					else
					{
						((ScrollViewer)parent).LineDown();
					}
					break;
				}
			}
		}
	}
}
