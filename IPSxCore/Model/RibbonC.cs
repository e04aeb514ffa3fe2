using System.Collections.Generic;
using System.Linq;

namespace IPSxCore
{
    // What the capture window asks of the tree in the shapes it calls.
    public partial class Node
    {
        /// <summary>Whether node may be a child of this one (by its kind).</summary>
        public bool CanContains(Node node) => CanContains(node.Type);

        /// <summary>Deep copies of the nodes, in their order.</summary>
        public static Node[] Clone(IEnumerable<Node> nodes) => nodes.Select(n => Clone(n)).ToArray();

        /// <summary>Which image kind the viewer shows, the nodes told of it (none: only the kind is set).</summary>
        public static void SetDisplayType(IEnumerable<Node> nodes, ImageType imageType)
        {
            SetDisplayType((Node)null, imageType);
            foreach (var node in nodes ?? Enumerable.Empty<Node>())
                node.OnPropertyChanged("ImageType");
        }

        /// <summary>The parent's views told its children changed (a node added while a scan holds the tree's notices back).</summary>
        public void NotifyParentCollectionChanged() => RealParent?.OnPropertyChanged(nameof(Children));
    }

    public partial class Settings
    {
        /// <summary>
        /// The plug-in of these settings run on one image, as a flow runs its step on the stream's
        /// image (a plug-in that is not loaded changes nothing); path: the image's file after it.
        /// </summary>
        public virtual void Apply(Image image, ref string path)
        {
            var plugin = PluginManager.GetPlugin(Factory);
            var context = plugin?.Begin(this);
            if (context != null)
            {
                context.Stream = new StreamContext(new GlobalContext()) { Node = image.Node };
                context.Stream.Global.Image = image;
                plugin.Run(context);
                plugin.End(context);
                plugin.Free(context);
            }
            path = image.PathOnDisk;
        }
    }
}
