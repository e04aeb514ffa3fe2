using System.Windows.Controls;
using System.Windows.Media;

namespace RenvaVel
{
    /// <summary>
    /// The page view: ImageGrid (the page and the zones drawn on it) zoomed by ImageScale, in a
    /// scroll viewer. The last viewer created is Instance (the application has one).
    /// </summary>
    public class ImageViewer : CustomControl
    {
        public ImageViewer()
        {
            ImageGrid = new Grid();
            ImageGrid.LayoutTransform = ImageScale;
            Content = new ScrollViewer { HorizontalScrollBarVisibility = ScrollBarVisibility.Auto, VerticalScrollBarVisibility = ScrollBarVisibility.Auto, Content = ImageGrid };
            Instance = this;
        }

        public static ImageViewer Instance { get; private set; }

        /// <summary>The unit positions are shown in.</summary>
        public IPSxCore.Unit Unit { get; set; } = IPSxCore.Unit.Px;

        /// <summary>The zoom of the page (and of everything in ImageGrid).</summary>
        public ScaleTransform ImageScale { get; } = new ScaleTransform(1, 1);

        public double Scaling
        {
            get { return ImageScale.ScaleX; }
            set { ImageScale.ScaleX = ImageScale.ScaleY = value; }
        }

        /// <summary>The grid holding the page image and what is drawn on it.</summary>
        public Grid ImageGrid { get; }

        /// <summary>True while a page is being loaded.</summary>
        public bool IsLoading { get; set; }
    }
}
