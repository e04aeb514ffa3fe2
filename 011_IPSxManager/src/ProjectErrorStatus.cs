using System;
using System.Windows;
using System.Windows.Controls;
using CyvaTixApi;

namespace IPSxManager
{
    /// <summary>The status bar's field of the managed project's error: the dispatcher's latest message, hidden when empty.</summary>
    public class ProjectErrorStatus : TextBlock
    {
        public ProjectErrorStatus()
        {
            Visibility = Visibility.Collapsed;
        }

        public void SetManagedProjectErrorDispatcher(IManagedProjectErrorDispatcher dispatcher)
        {
            dispatcher.ManageProjectErrorChanged += (s, e) => Dispatcher.BeginInvoke(() =>
            {
                Text = e.Message;
                Visibility = string.IsNullOrEmpty(e.Message) ? Visibility.Collapsed : Visibility.Visible;
            });
        }
    }
}
