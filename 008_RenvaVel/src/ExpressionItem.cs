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

        /// <summary>An operator or function offered: its code (inserted) and the text shown.</summary>
        public ExpressionItem(string code, string displayName) : base(displayName, code)
        {
        }

        public Variable Variable { get; }

        /// <summary>What is inserted into the expression.</summary>
        public string Code => Expression;
    }
}
