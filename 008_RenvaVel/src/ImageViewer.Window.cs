using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;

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

        // The ruler above the page (a tick every tenth of an inch), the pan-and-zoom navigator (the
        // page small, the part in view framed; a click brings that point to the middle) and the
        // previous and next page buttons, which the window shows or hides.
        private readonly TickBar ruler = new TickBar { Placement = TickBarPlacement.Top, Fill = Brushes.Gray, Height = 8, Minimum = 0, TickFrequency = 9.6, HorizontalAlignment = HorizontalAlignment.Left, Visibility = Visibility.Collapsed };
        private readonly System.Windows.Controls.Image navigatorPage = new System.Windows.Controls.Image { Width = 120 };
        private readonly Rectangle viewport = new Rectangle { Stroke = Brushes.Red, HorizontalAlignment = HorizontalAlignment.Left, VerticalAlignment = VerticalAlignment.Top, IsHitTestVisible = false };
        private readonly Grid navigator;
        private readonly StackPanel pageButtons = new StackPanel
        {
            Orientation = Orientation.Horizontal, HorizontalAlignment = HorizontalAlignment.Right, Margin = new Thickness(8), Visibility = Visibility.Collapsed,
            Children = { new Button { Content = "<", Width = 24, Command = NavigationCommands.PrevImage }, new Button { Content = ">", Width = 24, Command = NavigationCommands.NextImage } },
        };
        // Where the field shown was read.
        private readonly Rectangle highlight = new Rectangle { Stroke = Brushes.Orange, StrokeThickness = 3, HorizontalAlignment = HorizontalAlignment.Left, VerticalAlignment = VerticalAlignment.Top, IsHitTestVisible = false, Visibility = Visibility.Collapsed };

        public Visibility Ruler
        {
            get { return ruler.Visibility; }
            set { ruler.Visibility = value; }
        }

        public Visibility NavigatorVisibility
        {
            get { return navigator.Visibility; }
            set { navigator.Visibility = value; }
        }

        public Visibility PageNavigatorButtonsVisibility
        {
            get { return pageButtons.Visibility; }
            set { pageButtons.Visibility = value; }
        }

        /// <summary>The navigator's page to the page's scale in view.</summary>
        private double NavigatorScale => page.ActualWidth > 0 ? navigatorPage.ActualWidth / (page.ActualWidth * Scaling) : 0;

        private void ShowViewport()
        {
            var k = NavigatorScale;
            viewport.Margin = new Thickness(scroller.HorizontalOffset * k, scroller.VerticalOffset * k, 0, 0);
            viewport.Width = Math.Min(navigatorPage.ActualWidth, scroller.ViewportWidth * k);
            viewport.Height = Math.Min(navigatorPage.ActualHeight, scroller.ViewportHeight * k);
        }

        private void PanTo(Point point)
        {
            var k = NavigatorScale;
            if (k <= 0)
                return;
            scroller.ScrollToHorizontalOffset(point.X / k - scroller.ViewportWidth / 2);
            scroller.ScrollToVerticalOffset(point.Y / k - scroller.ViewportHeight / 2);
        }

        public void Scale(double factor) => Scaling *= factor;

        /// <summary>The image again from its file (after it was changed).</summary>
        public void Refresh() => Set(Node, Zones, true, IsPreview);

        /// <summary>The processing preview replaced by the page's own image.</summary>
        public void HidePreview() => Set(Node, Zones, true);

        public void RedrawZones() => Zones = Zones;

        /// <summary>An image made from another one is written to its file.</summary>
        public void WriteChanges() => Image?.SaveExternal();

        /// <summary>The image's file is let go.</summary>
        public void CloseImage() => page.Source = navigatorPage.Source = null;

        public void Rotate(int angle)
        {
            Image?.Rotate(angle);
            Refresh();
        }

        public void MoveLeft() => scroller.LineLeft();

        public void MoveRight() => scroller.LineRight();

        /// <summary>
        /// Where the field's value was read on the page (its location, in centi-inches) is framed;
        /// zoom fits it in the view, select brings it into view. A field read nowhere frames nothing.
        /// </summary>
        public void Highlight(IPSxCore.Field field, bool zoom, bool select)
        {
            var location = field?.Location;
            highlight.Visibility = location == null ? Visibility.Collapsed : Visibility.Visible;
            if (location == null)
                return;
            var ratio = ZoneControl.GetResolution() / 100.0;    // as the zones are drawn
            highlight.Margin = new Thickness(location.Left * ratio, location.Top * ratio, 0, 0);
            highlight.Width = location.GetWidth() * ratio;
            highlight.Height = location.GetHeight() * ratio;
            if (zoom && highlight.Width > 0 && highlight.Height > 0)
                Scaling = Math.Min(scroller.ViewportWidth / highlight.Width, scroller.ViewportHeight / highlight.Height);
            if (select)
            {
                UpdateLayout();
                highlight.BringIntoView();
            }
        }

        public void IsReady(object sender, CanExecuteRoutedEventArgs e) => e.CanExecute = !IsLoading && Node != null;

        public void CanShowBlackAndWhite(object sender, CanExecuteRoutedEventArgs e) => e.CanExecute = HasImage;
    }
}
