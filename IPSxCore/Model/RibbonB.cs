using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using IDRSNET;

namespace IPSxCore
{
    /// <summary>A batch: the folder at the top of a capture, made with its own node.</summary>
    public class Batch : Folder
    {
        public Batch(string name) : this(name, false)
        {
        }

        /// <summary>A stealth batch is scanned out of sight (Node.StealthMaster).</summary>
        public Batch(string name, bool stealth) : base(ItemType.Batch, name)
        {
            new Node(this) { Stealth = stealth };
        }

        internal override Item CreateSibling() => new Batch(Name) { IndexingType = IndexingType };
    }

    /// <summary>The root of a document tree (the item of its root node), made with its node.</summary>
    public class RootFolder : Folder
    {
        public RootFolder(string name) : this(name, false)
        {
        }

        public RootFolder(string name, bool stealth) : base(ItemType.Root, name)
        {
            new Node(this) { Stealth = stealth };
        }
    }

    public partial class Node
    {
        /// <summary>Adds the item's node (a new one when it has none) as the last child; singleMode false raises no Inserted.</summary>
        public Node Add(Item newItem, bool singleMode = true) => Add(newItem.Node ?? new Node(newItem), singleMode);

        public Node Add(Node node, bool singleMode) => Insert(node, children.Count, singleMode);

        /// <summary>Moves the children of other under this node, after its own; other stays where it is.</summary>
        public void AdoptChildren(Node other)
        {
            foreach (var child in other.children.ToList())
                Insert(child, children.Count, false);
        }
    }

    public partial class Node
    {
        /// <summary>Whether at least count of the nodes satisfy the test.</summary>
        public static bool Any(IEnumerable<Node> nodes, System.Func<Node, bool> test, int count) => nodes.Count(test) >= count;
    }

    public partial class Image
    {
        /// <summary>An image of the file, of that kind and side, on a node of its own.</summary>
        public Image(string pathOnDisk, ImageType imageType, ImageSide side) : this(imageType, side)
        {
            PathOnDisk = pathOnDisk;
        }
    }

    public abstract partial class Item
    {
        /// <summary>The input file the item was made from, and its page there.</summary>
        public string InputPath { get; private set; }

        public int InputPage { get; private set; }

        public void SetInput(string path, int page)
        {
            InputPath = path;
            InputPage = page;
        }
    }

    public abstract partial class HierarchicalData
    {
        private bool isExpanded;

        /// <summary>The item is open in the project tree.</summary>
        public bool IsExpanded
        {
            get => isExpanded;
            set
            {
                isExpanded = value;
                OnPropertyChanged("IsExpanded");
            }
        }
    }

    public partial class Settings
    {
        public bool Validate(bool interactive) => Validate(interactive, out _);
    }

    public static class CImageExtensions
    {
        /// <summary>Writes the engine's image to path as a TIFF file.</summary>
        public static void SaveExternal(this CImage image, string path) => new CImageIO(Idrs.Instance).SaveImage(image, path, ImageFormat.Tiff);
    }

    /// <summary>The work of a multi-threaded scan, handed on in the order it was added, by up to threads tasks, until CompleteAdding.</summary>
    public class OrderedTasks<T>
    {
        private readonly BlockingCollection<T> items = new BlockingCollection<T>(new ConcurrentQueue<T>());

        public OrderedTasks(int threads, CancellationToken token)
        {
            Threads = threads;
            Token = token;
        }

        public int Threads { get; }

        public CancellationToken Token { get; }

        public void CompleteAdding() => items.CompleteAdding();
    }

    public partial class GlobalContext
    {
        /// <summary>The scanned images of the scan running, in the order they were scanned.</summary>
        public OrderedTasks<Image> OrderedScanTasks { get; set; }
    }
}
