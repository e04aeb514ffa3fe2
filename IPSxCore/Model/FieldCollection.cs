using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace IPSxCore
{
    /// <summary>The fields of an item (ItemWithFields.Fields), in the order of their descriptors.</summary>
    public class FieldCollection : ObservableCollection<Field>
    {
        public FieldCollection()
        {
        }

        public FieldCollection(IEnumerable<Field> fields) : base(fields)
        {
        }

        /// <summary>Puts each field's value into the global variable its descriptor names.</summary>
        public void CopyToGlobalVariables()
        {
            foreach (var field in this)
                GlobalContext.Instance.Variables[field.Descriptor.Variable] = field.Value;
        }

        /// <summary>Whether a field is shown (its descriptor is not hidden).</summary>
        public bool HasVisible() => this.Any(f => !f.Descriptor.IsHidden);

        /// <summary>Whether a field is not valid.</summary>
        public bool IsInvalid() => this.Any(f => !f.IsValid);

        /// <summary>The field of that name (compared as comparison says).</summary>
        public bool TryFind(string name, out Field field, StringComparison comparison)
        {
            field = this.FirstOrDefault(f => string.Equals(f.Name, name, comparison));
            return field != null;
        }
    }
}
