using System.Windows.Input;

namespace RenvaVel
{
    /// <summary>
    /// List Commands
    /// </summary>
    public static class ListCommands
    {
        /// <summary>
        /// Items clear command.
        /// </summary>
        private static readonly RoutedUICommand clear;

        /// <summary>
        /// Item edit command.
        /// </summary>
        private static readonly RoutedUICommand edit;

        /// <summary>
        /// Item add command.
        /// </summary>
        private static readonly RoutedUICommand add;

        /// <summary>
        /// Constructor initializes the static data.
        /// </summary>
        static ListCommands()
        {
            clear = new RoutedUICommand("Clear", "Clear", typeof(ListCommands));
            edit = new RoutedUICommand("Edit", "Edit", typeof(ListCommands));
            // Add is the only command whose display text differs from its name.
            add = new RoutedUICommand("Add", "Add item", typeof(ListCommands));

            // Up/Down should be Shift+Up/Down, Alt+Up/Down just seems to work better in my tests
            ComponentCommands.MoveUp.InputGestures.Add(new KeyGesture(Key.Up, ModifierKeys.Alt, "Alt+Up"));
            // These gestures are added to the framework's shared MoveUp and MoveDown commands, so
            // they apply in every part of the application that binds them. They are added only
            // once some ListCommands member is first used, which runs this static constructor.
            ComponentCommands.MoveDown.InputGestures.Add(new KeyGesture(Key.Down, ModifierKeys.Alt, "Alt+Down"));
        }

        /// <summary>
        /// Performs an action on all list items.
        /// </summary>
        public static ICommand Clear
        {
            get { return clear; }
        }

        /// <summary>
        /// Edit selected list item.
        /// </summary>
        public static ICommand Edit
        {
            get { return edit; }
        }

        /// <summary>
        /// Add list item.
        /// </summary>
        public static ICommand Add
        {
            get { return add; }
        }

        /// <summary>
        /// Remove selected list items.
        /// </summary>
        public static ICommand Remove
        {
            // Remove, Copy, Paste and Save return the framework's application commands, so their
            // built-in gestures apply and handlers must bind those commands, not new ones.
            get { return ApplicationCommands.Delete; }
        }

        /// <summary>
        /// Copy selected list items to clipboard.
        /// </summary>
        public static ICommand Copy
        {
            get { return ApplicationCommands.Copy; }
        }

        /// <summary>
        /// Paste list items from clipboard.
        /// </summary>
        public static ICommand Paste
        {
            get { return ApplicationCommands.Paste; }
        }

        /// <summary>
        /// Save list to file.
        /// </summary>
        public static ICommand Save
        {
            // Save maps to SaveAs, so a SaveAs binding on the list handles it.
            get { return ApplicationCommands.SaveAs; }
        }
        
        /// <summary>
        /// Move list item up.
        /// </summary>
        public static ICommand MoveUp
        {
            get { return ComponentCommands.MoveUp; }
        }

        /// <summary>
        /// Move list item down.
        /// </summary>
        public static ICommand MoveDown
        {
            get { return ComponentCommands.MoveDown; }
        }
    }
}
