using System;
using System.Collections.Generic;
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
    /// the operation draws on a copy of it (of the same file name), handed on in its place as the stream's image (with
    /// its node, side and name) and as its output type's image file: the outputs write it, the destinations take it.
    /// The copies are deleted when the operation is freed, as destinations send what they took at the end.
    /// </summary>
    internal class DrawContext : IPluginContext
    {
        private readonly List<string> copies = new List<string>();

        public DrawContext(Settings settings) : base(settings)
        {
        }

        /// <summary>The image to draw on: the stream's image, or in an export, while that is the stored page (in the tree), a copy of it.</summary>
        public IPSxCore.Image GetImage()
        {
            var image = Stream.Global.Image;
            if (!Stream.Global.IsExporting || image?.Node == null || image.Node.Item != image || image.PathOnDisk == null)
                return image;
            string copy = Path.Combine(FileIO.GetTempPath(), Guid.NewGuid().ToString("N"), Path.GetFileName(image.PathOnDisk));
            Directory.CreateDirectory(Path.GetDirectoryName(copy));
            File.Copy(image.PathOnDisk, copy);
            copies.Add(copy);
            Stream.Global.AddOutputCopy(image.PathOnDisk, copy);
            return Stream.Global.Image = image.StandIn(copy);
        }

        /// <summary>Deletes the copies made.</summary>
        public void DeleteCopy()
        {
            foreach (var copy in copies)
                FileIO.TryDeleteDirectory(Path.GetDirectoryName(copy));
            copies.Clear();
        }
    }
}
