using System.Linq;

namespace IPSxCore
{
    /// <summary>The side of a page an image is of; Unset and Text take either.</summary>
    public enum ImageSide
    {
        Unset,
        Front,
        Rear,
        Text,
    }

    /// <summary>What Node.Find looks for among the images below a node: the side and, when given, the kind of image.</summary>
    public class ImageSearch
    {
        public ImageSearch(ImageSide side)
        {
            Side = side;
        }

        public ImageSearch(ImageType imageType, ImageSide side) : this(side)
        {
            ImageType = imageType;
        }

        public ImageType? ImageType { get; }

        public ImageSide Side { get; }

        public bool Matches(Node node) => node.Type == ItemType.Image && !node.IsDeleted
            && (Side == ImageSide.Front ? node.IsFront : Side != ImageSide.Rear || !node.IsFront)
            && (ImageType == null || (node.Item as Image)?.ImageType == ImageType);
    }

    public partial class Node
    {
        /// <summary>The first image below (or at) the node that the search matches, or null.</summary>
        public Node Find(ImageSearch search)
        {
            return search.Matches(this) ? this : EnumerateChildren.FirstOrDefault(search.Matches);
        }
    }
}
