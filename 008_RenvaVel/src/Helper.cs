using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Media3D;

namespace RenvaVel
{
	/// <summary>Helper methods that are commonly used throughout the library's user controls.</summary>
	public static class Helper
	{
		public static string Path { get; set; }
		
		public static Visibility GetVisibility(bool value, Visibility visibility = Visibility.Collapsed)
		{
			if (value)
				return Visibility.Visible;
			return visibility;
		}

		/// <summary>
		/// Null entries are skipped. False collapses the element rather than hiding it.
		/// </summary>
		public static void SetVisibility(bool isVisible, params FrameworkElement[] elements)
		{
			foreach (var element in elements)
				if (element != null)
					element.Visibility = isVisible ? Visibility.Visible : Visibility.Collapsed;
		}

		/// <summary>
		/// An element counts as its own descendant. A non-Visual element gives false.
		/// </summary>
		public static bool IsDescendantOf(DependencyObject element, DependencyObject ancestor)
		{
			if (Equals(element, ancestor))
				return true;
			var visual = element as Visual;
			return visual != null && visual.IsDescendantOf(ancestor);
		}

		/// <summary>
		/// An element counts as its own ancestor. A non-Visual element gives false.
		/// </summary>
		public static bool IsAncestorOf(DependencyObject element, DependencyObject descendant)
		{
			if (Equals(element, descendant))
				return true;
			var visual = element as Visual;
			return visual != null && visual.IsAncestorOf(descendant);
		}

		public static DependencyObject FindCommonVisualAncestor(DependencyObject element, DependencyObject other)
		{
			var visual = element as Visual;
			return visual != null ? visual.FindCommonVisualAncestor(other) : null;
		}

		/// <summary>
		/// Depth-first in child order, so a nested match under an earlier child wins over a direct
		/// child further along. Returns null when the input is not a DependencyObject.
		/// </summary>
		public static T FindFirstDescendant<T>(object dependencyObject) where T : class
		{
			var obj = dependencyObject as DependencyObject;
			if (obj == null)
				return default(T);

			int childrenCount = VisualTreeHelper.GetChildrenCount(obj);
			for (int i = 0; i < childrenCount; i++)
			{
				var child = VisualTreeHelper.GetChild(obj, i);

				var result = child as T;
				if (result != null)
					return result;

				result = FindFirstDescendant<T>(child);
				if (result != null)
					return result;
			}
			return default(T);
		}

		/// <summary>
		/// Logical children can be plain objects such as strings. The recursive call returns null
		/// for those, so the walk continues.
		/// </summary>
		public static T FindFirstLogicalDescendant<T>(object dependencyObject) where T : class
		{
			var obj = dependencyObject as DependencyObject;
			if (obj == null)
				return default(T);

			foreach (var child in LogicalTreeHelper.GetChildren(obj))
			{
				var result = child as T;
				if (result != null)
					return result;

				result = FindFirstLogicalDescendant<T>(child);
				if (result != null)
					return result;
			}
			return default(T);
		}

		public static T FindLogicalNode<T>(DependencyObject dependencyObject, string name) where T : class
		{
			return LogicalTreeHelper.FindLogicalNode(dependencyObject, name) as T;
		}

		/// <summary>
		/// The start element is never returned. The walk ends at the first parent that is not a
		/// Visual, which includes a Visual3D.
		/// </summary>
		public static T FindAncestor<T>(this object dependencyObject) where T : class
		{
			var asVisual = dependencyObject as Visual;
			if (asVisual == null)
				return default(T);

			T result;
			do
			{
				// Walk up a WPF visual tree. 
				asVisual = VisualTreeHelper.GetParent(asVisual) as Visual;
				result = asVisual as T;
			}
			while (result == null && asVisual != null);

			return result;
		}

		/// <summary>
		/// Only the exact type matches; subclasses do not. Returns null when the root is passed.
		/// </summary>
		public static object FindExactAncestor(object dependencyObject, Type type)
		{
			var asVisual = dependencyObject as Visual;
			if (asVisual == null)
				return null;
			do
			{
				// Walk up a WPF visual tree. 
				asVisual = VisualTreeHelper.GetParent(asVisual) as Visual;
			}

			while (asVisual != null && asVisual.GetType() != type);

			return asVisual;
		}

		/// <summary>
		/// The element itself keeps its visibility. The walk stops at the first parent that is not
		/// a UIElement.
		/// </summary>
		public static void SetVisibilityToAllParents(UIElement element, Visibility visibility)
		{
			var parent = GetParent(element) as UIElement;
			while (parent != null)
			{
				parent.Visibility = visibility;
				parent = GetParent(parent) as UIElement;
			}
		}

		/// <summary>Obtains the parent of an element in a logical element tree. Handles both visual and content elements.</summary>
		/// <param name="element">The element to retrieve the parent of.</param>
		/// <returns>The parent object of this element in the logical tree, or null if it is not found.</returns>
		public static DependencyObject GetParent(DependencyObject element)
		{
			DependencyObject parent = null;
			var visual = element as Visual;
			if (visual != null)
			{
				parent = VisualTreeHelper.GetParent(element);
			}
			else
			{
				var content = element as FrameworkContentElement;
				if (content != null)
				{
					parent = content.Parent;
				}
			}

			return parent;
		}

		/// <summary>Gets the closest parent object which is of the specified type.</summary>
		/// <param name="element">The element to use as reference.</param>
		/// <param name="type">The type to search for.</param>
		/// <returns>Either an element of the specified type, or null if none was found.</returns>
		public static DependencyObject GetParent(DependencyObject element, Type type)
		{
			// The start element can match, and so can subclasses of the type.
			while (element != null && (element.GetType() != type && !element.GetType().IsSubclassOf(type)))
			{
				var parent = GetParent(element);
				if (parent != null)
					element = parent;
				else
					return null;
			}
			return element;
		}

		/// <summary>Gets the closest parent object which is of the specified type.</summary>
		/// <param name="element">The element to use as reference.</param>
		/// <param name="type">The type to search for.</param>
		/// <returns>Either an element of the specified type, or null if none was found.</returns>
		public static DependencyObject GetParent(System.Windows.IInputElement element, Type type)
		{
			return GetParent(element as DependencyObject, type);
		}

		/// <summary>Finds a parent in the visual tree or logical tree with the specified type.</summary>
		/// <typeparam name="T">The type of element to search for.</typeparam>
		/// <param name="dependencyObject">The element to start the search from.</param>
		/// <returns>The parent of the specified type, or null if none was found.</returns>
		public static T GetParent<T>(object dependencyObject) where T : class
		{
			// The search gives null when no element of type T is found.
			return GetParent(dependencyObject as DependencyObject, typeof(T)) as T;
		}

		/// <summary>Finds a parent in the visual tree or logical tree with the specified type.</summary>
		/// <typeparam name="T">The type of element to search for.</typeparam>
		/// <param name="dependencyObject">The element to start the search from.</param>
		/// <returns>The parent of the specified type, or null if none was found.</returns>
		public static T FindLogicalAncestor<T>(this object dependencyObject) where T : FrameworkElement
		{
			var obj = dependencyObject as DependencyObject;
			if (obj == null)
				return default(T);

			T result;
			do
			{
				obj = LogicalTreeHelper.GetParent(obj);
				result = obj as T;
			}
			while (result == null && obj != null);

			return result;
		}

		/// <summary>Gets the closest parent Window object.</summary>
		/// <param name="element">The element to use as reference.</param>
		/// <returns>Either a Window element, or null if none was found.</returns>
		public static Window GetOwner(FrameworkElement element)
		{
			return Window.GetWindow(element);
		}

		/// <summary>Searches by name for a child element.</summary>
		/// <typeparam name="T">The type of element to search for.</typeparam>
		/// <param name="parent">The parent element.</param>
		/// <param name="childName">The name of the child element (may be null or empty to find the first child of a matching type).</param>
		/// <returns>A child element, or null if not found.</returns>
		public static T FindChild<T>(DependencyObject parent, String childName) where T : DependencyObject
		{
			T foundChild = null;
			if (parent != null)
			{
				int childrenCount = VisualTreeHelper.GetChildrenCount(parent);
				for (int i = 0; i < childrenCount; i++)
				{
					var child = VisualTreeHelper.GetChild(parent, i);
					var asTypedChild = child as T;
					if (asTypedChild == null)
					{
						foundChild = FindChild<T>(child, childName);
						if (foundChild != null)
							break;
					}
					else if (!String.IsNullOrEmpty(childName))
					{
						var frame = child as FrameworkElement;
						if (frame != null && frame.Name == childName)
						{
							foundChild = (T) child;
							break;
						}
						else
						{
							foundChild = FindChild<T>(child, childName);
							if (foundChild != null)
								break;
						}
					}
					else
					{
						foundChild = (T) child;
						break;
					}
				}
			}
			return foundChild;
		}

		/// <summary>Searches for a first child element of a specified type.</summary>
		/// <typeparam name="T">The type of element to search for.</typeparam>
		/// <param name="parent">The parent element.</param>
		/// <returns>A child element, or null if not found.</returns>
		public static T FindChild<T>(DependencyObject parent) where T : DependencyObject
		{
			T foundChild = null;
			if (parent != null)
			{
				int childrenCount = VisualTreeHelper.GetChildrenCount(parent);
				for (int i = 0; i < childrenCount && foundChild == null; i++)
				{
					var child = VisualTreeHelper.GetChild(parent, i);
					var asTypedChild = child as T;
					if (asTypedChild == null)
						foundChild = FindChild<T>(child);
					else
						foundChild = asTypedChild;
				}
			}
			return foundChild;
		}


		/// <summary>Because WPF still lacks a sane way of determining if a mouse event happened on a scrollbar or not.</summary>
		public static bool IsOverScrollbar(UIElement element, Point mouse)
		{
			var result = VisualTreeHelper.HitTest(element, mouse);
			if (result == null)
				return false;

			DependencyObject dependency = result.VisualHit;
			while (dependency != null)
			{
				if (dependency is System.Windows.Controls.Primitives.ScrollBar)
					return true;
				// Content elements, such as those inside a flow document, have no visual parent,
				// so the walk switches to the logical tree for them.
				if (dependency is Visual || dependency is Visual3D)
					dependency = VisualTreeHelper.GetParent(dependency);
				else
					dependency = LogicalTreeHelper.GetParent(dependency);
			}

			return false;
		}

		/// <summary>Finds a child of the specified UIElement with the specified control UID.</summary>
		/// <param name="uid">Identifier of the control to find.</param>
		/// <param name="parent">The parent to search through.</param>
		/// <returns>The matching element, or null if none was found.</returns>
		public static UIElement FindUid(this DependencyObject parent, string uid)
		{
			var count = VisualTreeHelper.GetChildrenCount(parent);
			if (count == 0)
				return null;
    
			for (var i = 0; i < count; i++)
			{
				var child = VisualTreeHelper.GetChild(parent, i) as UIElement;
				if (child != null)
				{
					if (child.Uid == uid)
						return child;

					child = FindUid(child, uid);
					if (child != null)
						return child;
				}
			}
			return null;
		}
	}
}
