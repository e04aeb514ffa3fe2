using System;
using System.Windows.Markup;
using WPFLocalizeExtension.Engine;

namespace RenvaVel
{
    /// <summary>The text of a resource key (Path) in the user's language.</summary>
    [MarkupExtensionReturnType(typeof(string))]
    public class LocExtension : MarkupExtension
    {
        public string Path { get; set; }

        public override object ProvideValue(IServiceProvider serviceProvider) => Babl.GetString(Path);
    }
}
