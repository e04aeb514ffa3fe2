using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace RenvaVel
{
    /// <summary>
    /// Shows a page image, zoomed by ImageScale, with the zones laid over it in ImageGrid. The
    /// last viewer created is Instance (the application has one).
    /// </summary>
    public class ImageViewer : CustomControl
    {
        private readonly Image _image = new Image { Stretch = Stretch.None };

        public ImageViewer()
        {
            ImageGrid = new Grid();
            ImageGrid.Children.Add(_image);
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
        public bool IsLoading { get; private set; }

        /// <summary>Shows the page image of file (null clears the viewer).</summary>
        public void Load(string file)
        {
            IsLoading = true;
            try
            {
                _image.Source = file == null ? null : new BitmapImage(new System.Uri(System.IO.Path.GetFullPath(file)));
            }
            finally
            {
                IsLoading = false;
            }
        }
    }
}
