using IPSxCore;
using System;
using System.Globalization;
using System.Linq;
using System.Windows.Controls;
using System.Xml;
using WPFLocalizeExtension.Engine;

namespace DraneTia
{
    /// <summary>An operation that counts (Bates numbers...) into a variable ("SetCounter").</summary>
    public class SetCounterFactory : PluginFactory
    {
        internal static PluginFactory Instance { get; private set; }

        public SetCounterFactory()
        {
            Instance = this;
            Description = new PluginDescription("Operation", "SetCounter", Babl.GetString("SetCounter"), "", 1, 0);
        }

        public override Plugin CreateInstance(IService service)
        {
            return new SetCounter();
        }

        public override Settings CreateSettings()
        {
            return new SetCounterSettings(this);
        }

        public override Control CreateUserInterface(Settings settings, object parameter = null)
        {
            return null;
        }
    }

    /// <summary>The counter: its value, the date it was last stamped (MM/dd/yyyy), when it resets, the variable it sets.</summary>
    public class SetCounterSettings : Settings
    {
        public SetCounterSettings(PluginFactory factory) : base(factory)
        {
            Condition = new IPSxCore.Expression.BooleanExpression("");
        }

        /// <summary>The value the counter starts again from.</summary>
        public int ResetValue { get; set; }

        /// <summary>When the counter starts again, for the reset by expression (Reset 4).</summary>
        public IPSxCore.Expression.BooleanExpression Expression { get; set; } = new IPSxCore.Expression.BooleanExpression("");

        public int Value { get; set; }

        public string Stamp { get; set; }

        /// <summary>When the value starts again (the project reads the stored value by date for 1 and 3).</summary>
        public int Reset { get; set; }

        public string VariableName { get; set; }

        public override bool SetOption(string name, string value)
        {
            switch (name.ToLowerInvariant())
            {
                case "value":
                    Value = int.TryParse(value, out var number) ? number : 0;
                    return true;
                case "stamp":
                    Stamp = value;
                    return true;
                case "reset":
                    Reset = int.TryParse(value, out var reset) ? reset : 0;
                    return true;
                case "variable":
                    VariableName = value;
                    return true;
                case "resetvalue":
                    ResetValue = int.TryParse(value, out var resetValue) ? resetValue : 0;
                    return true;
                case "resetexpression":
                    Expression.Expression = value;
                    return true;
                case "condition":
                    Condition.Expression = value;
                    return true;
            }
            return base.SetOption(name, value);
        }

        public override void Copy(Settings other)
        {
            base.Copy(other);
            if (other is SetCounterSettings counter)
            {
                Value = counter.Value;
                Stamp = counter.Stamp;
                Reset = counter.Reset;
                VariableName = counter.VariableName;
                ResetValue = counter.ResetValue;
                Expression.Expression = counter.Expression.Expression;
                Condition.Expression = counter.Condition?.Expression;
            }
        }

        public override void Write(XmlWriter xml)
        {
            xml.WriteAttributeString("value", Value.ToString());
            if (Stamp != null)
                xml.WriteAttributeString("stamp", Stamp);
            xml.WriteAttributeString("reset", Reset.ToString());
            if (VariableName != null)
                xml.WriteAttributeString("variable", VariableName);
            xml.WriteAttributeString("resetValue", ResetValue.ToString());
            xml.WriteAttributeString("resetExpression", Expression.Expression);
            xml.WriteAttributeString("condition", Condition?.Expression ?? "");
        }
    }

    /// <summary>
    /// The counter run on each image of the stream: where its condition holds (an empty one always
    /// holds) it starts again from ResetValue when its Reset says so, then counts one up; its
    /// value is the stream's variable VariableName.
    /// </summary>
    public class SetCounter : Plugin
    {
        private const string StampFormat = "MM/dd/yyyy";

        public override PluginFactory Factory => SetCounterFactory.Instance;

        public override IPluginContext Begin(Settings settings) => new Context(settings);

        public override void Run(IPluginContext context)
        {
            var counter = (SetCounterSettings)context.Settings;
            var variables = context.Stream.Global.Variables;
            if (Holds(counter.Condition, variables, true))
            {
                if (IsReset(counter, context.Stream, (Context)context))
                    counter.Value = counter.ResetValue;
                counter.Value++;
            }
            variables[counter.VariableName] = counter.Value;
        }

        /// <summary>Whether the condition holds on the variables (an empty one: whenever empty is true).</summary>
        public static bool Holds(IPSxCore.Expression.BooleanExpression condition, VariableCollection variables, bool empty) =>
            string.IsNullOrWhiteSpace(condition?.Expression) ? empty : Convert.ToBoolean(condition.Evaluate(variables, true));

        /// <summary>
        /// Whether the counter starts again on the stream's page: never (0), on a new day (1) or year
        /// (3) since the date in Stamp (which then takes today), on the first page of a batch (2), at the
        /// first image of a document it counts on (5), when its Expression holds (4).
        /// </summary>
        private static bool IsReset(SetCounterSettings counter, StreamContext stream, Context run)
        {
            var page = stream.Node;
            switch (counter.Reset)
            {
                case 1:
                case 3:
                    var today = DateTime.Today;
                    bool dated = DateTime.TryParseExact(counter.Stamp, StampFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out var stamp);
                    counter.Stamp = today.ToString(StampFormat, CultureInfo.InvariantCulture);
                    return dated && (counter.Reset == 1 ? stamp.Date != today : stamp.Year != today.Year);
                case 2:
                    return page != null && page.GetParent(ItemType.Batch)?.Pages.FirstOrDefault() == page;
                case 4:
                    return Holds(counter.Expression, stream.Global.Variables, false);
                case 5:
                    if (page?.RealParent?.Type != ItemType.Document || page.RealParent == run.Document)
                        return false;
                    run.Document = page.RealParent;
                    return true;
            }
            return false;
        }

        private class Context : IPluginContext
        {
            public Context(Settings settings) : base(settings)
            {
            }

            /// <summary>The document the counter last counted in (Reset 5).</summary>
            public Node Document { get; set; }
        }
    }
}
