/*
 * Builds a stamp text expression from a page-number format, an optional start number and date,
 * time and user checkboxes, and writes it into the wizard's ExpressionBase in Validate. The
 * constructor fills the format list with two fixed and four localized samples, and fills
 * DateTimePatterns from the current project's culture. Validate turns the sample's first "1" into
 * Page.DIndex and its first "N" into Page.DCount, quotes the text around them, then appends the
 * chosen extras joined by a quoted space.
 */
using System;
using System.Collections.ObjectModel;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Input;
using RenvaVel;
using IPSxDesigner.GenericWizard;
using CyvaTixApi;

namespace IPSxDesigner.GenericWizard
{
    /// <summary>
    /// Interaction logic for AddBatesStampingExpressionControl.xaml
    /// </summary>
    public partial class AddBatesStampingExpressionControl : WizardPageControl
    {
        private WizardControl _wizardControl;

        /// <summary>
        /// Short-date ('d') and general ('g') patterns of the project culture, filled by
        /// updatePatterns and reachable from bindings because the DataContext is this control.
        /// </summary>
        public ObservableCollection<string> DateTimePatterns { get; } = new ObservableCollection<string>();

        public AddBatesStampingExpressionControl(WizardControl wizard)
        {
            _wizardControl = wizard;

            this.DataContext = this;

            InitializeComponent();

            cmbPages.Items.Add("1");
            cmbPages.Items.Add("1 / N");
            cmbPages.Items.Add(WPFLocalizeExtension.Engine.Babl.GetString("1ofN"));
            cmbPages.Items.Add(WPFLocalizeExtension.Engine.Babl.GetString("Page1"));
            cmbPages.Items.Add(WPFLocalizeExtension.Engine.Babl.GetString("Page1ofN"));
            cmbPages.Items.Add(WPFLocalizeExtension.Engine.Babl.GetString("Page1/N"));

            // Requires Project.Current and its Culture to be set when the page is constructed.
            updatePatterns(Project.Current.Culture.Info);
        }

        public override bool Validate()
        {
            if (Project.Current == null || _wizardControl.ExpressionBase == null)
                return true;
            // Cleared first, so choosing nothing leaves the expression empty.
            _wizardControl.ExpressionBase.Expression = string.Empty;
            string expression = (string)cmbPages.SelectedItem;
            if (!string.IsNullOrEmpty(expression))
            {
                int index = expression.IndexOf("1", StringComparison.InvariantCulture);
                string extraNumber = "Page.DIndex";
                // An empty or unparseable start, including a digit string too large for int, keeps
                // plain Page.DIndex; start 1 gives "(Page.DIndex + 0)".
                if (txtPagesStartAt.Text.Length > 0 && int.TryParse(txtPagesStartAt.Text, out int startAt))
                    extraNumber = $"(Page.DIndex + {startAt - 1})";
                if (index >= 0)
                {
                    // The literal "1" becomes Page.DIndex, shifted so numbering starts at the
                    // typed value: start 5 gives "(Page.DIndex + 4)", one term, so that after text
                    // the 4 is added to the number, not appended as text. If text comes before the
                    // "1", that text is closed as a quoted literal and joined with "+".
                    expression = expression.Remove(index, 1);
                    expression = expression.Insert(index, index > 0 ? "\" +" + extraNumber : extraNumber ?? "");
                    // Example with text "Page 1": index 5, giving "Page \" +Page.DIndex", and the
                    // leading quote makes it "\"Page \" +Page.DIndex".
                    if (index > 0) expression = "\"" + expression;
                }
                // Searched again because the insert moved the positions; the N step needs to know
                // where the number term ends so it can open a literal after it.
                index = expression.IndexOf(extraNumber, StringComparison.InvariantCulture);
                int nIndex = expression.IndexOf("N", StringComparison.InvariantCulture);
                if (nIndex >= 0)
                {
                    // True when text follows the "N", so the literal is reopened after Page.DCount
                    // and closed by the trailing quote added below.
                    bool bHasPlus = (nIndex + 1) != expression.Length;
                    expression = expression.Remove(nIndex, 1);
                    expression = expression.Insert(nIndex, "\" + Page.DCount"+(bHasPlus ? " + \"" : ""));
                    if (index >= 0)
                    {
                        // Trace for "1 / N" starting at 5: "(Page.DIndex + 4) / \" + Page.DCount"
                        // gets " + \"" after its 17-character number term, giving "(Page.DIndex +
                        // 4) + \" / \" + Page.DCount".
                        index += extraNumber.Length;
                        expression = expression.Insert(index, " + \"");
                    }
                    if (bHasPlus)
                        expression += "\"";
                }
            }

            // Extras are appended in a fixed order: date, time, user. After a non-empty expression
            // each is joined with a quoted space, e.g. "System.Today +\" \"+ System.UserName".
            if (cbxDate.IsChecked.GetValueOrDefault())
            {
                if (!string.IsNullOrEmpty(expression))
                    expression += " +\" \"+ ";
                expression += "System.Today";
            }
            if (cbxTime.IsChecked.GetValueOrDefault())
            {
                if (!string.IsNullOrEmpty(expression))
                    expression += " +\" \"+ ";
                expression += "System.Now";
            }
            if (cbxUser.IsChecked.GetValueOrDefault())
            {
                if (!string.IsNullOrEmpty(expression))
                    expression += " +\" \"+ ";
                expression += "System.UserName";
            }
            // A whitespace-only result leaves the cleared, empty expression in place.
            if (!string.IsNullOrWhiteSpace(expression))
                _wizardControl.ExpressionBase.Expression = expression;

            return true;
        }


        private void TxtPagesStartAt_OnPreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // The typed text is rejected unless it contains at least one digit, since the pattern
            // is not anchored; Validate's TryParse handles any value that still isn't a number.
            e.Handled = !Regex.IsMatch(e.Text, "[0-9]+");
        }

        private void updatePatterns(System.Globalization.CultureInfo ci)
        {
            // Cleared first, so a call with another culture replaces the list instead of adding to
            // it.
            this.DateTimePatterns.Clear();
            foreach (var pattern in ci.DateTimeFormat.GetAllDateTimePatterns('d'))
                this.DateTimePatterns.Add(pattern);
            foreach (var pattern in ci.DateTimeFormat.GetAllDateTimePatterns('g'))
                this.DateTimePatterns.Add(pattern);
        }
    }
}
