using System;
using System.Windows.Input;

namespace RenvaVel
{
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
