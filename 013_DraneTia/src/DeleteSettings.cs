using System.Windows.Controls;
using System.Xml;
using IPSxCore;
using WPFLocalizeExtension.Engine;

namespace DraneTia
{
    /// <summary>The operation that takes the pages or images its expression selects out of the batch ("Delete").</summary>
    public class DeleteFactory : PluginFactory
    {
        public DeleteFactory()
        {
            Description = new PluginDescription("Operation", "Delete", Babl.GetString("Delete"), "", 1, 0);
        }

        public override Plugin CreateInstance(IService service)
        {
            return new Delete(this);
        }

        public override Settings CreateSettings()
        {
            return new DeleteSettings(this);
        }

        public override Control CreateUserInterface(Settings settings, object parameter = null)
        {
            return null;
        }
    }

    /// <summary>
    /// What is deleted: the page ("page" true) or the image, when the expression ("expression", or
    /// "condition" as the blank-page wizard writes it; empty: always) holds on the run's variables.
    /// </summary>
    public class DeleteSettings : Settings
    {
        public DeleteSettings(PluginFactory factory) : base(factory)
        {
        }

        /// <summary>Set by the window before the first batch of an export or a discard; nothing in the sources reads it.</summary>
        public static bool First { get; set; }

        public bool Page { get; set; }

        public IPSxCore.Expression.BooleanExpression Expression { get; set; } = new IPSxCore.Expression.BooleanExpression("");

        public override bool SetOption(string name, string value)
        {
            switch (name.ToLowerInvariant())
            {
                case "page":
                    Page = bool.TryParse(value, out var page) && page;
                    return true;
                case "expression":
                case "condition":
                    Expression = new IPSxCore.Expression.BooleanExpression(value);
                    return true;
            }
            return base.SetOption(name, value);
        }

        public override void Copy(Settings other)
        {
            base.Copy(other);
            if (other is DeleteSettings delete)
            {
                Page = delete.Page;
                Expression = new IPSxCore.Expression.BooleanExpression(delete.Expression.Expression);
            }
        }

        public override void Write(XmlWriter xml)
        {
            xml.WriteAttributeString("page", Page.ToString());
            if (!string.IsNullOrEmpty(Expression.Expression))
                xml.WriteAttributeString("expression", Expression.Expression);
        }
    }

    /// <summary>On each image the flow hands on (a duplex page: on its rear), the page or the image is taken out of the tree when the expression holds.</summary>
    public class Delete : PageOperation
    {
        public Delete(PluginFactory factory) : base(factory)
        {
        }

        public override void Run(IPluginContext context)
        {
            var settings = (DeleteSettings)context.Settings;
            // A duplex page is whole once its rear is handed on: its expression is taken then, not on its front.
            if (settings.Page && context.Stream.Global.Duplex && !context.Stream.Global.Rear)
                return;
            var image = context.Stream.Global.Image?.Node;
            var node = settings.Page ? image?.GetParent(ItemType.Page) ?? context.Stream.Node : image;
            if (node == null)
                return;
            if (string.IsNullOrWhiteSpace(settings.Expression.Expression) || (bool)settings.Expression.Evaluate(context.Stream.Global.Variables))
                node.Delete(true);
        }
    }
}
