using System.Windows.Controls;
using IPSxCore;
using WPFLocalizeExtension.Engine;

namespace DraneTia
{
    /// <summary>The operation that swaps the front and rear images of each page ("SwapFrontRear"); it has no settings of its own.</summary>
    public class SwapFrontRearFactory : PluginFactory
    {
        public SwapFrontRearFactory()
        {
            Description = new PluginDescription("Operation", "SwapFrontRear", Babl.GetString("SwapSides"), "", 1, 0);
        }

        public override Plugin CreateInstance(IService service)
        {
            return new SwapFrontRear(this);
        }

        public override Settings CreateSettings()
        {
            return new Settings(this);
        }

        public override Control CreateUserInterface(Settings settings, object parameter = null)
        {
            return null;
        }
    }

    /// <summary>
    /// Each image handed on changes side: a front becomes the page's last (rear) image, a rear its first
    /// (front) one. Once a page's sides have all gone through, they are swapped as the window's SwapChange
    /// swaps them.
    /// </summary>
    public class SwapFrontRear : PageOperation
    {
        public SwapFrontRear(PluginFactory factory) : base(factory)
        {
        }

        public override void Run(IPluginContext context)
        {
            var side = context.Stream.Global.Image?.Node;
            var page = side?.RealParent;
            if (page == null || page.Type != ItemType.Page)
                return;
            side.IsFront = !side.IsFront;
            page.Insert(side, side.IsFront ? 0 : page.Children.Count, false);
        }
    }
}
