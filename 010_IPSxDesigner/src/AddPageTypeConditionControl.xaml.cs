/*
 * Wizard page that decides how pages of a new page type are identified: blank-page detection,
 * fingerprint, page index or extracted data. The constructor shows the extract-data option only
 * when the project's operations provide variables, and it ticks BlankPage by default. Validate
 * writes the chosen rule as a BooleanExpression into the wizard's Condition and ExpressionBase,
 * first adding the needed extraction step when its variable is missing. Only the extract-data
 * choice leads to further pages, through Next.
 */
using System.Collections.ObjectModel;
using System.Windows;
using RenvaVel;
using IPSxCore.Expression;
using CyvaTixApi;

namespace IPSxDesigner
{
    /// <summary>
    /// Interaction logic for AddPageTypeConditionControl.xaml
    /// </summary>
    public partial class AddPageTypeConditionControl : WizardPageControl
    {
        private WizardControl wizard;

        public PageDefinition PageDefinition
        {
            get { return wizard.PageDefinition; }
        }

        public ObservableCollection<Variable> Variables { get; private set; }

        public AddPageTypeConditionControl(WizardControl wizard)
        {
            Variables = new ObservableCollection<Variable>();
            this.wizard = wizard;
            DataContext = this;

            InitializeComponent();

            // Project.Current is used without a null check here, so the page assumes an open
            // project.
            var zones = Project.Current.GetVariablesFromOperations();

            ExtractData.Visibility = zones.Count > 0
                                     ? Visibility.Visible
                                     : Visibility.Collapsed;

            BlankPage.IsChecked = true;

            updateControls();
        }

        /// <summary>
        /// Blank page, fingerprint and page index are complete as chosen, so Next is refused for
        /// them and only the extract-data choice continues.
        /// </summary>
        public override bool CanNext()
        {
            if (this.BlankPage.IsChecked.Value || this.FingerPrint.IsChecked.Value || this.PageIndex.IsChecked.Value)
            {
                return false;
            }
            return base.CanNext();
        }

        public override bool Next()
        {
            if (ExtractData.IsChecked.Value)
            {
                wizard.AddIdentificationBasedOnExtractData();
            }

            return true;
        }

        public override bool IsValid()
        {
            if (Project.Current == null) return false;

            if (BlankPage.IsChecked.Value || FingerPrint.IsChecked.Value || ExtractData.IsChecked.Value || PageIndex.IsChecked.Value)
            {
                return true;
            }

            return false;
        }

        public override bool Validate()
        {
            // Without a page definition or a target expression there is nowhere to store the
            // condition, so validation fails.
            if (wizard.PageDefinition == null || wizard.ExpressionBase == null) return false;

            if (BlankPage.IsChecked.Value)
            {
                // The blank-page flag must be extracted before it can be tested, so the extraction
                // step is added once if the project lacks the variable.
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
                // Example: a page definition named Invoice gives Image.Fingerprint == "Invoice".
                wizard.Condition.Expression = "Image.Fingerprint == \"" + wizard.PageDefinition.DisplayName + "\"";
                wizard.ExpressionBase.Expression = wizard.Condition.Expression;
            }

            // If several options were ticked at once, this branch runs last and its expression
            // wins; Index 3 gives "Page.Index == 3".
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

        /// <summary>
        /// The index spinner is shown only while PageIndex is ticked.
        /// </summary>
        private void updateControls()
        {
            Index.Visibility = PageIndex.IsChecked.Value
                               ? Visibility.Visible
                               : Visibility.Collapsed;
        }
    }
}
