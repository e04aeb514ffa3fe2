using System.Windows.Input;

namespace RenvaVel
{
    /// <summary>
    /// <see cref="ContentDialog"/> commands.
    /// </summary>
    public static class ContentDialogCommands
    {
        private static readonly RoutedUICommand accept;
        private static readonly RoutedUICommand cancel;
        private static readonly RoutedUICommand details;

        /// <summary>
        /// Constructor initializes the static data.
        /// </summary>
        static ContentDialogCommands()
        {
            // Name and display text are the same plain strings, so any button or menu item taking
            // its label from the command shows this text unchanged.
            accept = new RoutedUICommand("Accept", "Accept", typeof(ContentDialogCommands));
            cancel = new RoutedUICommand("Cancel", "Cancel", typeof(ContentDialogCommands));
            // Details has no gesture; only controls bound to it invoke it.
            details = new RoutedUICommand("Details", "Details", typeof(ContentDialogCommands));
        }

        /// <summary>
        /// Accept dialog.
        /// </summary>
        public static ICommand Accept
        {
            get { return accept; }
        }

        /// <summary>
        /// Cancel dialog.
        /// </summary>
        public static ICommand Cancel
        {
            get { return cancel; }
        }

        /// <summary>
        /// Show details.
        /// </summary>
        public static ICommand Details
        {
            get { return details; }
        }
    }
}
