using System;
using System.Windows.Threading;

namespace IPSxCore
{
    /// <summary>
    /// The program hosting the plug-ins (main window, console, service). Plug-ins reach it through
    /// PluginManager.Application.
    /// </summary>
    public interface IApplication
    {
        event AppEventHandler Event;

        void SendEvent(AppEvent appEvent);

        Dispatcher Dispatcher { get; }

        IntPtr WindowHandle { get; }
    }

    /// <summary>
    /// A service handed to a plug-in instance when its factory creates it (may be null).
    /// </summary>
    public interface IService
    {
    }
}
