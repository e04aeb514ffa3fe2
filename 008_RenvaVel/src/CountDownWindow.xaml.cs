/*
 * A standalone window that runs the same countdown: a 10 ms DispatcherTimer counts down PauseDelay
 * seconds and then invokes the public OnScan action. Init reloads the counter on every window
 * activation and inside OnFinishScanning, just before the timer starts. The trigger, pause and
 * stop buttons each halt the timer first. Trigger then runs the scan, pause switches to the pause
 * state, and stop hides the window.
 */
using System;
using System.Windows;
using System.Windows.Threading;
using IPSxCore;
using WPFLocalizeExtension.Engine;

namespace RenvaVel
{
    public partial class CountDownWindow : Window
    {
        public Action OnScan;

        private int delay;
        private int count;
        private int oldDelay;
        private DispatcherTimer countDownTimer;
        private InputScanSettings scanSettings;

        public CountDownWindow(object data)
        {
            // data must be an InputScanSettings, because PauseDelay is read from the as-cast
            // result with no null check. The delay is fixed here and reused by every later Init.
            scanSettings = data as InputScanSettings;
            delay = scanSettings.PauseDelay;
            countDownTimer = new DispatcherTimer();
            countDownTimer.Interval = new TimeSpan(0, 0, 0, 0, 10);
            countDownTimer.Tick += CountDownTimerStep;

            InitializeComponent();
        }

        public void Init()
        {
            oldDelay = 0;
            count = delay * 100;
            CountDown.Text = delay.ToString() + " s";
        }

        private void CountDownTimerStep(object sender, EventArgs e)
        {
            // This local delay shadows the field and holds the count rounded to the nearest
            // second. For example, a count of 250 gives (250 + 50) / 100 = 3.
            int delay = ((count + 50) / 100);
            if (delay != oldDelay)
            {
                CountDown.Text = delay.ToString() + " s";
                oldDelay = delay;
            }
            if (count == 0)
            {
                // When count reaches zero, OnScan runs and then the timer stops. The count-- below
                // still executes, leaving count at -1 until Init runs again.
                if (OnScan != null)
                    OnScan();
                countDownTimer.Stop();
            }
            count--;
        }

        private void Window_Activated(object sender, EventArgs e)
        {
            // Each activation resets count to the full delay even while the timer is running, so
            // activating the window restarts a countdown that is already in progress.
            Init();
        }

        private void trigger_Click(object sender, RoutedEventArgs e)
        {
            if (countDownTimer.IsEnabled)
                countDownTimer.Stop();
            UpdateUI(CountDownState.Wait);

            if (OnScan != null)
                OnScan();
        }

        private void stop_Click(object sender, RoutedEventArgs e)
        {
            if (countDownTimer.IsEnabled)
                countDownTimer.Stop();
            this.Hide();
        }

        private void pause_Click(object sender, RoutedEventArgs e)
        {
            if (countDownTimer.IsEnabled)
                countDownTimer.Stop();
            UpdateUI(CountDownState.Pause);
        }

        private void UpdateUI(CountDownState state)
        {
            switch (state)
            {
                case CountDownState.Wait:
                    {
                        StopButton.IsEnabled = false;
                        TriggerButton.IsEnabled = false;
                        PauseButton.IsEnabled = false;
                        // The Wait and Pause texts are looked up through Babl.GetString, while the
                        // Start text is a fixed English string.
                        Info.Text = Babl.GetString("Scanning");
                    }
                    break;
                case CountDownState.Start:
                    {
                        StopButton.IsEnabled = true;
                        TriggerButton.IsEnabled = true;
                        PauseButton.IsEnabled = true;
                        Info.Text = "Counting down";
                    }
                    break;
                case CountDownState.Pause:
                    {
                        StopButton.IsEnabled = true;
                        TriggerButton.IsEnabled = true;
                        PauseButton.IsEnabled = false;
                        Info.Text = Babl.GetString("Pause");
                    }
                    break;
            }
        }

        public void StartScanning()
        {
            UpdateUI(CountDownState.Wait);
        }

        public void OnFinishScanning()
        {
            if (IsFocused == false)
                Focus();
            Init();
            // Init runs before Start so the first tick counts from the full delay instead of a
            // leftover count of -1.
            countDownTimer.Start();
            UpdateUI(CountDownState.Start);
        }
    }
}
