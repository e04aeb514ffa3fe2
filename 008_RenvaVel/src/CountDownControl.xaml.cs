/*
 * Runs a seconds countdown inside that dialog and calls a scan callback when it reaches zero. Init
 * stores PauseDelay and the callback. OnFinishScanning reloads the tick counter and starts a 10 ms
 * DispatcherTimer, and the ticks count down until the callback fires and the timer stops. The
 * trigger button fires the callback at once, while pause and stop halt the timer. StartScanning
 * switches the buttons to the scanning state.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using IPSxCore;
using GalaSoft.MvvmLight.Messaging;
using WPFLocalizeExtension.Engine;

namespace RenvaVel
{
    public partial class CountDownControl : UserControl
    {
        public delegate void OnScan();
        /// <summary>
        /// _delay is in seconds, and _count holds the remaining 10 ms ticks, so a full countdown
        /// starts at _delay * 100.
        /// </summary>
        private int _delay;
        private int _count;
        /// <summary>
        /// This is the last whole-second value written to the label, so the text changes only when
        /// the rounded second changes.
        /// </summary>
        private int _oldDelay;
        private readonly DispatcherTimer _countDownTimer;
        private InputScanSettings _scanSettings;
        private OnScan _onScan;

        private static ContentDialog _countDownDialog;

        public CountDownControl()
        {
            _countDownTimer = new DispatcherTimer
            {
                Interval = new TimeSpan(0, 0, 0, 0, 10)
            };
            _countDownTimer.Tick += CountDownTimerStep;

            InitializeComponent();
        }

        public void Init(object data, OnScan onScan)
        {
            // If data is not an InputScanSettings, the method returns before touching any field,
            // and the earlier settings and callback stay in place.
            _scanSettings = data as InputScanSettings;
            if (_scanSettings is null)
                return;
            _onScan = onScan;
            _delay = _scanSettings.PauseDelay;
            _oldDelay = 0;
            // For example, a PauseDelay of 3 gives 300 ticks, which is nominally 3 seconds at 10
            // ms per tick.
            _count = _delay * 100;
            CountDown.Text = _delay.ToString() + " s";
        }

        private void CountDownTimerStep(object sender, EventArgs e)
        {
            // This rounds to the nearest second. With _delay 5, the label reads 5 s until _count
            // falls to 449, where (449 + 50) / 100 = 4. At _count 0 it reads 0 s.
            var delay = ((_count + 50) / 100);
            if (delay != this._oldDelay)
            {
                CountDown.Text = delay + " s";
                this._oldDelay = delay;
            }
            if (this._count == 0)
            {
                // The callback runs only while the shared dialog reports IsLoaded, but the timer
                // stops either way. The decrement below still runs once, so _count sits at -1
                // until OnFinishScanning reloads it.
                if (_countDownDialog.IsLoaded == true)
                    this._onScan?.Invoke();
                this._countDownTimer.Stop();
            }
            this._count--;
        }

        private void StopTimer()
        {
            if (_countDownTimer.IsEnabled == true)
                _countDownTimer.Stop();

        }

        private void trigger_Click(object sender, RoutedEventArgs e)
        {
            StopTimer();
            UpdateUI(CountDownState.Wait);

            if (_onScan != null)
                _onScan();
        }

        private void pause_Click(object sender, RoutedEventArgs e)
        {
            StopTimer();
            UpdateUI(CountDownState.Pause);
        }

        private void stop_Click(object sender, RoutedEventArgs e)
        {
            StopTimer();
            _countDownDialog.Hide();
        }

        private void UpdateUI(CountDownState state)
        {
            switch (state)
            {
                case CountDownState.Wait:
                    {
                        // The Wait state disables all three buttons. Unlike Start and Pause, it
                        // leaves AnimWaiter's visibility unchanged.
                        StopButton.IsEnabled = false;
                        TriggerButton.IsEnabled = false;
                        PauseButton.IsEnabled = false;
                        Info.Text = "Scanning ...";
                    }
                    break;
                case CountDownState.Start:
                    {
                        StopButton.IsEnabled = true;
                        TriggerButton.IsEnabled = true;
                        PauseButton.IsEnabled = true;
                        Info.Text = "Counting down";
                        AnimWaiter.Visibility = Visibility.Hidden;
                    }
                    break;
                case CountDownState.Pause:
                    {
                        StopButton.IsEnabled = true;
                        TriggerButton.IsEnabled = true;
                        PauseButton.IsEnabled = false;
                        Info.Text = "Pause";
                        AnimWaiter.Visibility = Visibility.Hidden;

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

            // Setting _oldDelay to 0 makes the first tick rewrite the label. With _delay 0, the
            // first tick finds _count already 0 and fires the callback at once.
            this._oldDelay = 0;
            this._count = this._delay * 100;
            this.CountDown.Text = this._delay.ToString() + " s";
            this._countDownTimer.Start();
            UpdateUI(CountDownState.Start);
        }
    }
}
