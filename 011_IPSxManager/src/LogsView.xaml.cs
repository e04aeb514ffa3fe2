/*
 * Shows a log list; double-clicking an entry opens a modal, non-resizable details dialog for the
 * selected entry, owned by the application's main window.
 */
using RenvaVel;
using IPSxManager.ProjectManagement;
using CyvaTixApi;
using System.Windows.Controls;
using System.Windows.Input;
using WPFLocalizeExtension.Engine;

namespace IPSxManager
{
    /// <summary>
    /// Interaktionslogik für LogsView.xaml
    /// </summary>
    public partial class LogsView : UserControl
    {
        public LogsView()
        {
            InitializeComponent();
        }
        public void Refresh()
        {
        }

        private void Log_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // With nothing selected, a double-click does nothing.
            if (Log.SelectedItem != null && Log.SelectedItem != null)
            {

                // The "as" cast passes null to LogDetails if the selection isn't a LogEntry; the
                // dialog sizes itself to its content, at least 400 wide.
                new ContentDialog(new LogDetails(Log.SelectedItem as LogEntry), Babl.GetString("Details"),
                        ScrollBarVisibility.Disabled, ScrollBarVisibility.Disabled)
                { Owner = System.Windows.Application.Current.MainWindow, MinWidth = 400,  ResizeMode = System.Windows.ResizeMode.NoResize, SizeToContent = System.Windows.SizeToContent.WidthAndHeight}.ShowDialog();
            }
        }
    }
}
