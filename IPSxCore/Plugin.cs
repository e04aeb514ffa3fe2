using System;
using System.Windows;

namespace IPSxCore
{
    /// <summary>
    /// Base of every plug-in. A run goes Begin (makes the context from the settings), Run, End or
    /// Abort, then Free.
    /// </summary>
    public abstract class Plugin
    {
        public abstract PluginFactory Factory { get; }

        /// <summary>The hosting program, as handed to Initialize (or PluginManager's).</summary>
        protected IApplication Application { get; private set; } = PluginManager.Application;

        public virtual void Initialize(IApplication application)
        {
            Application = application;
        }

        /// <summary>Opens the plug-in's own configuration window; false when it has none.</summary>
        public virtual bool Configure(Window window, Settings settings)
        {
            return false;
        }

        public abstract IPluginContext Begin(Settings settings);

        public virtual void Run(IPluginContext context)
        {
        }

        public virtual void End(IPluginContext context)
        {
        }

        public virtual void Abort(IPluginContext context)
        {
        }

        public virtual void Free(IPluginContext context)
        {
        }

        public void SendEvent(AppEvent appEvent)
        {
            if (Application != null)
                Application.SendEvent(appEvent);
            else
                PluginManager.SendEvent(appEvent);
        }

        /// <summary>
        /// Asks the user whether to cancel the remaining work after an error. Without an
        /// interactive host (console, service) the answer is no: the error is only logged.
        /// </summary>
        protected object ShowCancel(string title, string message, string question, Exception exception)
        {
            Log.TraceException(exception, message);
            if (Application == null || !Environment.UserInteractive)
                return false;
            return AskCancel(title, message, question, exception);
        }

        private static object AskCancel(string title, string message, string question, Exception exception)
        {
            var text = message + (exception != null ? Environment.NewLine + exception.Message : "") + Environment.NewLine + question;
            return MessageBox.Show(text, title, MessageBoxButton.YesNo, MessageBoxImage.Error) == MessageBoxResult.Yes;
        }
    }

    /// <summary>
    /// The state of one plug-in run: the settings it runs with and the stream it works on.
    /// Plug-ins derive their own context from it.
    /// </summary>
    public abstract class IPluginContext
    {
        protected IPluginContext(Settings settings)
        {
            Settings = settings;
        }

        public Settings Settings { get; protected set; }

        public StreamContext Stream { get; set; }
    }
}
