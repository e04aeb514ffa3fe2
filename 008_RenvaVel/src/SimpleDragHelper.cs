using System;
using System.Windows;

namespace RenvaVel
{
    /// <summary>
    /// The drag side of SimpleDropHelper: attached properties marking what can be dragged and
    /// what is told when a drag is cancelled, and whether a drag is on.
    /// </summary>
    public static class SimpleDragHelper
    {
        public static readonly DependencyProperty IsDraggableProperty = DependencyProperty.RegisterAttached("IsDraggable", typeof(bool), typeof(SimpleDragHelper), new UIPropertyMetadata(false));

        public static readonly DependencyProperty CancelCallbackProperty = DependencyProperty.RegisterAttached("CancelCallback", typeof(Action<SimpleDropInfo>), typeof(SimpleDragHelper), new UIPropertyMetadata(null));

        /// <summary>A drag is on.</summary>
        public static bool IsDragging { get; set; }

        public static bool GetIsDraggable(DependencyObject obj) => obj != null && (bool)obj.GetValue(IsDraggableProperty);

        public static void SetIsDraggable(DependencyObject obj, bool value) => obj?.SetValue(IsDraggableProperty, value);

        public static Action<SimpleDropInfo> GetCancelCallback(DependencyObject obj) => (Action<SimpleDropInfo>)obj?.GetValue(CancelCallbackProperty);

        public static void SetCancelCallback(DependencyObject obj, Action<SimpleDropInfo> value) => obj?.SetValue(CancelCallbackProperty, value);
    }
}
