using IPSxCore.Expression;

namespace RenvaVel
{
    /// <summary>A variable offered in an expression list: its full name is both shown and inserted.</summary>
    public class ExpressionItem : ExpressionSample
    {
        public ExpressionItem(Variable variable) : base(variable.FullName, variable.FullName)
        {
            Variable = variable;
        }

        public Variable Variable { get; }
    }
}
