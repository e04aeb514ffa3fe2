/*
 * Displays one stack element in WPF and reports user actions to whoever owns it. Setting Element
 * binds the element, rebuilds the child area from its settings UI and refreshes the visuals.
 * Update reflects selection and expansion, and shows the toggle only when a settings control
 * exists. The click and toggle handlers change no state themselves; they raise ElementChanged for
 * the owner to act on.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;

namespace DraneTia
{
    /// <summary>
    /// Interaction logic for OperationStackElement.xaml
    /// </summary>
    public partial class OperationStackElement : UserControl
    {
        /// <summary>
        /// Static, so every instance shares the brush; Update looks it up on first use.
        /// </summary>
        static private Brush _brush;

        public OperationStackElement()
        {
            InitializeComponent();
        }

        public StackElement Element
        {
            get { return DataContext as StackElement; }
            set
            {
                DataContext = value;
                // Cleared first so that assigning a new element replaces the old settings control
                // instead of adding beside it.
                Control.Children.Clear();
                Control c = value.Settings.CreateUserInterface(null);
                if (c != null)
                    Control.Children.Add(c);
                Update();
            }
        }

        public void Update()
        {
            StackElement e = Element;
            if (e == null)
                return;

            if (_brush == null)
                _brush = (Brush)FindResource("PrimaryColorBrush");

            ctlName.Foreground = e.IsSelected ? _brush : Brushes.Black;
            // Hidden when CreateUserInterface returned null, since there is nothing to expand.
            ctlToggle.Visibility = Control.Children.Count > 0 ? Visibility.Visible : Visibility.Collapsed;
            Content.Visibility = e.IsExpanded ? Visibility.Visible : Visibility.Collapsed;
            ctlToggle.IsChecked = e.IsExpanded;
        }

        public delegate void ElementChangedEventHandler(OperationStackElement s, OperationStackEvent e);
        public event ElementChangedEventHandler ElementChanged;

        private void SendEvent(OperationStackEvent e)
        {
            // Checked first so raising the event with no subscribers does not throw.
            if (ElementChanged != null)
                ElementChanged(this, e);
        }

        private void OnDelete(object sender, MouseButtonEventArgs e)
        {
            SendEvent(OperationStackEvent.Delete);
        }

        private void OnSelect(object sender, MouseButtonEventArgs e)
        {
            SendEvent(OperationStackEvent.Select);
        }

        private void OnToggle(object sender, RoutedEventArgs e)
        {
            // IsChecked is nullable, so an indeterminate (null) state is reported as Collapse.
            SendEvent(ctlToggle.IsChecked == true ? OperationStackEvent.Expand : OperationStackEvent.Collapse);
        }
    }
}
