using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;

namespace RenvaVel
{
    public class SelectedColorEventArgs : EventArgs
    {
        public SelectedColorEventArgs(Color color)
        {
            SelectedColor = color;
        }

        public Color SelectedColor { get; }
    }

    /// <summary>
    /// The user's theme colour (011's user view): swatches of the theme colours and, last, the user's custom colour
    /// (double-click it to choose another). Color is the chosen colour; choosing raises SelectedColorChanged.
    /// </summary>
    public class PaletteColorPicker : CustomControl
    {
        private static readonly Color[] Palette = { Colors.White, Colors.Black, Colors.Tan, Colors.Navy, Colors.RoyalBlue, Colors.Crimson, Colors.Olive, Colors.Orchid, Colors.Aqua, Colors.Tomato };

        private readonly ListBox _list = new ListBox();
        private readonly ListBoxItem _custom = new ListBoxItem();

        public event EventHandler<SelectedColorEventArgs> SelectedColorChanged;

        public Color Color { get; set; }

        public Color CustomColor { get; set; }

        public PaletteColorPicker()
        {
            _list.ItemsPanel = new ItemsPanelTemplate(new FrameworkElementFactory(typeof(WrapPanel)));
            foreach (var color in Palette)
                _list.Items.Add(new ListBoxItem { Tag = color, Content = Swatch(color) });
            _list.Items.Add(_custom);
            _list.SelectionChanged += (s, e) =>
            {
                if (!(_list.SelectedItem is ListBoxItem item) || item.Tag == null)
                    return;
                Color = (Color)item.Tag;
                SelectedColorChanged?.Invoke(this, new SelectedColorEventArgs(Color));
            };
            _custom.MouseDoubleClick += OnChooseCustomColor;
            Content = _list;
        }

        private static Rectangle Swatch(Color color) => new Rectangle { Width = 16, Height = 16, Fill = new SolidColorBrush(color), Stroke = Brushes.Gray };

        /// <summary>Selects the swatch of Color (none when it is not one of the palette's).</summary>
        public void GetSelected()
        {
            _list.SelectedItem = _list.Items.OfType<ListBoxItem>().FirstOrDefault(i => i != _custom && (Color)i.Tag == Color);
        }

        /// <summary>Shows CustomColor in the last swatch, selected when it is the chosen colour.</summary>
        public void SetCustomColor()
        {
            _custom.Tag = CustomColor;
            _custom.Content = Swatch(CustomColor);
            if (_list.SelectedItem == null && Color == CustomColor)
                _list.SelectedItem = _custom;
        }

        private void OnChooseCustomColor(object sender, MouseButtonEventArgs e)
        {
            using (var dialog = new System.Windows.Forms.ColorDialog { Color = System.Drawing.Color.FromArgb(CustomColor.A, CustomColor.R, CustomColor.G, CustomColor.B) })
            {
                if (dialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                    return;
                CustomColor = Color.FromArgb(dialog.Color.A, dialog.Color.R, dialog.Color.G, dialog.Color.B);
            }
            SetCustomColor();
            _list.SelectedItem = null;
            _list.SelectedItem = _custom;
        }
    }
}
