/*
 * Feeds document nodes and images into a print queue held by OutputPrinterSettings, and turns
 * print failures into either a cancel prompt or a rethrow. Initialize captures the application's
 * dispatcher and window handle, and Begin passes them to a new per-run Context, which starts the
 * settings' print process. Run is called for each image: it queues the document node when a
 * document starts, then the image; End queues two nulls and adds the count of created files to the
 * run summary. Failures reported through settings.PrintException, or thrown while queueing, go to
 * HandleException, which may raise a "showCancel" event that OnAppEvent answers with a dialog.
 */
namespace DraneTia
{
    using RenvaVel;
    using IPSxCore;
    using IPSxCore.Expression;
    using IPSxCore.Exceptions;
    using System;
    using System.IO;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Threading;
    using WPFLocalizeExtension.Engine;

    class OutputPrinter : Plugin
    {
        /// <summary>
        /// Captured in Initialize and handed to each Context in Begin; they keep their default
        /// values if Initialize received a null application.
        /// </summary>
        Dispatcher uiDispatcher;
        IntPtr windowHandle;

        internal OutputPrinter()
        {
            // The handler is attached only if Application is already set when the plugin is
            // constructed; without it, no one sets the showCancel event's Result and
            // HandleException's check of that result fails.
            if (Application != null)
            {
                Application.Event += new AppEventHandler(this.OnAppEvent);
            }
        }

        void OnAppEvent(AppEvent appEvent)
        {
            // Events from other senders, or already handled ones, are ignored so that each plugin
            // instance answers only its own showCancel request.
            if ( appEvent.Sender != this || appEvent.IsHandled )
            {
                return;
            }
            if (appEvent.Name != "showCancel")
            {
                return;
            }
            // The dialog's answer becomes the event Result, which HandleException reads as a bool:
            // true makes it throw IgnoreException.
            appEvent.Result = ShowCancel( Babl.GetString( "InternalError"), Babl.GetString("CannotPrintFile"), Babl.GetString( "CancelOtherDestinations"), appEvent.Exception);
            appEvent.IsHandled = true;
        }

        public override void Initialize(IApplication application)
        {
            if (application != null)
            {
                this.uiDispatcher = application.Dispatcher;
                this.windowHandle = application.WindowHandle;
            }
            base.Initialize(application);
        }

        public override PluginFactory Factory
        {
            get
            {
                return OutputPrinterFactory.Instance;
            }
        }

        public override IPluginContext Begin(Settings settings)
        {
            // All per-run state lives in the Context, so each Begin starts with fresh counters and
            // flags.
            Context result = new Context(settings);
            result.Begin(this, this.windowHandle, this.uiDispatcher);
            return result;
        }

        public override void Run(IPluginContext context)
        {
            ((Context)context).Run(this);
        }

        public override void End(IPluginContext context)
        {
            ((Context)context).End(this);
        }

        public override void Free(IPluginContext context)
        {
            ((Context)context).Free();
        }

        class Context : IPluginContext
        {
            OutputPrinterSettings settings;
            /// <summary>
            /// Starts at -1 so that the first Run counts one created file, unless the document
            /// index is itself -1.
            /// </summary>
            long previous = -1;
            private bool cancelled;
            /// <summary>
            /// Suppresses the null entry before the first document node, so nulls are only queued
            /// between documents.
            /// </summary>
            bool firstRun;
            public Dispatcher uiDispatcher;
            /// <summary>
            /// Counts changes of document index between consecutive Run calls, for example indices
            /// 0, 0, 1 give 2.
            /// </summary>
            private int createdFiles;

            public Context(Settings settings)
                : base(settings)
            {
            }

            public void Free()
            {
            }

            public void Begin(Plugin plugin, IntPtr windowHandle, Dispatcher uiDispatcher)
            {
                cancelled = false;
                settings = Settings as OutputPrinterSettings;
                // A settings object of another type leaves the context unstarted, and the print
                // process is never launched.
                if (settings == null)
                {
                    return;
                }

                previous = -1;
                createdFiles = 0;
                // The dispatcher and window handle must be stored on the settings before
                // StartProcess is called.
                settings.uiDispatcher = uiDispatcher;
                settings.appWindowHandle = windowHandle;
                settings.StartProcess();
                firstRun = true;
            }

            private bool AddImage(IPSxCore.Image image)
            {
                if (image == null)
                {
                    return false;
                }
                // An image that is not yet on disk is saved first, so the queued image has a file
                // behind it.
                if (!File.Exists(image.PathOnDisk))
                {
                    image.SaveExternal();
                }
                settings.EnQueue(image.Node, image);
                return true;
            }

            public void Run(Plugin plugin)
            {
                if (cancelled)
                {
                    return;
                }
                // The print process reports errors through the settings, so a failure from earlier
                // work shows up on the next Run before anything new is queued.
                Exception exception = settings.PrintException;
                if (exception != null)
                {
                    HandleException(plugin, exception);
                    return;
                }

                try
                {
                    // Skipped stream items produce nothing unless ExportAll is set.
                    if (Stream.IsSkipped() && !SystemVariables.ExportAll)
                    {
                        return;
                    }
                    // An image index at or below FirstIndex marks the start of a document: the
                    // first one queues only its node, and every later one queues a null followed
                    // by the node.
                    if (Stream.ImageIndex <= GlobalContext.FirstIndex)
                    {
                        if (firstRun)
                        {
                            firstRun = false;
                        }
                        else
                        {
                            settings.EnQueue(null);
                        }
                        settings.EnQueue(Stream.Global.Document.Node);
                    }
                    // Stream.AddImage calls back into the private AddImage method above.
                    Stream.AddImage(AddImage);
                    if (Stream.Global.Document.Index != previous)
                    {
                        createdFiles++;
                    }
                    previous = Stream.Global.Document.Index;
                }
                catch (Exception uex)
                {
                    HandleException(plugin, uex);
                }
            }

            public void End(Plugin plugin)
            {
                if (cancelled)
                {
                    return;
                }
                Exception exception = settings.PrintException;
                if (exception != null)
                {
                    HandleException(plugin, exception);
                    return;
                }
                {
                    try
                    {
                        // Two nulls are queued after the last document.
                        settings.EnQueue(null);
                        settings.EnQueue(null);
                    }
                    catch (Exception uex)
                    {
                        HandleException(plugin, uex);
                    }
                }
                // The count is still added when the queueing above failed but HandleException
                // returned without throwing.
                Stream.Global.Summary.CreatedFiles += createdFiles;
            }

            private void HandleException(Plugin plugin, Exception ex)
            {
                // Set first, so that every later Run and End returns at once for this destination.
                cancelled = true;
                // One fewer active destination; if others remain the user is asked, otherwise the
                // error is rethrown.
                Stream.Global.Summary.DestinationsCount--;
                if (Stream.Global.Summary.DestinationsCount > 0)
                {
                    AppEvent appEvent = new AppEvent("showCancel", plugin);
                    // An IgnoreException is shown to the user as a UserException with the
                    // localized "UserCancelled" text.
                    appEvent.Exception = ex is IgnoreException ? new UserException(Babl.GetString("UserCancelled")) : ex;
                    plugin.SendEvent(appEvent);
                    // A true answer aborts with IgnoreException; any other answer returns quietly,
                    // leaving only this destination cancelled.
                    if (appEvent.Result is bool && (bool)appEvent.Result)
                    {
                        throw new IgnoreException(Babl.GetString("UserCancelled"));
                    }
                }
                else
                {
                    throw ex;
                }
            }
        }
    }
}
