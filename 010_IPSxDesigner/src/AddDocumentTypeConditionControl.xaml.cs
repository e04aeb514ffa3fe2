/*
 * Wizard page that turns the one checked option into a condition expression on the wizard: every
 * page, every file, every folder, after a page count, or on a blank page. The constructor shows
 * the page-type option only when the current project has page definitions, and the extracted-data
 * option only when its operations yield variables. UpdateControls shows the file and folder
 * options only for projects that scan from files. IsValid and CanNext gate moving on, Validate
 * sends the condition strings to the wizard, and Next asks the wizard to add the page-type or
 * extracted-data separation steps.
 */
using System.Collections.Generic;
using System.Windows;
using RenvaVel;
using CyvaTixApi;

namespace IPSxDesigner
{
    /// <summary>
    /// Interaction logic for AddDocumentTypeConditionControl.xaml
    /// </summary>
    public partial class AddDocumentTypeConditionControl : WizardPageControl
    {
        /// <summary>
        /// Wizard that owns this page; Validate writes conditions to it and Next adds separation
        /// steps through it.
        /// </summary>
        readonly WizardControl _wizard;

        public AddDocumentTypeConditionControl(WizardControl wizard)
        {
            _wizard = wizard;
            // Set before InitializeComponent so that bindings in the XAML resolve against this
            // page as they are created.
            DataContext = this;
            InitializeComponent();

            // Stays empty when there is no current project, which hides the page-type option
            // below.
            var pages = new List<PageDefinition>();
            if (Project.Current != null)
            {
                Project.Current.GetPages(ref pages);
            }

            PageType.Visibility = Helper.GetVisibility(pages.Count > 0);
            ExtractData.Visibility = Helper.GetVisibility(Project.Current != null && Project.Current.GetVariablesFromOperations().Count > 0);

            // EveryPage is the default choice, so IsValid passes as soon as a project is open.
            EveryPage.IsChecked = true;
            UpdateControls();
        }

        void UpdateControls()
        {
            var scanFromFolder = Project.Current != null && Project.Current.ScanFromFiles;
            EveryFile.Visibility = EveryFolder.Visibility = Helper.GetVisibility(scanFromFolder);
            // The count box is shown only while Counter is checked; Counter_Click calls this again
            // on every click.
            Count.Visibility = Helper.GetVisibility(Counter.IsChecked == true);
        }

        public override bool Next()
        {
            if (PageType.IsChecked == true)
            {
                // Passes false for the flag that AddDocumentTypeControl fills from its
                // delete-separator choice.
                _wizard.AddSeparationBasedOnPageType(false);
            }

            if (ExtractData.IsChecked == true)
            {
                _wizard.AddSeparationBasedOnExtractData(false);
            }

            return true;
        }

        /// <summary>
        /// Moving on is allowed only when Next will add a step, that is when page type or extracted
        /// data is checked.
        /// </summary>
        public override bool CanNext()
        {
            return PageType.IsChecked == true || ExtractData.IsChecked == true;
        }

        public override bool IsValid()
        {
            if (Project.Current == null)
            {
                return false;
            }

            // Any one checked option is enough; the page is invalid only when none is checked.
            if (Counter.IsChecked == true ||
                PageType.IsChecked == true ||
                BlankPage.IsChecked == true ||
                EveryFile.IsChecked == true ||
                EveryPage.IsChecked == true ||
                EveryFolder.IsChecked == true ||
                ExtractData.IsChecked == true)
            {
                return true;
            }
            return false;
        }

        public override bool Validate()
        {
            if (Project.Current == null)
            {
                return false;
            }

            // Cleared first so a condition from an earlier pass through this page is not kept.
            _wizard.Condition = null;
            if (EveryPage.IsChecked == true)
            {
                _wizard.SetCondition("Page.Index > 0");
            }
            if (EveryFile.IsChecked == true)
            {
                _wizard.SetCondition("Input.PageIndex == 1");
            }
            if (EveryFolder.IsChecked == true)
            {
                _wizard.SetCondition("Input.Folder != Input.Folder.LastValue");
            }
            if (Counter.IsChecked == true)
            {
                // The spin value is appended as text, e.g. a count of 3 gives "Page.Count > 3".
                _wizard.SetCondition("Page.Count > " + Count.Value.ToString());
            }
            if (BlankPage.IsChecked == true)
            {
                _wizard.SetCondition("Page.IsBlank");
            }

            return true;
        }

        void Counter_Click(object sender, RoutedEventArgs e)
        {
            UpdateControls();
        }

    }
}
