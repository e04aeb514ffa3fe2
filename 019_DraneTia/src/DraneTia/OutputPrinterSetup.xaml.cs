/*
 * Modal printer setup window bound to OutputPrinterSettings, where Ok and Cancel set DialogResult
 * and Properties opens the printer's own settings. When the static IsPegasusMode flag is set, the
 * constructor turns the window into a borderless, centred, transparent window with styled buttons,
 * localized captions and an icon.
 */
namespace DraneTia
{
    using RenvaVel;
    using IPSxCore;
    using System.Printing;
    using System.Windows;
    using System.Windows.Input;


    public partial class OutputPrinterSetup : Window
    {
        /// <summary>
        /// Static, so it affects every window created while it is set; it is read only in the
        /// constructor.
        /// </summary>
        public static bool IsPegasusMode { get; set; }

        public OutputPrinterSettings Settings { get; set; }

        public OutputPrinterSetup(OutputPrinterSettings settings)
        {
            Settings = settings;
            DataContext = settings;
            InitializeComponent();

            // The restyling follows InitializeComponent because the named buttons and image exist
            // only after it has run.
            if ( OutputPrinterSetup.IsPegasusMode)
            {
                this.WindowStyle = WindowStyle.None;
                this.AllowsTransparency = true;
                // FindResource throws when a style key is missing, whereas TryFindResource for the
                // icon just yields null.
                this.Style = FindResource("BasicBackground") as Style;
                this.WindowStartupLocation = WindowStartupLocation.CenterScreen;
                this.Padding = new Thickness(10, 20, 10, 10);
                this.Height = 100;

                this.printerPropertiesButton.Style = FindResource("PegasusButtonStyle") as Style;
                this.printerOkButton.Style = FindResource("PegasusButtonStyle") as Style;
                this.printerCancelButton.Style = FindResource("PegasusButtonStyle") as Style;
                this.printerPropertiesButton.Width = 85;
                this.printerCancelButton.Margin = new Thickness(1,4,0,4);
                this.printerOkButton.Margin = new Thickness(4,4,0,4);
                this.printerCancelButton.Content = WPFLocalizeExtension.Engine.Babl.GetString( "Cancel");
                this.printerOkButton.Content = WPFLocalizeExtension.Engine.Babl.GetString( "Ok");
                this.printerPropertiesButton.Content = WPFLocalizeExtension.Engine.Babl.GetString( "Properties");
                this.img.Visibility = Visibility.Visible;
                this.Icon = TryFindResource("MetroPrintIcon") as System.Windows.Media.ImageSource;
            }
        }

        void printerPropertiesButton_Click(object sender, RoutedEventArgs e)
        {
            Settings.ShowPrinterSettings(this);
        }

        void printerOkButton_Click(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult closes the window when it was opened with ShowDialog.
            DialogResult = true;
        }

        void printerCancelButton_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
        }

        void OnTitleBarMouseDown(object sender, MouseButtonEventArgs e)
        {
            // Lets the window be moved by its title bar even when it is borderless.
            this.DragMove();
        }
   }
}
