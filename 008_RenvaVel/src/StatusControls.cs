using System;
using System.Windows.Controls;
using System.Windows.Threading;
using IPSxCore;
using WPFLocalizeExtension.Engine;

namespace RenvaVel
{
    /// <summary>The scanning speed: pages per minute since Start, from the run's shared summary.</summary>
    public class SpeedoMeter : CustomControl
    {
        private readonly DispatcherTimer timer = new DispatcherTimer { Interval = TimeSpan.FromSeconds(1) };
        private readonly TextBlock text = new TextBlock();
        private DateTime started;

        public SpeedoMeter()
        {
            Content = new Viewbox { Child = text };
            timer.Tick += (s, e) => Show();
        }

        /// <summary>Whether the window shows the meter while it scans.</summary>
        public bool AutoDisplay { get; set; }

        public void Start()
        {
            started = DateTime.Now;
            timer.Start();
        }

        public void Stop()
        {
            timer.Stop();
            Show();
        }

        private void Show()
        {
            var minutes = (DateTime.Now - started).TotalMinutes;
            var pages = GlobalContext.SharedSummary?.ProcessedPages ?? 0;
            text.Text = (minutes > 0 ? (int)(pages / minutes) : 0) + " " + Babl.GetString("PagesPerMinute");
        }
    }

    /// <summary>Whether the project server is reached, with its name as tooltip.</summary>
    public class NetworkStatusControl : CustomControl
    {
        private bool connected;

        public bool Connected
        {
            get => connected;
            set
            {
                connected = value;
                Opacity = value ? 1 : 0.4;
                OnPropertyChanged(nameof(Connected));
            }
        }

        public string ConnectionToolTip
        {
            get => ToolTip as string;
            set => ToolTip = value;
        }
    }

    /// <summary>The busy indicator over the window while a run goes on.</summary>
    public class ActivityControl : CustomControl
    {
        public ActivityControl()
        {
            Content = new ProgressBar { IsIndeterminate = true, Height = 4 };
            Visibility = System.Windows.Visibility.Collapsed;
        }
    }
}
