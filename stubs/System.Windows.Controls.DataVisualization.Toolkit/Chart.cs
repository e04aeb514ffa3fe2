// Stand-in for the WPF toolkit's charting (System.Windows.Controls.DataVisualization.Toolkit, not served here):
// a chart holding its series, and the pie series 011's dashboard names and refreshes.
using System.Collections.ObjectModel;
using System.Windows.Controls;
using System.Windows.Markup;

namespace System.Windows.Controls.DataVisualization.Charting
{
    /// <summary>A chart: its series, laid out one over the other.</summary>
    [ContentProperty("Series")]
    public class Chart : ItemsControl
    {
        public Collection<PieSeries> Series => series;

        private readonly ObservableCollection<PieSeries> series = new ObservableCollection<PieSeries>();

        public Chart()
        {
            ItemsPanel = new ItemsPanelTemplate(new FrameworkElementFactory(typeof(Grid)));
            ItemsSource = series;
        }
    }

    /// <summary>A pie series.</summary>
    public class PieSeries : Control
    {
        /// <summary>Draws the series again from its data.</summary>
        public void Refresh() => InvalidateVisual();
    }
}
