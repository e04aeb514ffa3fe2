/*
 * Builds a wizard page for choosing input files, bound to an InputFileSettings object held as its
 * DataContext. The constructor fills the path expression samples, the file-type filter list and
 * the raster resolution choices, wires up the handlers, and hides some controls for certain
 * product configurations. The files and folders checkboxes work as an exclusive pair that write
 * IsInteractive and IsReadingFolder back to the settings. Editing the path expression makes the
 * settings re-parse their include folder list, and the credentials command copies login data to
 * and from a shared dialog.
 */
using RenvaVel;
using IPSxCore;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using WPFLocalizeExtension.Engine;

namespace DraneTia
{
    public partial class InputFileControl : WizardPageControl
    {
        public InputFileControl(InputFileSettings settings)
        {
            DataContext = settings;
            InitializeComponent();

            // Runs after InitializeComponent, so bindings to HasError, which exist by now, are
            // told to re-read it.
            settings.TriggerPropertyChange("HasError");

            ObservableCollection<ExpressionSample> samples = new ObservableCollection<ExpressionSample>();
            samples.Add(new ExpressionSample("", "System.InputDirectory"));
            samples.Add(new ExpressionSample("", @"System.ProjectDirectory + ""\Input"""));
            Filepath.Samples = samples;
            Filepath.DefaultValue = settings.Filepath.Expression;
            Backup.DefaultValue = settings.Backup.Expression;

            // Handlers are attached before the initial IsChecked assignment, so pre-checking a box
            // runs its Checked handler and rewrites the same flag values.
            chkFiles.Checked += chkFiles_Checked;
            chkFiles.Unchecked += chkFiles_Unchecked;
            chkFolders.Checked += chkFolders_Checked;
            chkFolders.Unchecked += chkFolders_Unchecked;
            // A box is pre-checked only for interactive settings; otherwise both keep their XAML
            // state.
            if (Settings.IsInteractive)
            {
                if (Settings.IsReadingFolder)
                    chkFolders.IsChecked = true;
                else
                    chkFiles.IsChecked = true;
            }

            ObservableCollection<CustomContentSample> wildcards = new ObservableCollection<CustomContentSample>();
            wildcards.Add(new CustomContentSample("JPEG (*.jpg;*.jpeg)", "*.jpg;*.jpeg"));
            wildcards.Add(new CustomContentSample("TIFF (*.tif;*.tiff)", "*.tif;*.tiff"));
            wildcards.Add(new CustomContentSample("PNG (*.png)", "*.png"));
            wildcards.Add(new CustomContentSample("BMP (*.bmp)", "*.bmp"));
            wildcards.Add(new CustomContentSample("PDF (*.pdf)", "*.pdf"));

            // Office formats are offered only when ImportOffice is set.
            if(SystemVariables.ImportOffice)
            {
                wildcards.Add(new CustomContentSample("Word (*.doc;*.docx)", "*.doc;*.docx"));
                wildcards.Add(new CustomContentSample("Excel (*.xls;*.xlsx)", "*.xls;*.xlsx"));
                wildcards.Add(new CustomContentSample("PowerPoint (*.ppt;*.pptx)", "*.ppt;*.pptx"));
            }

            string defaultWildcard = SystemVariables.InputImagesWildcard;
            // The label embeds the configured pattern, e.g. "*.jpg;*.png" gives "<AllImageFiles
            // text> (*.jpg;*.png)".
            CustomContentSample allImageFiles = new CustomContentSample(Babl.GetString("AllImageFiles") + " (" + defaultWildcard + ")", defaultWildcard);
            wildcards.Add(allImageFiles);

            wildcards.Add(new CustomContentSample(Babl.GetString("AllFiles") + " (*.*)", "*.*"));

            cbxWildcards.ItemsSource = wildcards;
            // Picks the first entry whose pattern contains Settings.Wildcard as a substring, so a
            // saved "*.jpg" selects the JPEG entry "*.jpg;*.jpeg" before the later all-images
            // entry.
            foreach(CustomContentSample cs in wildcards)
            {
                if (cs.CustomContent.Contains(Settings.Wildcard))
                {
                    cbxWildcards.SelectedItem = cs;
                    break;
                }
            }

            // Falls back to all image files when no entry matched.
            if (cbxWildcards.SelectedItem == null)
                cbxWildcards.SelectedItem = allImageFiles;

            CommandBindings.Add(new CommandBinding(NetLoginCommands.SetCredentials.Command, OnSetCredentials, CanSetCredentials));

            // The field is still null here, so one delegate is created and stored, and that stored
            // instance is the one subscribed.
            if (expressionChanged == null)
                expressionChanged = ExpressionChanged;
            Filepath.ExpressionChanged += expressionChanged;

            // Hidden, not Collapsed, so these controls keep their layout space in these
            // configurations.
            if (SystemVariables.IRISmart() || SystemVariables.AssemblyName == "IPSxForXtract")
            {
                lblTimer.Visibility = ctlTimer.Visibility = System.Windows.Visibility.Hidden;
                Signal.Visibility = lblSignal.Visibility = System.Windows.Visibility.Hidden;
                Backup.Visibility = lblBackup.Visibility = System.Windows.Visibility.Hidden;
                ctlOverwrite.Visibility = System.Windows.Visibility.Hidden;
            }

            // Keeps each value i with i - 1 < MaxResolution, that is i <= MaxResolution; a
            // MaxResolution below 1 keeps all twelve. For example, 300 keeps 100 through 300.
            List<int> list = new List<int>();
            foreach (int i in new int[] { 100, 150, 200, 250, 300, 350, 400, 450, 500, 550, 600, 1200 })
                if (UserSettings.Current.MaxResolution < 1 || UserSettings.Current.MaxResolution > i - 1)
                    list.Add(i);

            ctlRaster.ItemsSource = list;

            // Sets the initial visibility of the size controls from the current arrangement.
            UpdateControls();
        }

        private void UpdateControls()
        {
            // Returns without change while any of the three elements is still null, so it can be
            // called before they exist.
            if (ctlArrangement == null || lblSize == null || ctlSize == null)
                return;

            // Any arrangement other than the first item shows the size label and box.
            lblSize.Visibility = ctlArrangement.SelectedIndex > 0 ? Visibility.Visible : Visibility.Collapsed;
            ctlSize.Visibility = ctlArrangement.SelectedIndex > 0 ? Visibility.Visible : Visibility.Collapsed;
        }

        private void ExpressionChanged(object sender, EventArgs e)
        {
            if (Settings != null)
                Settings.ParseIncludeFolderList();
        }

        private void chkFiles_Unchecked(object sender, RoutedEventArgs e)
        {
            Settings.IsInteractive = false;
            Settings.IsReadingFolder = false;
        }

        private void chkFolders_Unchecked(object sender, RoutedEventArgs e)
        {
            Settings.IsInteractive = false;
            Settings.IsReadingFolder = false;
        }

        private void chkFiles_Checked(object sender, RoutedEventArgs e)
        {
            // Acts only when IsChecked is really true, not null.
            if (chkFiles.IsChecked != true)
                return;

            // Unchecking chkFolders runs chkFolders_Unchecked, which clears both flags; the two
            // lines below set them again, so they must come after this one.
            chkFolders.IsChecked = false;
            Settings.IsInteractive = true;
            Settings.IsReadingFolder = false;
        }

        private void chkFolders_Checked(object sender, RoutedEventArgs e)
        {
            if (chkFolders.IsChecked != true)
                return;

            chkFiles.IsChecked = false;
            Settings.IsInteractive = true;
            Settings.IsReadingFolder = true;
        }

        /// <summary>
        /// Null if the DataContext is not an InputFileSettings.
        /// </summary>
        public InputFileSettings Settings { get { return DataContext as InputFileSettings; } }

        /// <summary>
        /// Loads the stored login into the dialog and writes back only when ShowDialog returns
        /// true, so a cancel leaves the settings unchanged.
        /// </summary>
        private void OnSetCredentials(object sender, RoutedEventArgs e)
        {
            NetLoginDialog.Username = Settings.Login;
            NetLoginDialog.Password = Settings.Password;
            if (NetLoginDialog.ShowDialog() != true)
                return;

            Settings.Login = NetLoginDialog.Username;
            Settings.Password = NetLoginDialog.Password;
        }

        /// <summary>
        /// The command is always enabled.
        /// </summary>
        private static void CanSetCredentials(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }

        /// <summary>
        /// all becomes true when any newly selected pattern contains ".pdf" or "*.*", as for the
        /// PDF and All Files entries, and is passed to Helper.SetVisibility for ctlRaster and
        /// txtRaster; image-only choices pass false.
        /// </summary>
        private void cbxWildcards_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            bool all = false;
            if(e.AddedItems.Count > 0)
            {
                foreach(object o in e.AddedItems)
                {
                    CustomContentSample cs = o as CustomContentSample;
                    if (cs != null && !string.IsNullOrEmpty(cs.CustomContent))
                    {
                        if(cs.CustomContent.Contains(".pdf") || cs.CustomContent.Contains("*.*"))
                            all = true;
                    }
                }
            }

            Helper.SetVisibility(all, new FrameworkElement[] { ctlRaster, txtRaster });
        }
        /// <summary>
        /// Holds the delegate subscribed to Filepath.ExpressionChanged.
        /// </summary>
        private EventHandler expressionChanged;

        private void OnArrangementChanged(object sender, SelectionChangedEventArgs e)
        {
            UpdateControls();
        }
    }
}
