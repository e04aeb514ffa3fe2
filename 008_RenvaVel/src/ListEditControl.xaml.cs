/*
 * Edits a field as a multi-select list of its descriptor's values, stored in the field as one
 * semicolon-separated string. The constructor preselects the stored items, and EndEdit writes the
 * current selection back.
 */
using IPSxCore;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace RenvaVel
{
    /// <summary>
    /// Interaction logic for ListEditControl.xaml
    /// </summary>
    public partial class ListEditControl : EditableControl
    {
        private readonly Field _field;

        public ObservableCollection<string> Values
        {
            get { return _values; }
        }

        private readonly ObservableCollection<string> _values = new ObservableCollection<string>();

        public ListEditControl(Field field)
        {
            DataContext = this;
            _field = field;
            string value = _field.ValueAsString ?? "";
            // Wrapping in semicolons makes each item match only as a whole entry: stored "a;bc"
            // becomes ";a;bc;", which contains ";bc;" but not ";b;".
            value = ";" + value + ";";
            
            // Must run before the loop, since InitializeComponent creates lstValues.
            InitializeComponent();
            foreach (var valueObj in _field.Descriptor.GetValues())
            {
                string strValue = valueObj.ToString();
                Values.Add(strValue);
                if (value.Contains(";" + strValue + ";"))
                {
                    lstValues.SelectedItems.Add(strValue);
                }
            }
        }

        public override void EndEdit()
        {
            string newValue = "";
            // Joins the selected items in SelectedItems order, so "a" and "bc" give "a;bc". With
            // no selection, an empty string is written.
            foreach (string item in lstValues.SelectedItems)
            {
                if (!string.IsNullOrEmpty(newValue))
                {
                    newValue += ";";
                }
                newValue += item;
            }

            _field.Value = newValue;
        }
    }
}
