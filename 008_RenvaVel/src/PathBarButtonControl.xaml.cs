/*
 * A split button for a path bar, with a primary part and a secondary arrow part whose visual
 * states are set by hand through VisualStateManager. The arrow turns to 90 degrees while the
 * secondary part is pressed. Two static fields, shared by every instance, record which button
 * holds its secondary part pressed and which button the mouse is over. While a secondary part is
 * held, other buttons skip their hover look, and ReleaseLastButton passes the pressed state to the
 * button under the mouse, if any. Clicks on either part are re-raised as PrimaryButtonClick or
 * SecondaryButtonClick.
 */
using System.Runtime.CompilerServices;

namespace RenvaVel
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Windows.Media;
    using System.Windows.Media.Animation;

    /// <summary>
    /// Interaction logic for PathBarButtonControl.xaml
    /// </summary>
    public partial class PathBarButtonControl : UserControl
    {
        /// <summary>
        /// Set on secondary mouse down and cleared on release. While it is set, leaving the button
        /// keeps its pressed look.
        /// </summary>
        private bool secondaryIsPressed;
        /// <summary>
        /// The button whose secondary part is held, shared across all instances, or null when none
        /// is.
        /// </summary>
        private static PathBarButtonControl lastButtonPressed;
        /// <summary>
        /// The button the mouse is currently over. It is cleared on mouse leave.
        /// </summary>
        private static PathBarButtonControl lastButtonEntered;

        public void ReleaseSecondaryButton()
        {
            secondaryIsPressed = false;
            VisualStateManager.GoToState(PrimaryButton, "MyNormal", true);
            VisualStateManager.GoToState(SecondaryButton, "MyNormal", true);
            RotateArrow(0);
            // If the mouse is over a button, that button's secondary part is pressed as if
            // clicked, so the held state moves to it. The handler ignores its arguments, so nulls
            // are passed.
            if (lastButtonEntered != null)
            {
                lastButtonEntered.SecondaryButton_PreviewMouseDown(null, null);
            }
        }

        public bool DisplaySecondaryButton
        {
            get { return (bool) GetValue(DisplaySecondaryButtonProperty); }
            set { SetValue(DisplaySecondaryButtonProperty, value); }
        }

        public string PrimaryButtonContent 
        { 
            get { return (string) GetValue(PrimaryButtonContentProperty); }
            set { SetValue(PrimaryButtonContentProperty, value); }
        }
        public object PrimaryButtonTag 
        { 
            get { return GetValue(PrimaryButtonTagProperty); }
            set { SetValue(PrimaryButtonTagProperty, value); }
        }
        public object SecondaryButtonTag 
        { 
            get { return GetValue(SecondaryButtonTagProperty); }
            set { SetValue(SecondaryButtonTagProperty, value); }
        }

        /// <summary>
        /// Registered without metadata, so DisplaySecondaryButton defaults to false and the other
        /// properties default to null.
        /// </summary>
        public static readonly DependencyProperty DisplaySecondaryButtonProperty =
            DependencyProperty.Register("DisplaySecondaryButton", typeof (bool), typeof (PathBarButtonControl));

        public static readonly DependencyProperty PrimaryButtonContentProperty = 
            DependencyProperty.Register("PrimaryButtonContent", typeof (string), typeof (PathBarButtonControl));

        public static readonly DependencyProperty PrimaryButtonTagProperty =
            DependencyProperty.Register("PrimaryButtonTag", typeof (object), typeof (PathBarButtonControl));

        public static readonly DependencyProperty SecondaryButtonTagProperty =
            DependencyProperty.Register("SecondaryButtonTag", typeof (object), typeof (PathBarButtonControl));

        public event RoutedEventHandler PrimaryButtonClick;
        public event RoutedEventHandler SecondaryButtonClick;

        public PathBarButtonControl()
        {
            // Lets the XAML bind to the dependency properties on the control itself.
            DataContext = this;
            InitializeComponent();
        }

        private void PrimaryButton_Click(object sender, RoutedEventArgs e)
        {
            if (PrimaryButtonClick != null)
            {
                // Forwards the inner button as sender, not this control.
                PrimaryButtonClick(sender, e);
            }
        }

        private void SecondaryButton_Click(object sender, RoutedEventArgs e)
        {
            if (SecondaryButtonClick != null)
            {
                SecondaryButtonClick(sender, e);
            }
        }

        private void Grid_MouseEnter(object sender, MouseEventArgs e)
        {
            // Hover looks are skipped while any button's secondary part is held.
            if (lastButtonPressed == null)
            {
                VisualStateManager.GoToState(PrimaryButton, "MyMouseOver", true);
                VisualStateManager.GoToState(SecondaryButton, "MyMouseOver", true);
            }
            lastButtonEntered = this;
        }

        private void Grid_MouseLeave(object sender, MouseEventArgs e)
        {
            // A held secondary part keeps both parts pressed and the arrow turned when the mouse
            // leaves.
            if (!secondaryIsPressed)
            {
                VisualStateManager.GoToState(PrimaryButton, "MyNormal", true);
                VisualStateManager.GoToState(SecondaryButton, "MyNormal", true);

                RotateArrow(0);
            }
            lastButtonEntered = null;
        }

        private void PrimaryButton_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            VisualStateManager.GoToState(PrimaryButton, "MyPressed", true);
        }

        private void PrimaryButton_PreviewMouseUp(object sender, MouseButtonEventArgs e)
        {
            // Also clears the shared pressed marker, so hover looks return on every button.
            secondaryIsPressed = false;
            lastButtonPressed = null;
            VisualStateManager.GoToState(PrimaryButton, "MyMouseOver", true);
        }

        private void SecondaryButton_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            secondaryIsPressed = true;
            lastButtonPressed = this;
            VisualStateManager.GoToState(SecondaryButton, "MyPressed", true);
            RotateArrow(90);

            // The primary part is pressed too, so the whole button looks pressed.
            VisualStateManager.GoToState(PrimaryButton, "MyPressed", true);
        }

        private void SecondaryButton_PreviewMouseUp(object sender, MouseButtonEventArgs e)
        {
            // The matching mouse down sets secondaryIsPressed, so the hover look returns here only
            // after the flag has been cleared.
            if (!secondaryIsPressed)
            {
                VisualStateManager.GoToState(SecondaryButton, "MyMouseOver", true);
            }
        }

        private void RotateArrow(double angle)
        {
            // Animates over 100 ms from the current angle. The image's RenderTransform must be a
            // TransformGroup whose third child is a RotateTransform, or the casts throw.
            var da = new DoubleAnimation
            {
                To = angle,
                Duration = new Duration(new System.TimeSpan(0, 0, 0, 0, 100))
            };
            ((RotateTransform) ((TransformGroup) image.RenderTransform).Children[2]).BeginAnimation(RotateTransform.AngleProperty, da);
        }

        public static void ReleaseLastButton()
        {
            if (lastButtonPressed != null)
            {
                // The shared field is cleared before releasing because ReleaseSecondaryButton may
                // press the hovered button, which sets the field again. Clearing it afterwards
                // would wipe that.
                var button = lastButtonPressed;
                lastButtonPressed = null;
                button.ReleaseSecondaryButton();
            }
        }
    }
}
