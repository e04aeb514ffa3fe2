using IPSxCore;
using System.Windows.Controls;
using System.Xml;
using WPFLocalizeExtension.Engine;

namespace DraneTia
{
    /// <summary>An operation that counts (Bates numbers...) into a variable ("SetCounter").</summary>
    public class SetCounterFactory : PluginFactory
    {
        public SetCounterFactory()
        {
            Description = new PluginDescription("Operation", "SetCounter", Babl.GetString("SetCounter"), "", 1, 0);
        }

        public override Plugin CreateInstance(IService service)
        {
            return null;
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
        }
    }
}
