using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using IPSxCore;
using WPFLocalizeExtension.Engine;

namespace RenvaVel
{
    /// <summary>
    /// Edits a field descriptor's name, label, description and type. The edit is made on the
    /// descriptor itself; CancelEdit puts back what it held when the edit began.
    /// </summary>
    public class FieldDescriptorControl : EditableControl
    {
        private FieldDescriptor _descriptor;
        private string _name, _label, _description;
        private FieldType _type;

        public FieldDescriptorControl()
        {
            var grid = new Grid { Margin = new Thickness(8) };
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            grid.ColumnDefinitions.Add(new ColumnDefinition { MinWidth = 200 });
            Add(grid, "Name", new TextBox(), TextBox.TextProperty, "Name");
            Add(grid, "Label", new TextBox(), TextBox.TextProperty, "Label");
            Add(grid, "Description", new TextBox { AcceptsReturn = true, MinHeight = 40 }, TextBox.TextProperty, "Description");
            Add(grid, "Type", new ComboBox { ItemsSource = Enum.GetValues(typeof(FieldType)) }, ComboBox.SelectedItemProperty, "Type");
            Content = grid;
        }

        public FieldDescriptorControl(FieldDescriptor descriptor) : this()
        {
            Descriptor = descriptor;
        }

        public FieldDescriptor Descriptor
        {
            get { return _descriptor; }
            set { _descriptor = value; DataContext = value; }
        }

        public override bool IsValid() => _descriptor == null || !string.IsNullOrWhiteSpace(_descriptor.Name);

        public override void BeginEdit()
        {
            if (_descriptor == null) return;
            _name = _descriptor.Name;
            _label = _descriptor.Label;
            _description = _descriptor.Description;
            _type = _descriptor.Type;
        }

        public override void CancelEdit()
        {
            if (_descriptor == null) return;
            _descriptor.Name = _name;
            _descriptor.Label = _label;
            _descriptor.Description = _description;
            _descriptor.Type = _type;
        }

        private static void Add(Grid grid, string babel, FrameworkElement editor, DependencyProperty property, string path)
        {
            int row = grid.RowDefinitions.Count;
            grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            var label = new Label { Content = Babl.GetString(babel) };
            editor.Margin = new Thickness(2);
            editor.SetBinding(property, new Binding(path) { Mode = BindingMode.TwoWay, UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged });
            Grid.SetRow(label, row);
            Grid.SetRow(editor, row);
            Grid.SetColumn(editor, 1);
            grid.Children.Add(label);
            grid.Children.Add(editor);
        }
    }
}
