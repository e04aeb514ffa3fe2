/*
 * Shows a borderless, fixed-size progress dialog whose bar, messages and cancel button can be
 * driven from any thread. Most updaters queue their work on the window's dispatcher with
 * BeginInvoke, then call UpdateControls to re-derive which parts are visible. Visibility depends
 * on whether the caption and message are empty, on the progress Maximum, and on whether a cancel
 * callback exists. A Maximum of zero shows the ball animation instead of the bar. Closing the
 * window can hide it rather than close it, and can also trigger Cancel.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using WPFLocalizeExtension.Engine;

namespace RenvaVel
{
    public partial class ProgressWindow : Window
    {
        /// <summary>
        /// The callback run by Cancel. Its presence also decides whether UpdateControls shows the
        /// cancel button and footer.
        /// </summary>
        private Action _onCancel;

        public ProgressWindow(string title, string message, Action onCancel = null, int maximum = 100, bool isHidingOnClose = false, bool isAbortingOnClose = true)
        {
            IsHidingOnClose = isHidingOnClose;
            IsAbortingOnClose = isAbortingOnClose;
            _onCancel = onCancel;
            // DataContext is set before InitializeComponent, so bindings in the markup resolve
            // against this window from the start.
            DataContext = this;
            InitializeComponent();
            
            MainTitle.Content = title;
            Message = message;

            Progress.Maximum = maximum;
            WindowStyle = WindowStyle.None;
            Width = 320;
            Height = 180;
            ResizeMode = ResizeMode.NoResize;

          
            grdBalls.Visibility =  Visibility.Visible ;
            Progress.Visibility =  Visibility.Collapsed ;
                
            // FindResource throws if the key is missing. If the resource is not a Brush, the
            // ellipses get a null stroke and fill.
            var brush = Application.Current.FindResource("InnerBackgroundColor_Pressed") as Brush;
            MinHeight = 50.0;
            AppImage.Visibility = Visibility.Collapsed;
            MainTitle.Style = null;
            MainTitle.FontSize = 18;
            MainTitle.Margin = new Thickness(10, 10, 0, 0);
            grdBalls.Visibility = Visibility.Visible;
            Progress.Visibility = Visibility.Collapsed;
            ResizeMode = ResizeMode.NoResize;

            foreach (var ellipse in grdBalls.Children.OfType<System.Windows.Shapes.Ellipse>())
            {
                ellipse.Stroke = brush;
                ellipse.Fill = brush;
            }
        }

        public bool IsClosing { get; private set; }

        public bool IsHidingOnClose { get; set; }

        public bool IsAbortingOnClose { get; set; }

        public bool IsIndeterminate
        {
            get => Progress.IsIndeterminate;
            private set => Progress.IsIndeterminate = value;
        }

        public double Value
        {
            get => Progress.Value;
            private set => Progress.Value = value;
        }

        public double Maximum
        {
            get => Progress.Maximum;
            private set => Progress.Maximum = value;
        }

        public string Caption
        {
            get => txtCaption.Text;
            private set => txtCaption.Text = value;
        }

        public string Message
        {
            get => txtMessage.Text;
            private set => txtMessage.Text = value;
        }

        public void Start(string message, bool isIndeterminate = false)
        {
            Dispatcher.BeginInvoke(new Action(() =>
            {
                IsIndeterminate = isIndeterminate;
                Value = 0;
                // A zero Maximum makes UpdateControls hide the bar and show the ball grid.
                Maximum = 0;
                Message = message;
                Caption = "";
                UpdateControls();
            }));
        }

        public void Start(string message, double maximum)
        {
            Dispatcher.BeginInvoke(new Action(() =>
            {
                IsIndeterminate = false;
                Value = 0;
                Maximum = maximum;
                Message = message;
                Caption = "";
                UpdateControls();
            }));
        }

        public void Refresh()
        {
            // This only re-evaluates visibility, for example after SetCancel, which does not do so
            // itself.
            Dispatcher.BeginInvoke(new Action(UpdateControls));
        }

        private void UpdateControls()
        {
            Helper.SetVisibility(!string.IsNullOrEmpty(txtCaption.Text), txtCaption);
            Helper.SetVisibility(!string.IsNullOrEmpty(txtMessage.Text), txtMessage);
            // For example, a Maximum of 0.5 passes both this test and the next one, so the bar and
            // the balls are shown together.
            Helper.SetVisibility(Math.Abs(Progress.Maximum) > 0, Progress);
            Helper.SetVisibility(Math.Abs(Progress.Maximum) < 1, grdBalls);
            Helper.SetVisibility(_onCancel != null, CancelButton, Footer);
        }

        public void Set(double value)
        {
            Dispatcher.BeginInvoke(new Action(() =>
            {
                Value = value;
            }));
        }

        public void Reset(double value)
        {
            Dispatcher.BeginInvoke(new Action(() =>
            {
                IsIndeterminate = false;
                Value = 0;
                Maximum = value;
                UpdateControls();
            }));
        }

        public void SetTitle(string title, bool isIndeterminate = false)
        {
            Dispatcher.BeginInvoke(new Action(() =>
            {
                if (!string.IsNullOrEmpty(title))
                {
                    // A Label treats a single underscore as an access-key marker, so "My_File"
                    // becomes "My__File" to display literally. A null or empty title keeps the
                    // current one.
                    MainTitle.Content = title.Replace("_", "__");
                }

                IsIndeterminate = isIndeterminate;
                // Value is reset, but Maximum is kept from the previous Start or Reset.
                Value = 0;
                UpdateControls();
            }));
        }

        public void SetCaption(string caption)
        {
            Dispatcher.BeginInvoke(new Action(() =>
            {
                // Only the exact Environment.NewLine sequence is removed, so a lone "\n" on
                // Windows stays in the caption.
                caption = caption?.Replace(Environment.NewLine, "");
                Caption = caption;
                UpdateControls();
            }));
        }

        public void SetMessage(string message)
        {
            Dispatcher.BeginInvoke(new Action(() =>
            {
                Message = message;
                UpdateControls();
            }));
        }

        public void HideAndResetCancel()
        {
            // When called off the UI thread, the same method is re-queued on the dispatcher and
            // this call returns at once.
            if (!Dispatcher.CheckAccess())
            {
                Dispatcher.BeginInvoke(new Action(HideAndResetCancel));
                return;
            }
            Hide();
            CancelButton.IsEnabled = true;
        }

        public void ResetCancel()
        {
            if (!Dispatcher.CheckAccess())
            {
                Dispatcher.BeginInvoke(new Action(ResetCancel));
                return;
            }
            CancelButton.IsEnabled = true;
        }

        public void SetCancel(Action onCancel)
        {
            _onCancel = onCancel;
        }

        /// <summary>
        /// Cancel is not dispatched, because it touches controls directly and must run on the UI
        /// thread. The button stays disabled until ResetCancel or HideAndResetCancel re-enables it.
        /// </summary>
        public void Cancel()
        {
            Message = Babl.GetString("Cancelling");
            CancelButton.IsEnabled = false;
            Processes.Instance.Kill();
            _onCancel?.Invoke();
        }

        private void OnCancel(object sender, RoutedEventArgs e)
        {
            Cancel();
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            // IsClosing is set before base.OnClosing, so handlers of the Closing event already see
            // it as true.
            IsClosing = true;
            base.OnClosing(e);
            if (IsHidingOnClose)
            {
                e.Cancel = true;
                Hide();
            }

            // This check is independent of the hiding branch, so with the defaults a hidden window
            // still runs Cancel, including the process kill.
            if (IsAbortingOnClose)
            {
                Cancel();
            }
        }

        private void OnTitleBarMouseDown(object sender, MouseButtonEventArgs e)
        {
            // A double click on the title bar does not start a drag.
            if (e.ClickCount == 1)
            {
                DragMove();
            }
        }
    }
}
