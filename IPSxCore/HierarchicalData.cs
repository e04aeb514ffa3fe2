using System;
using System.Collections;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace IPSxCore
{
    // Document-model types as far as Settings and SettingsCollection need them: a tree item with a
    // parent, children, a display name and change notification. Model/ completes them (they are partial).

    public partial interface IHierarchicalData
    {
        IHierarchicalData Parent { get; set; }

        IList Children { get; }

        string DisplayName { get; set; }

        bool IsSelected { get; set; }

        bool HasError { get; }

        object Clone();

        /// <summary>The nearest parent of type T, or null.</summary>
        T FindAncestorOfType<T>() where T : class;

        /// <summary>Refreshes what shows the item (all its properties changed).</summary>
        void Update();
    }

    /// <summary>A data contract without members of its own, so that the items the project server sends (users, projects, batches; kept by reference) may derive from it.</summary>
    [DataContract(IsReference = true)]
    public abstract partial class HierarchicalData : IHierarchicalData, INotifyPropertyChanged, ICloneable
    {
        private IHierarchicalData parent;
        private string displayName;
        private bool isSelected;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The item above this one. Setting it moves the item: out of the old parent's children
        /// and into the new parent's (at the end, unless it is there already) when they are a
        /// list of such items; null only takes it out.
        /// </summary>
        public virtual IHierarchicalData Parent
        {
            get => parent;
            set
            {
                var old = parent;
                parent = value;
                if (!ReferenceEquals(old, value))
                {
                    if (Holds(old?.Children, this) && old.Children.Contains(this))
                        old.Children.Remove(this);
                    if (Holds(value?.Children, this) && !value.Children.Contains(this))
                        value.Children.Add(this);
                }
                OnPropertyChanged("Parent");
            }
        }

        /// <summary>Whether list is a list that can take item (a collection of items of its kind).</summary>
        internal static bool Holds(IList list, object item)
        {
            if (list == null || list.IsReadOnly || list.IsFixedSize)
                return false;
            foreach (var type in list.GetType().GetInterfaces())
                if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(System.Collections.Generic.ICollection<>))
                    return type.GetGenericArguments()[0].IsInstanceOfType(item);
            return false;
        }

        public virtual IList Children => null;

        public virtual string DisplayName
        {
            get => displayName;
            set
            {
                displayName = value;
                OnPropertyChanged("DisplayName");
            }
        }

        public virtual bool IsSelected
        {
            get => isSelected;
            set
            {
                isSelected = value;
                OnPropertyChanged("IsSelected");
            }
        }

        public virtual bool HasError => false;

        /// <summary>A copy with the same values, outside the tree (no parent) and without listeners.</summary>
        public virtual object Clone()
        {
            var copy = (HierarchicalData)MemberwiseClone();
            copy.parent = null;
            copy.PropertyChanged = null;
            return copy;
        }

        /// <summary>The nearest parent (not this item) of type T, or null.</summary>
        public T FindAncestorOfType<T>() where T : class
        {
            return FindAncestorOfType<T>(this);
        }

        /// <summary>The nearest parent of the item (not the item itself) of type T, or null.</summary>
        internal static T FindAncestorOfType<T>(IHierarchicalData item) where T : class
        {
            for (var parent = item.Parent; parent != null; parent = parent.Parent)
                if (parent is T found)
                    return found;
            return null;
        }

        public virtual void Update()
        {
            OnPropertyChanged(string.Empty);
        }

        protected virtual void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        public override string ToString() => DisplayName ?? base.ToString();
    }

    public abstract partial class HierarchicalData
    {
        private bool isExpanded;

        /// <summary>The item is open in the project tree.</summary>
        public bool IsExpanded
        {
            get => isExpanded;
            set
            {
                isExpanded = value;
                OnPropertyChanged("IsExpanded");
            }
        }
    }
}
