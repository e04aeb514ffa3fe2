using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using IPSxCore.Expression;

namespace RenvaVel
{
    /// <summary>
    /// Edits the text of an expression, with the context's variables to insert (double-click).
    /// The text is parsed as it is typed; Accept is allowed only while it parses.
    /// </summary>
    public class ExpressionEditor : EditableControl
    {
        protected readonly TextBox Text = new TextBox { AcceptsReturn = true, TextWrapping = TextWrapping.Wrap, VerticalScrollBarVisibility = ScrollBarVisibility.Auto };
        private readonly TextBlock _error = new TextBlock { TextWrapping = TextWrapping.Wrap };
        private readonly ListBox _terms = new ListBox { DisplayMemberPath = "DisplayName", MinWidth = 160 };
        private ExpressionBase _expression;

        /// <summary>Whether the blob variables are offered too.</summary>
        public bool Blob;

        public ExpressionEditor()
        {
            var panel = new DockPanel();
            DockPanel.SetDock(_terms, Dock.Right);
            DockPanel.SetDock(_error, Dock.Bottom);
            panel.Children.Add(_terms);
            panel.Children.Add(_error);
            panel.Children.Add(Text);
            Content = panel;
            Text.TextChanged += (s, e) => Check();
            _terms.MouseDoubleClick += (s, e) => Insert((_terms.SelectedItem as ExpressionSample)?.Expression);
            Loaded += (s, e) => _terms.ItemsSource = ExpressionExtension.AddExpressions(new ObservableCollection<ExpressionItem>(), true, true, true, true, Blob);
        }

        /// <summary>The expression edited (its text is the editor's text once accepted).</summary>
        public virtual void Initialize(ExpressionBase expression)
        {
            _expression = expression;
            Text.Text = expression?.Expression ?? string.Empty;
        }

        /// <summary>The text as typed.</summary>
        public string Expression => Text.Text;

        public override bool IsValid() => _expression == null || !_expression.HasError;

        public override void EndEdit()
        {
            if (_expression != null) _expression.Expression = Text.Text;
        }

        private void Check()
        {
            if (_expression == null) return;
            _expression.Expression = Text.Text;
            _error.Text = _expression.HasError ? _expression.ErrorMessage : string.Empty;
            CommandManager.InvalidateRequerySuggested();
        }

        private void Insert(string term)
        {
            if (string.IsNullOrEmpty(term)) return;
            var caret = Text.CaretIndex;
            Text.Text = Text.Text.Insert(caret, term);
            Text.CaretIndex = caret + term.Length;
            Text.Focus();
        }
    }
}
