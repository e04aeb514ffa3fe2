using System.Windows;

namespace Next
{
    public delegate void ResizeEventHandler(DockPanel sender);

    /// <summary>
    /// The floating window of a detached DockPanel: it shows the panel's content and, when closed,
    /// hands it back to the panel.
    /// </summary>
    public class DockPanelWindow : Window
    {
        private readonly DockPanel _panel;

        public DockPanelWindow(DockPanel panel)
        {
            _panel = panel;
            ShowInTaskbar = false;
            WindowStyle = WindowStyle.ToolWindow;
        }

        /// <summary>Moves the panel's content into this window.</summary>
        public void Attach()
        {
            Content = _panel.Content;
        }

        protected override void OnClosed(System.EventArgs e)
        {
            Content = null;
            base.OnClosed(e);
            if (_panel.Window == this)
                _panel.Show(_panel.PreferedWidth);
        }
    }
}
