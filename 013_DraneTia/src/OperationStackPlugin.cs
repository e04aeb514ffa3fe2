using System;
using System.IO;
using System.Linq;
using IPSxCore;

namespace DraneTia.ImageProcessing
{
    /// <summary>
    /// The plug-in of the image-processing stack ("ImageProcessing"): each enabled step runs in turn on the stream's
    /// image. The image and barcode stamps are drawn at their X, Y (in pixels), the text stamp with the flow's variables;
    /// any other step runs its own plug-in
    /// on the image as Settings.Apply does. With StoreImage the page's image itself is changed (in an export, a copy of
    /// it handed on in its place: DrawContext); without (a preview)
    /// the steps run on a copy of it, or of the preview's engine image (StreamContext.IdrsImage) when there is one.
    /// A preview's engine image is then the result.
    /// </summary>
    public class OperationStackPlugin : PageOperation
    {
        public OperationStackPlugin(PluginFactory factory) : base(factory)
        {
        }

        public override IPluginContext Begin(Settings settings) => new DrawContext(settings);

        public override void Run(IPluginContext context)
        {
            var stream = context.Stream;
            var stack = (OperationStackSettings)context.Settings;
            var page = stream.Global.Image;
            if (page?.PathOnDisk == null)
                return;

            string copy = null;
            var image = stack.StoreImage ? ((DrawContext)context).GetImage() : page;
            if (!stack.StoreImage)
            {
                copy = Path.Combine(FileIO.GetTempPath(), Guid.NewGuid().ToString("N") + (stream.HasIdrsImage ? ".tif" : page.Extension));
                if (stream.HasIdrsImage)
                    stream.IdrsImage.SaveExternal(copy);
                else
                    File.Copy(page.PathOnDisk, copy);
                image = new IPSxCore.Image(copy);
            }
            try
            {
                foreach (var element in stack.Stack.Elements.Where(e => !e.Settings.IsDisabled))
                {
                    if (element.Settings is StampSettings text)
                        image.Draw(graphics => text.Draw(graphics, stream.Global.Variables));
                    else if (element.Settings is StampImageSettings stamp)
                    {
                        if (stamp is StampBarcodeSettings barcode)
                            barcode.Context = stream.Global;
                        var picture = stamp is StampBarcodeSettings code ? code.Bitmap : stamp.GetImage();
                        if (picture != null)
                            image.Draw(graphics => graphics.DrawImage(picture, new System.Drawing.Rectangle(stamp.X, stamp.Y, picture.Width, picture.Height)));
                    }
                    else
                    {
                        string path = image.PathOnDisk;
                        element.Settings.Apply(image, ref path);
                    }
                }
                if (stream.HasIdrsImage)
                {
                    stream.IdrsImage.Dispose();
                    stream.IdrsImage = image.IdrsImage;
                }
            }
            finally
            {
                if (copy != null)
                    FileIO.TryDelete(copy);
            }
        }

        public override void Free(IPluginContext context) => ((DrawContext)context)?.DeleteCopy();
    }
}
