using System;
using System.Windows.Markup;

namespace IPSxDesigner
{
    /// <summary>The text of a resource key in the user's language ({designer:Babl Key}).</summary>
    [MarkupExtensionReturnType(typeof(string))]
    public class BablExtension : MarkupExtension
    {
        public BablExtension(string key)
        {
            Key = key;
        }

        [ConstructorArgument("key")]
        public string Key { get; set; }

        public override object ProvideValue(IServiceProvider serviceProvider) => WPFLocalizeExtension.Engine.Babl.GetString(Key);
    }
}
