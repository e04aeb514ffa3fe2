/*
 * Code-behind for a WPF control whose DataContext holds a StampImageSettings object, exposed
 * through the Settings property. The create button opens a single-selection WinForms file dialog
 * filtered to image input types and hands the chosen path to SetImage. The delete button calls
 * ResetImage.
 */
using System.Windows;
using System.Windows.Controls;
using RenvaVel;
using IPSxCore;
using WPFLocalizeExtension.Engine;
using OpenFileDialog = System.Windows.Forms.OpenFileDialog;

namespace DraneTia
{
    /// <summary>
    /// Interaction logic for StampImageControl.xaml
    /// </summary>
    public partial class StampImageControl
    {
        public StampImageSettings Settings
        {
            // When DataContext is not set on this control, WPF inherits it from the parent
            // element, so this cast throws if an ancestor supplies a different type.
            get => (StampImageSettings)DataContext;
            set => DataContext = value;
        }
        public StampImageControl(StampImageSettings settings)
        {
            DataContext = settings;
            InitializeComponent();
        }

        public StampImageControl()
        {
            InitializeComponent();
        }

        private void btnCreate_OnClick(object sender, RoutedEventArgs e)
        {
            var oOpenFileDialog = new OpenFileDialog();

            oOpenFileDialog.Reset();
            oOpenFileDialog.Title = Babl.GetString("SelectImages");

            oOpenFileDialog.Filter = IPSxCore.Image.InputFilter;

            oOpenFileDialog.FilterIndex = 0;
            oOpenFileDialog.InitialDirectory = "";
            oOpenFileDialog.Multiselect = false;

            // Cancelling the dialog leaves the current image unchanged.
            if (oOpenFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                Settings.SetImage(oOpenFileDialog.FileName);
            }
        }

        private void btnDelete_OnClick(object sender, RoutedEventArgs e)
        {
            Settings.ResetImage();
        }
    }

}
