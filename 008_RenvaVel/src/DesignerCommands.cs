/*
 * Declares the designer's routed commands as static singletons, creates them once in the static
 * constructor and attaches keyboard shortcuts to several of them. The RoutedUICommand instances
 * carry menu text as well as a command name, while the plain RoutedCommand instances carry only a
 * name. All of them use this class as owner type. No handlers live here, so a command acts only
 * where a CommandBinding for it sits on the routed element path.
 */
namespace RenvaVel
{
    using System.Windows.Input;

    /// <summary>
    /// Designer commands.
    /// 
    /// </summary>
    public static class DesignerCommands
    {
        public static RoutedUICommand OpenFileMenu { get; }
        public static RoutedUICommand OpenCreate { get; }
        public static RoutedUICommand OpenOpen { get; }
        public static RoutedUICommand OpenManage { get; }
        public static RoutedCommand ShowWizard { get; }
        public static RoutedCommand ShowVideo { get; }
        public static RoutedCommand ShowSupport { get; }
        public static RoutedCommand ShowFeedback { get; }
        public static RoutedCommand ShowRefill { get; }
        public static RoutedCommand ShowUpdate { get; }
        public static RoutedCommand ShowUpgrade { get; }
        public static RoutedCommand ShowGetDemo { get; }
        public static RoutedCommand ShowBuyLicense { get; }
        /// <summary>
        /// Add and ShowProperties are exposed only as ICommand, so callers cannot reach their
        /// gestures. Remove is typed RoutedCommand so its InputGestures collection stays reachable,
        /// which the static constructor relies on.
        /// </summary>
        private static readonly ICommand add;
        private static readonly RoutedCommand remove;
        private static readonly ICommand showProperties;

        /// <summary>
        /// Gets the add command.
        /// 
        /// </summary>
        /// <value>
        /// The add.
        /// </value>
        public static ICommand Add
        {
            get
            {
                return add;
            }
        }

        /// <summary>
        /// Gets the remove command.
        /// 
        /// </summary>
        /// <value>
        /// The remove.
        /// </value>
        public static RoutedCommand Remove
        {
            get
            {
                return remove;
            }
        }

        /// <summary>
        /// Gets the show properties command.
        /// 
        /// </summary>
        /// <value>
        /// The show properties.
        /// </value>
        public static ICommand ShowProperties
        {
            get
            {
                return showProperties;
            }
        }

        /// <summary>
        /// Initializes the <see cref="DesignerCommands"/> class.
        /// 
        /// </summary>
        static DesignerCommands()
        {
            // For RoutedUICommand the first argument is the display text and the second is the
            // command name, so OpenManage shows its name as its text.
            OpenFileMenu = new RoutedUICommand("File", "OpenFileMenu", typeof(DesignerCommands));
            OpenCreate = new RoutedUICommand("Create", "OpenCreate", typeof(DesignerCommands));
            OpenOpen = new RoutedUICommand("Open", "OpenOpen", typeof(DesignerCommands));
            OpenManage = new RoutedUICommand("OpenManage", "OpenManage", typeof(DesignerCommands));
            // These plain RoutedCommand instances get a name and owner only, with no display text
            // of their own.
            ShowWizard = new RoutedCommand("Wizard", typeof(DesignerCommands));
            ShowVideo = new RoutedCommand("ShowVideo", typeof(DesignerCommands));
            ShowSupport = new RoutedCommand("ShowSupport", typeof(DesignerCommands));
            ShowFeedback = new RoutedCommand("ShowFeedback", typeof(DesignerCommands));
            ShowRefill = new RoutedCommand("ShowRefill", typeof(DesignerCommands));
            ShowUpdate = new RoutedCommand("ShowUpdate", typeof(DesignerCommands));
            ShowUpgrade = new RoutedCommand("ShowUpgrade", typeof(DesignerCommands));
            ShowGetDemo = new RoutedCommand("ShowGetDemo", typeof(DesignerCommands));
            ShowBuyLicense = new RoutedCommand("ShowBuyLicense", typeof(DesignerCommands));
            // Created as RoutedUICommand even where the field is typed ICommand, so the display
            // text is still there for anyone who casts back.
            add = new RoutedUICommand("Add", "Add", typeof(DesignerCommands));
            remove = new RoutedUICommand("Remove", "Remove", typeof(DesignerCommands));
            showProperties = new RoutedUICommand("Show Properties", "ShowProperties", typeof(DesignerCommands));

            OpenFileMenu.InputGestures.Add(new KeyGesture(Key.F, ModifierKeys.Alt, "Alt+F"));
            OpenFileMenu.InputGestures.Add(new KeyGesture(Key.I, ModifierKeys.Control, "Ctrl+I"));
            OpenCreate.InputGestures.Add(new KeyGesture(Key.N, ModifierKeys.Control, "Ctrl+N"));
            OpenOpen.InputGestures.Add(new KeyGesture(Key.O, ModifierKeys.Control, "Ctrl+O"));
            OpenManage.InputGestures.Add(new KeyGesture(Key.M, ModifierKeys.Control, "Ctrl+M"));

            // The Remove property reads the field assigned above, so this line must stay after
            // that assignment. The key bound is Alt+L.
            Remove.InputGestures.Add(new KeyGesture(Key.L, ModifierKeys.Alt, "Delete"));
            // F12 with no modifier raises ShowWizard wherever a binding for it is in scope.
            ShowWizard.InputGestures.Add(new KeyGesture(Key.F12, ModifierKeys.None, "F12"));
        }
    }
}
