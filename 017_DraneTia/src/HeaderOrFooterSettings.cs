using IPSxCore;
using IPSxCore.Expression;
using System.Windows.Controls;
using System.Xml;
using WPFLocalizeExtension.Engine;

namespace DraneTia
{
    /// <summary>A step of the Bates stack ("HeaderOrFooter"): settings only, the stack's plug-in stamps it.</summary>
    public class HeaderOrFooterFactory : PluginFactory
    {
        public HeaderOrFooterFactory()
        {
            Description = new PluginDescription("Bates", "HeaderOrFooter", Babl.GetString("HeaderOrFooter"), "", 1, 0);
        }

        public override Plugin CreateInstance(IService service)
        {
            return null;
        }

        public override Settings CreateSettings()
        {
            return new HeaderOrFooterSettings(this);
        }

        public override Control CreateUserInterface(Settings settings, object parameter = null)
        {
            return null;
        }
    }

    /// <summary>
    /// The text (Expression) a Bates step stamps where its Condition holds (an empty one always
    /// holds), in the page's header or, with IsFooter, its footer.
    /// </summary>
    public class HeaderOrFooterSettings : Settings
    {
        private bool isFooter;

        public HeaderOrFooterSettings(PluginFactory factory) : base(factory)
        {
            Condition = new BooleanExpression("");
            // A change of the text or the condition is a change of the step (the stack sends "bates").
            Expression.PropertyChanged += (sender, e) => OnPropertyChanged("Expression");
            Condition.PropertyChanged += (sender, e) => OnPropertyChanged("Condition");
        }

        public StringExpression Expression { get; } = new StringExpression("");

        public bool IsFooter
        {
            get => isFooter;
            set
            {
                isFooter = value;
                OnPropertyChanged("IsFooter");
            }
        }

        /// <summary>The text stamped with the values of variables (a variable missing is empty).</summary>
        public string GetText(VariableCollection variables) => Expression.Evaluate(variables, true) as string;

        public override bool SetOption(string name, string value)
        {
            switch (name.ToLowerInvariant())
            {
                case "expression":
                    Expression.Expression = value;
                    return true;
                case "condition":
                    Condition.Expression = value;
                    return true;
                case "footer":
                    IsFooter = bool.TryParse(value, out var footer) && footer;
                    return true;
            }
            return base.SetOption(name, value);
        }

        public override void Write(XmlWriter xml)
        {
            xml.WriteAttributeString("expression", Expression.Expression);
            xml.WriteAttributeString("condition", Condition.Expression);
            xml.WriteAttributeString("footer", IsFooter.ToString());
        }
    }
}
