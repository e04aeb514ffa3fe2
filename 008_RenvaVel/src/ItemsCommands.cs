/*
 * Defines one shared set of WPF routed commands for item operations, and their keyboard shortcuts,
 * exposed as static read-only properties. Each command object is created once in a static field
 * initializer, and the static constructor then attaches key gestures; C# runs field initializers
 * before the static constructor body, so every field is already set when gestures are added. A
 * routed command does no work itself: it routes from the focused element up the tree until a
 * CommandBinding for that same instance handles Executed and CanExecute. Several properties return
 * built-in ApplicationCommands instances, so any binding made for the built-in command also
 * answers the property here.
 */
using System.Windows.Input;

namespace RenvaVel {
    /// <summary>
    /// Static, so there is exactly one instance of each command per process, and handlers and
    /// controls match by that reference.
    /// </summary>
    public static class ItemsCommands {
        /// <summary>
        /// Each field's declared type matters only where the static constructor adds gestures:
        /// InputGestures exists on RoutedCommand but not on ICommand, so a field declared as
        /// ICommand would need a cast before it could get a shortcut.
        /// </summary>
        static readonly RoutedCommand undelete = new RoutedCommand("Undelete", typeof(ItemsCommands));
        static readonly RoutedCommand quietDelete = new RoutedCommand("QuietDelete", typeof(ItemsCommands));
        static readonly ICommand hardDelete = new RoutedCommand("HardDelete", typeof(ItemsCommands));
        static readonly ICommand recover = new RoutedCommand("Recover", typeof(ItemsCommands));
        static readonly RoutedCommand cancelCut = new RoutedCommand("CancelCut", typeof(ItemsCommands));
        static readonly ICommand create = new RoutedCommand("Create", typeof(ItemsCommands));
        /// <summary>
        /// The second constructor argument is the owner type, which RoutedCommand records as
        /// OwnerType; the first becomes Name, which command routing does not use for matching.
        /// </summary>
        static readonly RoutedCommand createBatch = new RoutedCommand("CreateBatch", typeof(ItemsCommands));
        static readonly ICommand createFolder = new RoutedCommand("CreateFolder", typeof(ItemsCommands));
        static readonly RoutedCommand createDocument = new RoutedCommand("CreateDocument", typeof(ItemsCommands));
        static readonly RoutedCommand rename = new RoutedCommand("Rename", typeof(ItemsCommands));
        static readonly ICommand tag = new RoutedCommand("Tag", typeof(ItemsCommands));
        static readonly RoutedCommand rotateLeft = new RoutedCommand("RotateLeft", typeof(ItemsCommands));
        static readonly RoutedCommand rotateRight = new RoutedCommand("RotateRight", typeof(ItemsCommands));
        static readonly ICommand rotate180 = new RoutedCommand("Rotate180", typeof(ItemsCommands));
        static readonly RoutedCommand rotateAuto = new RoutedCommand("RotateAuto", typeof(ItemsCommands));
        static readonly ICommand editImage = new RoutedCommand("EditImage", typeof(ItemsCommands));
        static readonly ICommand crop = new RoutedCommand("Crop", typeof(ItemsCommands));
        static readonly ICommand binarize = new RoutedCommand("Binarize", typeof(ItemsCommands));
        static readonly ICommand adjustBrightness = new RoutedCommand("AdjustBrightness", typeof(ItemsCommands));
        static readonly ICommand adjustContrast = new RoutedCommand("AdjustContrast", typeof(ItemsCommands));
        static readonly ICommand validate = new RoutedCommand("Validate", typeof(ItemsCommands));
        static readonly ICommand share = new RoutedCommand("share", typeof(ItemsCommands));
        static readonly ICommand separate = new RoutedCommand("Separate", typeof(ItemsCommands));
        static readonly ICommand separateHere = new RoutedCommand("SeparateHere", typeof(ItemsCommands));
        static readonly ICommand collatePrevious = new RoutedCommand("CollatePrevious", typeof(ItemsCommands));
        static readonly ICommand collate = new RoutedCommand("Collate", typeof(ItemsCommands));
        static readonly ICommand join = new RoutedCommand("Join", typeof(ItemsCommands));
        static readonly ICommand split = new RoutedCommand("Split", typeof(ItemsCommands));
        static readonly RoutedCommand merge = new RoutedCommand("Merge", typeof(ItemsCommands));
        static readonly RoutedCommand mergePrev = new RoutedCommand("MergePrev", typeof(ItemsCommands));
        static readonly RoutedCommand mergeNext = new RoutedCommand("MergeNext", typeof(ItemsCommands));
        static readonly ICommand reorder = new RoutedCommand("Reorder", typeof(ItemsCommands));
        static readonly ICommand reorderByIndex = new RoutedCommand("ReorderByIndex", typeof(ItemsCommands));
        static readonly ICommand reorderByName = new RoutedCommand("ReorderByName", typeof(ItemsCommands));
        static readonly ICommand reorderByStatus = new RoutedCommand("reorderByStatus", typeof(ItemsCommands));
        static readonly ICommand reverse = new RoutedCommand("Reverse", typeof(ItemsCommands));
        static readonly ICommand swapSides = new RoutedCommand("SwapSides", typeof(ItemsCommands));
        static readonly ICommand swapPages = new RoutedCommand("SwapPages", typeof(ItemsCommands));
        static readonly ICommand swapPagesAndSides = new RoutedCommand("SwapPagesAndSides", typeof(ItemsCommands));
        static readonly ICommand sort = new RoutedCommand("Sort", typeof(ItemsCommands));
        static readonly RoutedCommand attachPage = new RoutedCommand("AttachPage", typeof(ItemsCommands));
        static readonly RoutedCommand detachPage = new RoutedCommand("DetachPage", typeof(ItemsCommands));
        static readonly RoutedCommand insertBlankPage = new RoutedCommand("InsertBlankPage", typeof(ItemsCommands));
        static readonly RoutedCommand check = new RoutedCommand("Check", typeof(ItemsCommands));
        static readonly RoutedCommand uncheck = new RoutedCommand("Uncheck", typeof(ItemsCommands));
        /// <summary>
        /// The Name given here differs from the field name, so code that reads Rescan.Name, or logs
        /// it, sees "Process" rather than "Rescan".
        /// </summary>
        static readonly RoutedCommand rescan = new RoutedCommand("Process", typeof(ItemsCommands));
        static readonly ICommand undoRescan = new RoutedCommand("UndoRescan", typeof(ItemsCommands));
        static readonly RoutedCommand export = new RoutedCommand("Export", typeof(ItemsCommands));
        static readonly RoutedCommand exportAll = new RoutedCommand("ExportAll", typeof(ItemsCommands));
        static readonly RoutedCommand discard = new RoutedCommand("Discard", typeof(ItemsCommands));
        static readonly ICommand exportSettings = new RoutedCommand("exportSettings", typeof(ItemsCommands));
        /// <summary>
        /// Print and PrintPreview reuse the framework instances rather than new commands, so they
        /// keep the framework's default gestures (Print answers Ctrl+P) and share handlers with
        /// anything bound to ApplicationCommands.Print or PrintPreview.
        /// </summary>
        static readonly ICommand print = ApplicationCommands.Print;
        static readonly ICommand printPreview = ApplicationCommands.PrintPreview;
        /// <summary>
        /// RoutedUICommand adds Text, the first argument, which a MenuItem shows as its header when
        /// no Header is set; the second argument is the Name.
        /// </summary>
        static readonly RoutedUICommand expand = new RoutedUICommand("Expand", "Expand", typeof(ItemsCommands));
        static readonly RoutedUICommand expandAll = new RoutedUICommand("Expand all", "ExpandAll", typeof(ItemsCommands));
        static readonly RoutedUICommand collapse = new RoutedUICommand("Collapse", "Collapse", typeof(ItemsCommands));
        static readonly RoutedUICommand collapseAll = new RoutedUICommand("Collapse all", "CollapseAll", typeof(ItemsCommands));
        /// <summary>
        /// No gesture is added for this command in the static constructor, so it fires only from
        /// controls whose Command is set to it.
        /// </summary>
        static readonly RoutedUICommand switchSkipVerify = new RoutedUICommand("SwitchSkipVerify", "SwitchSkipVerify", typeof(ItemsCommands));

        /// <summary>
        /// Runs once, before the first access to any member of the class. The third KeyGesture
        /// argument is the display string that menus show as the shortcut text. Every letter
        /// shortcut here carries Ctrl or Alt: KeyGesture throws NotSupportedException for a letter
        /// or digit with no modifier or with Shift alone, and a throw here would surface as
        /// TypeInitializationException on the first use of ItemsCommands.
        /// </summary>
        static ItemsCommands() {
            createBatch.InputGestures.Add(new KeyGesture(Key.B, ModifierKeys.Control, "Ctrl+B"));
            createDocument.InputGestures.Add(new KeyGesture(Key.D, ModifierKeys.Control, "Ctrl+D"));
            // Escape, F-keys, Insert and Delete are accepted by KeyGesture without a modifier, so
            // these entries pass ModifierKeys.None.
            cancelCut.InputGestures.Add(new KeyGesture(Key.Escape, ModifierKeys.None, "Escape"));
            rename.InputGestures.Add(new KeyGesture(Key.F2, ModifierKeys.None, "F2"));
            // Delete has three variants told apart by modifier: plain Del stays with
            // ApplicationCommands.Delete, Ctrl+Del goes to undelete and Shift+Del to quietDelete.
            undelete.InputGestures.Add(new KeyGesture(Key.Delete, ModifierKeys.Control, "Ctrl+Del"));
            // Insert and Ctrl+Insert split the same key between attaching and detaching a page.
            attachPage.InputGestures.Add(new KeyGesture(Key.Insert, ModifierKeys.None, "Ins"));
            detachPage.InputGestures.Add(new KeyGesture(Key.Insert, ModifierKeys.Control, "Ctrl+Ins"));
            quietDelete.InputGestures.Add(new KeyGesture(Key.Delete, ModifierKeys.Shift, "Shift+Del"));
            // rotateLeft gets two gestures, Ctrl+L and Ctrl+T; InputGestures is a collection, so
            // either key combination raises the same command.
            rotateLeft.InputGestures.Add(new KeyGesture(Key.L, ModifierKeys.Control, "Ctrl+L"));
            rotateLeft.InputGestures.Add(new KeyGesture(Key.T, ModifierKeys.Control, "Ctrl+T"));
            rotateRight.InputGestures.Add(new KeyGesture(Key.R, ModifierKeys.Control, "Ctrl+R"));
            rotateAuto.InputGestures.Add(new KeyGesture(Key.A, ModifierKeys.Alt, "Alt+A"));
            merge.InputGestures.Add(new KeyGesture(Key.F7, ModifierKeys.Control, "Ctrl+F7"));
            export.InputGestures.Add(new KeyGesture(Key.F9, ModifierKeys.None, "F9"));
            rescan.InputGestures.Add(new KeyGesture(Key.F5, ModifierKeys.None, "F5"));
            // Key.Multiply and Key.Divide are the numeric keypad keys, so these shortcuts need the
            // keypad * and /, not the main-keyboard 8 or slash. Adding Shift turns each into its
            // "all" variant.
            expand.InputGestures.Add(new KeyGesture(Key.Multiply, ModifierKeys.Control, "Ctrl+*"));
            expandAll.InputGestures.Add(new KeyGesture(Key.Multiply, ModifierKeys.Control | ModifierKeys.Shift, "Ctrl+Shift+*"));
            collapse.InputGestures.Add(new KeyGesture(Key.Divide, ModifierKeys.Control, "Ctrl+/"));
            collapseAll.InputGestures.Add(new KeyGesture(Key.Divide, ModifierKeys.Control | ModifierKeys.Shift, "Ctrl+Shift+/"));
        }

        #region Commands
        /// <summary>
        /// Returns the framework's own Delete instance, so its standard Del gesture applies, and a
        /// CommandBinding registered for ApplicationCommands.Delete handles this property as well.
        /// </summary>
        public static ICommand Delete { get { return ApplicationCommands.Delete; } }
        public static ICommand Undelete { get { return undelete; } }
        public static ICommand QuietDelete { get { return quietDelete; } }
        public static ICommand HardDelete { get { return hardDelete; } }
        public static ICommand Recover { get { return recover; } }
        public static ICommand CancelCut { get { return cancelCut; } }
        /// <summary>
        /// These four forward to the built-in clipboard and selection commands. Because a TextBox
        /// has its own class bindings for them, a TextBox with focus handles them first, and
        /// item-level handlers higher in the tree receive them only when the event is not already
        /// handled.
        /// </summary>
        public static ICommand Cut { get { return ApplicationCommands.Cut; } }
        public static ICommand Copy { get { return ApplicationCommands.Copy; } }
        public static ICommand Paste { get { return ApplicationCommands.Paste; } }
        public static ICommand SelectAll { get { return ApplicationCommands.SelectAll; } }
        /// <summary>
        /// Most properties return their field typed as ICommand, which gives callers Execute and
        /// CanExecute but hides RoutedCommand members such as InputGestures and the overloads that
        /// take a target element.
        /// </summary>
        public static ICommand Create { get { return create; } }
        public static ICommand CreateBatch { get { return createBatch; } }
        public static ICommand CreateFolder { get { return createFolder; } }
        public static ICommand CreateDocument { get { return createDocument; } }
        public static ICommand Rename { get { return rename; } }
        public static ICommand Tag { get { return tag; } }
        public static ICommand Rotate180 { get { return rotate180; } }
        public static ICommand RotateLeft { get { return rotateLeft; } }
        public static ICommand RotateRight { get { return rotateRight; } }
        public static ICommand RotateAuto { get { return rotateAuto; } }
        public static ICommand EditImage { get { return editImage; } }
        public static ICommand Crop { get { return crop; } }
        public static ICommand Binarize { get { return binarize; } }
        public static ICommand AdjustBrightness { get { return adjustBrightness; } }
        public static ICommand AdjustContrast { get { return adjustContrast; } }
        public static ICommand Validate { get { return validate; } }
        public static ICommand Share { get { return share; } }
        public static ICommand Separate { get { return separate; } }
        public static ICommand SeparateHere { get { return separateHere; } }
        public static ICommand CollatePrevious { get { return collatePrevious; } }
        public static ICommand Collate { get { return collate; } }
        public static ICommand Join { get { return join; } }
        public static ICommand Split { get { return split; } }
        public static ICommand Merge { get { return merge; } }
        public static ICommand MergePrev { get { return mergePrev; } }
        public static ICommand MergeNext { get { return mergeNext; } }
        public static ICommand Reorder { get { return reorder; } }
        public static ICommand ReorderByIndex { get { return reorderByIndex; } }
        public static ICommand ReorderByName { get { return reorderByName; } }
        public static ICommand ReorderByStatus { get { return reorderByStatus; } }
        public static ICommand Reverse { get { return reverse; } }
        public static ICommand SwapSides { get { return swapSides; } }
        public static ICommand SwapPages { get { return swapPages; } }
        public static ICommand SwapPagesAndSides { get { return swapPagesAndSides; } }
        public static ICommand Sort { get { return sort; } }
        public static ICommand AttachPage { get { return attachPage; } }
        public static ICommand DetachPage { get { return detachPage; } }
        /// <summary>
        /// Unlike the others this property returns RoutedCommand, so callers can call
        /// Execute(parameter, target) with an explicit target element or read InputGestures without
        /// a cast.
        /// </summary>
        public static RoutedCommand InsertBlankPage { get { return insertBlankPage; } }
        public static ICommand Check { get { return check; } }
        public static ICommand Uncheck { get { return uncheck; } }
        /// <summary>
        /// Returns the command constructed with the name "Process", so the property name and the
        /// command's Name differ.
        /// </summary>
        public static ICommand Rescan { get { return rescan; } }
        public static ICommand UndoRescan { get { return undoRescan; } }
        public static ICommand Export { get { return export; } }
        public static ICommand ExportAll { get { return exportAll; } }
        public static ICommand Discard { get { return discard; } }
        public static ICommand ExportSettings { get { return exportSettings; } }
        /// <summary>
        /// Same instance as ApplicationCommands.Print, so a check such as `command ==
        /// ApplicationCommands.Print` is true for this value.
        /// </summary>
        public static ICommand Print { get { return print; } }
        public static ICommand PrintPreview { get { return printPreview; } }
        /// <summary>
        /// The four expand and collapse properties expose RoutedUICommand values typed as ICommand;
        /// a caller needs a cast to read their Text.
        /// </summary>
        public static ICommand Expand { get { return expand; } }
        public static ICommand ExpandAll { get { return expandAll; } }
        public static ICommand Collapse { get { return collapse; } }
        public static ICommand CollapseAll { get { return collapseAll; } }
        /// <summary>
        /// The last property; as with every other getter here it returns the same stored instance
        /// on each call, so bindings made at different times still match.
        /// </summary>
        public static ICommand SwitchSkipVerify { get { return switchSkipVerify; } }
        #endregion
    }
}
