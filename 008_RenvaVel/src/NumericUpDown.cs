using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;

namespace RenvaVel
{
    /// <summary>
    /// A number box with up and down buttons, held between MinValue and MaxValue. OnError marks the
    /// box red (set by the owner when the value breaks a rule of its own).
    /// </summary>
    public class NumericUpDown : CustomControl
    {
        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register("Value", typeof(double), typeof(NumericUpDown),
            new FrameworkPropertyMetadata(0d, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnValuePropertyChanged, CoerceValue));
        public static readonly DependencyProperty MinValueProperty = DependencyProperty.Register("MinValue", typeof(double), typeof(NumericUpDown), new PropertyMetadata(0d));
        public static readonly DependencyProperty MaxValueProperty = DependencyProperty.Register("MaxValue", typeof(double), typeof(NumericUpDown), new PropertyMetadata(double.MaxValue));
        public static readonly DependencyProperty OnErrorProperty = DependencyProperty.Register("OnError", typeof(bool), typeof(NumericUpDown),
            new PropertyMetadata(false, (d, e) => ((NumericUpDown)d)._text.BorderBrush = (bool)e.NewValue ? Brushes.Red : SystemColors.ControlDarkBrush));

        private readonly TextBox _text = new TextBox { VerticalContentAlignment = VerticalAlignment.Center };

        public event RoutedPropertyChangedEventHandler<double> ValueChanged;

        public NumericUpDown()
        {
            var up = new RepeatButton { Content = "\u25B2", FontSize = 6, Padding = new Thickness(2, 0, 2, 0) };
            var down = new RepeatButton { Content = "\u25BC", FontSize = 6, Padding = new Thickness(2, 0, 2, 0) };
            up.Click += (s, e) => Value += Increment;
            down.Click += (s, e) => Value -= Increment;
            var buttons = new UniformGrid { Rows = 2, Columns = 1 };
            buttons.Children.Add(up);
            buttons.Children.Add(down);
            var panel = new DockPanel();
            DockPanel.SetDock(buttons, Dock.Right);
            panel.Children.Add(buttons);
            panel.Children.Add(_text);
            Content = panel;
            _text.Text = Value.ToString(CultureInfo.CurrentCulture);
            _text.LostFocus += (s, e) => ReadText();
            _text.KeyDown += (s, e) => { if (e.Key == System.Windows.Input.Key.Enter) ReadText(); };
        }

        public double Value
        {
            get { return (double)GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }

        public double MinValue
        {
            get { return (double)GetValue(MinValueProperty); }
            set { SetValue(MinValueProperty, value); }
        }

        public double MaxValue
        {
            get { return (double)GetValue(MaxValueProperty); }
            set { SetValue(MaxValueProperty, value); }
        }

        /// <summary>Other names of MinValue/MaxValue (013's stamp editors set these).</summary>
        public double Minimum { get { return MinValue; } set { MinValue = value; } }

        public double Maximum { get { return MaxValue; } set { MaxValue = value; } }

        /// <summary>The step of the up and down buttons.</summary>
        public double Increment { get; set; } = 1;

        public bool OnError
        {
            get { return (bool)GetValue(OnErrorProperty); }
            set { SetValue(OnErrorProperty, value); }
        }

        private void ReadText()
        {
            if (double.TryParse(_text.Text, NumberStyles.Float, CultureInfo.CurrentCulture, out var value))
                Value = value;
            _text.Text = Value.ToString(CultureInfo.CurrentCulture);
        }

        private static object CoerceValue(DependencyObject d, object value)
        {
            var control = (NumericUpDown)d;
            return Math.Max(control.MinValue, Math.Min(control.MaxValue, (double)value));
        }

        private static void OnValuePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var control = (NumericUpDown)d;
            control._text.Text = ((double)e.NewValue).ToString(CultureInfo.CurrentCulture);
            control.ValueChanged?.Invoke(control, new RoutedPropertyChangedEventArgs<double>((double)e.OldValue, (double)e.NewValue));
        }
    }
}
