/*
 * Shows one Achievement in a borderless modal window that closes itself 15 seconds after
 * construction unless the user closes it first. The static ShowDialog builds the window and sets
 * its owner, defaulting to the application's main window, so CenterOwner has a window to center
 * on. It then blocks until the dialog closes. The animCup storyboard starts when the window has
 * loaded.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using IPSxCore;

namespace RenvaVel
{
    public partial class AchievementDoneDialog : Window
    {
        private DispatcherTimer _timer;

        public static readonly DependencyProperty AchievementProperty = DependencyProperty.Register("Achievement",
            typeof(Achievement), typeof(AchievementDoneDialog));

        public Achievement Achievement
        {
            get { return (Achievement) GetValue(AchievementProperty); }
            set { SetValue(AchievementProperty, value); }
        }

        public AchievementDoneDialog(Achievement achievement)
        {
            Achievement = achievement;
            // The achievement itself is the data context, so XAML bindings refer to its members
            // directly.
            DataContext = Achievement;
            InitializeComponent();
            WindowStyle = WindowStyle.None;
            AllowsTransparency = false;
            WindowStartupLocation = WindowStartupLocation.CenterOwner;
            SizeToContent = SizeToContent.Width;
            Height = 120;
            ResizeMode = ResizeMode.NoResize;
            // This DispatcherTimer constructor starts the timer at once, on the dispatcher of the
            // constructing thread. Its tick closes the window.
            _timer = new DispatcherTimer(TimeSpan.FromSeconds(15), DispatcherPriority.Input,
                (o, e) => Close(), Dispatcher.CurrentDispatcher);
        }

        private void OnClose(object sender, RoutedEventArgs e)
        {
            // Stopping the timer first keeps its tick from calling Close on a window that is
            // already closed.
            DisposeTimer();
            Close();
        }

        public static bool? ShowDialog(Achievement achievement, Window owner=null)
        {
            var dialog = new AchievementDoneDialog(achievement)
            {
                Owner = owner ?? Application.Current.MainWindow
            };

            return dialog.ShowDialog();
        }

        void OnTitleBarMouseDown(object sender, MouseButtonEventArgs e)
        {
            // Only a single click starts a drag, so a double-click on the title bar does not.
            if (e.ClickCount == 1)
                DragMove();
        }

        private void DisposeTimer()
        {
            if (_timer != null)
            {
                _timer.Stop();
                _timer = null;
            }
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            var animCup = (System.Windows.Media.Animation.Storyboard)FindResource("animCup");
            animCup.Begin(this);
        }
    }
}
