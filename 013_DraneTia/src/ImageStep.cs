using System;
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.Linq;
using System.Windows.Controls;
using System.Xml;
using IDRSNET;
using IPSxCore;
using WPFLocalizeExtension.Engine;

namespace DraneTia
{
    /// <summary>
    /// A step of the image-processing stack that the designer and the window add by name (one factory a name, below),
    /// run on the stream's image as the stack runs its steps. Rotate, Negative, Greyscale and Binarize work on the
    /// page's pixels; the others hand the page to the OCR engine's operation of their name and write back what it gives.
    /// </summary>
    public abstract class ImageStepFactory : PluginFactory
    {
        private readonly Action<ImageStepSettings, IPSxCore.Image> run;

        protected ImageStepFactory(string name, Action<ImageStepSettings, IPSxCore.Image> run)
        {
            this.run = run;
            Description = new PluginDescription("ImageProcessing", name, Babl.GetString(name), "", 1, 0);
        }

        /// <summary>A step the OCR engine does.</summary>
        protected ImageStepFactory(string name, Action<CIDRS, CImage> engine) : this(name, (step, image) => Engine(image, engine))
        {
        }

        public override Plugin CreateInstance(IService service) => new ImageStep(this);

        public override Settings CreateSettings() => new ImageStepSettings(this);

        public override Control CreateUserInterface(Settings settings, object parameter = null) => null;

        internal void Run(ImageStepSettings settings, IPSxCore.Image image) => run(settings, image);

        /// <summary>Hands the image to the OCR engine's operation and writes the result over its file.</summary>
        protected static void Engine(IPSxCore.Image image, Action<CIDRS, CImage> operation)
        {
            var page = image.IdrsImage;
            operation(Idrs.Instance, page);
            Save(page, image);
        }

        /// <summary>
        /// Writes the engine's image over the image's file as deep as it is, in the file's own format and at the file's
        /// resolution (the bitmap file it comes through holds none under Mono), and lets it go.
        /// </summary>
        protected static void Save(CImage page, IPSxCore.Image image)
        {
            string file = System.IO.Path.GetTempFileName();
            try
            {
                using (page)
                    new CImageIO(Idrs.Instance).SaveImage(page, file, IDRSNET.ImageFormat.Bmp);
                using (var bitmap = new System.Drawing.Bitmap(file))
                {
                    if (image.Resolution > 0)
                        bitmap.SetResolution(image.Resolution, image.Resolution);
                    image.Write(bitmap, System.Drawing.Image.GetPixelFormatSize(bitmap.PixelFormat));
                }
            }
            finally
            {
                FileIO.TryDelete(file);
            }
        }
    }

    /// <summary>A step's options, by name: those its callers set, a rotation's "Angle" and a line removal's "Vertical" and "Horizontal".</summary>
    public class ImageStepSettings : Settings
    {
        private static readonly string[] Names = { "Angle", "Vertical", "Horizontal" };

        private readonly Dictionary<string, string> options = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        public ImageStepSettings(PluginFactory factory) : base(factory)
        {
        }

        public override bool SetOption(string name, string value)
        {
            if (!Names.Contains(name, StringComparer.OrdinalIgnoreCase))
                return base.SetOption(name, value);
            options[name] = value;
            OnPropertyChanged(name);
            return true;
        }

        public override string GetOption(string name) => options.TryGetValue(name, out var value) ? value : base.GetOption(name);

        /// <summary>The option is "True".</summary>
        internal bool IsSet(string name) => bool.TryParse(GetOption(name), out var set) && set;

        public override void Write(XmlWriter xml)
        {
            foreach (var option in options)
                xml.WriteAttributeString(option.Key, option.Value);
        }
    }

    /// <summary>The plug-in of a step: its factory's work on the stream's image (the stack's, which Settings.Apply hands on).</summary>
    public class ImageStep : PageOperation
    {
        public ImageStep(ImageStepFactory factory) : base(factory)
        {
        }

        public override void Run(IPluginContext context)
        {
            var image = context.Stream.Global.Image;
            if (image?.PathOnDisk != null)
                ((ImageStepFactory)Factory).Run((ImageStepSettings)context.Settings, image);
        }
    }

    public class ContrastBrightnessFactory : ImageStepFactory { public ContrastBrightnessFactory() : base("ContrastBrightness", CContrastBrightness.ContrastBrightness) { } }

    public class CropFactory : ImageStepFactory { public CropFactory() : base("Crop", CCrop.Crop) { } }

    public class NegativeFactory : ImageStepFactory
    {
        public NegativeFactory() : base("Negative", (step, image) => image.Recolor(new ColorMatrix(new[]
            { new float[] { -1, 0, 0, 0, 0 }, new float[] { 0, -1, 0, 0, 0 }, new float[] { 0, 0, -1, 0, 0 }, new float[] { 0, 0, 0, 1, 0 }, new float[] { 1, 1, 1, 0, 1 } })))
        {
        }
    }

    /// <summary>Black and white at the project's threshold (SystemVariables.BinarizationThreshold).</summary>
    public class BinarizeFactory : ImageStepFactory
    {
        public BinarizeFactory() : base("Binarize", (step, image) =>
        {
            CImage bitonal = null;
            using (var page = image.IdrsImage)
                IPSxCore.Binarize.DoBinarize(ref bitonal, page);
            Save(bitonal, image);
        })
        {
        }
    }

    public class GreyscaleFactory : ImageStepFactory
    {
        public GreyscaleFactory() : base("Greyscale", (step, image) => image.Recolor(new ColorMatrix(new[]
            { new[] { .299f, .299f, .299f, 0, 0 }, new[] { .587f, .587f, .587f, 0, 0 }, new[] { .114f, .114f, .114f, 0, 0 }, new float[] { 0, 0, 0, 1, 0 }, new float[] { 0, 0, 0, 0, 1 } }), 8))
        {
        }
    }

    public class ColorDropFactory : ImageStepFactory { public ColorDropFactory() : base("ColorDrop", CColorDrop.ColorDrop) { } }

    public class AutoRotateFactory : ImageStepFactory { public AutoRotateFactory() : base("AutoRotate", CAutoRotate.AutoRotate) { } }

    /// <summary>Turns the page by its "Angle" (degrees clockwise, a multiple of 90).</summary>
    public class RotateFactory : ImageStepFactory
    {
        public RotateFactory() : base("Rotate", (step, image) => image.Rotate(int.TryParse(step.GetOption("Angle"), out var angle) ? angle : 0))
        {
        }
    }

    public class DeskewFactory : ImageStepFactory { public DeskewFactory() : base("Deskew", CDeskew.Deskew) { } }

    public class DespeckleFactory : ImageStepFactory { public DespeckleFactory() : base("Despeckle", CDespeckle.Despeckle) { } }

    public class LineRemovalFactory : ImageStepFactory
    {
        public LineRemovalFactory() : base("LineRemoval", (step, image) => Engine(image, (idrs, page) => CLineRemoval.LineRemoval(idrs, page, step.IsSet("Vertical"), step.IsSet("Horizontal"))))
        {
        }
    }

    public class BlackBorderRemovalFactory : ImageStepFactory { public BlackBorderRemovalFactory() : base("BlackBorderRemoval", CBlackBorderRemoval.BlackBorderRemoval) { } }

    public class PunchHoleRemovalFactory : ImageStepFactory { public PunchHoleRemovalFactory() : base("PunchHoleRemoval", CPunchHoleRemoval.PunchHoleRemoval) { } }

    public class DitherRemovalFactory : ImageStepFactory { public DitherRemovalFactory() : base("DitherRemoval", CDitherRemoval.DitherRemoval) { } }

    public class DownscaleFactory : ImageStepFactory { public DownscaleFactory() : base("Downscale", CDownscale.Downscale) { } }

    public class PerspectiveFactory : ImageStepFactory { public PerspectiveFactory() : base("Perspective", CPerspective.Perspective) { } }
}
