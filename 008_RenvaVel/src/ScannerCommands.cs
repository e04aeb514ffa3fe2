namespace RenvaVel
{
    using System.Windows.Input;
    using WPFLocalizeExtension.Engine;

    /// <summary>
    /// Scanner commands are shared static instances. A window binds them with CommandBindings, and
    /// none of them carries display text.
    /// </summary>
    public static class ScannerCommands
    {
        private static readonly RoutedCommand _setSource;
        private static readonly RoutedCommand _select;
        private static readonly RoutedCommand _settings;
        private static readonly RoutedCommand _scan;
        private static readonly RoutedCommand _scanToFile;
        private static readonly RoutedCommand _scanFromFiles;
        private static readonly RoutedCommand _attach;
        private static readonly RoutedCommand _insertBefore;
        private static readonly RoutedCommand _insertAfter;
        private static readonly RoutedCommand _stop;

        static ScannerCommands()
        {
            _setSource = new RoutedCommand("SetSource", typeof(ScannerCommands));
            // The name "Select" also appears in ImageCommands, but the two are separate objects,
            // so a binding for one does not handle the other.
            _select = new RoutedCommand("Select", typeof(ScannerCommands));
            _settings = new RoutedCommand("Settings", typeof(ScannerCommands));
            _scan = new RoutedCommand("Scan", typeof(ScannerCommands));
            _scanToFile = new RoutedCommand("ScanToFile", typeof(ScannerCommands));
            _scanFromFiles = new RoutedCommand("ScanFromFiles", typeof(ScannerCommands));
            _attach = new RoutedCommand("Attach", typeof(ScannerCommands));
            _insertBefore = new RoutedCommand("InsertBefore", typeof(ScannerCommands));
            _insertAfter = new RoutedCommand("InsertAfter", typeof(ScannerCommands));
            _stop = new RoutedCommand("Stop", typeof(ScannerCommands));

            // F4 starts a scan and Shift+F4 stops it. Both use the same key, so only the modifier
            // tells them apart.
            _scan.InputGestures.Add(new KeyGesture(Key.F4, ModifierKeys.None, "F4"));
            _stop.InputGestures.Add(new KeyGesture(Key.F4, ModifierKeys.Shift, "Shift+F4"));
            // F6 opens the scanner settings and has no modifier.
            _settings.InputGestures.Add(new KeyGesture(Key.F6, ModifierKeys.None, "F6"));
        }

        /// <summary>
        /// Gets the set source command.
        /// 
        /// </summary>
        /// <value>
        /// The set source command.
        /// </value>
        public static ICommand SetSource
        {
            get
            {
                return _setSource;
            }
        }

        /// <summary>
        /// Gets the select command.
        /// 
        /// </summary>
        /// <value>
        /// The select command.
        /// </value>
        public static ICommand Select
        {
            get
            {
                return _select;
            }
        }

        /// <summary>
        /// Gets the settings command.
        /// 
        /// </summary>
        /// <value>
        /// The settings command.
        /// </value>
        public static ICommand Settings
        {
            get
            {
                return _settings;
            }
        }

        /// <summary>
        /// Gets the scan command.
        /// 
        /// </summary>
        /// <value>
        /// The scan command.
        /// </value>
        public static ICommand Scan
        {
            get
            {
                return _scan;
            }
        }

        /// <summary>
        /// Gets the scan to file command.
        /// 
        /// </summary>
        /// <value>
        /// The scan to file command.
        /// </value>
        public static ICommand ScanToFile
        {
            get
            {
                return _scanToFile;
            }
        }

        /// <summary>
        /// Gets the scan from files command.
        /// 
        /// </summary>
        /// <value>
        /// The scan from files command.
        /// </value>
        public static ICommand ScanFromFiles
        {
            get
            {
                return _scanFromFiles;
            }
        }

        /// <summary>
        /// Attach, InsertBefore and InsertAfter have no gestures and can only be invoked through
        /// bound UI elements.
        /// </summary>
        public static ICommand Attach
        {
            get
            {
                return _attach;
            }
        }

        public static ICommand InsertBefore
        {
            get
            {
                return _insertBefore;
            }
        }

        public static ICommand InsertAfter
        {
            get
            {
                return _insertAfter;
            }
        }

        /// <summary>
        /// Gets the stop command.
        /// 
        /// </summary>
        /// <value>
        /// The stop command.
        /// </value>
        public static ICommand Stop
        {
            get
            {
                return _stop;
            }
        }
    }
}
