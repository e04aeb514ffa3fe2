using System;
using System.Windows;
using System.Windows.Controls;
using IPSxCore;
using WPFLocalizeExtension.Engine;

namespace RenvaVel
{
    /// <summary>
    /// The licence activation pane: the code typed in is sent to the licence service (Safenet2.Activate); the dialog
    /// closes with a true result when the service installs it, else the service's error is shown.
    /// </summary>
    public class ActivateControl : CustomControl
    {
        public static Action StartDataUpdate;
        public static Action StopDataUpdate;

        private readonly TextBox _code = new TextBox { MinWidth = 300, Margin = new Thickness(4) };
        private readonly TextBlock _error = new TextBlock { Foreground = System.Windows.Media.Brushes.Red, Margin = new Thickness(4), TextWrapping = TextWrapping.Wrap };

        public ActivateControl()
        {
            var button = new Button { Content = Babl.GetString("Activate"), HorizontalAlignment = HorizontalAlignment.Right, Margin = new Thickness(4) };
            button.Click += (s, e) => Activate();
            var panel = new StackPanel();
            panel.Children.Add(new TextBlock { Text = Babl.GetString("SerialNumber") + " : " + Safenet2.Instance?.SerialNumber, Margin = new Thickness(4) });
            panel.Children.Add(_code);
            panel.Children.Add(button);
            panel.Children.Add(_error);
            Content = panel;
        }

        public string Error
        {
            get { return _error.Text; }
            set { _error.Text = value; }
        }

        private void Activate()
        {
            StopDataUpdate?.Invoke();
            try
            {
                if (!Safenet2.Instance.Activate(_code.Text.Trim()))
                {
                    Error = Safenet2.Instance.LastError;
                    return;
                }
                Feature.ResetActiveFeatures();
            }
            finally
            {
                StartDataUpdate?.Invoke();
            }
            (Window.GetWindow(this) as ContentDialog)?.Accept();
        }
    }

    /// <summary>
    /// The licence revocation pane: the revocation ticket typed in is sent to the licence service as its codes are;
    /// Updated tells whether the service took it (the licence then changed).
    /// </summary>
    public class RevokeControl : CustomControl
    {
        public static Action StartDataUpdate;
        public static Action StopDataUpdate;

        private readonly TextBox _ticket = new TextBox { MinWidth = 300, Margin = new Thickness(4) };
        private readonly TextBlock _error = new TextBlock { Foreground = System.Windows.Media.Brushes.Red, Margin = new Thickness(4), TextWrapping = TextWrapping.Wrap };

        public RevokeControl()
        {
            var button = new Button { Content = Babl.GetString("Revoke"), HorizontalAlignment = HorizontalAlignment.Right, Margin = new Thickness(4) };
            button.Click += (s, e) => Revoke();
            var panel = new StackPanel();
            foreach (var feature in Safenet2.Instance.Features)
                panel.Children.Add(new TextBlock { Text = feature.Name, Margin = new Thickness(4, 0, 4, 0) });
            panel.Children.Add(_ticket);
            panel.Children.Add(button);
            panel.Children.Add(_error);
            Content = panel;
        }

        public bool Updated { get; private set; }

        private void Revoke()
        {
            StopDataUpdate?.Invoke();
            try
            {
                Updated = Safenet2.Instance.Activate(_ticket.Text.Trim());
                _error.Text = Updated ? string.Empty : Safenet2.Instance.LastError;
                if (Updated)
                    Feature.ResetActiveFeatures();
            }
            finally
            {
                StartDataUpdate?.Invoke();
            }
        }
    }
}
