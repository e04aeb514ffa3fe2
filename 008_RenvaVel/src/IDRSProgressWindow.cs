/*
 * Manages one shared, reusable progress window through static state. Callers can show it at once
 * or after a delay, and a DispatcherTimer defers the display, so an operation closed within the
 * delay never shows it. PrivateShow creates the window once, then on later shows repositions it
 * over the owner, starts it and routes the Progress callbacks into its title and value. An
 * optional Listener is polled every ten seconds and closes the window once it reports no work.
 * Close sets _isClosed, stops both timers and hides the window, and a pending delayed show checks
 * _isClosed so it does nothing after Close.
 */
namespace RenvaVel
{
    using System;
    using System.Windows;
    using System.Windows.Threading;
    using System.Threading.Tasks;
    using IPSxCore;
    using WPFLocalizeExtension.Engine;

    public static class IdrsProgressWindow
    {
		/// <summary>
		/// Created on the first read of OnFinished and reused after that.
		/// </summary>
		private static Action<Task> _onFinished;
		/// <summary>
		/// Timer for a delayed show. It fires PrivateShow once, because PrivateShow stops it
		/// through DisposeTimer.
		/// </summary>
		private static DispatcherTimer _timer;
		const int MyDelay = 2000;
        /// <summary>
        /// True while no show is requested. It starts true so the first Show(delay, ...) arms the
        /// timer, and PrivateShow returns early if Close has set it again in the meantime.
        /// </summary>
        private static bool _isClosed = true;

		/// <summary>
		/// Stops and drops both the delayed-show timer and the Listener polling timer. Null timers
		/// are allowed, so calling this repeatedly is harmless.
		/// </summary>
		static void DisposeTimer()
		{
			if (_timer != null)
			{
				_timer.Stop();
			}
			_timer = null;
            if (_inProgress != null)
            {
                _inProgress.Stop();
            }
            _inProgress = null;
		}

        /// <summary>
        /// Ignores the finished Task and closes the window. The same cached delegate is returned on
        /// every read.
        /// </summary>
        public static Action<Task> OnFinished
		{
			get { return _onFinished ?? (_onFinished = delegate{Close();}); }
		}

        /// <summary>
        /// Forwards only to a loaded window that is not closing, so a hidden or not-yet-shown
        /// window is left alone.
        /// </summary>
        public static void ResetCancel()
        {
            if (Instance != null && Instance.IsLoaded && !Instance.IsClosing)
            {
                Instance.ResetCancel();
            }
        }

        /// <summary>
        /// Displays the IDRS Progress Window
        /// </summary>
        /// <param name="delay">Delay before progress is displayed (ms)</param>
        /// <param name="title">Title for progress window</param>
        /// <param name="message">Message for progress window</param>
        /// <param name="onCancel">Cancel delegate</param>
        /// <param name="owner">Owner of the progress window</param>
        /// <param name="isAbortingOnClose">If true, window will close if there is a popup</param>
        public static void Show(int delay, string title, string message, Action onCancel = null, Window owner = null, int maximum=100, bool isAbortingOnClose=true)
        {
			// Only the first request while closed waits. A request made while a show is pending or
			// visible updates the window at once, and PrivateShow then stops the pending timer.
			if (_isClosed)
			{
                _isClosed = false;
				// This DispatcherTimer constructor starts the timer, so no Start call is needed,
				// and the tick runs on the calling thread's dispatcher.
				_timer = new DispatcherTimer(TimeSpan.FromMilliseconds(delay), DispatcherPriority.Input, delegate
				{
                    PrivateShow(title, message, onCancel, owner, maximum, isAbortingOnClose);
				}, Dispatcher.CurrentDispatcher);
			}
			else
			{
				PrivateShow(title, message, onCancel, owner, maximum, isAbortingOnClose);
			}
        }

        public static void ShowDelayed(string title, string message, Action onCancel = null, Window owner = null, int maximum=100, bool isAbortingOnClose=true)
        {
			Show(MyDelay, title, message, onCancel, owner, maximum, isAbortingOnClose);
        }

        /// <summary>
        /// Created once and never cleared. Close only hides it, so later shows reuse it and
        /// reposition it.
        /// </summary>
        public static ProgressWindow Instance { get; private set; }
        public static IProgressListener Listener { get; set; }

        private const int InProgressDelay = 10000;
        private static DispatcherTimer _inProgress;
        public static void Show(string title, string message, Action onCancel=null, Window owner=null, int maximum=100, bool isAbortingOnClose = true, bool isIndeterminate = false)
        {
            // Clearing _isClosed here is what lets PrivateShow proceed, since PrivateShow returns
            // while _isClosed is set.
            _isClosed = false;
            PrivateShow(title, message, onCancel, owner, maximum, isAbortingOnClose, isIndeterminate);
        }

        public static void PrivateShow(string title, string message, Action onCancel = null, Window owner = null, int maximum = 100, bool isAbortingOnClose = true, bool isIndeterminate = false)
        {
            // Stopping the timers first makes a delayed show fire only once and keeps a single
            // polling timer alive.
            DisposeTimer();
            if (_isClosed)
            {
                return;
            }
            if (owner == null)
            {
                owner = Application.Current.MainWindow;
            }
            if (Instance == null)
            {
                Instance = new ProgressWindow(title, message, onCancel, maximum, true, true) { WindowStartupLocation = WindowStartupLocation.CenterOwner, MinWidth=320, MinHeight=180};
            }
            else
            {
                // A reused window is centred on the owner. For example, owner Left 100,
                // ActualWidth 800 and window Width 320 give Left = (800 - 320) / 2 + 100 = 340.
                if (owner.WindowState != WindowState.Maximized)
                {
                    Instance.Left = (owner.ActualWidth - Instance.Width) / 2;
                    Instance.Top = (owner.ActualHeight - Instance.Height) / 2;
                    Instance.Left += owner.Left;
                    Instance.Top += owner.Top;
                }
                else
                {
                    // A maximized owner is measured through its Win32 window rectangle instead of
                    // its Left and Top.
                    var monitorInfo = Win32.GetWindowRect(owner);
                    Instance.Top = (monitorInfo.top + (monitorInfo.bottom - Instance.ActualHeight) / 2);
                    Instance.Left = monitorInfo.left + (monitorInfo.right - monitorInfo.left - Instance.ActualWidth) / 2;
                }
                Instance.SetTitle(title, false);
                Instance.SetCancel(onCancel);
            }
            // Only a newly created window still has CenterOwner. It is switched to Manual and
            // centred by hand from the owner's position and size, so every later show also
            // positions it explicitly.
            if (Instance.WindowStartupLocation == WindowStartupLocation.CenterOwner)
            {
                Instance.WindowStartupLocation = WindowStartupLocation.Manual;
                Instance.Top = owner.Top + owner.ActualHeight / 2 - Instance.Height / 2;
                Instance.Left = owner.Left + owner.ActualWidth / 2 - Instance.Width / 2;
            }
            Instance.Start(message, isIndeterminate);
            Instance.Owner = owner;
            Instance.IsAbortingOnClose = isAbortingOnClose;
            Instance.Show();
            Instance.Refresh();
            // From here on, phase starts, values, objects and pages reported by Progress update
            // this window.
            Progress.SetCallbacks(BeginPhaseCallback, ProgressCallback);
            Progress.ObjectCallback = OnZoneCallback;
            Progress.PageCallback = OnPageCallback;
            // Polling starts only after the window is shown, and only if a Listener is set.
            StartInProgressTimer();
        }

        private static void StartInProgressTimer()
        {
            if (Listener == null)
            {
                return;
            }

            // The constructor starts this timer, and it ticks every 10 s until DisposeTimer stops
            // it.
            _inProgress = new DispatcherTimer(TimeSpan.FromMilliseconds(InProgressDelay), DispatcherPriority.Input, delegate
            {
                InProgress();
            }, Dispatcher.CurrentDispatcher);
        }

        private static void InProgress()
        {
            // With no Listener or a hidden window, this tick is skipped. The Listener check
            // matters because Close clears it.
            if (Listener==null || !Instance.IsVisible)
            {
                return;
            }
            // While the Listener still reports work, the timer keeps running. Once it reports
            // none, the window closes exactly as through Close.
            if (Listener.InProgress())
            {
                _inProgress.Start();
            } 
            else
            {
                Close();
            }
        }

	    public static void Close()
        {
            // Close also clears Listener, so it must be set again before the next show if polling
            // is wanted.
            _isClosed = true;
            Listener = null;
            DisposeTimer();
            if (Instance != null)
            {
                // Hides the window and resets cancel rather than closing it, which keeps Instance
                // usable for the next show.
                Instance.HideAndResetCancel();
            }
        }

        /// <summary>
        /// The last non-empty document name, kept across page callbacks that pass none.
        /// </summary>
        private static string _name;
        public static void OnPageCallback(string document, uint value)
		{
            // The name is remembered even when no window exists, so a window shown later still
            // titles pages with it.
            if (!string.IsNullOrEmpty(document))
            {
                _name = document;
            }
            if (Instance == null)
            {
                return;
            }
            // Page 0 shows the bare name. Otherwise the localized "PageValue" format receives the
            // name and page: name "a" and value 3 become Format(PageValue, "a", 3).
            string title = value == 0 ? _name : string.Format(Babl.GetString("PageValue"), _name, value);
            Instance.SetTitle(title, true);
		}
        
        public static void OnZoneCallback(object zone)
		{
			if (Instance != null)
			{
				// zone must be non-null whenever a window exists, because ToString is called on
				// it.
				Instance.SetTitle(zone.ToString(), true);
			}
		}

        public static void BeginPhaseCallback(uint value)
		{
            if (Instance == null)
            {
                return;
            }
		    // The raw value is cast to ProgressPhase. PrintTicket and every phase with a higher
		    // value start the window as indeterminate; earlier phases start it as determinate.
		    var phase = (ProgressPhase) value;
		    Instance.Start(Progress.GetPhaseName(phase), phase >= ProgressPhase.PrintTicket);
		}

        private static void ProgressCallback(uint value)
		{
            if (Instance != null)
            {
                Instance.Set(value);
            }
		}

        /// <summary>
        /// Overload for callers that pass a value with a data pointer. It returns 1 whether or not
        /// a window exists.
        /// </summary>
        public static int ProgressCallback(int value, IntPtr data)
        {
			if (Instance != null)
			{
                Instance.Set(value);
            }
            return 1;
        }
    }
}
