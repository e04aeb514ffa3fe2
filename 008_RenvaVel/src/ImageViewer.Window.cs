using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace RenvaVel
{
    /// <summary>How the page is fitted in the view.</summary>
    public enum Zoom
    {
        ActualSize,
        FitPage,
        FitWidth,
        FitHeight,
    }

    // What the capture window asks of the page view.
    public partial class ImageViewer
    {
        private ScrollViewer scroller;

        /// <summary>The image shown (a page: its best image).</summary>
        public IPSxCore.Image Image => Node?.Item as IPSxCore.Image ?? Node?.GetBestImage();

        public bool HasImage => Image != null;

        public double ScaleFactor
        {
            get { return Scaling; }
            set { Scaling = value; }
        }

        /// <summary>Fits the page in the view as asked (actual size: 1).</summary>
        public Zoom Zoom
        {
            set
            {
                var source = page.Source;
                if (source == null || value == Zoom.ActualSize)
                {
                    Scaling = 1;
                    return;
                }
                double width = scroller.ViewportWidth / source.Width, height = scroller.ViewportHeight / source.Height;
                Scaling = value == Zoom.FitWidth ? width : value == Zoom.FitHeight ? height : Math.Min(width, height);
            }
        }

        public ScrollBarVisibility ScrollBarVisibility
        {
            get { return scroller.VerticalScrollBarVisibility; }
            set { scroller.VerticalScrollBarVisibility = scroller.HorizontalScrollBarVisibility = value; }
        }

        /// <summary>The ruler, the pan-and-zoom navigator and the page buttons the window shows with the view (this view draws none of them).</summary>
        public Visibility Ruler { get; set; } = Visibility.Collapsed;

        public Visibility NavigatorVisibility { get; set; } = Visibility.Collapsed;

        public Visibility PageNavigatorButtonsVisibility { get; set; } = Visibility.Collapsed;

        public void Scale(double factor) => Scaling *= factor;

        /// <summary>The image again from its file (after it was changed).</summary>
        public void Refresh() => Set(Node, Zones, true, IsPreview);

        /// <summary>The processing preview replaced by the page's own image.</summary>
        public void HidePreview() => Set(Node, Zones, true);

        public void RedrawZones() => Zones = Zones;

        /// <summary>An image made from another one is written to its file.</summary>
        public void WriteChanges() => Image?.SaveExternal();

        /// <summary>The image's file is let go.</summary>
        public void CloseImage() => page.Source = null;

        public void Rotate(int angle)
        {
            Image?.Rotate(angle);
            Refresh();
        }

        public void MoveLeft() => scroller.LineLeft();

        public void MoveRight() => scroller.LineRight();

        /// <summary>The field's place on the page is shown: the view is brought to it (fields here carry no zone of their own to select).</summary>
        public void Highlight(IPSxCore.Field field, bool zoom, bool select)
        {
            if (select)
                BringIntoView();
        }

        public void IsReady(object sender, CanExecuteRoutedEventArgs e) => e.CanExecute = !IsLoading && Node != null;

        public void CanShowBlackAndWhite(object sender, CanExecuteRoutedEventArgs e) => e.CanExecute = HasImage;
    }
}
