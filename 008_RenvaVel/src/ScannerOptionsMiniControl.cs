using System.Windows.Controls;
using System.Windows.Data;
using IPSxCore;
using WPFLocalizeExtension.Engine;

namespace RenvaVel
{
    /// <summary>The scanner input's editor in the designer: which scanner and whether it scans both sides.</summary>
    public class ScannerOptionsMiniControl : UserControl
    {
        public ScannerOptionsMiniControl(IInputScanSettings settings)
        {
            DataContext = settings;
            var scanner = new TextBox();
            scanner.SetBinding(TextBox.TextProperty, new Binding("ScannerCode"));
            var duplex = new CheckBox { Content = Babl.GetString("Duplex") };
            duplex.SetBinding(CheckBox.IsCheckedProperty, new Binding("Duplex"));
            Content = new StackPanel { Children = { new Label { Content = Babl.GetString("Scanner") }, scanner, duplex } };
        }
    }
}
