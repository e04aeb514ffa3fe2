/*
 * Defines WPF attached properties that turn drop behaviour on and pass callbacks and layout
 * settings to drag-and-drop code. Each property is stored on the element it is set on. Its change
 * handler then copies the new value up the visual tree to the enclosing TreeView, TreeViewItem,
 * ListViewItem and ListBoxItem containers that share that element's DataContext. A flag or
 * callback placed on an item's template content therefore also appears on the item container and
 * the tree that hold it. The callback delegates all take a DropInfo, the record of a drag in
 * progress.
 */
using System;
using System.Collections.Generic;
using System.Windows.Media;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows;

namespace RenvaVel
{
    /// <summary>
    /// Has no instance members: every value lives in the dependency property store of the elements
    /// the properties are attached to.
    /// </summary>
    public class DropHelper
    {
        #region IsDroppable
        /// <summary>
        /// A boolean flag that defaults to false; its change handler pushes each new value to the
        /// matching ancestor containers.
        /// </summary>
        public static readonly DependencyProperty IsDroppableProperty =
               DependencyProperty.RegisterAttached("IsDroppable", typeof(bool), typeof(DropHelper), new UIPropertyMetadata(false, IsDroppableCallbackChanged));

        /// <summary>
        /// The Get/Set pairs use the static accessor naming that WPF requires so XAML can set these
        /// as attached properties.
        /// </summary>
        public static bool GetIsDroppable(DependencyObject obj)
        {
            return (bool)obj.GetValue(IsDroppableProperty);
        }

        public static void SetIsDroppable(DependencyObject obj, bool value)
        {
            obj.SetValue(IsDroppableProperty, value);
        }

        /// <summary>
        /// Collects the ancestors that should mirror a value set on obj. Starting at the visual
        /// parent, it climbs while each parent is a FrameworkElement whose DataContext is == to the
        /// element's, which is reference equality for object. Only the four container types are
        /// kept. For example, a TextBlock in a ListBoxItem template, bound to item A, yields that
        /// ListBoxItem, and the walk stops at the first ancestor whose DataContext is not A. An obj
        /// that is not a FrameworkElement gives an empty list.
        /// </summary>
        private static IEnumerable<FrameworkElement> GetElements(DependencyObject obj)
        {
            var list = new List<FrameworkElement>();
            var element = obj as FrameworkElement;

            if (element == null) return list;

            // The loop ends at the root where GetParent returns null, at a parent that is not a
            // FrameworkElement, or where the DataContext changes; the starting element itself is
            // never added.
            for (var parent = VisualTreeHelper.GetParent(element) as FrameworkElement; parent != null && parent.DataContext == element.DataContext; parent = VisualTreeHelper.GetParent(parent) as FrameworkElement)
            {
                // Other ancestors with the same DataContext, such as borders or panels in an item
                // template, are skipped but do not end the walk.
                if (parent is TreeView || parent is TreeViewItem ||
                    parent is ListViewItem || parent is ListBoxItem)
                {
                    list.Add(parent);
                }
            }
            return list;
        }

        /// <summary>
        /// Copies the new flag to every collected ancestor. Each SetIsDroppable call fires this
        /// handler again for that ancestor, which walks up from there. WPF calls the handler only
        /// when the effective value changes, so ancestors that already hold the value end the
        /// repetition.
        /// </summary>
        private static void IsDroppableCallbackChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
        {
            foreach (var element in GetElements(obj))
            {
                // The unboxing cast relies on the property being registered as bool.
                SetIsDroppable(element, (bool)e.NewValue);
            }
        }
        #endregion

        #region IsDroppableElement
        /// <summary>
        /// A second boolean flag with the same false default and the same upward copying as
        /// IsDroppable.
        /// </summary>
        public static readonly DependencyProperty IsDroppableElementProperty =
               DependencyProperty.RegisterAttached("IsDroppableElement", typeof(bool), typeof(DropHelper), new UIPropertyMetadata(false, IsDroppableElementChanged));

        public static bool GetIsDroppableElement(DependencyObject obj)
        {
            return (bool)obj.GetValue(IsDroppableElementProperty);
        }

        public static void SetIsDroppableElement(DependencyObject obj, bool value)
        {
            obj.SetValue(IsDroppableElementProperty, value);
        }

        /// <summary>
        /// Uses the same ancestor walk and repeated handler calls as the IsDroppable handler,
        /// applied to this flag.
        /// </summary>
        private static void IsDroppableElementChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
        {
            foreach (var element in GetElements(obj))
            {
                SetIsDroppableElement(element, (bool)e.NewValue);
            }
        }


        #endregion

        #region CanDropInside
        /// <summary>
        /// A boolean flag defaulting to false, mirrored onto the enclosing item containers like the
        /// other flags.
        /// </summary>
        public static readonly DependencyProperty CanDropInsideProperty =
               DependencyProperty.RegisterAttached("CanDropInside", typeof(bool), typeof(DropHelper), new UIPropertyMetadata(false, IsCanDropInsideChanged));

        public static bool GetCanDropInside(DependencyObject obj)
        {
            return (bool)obj.GetValue(CanDropInsideProperty);
        }

        public static void SetCanDropInside(DependencyObject obj, bool value)
        {
            obj.SetValue(CanDropInsideProperty, value);
        }

        private static void IsCanDropInsideChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
        {
            foreach (var element in GetElements(obj))
            {
                SetCanDropInside(element, (bool)e.NewValue);
            }
        }


        #endregion

        #region CreateDummyCallback
        /// <summary>
        /// Holds a Func&lt;DropInfo, object&gt;, null by default. The public setter accepts only a
        /// parameterless Func&lt;object&gt; and stores a wrapper that ignores the DropInfo
        /// argument, keeping null as null, so callers of the getter receive the wider delegate
        /// type.
        /// </summary>
        public static readonly DependencyProperty CreateDummyCallbackProperty =
               DependencyProperty.RegisterAttached("CreateDummyCallback", typeof(Func<DropInfo, object>), typeof(DropHelper), new UIPropertyMetadata(null, IsCreateDummyCallbackChanged));

        //get
        public static Func<DropInfo, object> GetCreateDummyCallback(DependencyObject obj)
        {
            //return the ref to the function
            return (Func<DropInfo, object>)obj.GetValue(CreateDummyCallbackProperty);
        }

        //set
        public static void SetCreateDummyCallback(DependencyObject obj, Func<object> value)
        {
            //set the ref to the function
            obj.SetValue(CreateDummyCallbackProperty, value == null ? null : new Func<DropInfo, object>(info => value()));
        }

        /// <summary>
        /// Writes the delegate, already wrapped, straight into each ancestor with SetValue. Going
        /// through SetCreateDummyCallback is not possible here, because it expects a
        /// Func&lt;object&gt; and would wrap again. A null new value is copied as null.
        /// </summary>
        private static void IsCreateDummyCallbackChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
        {
            foreach (var element in GetElements(obj))
            {
                element.SetValue(CreateDummyCallbackProperty, e.NewValue as Func<DropInfo, object>);
            }
        }
        #endregion

        #region CreateContainerCallback
        /// <summary>
        /// A predicate over DropInfo, null by default; unlike the dummy callback, its setter stores
        /// the delegate exactly as given.
        /// </summary>
        public static readonly DependencyProperty CreateContainerCallbackProperty =
               DependencyProperty.RegisterAttached("CreateContainerCallback", typeof(Func<DropInfo, bool>), typeof(DropHelper), new UIPropertyMetadata(null, IsCreateContainerCallbackChanged));

        public static Func<DropInfo, bool> GetCreateContainerCallback(DependencyObject obj)
        {
            return (Func<DropInfo, bool>)obj.GetValue(CreateContainerCallbackProperty);
        }

        public static void SetCreateContainerCallback(DependencyObject obj, Func<DropInfo, bool> value)
        {
            obj.SetValue(CreateContainerCallbackProperty, value);
        }

        /// <summary>
        /// The as-cast turns a cleared value into null, so removing the callback also removes it
        /// from the ancestors.
        /// </summary>
        private static void IsCreateContainerCallbackChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
        {
            foreach (var element in GetElements(obj))
            {
                SetCreateContainerCallback(element, e.NewValue as Func<DropInfo, bool>);
            }
        }

        #endregion

        #region CanDropCallback
        /// <summary>
        /// A predicate over DropInfo, null by default, copied upward like the other callbacks.
        /// </summary>
        public static readonly DependencyProperty CanDropCallbackProperty =
               DependencyProperty.RegisterAttached("CanDropCallback", typeof(Func<DropInfo, bool>), typeof(DropHelper), new UIPropertyMetadata(null, IsCanDropCallbackChanged));

        public static Func<DropInfo, bool> GetCanDropCallback(DependencyObject obj)
        {
            return (Func<DropInfo, bool>)obj.GetValue(CanDropCallbackProperty);
        }

        public static void SetCanDropCallback(DependencyObject obj, Func<DropInfo, bool> value)
        {
            obj.SetValue(CanDropCallbackProperty, value);
        }

        private static void IsCanDropCallbackChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
        {
            foreach (var element in GetElements(obj))
            {
                SetCanDropCallback(element, e.NewValue as Func<DropInfo, bool>);
            }
        }

        #endregion

        #region DropCallback
        /// <summary>
        /// A predicate over DropInfo with a null default, propagated in the same way.
        /// </summary>
        public static readonly DependencyProperty DropCallbackProperty =
               DependencyProperty.RegisterAttached("DropCallback", typeof(Func<DropInfo, bool>), typeof(DropHelper), new UIPropertyMetadata(null, IsDropCallbackChanged));

        public static Func<DropInfo, bool> GetDropCallback(DependencyObject obj)
        {
            return (Func<DropInfo, bool>)obj.GetValue(DropCallbackProperty);
        }

        public static void SetDropCallback(DependencyObject obj, Func<DropInfo, bool> value)
        {
            obj.SetValue(DropCallbackProperty, value);
        }

        private static void IsDropCallbackChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
        {
            foreach (var element in GetElements(obj))
            {
                SetDropCallback(element, e.NewValue as Func<DropInfo, bool>);
            }
        }

        #endregion

        #region DragStartedCallback
        /// <summary>
        /// An Action taking DropInfo, so unlike the Func-based callbacks it returns nothing; null
        /// by default.
        /// </summary>
        public static readonly DependencyProperty DragStartedCallbackProperty =
               DependencyProperty.RegisterAttached("DragStartedCallback", typeof(Action<DropInfo>), typeof(DropHelper), new UIPropertyMetadata(null, IsDragStartedCallbackChanged));

        //GETTER
        public static Action<DropInfo> GetDragStartedCallback(DependencyObject obj)
        {
            return (Action<DropInfo>)obj.GetValue(DragStartedCallbackProperty);
        }

        //SETTER
        public static void SetDragStartedCallback(DependencyObject obj, Action<DropInfo> value)
        {
            obj.SetValue(DragStartedCallbackProperty, value);
        }

        private static void IsDragStartedCallbackChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
        {
            foreach (var element in GetElements(obj))
            {
                SetDragStartedCallback(element, e.NewValue as Action<DropInfo>);
            }
        }

        #endregion

        #region DragFinishedCallback
        /// <summary>
        /// An Action taking DropInfo with a null default, propagated like DragStartedCallback.
        /// </summary>
        public static readonly DependencyProperty DragFinishedCallbackProperty =
               DependencyProperty.RegisterAttached("DragFinishedCallback", typeof(Action<DropInfo>), typeof(DropHelper), new UIPropertyMetadata(null, IsDragFinishedCallbackChanged));

        public static Action<DropInfo> GetDragFinishedCallback(DependencyObject obj)
        {

            return (Action<DropInfo>)obj.GetValue(DragFinishedCallbackProperty);
        }

        public static void SetDragFinishedCallback(DependencyObject obj, Action<DropInfo> value)
        {
            obj.SetValue(DragFinishedCallbackProperty, value);
        }

        private static void IsDragFinishedCallbackChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
        {
            foreach (var element in GetElements(obj))
            {
                SetDragFinishedCallback(element, e.NewValue as Action<DropInfo>);
            }
        }

        #endregion

        #region InsertionOrientation
        /// <summary>
        /// Defaults to Orientation.Horizontal; the handler's unboxing cast relies on the registered
        /// enum type.
        /// </summary>
        public static readonly DependencyProperty InsertionOrientationProperty =
               DependencyProperty.RegisterAttached("InsertionOrientation", typeof(System.Windows.Controls.Orientation), typeof(DropHelper), new UIPropertyMetadata(Orientation.Horizontal, IsInsertionOrientationChanged));

        public static Orientation GetInsertionOrientation(DependencyObject obj)
        {

            return (Orientation)obj.GetValue(InsertionOrientationProperty);
        }

        public static void SetInsertionOrientation(DependencyObject obj, Orientation value)
        {
            obj.SetValue(InsertionOrientationProperty, value);
        }

        private static void IsInsertionOrientationChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
        {
            foreach (var element in GetElements(obj))
            {
                SetInsertionOrientation(element, (Orientation)e.NewValue);
            }
        }
        #endregion

        #region AdornerMaxSize
        /// <summary>
        /// Defaults to 0. The 0d literal matters: WPF checks the default value against the
        /// registered type, and a boxed int would make registration throw.
        /// </summary>
        public static readonly DependencyProperty AdornerMaxSizeProperty =
               DependencyProperty.RegisterAttached("AdornerMaxSize", typeof(double), typeof(DropHelper), new UIPropertyMetadata(0d, IsAdornerMaxSizeChanged));

        public static double GetAdornerMaxSize(DependencyObject obj)
        {
            return (double)obj.GetValue(AdornerMaxSizeProperty);
        }

        public static void SetAdornerMaxSize(DependencyObject obj, double value)
        {
            obj.SetValue(AdornerMaxSizeProperty, value);
        }

        /// <summary>
        /// Copies each new size upward as given, with no range check.
        /// </summary>
        private static void IsAdornerMaxSizeChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
        {
            foreach (var element in GetElements(obj))
            {
                SetAdornerMaxSize(element, (double)e.NewValue);
            }
        }
        #endregion
    }
}
