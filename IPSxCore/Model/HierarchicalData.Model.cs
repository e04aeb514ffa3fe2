using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace IPSxCore
{
    public partial interface IHierarchicalData
    {
        void GenerateName();

        void GenerateName(string name, IHierarchicalData parent);

        Image GetCurrentImage();

        IHierarchicalData GetProject();

        bool IsMovable { get; }

        bool IsRemovable { get; }

        bool IsMultiSelectAllowed { get; set; }
    }

    /// <summary>
    /// The document-model side of HierarchicalData: identity, icon name, unique names among the
    /// siblings, the owning project and updates from another item.
    /// </summary>
    public abstract partial class HierarchicalData
    {
        private Guid id = Guid.NewGuid();
        private string iconString;

        public virtual Guid Id
        {
            get => id;
            set
            {
                id = value;
                OnPropertyChanged("Id");
            }
        }

        protected virtual string IconString
        {
            get => iconString;
            set
            {
                iconString = value;
                OnPropertyChanged("IconString");
                OnPropertyChanged("Icon");
            }
        }

        public virtual bool IsMovable => true;

        public virtual bool IsRemovable => true;

        public virtual bool IsMultiSelectAllowed { get; set; }

        public virtual bool HasContextMenu => true;

        public virtual bool WarningOverlay => false;

        protected void OnPropertyChanged()
        {
            OnPropertyChanged(string.Empty);
        }

        /// <summary>Gives the item a display name not yet used among its parent's children.</summary>
        public virtual void GenerateName()
        {
            GenerateName(DisplayName, Parent);
        }

        /// <summary>GenerateName under its own parent.</summary>
        public void GenerateName(string name) => GenerateName(name, Parent);

        /// <summary>
        /// Sets DisplayName to name, or to "name (n)" with the first n that no other child of
        /// parent uses.
        /// </summary>
        public virtual void GenerateName(string name, IHierarchicalData parent)
        {
            DisplayName = UniqueName(name, parent?.Children, this);
        }

        internal static string UniqueName(string name, IEnumerable siblings, object self)
        {
            if (string.IsNullOrEmpty(name))
                name = "Item";
            var used = siblings?.OfType<IHierarchicalData>().Where(s => !ReferenceEquals(s, self))
                .Select(s => s.DisplayName).ToList();
            if (used == null || !used.Contains(name, StringComparer.OrdinalIgnoreCase))
                return name;
            var stem = name;
            var open = name.LastIndexOf(" (", StringComparison.Ordinal);
            if (open > 0 && name.EndsWith(")") && int.TryParse(name.Substring(open + 2, name.Length - open - 3), out _))
                stem = name.Substring(0, open);
            for (var i = 2; ; i++)
            {
                var candidate = stem + " (" + i + ")";
                if (!used.Contains(candidate, StringComparer.OrdinalIgnoreCase))
                    return candidate;
            }
        }

        /// <summary>The image shown for the item; items without one give null.</summary>
        public virtual Image GetCurrentImage() => null;

        /// <summary>The top of the item's tree (the project it belongs to).</summary>
        public virtual IHierarchicalData GetProject()
        {
            IHierarchicalData item = this;
            while (item.Parent != null)
                item = item.Parent;
            return item;
        }

        /// <summary>Takes over the identity and name of another item.</summary>
        public virtual void Update(HierarchicalData data)
        {
            if (data == null) return;
            Id = data.Id;
            DisplayName = data.DisplayName;
        }
    }

    /// <summary>Naming and placing helpers shared by the model's collections.</summary>
    internal static class ModelCollections
    {
        /// <summary>stem + n with the first n from start that isUsed refuses.</summary>
        internal static string FreeName(string stem, int start, Func<string, bool> isUsed)
        {
            for (var i = start; ; i++)
                if (!isUsed(stem + i))
                    return stem + i;
        }

        /// <summary>The index right after after in list (the end when after is not in it).</summary>
        internal static int IndexAfter<T>(IList<T> list, T after)
        {
            var index = after == null ? -1 : list.IndexOf(after);
            return index < 0 ? list.Count : index + 1;
        }
    }
}
