using System.Windows.Media;
using IPSxCore;
using RenvaVel;

namespace IPSxDesigner
{
    /// <summary>A page's thumbnail as a list shows it, turned as the page is.</summary>
    public class ListIcon : CustomControl
    {
        private readonly System.Windows.Controls.Image image = new System.Windows.Controls.Image();

        public ListIcon()
        {
            Content = image;
        }

        public Node Node { get; private set; }

        public void Set(Node node, ImageSource thumbnail)
        {
            Node = node;
            image.Source = thumbnail;
            image.LayoutTransform = new RotateTransform(node?.OrientationInDegrees ?? 0);
            OnPropertyChanged("Node");
        }
    }
}
