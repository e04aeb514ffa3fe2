using System.Collections.Generic;

namespace IPSxCore.Expression
{
    /// <summary>
    /// A name an expression can refer to. A variable with a Function is a function call,
    /// written "Function.&lt;ShortName&gt;(...)" for script functions, and Expressions holds
    /// the expressions of its arguments.
    /// </summary>
    public class Variable
    {
        public Variable()
        {
        }

        public Variable(string name, string category = null, string description = null, bool isHidden = false)
        {
            ShortName = name;
            Category = category;
            Description = description;
            IsHidden = isHidden;
        }

        public Variable(string name, string category, string description, Function function)
            : this(name, category, description)
        {
            Function = function;
        }

        /// <summary>The name as declared; for a function, its name without "Function.".</summary>
        public string ShortName { get; set; }

        /// <summary>The name used in expressions and as key in a VariableCollection.</summary>
        public string FullName
        {
            get { return Function != null && IsScript ? "Function." + ShortName : ShortName; }
        }

        public string Category { get; set; }

        public string Description { get; set; }

        /// <summary>"String", "Boolean", "Integer", "Double" or "DateTime"; null when unknown.</summary>
        public virtual string Type { get; set; }

        public bool IsHidden { get; set; }

        public int ReferenceCount { get; set; }

        public object Value { get; set; }

        public Function Function { get; set; }

        /// <summary>True for a project script function, false for a built-in one.</summary>
        public bool IsScript { get; set; } = true;

        public List<ExpressionBase> Expressions { get; } = new List<ExpressionBase>();

        public override string ToString()
        {
            return FullName;
        }
    }
}
