using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;

namespace RenvaVel
{
    /// <summary>
    /// A drop-down of the named colours, each shown as a swatch with its name; SelectedColor follows the choice
    /// (013's stamp editor binds its font colour to it).
    /// </summary>
    public class ColorPickerControl : CustomControl
    {
        public static readonly DependencyProperty SelectedColorProperty = DependencyProperty.Register("SelectedColor", typeof(Color), typeof(ColorPickerControl),
            new FrameworkPropertyMetadata(Colors.Black, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnSelectedColorChanged));

        private readonly ComboBox _list = new ComboBox();

        public ColorPickerControl()
        {
            foreach (var property in typeof(Colors).GetProperties(BindingFlags.Public | BindingFlags.Static))
            {
                var color = (Color)property.GetValue(null);
                var item = new StackPanel { Orientation = Orientation.Horizontal, Tag = color };
                item.Children.Add(new Rectangle { Width = 16, Height = 12, Fill = new SolidColorBrush(color), Stroke = Brushes.Gray, Margin = new Thickness(0, 0, 4, 0) });
                item.Children.Add(new TextBlock { Text = property.Name });
                _list.Items.Add(item);
            }
            _list.SelectionChanged += (s, e) => { if (_list.SelectedItem is FrameworkElement item) SelectedColor = (Color)item.Tag; };
            Content = _list;
            Select(SelectedColor);
        }

        public Color SelectedColor
        {
            get { return (Color)GetValue(SelectedColorProperty); }
            set { SetValue(SelectedColorProperty, value); }
        }

        private void Select(Color color)
        {
            _list.SelectedItem = _list.Items.OfType<FrameworkElement>().FirstOrDefault(i => (Color)i.Tag == color);
        }

        private static void OnSelectedColorChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((ColorPickerControl)d).Select((Color)e.NewValue);
        }
    }
}
