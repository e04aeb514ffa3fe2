using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using IPSxCore;

namespace Next
{
    /// <summary>
    /// What the batch tree's items share: a click selects (Ctrl adds to the selection), the
    /// item's tooltip is asked for, listeners of an item's changes come and go.
    /// </summary>
    public static class ItemHelper
    {
        /// <summary>The image kind the items show (the window sets it with Page.DefaultDisplayImageType).</summary>
        public static ImageType ImageType { get; set; } = ImageType.Color;

        /// <summary>Clicks change no selection while set (a run is going).</summary>
        public static bool Locked { get; set; }

        /// <summary>The pointer is over an item (the host shows its tooltip) or left it.</summary>
        public static event Action<FrameworkElement, Item> ShowPopup;

        public static event Action<FrameworkElement, Item> HidePopup;

        /// <summary>An item was selected by clickCount clicks (the sender is the control clicked).</summary>
        public static event Action<object, SelectionChangedEvent> SelectionChanged;

        public static void OnShowPopup(FrameworkElement control, Item item) => ShowPopup?.Invoke(control, item);

        public static void OnHidePopup(FrameworkElement control, Item item) => HidePopup?.Invoke(control, item);

        /// <summary>
        /// Puts the item's node into the selection as the item says (IsSelected); without Ctrl
        /// held, the other nodes leave it.
        /// </summary>
        public static void SelectItem(FrameworkElement control, Item item, int clickCount)
        {
            if (Locked || item?.Node == null)
                return;
            if ((Keyboard.Modifiers & ModifierKeys.Control) == 0)
            {
                foreach (var node in NodeSelection.Nodes.Where(n => n != item.Node).ToList())
                {
                    if (node.Item != null)
                        node.Item.IsSelected = false;
                    NodeSelection.Remove(node);
                }
            }
            if (!item.IsSelected)
                NodeSelection.Remove(item.Node);
            else if (!NodeSelection.Nodes.Contains(item.Node))
                NodeSelection.Nodes.Add(item.Node);
            SelectionChanged?.Invoke(control, new SelectionChangedEvent { Items = new[] { item }, ClickCount = clickCount });
        }

        public static void Attach(Item item, PropertyChangedEventHandler handler)
        {
            if (item != null)
                item.PropertyChanged += handler;
        }

        public static void Detach(Item item, PropertyChangedEventHandler handler)
        {
            if (item != null)
                item.PropertyChanged -= handler;
        }
    }

    /// <summary>The items a selection took and the clicks that made it.</summary>
    public class SelectionChangedEvent : EventArgs
    {
        public System.Collections.Generic.IList<Item> Items { get; set; }

        public int ClickCount { get; set; }
    }
}
