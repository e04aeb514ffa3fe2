/*
 * WPF editor for StampSettings, bound through DataContext. On Loaded it copies the settings'
 * Expression into the ctlStampText input, and on Unloaded it detaches both handlers.
 */
using System.Windows;
using System.Windows.Controls;

using IPSxCore.Expression;


using RenvaVel;

namespace DraneTia
{
    /// <summary>
    /// Interaction logic for StampControl.xaml
    /// </summary>
    public partial class StampControl : UserControl
    {
        public StampSettings Settings
        {
            get { return (StampSettings)DataContext; }
            set { DataContext = value; }
        }

        public StampControl(StampSettings settings)
        {
            // Set before InitializeComponent so the bindings see the settings when the XAML
            // objects are created.
            DataContext = settings;

            InitializeComponent();

            Loaded += OnLoaded;
            Unloaded += OnUnloaded;

            ctlStampText.Samples = null;

            ctlStampText.Samples = ctlStampText.Samples.AddExpressions(false, true, true);
        }

        public StampControl()
        {
            InitializeComponent();

            Loaded += OnLoaded;
            Unloaded += OnUnloaded;
        }

        private void OnUnloaded(object sender, RoutedEventArgs e)
        {
            // Once both handlers are detached, a later reload no longer copies the expression.
            Loaded -= OnLoaded;
            Unloaded -= OnUnloaded;
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            var settings = Settings;

            // Null when the parameterless constructor ran and no DataContext was assigned.
            if (settings != null)
            {
                ctlStampText.Expression = settings.Expression;
            }
        }
    }
}
