using System.Windows.Input;

namespace RenvaVel
{
    /// <summary>
    /// Contains commands for Export control.
    /// </summary>
    public static class ExportCommands
    {
        private static readonly RoutedCommand setDestination;
        private static readonly RoutedCommand destinationSettings;

        /// <summary>
        /// Constructor initializes the static data.
        /// </summary>
        static ExportCommands()
        {
            // Both commands are created once, when any ExportCommands member is first used.
            setDestination = new RoutedCommand("SetDestination", typeof(ExportCommands));
            destinationSettings = new RoutedCommand("DestinationSettings", typeof(ExportCommands));
            // F10 is bound only to DestinationSettings and fires only where a command binding
            // handles it; SetDestination has no key gesture.
            destinationSettings.InputGestures.Add(new KeyGesture(Key.F10, ModifierKeys.None, "F10"));
        }

        /// <summary>
        /// Gets exports destination file via dialog.
        /// </summary>
        public static ICommand SetDestination
        {
            get { return setDestination; }
        }

        /// <summary>
        /// Open destinations settings dialog.
        /// </summary>
        public static ICommand DestinationSettings
        {
            get { return destinationSettings; }
        }
    }
}
