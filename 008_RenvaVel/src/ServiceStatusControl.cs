using System;
using System.Linq;
using System.ServiceProcess;
using System.Windows.Controls;
using IPSxCore;

namespace RenvaVel
{
    /// <summary>The status bar's view of the product's services (SystemVariables.ServiceName, comma separated): each one's state.</summary>
    public class ServiceStatusControl : CustomControl
    {
        private readonly TextBlock _text = new TextBlock();

        public ServiceStatusControl()
        {
            Content = _text;
        }

        public void Refresh()
        {
            var names = (SystemVariables.ServiceName ?? string.Empty).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(n => n.Trim());
            var services = ServiceController.GetServices();
            _text.Text = string.Join(", ", names.Select(n => n + ": " + (services.FirstOrDefault(s => s.ServiceName == n || s.DisplayName == n)?.Status.ToString() ?? "-")));
        }
    }
}
