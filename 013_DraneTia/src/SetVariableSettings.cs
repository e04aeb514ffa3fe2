using System.Collections.Generic;
using System.Windows.Controls;
using System.Xml;
using IPSxCore;
using IPSxCore.Expression;
using WPFLocalizeExtension.Engine;

namespace DraneTia
{
    /// <summary>The operation that sets a variable of the run from an expression ("SetVariable").</summary>
    public class SetVariableFactory : PluginFactory
    {
        public SetVariableFactory()
        {
            Description = new PluginDescription("Operation", "SetVariable", Babl.GetString("SetVariable"), "", 1, 0);
        }

        public override Plugin CreateInstance(IService service)
        {
            return new SetVariable(this);
        }

        public override Settings CreateSettings()
        {
            return new SetVariableSettings(this);
        }

        public override Control CreateUserInterface(Settings settings, object parameter = null)
        {
            return null;
        }
    }

    /// <summary>The variable ("variable") and the expression its value is taken from ("expression"); the variable is offered to the project's expressions.</summary>
    public class SetVariableSettings : Settings
    {
        public SetVariableSettings(PluginFactory factory) : base(factory)
        {
        }

        public string VariableName { get; set; }

        public StringExpression Expression { get; set; } = new StringExpression("");

        public override IEnumerable<Variable> Variables =>
            string.IsNullOrEmpty(VariableName) ? null : new[] { new StringVariable(VariableName) };

        public override bool SetOption(string name, string value)
        {
            switch (name.ToLowerInvariant())
            {
                case "variable":
                    VariableName = value;
                    return true;
                case "expression":
                    Expression = new StringExpression(value);
                    return true;
            }
            return base.SetOption(name, value);
        }

        public override void Copy(Settings other)
        {
            base.Copy(other);
            if (other is SetVariableSettings setVariable)
            {
                VariableName = setVariable.VariableName;
                Expression = new StringExpression(setVariable.Expression.Expression);
            }
        }

        public override void Write(XmlWriter xml)
        {
            if (VariableName != null)
                xml.WriteAttributeString("variable", VariableName);
            xml.WriteAttributeString("expression", Expression.Expression);
        }
    }

    /// <summary>
    /// On each image the flow hands on, the variable takes the expression's value on the run's variables, as text (the
    /// expressions of later steps read it as a number or a boolean where they need one).
    /// </summary>
    public class SetVariable : PageOperation
    {
        public SetVariable(PluginFactory factory) : base(factory)
        {
        }

        public override void Run(IPluginContext context)
        {
            var settings = (SetVariableSettings)context.Settings;
            if (!string.IsNullOrEmpty(settings.VariableName))
                context.Stream.Global.Variables[settings.VariableName] = settings.Expression.Evaluate(context.Stream.Global.Variables);
        }
    }
}
