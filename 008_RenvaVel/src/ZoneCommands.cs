namespace RenvaVel
{
    using System.Windows.Input;
    using WPFLocalizeExtension.Engine;

    /// <summary>
    /// Zone commands.
    /// 
    /// </summary>
    public static class ZoneCommands
    {
        private static readonly ICommand clear;
        private static readonly ICommand analyze;
        private static readonly ICommand create;
        private static readonly RoutedUICommand rename;
        private static readonly RoutedUICommand goTo;
        private static readonly ICommand assignValue;
        private static readonly ICommand assignField;
        private static readonly ICommand center;
        private static readonly ICommand increase;
        private static readonly ICommand decrease;
        private static readonly RoutedUICommand edit;
        private static readonly ICommand showValue;
        private static readonly ICommand clearResults;
        private static readonly ICommand read;
        private static readonly ICommand readAtOnce;
        private static readonly ICommand readAll;
        private static readonly ICommand copyImage;
        private static readonly ICommand sendToNotepad;
        private static readonly ICommand sendToWordpad;
        private static readonly ICommand sendToWord;
        private static readonly ICommand zoneWizard;

        /// <summary>
        /// Initializes the <see cref="ZoneCommands"/> class.
        /// 
        /// </summary>
        static ZoneCommands()
        {
            // Most of these are RoutedUICommand objects whose first argument is display text,
            // which is why some contain spaces, such as "Assign value".
            clear = new RoutedUICommand("Clear", "Clear", typeof(ZoneCommands));
            analyze = new RoutedUICommand("Analyze", "Analyze", typeof(ZoneCommands));
            create = new RoutedUICommand("Create", "Create", typeof(ZoneCommands));
            rename = new RoutedUICommand("Rename", "Rename", typeof(ZoneCommands));
            goTo = new RoutedUICommand("GoTo", "GoTo", typeof(ZoneCommands));
            // The text and the name differ here: "Assign value" is what the UI shows, while
            // "AssignValue" is the command's Name.
            assignValue = new RoutedUICommand("Assign value", "AssignValue", typeof(ZoneCommands));
            assignField = new RoutedUICommand("Assign field", "AssignField", typeof(ZoneCommands));
            center = new RoutedUICommand("Center", "Center", typeof(ZoneCommands));
            increase = new RoutedUICommand("Increase", "Increase", typeof(ZoneCommands));
            decrease = new RoutedUICommand("Decrease", "Decrease", typeof(ZoneCommands));
            edit = new RoutedUICommand("Edit", "Edit", typeof(ZoneCommands));
            showValue = new RoutedUICommand("ShowValue", "ShowValue", typeof(ZoneCommands));
            clearResults = new RoutedUICommand("Clear Results", "ClearResults", typeof(ZoneCommands));
            read = new RoutedUICommand("Read", "Read", typeof(ZoneCommands));
            // Read, ReadAtOnce and ReadAll are three separate commands; a handler for one does not
            // respond to the others.
            readAtOnce = new RoutedUICommand("Read at once", "ReadAtOnce", typeof(ZoneCommands));
            readAll = new RoutedUICommand("Read All", "ReadAll", typeof(ZoneCommands));
            copyImage = new RoutedUICommand("Copy Image", "CopyImage", typeof(ZoneCommands));
            sendToNotepad = new RoutedUICommand("Send to Notepad", "SendToNotepad", typeof(ZoneCommands));
            sendToWordpad = new RoutedUICommand("Send to Wordpad", "SendToWordpad", typeof(ZoneCommands));
            sendToWord = new RoutedUICommand("Send to Word", "SendToWord", typeof(ZoneCommands));
            // ZoneWizard alone is a plain RoutedCommand, so it has no Text for menu items to
            // display.
            zoneWizard = new RoutedCommand("ZoneWizard", typeof(ZoneCommands));
            // F2 renames and Alt+Enter edits; both fire only within a scope that has a matching
            // CommandBinding.
            rename.InputGestures.Add(new KeyGesture(Key.F2, ModifierKeys.None, "F2"));
            edit.InputGestures.Add(new KeyGesture(Key.Enter, ModifierKeys.Alt, "Alt+Enter"));
        }

        /// <summary>
        /// Gets the clear command.
        /// 
        /// </summary>
        /// <value>
        /// The clear command.
        /// </value>
        public static ICommand Clear
        {
            get
            {
                return clear;
            }
        }

        /// <summary>
        /// Gets the analyze command.
        /// 
        /// </summary>
        /// <value>
        /// The analyze command.
        /// </value>
        public static ICommand Analyze
        {
            get
            {
                return analyze;
            }
        }

        /// <summary>
        /// Gets the create command.
        /// 
        /// </summary>
        /// <value>
        /// The create command.
        /// </value>
        public static ICommand Create
        {
            get
            {
                return create;
            }
        }

        /// <summary>
        /// Gets the go to command.
        /// 
        /// </summary>
        /// <value>
        /// The go to.
        /// </value>
        public static ICommand GoTo
        {
            get
            {
                return goTo;
            }
        }

        /// <summary>
        /// Gets the assign value command.
        /// 
        /// </summary>
        /// <value>
        /// The assign value.
        /// </value>
        public static ICommand AssignValue
        {
            get
            {
                return assignValue;
            }
        }

        /// <summary>
        /// Gets the assign field command.
        /// 
        /// </summary>
        /// <value>
        /// The assign field.
        /// </value>
        public static ICommand AssignField
        {
            get
            {
                return assignField;
            }
        }

        /// <summary>
        /// Gets the center command.
        /// 
        /// </summary>
        /// <value>
        /// The center.
        /// </value>
        public static ICommand Center
        {
            get
            {
                return center;
            }
        }

        /// <summary>
        /// Gets the increase command.
        /// 
        /// </summary>
        /// <value>
        /// The increase.
        /// </value>
        public static ICommand Increase
        {
            get
            {
                return increase;
            }
        }

        /// <summary>
        /// Gets the decrease command.
        /// 
        /// </summary>
        /// <value>
        /// The decrease.
        /// </value>
        public static ICommand Decrease
        {
            get
            {
                return decrease;
            }
        }

        /// <summary>
        /// Gets the rename command.
        /// 
        /// </summary>
        /// <value>
        /// The rename.
        /// </value>
        public static ICommand Rename
        {
            get
            {
                return rename;
            }
        }

        /// <summary>
        /// Gets the edit command.
        /// 
        /// </summary>
        /// <value>
        /// The edit.
        /// </value>
        public static ICommand Edit
        {
            get
            {
                return edit;
            }
        }

        /// <summary>
        /// Gets the show value command.
        /// 
        /// </summary>
        /// <value>
        /// The show value.
        /// </value>
        public static ICommand ShowValue
        {
            get
            {
                return showValue;
            }
        }

        /// <summary>
        /// Gets the clear results command.
        /// 
        /// </summary>
        /// <value>
        /// The clear results.
        /// </value>
        public static ICommand ClearResults
        {
            get
            {
                return clearResults;
            }
        }

        /// <summary>
        /// Gets the read command.
        /// 
        /// </summary>
        /// <value>
        /// The read.
        /// </value>
        public static ICommand Read
        {
            get
            {
                return read;
            }
        }

        /// <summary>
        /// Gets the read at once command.
        /// 
        /// </summary>
        /// <value>
        /// The read at once.
        /// </value>
        public static ICommand ReadAtOnce
        {
            get
            {
                return readAtOnce;
            }
        }

        /// <summary>
        /// Gets the read all command.
        /// 
        /// </summary>
        /// <value>
        /// The read all.
        /// </value>
        public static ICommand ReadAll
        {
            get
            {
                return readAll;
            }
        }

        /// <summary>
        /// Gets the copy image command.
        /// 
        /// </summary>
        /// <value>
        /// The copy image.
        /// </value>
        public static ICommand CopyImage
        {
            get
            {
                return copyImage;
            }
        }

        /// <summary>
        /// Gets the send to notepad command.
        /// 
        /// </summary>
        /// <value>
        /// The send to notepad.
        /// </value>
        public static ICommand SendToNotepad
        {
            get
            {
                return sendToNotepad;
            }
        }

        /// <summary>
        /// Gets the send to wordpad command.
        /// 
        /// </summary>
        /// <value>
        /// The send to wordpad.
        /// </value>
        public static ICommand SendToWordpad
        {
            get
            {
                return sendToWordpad;
            }
        }

        /// <summary>
        /// Gets the send to word command.
        /// 
        /// </summary>
        /// <value>
        /// The send to word.
        /// </value>
        public static ICommand SendToWord
        {
            get
            {
                return sendToWord;
            }
        }

        /// <summary>
        /// Gets the zone wizard command.
        /// 
        /// </summary>
        /// <value>
        /// The zone wizard.
        /// </value>
        public static ICommand ZoneWizard
        {
            get
            {
                return zoneWizard;
            }
        }
    }
}
