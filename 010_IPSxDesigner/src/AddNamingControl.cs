using IPSxCore.Expression;
using RenvaVel;
using CyvaTixApi;

namespace IPSxDesigner
{
    /// <summary>The wizard page naming the batches or documents of the type being added (its Naming expression).</summary>
    public class AddNamingControl : WizardPageControl
    {
        private readonly WizardControl wizard;
        private readonly WizardFlow flow;
        private readonly ExpressionControl naming = new ExpressionControl();

        public AddNamingControl(WizardControl wizard, WizardFlow flow)
        {
            this.wizard = wizard;
            this.flow = flow;
            var prefix = flow == WizardFlow.addBatchType ? "Batch" : "Document";
            naming.Expression = Definition?.Naming ?? new StringExpression(prefix + ".Type + \" \" + " + prefix + ".Counter");
            Content = naming;
        }

        /// <summary>The batch type (addBatchType) or document type the name is for.</summary>
        private IndexingDefinition Definition => flow == WizardFlow.addBatchType ? wizard.BatchDefinition : wizard.DocumentDefinition;

        public override bool CanFinish() => true;

        public override bool Validate()
        {
            if (Definition != null && naming.Expression != null && !naming.Expression.HasError)
                Definition.Naming = new StringExpression(naming.Expression.Expression);
            return true;
        }
    }
}
