using System.Collections.Generic;

namespace IPSxCore
{
    /// <summary>
    /// The variable look-ups a context answers from its variables; a form (005's FxForm) answers them from its own.
    /// </summary>
    public partial class Context
    {
        public virtual Expression.Variable FindVariable(string name)
        {
            return GetVariables().Find(variable => variable.ShortName == name);
        }

        public virtual List<Expression.Variable> GetVariables(string type)
        {
            return GetVariables().FindAll(variable => type == null || type == variable.Type);
        }

        public virtual List<Expression.Variable> GetVariables(string name, string type, bool external)
        {
            return GetVariables(type).FindAll(variable => name == null || variable.ShortName == name);
        }

        /// <summary>The variable of a script function; a context without scripts has none.</summary>
        public virtual Expression.Variable GetFunction(Function function)
        {
            return null;
        }
    }
}
