/*
 * Defines the app's navigation routed commands and their key shortcuts in one static class. Some
 * members are new RoutedCommands, and others pass through WPF's built-in
 * System.Windows.Input.NavigationCommands objects. The static constructor runs RegisterShortcuts
 * once, before any member is first used and after every field initializer has created its command,
 * so the gestures attach to existing objects. The gestures added to or cleared from WPF's built-in
 * commands change those shared objects for the whole process, but only once this class has been
 * touched.
 */
using System.Windows.Input;
namespace RenvaVel
{
  public static class NavigationCommands
  {
    private static readonly ICommand searchText = new RoutedCommand("SearchText", typeof(NavigationCommands));
    private static readonly RoutedCommand searchPreviousText = new RoutedCommand("SearchPreviousText", typeof (NavigationCommands));
    private static readonly RoutedCommand searchNextText = new RoutedCommand("SearchNextText", typeof (NavigationCommands));
    private static readonly ICommand highlightField = new RoutedCommand("HighlightField", typeof(ViewerCommands));
    private static readonly ICommand zoomField = new RoutedCommand("ZoomField", typeof(ViewerCommands));
    private static readonly RoutedCommand up = new RoutedCommand("Up", typeof (NavigationCommands));
    private static readonly RoutedCommand firstImage = new RoutedCommand("FirstImage", typeof (NavigationCommands));
    private static readonly RoutedCommand lastImage = new RoutedCommand("LastImage", typeof (NavigationCommands));
    private static readonly RoutedCommand prevImage = new RoutedCommand("PrevImage", typeof (NavigationCommands));
    private static readonly RoutedCommand nextImage = new RoutedCommand("NextImage", typeof (NavigationCommands));
    private static readonly RoutedCommand prevField = new RoutedCommand("PrevField", typeof (NavigationCommands));
    private static readonly RoutedCommand nextField = new RoutedCommand("NextField", typeof (NavigationCommands));
    private static readonly RoutedCommand prevInvalidField = new RoutedCommand("PrevInvalidField", typeof (NavigationCommands));
    private static readonly RoutedCommand nextInvalidField = new RoutedCommand("NextInvalidField", typeof (NavigationCommands));
    private static readonly RoutedCommand shortcutFields = new RoutedCommand("ShortcutFields", typeof (NavigationCommands));
    private static readonly RoutedCommand shortcutOperations = new RoutedCommand("ShortcutOperations", typeof (NavigationCommands));

   /// <summary>
   /// C# runs every static field initializer before this body, so RegisterShortcuts never sees a
   /// null command.
   /// </summary>
   static NavigationCommands() => NavigationCommands.RegisterShortcuts();

    /// <summary>
    /// Inside the RenvaVel namespace the bare name NavigationCommands means this class, so WPF's
    /// commands need the full name. This property returns the built-in object itself, whose
    /// gestures RegisterShortcuts clears.
    /// </summary>
    public static ICommand Search => System.Windows.Input.NavigationCommands.Search;

    public static ICommand SearchText => NavigationCommands.searchText;

    public static ICommand SearchPreviousText => searchPreviousText;

    public static ICommand SearchNextText => searchNextText;

    public static ICommand BrowseBack => System.Windows.Input.NavigationCommands.BrowseBack;

    public static ICommand BrowseForward => System.Windows.Input.NavigationCommands.BrowseForward;

    /// <summary>
    /// Up is a new command, not WPF's. RegisterShortcuts gives it Backspace.
    /// </summary>
    public static ICommand Up => up;

    public static ICommand FirstPage => System.Windows.Input.NavigationCommands.FirstPage;

    public static ICommand LastPage => System.Windows.Input.NavigationCommands.LastPage;

    public static ICommand NextPage => System.Windows.Input.NavigationCommands.NextPage;

    public static ICommand PrevPage => System.Windows.Input.NavigationCommands.PreviousPage;

    public static ICommand FirstImage => firstImage;

    public static ICommand LastImage => lastImage;

    public static ICommand PrevImage => prevImage;

    public static ICommand NextImage => nextImage;

    /// <summary>
    /// PrevField and NextField get no key gesture in RegisterShortcuts.
    /// </summary>
    public static ICommand PrevField => prevField;

    public static ICommand NextField => nextField;

    public static ICommand PrevInvalidField => prevInvalidField;

    public static ICommand NextInvalidField => nextInvalidField;

    public static ICommand ShortcutFields => NavigationCommands.shortcutFields;

    public static ICommand ShortcutOperations => NavigationCommands.shortcutOperations;

    /// <summary>
    /// A gesture registered here fires its command only where an element on the command route has a
    /// CommandBinding that handles that command.
    /// </summary>
    private static void RegisterShortcuts()
    {
      // Search's gestures are cleared and none are added, so Search has no key of its own. F3 and
      // Shift+F3 go to SearchNextText and SearchPreviousText, leaving no key claimed by two
      // commands.
      System.Windows.Input.NavigationCommands.Search.InputGestures.Clear();
      NavigationCommands.searchPreviousText.InputGestures.Add(new KeyGesture(Key.F3, ModifierKeys.Shift, "Shift+F3"));
      NavigationCommands.searchNextText.InputGestures.Add(new KeyGesture(Key.F3, ModifierKeys.None, "F3"));
      // GoToPage has no property here, but Ctrl+G is added to WPF's shared command. Nothing clears
      // it, so its existing gestures stay.
      System.Windows.Input.NavigationCommands.GoToPage.InputGestures.Add(new KeyGesture(Key.G, ModifierKeys.Control, "Ctrl+G"));
      NavigationCommands.up.InputGestures.Add(new KeyGesture(Key.Back, ModifierKeys.None, "Backspace"));
      // Clear must come before Add. Clearing afterwards would also drop Alt+Left, and skipping the
      // clear would leave any other gestures, which could clash with Backspace on Up.
      System.Windows.Input.NavigationCommands.BrowseBack.InputGestures.Clear();
      System.Windows.Input.NavigationCommands.BrowseBack.InputGestures.Add(new KeyGesture(Key.Left, ModifierKeys.Alt, "Alt+Left"));
      // The same clear-then-add order leaves BrowseForward with Alt+Right as its only gesture.
      System.Windows.Input.NavigationCommands.BrowseForward.InputGestures.Clear();
      System.Windows.Input.NavigationCommands.BrowseForward.InputGestures.Add(new KeyGesture(Key.Right, ModifierKeys.Alt, "Alt+Right"));
      // Image navigation uses Alt with Home, End, Up and Down, so the plain keys stay unbound
      // here.
      NavigationCommands.firstImage.InputGestures.Add(new KeyGesture(Key.Home, ModifierKeys.Alt, "Alt+Home"));
      NavigationCommands.lastImage.InputGestures.Add(new KeyGesture(Key.End, ModifierKeys.Alt, "Alt+End"));
      NavigationCommands.prevImage.InputGestures.Add(new KeyGesture(Key.Up, ModifierKeys.Alt, "Alt+Up"));
      NavigationCommands.nextImage.InputGestures.Add(new KeyGesture(Key.Down, ModifierKeys.Alt, "Alt+Down"));
      // Ctrl+Shift+Tab goes to the previous invalid field and Ctrl+Tab to the next.
      NavigationCommands.prevInvalidField.InputGestures.Add(new KeyGesture(Key.Tab, ModifierKeys.Control | ModifierKeys.Shift, "Ctrl+Shift+Tab"));
      NavigationCommands.nextInvalidField.InputGestures.Add(new KeyGesture(Key.Tab, ModifierKeys.Control, "Ctrl+Tab"));
      // Key.D1 and Key.D2 are the top-row digit keys, so keypad 1 and 2 do not fire these
      // commands.
      NavigationCommands.shortcutFields.InputGestures.Add(new KeyGesture(Key.D1, ModifierKeys.Alt, "Alt+1"));
      NavigationCommands.shortcutOperations.InputGestures.Add(new KeyGesture(Key.D2, ModifierKeys.Alt, "Alt+2"));
    }
  }
}
