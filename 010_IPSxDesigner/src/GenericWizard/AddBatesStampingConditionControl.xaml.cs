/*
 * Builds a condition string for Bates stamping from the page-selection checkboxes and the
 * front/rear choice, and writes it into the wizard's ExpressionBase when the page is validated.
 * The constructor binds the control to itself before loading its markup. Validate joins each
 * checked page rule with "&&". If exactly one side is checked, it groups the page rules in
 * parentheses and adds the side test.
 */
using System.Windows;
using System.Windows.Controls;
using RenvaVel;
using IPSxDesigner.GenericWizard;
using CyvaTixApi;

namespace IPSxDesigner.GenericWizard
{
    /// <summary>
    /// Interaction logic for AddBatesStampingConditionControl.xaml
    /// </summary>
    public partial class AddBatesStampingConditionControl : WizardPageControl
    {
        /// <summary>
        /// The wizard whose ExpressionBase receives the built condition; set once in the
        /// constructor.
        /// </summary>
        private WizardControl _wizardControl;

        public AddBatesStampingConditionControl(WizardControl wizard)
        {
            _wizardControl = wizard;

            // Set before InitializeComponent, so bindings in the markup resolve against this
            // control as soon as it loads.
            this.DataContext = this;

            InitializeComponent();

            UpdateControls();
        }

        private void UpdateControls()
        {
        }

        private void UpdateBpp(object sender, RoutedEventArgs e)
        {
        }

        public override bool Validate()
        {
            // With no project or no target expression there is nothing to write, and the page
            // still reports itself valid.
            if (Project.Current == null || _wizardControl.ExpressionBase == null)
                return true;

            string gbl = "";

            // Page rules are joined in a fixed order, e.g. ExceptAttached plus OnlyFirstPage gives
            // "!Page.IsAttached && Page.DIndex == 1".
            if (ExceptAttached.IsChecked.GetValueOrDefault()) gbl = "!Page.IsAttached";

            if (AllPagesExceptFirst.IsChecked.GetValueOrDefault()) {
                if (!string.IsNullOrEmpty(gbl))
                    gbl += " && ";
                gbl += "Page.DIndex > 1";
            }

            if (OnlyFirstPage.IsChecked.GetValueOrDefault()) {
                if (!string.IsNullOrEmpty(gbl))
                    gbl += " && ";
                gbl += "Page.DIndex == 1";
            }

            if (OnlyLastPage.IsChecked.GetValueOrDefault()) {
                if (!string.IsNullOrEmpty(gbl))
                    gbl += " && ";
                gbl += "Page.DIndex == Page.DCount";
            }

            string ibpp = "";

            // When both sides or neither side is checked, ibpp stays empty and no side restriction
            // is added.
            if (Front.IsChecked.GetValueOrDefault() && !Rear.IsChecked.GetValueOrDefault())
                ibpp = "Image.Front";

            if (!Front.IsChecked.GetValueOrDefault() && Rear.IsChecked.GetValueOrDefault())
                ibpp = "Image.Rear";

            // Example: "Page.DIndex > 1" with only Rear checked becomes "(Page.DIndex > 1) &&
            // Image.Rear".
            if (!string.IsNullOrEmpty(ibpp))
                gbl = string.IsNullOrEmpty(gbl) ? ibpp : "(" + gbl + ") && " + ibpp;

            // Overwrites any earlier expression; if nothing is checked it becomes an empty string.
            _wizardControl.ExpressionBase.Expression = gbl;

            return true;
        }
    }
}
