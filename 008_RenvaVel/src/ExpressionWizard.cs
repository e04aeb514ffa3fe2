using System.Windows.Controls;
using IPSxCore.Expression;

namespace RenvaVel
{
    /// <summary>
    /// Builds a new expression (a text one, or a condition when not isString) in an expression
    /// editor hosted by a WizardDialog.
    /// </summary>
    public class ExpressionWizard : EditableControl
    {
        private readonly ExpressionEditor _editor = new ExpressionEditor();

        public ExpressionWizard(bool isString)
        {
            Expression = isString ? new StringExpression() : new BooleanExpression();
            _editor.Initialize(Expression);
            Content = _editor;
        }

        /// <summary>The expression built.</summary>
        public ExpressionBase Expression { get; }

        public bool Blob
        {
            get { return _editor.Blob; }
            set { _editor.Blob = value; }
        }

        /// <summary>The dialog the wizard is shown in.</summary>
        public WizardDialog WizardDialog { get; set; }

        public override bool IsValid() => _editor.IsValid();

        public override void EndEdit() => _editor.EndEdit();
    }

    /// <summary>A ContentDialog that hosts a wizard; it commits the wizard when accepted.</summary>
    public class WizardDialog : ContentDialog
    {
        public WizardDialog(object content, object wizard, string title, ScrollBarVisibility horizontal, ScrollBarVisibility vertical)
            : base(content, title, horizontal, vertical, true)
        {
            Wizard = wizard;
        }

        public object Wizard { get; }
    }
}
