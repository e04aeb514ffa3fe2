using System.Windows.Media.Imaging;

namespace IPSxCore
{
    public partial class Image
    {
        /// <summary>
        /// Copies file into directory, turned by angle and with overcrop pixels cut from each
        /// border, and gives the path of the copy.
        /// </summary>
        public static string Load(string file, string directory, Rotation angle, int overcrop)
        {
            return LoadTurned(file, directory, (int)angle, overcrop);
        }

        /// <summary>A reduced copy for a WPF view, fitting in maxWidth by maxHeight (a negative bound: none on that side).</summary>
        public BitmapSource GetThumbnail(double maxWidth, double maxHeight)
        {
            var bitmap = new BitmapImage();
            bitmap.BeginInit();
            bitmap.CacheOption = BitmapCacheOption.OnLoad;
            bitmap.UriSource = new System.Uri(PathOnDisk);
            if (maxHeight < 0 || maxWidth >= 0 && maxWidth / Width <= maxHeight / Height)
                bitmap.DecodePixelWidth = (int)maxWidth;
            else
                bitmap.DecodePixelHeight = (int)maxHeight;
            bitmap.EndInit();
            bitmap.Freeze();
            return bitmap;
        }

        /// <summary>The image for a WPF view.</summary>
        public BitmapSource GetBitmapSource()
        {
            var bitmap = new BitmapImage();
            bitmap.BeginInit();
            bitmap.CacheOption = BitmapCacheOption.OnLoad;
            bitmap.UriSource = new System.Uri(PathOnDisk);
            bitmap.EndInit();
            bitmap.Freeze();
            return bitmap;
        }
    }
}
