namespace CyvaTixApi
{
    using System.Collections;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Collections.Specialized;
    using IPSxCore;

    /// <summary>
    /// A tree item that holds a list of child items of one kind (users, groups, permissions,
    /// recipients); its children are its items.
    /// </summary>
    public abstract class HierarchicalDataCollection<T> : HierarchicalData, IList<T>, INotifyCollectionChanged
        where T : class, IHierarchicalData
    {
        private readonly ObservableCollection<T> items = new ObservableCollection<T>();

        protected HierarchicalDataCollection()
        {
            items.CollectionChanged += (sender, e) => CollectionChanged?.Invoke(this, e);
        }

        public event NotifyCollectionChangedEventHandler CollectionChanged;

        public override IList Children => items;

        public int Count => items.Count;

        public bool IsReadOnly => false;

        public T this[int index] { get => items[index]; set => items[index] = value; }

        public void Add(T item) => items.Add(item);

        public void Clear() => items.Clear();

        public bool Contains(T item) => items.Contains(item);

        public void CopyTo(T[] array, int arrayIndex) => items.CopyTo(array, arrayIndex);

        public int IndexOf(T item) => items.IndexOf(item);

        public void Insert(int index, T item) => items.Insert(index, item);

        public bool Remove(T item) => items.Remove(item);

        public void RemoveAt(int index) => items.RemoveAt(index);

        public IEnumerator<T> GetEnumerator() => items.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => items.GetEnumerator();
    }
}