using System;
using System.Linq;
using System.Windows.Controls;
using IPSxCore;

namespace RenvaVel.Fields
{
    /// <summary>The values a field may take (its descriptor's list) to pick from, or type when the list is not read-only.</summary>
    public class ListControl : ComboBox
    {
        public ListControl(Field field)
        {
            Field = field;
            IsEditable = !field.Descriptor.IsReadOnlyValues;
            ItemsSource = field.Descriptor.GetValues();
            Update();
        }

        public Field Field { get; }

        /// <summary>Shows the field's value.</summary>
        public void Update()
        {
            var value = Field.ValueAsString;
            SelectedItem = ItemsSource?.Cast<string>().FirstOrDefault(v => v == value || v.StartsWith(value + "="));
            if (IsEditable && SelectedItem == null)
                Text = value;
        }

        public void SetFocus() => Focus();
    }

    /// <summary>A date field: typed as text or picked from the calendar.</summary>
    public class DateControl : DatePicker
    {
        public Field Field { get; set; }

        public Node Node { get; set; }

        /// <summary>The calendar is open.</summary>
        public bool IsOpen => IsDropDownOpen;

        public string SelectedText
        {
            get => Text;
            set => Text = value;
        }

        public void SetFocus() => Focus();
    }
}
