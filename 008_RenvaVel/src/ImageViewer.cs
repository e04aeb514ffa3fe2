using System.Windows.Controls;
using System.Windows.Media;
using System;
using System.Windows.Input;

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
            ImageGrid.Children.Add(highlight);
            ImageGrid.LayoutTransform = ImageScale;
            ruler.LayoutTransform = ImageScale;
            navigator = new Grid { Background = Brushes.White, Margin = new System.Windows.Thickness(8), Cursor = Cursors.Hand, Visibility = System.Windows.Visibility.Collapsed, Children = { navigatorPage, viewport } };
            scroller = new ScrollViewer { HorizontalScrollBarVisibility = ScrollBarVisibility.Auto, VerticalScrollBarVisibility = ScrollBarVisibility.Auto, Content = new StackPanel { Children = { ruler, ImageGrid } } };
            Content = new Grid { Children = { scroller, new StackPanel { HorizontalAlignment = System.Windows.HorizontalAlignment.Right, VerticalAlignment = System.Windows.VerticalAlignment.Bottom, Children = { navigator, pageButtons } } } };
            scroller.ScrollChanged += (s, e) => ShowViewport();
            navigator.MouseLeftButtonDown += (s, e) => PanTo(e.GetPosition(navigatorPage));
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
            page.Source = navigatorPage.Source = image?.PathOnDisk != null ? image.GetBitmapSource() : null;
            ruler.Width = ruler.Maximum = page.Source?.Width ?? 0;
            highlight.Visibility = System.Windows.Visibility.Collapsed;
            IPSxCore.Selection.Instance.CurrentImage = image;
            if (!keepPosition)
                Scaling = 1;
            Zones = zones;
            IsLoading = false;
            ImageChanged?.Invoke(this);
        }
    }

    // The page view's analysis and automatic rotation, as the capture window calls them.
    public partial class ImageViewer
    {
        /// <summary>
        /// The page shown analysed into zones (the page's area, as PageReader analyses one: a
        /// text zone unless zones already cover it), added to zones, which the view then shows.
        /// </summary>
        public void Analyze(IPSxCore.ZoneCollection zones)
        {
            var image = Image;
            if (image == null)
                return;
            Zones = zones;
            // Zones are in centi-inches, the page in pixels at its resolution.
            double dpi = image.Resolution > 0 ? image.Resolution : 100;
            var page = new IPSxCore.IpsRect(0, 0, (int)(image.Height * 100 / dpi), (int)(image.Width * 100 / dpi));
            IPSxCore.PageReader.Instance.AnalyzeAsync(zones, IdrsZone.ZoneType.Text, page, IPSxCore.ZoneCreationFlags.OverlayHits)
                .ContinueWith(t => Dispatcher.BeginInvoke(new Action(RedrawZones)));
        }

        /// <summary>The image shown turned upright by the "AutoRotate" operation's plug-in (not loaded: unchanged), then shown again.</summary>
        public void OnRotateAuto(object sender, ExecutedRoutedEventArgs e)
        {
            var image = Image;
            var settings = IPSxCore.PluginManager.CreateSettings("AutoRotate");
            if (image == null || settings == null)
                return;
            var path = image.PathOnDisk;
            settings.Apply(image, ref path);
            Refresh();
        }
    }
}
