using System.Linq;
using System.Windows;
using System.Windows.Controls;
using IPSxCore;

namespace RenvaVel
{
    /// <summary>
    /// The barcode types of a zone (ZoneProperties hands its settings in): the primary type, looked for
    /// first, and a box per other type, checked when it is looked for too.
    /// </summary>
    public class BarcodeTypesControl : CustomControl
    {
        private readonly ComboBox primary = new ComboBox { ItemsSource = AdvancedBarcodeTypes.Types };
        private readonly WrapPanel others = new WrapPanel();
        private BcrSettings _barcodeSettings;

        public BarcodeTypesControl()
        {
            Content = new StackPanel { Children = { primary, others } };
            primary.SelectionChanged += (s, e) =>
            {
                if (_barcodeSettings != null && primary.SelectedItem is AdvancedBarcodeType type && type != _barcodeSettings.Primary)
                    _barcodeSettings.Primary = type;
            };
        }

        public BcrSettings BarcodeSettings
        {
            get { return _barcodeSettings; }
            set { _barcodeSettings = value; DataContext = value; Show(); }
        }

        private void Show()
        {
            others.Children.Clear();
            primary.SelectedItem = _barcodeSettings?.Primary;
            if (_barcodeSettings == null)
                return;
            foreach (var type in AdvancedBarcodeTypes.Types.Where(t => t.Type != _barcodeSettings.Primary?.Type))
            {
                var box = new CheckBox { Content = type.Name, IsChecked = _barcodeSettings.Types.Any(t => t.Type == type.Type), Margin = new Thickness(0, 2, 8, 2) };
                box.Checked += (s, e) => _barcodeSettings.Types.Add(type);
                box.Unchecked += (s, e) => _barcodeSettings.Types.Remove(_barcodeSettings.Types.First(t => t.Type == type.Type));
                others.Children.Add(box);
            }
        }
    }
}
