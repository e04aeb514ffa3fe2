using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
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

        protected override DependencyObject GetContainerForItemOverride() => new MultipleSelectionTreeViewItem();

        protected override bool IsItemItsOwnContainerOverride(object item) => item is MultipleSelectionTreeViewItem;

        protected override void OnSelectedItemChanged(RoutedPropertyChangedEventArgs<object> e)
        {
            base.OnSelectedItemChanged(e);
            if (e.NewValue is IHierarchicalData data)
                SelectItem(data);
        }

        /// <summary>Makes item the only item selected, its ancestors expanded.</summary>
        public void SelectItem(IHierarchicalData item)
        {
            foreach (var selected in SelectedItems.ToList())
                selected.IsSelected = false;
            SelectedItems.Clear();
            if (item == null)
                return;
            for (var parent = item.Parent; parent != null; parent = parent.Parent)
                ExpandItem(parent);
            item.IsSelected = true;
            SelectedItems.Add(item);
            if (FindContainer(this, item) is TreeViewItem container)
                container.IsSelected = true;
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
}
