using System;
using System.Drawing;
using System.IO;
using System.Linq;
using IDRSNET;
using IPSxCore;
using System.Windows.Controls;
using WPFLocalizeExtension.Engine;

namespace DraneTia
{
    /// <summary>The Bates stamping operation ("HeaderAndFooters"): a stack of header and footer steps.</summary>
    public class HeaderAndFootersFactory : PluginFactory
    {
        internal static PluginFactory Instance { get; private set; }

        public HeaderAndFootersFactory()
        {
            Instance = this;
            Description = new PluginDescription("Bates", "HeaderAndFooters", Babl.GetString("HeaderAndFooters"), "", 1, 0);
        }

        public override Plugin CreateInstance(IService service)
        {
            return new HeaderAndFooters();
        }

        public override Settings CreateSettings()
        {
            return new BatesStampingStackSettings(this);
        }

        public override Control CreateUserInterface(Settings settings, object parameter = null)
        {
            return new Operation.BatesStampingStackControl { Settings = settings as BatesStampingStackSettings };
        }
    }

    /// <summary>
    /// Stamps the Bates stack on the stream's image: each enabled step whose condition holds draws
    /// its text, centred in the page's header or footer. A preview's image (the stream's engine
    /// image) is stamped in its place; otherwise the page's image file is (in an export, a copy of
    /// it handed on in its place: DrawContext).
    /// </summary>
    public class HeaderAndFooters : Plugin
    {
        /// <summary>The size of the stamped text, in points of the image's resolution.</summary>
        private const float TextSize = 10;

        public override PluginFactory Factory => HeaderAndFootersFactory.Instance;

        public override IPluginContext Begin(Settings settings) => new DrawContext(settings);

        public override void Run(IPluginContext context)
        {
            var stream = context.Stream;
            var variables = stream.Global.Variables;
            var stamps = ((BatesStampingStackSettings)context.Settings).EnabledSteps.Where(step => SetCounter.Holds(step.Condition, variables, true))
                .Select(step => (text: step.GetText(variables), step.IsFooter)).ToList();
            if (stamps.Count == 0)
                return;

            Action<Graphics> draw = graphics =>
            {
                using (var font = new Font(FontFamily.GenericSansSerif, TextSize, GraphicsUnit.Point))
                {
                    var margin = font.GetHeight(graphics) / 2;
                    var page = new RectangleF(0, margin, graphics.VisibleClipBounds.Width, graphics.VisibleClipBounds.Height - 2 * margin);
                    foreach (var (text, isFooter) in stamps)
                        using (var format = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = isFooter ? StringAlignment.Far : StringAlignment.Near })
                            graphics.DrawString(text, font, Brushes.Black, page, format);
                }
            };

            if (!stream.HasIdrsImage)
            {
                ((DrawContext)context).GetImage()?.Draw(draw);
                return;
            }
            string path = Path.Combine(FileIO.GetTempPath(), Guid.NewGuid().ToString());
            stream.IdrsImage.SaveExternal(path);
            new IPSxCore.Image(path).Draw(draw);
            stream.IdrsImage.Dispose();
            stream.IdrsImage = new CImageIO(Idrs.Instance).LoadImage(path);
            File.Delete(path);
        }

        public override void Free(IPluginContext context) => ((DrawContext)context)?.DeleteCopy();
    }
}
