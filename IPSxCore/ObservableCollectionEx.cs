using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;

namespace IPSxCore
{
    /// <summary>
    /// An observable collection that also reports property changes of its items
    /// (ItemPropertyChanged, sender = the item).
    /// </summary>
    public class ObservableCollectionEx<T> : ObservableCollection<T>
    {
        public ObservableCollectionEx()
        {
        }

        public ObservableCollectionEx(IEnumerable<T> items)
            : base(items)
        {
            foreach (var item in this)
                Hook(item);
        }

        public event PropertyChangedEventHandler ItemPropertyChanged;

        protected override void InsertItem(int index, T item)
        {
            base.InsertItem(index, item);
            Hook(item);
        }

        protected override void SetItem(int index, T item)
        {
            Unhook(this[index]);
            base.SetItem(index, item);
            Hook(item);
        }

        protected override void RemoveItem(int index)
        {
            Unhook(this[index]);
            base.RemoveItem(index);
        }

        protected override void ClearItems()
        {
            foreach (var item in this)
                Unhook(item);
            base.ClearItems();
        }

        private void Hook(T item)
        {
            if (item is INotifyPropertyChanged notify)
                notify.PropertyChanged += OnItemPropertyChanged;
        }

        private void Unhook(T item)
        {
            if (item is INotifyPropertyChanged notify)
                notify.PropertyChanged -= OnItemPropertyChanged;
        }

        private void OnItemPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            ItemPropertyChanged?.Invoke(sender, e);
        }
    }

    /// <summary>
    /// An observable collection whose change notifications can be held back for all collections
    /// of T at once (IsDelayed, e.g. during a scan): while delayed, changes are only recorded;
    /// when the delay ends each changed collection sends one Reset.
    /// </summary>
    public class ObservableCollectionEx2<T> : ObservableCollection<T>
    {
        private static readonly object Sync = new object();
        private static readonly List<WeakReference<ObservableCollectionEx2<T>>> Pending = new List<WeakReference<ObservableCollectionEx2<T>>>();
        private static bool isDelayed;
        private bool hasPending;

        public ObservableCollectionEx2()
        {
        }

        public ObservableCollectionEx2(IEnumerable<T> items)
            : base(items)
        {
        }

        public static bool IsDelayed
        {
            get => isDelayed;
            set
            {
                List<ObservableCollectionEx2<T>> flush = null;
                lock (Sync)
                {
                    isDelayed = value;
                    if (!value)
                    {
                        flush = new List<ObservableCollectionEx2<T>>();
                        foreach (var reference in Pending)
                            if (reference.TryGetTarget(out var collection))
                                flush.Add(collection);
                        Pending.Clear();
                    }
                }
                if (flush == null)
                    return;
                foreach (var collection in flush)
                {
                    collection.hasPending = false;
                    collection.OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
                }
            }
        }

        protected override void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
        {
            lock (Sync)
            {
                if (isDelayed)
                {
                    if (!hasPending)
                    {
                        hasPending = true;
                        Pending.Add(new WeakReference<ObservableCollectionEx2<T>>(this));
                    }
                    return;
                }
            }
            base.OnCollectionChanged(e);
        }
    }
}
