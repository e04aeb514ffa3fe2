using System.Linq;
using System.Windows.Controls;
using IPSxCore;

namespace RenvaVel
{
    public delegate void NameChangedEventHandler(object sender);

    /// <summary>Edits the display name of an item; the text is written back on ForceSave or when the box loses focus.</summary>
    public class NameControl : CustomControl
    {
        private readonly TextBox _text = new TextBox();
        private IHierarchicalData _object;

        public NameControl()
        {
            Content = _text;
            _text.LostFocus += (s, e) => ForceSave();
            _text.TextChanged += (s, e) => NameChangedEvent?.Invoke(this);
        }

        /// <summary>The typed name changed.</summary>
        public event NameChangedEventHandler NameChangedEvent;

        /// <summary>The typed name can't be the item's: it is empty or another item beside it has it.</summary>
        public bool HasError => string.IsNullOrWhiteSpace(_text.Text)
            || (_object?.Parent?.Children?.OfType<IHierarchicalData>().Any(o => o != _object && string.Equals(o.DisplayName, _text.Text, System.StringComparison.OrdinalIgnoreCase)) ?? false);

        /// <summary>The item whose name is edited.</summary>
        public IHierarchicalData Object
        {
            get { return _object; }
            set { _object = value; _text.Text = value?.DisplayName ?? string.Empty; }
        }

        /// <summary>Writes the typed name to the item (an empty name is not taken).</summary>
        public void ForceSave()
        {
            if (_object != null && !string.IsNullOrWhiteSpace(_text.Text) && _object.DisplayName != _text.Text)
                _object.DisplayName = _text.Text;
        }
    }
}
