/*
 * Lets a user try an expression in a modal dialog. The constructor walks the expression tree to
 * collect its plain variables into a bindable list. The test button evaluates the expression with
 * those values layered over the context's variables and shows the result as text. ShowDialog
 * builds the control, stores it as Current and wraps it in a fixed-size ContentDialog.
 */
using IPSxCore;
using IPSxCore.Expression;
using System.Collections.ObjectModel;
using WPFLocalizeExtension.Engine;

namespace RenvaVel
{
    /// <summary>
    /// Interaction logic for ExpressionTester.xaml
    /// </summary>
    public partial class ExpressionTester : EditableControl
    {
        public ObservableCollection<Variable> Variables { get; private set; }
        public ExpressionBase Expression { get; private set; }
        private static ContentDialog dlg;
        /// <summary>
        /// The setter raises a change notification so the bound result display refreshes.
        /// </summary>
        public string Result
        {
            get { return _result; }
            set
            {
                _result = value;
                OnPropertyChanged("Result");
            }
        }
        private string _result = "";

        public ExpressionTester(ExpressionBase expression)
        {
            Variables = new ObservableCollection<Variable>();
            // The list is filled before InitializeComponent, so bindings see every variable on
            // their first read.
            GetVariables(expression);
            Expression = expression;
            DataContext = this;
            InitializeComponent();
        }

        /// <summary>
        /// Recursive walk. An operand holding a function call descends into each argument
        /// expression. An operand without a function adds its variable. Any other node, including
        /// an operand with a null variable, visits Terms[0] and Terms[1] when they are not null.
        /// There is no duplicate check, so a variable used twice appears twice.
        /// </summary>
        private void GetVariables(ExpressionBase expression)
        {
            if (expression.Operator == Operators.Operand && expression.Variable != null)
            {
                if (expression.Variable.Function != null)
                {
                    foreach (var arg in expression.Variable.Expressions)
                    {
                        GetVariables(arg);
                    }
                }
                else
                {
                    Variables.Add(expression.Variable);
                    return;
                }
            }
            else
            {
                if (expression.Terms[0] != null)
                {
                    GetVariables(expression.Terms[0]);
                }
                if (expression.Terms[1] != null)
                {
                    GetVariables(expression.Terms[1]);
                }
            }
        }

        #region ShowDialog

        public static ExpressionTester Current { get; private set; }

        public static bool? ShowDialog(ExpressionBase expression, System.Windows.Window owner = null)
        {
            ExpressionTester editor = new ExpressionTester(expression);
            // Current is set before the dialog opens and is not cleared after it closes.
            Current = editor;
            dlg = new ContentDialog(editor, Babl.GetString("TestExpression"), System.Windows.Controls.ScrollBarVisibility.Auto, System.Windows.Controls.ScrollBarVisibility.Auto, false, true, true, false, null, true)
            {
                Owner = owner ?? System.Windows.Application.Current.MainWindow,
                ResizeMode = System.Windows.ResizeMode.NoResize,
                Width = 640,
                Height = 480,
                WindowStartupLocation = System.Windows.WindowStartupLocation.CenterScreen,
            };
            return dlg.ShowDialog();
        }

        #endregion

        private void TestButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            VariableCollection vars = new VariableCollection();
            // Each context variable is seeded with an empty string, keyed by full name, and
            // repeated names are skipped.
            foreach (var Var in Core.Context.GetVariables())
            {
                if (!vars.ContainsKey(Var.FullName))
                    vars.Add(Var.FullName, "");
            }
            // The formula's own variables are then set to the values entered in the list, replacing
            // any context entry with the same full name.
            foreach (Variable Var in Variables)
            {
                object value = Var.Value;
                vars[Var.FullName] = value;
            }
            object result = Expression.Evaluate(Core.Context, vars, false);
            Result = result.ToString();
            OnPropertyChanged("Result");
        }
    }
}
