using System.Collections;
using System.Collections.Generic;
using IPSx.Api;

namespace IPSxCore
{
    /// <summary>
    /// The evaluation context of expressions and scripts: the open project, or a plain Context
    /// for the console and the service.
    /// </summary>
    public partial interface IContext
    {
        /// <summary>Runs the named script function; false when there is no such function.</summary>
        bool Evaluate(string function, List<object> parameters, out object value);

        /// <summary>Raises a script event (the script's OnEvent).</summary>
        void SendEvent(ScriptEventArg arg);

        /// <summary>A project parameter by label, or null.</summary>
        string GetParameter(string label);

        void SetVariable(string name, object value);

        /// <summary>Reloads the data sources (and, with clear, drops their cached values).</summary>
        void UpdateDataContext(bool clear = false);

        void Refactor();

        void Refactor(string oldValue, string newValue);

        IList GetZones();

        /// <summary>The variables expressions can name in this context.</summary>
        List<Expression.Variable> GetVariables();
    }

    /// <summary>Opens a wizard (the designer's; a UI host sets it).</summary>
    public interface IWizard
    {
        object Show(object target, string name, object parameter);
    }

    /// <summary>The core's current context and hooks.</summary>
    public static partial class Core
    {
        public static IContext Context { get; set; }

        public static IWizard Wizard { get; set; }

        /// <summary>Raises the script event for the node through the current context (nothing without one).</summary>
        public static void SendEvent(object node, ScriptEvent scriptEvent)
        {
            Context?.SendEvent(new ScriptEventArg { eventType = scriptEvent, node = node });
        }
    }

    /// <summary>
    /// A context with no project: no script, no parameters, variables kept by name. The console,
    /// the service and stand-alone forms start from it.
    /// </summary>
    public partial class Context : IContext
    {
        private readonly Dictionary<string, object> values = new Dictionary<string, object>();
        private readonly Dictionary<string, string> parameters = new Dictionary<string, string>();

        /// <summary>Values set by name (SetVariable).</summary>
        public IReadOnlyDictionary<string, object> Values => values;

        /// <summary>Project parameters of this context, by label.</summary>
        public IDictionary<string, string> Parameters => parameters;

        public virtual bool Evaluate(string function, List<object> parameters, out object value)
        {
            value = null;
            return false;
        }

        public virtual void SendEvent(ScriptEventArg arg)
        {
            Evaluate("OnEvent", new List<object> { arg }, out _);
        }

        public virtual string GetParameter(string label)
        {
            return label != null && parameters.TryGetValue(label, out var value) ? value : null;
        }

        public virtual void SetVariable(string name, object value)
        {
            values[name] = value;
        }

        public virtual void UpdateDataContext(bool clear = false)
        {
        }

        public virtual void Refactor()
        {
        }

        public virtual void Refactor(string oldValue, string newValue)
        {
        }

        public virtual IList GetZones()
        {
            return new ArrayList();
        }

        /// <summary>The values set by name, as variables.</summary>
        public virtual List<Expression.Variable> GetVariables()
        {
            var variables = new List<Expression.Variable>();
            foreach (var name in values.Keys)
                variables.Add(new Expression.Variable(name));
            return variables;
        }
    }
}
