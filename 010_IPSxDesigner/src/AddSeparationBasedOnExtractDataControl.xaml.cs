/*
 * Wizard page that builds a separation condition from an extracted variable, an operator and a
 * value, and writes it into the shared wizard. The constructor fills the operator list, preselects
 * the first variable, and shows only the inputs the chosen operator uses. refresh repeats that
 * input check each time the operator changes. IsValid gates the page on a selected variable.
 * Validate turns the selections into an expression string stored in wizard.Condition and
 * wizard.ExpressionBase, and passes the delete-first-page flag to the batch or document definition
 * that matches the flow.
 */
using System;
using System.Collections.ObjectModel;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using CyvaTixApi;

namespace IPSxDesigner
{
	/// <summary>
	/// Interaction logic for AddSeparationBasedOnExtractDataControl.xaml
	/// </summary>
	public partial class AddSeparationBasedOnExtractDataControl : RenvaVel.WizardPageControl
	{
        /// <summary>
        /// Backing field for Zones; it stays null until a project is open and Zones is first read.
        /// </summary>
        ObservableCollection<RenvaVel.ExpressionItem> zones = null;
        public ObservableCollection<RenvaVel.ExpressionItem> Zones
        {
            get
            {
                // The list is built lazily and cached, but while no project is loaded the getter
                // returns null and tries again on the next read, so callers must allow for null.
                if (zones == null && Project.Current != null)
                {
                    zones = new ObservableCollection<RenvaVel.ExpressionItem>();
                    // Each variable the project's operations produce becomes one selectable item.
                    foreach (IPSxCore.Expression.Variable v in  Project.Current.GetVariablesFromOperations())
                        zones.Add(new RenvaVel.ExpressionItem(v)); ;
                }
                return zones;
            }
        }

        /// <summary>
        /// Read by Validate, which also rewrites this value in place when it strips quotes.
        /// </summary>
        public String StringValue { get; set; }
        /// <summary>
        /// Only values above zero add a count argument to the Contains and !Contains conditions.
        /// </summary>
        public int Substitutions { get; set; }

        /// <summary>
        /// Operator codes paired with localized labels; the Code of the selected item drives both
        /// refresh and Validate.
        /// </summary>
        public ObservableCollection<RenvaVel.ExpressionItem> Operators { get; private set; }

        WizardControl wizard;
        /// <summary>
        /// Passed on to DeleteFirstPage of the batch or document definition in Validate.
        /// </summary>
        bool deleteSeparator;

        public AddSeparationBasedOnExtractDataControl(WizardControl wizard, bool deleteSeparator)
        {
            this.Operators = new ObservableCollection<RenvaVel.ExpressionItem>();
            this.wizard = wizard;
            this.deleteSeparator = deleteSeparator;
            // DataContext is set before InitializeComponent so bindings in the markup resolve
            // against this control's properties.
            this.DataContext = this;
            InitializeComponent();

            // Reading Zones here triggers its lazy load, and preselecting the first variable lets
            // IsValid pass at once.
            if (this.Zones != null && this.Zones.Count > 0)
                lstZones.SelectedIndex = 0;

            this.Operators.Add(new RenvaVel.ExpressionItem("==", WPFLocalizeExtension.Engine.Babl.GetString("EqualsExpr")));
            this.Operators.Add(new RenvaVel.ExpressionItem("!=", WPFLocalizeExtension.Engine.Babl.GetString("NotEqualsExpr")));
            this.Operators.Add(new RenvaVel.ExpressionItem("<", WPFLocalizeExtension.Engine.Babl.GetString("LessThanExpr")));
            this.Operators.Add(new RenvaVel.ExpressionItem("<=", WPFLocalizeExtension.Engine.Babl.GetString("LessThanOrEqualsExpr")));
            this.Operators.Add(new RenvaVel.ExpressionItem(">", WPFLocalizeExtension.Engine.Babl.GetString("GreaterThanExpr")));
            this.Operators.Add(new RenvaVel.ExpressionItem(">=", WPFLocalizeExtension.Engine.Babl.GetString("GreaterThanOrEqualsExpr")));
            this.Operators.Add(new RenvaVel.ExpressionItem("IsNullOrEmpty", WPFLocalizeExtension.Engine.Babl.GetString("IsNullOrEmptyExpr")));
            this.Operators.Add(new RenvaVel.ExpressionItem("!IsNullOrEmpty", WPFLocalizeExtension.Engine.Babl.GetString("IsNotNullOrEmptyExpr")));
            this.Operators.Add(new RenvaVel.ExpressionItem("Contains", WPFLocalizeExtension.Engine.Babl.GetString("ContainsExpr")));
            this.Operators.Add(new RenvaVel.ExpressionItem("!Contains", WPFLocalizeExtension.Engine.Babl.GetString("NotContainsExpr")));
            this.Operators.Add(new RenvaVel.ExpressionItem("Match", WPFLocalizeExtension.Engine.Babl.GetString("MatchingExpr")));
            this.Operators.Add(new RenvaVel.ExpressionItem("!Match", WPFLocalizeExtension.Engine.Babl.GetString("NotMatchingExpr")));


            cbxStringOperator.ItemsSource = Operators;
            // Index 7 is the eighth operator added above, !IsNullOrEmpty, so the page starts with
            // a test that needs no value.
            cbxStringOperator.SelectedIndex = 7;

            // Called explicitly so the value and substitution inputs match the initial operator.
            refresh();
        }

        /// <summary>
        /// Double-clicking a list entry advances the wizard as if Next were pressed.
        /// </summary>
        private void listViewItem_MouseDoubleClick(object sender, RoutedEventArgs e)
        {
            if (wizard != null)
                wizard.OnNext();
        }

        private void cbxStringOperator_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            refresh();
        }

        void refresh()
        {
            RenvaVel.ExpressionItem oi = cbxStringOperator.SelectedItem as RenvaVel.ExpressionItem;

            // The two null-or-empty tests take no comparison value, so the value and match-case
            // inputs are hidden for them and when nothing is selected.
            bool visible = oi != null && !oi.Code.Equals("IsNullOrEmpty") && !oi.Code.Equals("!IsNullOrEmpty");
            lblStringValue.Visibility = visible ? Visibility.Visible : Visibility.Collapsed;
            txtStringValue.Visibility = visible ? Visibility.Visible : Visibility.Collapsed;
            cbxMatchCase.Visibility = visible ?  Visibility.Visible : Visibility.Collapsed;

            bool substitutions = oi != null && oi.Code.Equals("Contains");
            lblSubstitutions.Visibility = substitutions ? Visibility.Visible : Visibility.Collapsed;
            nudSubstitutions.Visibility = substitutions ? Visibility.Visible : Visibility.Collapsed;
            // The substitution count ends up visible for Contains and !Contains only.
            bool notSubstitutions = oi != null && oi.Code.Equals("!Contains");
            lblSubstitutions.Visibility = (substitutions || notSubstitutions) ? Visibility.Visible : Visibility.Collapsed;
            nudSubstitutions.Visibility = (substitutions || notSubstitutions) ? Visibility.Visible : Visibility.Collapsed;
        }

		/// <summary>
		/// Ready only with an open project and a selected variable.
		/// </summary>
		public override bool IsValid()
		{
			if (Project.Current == null)
				return false;

			if (lstZones.SelectedItem != null)
				return true;

			return false;
		}

		/// <summary>
		/// Returns false only when there is no project; with no selected variable it changes
		/// nothing and still returns true.
		/// </summary>
		public override bool Validate()
		{
            if (Project.Current == null)
                return false;

            RenvaVel.ExpressionItem oi = lstZones.SelectedItem as RenvaVel.ExpressionItem;
            if (oi != null)
            {
                // The condition starts as the variable's full name and is then wrapped or extended
                // according to the chosen operator.
                String condition = oi.Variable.FullName;
                // A null value becomes empty, and one leading and one trailing double quote are
                // stripped because every branch adds its own quotes, so a typed "ab" gives X ==
                // "ab".
                if(String.IsNullOrEmpty(StringValue)) StringValue = "";
                if (StringValue.StartsWith("\"")) StringValue = StringValue.Substring(1);
                if (StringValue.EndsWith("\"")) StringValue = StringValue.Substring(0, StringValue.Length - 1);

                // Contains and !Contains take the negation of match case as their last argument,
                // written by bool.ToString as True or False. For example, with match case off and
                // no substitutions the result is Contains(X, "ab", True), and with Substitutions 2
                // it is Contains(X, "ab", 2, True).
                bool useEquals = !cbxMatchCase.IsChecked.Value;

                RenvaVel.ExpressionItem o = cbxStringOperator.SelectedItem as RenvaVel.ExpressionItem;
                if (o.Code.Equals("Match"))
                    condition = "Match(" + condition + ", \"" + StringValue + "\")";
                else if (o.Code.Equals("!Match"))
                    condition = "!Match(" + condition + ", \"" + StringValue + "\")";
                else if (o.Code.Equals("Contains") && Substitutions < 1)
                    condition = "Contains(" + condition + ", \"" + StringValue + "\", " + useEquals.ToString() + ")";
                else if (o.Code.Equals("Contains") && Substitutions > 0)
                    condition = "Contains(" + condition + ", \"" + StringValue + "\", " + Substitutions.ToString() + ", " + useEquals.ToString() + ")";
                else if (o.Code.Equals("!Contains") && Substitutions < 1)
                    condition = "!Contains(" + condition + ", \"" + StringValue + "\", " + useEquals.ToString() + ")";
                else if (o.Code.Equals("!Contains") && Substitutions > 0)
                    condition = "!Contains(" + condition + ", \"" + StringValue + "\", " + Substitutions.ToString() + ", " + useEquals.ToString() +")";
                else if(o.Code.Equals("IsNullOrEmpty"))
                    condition = "IsNullOrEmpty(" + condition + ")";
                else if (o.Code.Equals("!IsNullOrEmpty"))
                    condition = "(!IsNullOrEmpty(" + condition + "))";
                else
                {
                    // With match case on, the operator is written inline, as in X == "ab"; with it
                    // off, == and != give Equals(X,"ab", true) and the ordering operators compare
                    // both sides in upper case, as in UpperCase(X) < UpperCase("ab").
                    if (cbxMatchCase.IsChecked.Value)
                        condition += " " + o.Code + " \"" + StringValue + "\"";
                    else if (o.Code.Equals("==") || o.Code.Equals("!="))
                        condition = "Equals(" + condition + ",\"" + StringValue + "\", true)";
                    else
                        condition = "UpperCase(" + condition + ") " + o.Code + " UpperCase(\"" + StringValue + "\")";
                    // For "!=" the Equals form is negated; the inline form already carries the
                    // operator.
                    if (o.Code.Equals("!=") && !cbxMatchCase.IsChecked.Value)
                        condition = "!" + condition;
                }

                // A fresh BooleanExpression replaces any earlier condition, and its text is copied
                // to ExpressionBase when the wizard has one.
                wizard.Condition = new IPSxCore.Expression.BooleanExpression();
                wizard.Condition.Expression = condition;
                if (wizard.ExpressionBase != null)
                    wizard.ExpressionBase.Expression = wizard.Condition.Expression;

                // The delete flag goes only to the definition that matches the current flow, batch
                // type or document type.
                if (wizard.BatchDefinition != null && wizard.Flow == WizardFlow.addBatchType)
                    wizard.BatchDefinition.DeleteFirstPage = this.deleteSeparator;
                if (wizard.DocumentDefinition != null && wizard.Flow == WizardFlow.addDocumentType)
                    wizard.DocumentDefinition.DeleteFirstPage = this.deleteSeparator;

                wizard.ExpressionBase.Expression = wizard.Condition.Expression;
            }

			return true;
		}
	}
}
