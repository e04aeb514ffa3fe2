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

        /// <summary>The field after field that matches (the first one when field is not here).</summary>
        public Field GetNext(Field field, Func<Field, bool> match) => this.Skip(IndexOf(field) + 1).FirstOrDefault(match);

        /// <summary>The field before field that matches (the last one when field is not here).</summary>
        public Field GetPrev(Field field, Func<Field, bool> match) => this.Take(IndexOf(field) < 0 ? Count : IndexOf(field)).LastOrDefault(match);

        /// <summary>The field of that name (compared as comparison says).</summary>
        public bool TryFind(string name, out Field field, StringComparison comparison)
        {
            field = this.FirstOrDefault(f => string.Equals(f.Name, name, comparison));
            return field != null;
        }
    }
}
