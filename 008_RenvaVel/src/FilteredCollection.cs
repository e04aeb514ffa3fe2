using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Data;

/// <summary>
/// FilteredCollection.cs represents a filtered collection that supports movement of items between selected/unselected collections
/// </summary>
namespace RenvaVel
{
    /// <summary>
    /// A ListCollectionView over an IList whose add, insert and move operations write to the
    /// underlying list even while a filter hides some items.
    /// </summary>
    public class FilteredCollection : ListCollectionView
    {
        public FilteredCollection(IList list)
            : base(list)
        {
        }

        /// <summary>
        /// Add a new item.  IMPORTANT!!  You should use this method to add new items, as normal Add doesn't work.
        /// </summary>
        /// <param name="item">The item to add</param>
        public void Add(object item)
        {
            // AddNewItem and CommitNew together place the item in the source list and end the
            // pending add.
            this.AddNewItem(item);
            this.CommitNew();
        }

        /// <summary>
        /// Insert a new item at a certain position.  IMPORTANT!!  You should use this method to add new items, as normal Add doesn't work.
        /// </summary>
        /// <param name="newIndex">The item position</param>
        /// <param name="item">The item to add</param>
        public void Insert(int newIndex, object item)
        {
            this.Add(item);
            // Insert treats the item at the last view position as the one just added, then moves
            // it to newIndex.
            this.Move(this.Count - 1, newIndex);
            this.CommitNew();
        }

        /// <summary>
        /// Move an item from one position to another, without using the filter
        /// </summary>
        /// <param name="oldIndex">The starting position</param>
        /// <param name="newIndex">The destination position</param>
        public void Move(int oldIndex, int newIndex)
        {
            // Indexes at or past Count are ignored, and negative indexes are not checked.
            if (oldIndex >= this.Count)
                return;

            // Temporary clear the filter so that all items are unffected
            Predicate<object> filter = Filter;
            // oldIndex is a filtered view index, so the item is read before the filter is cleared
            // and the index comes to mean the full list.
            object rawItem = InternalItemAt(oldIndex);
            Filter = null;

            // Replace Source
            if (this.InternalList.IndexOf(rawItem) >= 0)
                newIndex -= oldIndex - this.InternalList.IndexOf(rawItem);
            else
                newIndex = 0;
            this.InternalList.Remove(rawItem);
            this.InternalList.Insert(newIndex, rawItem);

            // Restore the filter
            this.Filter = filter;
        }
    }
}
