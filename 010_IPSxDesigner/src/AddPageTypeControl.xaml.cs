/*
 * Wizard page that names a new page type, optionally attaches a sample image and sets how pages of
 * that type are identified. The constructor gives the page definition a generated name if it has
 * none, binds the name box, and locks the sample picker when the wizard already has an image on
 * disk. Validate registers the sample image through the wizard, resets the wizard's Condition, and
 * builds a new one from the ticked identification option, adding the needed extraction step first.
 * Next and CanNext carry the wizard on only for the extract-data option.
 */
using System.Collections.ObjectModel;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using RenvaVel;
using IPSxCore.Expression;
using IPSxCore;
using CyvaTixApi;
using WPFLocalizeExtension.Engine;
using ExpressionBase = IPSxCore.Expression.ExpressionBase;

namespace IPSxDesigner
{
    /// <summary>
    /// Interaction logic for AddPageTypeControl.xaml
    /// </summary>
    public partial class AddPageTypeControl : WizardPageControl
    {
        /// <summary>
        /// Cache for Zones, built on first read.
        /// </summary>
        private ObservableCollection<Variable> zones;
        /// <summary>
        /// Sample image path, taken from the wizard or from the browse dialog.
        /// </summary>
        private string imagePath;
        private WizardControl wizard;

        public PageDefinition PageDefinition
        {
            get { return wizard.PageDefinition; }
        }

        /// <summary>
        /// Built once from the project's operation variables and then reused; it stays null while
        /// no project is open, and in that case the extract-data option is hidden.
        /// </summary>
        public ObservableCollection<Variable> Zones
        {
            get
            {
                if (zones == null && Project.Current != null)
                {
                    zones = new ObservableCollection<Variable>();

                    var varZone = Project.Current.GetVariablesFromOperations();
                    
                    foreach (var zone in varZone)
                    {
                        zones.Add(zone);
                    }
                }

                return zones;
            }
        }

        public AddPageTypeControl(WizardControl wizard)
        {
            this.wizard = wizard;
            DataContext = this;
            InitializeComponent();

            // A new page type without a name gets a generated one, so IsValid can pass without
            // typing.
            if (string.IsNullOrEmpty(PageDefinition.DisplayName))
            {
                PageDefinition.GenerateName();
            }

            txtName.Object = PageDefinition;
            txtName.NameChangedEvent += NameChanged;

            ExtractData.Visibility = Zones != null && Zones.Count > 0
                                     ? Visibility.Visible
                                     : Visibility.Collapsed;

            imagePath = wizard.PathOnDisk;
            // An image already supplied by the wizard is used as the sample, so manual browsing is
            // disabled.
            if (!string.IsNullOrEmpty(imagePath))
            {
                SampleBox.Text = "<current image>";
                SampleBox.IsEnabled = false;
                BrowseButton.IsEnabled = false;
            }

            updateControls();
        }

        /// <summary>
        /// Forces commands to re-check CanExecute so the wizard's buttons follow the name box's
        /// error state.
        /// </summary>
        public void NameChanged(object sender)
        {
            System.Windows.Input.CommandManager.InvalidateRequerySuggested();
        }

        private void BrowseClick(object sender, RoutedEventArgs e)
        {
            var dlg = new Microsoft.Win32.OpenFileDialog();

            dlg.Title = Babl.GetString("SelectSampleImage");
            dlg.Filter = IPSxCore.Image.Filter;
            dlg.FilterIndex = 0;
            dlg.InitialDirectory = SystemVariables.GetDataDir();
            dlg.Multiselect = false;

            // ShowDialog returns a nullable bool; Value is true only when the user confirms a
            // file.
            if (dlg.ShowDialog().Value)
            {
                imagePath = dlg.FileNames[0];
                SampleBox.Text = System.IO.Path.GetFileName(imagePath);
            }
        }

        public override bool Next()
        {
            if (ExtractData.IsChecked.Value)
            {
                wizard.AddIdentificationBasedOnExtractData();
            }

            return true;
        }

        public override bool CanNext()
        {
            return (ExtractData.IsChecked.Value);
        }
        
        public override bool IsValid()
        {
            if (txtName.HasError) return false;

            if (string.IsNullOrEmpty(PageDefinition.DisplayName)) return false;

            // A sample image is optional; when one is given, the file must exist on disk.
            if (string.IsNullOrEmpty(imagePath)) return true;

            return File.Exists(imagePath);
        }

        public override bool Validate()
        {
            if (Project.Current == null) return false;

            // The sample is stored under the page type's display name; a null result means no
            // image was added, so nothing is attached.
            var sampleImageGuid = wizard.AddSampleImage(PageDefinition.DisplayName, imagePath);

            if (sampleImageGuid != null)
            {
                PageDefinition.CurrentImages.AddImage(sampleImageGuid);
            }

            // Reset so that choosing extract data, which sets no condition here, leaves Condition
            // null instead of keeping an older one.
            wizard.Condition = null;

            if (BlankPage.IsChecked.Value)
            {
                if (Project.Current.FindVariable("Page.IsBlank") == null)
                {
                    wizard.AddExtractBlank();
                }

                wizard.Condition = new BooleanExpression();
                wizard.Condition.Expression = "Page.IsBlank";
                wizard.ExpressionBase.Expression = wizard.Condition.Expression;
            }

            if (FingerPrint.IsChecked.Value)
            {
                if (Project.Current.FindVariable("Image.Fingerprint") == null)
                {
                    wizard.AddExtractFingerPrint();
                }

                wizard.Condition = new BooleanExpression();
                // Example: a page type named Invoice gives Image.Fingerprint == "Invoice",
                // matching the fingerprint extraction added above.
                wizard.Condition.Expression = "Image.Fingerprint == \"" + PageDefinition.DisplayName + "\"";
                wizard.ExpressionBase.Expression = wizard.Condition.Expression;
            }

            // If several options were ticked, this branch runs last and its expression replaces
            // the earlier ones; Index 2 gives "Page.Index == 2".
            if (PageIndex.IsChecked.Value)
            {
                wizard.Condition = new BooleanExpression();
                wizard.Condition.Expression = "Page.Index == " + Index.Value.ToString();
                wizard.ExpressionBase.Expression = wizard.Condition.Expression;
            }

            return true;
        }

        private void PageIndex_Checked(object sender, RoutedEventArgs e)
        {
            updateControls();
        }

        private void updateControls()
        {
            Index.Visibility = PageIndex.IsChecked.Value
                               ? Visibility.Visible
                               : Visibility.Collapsed;
        }
    }
}
