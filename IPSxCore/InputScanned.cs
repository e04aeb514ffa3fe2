using System.Windows.Controls;

namespace IPSxCore
{
    /// <summary>
    /// The input of the window's post-scanning flow: the images the scanning flow handed to
    /// GlobalContext.Instance.OrderedScanTasks, taken in the order they were scanned until the scan
    /// completes adding. Each is set on the flow's output (a rear onto the page before) and counted;
    /// each page is recorded in the summary (what the auto-learning wizard reads).
    /// </summary>
    public class InputScannedFactory : PluginFactory
    {
        public InputScannedFactory()
        {
            Description = new PluginDescription("Input", "InputScanned", "InputScanned", 1, 0);
        }

        public override Plugin CreateInstance(IService service) => new InputScanned(this);

        public override Settings CreateSettings() => new Settings(this);

        public override Control CreateUserInterface(Settings settings, object parameter = null) => null;
    }

    internal class InputScanned : Plugin
    {
        private readonly PluginFactory factory;

        public InputScanned(PluginFactory factory)
        {
            this.factory = factory;
        }

        public override PluginFactory Factory => factory;

        public override IPluginContext Begin(Settings settings) => new Context(settings);

        public override void Run(IPluginContext context)
        {
            if (!GlobalContext.Instance.OrderedScanTasks.TryTake(out var scanned))
            {
                context.Stream.Status = StreamContext.StatusStop;
                return;
            }
            var rear = !scanned.Node.IsFront;
            context.Stream.SetImage(new Image(scanned.PathOnDisk), rear, null);
            var summary = context.Stream.Global.Summary;
            if (!rear)
            {
                summary.AddProcessedPage();
                summary.Pages.Add(new Summary.PageSummary { Node = context.Stream.Node });
            }
            summary.AddProcessedImage(1);
        }

        private class Context : IPluginContext
        {
            public Context(Settings settings) : base(settings)
            {
            }
        }
    }
}
