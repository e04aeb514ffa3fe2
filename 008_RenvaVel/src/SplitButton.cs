using System.Windows.Controls;

namespace RenvaVel
{
    /// <summary>A button that opens its context menu when pressed; Current is the one whose menu is open.</summary>
    public class SplitButton : Button
    {
        public static SplitButton Current { get; private set; }

        protected override void OnClick()
        {
            if (ContextMenu != null)
            {
                ContextMenu.PlacementTarget = this;
                ContextMenu.Closed -= OnMenuClosed;
                ContextMenu.Closed += OnMenuClosed;
                Current = this;
                ContextMenu.IsOpen = true;
            }
            base.OnClick();
        }

        private void OnMenuClosed(object sender, System.Windows.RoutedEventArgs e)
        {
            if (Current == this)
                Current = null;
        }
    }
}
