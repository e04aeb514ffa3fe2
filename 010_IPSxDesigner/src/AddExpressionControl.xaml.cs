/*
 * Wizard page that edits one expression node of a given value type as a literal, a variable, or an
 * operator applied to sub-terms. The Use properties and the combo-box selection handlers all call
 * refresh. refresh writes the current choice into the node through update and raises a change for
 * Expression, the text of the wizard's whole expression. initialize fills the variable list from
 * the current project and the operator list from the type name before InitializeComponent, so the
 * bindings find them. In operator mode, Next replaces the node's terms with fresh empty
 * expressions of the operator's operand type and passes them to the wizard; a variable whose
 * function has parameters is passed on too.
 */
using RenvaVel;
using IPSxCore;
using IPSxCore.Expression;
using CyvaTixApi;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

namespace IPSxDesigner
{
    /// <summary>
    /// Interaction logic for AddExpressionControl.xaml
    /// </summary>
    public partial class AddExpressionControl : WizardPageControl
    {
        /// <summary>
        /// The node being edited; update and Next write its Operator, Value, Variable and Terms
        /// directly.
        /// </summary>
        ExpressionBase expression;

        bool useVariable;

        bool useOperator;

        WizardControl wizard;

        /// <summary>
        /// Value type name such as "Boolean", "Integer" or "String", compared case-insensitively;
        /// it picks the variables and operators offered.
        /// </summary>
        string type;

        public string Expression
        {
            // Renders the wizard's whole ExpressionBase, not only this node, so the preview shows
            // the edit in context.
            get { return wizard == null ? "<error>" : wizard.ExpressionBase.ToString(); }
        }

        /// <summary>
        /// Literal mode is on by default; the three Use flags are stored separately and update
        /// applies them in the order literal, variable, operator, so a later flag overrides the
        /// Operator set by an earlier one.
        /// </summary>
        private bool useLiteral = true;
        public bool UseLiteral
        {
            get
            {
                return useLiteral;
            }

            set
            {
                useLiteral = value;
                OnPropertyChanged("UseLiteral");
                // Writes the new mode into the node right away and refreshes the preview.
                refresh();
            }
        }

        /// <summary>
        /// Plain auto-property with no change notification, so a typed literal reaches the node
        /// only at the next refresh or at Validate.
        /// </summary>
        public string Literal
        {
            get;
            set;
        }

        public bool UseVariable
        {
            get
            {
                return useVariable;
            }

            set
            {
                useVariable = value;
                OnPropertyChanged("UseVariable");
                refresh();
            }
        }

        public ObservableCollection<Variable> Variables
        {
            get;
            private set;
        }

        public bool UseOperator
        {
            get
            {
                return useOperator;
            }

            set
            {
                useOperator = value;
                OnPropertyChanged("UseOperator");
                refresh();
            }
        }

        public ObservableCollection<ExpressionOperator> Operators
        {
            get;
            private set;
        }

        public AddExpressionControl(WizardControl wizard, ExpressionBase expression, string type)
        {
            // Both collections are null until initialize runs; Variables stays null when there is
            // no current project.
            this.Operators = null;
            this.Variables = null;
            this.Literal = null;

            this.wizard = wizard;
            this.type = type;
            this.expression = expression;
            this.useLiteral = true;
            // Runs before InitializeComponent so the combo boxes bind to populated lists.
            initialize();

            DataContext = this;
            InitializeComponent();

            // Falls back to the first entry when the binding leaves nothing selected.
            if (cbxVariables.SelectedItem == null)
            {
                cbxVariables.SelectedIndex = 0;
            }

            if (cbxOperators.SelectedItem == null)
            {
                cbxOperators.SelectedIndex = 0;
            }
            // Writes the initial literal mode into the node and publishes the first preview.
            refresh();
        }

        private void initialize()
        {
            if (Project.Current != null)
            {
                Variables = new ObservableCollection<Variable>();
                foreach (var i in Project.Current.GetVariables(this.type))
                {
                    Variables.Add(i);
                }
            }
            Operators = new ObservableCollection<ExpressionOperator>();
            // A Boolean result can come from logical operators on Boolean terms or from
            // comparisons on Integer or String terms; the first argument records the operand type
            // that Next uses to build the terms, e.g. LessThan builds two IntegerExpression terms.
            if (this.type.Equals("Boolean", StringComparison.InvariantCultureIgnoreCase))
            {
                Operators.Add(new ExpressionOperator("Boolean", "IsTrue", IPSxCore.Expression.Operators.IsTrue));
                Operators.Add(new ExpressionOperator("Boolean", "IsFalse", IPSxCore.Expression.Operators.IsFalse));
                Operators.Add(new ExpressionOperator("Boolean", "And", IPSxCore.Expression.Operators.And));
                Operators.Add(new ExpressionOperator("Boolean", "Or", IPSxCore.Expression.Operators.Or));

                Operators.Add(new ExpressionOperator("Integer", "EqualsTo (integer)", IPSxCore.Expression.Operators.EqualsTo));
                Operators.Add(new ExpressionOperator("Integer", "LessThan", IPSxCore.Expression.Operators.LessThan));
                Operators.Add(new ExpressionOperator("Integer", "GreaterThan", IPSxCore.Expression.Operators.GreaterThan));
                Operators.Add(new ExpressionOperator("String", "EqualsTo (string)", IPSxCore.Expression.Operators.EqualsTo));
            }
            if (this.type.Equals("Integer", StringComparison.InvariantCultureIgnoreCase))
            {
                Operators.Add(new ExpressionOperator("Integer", "Add", IPSxCore.Expression.Operators.Add));
                Operators.Add(new ExpressionOperator("Integer", "Substract", IPSxCore.Expression.Operators.Substract));
                Operators.Add(new ExpressionOperator("Integer", "Multiply", IPSxCore.Expression.Operators.Multiply));
                Operators.Add(new ExpressionOperator("Integer", "Divide", IPSxCore.Expression.Operators.Divide));
            }
            // Any other type name leaves the operator list empty.
            if (this.type.Equals("String", StringComparison.InvariantCultureIgnoreCase))
            {
                Operators.Add(new ExpressionOperator("String", "Concat", IPSxCore.Expression.Operators.Concat));
            }
        }

        private void refresh()
        {
            this.update();
            OnPropertyChanged("Expression");
        }

        private string update()
        {
            if (useLiteral)
            {
                // Literal mode stores Literal as the node's value under the Assign operator.
                this.expression.Operator = IPSxCore.Expression.Operators.Assign;
                this.expression.Value = Literal;
            }
            if (useVariable)
            {
                // With no selected variable the node is left as it was.
                if (cbxVariables.SelectedItem != null)
                {
                    this.expression.Operator = IPSxCore.Expression.Operators.Variable;
                    this.expression.Variable = (Variable)cbxVariables.SelectedItem;
                }
            }
            if (useOperator)
            {
                if (cbxOperators.SelectedItem != null)
                {
                    var value = (ExpressionOperator)cbxOperators.SelectedItem;
                    this.expression.Operator = value.Operator;
                }
            }
            return this.wizard == null ? "<error>" : this.wizard.ExpressionBase.ToString();
        }

        public override bool Next()
        {
            if (useOperator)
            {
                // Both terms are cleared first, so a unary operator leaves Terms[1] null rather
                // than a term from an earlier choice.
                this.expression.Terms[0] = null;
                this.expression.Terms[1] = null;
                var selected = (ExpressionOperator)cbxOperators.SelectedItem;
                this.expression.Operator = selected.Operator;
                // The first term follows the operator's operand type, not this page's type, e.g.
                // GreaterThan on a Boolean page gives an IntegerExpression.
                if (selected.Type.Equals("Boolean", StringComparison.InvariantCultureIgnoreCase))
                {
                    this.expression.Terms[0] = new BooleanExpression();
                }
                else if (selected.Type.Equals("Integer", StringComparison.InvariantCultureIgnoreCase))
                {
                    this.expression.Terms[0] = new IntegerExpression();
                }
                else if (selected.Type.Equals("String", StringComparison.InvariantCultureIgnoreCase))
                {
                    this.expression.Terms[0] = new StringExpression();
                }
                // Every operator except IsTrue, IsFalse and Not takes a second term of the same
                // operand type.
                if (selected.Operator != IPSxCore.Expression.Operators.IsTrue
                    && selected.Operator != IPSxCore.Expression.Operators.IsFalse
                    && selected.Operator != IPSxCore.Expression.Operators.Not)
                {
                    if (selected.Type.Equals("Boolean", StringComparison.InvariantCultureIgnoreCase))
                    {
                        this.expression.Terms[1] = new BooleanExpression();
                    }
                    else if (selected.Type.Equals("Integer", StringComparison.InvariantCultureIgnoreCase))
                    {
                        this.expression.Terms[1] = new IntegerExpression();
                    }
                    else if (selected.Type.Equals("String", StringComparison.InvariantCultureIgnoreCase))
                    {
                        this.expression.Terms[1] = new StringExpression();
                    }
                }

                // The wizard receives both terms, the second possibly null, together with the
                // operand type.
                this.wizard.AddExpression(this.expression.Terms[0], this.expression.Terms[1], selected.Type);
            }
            if (useVariable)
            {
                Variable parameter = (Variable)cbxVariables.SelectedItem;
                // Only a variable backed by a function with at least one parameter is passed to
                // the wizard; plain variables and parameterless functions end here.
                if (parameter.Function != null)
                {
                    if (parameter.Function.Parameters.Count > 0)
                    {
                        wizard.AddExpression(parameter);
                    }
                }
            }
            return true;
        }

        public override bool IsValid()
        {
            // Only the active mode's selection is checked; literal mode is always valid, even with
            // no literal entered.
            if (useVariable)
            {
                return cbxVariables.SelectedItem != null;
            }
            else if (useOperator)
            {
                return cbxOperators.SelectedItem != null;
            }

            return true;
        }

        public override bool Validate()
        {
            if (Project.Current == null)
            {
                return false;
            }

            // Flushes the latest Literal and selections into the node, since editing Literal does
            // not trigger refresh by itself.
            update();
            return true;
        }

        private void cbxVariables_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            refresh();
        }

        private void cbxOperators_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            refresh();
        }
    }

    /// <summary>
    /// Pairs a display name with an operator and the operand type that decides which term classes
    /// Next creates; all values are fixed at construction.
    /// </summary>
    public class ExpressionOperator
    {
        public string Type { get; private set; }
        public string DisplayName { get; private set; }
        public IPSxCore.Expression.Operators Operator { get; private set; }

        public ExpressionOperator(string type, string name, IPSxCore.Expression.Operators _operator)
        {
            Type = type;
            DisplayName = name;
            Operator = _operator;
        }
    }
}
