/*
 * Collects the routed commands for the image viewer in one static class. They cover panning,
 * zooming, text highlight and selection, colour display and checks, page filters and
 * image-processing operations. Most are created in private static fields and exposed through
 * read-only ICommand properties. Zoom, ZoomDecrease and ZoomIncrease return WPF's built-in
 * commands instead. The static constructor adds the keyboard shortcuts once, after every field
 * initializer has run. Its changes to WPF's zoom commands apply to those shared objects
 * process-wide, but only after this class is first touched.
 */
using System.Windows.Input;
namespace RenvaVel
{
  public static class ViewerCommands
  {
    /// <summary>
    /// Plain RoutedCommand entries carry only a name and owner type, with no display text.
    /// </summary>
    private static readonly RoutedCommand pan = new RoutedCommand("Pan", typeof(ViewerCommands));
    private static readonly ICommand zoomArea = new RoutedCommand("ZoomArea", typeof(ViewerCommands));
    private static readonly ICommand highlightText = new RoutedCommand("HighlightText", typeof(ViewerCommands));
    private static readonly ICommand selectText = new RoutedCommand("SelectText", typeof(ViewerCommands));
    /// <summary>
    /// A RoutedUICommand's first argument, here "Actual size", is its Text, which UI such as a menu
    /// item can show as a label.
    /// </summary>
    private static readonly RoutedUICommand zoomActualSize = new RoutedUICommand("Actual size", "ZoomActualSize", typeof (ViewerCommands));
    private static readonly RoutedCommand moveLeft = new RoutedCommand("MoveLeft", typeof(ViewerCommands));
    private static readonly RoutedCommand moveRight = new RoutedCommand("MoveRight", typeof(ViewerCommands));
    private static readonly RoutedUICommand zoomFitPage = new RoutedUICommand("Fit page", "ZoomFitPage", typeof (ViewerCommands));
    private static readonly ICommand zoomFitWidth = new RoutedUICommand("Fit width", "ZoomFitWidth", typeof(ViewerCommands));
    private static readonly ICommand zoomFitHeight = new RoutedUICommand("Fit height", "ZoomFitHeight", typeof(ViewerCommands));
    private static readonly ICommand showScrollBar = new RoutedCommand("ShowScrollBar", typeof(ViewerCommands));
    private static readonly ICommand showNavigator = new RoutedCommand("ShowNavigator", typeof(ViewerCommands));
    /// <summary>
    /// The Show and Check entries for colour, grayscale and black and white are RoutedUICommands,
    /// so each carries display text like those of the zoom-fit commands.
    /// </summary>
    private static readonly RoutedUICommand showColor = new RoutedUICommand("Show Color", "ShowColor", typeof (ViewerCommands));
    private static readonly RoutedUICommand showGrayscale = new RoutedUICommand("Show Grayscale", "ShowGrayscale", typeof (ViewerCommands));
    private static readonly RoutedUICommand showBlackAndWhite = new RoutedUICommand("Show Black and white", "ShowBlackAndWhite", typeof (ViewerCommands));
    private static readonly RoutedUICommand checkColor = new RoutedUICommand("Check Color", "CheckColor", typeof (ViewerCommands));
    private static readonly RoutedUICommand checkGrayscale = new RoutedUICommand("Check Grayscale", "CheckGrayscale", typeof (ViewerCommands));
    private static readonly RoutedUICommand checkBlackAndWhite = new RoutedUICommand("Check Black and white", "CheckBlackAndWhite", typeof(ViewerCommands));
    private static readonly RoutedCommand showDeletedPages = new RoutedCommand("ShowDeletedPages", typeof (ViewerCommands));
    private static readonly RoutedCommand showAttachedPages = new RoutedCommand("ShowAttachedPages", typeof (ViewerCommands));
    private static readonly RoutedCommand showNoFilterPages = new RoutedCommand("ShowNoFilterPages", typeof(ViewerCommands));
    /// <summary>
    /// The field sideDeletedPages backs the HideDeletedPages property, and the command's Name is
    /// also HideDeletedPages.
    /// </summary>
    private static readonly RoutedCommand sideDeletedPages = new RoutedCommand("HideDeletedPages", typeof (ViewerCommands));
    private static readonly RoutedCommand isInvalidNode = new RoutedCommand("IsInvalidNode", typeof(ViewerCommands));
    /// <summary>
    /// The Ip commands each have a name but no gesture. Any effect comes only from a CommandBinding
    /// that handles them.
    /// </summary>
    private static readonly RoutedCommand ipContrastB = new RoutedCommand("IpContrastB", typeof(ViewerCommands));
    private static readonly RoutedCommand ipCrop = new RoutedCommand("IpCrop", typeof(ViewerCommands));
    private static readonly RoutedCommand ipNegative = new RoutedCommand("IpNegative", typeof(ViewerCommands));
    private static readonly RoutedCommand ipBinarize = new RoutedCommand("IpBinarize", typeof(ViewerCommands));
    private static readonly RoutedCommand ipGrayscale = new RoutedCommand("IpGrayscale", typeof(ViewerCommands));
    private static readonly RoutedCommand ipColorDropOut = new RoutedCommand("IpColorDropOut", typeof(ViewerCommands));
    private static readonly RoutedCommand ipAutoRotate = new RoutedCommand("IpAutoRotate", typeof(ViewerCommands));
    private static readonly RoutedCommand ipRotate90 = new RoutedCommand("IpRotate90", typeof(ViewerCommands));
    private static readonly RoutedCommand ipRotate180 = new RoutedCommand("IpRotate180", typeof(ViewerCommands));
    private static readonly RoutedCommand ipRotate270 = new RoutedCommand("IpRotate270", typeof(ViewerCommands));
    private static readonly RoutedCommand ipDeskew = new RoutedCommand("IpDeskew", typeof(ViewerCommands));
    private static readonly RoutedCommand ipDespeckle = new RoutedCommand("IpDespeckle", typeof(ViewerCommands));
    private static readonly RoutedCommand ipLineRemoval = new RoutedCommand("IpLineRemoval", typeof(ViewerCommands));
    private static readonly RoutedCommand ipLineRemovalVertical = new RoutedCommand("IpLineRemovalVertical", typeof(ViewerCommands));
    private static readonly RoutedCommand ipLineRemovalHorizontal = new RoutedCommand("IpLineRemovalHorizontal", typeof(ViewerCommands));
    private static readonly RoutedCommand ipBlackBorderRemoval = new RoutedCommand("IpBlackBorderRemoval", typeof(ViewerCommands));
    private static readonly RoutedCommand ipRemovePunchHole = new RoutedCommand("IpRemovePunchHole", typeof(ViewerCommands));
    private static readonly RoutedCommand ipRemoveDither = new RoutedCommand("IpRemoveDither", typeof(ViewerCommands));
    private static readonly RoutedCommand ipStamp = new RoutedCommand("IpStamp", typeof(ViewerCommands));
    private static readonly RoutedCommand ipStampImage = new RoutedCommand("IpStampImage", typeof(ViewerCommands));
    private static readonly RoutedCommand ipStampBarcode = new RoutedCommand("IpStampBarcode", typeof(ViewerCommands));
    private static readonly RoutedCommand ipDownscale = new RoutedCommand("IpDownscale", typeof(ViewerCommands));
    private static readonly RoutedCommand ipPerspectiveCorrection = new RoutedCommand("IpPerspectiveCorrection", typeof(ViewerCommands));

    /// <summary>
    /// These use the parameterless constructor, so they have no Name, owner type or gesture. Unlike
    /// the others, they are exposed as public readonly fields rather than through a property.
    /// </summary>
    public static readonly ICommand HomeCommand = new RoutedCommand();
    public static readonly ICommand EndCommand = new RoutedCommand();

   /// <summary>
   /// The static constructor body runs after all the field initializers above, so RegisterShortcuts
   /// finds zoomFitPage and zoomActualSize already created.
   /// </summary>
   static ViewerCommands() => RegisterShortcuts();

    public static ICommand Pan => pan;

    public static ICommand ZoomArea => ViewerCommands.zoomArea;

    public static ICommand HighlightText => ViewerCommands.highlightText;

    public static ICommand SelectText => ViewerCommands.selectText;

    /// <summary>
    /// These three return WPF's shared command objects, so a binding to ViewerCommands.Zoom and one
    /// to System.Windows.Input.NavigationCommands.Zoom target the same command.
    /// </summary>
    public static ICommand Zoom => System.Windows.Input.NavigationCommands.Zoom;

    public static ICommand ZoomDecrease => System.Windows.Input.NavigationCommands.DecreaseZoom;

    public static ICommand ZoomIncrease => System.Windows.Input.NavigationCommands.IncreaseZoom;

    /// <summary>
    /// MoveLeft and MoveRight get no gesture in RegisterShortcuts.
    /// </summary>
    public static ICommand MoveLeft => moveLeft;

    public static ICommand MoveRight => moveRight;

    public static ICommand ZoomActualSize => zoomActualSize;

    public static ICommand ZoomFitPage => zoomFitPage;

    public static ICommand ZoomFitWidth => ViewerCommands.zoomFitWidth;

    public static ICommand ZoomFitHeight => ViewerCommands.zoomFitHeight;

    public static ICommand ShowScrollBar => ViewerCommands.showScrollBar;

    public static ICommand ShowNavigator => ViewerCommands.showNavigator;

        public static ICommand ShowColor => showColor;
        public static ICommand ShowGrayscale => showGrayscale;
        public static ICommand ShowBlackAndWhite => showBlackAndWhite;

        public static ICommand CheckColor => checkColor;
        public static ICommand CheckGrayscale => checkGrayscale;
        public static ICommand CheckBlackAndWhite => checkBlackAndWhite;

    /// <summary>
    /// The page filter commands have no gestures and no display text.
    /// </summary>
    public static ICommand ShowDeletedPages => showDeletedPages;

    public static ICommand ShowAttachedPages => showAttachedPages;

        public static ICommand ShowNoFilterPages => showNoFilterPages;

        public static ICommand HideDeletedPages => sideDeletedPages;

    public static ICommand IsInvalidNode => isInvalidNode;

    public static ICommand IpContrastB => ipContrastB;
    public static ICommand IpCrop => ipCrop;
    public static ICommand IpNegative => ipNegative;
    public static ICommand IpBinarize => ipBinarize;
    public static ICommand IpGrayscale => ipGrayscale;
    public static ICommand IpColorDropOut => ipColorDropOut;
    public static ICommand IpAutoRotate => ipAutoRotate;
    public static ICommand IpRotate90 => ipRotate90;
    public static ICommand IpRotate180 => ipRotate180;
    public static ICommand IpRotate270 => ipRotate270;
    public static ICommand IpDeskew => ipDeskew;
    public static ICommand IpDespeckle => ipDespeckle;
    public static ICommand IpLineRemoval => ipLineRemoval;
    public static ICommand IpLineRemovalVertical => ipLineRemovalVertical;
    public static ICommand IpLineRemovalHorizontal => ipLineRemovalHorizontal;
    public static ICommand IpBlackBorderRemoval => ipBlackBorderRemoval;
    public static ICommand IpRemovePunchHole => ipRemovePunchHole;
    public static ICommand IpRemoveDither => ipRemoveDither;
    public static ICommand IpStamp => ipStamp;
    public static ICommand IpStampImage => ipStampImage;
    public static ICommand IpStampBarcode => ipStampBarcode;
    public static ICommand IpDownscale => ipDownscale;
    public static ICommand IpPerspectiveCorrection => ipPerspectiveCorrection;
    /// <summary>
    /// Only four commands get shortcuts here. Every other command must be invoked from UI or code.
    /// </summary>
    private static void RegisterShortcuts()
    {
      // Key.Subtract and Key.Add are the keypad minus and plus keys. They are added without a
      // Clear, so any gestures these built-in commands already had remain beside them.
      System.Windows.Input.NavigationCommands.DecreaseZoom.InputGestures.Add(new KeyGesture(Key.Subtract, ModifierKeys.Control, "Ctrl+Num-"));
      System.Windows.Input.NavigationCommands.IncreaseZoom.InputGestures.Add(new KeyGesture(Key.Add, ModifierKeys.Control, "Ctrl+Num+"));
      // Key.Decimal and Key.NumPad0 are keypad keys, so Ctrl with the top-row period or 0 does not
      // match. The third argument only sets the text that UI shows for the gesture.
      ViewerCommands.zoomFitPage.InputGestures.Add(new KeyGesture(Key.Decimal, ModifierKeys.Control, "Ctrl+."));
      ViewerCommands.zoomActualSize.InputGestures.Add(new KeyGesture(Key.NumPad0, ModifierKeys.Control, "Ctrl+0"));
    }
  }
}
