using System;
using System.IO;
using IPSxCore;

namespace DraneTia
{
    /// <summary>
    /// The plug-in of a page operation (Delete, SwapFrontRear, ReorderPage, SetVariable): made by its
    /// factory, run by the flow on each image it hands on, on a context holding its settings and the stream.
    /// </summary>
    public abstract class PageOperation : Plugin
    {
        private readonly PluginFactory factory;

        protected PageOperation(PluginFactory factory)
        {
            this.factory = factory;
        }

        public override PluginFactory Factory => factory;

        public override IPluginContext Begin(Settings settings)
        {
            return new Context(settings);
        }

        protected class Context : IPluginContext
        {
            public Context(Settings settings) : base(settings)
            {
            }
        }
    }

    /// <summary>
    /// The context of an operation that draws on the stream's image. In an export the stored page stays as it is:
    /// the operation draws on a copy of it, handed on in its place as the stream's image (the one the outputs write);
    /// the copy is deleted at the operation's next copy, at its end, or when it is freed.
    /// </summary>
    internal class DrawContext : IPluginContext
    {
        private string copy;

        public DrawContext(Settings settings) : base(settings)
        {
        }

        /// <summary>The image to draw on: the stream's image, or in an export, while that is the stored page (in the tree), a copy of it.</summary>
        public IPSxCore.Image GetImage()
        {
            var image = Stream.Global.Image;
            if (!Stream.Global.IsExporting || image?.Node == null || image.PathOnDisk == null)
                return image;
            DeleteCopy();
            copy = Path.Combine(FileIO.GetTempPath(), Guid.NewGuid().ToString("N") + image.Extension);
            File.Copy(image.PathOnDisk, copy);
            return Stream.Global.Image = new IPSxCore.Image(copy) { Name = image.Name };
        }

        /// <summary>Deletes the copy made last.</summary>
        public void DeleteCopy()
        {
            if (copy != null)
                FileIO.TryDelete(copy);
            copy = null;
        }
    }
}
