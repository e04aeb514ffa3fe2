using System.Windows;
using System.Windows.Controls;
using CyvaTixApi;
using WPFLocalizeExtension.Engine;

namespace IPSxManager.ProjectManagement
{
    /// <summary>One log entry's fields, read-only (the log viewer's details dialog).</summary>
    public class LogDetails : UserControl
    {
        public LogDetails(LogEntry entry)
        {
            var grid = new Grid { Margin = new Thickness(4) };
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            grid.ColumnDefinitions.Add(new ColumnDefinition());
            Add(grid, "Date", entry?.Date);
            Add(grid, "User", entry?.User);
            Add(grid, "IP", entry?.Ip);
            Add(grid, "Project", entry?.Project);
            Add(grid, "Batch", entry?.Batch);
            Add(grid, "Activity", entry?.Activity);
            Add(grid, "Status", entry?.Status);
            Add(grid, "Message", entry?.Message);
            Content = grid;
        }

        private static void Add(Grid grid, string key, string value)
        {
            int row = grid.RowDefinitions.Count;
            grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            var label = new Label { Content = Babl.GetString(key) };
            var text = new TextBox { Text = value ?? string.Empty, IsReadOnly = true, TextWrapping = TextWrapping.Wrap, MaxWidth = 600 };
            Grid.SetRow(label, row);
            Grid.SetRow(text, row);
            Grid.SetColumn(text, 1);
            grid.Children.Add(label);
            grid.Children.Add(text);
        }
    }
}
