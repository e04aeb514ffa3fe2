/*
 * Wizard page that edits the name of the wizard's document definition and chooses the condition
 * attached to it. The _initialized flag keeps UpdateControls and CanDeleteFirstPage inert until
 * the constructor has set up the page. After that, checkbox and count changes re-run
 * UpdateControls to enable the count box and the delete-separator option. Validate writes a
 * BooleanExpression to the wizard, may add an ExtractBlank operation to the project, and applies
 * the delete-first-page and default-document choices. Next adds page-type or extracted-data
 * separation steps using the same delete-first-page decision.
 */
using System.Linq;
using System.Windows;
using RenvaVel;
using IPSxCore;
using IPSxCore.Expression;
using CyvaTixApi;

namespace IPSxDesigner
{
    /// <summary>
    /// Interaction logic for AddDocumentTypeControl.xaml
    /// </summary>
    public partial class AddDocumentTypeControl : WizardPageControl
    {
        readonly WizardControl _wizard;
        /// <summary>
        /// False until the end of the constructor; change handlers wired in XAML can run during
        /// InitializeComponent and must not touch controls before then.
        /// </summary>
        readonly bool _initialized;

        public DocumentDefinition DocumentDefinition => _wizard.DocumentDefinition;

        public AddDocumentTypeControl(WizardControl wizard)
        {
            _wizard = wizard;
            DataContext = this;
            InitializeComponent();

            // Binds the name editor to the definition, so IsValid can read its error state and the
            // entered DisplayName.
            txtName.Object = DocumentDefinition;

            // Separation by page type is offered only when the project has more than one page.
            PageType.Visibility = Helper.GetVisibility(Project.Current != null && Project.Current.Pages.Count > 1);
            ExtractData.Visibility = Helper.GetVisibility(Project.Current != null && Project.Current.GetVariablesFromOperations().Count > 0);

            _initialized = true;
            UpdateControls();
        }

        /// <summary>
        /// With Counter checked, deletion is allowed only when the count is above 1, e.g. 1 gives
        /// false and 2 gives true; with None it is never allowed, and any other choice allows it.
        /// </summary>
        bool CanDeleteFirstPage()
        {
            if (_initialized == false)
            {
                return false;
            }

            if (Counter.IsChecked == true)
            {
                return Count.Value > 1;
            }

            if (None.IsChecked == true)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Both must hold, so a checked DeleteSeparator is ignored whenever CanDeleteFirstPage is
        /// false.
        /// </summary>
        bool DeleteFirstPage()
        {
            return CanDeleteFirstPage() && DeleteSeparator.IsChecked == true;
        }

        void UpdateControls()
        {
            if (_initialized == false)
            {
                return;
            }

            var scanFromFolder = Project.Current != null && Project.Current.ScanFromFiles;
            EveryFile.Visibility = EveryFolder.Visibility = Helper.GetVisibility(scanFromFolder);

            Count.IsEnabled = Counter.IsChecked == true;
            DeleteSeparator.IsEnabled = CanDeleteFirstPage();
        }

        void UpdateControls(object sender, RoutedEventArgs e)
        {
            UpdateControls();
        }

        void CountChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            UpdateControls();
        }

        public override bool Next()
        {
            if (PageType.IsChecked == true)
            {
                _wizard.AddSeparationBasedOnPageType(DeleteFirstPage());
            }

            if (ExtractData.IsChecked == true)
            {
                _wizard.AddSeparationBasedOnExtractData(DeleteFirstPage());
            }

            return true;
        }

        public override bool IsValid()
        {
            if (txtName.HasError)
            {
                return false;
            }

            if (string.IsNullOrEmpty(DocumentDefinition.DisplayName))
            {
                return false;
            }

            return true;
        }

        public override bool Validate()
        {
            if (Project.Current == null)
            {
                return false;
            }

            _wizard.Condition = null;
            // Each checked option overwrites the condition set before it, so if several were
            // checked the last in code order wins: BlankPage, then Counter, EveryPage, EveryFile,
            // EveryFolder.
            if (EveryFolder.IsChecked == true)
            {
                _wizard.Condition = new BooleanExpression("Input.Folder != Input.Folder.LastValue");
            }
            if (EveryFile.IsChecked == true)
            {
                _wizard.Condition = new BooleanExpression("Input.PageIndex == 1");
            }
            if (EveryPage.IsChecked == true)
            {
                _wizard.Condition = new BooleanExpression("Page.Index > 0");
            }
            if (Counter.IsChecked == true)
            {
                // The count is cast to int before formatting, so a value of 3.0 gives "Page.Count
                // > 3".
                _wizard.Condition = new BooleanExpression("Page.Count > " + ((int)Count.Value).ToString());
            }
            if (BlankPage.IsChecked == true)
            {
                // The ExtractBlank operation is added only when CheckExtractBlank returns false
                // for the project's current operations.
                if (!_wizard.CheckExtractBlank(Project.Current.Operations))
                {
                    Project.Current.AddOperation("ExtractBlank");
                }
                _wizard.Condition = new BooleanExpression("Page.IsBlank");
            }

            // The condition is already on the wizard at this point; without a definition the
            // delete and default choices are skipped.
            if (DocumentDefinition == null)
            {
                return true;
            }

            // Only ever sets the flag to true; an unchecked box leaves any earlier value in place.
            if (DeleteFirstPage())
            {
                DocumentDefinition.DeleteFirstPage = true;
            }

            if (SetAsDefault.IsChecked == true)
            {
                // change default document.
                foreach (var document in Project.Current.Documents.ToArray())
                {
                    document.Parent = null;
                    document.IsDefault = false;
                    document.Parent = Project.Current.Documents;
                }
                DocumentDefinition.IsDefault = true;
            }

            return true;
        }

    }
}
