using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using IPSxCore;

namespace RenvaVel
{
    /// <summary>
    /// A tree of IHierarchicalData items that keeps the items selected (an item's IsSelected) and
    /// finds, expands, selects and removes items by their data.
    /// </summary>
    public class MultipleSelectionTreeView : TreeView
    {
        public ObservableCollection<IHierarchicalData> SelectedItems { get; } = new ObservableCollection<IHierarchicalData>();

        /// <summary>The tree's context menu.</summary>
        public ContextMenu Menu
        {
            get => ContextMenu;
            set => ContextMenu = value;
        }

        /// <summary>How the caller selects (047's designer tree: None, 011's tree: Selection); each selection is told (SelectionsChanged).</summary>
        public SelectionModalities SelectionMode { get; set; } = SelectionModalities.Single;

        /// <summary>The selection changed (the user's or SelectItem's).</summary>
        public event EventHandler<SelectionsChangedEventArgs> SelectionsChanged;

        /// <summary>The user asks to add an item (Insert key) below the selected one.</summary>
        public event EventHandler<RoutedEventContainerArgs<IHierarchicalData>> OnAddObject;

        /// <summary>The user asks to remove the selected item (Delete key).</summary>
        public event EventHandler<RoutedEventContainerArgs<IHierarchicalData>> OnRemoveObject;

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            var selected = SelectedItems.FirstOrDefault();
            if (e.Key == Key.Insert && OnAddObject != null)
                OnAddObject(this, new RoutedEventContainerArgs<IHierarchicalData>(selected));
            else if (e.Key == Key.Delete && selected != null && OnRemoveObject != null)
                OnRemoveObject(this, new RoutedEventContainerArgs<IHierarchicalData>(selected));
        }

        /// <summary>RemoveItem on the tree's thread (for callers on other threads).</summary>
        public void InvokedRemoveItem(IHierarchicalData item)
        {
            Dispatcher.Invoke(() =>
            {
                RemoveItem(item);
                SelectedItems.Remove(item);
            });
        }

        protected override DependencyObject GetContainerForItemOverride() => new MultipleSelectionTreeViewItem();

        protected override bool IsItemItsOwnContainerOverride(object item) => item is MultipleSelectionTreeViewItem;

        protected override void OnSelectedItemChanged(RoutedPropertyChangedEventArgs<object> e)
        {
            base.OnSelectedItemChanged(e);
            if (e.NewValue is IHierarchicalData data)
                SelectItem(data);
            if (e.NewValue is IHierarchicalData)
                SelectionsChanged?.Invoke(this, new SelectionsChangedEventArgs(Selector.SelectionChangedEvent, e.OldValue == null ? new object[0] : new[] { e.OldValue },
                    new[] { e.NewValue }, new SelectedItemsCollection { (IHierarchicalData)e.NewValue }));
        }

        /// <summary>Makes item the only item selected, its ancestors expanded.</summary>
        public void SelectItem(IHierarchicalData item)
        {
            foreach (var selected in SelectedItems.ToList())
                selected.IsSelected = false;
            SelectedItems.Clear();
            if (item == null)
                return;
            // From the root down, each node laid out so its children's nodes exist to be found.
            foreach (var parent in Ancestors(item).Reverse())
            {
                ExpandItem(parent);
                UpdateLayout();
            }
            item.IsSelected = true;
            SelectedItems.Add(item);
            if (FindContainer(this, item) is TreeViewItem container)
                container.IsSelected = true;
        }

        private static System.Collections.Generic.IEnumerable<IHierarchicalData> Ancestors(IHierarchicalData item)
        {
            for (var parent = item.Parent; parent != null; parent = parent.Parent)
                yield return parent;
        }

        /// <summary>Opens the item's node (when it is shown).</summary>
        public void ExpandItem(object item)
        {
            if (FindContainer(this, item) is TreeViewItem container)
                container.IsExpanded = true;
        }

        /// <summary>Takes the item out of its parent's children (undoable).</summary>
        public void RemoveItem(IHierarchicalData item)
        {
            if (item?.Parent?.Children == null || !item.Parent.Children.Contains(item))
                return;
            UndoManager.Add(new RemoveHierarchicalChange(item));
            item.Parent.Children.Remove(item);
            SelectedItems.Remove(item);
        }

        public void RemoveSelectedItems()
        {
            foreach (var item in SelectedItems.ToList())
                RemoveItem(item);
        }

        /// <summary>Lets the item's node be dragged (SimpleDragHelper), when it is shown.</summary>
        public void SetIsDraggable(IHierarchicalData item, bool value)
        {
            if (FindContainer(this, item) is TreeViewItem container)
                SimpleDragHelper.SetIsDraggable(container, value);
        }

        private static ItemsControl FindContainer(ItemsControl parent, object item)
        {
            if (parent.ItemContainerGenerator.ContainerFromItem(item) is ItemsControl container)
                return container;
            foreach (var child in parent.Items)
                if (parent.ItemContainerGenerator.ContainerFromItem(child) is ItemsControl childContainer && FindContainer(childContainer, item) is ItemsControl found)
                    return found;
            return null;
        }
    }

    /// <summary>How a MultipleSelectionTreeView's caller selects; every mode selects one item at a time and tells of it.</summary>
    public enum SelectionModalities
    {
        None,
        Single,
        Selection
    }
}
