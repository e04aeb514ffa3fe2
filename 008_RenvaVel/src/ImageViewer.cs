using System.Windows.Controls;
using System.Windows.Media;

namespace RenvaVel
{
    /// <summary>
    /// The page view: ImageGrid (the page and the zones drawn on it) zoomed by ImageScale, in a
    /// scroll viewer. The last viewer created is Instance (the application has one).
    /// </summary>
    public delegate void ImageChangedEventHandler(object sender);

    /// <summary>The viewer's mouse tools.</summary>
    [System.Flags]
    public enum Tool
    {
        None = 0,
        Zoom = 1,
        Pan = 2,
        SelectZone = 4,
        Edit = 8,
        InsertZone = 16,
        AnalysisZoneMove = 32,
        Design = SelectZone | Edit | InsertZone,
    }

    public partial class ImageViewer : CustomControl
    {
        public ImageViewer()
        {
            ImageGrid = new Grid();
            ImageGrid.Children.Add(page);
            ImageGrid.Children.Add(zoneEditor);
            ImageGrid.LayoutTransform = ImageScale;
            Content = scroller = new ScrollViewer { HorizontalScrollBarVisibility = ScrollBarVisibility.Auto, VerticalScrollBarVisibility = ScrollBarVisibility.Auto, Content = ImageGrid };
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

        private readonly System.Windows.Controls.Image page = new System.Windows.Controls.Image { Stretch = Stretch.None };
        private readonly ZonesEditorControl zoneEditor = new ZonesEditorControl();

        /// <summary>A page was shown (or the view emptied).</summary>
        public event ImageChangedEventHandler ImageChanged;

        /// <summary>The node of the image shown.</summary>
        public IPSxCore.Node Node { get; private set; }

        /// <summary>The image shown is a processing preview (not the page's own).</summary>
        public bool IsPreview { get; private set; }

        /// <summary>The zones drawn and edited on the page.</summary>
        public IPSxCore.ZoneCollection Zones
        {
            get { return zoneEditor.Zones; }
            set { zoneEditor.Zones = value; }
        }

        private Tool tool;

        /// <summary>What the mouse does on the page: zones are selected, edited and drawn only under the zone tools.</summary>
        public Tool Tool
        {
            get { return tool; }
            set
            {
                tool = value;
                zoneEditor.IsHitTestVisible = (value & (Tool.SelectZone | Tool.Edit | Tool.InsertZone | Tool.AnalysisZoneMove)) != 0;
            }
        }

        /// <summary>The zone selected on the page.</summary>
        public IPSxCore.Zone CurrentZone
        {
            get { return zoneEditor.Current; }
            set { zoneEditor.Current = value; }
        }

        /// <summary>
        /// Shows the image of node (none: the view is emptied) with zones; the page becomes the
        /// one zones are read on. keepPosition keeps the zoom.
        /// </summary>
        public void Set(IPSxCore.Node node, IPSxCore.ZoneCollection zones = null, bool keepPosition = false, bool isPreview = false)
        {
            IsLoading = true;
            Node = node;
            IsPreview = isPreview;
            var image = node?.Item as IPSxCore.Image ?? node?.GetBestImage();
            page.Source = image?.PathOnDisk != null ? image.GetBitmapSource() : null;
            IPSxCore.Selection.Instance.CurrentImage = image;
            if (!keepPosition)
                Scaling = 1;
            Zones = zones;
            IsLoading = false;
            ImageChanged?.Invoke(this);
        }
    }
}
