using System;
using System.IO;
using IDRSNET;

namespace IPSxCore
{
    public partial class Image
    {
        /// <summary>A new image of that kind and side, on a node of its own, without a file yet (Adopt gives it one).</summary>
        public Image(ImageType imageType, ImageSide side) : this()
        {
            new Node(ItemType.Image, null) { Item = this, IsFront = side != ImageSide.Rear, ImageType = imageType };
        }

        /// <summary>Takes the engine's image as this image's file (written to the temporary folder when temporary).</summary>
        public void Adopt(CImage image, bool temporary)
        {
            var folder = temporary ? Path.GetTempPath() : Path.GetDirectoryName(PathOnDisk ?? Path.GetTempPath());
            var file = Path.Combine(folder, "IPSxImage-" + Guid.NewGuid().ToString("N") + ".tif");
            image.SaveExternal(file);
            PathOnDisk = file;
        }
    }
}
