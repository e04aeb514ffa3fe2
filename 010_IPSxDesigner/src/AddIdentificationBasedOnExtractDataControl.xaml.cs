/*
 * Builds a boolean condition from an extracted-data variable, a comparison operator and a text
 * value, and hands it to the wizard. The variables are loaded lazily from the current project's
 * operations. The operator list is filled in the constructor. Refresh shows or hides the value,
 * match-case and substitution inputs to suit the chosen operator. Validate reads those inputs,
 * picks one of several string templates, and stores the result on the wizard as a new
 * BooleanExpression, copying it into the wizard's ExpressionBase when one exists.
 */
using System.Windows;
using System.Windows.Controls;
using WPFLocalizeExtension.Engine;
using RenvaVel;
using IPSxCore.Expression;
using CyvaTixApi;
using System.Collections.ObjectModel;

namespace IPSxDesigner
{
    /// <summary>
    /// Interaction logic for AddIdentificationBasedOnExtractDataControl.xaml
    /// </summary>
    public partial class AddIdentificationBasedOnExtractDataControl : WizardPageControl
    {
        /// <summary>
        /// Cache behind Zones. It stays null while no project is open, so the getter tries again on
        /// every read until Project.Current is set.
        /// </summary>
        ObservableCollection<ExpressionItem> _zones = null;
        public ObservableCollection<ExpressionItem> Zones
        {
            get
            {
                // The collection is built once, on the first read made while a project is open.
                // After that the cached collection is returned, so later changes to the project's
                // variables are not picked up.
                if (this._zones == null && Project.Current != null)
                {
                    this._zones = new ObservableCollection<ExpressionItem>();
                    foreach (Variable variable in Project.Current.GetVariablesFromOperations())
                    {
                        // Each variable is wrapped in an ExpressionItem. Validate later uses the
                        // chosen item's Variable.FullName as the left side of the expression.
                        this._zones.Add(new ExpressionItem(variable));
                    }
                }
                return this._zones;
            }
        }
        private readonly WizardControl _wizard;
        /// <summary>
        /// Text for the right-hand side of the comparison. Validate strips one leading and one
        /// trailing double quote from it before inserting it.
        /// </summary>
        public string StringValue { get; set; }
        /// <summary>
        /// Used only by Contains and !Contains. A value below 1 leaves the count out of the
        /// generated call.
        /// </summary>
        public int Substitutions { get; set; }
        public ObservableCollection<ExpressionItem> Operators { get; private set; }

        public AddIdentificationBasedOnExtractDataControl(WizardControl wizard)
        {
            this.Operators = new ObservableCollection<ExpressionItem>();
            this._wizard = wizard;
            // DataContext is set before InitializeComponent, so bindings created while the markup
            // loads already see this control's properties.
            DataContext = this;
            this.InitializeComponent();
            // Reading Zones here triggers the lazy build. Preselecting the first zone lets IsValid
            // pass without a click.
            if (this.Zones != null && this.Zones.Count > 0)
            {
                this.lstZones.SelectedIndex = 0;
            }

            // Each item pairs the code that Validate and Refresh compare against with a caption
            // localized through Babl. The order matters, because the SelectedIndex set below
            // depends on it.
            this.Operators.Add(new ExpressionItem("==", Babl.GetString("EqualsExpr")));
            this.Operators.Add(new ExpressionItem("!=", Babl.GetString("NotEqualsExpr")));
            this.Operators.Add(new ExpressionItem("<", Babl.GetString("LessThanExpr")));
            this.Operators.Add(new ExpressionItem("<=", Babl.GetString("LessThanOrEqualsExpr")));
            this.Operators.Add(new ExpressionItem(">", Babl.GetString("GreaterThanExpr")));
            this.Operators.Add(new ExpressionItem(">=", Babl.GetString("GreaterThanOrEqualsExpr")));
            this.Operators.Add(new ExpressionItem("IsNullOrEmpty", Babl.GetString("IsNullOrEmptyExpr")));
            this.Operators.Add(new ExpressionItem("!IsNullOrEmpty", Babl.GetString("IsNotNullOrEmptyExpr")));
            this.Operators.Add(new ExpressionItem("Contains", Babl.GetString("ContainsExpr")));
            this.Operators.Add(new ExpressionItem("!Contains", Babl.GetString("NotContainsExpr")));
            this.Operators.Add(new ExpressionItem("Match", Babl.GetString("MatchingExpr")));
            this.Operators.Add(new ExpressionItem("!Match", Babl.GetString("NotMatchingExpr")));

            this.cbxStringOperator.ItemsSource = this.Operators;
            // Index 7 is "!IsNullOrEmpty" (0 is "==", 1 is "!=", and so on up to 6,
            // "IsNullOrEmpty"). The page therefore opens on that test, and Refresh hides the value
            // inputs.
            this.cbxStringOperator.SelectedIndex = 7;
            this.Refresh();
        }

        /// <summary>
        /// A double-click on a zone asks the wizard to advance, but only when a wizard was
        /// supplied.
        /// </summary>
        private void listViewItem_MouseDoubleClick(object sender, RoutedEventArgs e)
        {
            if (this._wizard != null)
            {
                this._wizard.OnNext();
            }
        }

        private void cbxStringOperator_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            this.Refresh();
        }

        private void Refresh()
        {
            ExpressionItem selectedOperator = this.cbxStringOperator.SelectedItem as ExpressionItem;
            // The value text box, its label and the match-case box are hidden for the two
            // null-or-empty tests. They are also hidden when no operator is selected.
            bool stringVisibility = (selectedOperator != null && !(selectedOperator.Code.Equals("IsNullOrEmpty") || selectedOperator.Code.Equals("!IsNullOrEmpty")));
            this.lblStringValue.Visibility = stringVisibility ? Visibility.Visible : Visibility.Collapsed;
            this.txtStringValue.Visibility = stringVisibility ? Visibility.Visible : Visibility.Collapsed;
            this.cbxMatchCase.Visibility = stringVisibility ? Visibility.Visible : Visibility.Collapsed;

            bool containsVisibility = (selectedOperator != null && selectedOperator.Code.Equals("Contains"));
            this.lblSubstitutions.Visibility = containsVisibility ? Visibility.Visible : Visibility.Collapsed;
            this.nudSubstitutions.Visibility = containsVisibility ? Visibility.Visible : Visibility.Collapsed;

            bool notContainsVisibility = (selectedOperator != null && selectedOperator.Code.Equals("!Contains"));
            // This sets the final visibility of the substitution inputs: shown for both Contains
            // and !Contains, collapsed for every other operator.
            this.lblSubstitutions.Visibility = (containsVisibility || notContainsVisibility) ? Visibility.Visible : Visibility.Collapsed;
            this.nudSubstitutions.Visibility = (containsVisibility || notContainsVisibility) ? Visibility.Visible : Visibility.Collapsed;
        }

        public override bool CanNext()
        {
            // Returns false whatever the inputs are.
            return false;
        }

        /// <summary>
        /// Needs an open project and a selected zone. The operator and value are not checked here.
        /// </summary>
        public override bool IsValid()
        {
            if (Project.Current == null)
            {
                return false;
            }

            return this.lstZones.SelectedItem != null;
        }

        public override bool Validate()
        {
            if (Project.Current == null)
            {
                return false;
            }

            ExpressionItem selectedZone = this.lstZones.SelectedItem as ExpressionItem;
            // When no zone is selected, nothing is written to the wizard, and the method still
            // returns true.
            if (selectedZone != null)
            {
                string strExpression = selectedZone.Variable.FullName;

                if (string.IsNullOrEmpty(this.StringValue))
                {
                    // An empty or null value becomes "", so the quote checks below have a string
                    // to work on.
                    this.StringValue = "";
                }
                // Only one quote is removed from each end. For example, "abc" typed with its
                // quotes becomes abc, and the template adds its own quotes back.
                if (this.StringValue.StartsWith("\""))
                {
                    this.StringValue = this.StringValue.Substring(1);
                }
                if (this.StringValue.EndsWith("\""))
                {
                    this.StringValue = this.StringValue.Substring(0, this.StringValue.Length - 1);
                }

                // matchCase is the negation of the check box. A checked box writes False into the
                // Contains forms and an unchecked box writes True.
                bool matchCase = !this.cbxMatchCase.IsChecked.Value;
                ExpressionItem selectedOperator = this.cbxStringOperator.SelectedItem as ExpressionItem;

                if (selectedOperator.Code.Equals("Match"))
                {
                    // For a zone whose full name is Zone1 and the value a.c, this gives
                    // Match(Zone1, "a.c").
                    strExpression = "Match(" + strExpression + ", \"" + this.StringValue + "\")";
                }
                else if (selectedOperator.Code.Equals("!Match"))
                {
                    strExpression = "!Match(" + strExpression + ", \"" + this.StringValue + "\")";
                }
                else if (selectedOperator.Code.Equals("Contains") && this.Substitutions < 1)
                {
                    // With Substitutions 0, value abc and the box unchecked, this gives
                    // Contains(Zone1, "abc", True).
                    strExpression = "Contains(" + strExpression + ", \"" + this.StringValue + "\", " + matchCase.ToString() + ")";
                }
                else if (selectedOperator.Code.Equals("Contains") && this.Substitutions > 0)
                {
                    // With Substitutions 2, the count goes before the flag: Contains(Zone1, "abc",
                    // 2, True).
                    strExpression = "Contains(" + strExpression + ", \"" + this.StringValue + "\", " + this.Substitutions.ToString() + ", " + matchCase.ToString() + ")";
                }
                else if (selectedOperator.Code.Equals("!Contains") && this.Substitutions < 1)
                {
                    strExpression = "!Contains(" + strExpression + ", \"" + this.StringValue + "\", " + matchCase.ToString() + ")";
                }
                else if (selectedOperator.Code.Equals("!Contains") && this.Substitutions > 0)
                {
                    strExpression = "!Contains(" + strExpression + ", \"" + this.StringValue + "\", " + this.Substitutions.ToString() + ", " + matchCase.ToString() + ")";
                }
                else if (selectedOperator.Code.Equals("IsNullOrEmpty"))
                {
                    strExpression = "IsNullOrEmpty(" + strExpression + ")";
                }
                else if (selectedOperator.Code.Equals("!IsNullOrEmpty"))
                {
                    // The negated form is wrapped in an extra pair of parentheses:
                    // (!IsNullOrEmpty(Zone1)).
                    strExpression = "(!IsNullOrEmpty(" + strExpression + "))";
                }
                else
                {
                    // With match case on, the operator is written inline, as in Field < "abc".
                    // With it off, == and != become a case-insensitive Equals call, and <, <=, >
                    // and >= compare both sides in upper case, as in UpperCase(Field) < UpperCase("abc").
                    if (this.cbxMatchCase.IsChecked == true)
                    {
                        strExpression = strExpression + " " + selectedOperator.Code + " \"" + this.StringValue + "\"";
                    }
                    else if (selectedOperator.Code.Equals("==") || selectedOperator.Code.Equals("!="))
                    {
                        strExpression = "Equals(" + strExpression + ",\"" + this.StringValue + "\", true)";
                    }
                    else
                    {
                        strExpression = "UpperCase(" + strExpression + ") " + selectedOperator.Code + " UpperCase(\"" + this.StringValue + "\")";
                    }

                    // With match case off, "!=" is written as the Equals form with a leading "!",
                    // for example !Equals(Field,"abc", true).
                    if (selectedOperator.Code.Equals("!=") && this.cbxMatchCase.IsChecked != true)
                    {
                        strExpression = "!" + strExpression;
                    }
                }

                // A new BooleanExpression replaces any condition an earlier Validate call left on
                // the wizard.
                this._wizard.Condition = new BooleanExpression();
                this._wizard.Condition.Expression = strExpression;

                if (this._wizard.ExpressionBase != null)
                {
                    // When present, the wizard's ExpressionBase receives the same text, so both
                    // hold an identical condition.
                    this._wizard.ExpressionBase.Expression = this._wizard.Condition.Expression;
                }
            }

            return true;
        }
    }
}
