using System;
using System.Windows;
using System.Windows.Controls;

namespace RenvaVel
{
    #region Helper class

    /// <summary>
    /// SimpleDropHelper class provides all attached dependency properties to support selfmade drag and drop manually.
    /// </summary>
    public class SimpleDropHelper
    {
        /// <summary>
        /// Identifies IsDroppable attached dependency property.
        /// </summary>
        public static readonly DependencyProperty IsDroppableProperty = DependencyProperty.RegisterAttached("IsDroppable", typeof(bool), typeof(SimpleDropHelper), new UIPropertyMetadata(false));

        /// <summary>
        /// Identifies CanDropCallback attached dependency property.
        /// </summary>
        public static readonly DependencyProperty CanDropCallbackProperty = DependencyProperty.RegisterAttached("CanDropCallback", typeof(Func<SimpleDropInfo, bool>), typeof(SimpleDropHelper), new UIPropertyMetadata(null));

        /// <summary>
        /// Identifies DropCallback attached dependency property.
        /// </summary>
        public static readonly DependencyProperty DropCallbackProperty = DependencyProperty.RegisterAttached("DropCallback", typeof(Func<SimpleDropInfo, bool>), typeof(SimpleDropHelper), new UIPropertyMetadata(null));

        /// <summary>
        /// Identifies AdornerMaxSize attached dependency property.
        /// </summary>
        public static readonly DependencyProperty AdornerMaxSizeProperty = DependencyProperty.RegisterAttached("AdornerMaxSize", typeof(double), typeof(SimpleDropHelper), new UIPropertyMetadata(0.0));

        /// <summary>
        /// Gets whether the dependency object is droppable or not.
        /// </summary>
        /// <param name="obj">Target dependency object.</param>
        /// <returns>True if the dependency object is droppable, otherwise false.</returns>
        public static bool GetIsDroppable(DependencyObject obj)
        {
            // A null target reads as not droppable instead of throwing.
            if (obj == null)
                return false;
            // The registered default is false, so an element takes part in dropping only when this
            // is set to true.
            return (bool)obj.GetValue(IsDroppableProperty);
        }

        /// <summary>
        /// Sets whether the dependency object is droppable or not.
        /// </summary>
        /// <param name="obj">Target dependency object.</param>
        /// <param name="value">True if the dependency object is droppable, otherwise false.</param>
        public static void SetIsDroppable(DependencyObject obj, bool value)
        {
            // Writes to a null target are ignored.
            if (obj != null)
                obj.SetValue(IsDroppableProperty, value);
        }

        /// <summary>
        /// Gets a callback function that is raised when an item will be dropped in a drop target container.
        /// This function indicates whether a dragged item can be dropped into the drop target container or not.
        /// </summary>
        /// <param name="obj">Target dependency object.</param>
        /// <returns>A Func delegate type.</returns>
        public static Func<SimpleDropInfo, bool> GetCanDropCallback(DependencyObject obj)
        {
            // A null target yields null, the same value as an element with no callback set, since
            // the registered default is null.
            if (obj == null) return null;
            return (Func<SimpleDropInfo, bool>)obj.GetValue(CanDropCallbackProperty);
        }

        /// <summary>
        /// Sets a callback function that is raised when an item will be dropped in a drop target container.
        /// This function indicates whether a dragged item can be dropped into the drop target container or not.
        /// </summary>
        /// <param name="obj">Target dependency object.</param>
        /// <param name="value">A Func delegate type.</param>
        public static void SetCanDropCallback(DependencyObject obj, Func<SimpleDropInfo, bool> value)
        {
            if (obj != null)
                obj.SetValue(CanDropCallbackProperty, value);
        }

        /// <summary>
        /// Gets a callback function that is raised when the item is being dropped in the drop target container.
        /// This function determines whether the current operation is done or not.
        /// </summary>
        /// <param name="obj">Target dependency object.</param>
        /// <returns>A Func delegate type.</returns>
        public static Func<SimpleDropInfo, bool> GetDropCallback(DependencyObject obj)
        {
            // Unlike GetCanDropCallback, this reads obj directly, so obj must not be null.
            return (Func<SimpleDropInfo, bool>)obj.GetValue(DropCallbackProperty);
        }

        /// <summary>
        /// Sets a callback function that is raised when the item is being dropped in the drop target container.
        /// This function determines whether the current operation is done or not.
        /// </summary>
        /// <param name="obj">Target dependency object.</param>
        /// <param name="value">A Func delegate type.</param>
        public static void SetDropCallback(DependencyObject obj, Func<SimpleDropInfo, bool> value)
        {
            if (obj != null)
                obj.SetValue(DropCallbackProperty, value);
        }

        /// <summary>
        /// Gets the adorner max size.
        /// </summary>
        /// <param name="obj">Target dependency object.</param>
        /// <returns>A double value that represents the maximum size of the adorner.</returns>
        public static double GetAdornerMaxSize(DependencyObject obj)
        {
            // Returns 0.0 when never set, from the registered metadata; obj must not be null here.
            return (double)obj.GetValue(AdornerMaxSizeProperty);
        }

        /// <summary>
        /// Sets the adorner max size.
        /// </summary>
        /// <param name="obj">Target dependency object.</param>
        /// <param name="value">A double value that represents the maximum size of the adorner.</param>
        public static void SetAdornerMaxSize(DependencyObject obj, double value)
        {
            // obj must not be null here, and the value is stored as given, with no range check.
            obj.SetValue(AdornerMaxSizeProperty, value);
        }

    }

    #endregion



}
