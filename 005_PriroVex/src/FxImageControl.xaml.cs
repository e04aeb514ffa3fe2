/*
 * Lets the user pick a PNG file through an open-file dialog with a localized title, and stores the
 * chosen path in a bindable dependency property.
 */
using Microsoft.Win32;
using System.Windows;
using System.Windows.Controls;
using WPFLocalizeExtension.Engine;

namespace PriroVex
{
    /// <summary>
    /// Interaction logic for FxImageControl.xaml
    /// </summary>
    public partial class FxImageControl : UserControl
    {
        /// <summary>
        /// Registered without metadata, so the value starts as null until a file is picked or a
        /// binding sets it.
        /// </summary>
        public static readonly DependencyProperty ImageFileNameProperty =
            DependencyProperty.Register(nameof(ImageFileName), typeof(string), typeof(FxImageControl));
        public string ImageFileName
        {
            get { return (string)GetValue(ImageFileNameProperty); }
            set { SetValue(ImageFileNameProperty, value); }
        }

        public FxImageControl()
        {
            InitializeComponent();
        }

        public void OnPickImage(object sender, RoutedEventArgs e)
        {
            // Cancelling the dialog leaves ImageFileName unchanged.
            if (ShowDialog(out var filename))
            {
                ImageFileName = filename;
            }
        }

        public static bool ShowDialog(out string filename)
        {
            filename = "";
            OpenFileDialog Dlg = new OpenFileDialog()
            {
                Title = Babl.GetString("WizardAddImageTitle"),
                Multiselect = true,
                RestoreDirectory = true,
                Filter = "PNG Images|*.png"
            };

            // ShowDialog returns a nullable bool, so both false and null count as cancel.
            if (Dlg.ShowDialog() == true)
            {
                // With several files selected, FileName holds only the first one.
                filename = Dlg.FileName;
                return true;
            }
            return false;
        }
    }
}
