/*
 * User control that shows printer settings inside a ContentDialog. The static ShowDialog method
 * builds the control, wraps it in a fixed-size, non-resizable dialog owned by the given window or
 * else the main window, and uses a localized "PrinterSetup" title when none is given.
 */
namespace OutputPrinter
{
    using RenvaVel;
    using IPSxCore;
    using System.Printing;
    using System.Windows;
    using System.Windows.Input;


    public partial class OutputPrinterSetupControl : System.Windows.Controls.UserControl
    {
        public DraneTia.OutputPrinterSettings Settings { get; set; }

        public OutputPrinterSetupControl(DraneTia.OutputPrinterSettings settings)
        {
            Settings = settings;
            DataContext = settings;
            InitializeComponent();
            // The printer properties command opens the printer settings with this control as
            // owner.
            CommandBindings.Add(new CommandBinding(RenvaVel.Commands.PrinterProperties.Command, PrinterPropertiesCmd_Executed));
        }

        static public bool? ShowDialog(DraneTia.OutputPrinterSettings settings, Window owner = null, string title = null, string description = null)
        {
            // A null or empty title falls back to the localized "PrinterSetup" string.
            ContentDialog dlg = new ContentDialog(new OutputPrinterSetupControl(settings), string.IsNullOrEmpty( title) ? WPFLocalizeExtension.Engine.Babl.GetString( "PrinterSetup") : title)
            {
                Owner = owner != null ? owner : Application.Current.MainWindow,
                ResizeMode = ResizeMode.NoResize,
                Width = 500,
                Height = 160,
                Description = description,
            };

            // The nullable dialog result is unwrapped before it is returned.
            bool isOkay = dlg.ShowDialog().Value;
            return isOkay;
        }

        void PrinterPropertiesCmd_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            Settings.ShowPrinterSettings(this);
        }
    }
}
