using System;
using System.Linq;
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
        public static Action<bool> StopDataUpdate;

        private readonly TextBox _code = new TextBox { MinWidth = 300, Margin = new Thickness(4) };
        private readonly TextBlock _error = new TextBlock { Foreground = System.Windows.Media.Brushes.Red, Margin = new Thickness(4), TextWrapping = TextWrapping.Wrap };

        public ActivateControl()
            : this("Activate", new TextBlock { Text = Babl.GetString("SerialNumber") + " : " + Safenet2.Instance?.SerialNumber, Margin = new Thickness(4) })
        {
        }

        protected ActivateControl(string action, params UIElement[] header)
        {
            var button = new Button { Content = Babl.GetString(action), HorizontalAlignment = HorizontalAlignment.Right, Margin = new Thickness(4) };
            button.Click += (s, e) => Send();
            var panel = new StackPanel();
            foreach (var element in header)
                panel.Children.Add(element);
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

        private void Send()
        {
            bool installed;
            StopDataUpdate?.Invoke(false);
            try
            {
                installed = Safenet2.Instance.Activate(_code.Text.Trim());
                Error = installed ? string.Empty : Safenet2.Instance.LastError;
                if (installed)
                    Feature.ResetActiveFeatures();
            }
            finally
            {
                StartDataUpdate?.Invoke();
            }
            if (installed)
                Installed();
        }

        /// <summary>The service installed the code.</summary>
        protected virtual void Installed() => (Window.GetWindow(this) as ContentDialog)?.Accept();
    }

    /// <summary>
    /// The licence revocation pane: the licence's features, and the revocation ticket typed in sent to the licence
    /// service as its codes are; Updated tells whether the service took it (the licence then changed).
    /// </summary>
    public class RevokeControl : ActivateControl
    {
        public RevokeControl()
            : base("Revoke", Safenet2.Instance.Features.Select(f => (UIElement)new TextBlock { Text = f.Name, Margin = new Thickness(4, 0, 4, 0) }).ToArray())
        {
        }

        public bool Updated { get; private set; }

        protected override void Installed() => Updated = true;
    }
}
