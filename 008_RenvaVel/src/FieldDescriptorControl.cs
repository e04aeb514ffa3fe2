using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using IPSxCore;
using WPFLocalizeExtension.Engine;

namespace RenvaVel
{
    /// <summary>
    /// Edits a field descriptor's name, label, description, type, mask, whether it is required and
    /// its condition; its format (the number, currency or date culture) is set by the designer's
    /// format pages (Core.Wizard "Format"). The edit is made on the descriptor itself; CancelEdit
    /// puts back what it held when the edit began.
    /// </summary>
    public class FieldDescriptorControl : EditableControl
    {
        private FieldDescriptor _descriptor;
        private string _name, _label, _description, _mask, _condition;
        private FieldType _type;
        private bool _required;

        public FieldDescriptorControl()
        {
            var grid = new Grid { Margin = new Thickness(8) };
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            grid.ColumnDefinitions.Add(new ColumnDefinition { MinWidth = 200 });
            Add(grid, "Name", new TextBox(), TextBox.TextProperty, "Name");
            Add(grid, "Label", new TextBox(), TextBox.TextProperty, "Label");
            Add(grid, "Description", new TextBox { AcceptsReturn = true, MinHeight = 40 }, TextBox.TextProperty, "Description");
            Add(grid, "Type", new ComboBox { ItemsSource = new[] { Types.Text, Types.Number, Types.Integer, Types.Currency, Types.DateTime, Types.Boolean, Types.Table } }, ComboBox.SelectedItemProperty, "Type");
            Add(grid, "Mask", new TextBox(), TextBox.TextProperty, "Mask");
            Add(grid, "Required", new CheckBox(), CheckBox.IsCheckedProperty, "IsRequired");
            Add(grid, "Condition", new ExpressionControl { IsBoolean = true }, ExpressionControl.ExpressionProperty, "Condition");
            var format = new Button { Content = Babl.GetString("Format"), HorizontalAlignment = HorizontalAlignment.Left };
            format.Click += (s, e) =>
            {
                if (_descriptor?.Type != null && (_descriptor.Type.IsNumber || _descriptor.Type.IsDate))
                    Core.Wizard.Show(_descriptor, "Format", null);
            };
            Add(grid, "Format", format, null, null);
            Content = grid;
        }

        public FieldDescriptorControl(FieldDescriptor descriptor) : this()
        {
            Descriptor = descriptor;
        }

        public FieldDescriptor Descriptor
        {
            get { return _descriptor; }
            set
            {
                _descriptor = value;
                if (value != null)
                    value.Condition ??= new IPSxCore.Expression.BooleanExpression();
                DataContext = value;
            }
        }

        public override bool IsValid() => _descriptor == null || !string.IsNullOrWhiteSpace(_descriptor.Name);

        public override void BeginEdit()
        {
            if (_descriptor == null) return;
            _name = _descriptor.Name;
            _label = _descriptor.Label;
            _description = _descriptor.Description;
            _type = _descriptor.Type;
            _mask = _descriptor.Mask;
            _required = _descriptor.IsRequired;
            _condition = _descriptor.Condition?.Expression;
        }

        public override void CancelEdit()
        {
            if (_descriptor == null) return;
            _descriptor.Name = _name;
            _descriptor.Label = _label;
            _descriptor.Description = _description;
            _descriptor.Type = _type;
            _descriptor.Mask = _mask;
            _descriptor.IsRequired = _required;
            if (_descriptor.Condition != null)
                _descriptor.Condition.Expression = _condition;
        }

        private static void Add(Grid grid, string babel, FrameworkElement editor, DependencyProperty property, string path)
        {
            int row = grid.RowDefinitions.Count;
            grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            var label = new Label { Content = Babl.GetString(babel) };
            editor.Margin = new Thickness(2);
            if (property != null)
                editor.SetBinding(property, new Binding(path) { Mode = BindingMode.TwoWay, UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged });
            Grid.SetRow(label, row);
            Grid.SetRow(editor, row);
            Grid.SetColumn(editor, 1);
            grid.Children.Add(label);
            grid.Children.Add(editor);
        }
    }
}
