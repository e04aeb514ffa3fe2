using System;
using System.Collections;
using System.ComponentModel;

namespace IPSxCore
{
    // Document-model types (issue F3) written here only as far as Settings and SettingsCollection
    // need them to compile: a tree item with a parent, children, a display name and change
    // notification. F3 completes them (they are partial).

    public partial interface IHierarchicalData
    {
        IHierarchicalData Parent { get; set; }

        IList Children { get; }

        string DisplayName { get; set; }

        bool IsSelected { get; set; }

        bool HasError { get; }

        object Clone();
    }

    public abstract partial class HierarchicalData : IHierarchicalData, INotifyPropertyChanged, ICloneable
    {
        private IHierarchicalData parent;
        private string displayName;
        private bool isSelected;

        public event PropertyChangedEventHandler PropertyChanged;

        public virtual IHierarchicalData Parent
        {
            get => parent;
            set
            {
                parent = value;
                OnPropertyChanged("Parent");
            }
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

        public virtual object Clone() => MemberwiseClone();

        /// <summary>The nearest parent (not this item) of type T, or null.</summary>
        public T FindAncestorOfType<T>() where T : class
        {
            for (var item = Parent; item != null; item = item.Parent)
                if (item is T found)
                    return found;
            return null;
        }

        protected virtual void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        public override string ToString() => DisplayName ?? base.ToString();
    }
}
