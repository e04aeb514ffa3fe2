/*
 * WPF editor for StampBarcodeSettings, bound through DataContext. UpdateControls adapts the size
 * inputs to the chosen barcode type. Every change from the text position, type, value, width or
 * height input calls Settings.ResetImage, so the next read of the preview image is rendered from
 * the new values.
 */
using System.Windows;
using System.Windows.Controls;

using IPSxCore;

using IPSxCore.Expression;

using RenvaVel;

namespace DraneTia
{
    /// <summary>
    /// Interaction logic for StampBarcodeControl.xaml
    /// </summary>
    public partial class StampBarcodeControl : UserControl
    {
        public StampBarcodeSettings Settings
        {
            // A direct cast, so a DataContext of any other non-null type throws
            // InvalidCastException when this is read.
            get { return (StampBarcodeSettings)DataContext; }
            set { DataContext = value; }
        }

        /// <summary>
        /// Initialize the componenten of the StampBarcodeControl.xaml
        /// </summary>
        public StampBarcodeControl(StampBarcodeSettings settings)
        {
            // Set before InitializeComponent so the XAML bindings find the settings as soon as
            // they are created.
            DataContext = settings;

            InitializeComponent();

            // Must run after InitializeComponent, because the named controls it touches are null
            // before it; with null Settings it returns without change.
            UpdateControls();
            
            BarcodeValue.Samples = null;

            BarcodeValue.Samples = BarcodeValue.Samples.AddExpressions(false, true, true);
        }

        public StampBarcodeControl()
        {
            InitializeComponent();
            UpdateControls();
        }

        private void UpdateControls()
        {
            if (this.ctlStampBarcodeWidth == null || Settings == null)
                return;

            // For two-dimensional types Width is the module size and Height is unused, so the
            // ratio tooltip and the height input and label are hidden.
            this.ctlStampBarcodeWidth.ToolTip = BarcodeTypeHelper.GetDimension(Settings.Type) == 2 ? null : WPFLocalizeExtension.Engine.Babl.GetString("WideNarrowRatio");
            this.ctlStampBarcodeHeight.Visibility = BarcodeTypeHelper.GetDimension(Settings.Type) == 2 ? Visibility.Collapsed : Visibility.Visible;
            this.lblStampBarcodeHeight.Visibility = BarcodeTypeHelper.GetDimension(Settings.Type) == 2 ? Visibility.Collapsed : Visibility.Visible;
        }

        private void OnTextPositionSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            Settings.ResetImage();
        }

        private void OnBarcodeTypeSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            Settings.ResetImage();
            // The type decides the input layout, so it is reapplied after the image is dropped.
            UpdateControls();
        }

        private void BarcodeValue_ExpressionChanged(object sender, System.EventArgs e)
        {
            Settings.ResetImage();
        }

        private void ctlStampBarcodeWidth_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            Settings.ResetImage();
        }

        private void ctlStampBarcodeHeight_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            Settings.ResetImage();
        }
    }
}
