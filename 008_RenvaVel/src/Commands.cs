/*
 * Builds and holds the display descriptors for the program's UI actions. Each descriptor pairs a
 * command with a Babel key, an image name, key tip text and tooltip text, and is exposed as a
 * static property. Most descriptors are created in one pass by Initialize, which returns without
 * building anything until a WPF Application exists, so those properties read null before then. A
 * smaller group is created on first read by getters that share the Sync lock, and these do not
 * depend on Initialize. Commands given as strings become new RoutedCommand instances, and WPF
 * matches routed commands by instance, so descriptors made from the same name still differ, while
 * descriptors built on one shared command object reach the same handlers.
 */
#region

using System;
using System.Globalization;
using System.Windows;
using System.Windows.Input;

using WPFLocalizeExtension.Engine;

#endregion

namespace RenvaVel
{
    /// <summary>
    /// Static, so each descriptor is a single object for the whole application: two windows binding
    /// to Commands.Save see the same instance, and a change made to a descriptor is seen by both.
    /// </summary>
    public static class Commands
    {
        /// <summary>
        /// Public mutable field that starts as false; this class declares it but never assigns it,
        /// so its value is whatever other code stores.
        /// </summary>
        public static bool IsPegasusMode; 

        #region Static fields

        /// <summary>
        /// The one lock shared by every lazily built property below. Two first reads of different
        /// properties on different threads therefore also wait on each other. Initialize does not
        /// take this lock.
        /// </summary>
        private static readonly object Sync = new object();
        /// <summary>
        /// RoutedUICommand takes the text first, then the name, then the owner type, so here the
        /// text is "OpenFile" and the name is "Open file menu".
        /// </summary>
        public static ICommand OpenFileMenu = new RoutedUICommand("OpenFile", "Open file menu", typeof(Commands));
        public static ICommand ChangeUser = new RoutedUICommand("Login", "Login", typeof(Commands));
        /// <summary>
        /// No descriptor in this class wraps this command or the one below, so handlers and
        /// controls must refer to these field instances directly.
        /// </summary>
        public static ICommand SelectAllPermissionsCommand = new RoutedUICommand("SelectAll", "SelectAll", typeof(Commands));
        public static ICommand UnselectAllPermissionsCommand = new RoutedUICommand("UnselectAll", "Unselectall", typeof(Commands));

        /// <summary>
        /// Read into the OpenProjectAndImportBatch descriptor on its first access. These fields are
        /// public and not readonly, so replacing one later does not change the command a descriptor
        /// already holds.
        /// </summary>
        public static ICommand OpenProjectAndImportBatchCommand = new RoutedUICommand("OpenProjectAndImportBatch", "OpenProjectAndImportBatch", typeof(Commands));
        /// <summary>
        /// Also the Command of the lazily built RevokeLicenses descriptor, so one CommandBinding on
        /// this field serves both.
        /// </summary>
        public static ICommand RevokeCommand = new RoutedUICommand("Revoke", "Revoke", typeof(Commands));

        /// <summary>
        /// This field and the other underscore fields stay null until their matching property is
        /// first read. After that they keep that one instance for the rest of the run.
        /// </summary>
        private static ControlData _openProjectAndImportBatch;
        /// <summary>
        /// Captured by the DownloadBatch descriptor the first time that property is read.
        /// </summary>
        public static ICommand DownloadBatchCommand = new RoutedUICommand("DownloadBatch", "DownloadBatch", typeof(Commands));
        private static ControlData _downloadBatch;
        /// <summary>
        /// Typed MenuItemData, not ControlData, to match the PrinterSettings property it backs.
        /// </summary>
        private static MenuItemData _printerSettings;
        private static ControlData _search;
        private static ControlData _launchMasterData;
        private static ControlData _checkOut;
        private static ControlData _scanSample;
        private static ControlData _colorChoice;
        private static ControlData _activateFeature;
        private static ControlData _revokeLicenses;

        #endregion


        /// <summary>
        /// Built with the parameterless RoutedCommand constructor, so it has no name, no owner type
        /// and no input gestures. Bindings can match it only through this field's instance.
        /// </summary>
        public static ICommand SwitchComponentTabCommand = new RoutedCommand();
        /// <summary>
        /// Backs FilterChoice and follows the same lazy pattern as the fields in the region above.
        /// </summary>
        private static ControlData _filterChoice;

        #region Public methods

        /// <summary>
        /// Fills the private-set descriptor properties in one pass. Calling it again builds fresh
        /// descriptors, and fresh RoutedCommand instances for the string-named entries, so
        /// CommandBindings made against the earlier instances no longer match. The lazily built
        /// properties are left as they are. Each Babl.GetString lookup happens once here, and the
        /// resulting text stays in the descriptor until the next call.
        /// </summary>
        public static void Initialize()
        {
            //cannot initialize without an application
            if (Application.Current == null) return;

            // Built-in ApplicationCommands are used as they are, not wrapped, so these descriptors
            // route to the same command objects that standard controls and their default gestures
            // already use.
            Undo = CreateMenuItemData(ApplicationCommands.Undo, "Undo", "UndoImage", "U");
            Redo = CreateMenuItemData(ApplicationCommands.Redo, "Redo", "RedoImage");

            // The first key gesture, if any, is shown after the label. Without one, only the label
            // forms the title.
            var redoGesture = ApplicationCommands.Redo.InputGestures.Count > 0 ? ApplicationCommands.Redo.InputGestures[0] as KeyGesture : null;
            // Suppose the first gesture were Ctrl+Y. The title would then be the Babl text for
            // "Redo" followed by " (Ctrl+Y)", with modifier names formatted for the current
            // culture. A first gesture that is not a KeyGesture becomes null through "as", which
            // gives the plain label.
            Redo.ToolTipTitle = Babl.GetString("Redo") + (redoGesture != null ? " (" + redoGesture.GetDisplayStringForCulture(CultureInfo.CurrentCulture) + ")" : string.Empty);

            // Exit is built on ApplicationCommands.Close. Its description comes from its own
            // tooltip key, separate from its label key.
            Exit = CreateMenuItemData(ApplicationCommands.Close, "Exit");
            Exit.ToolTipDescription = Babl.GetString("ExitTip");

            Save = CreateMenuItemData(ApplicationCommands.Save, "Save", "SaveImage", "S");
            SaveAs = CreateMenuItemData(ApplicationCommands.SaveAs, "SaveAs", "SaveAsImage");

            // The print entries switch from MenuItemData to ControlData.
            Print = CreateControlData(ApplicationCommands.Print, "Print", "PrintImage");
            PrintPreview = CreateControlData(ApplicationCommands.PrintPreview, "PrintPreview", "PrintPreviewImage");
            // Creates a new RoutedCommand named "PrinterSettings". The lazily built
            // PrinterSettings property makes a second instance with the same name. Matching is by
            // instance, so a binding for one of them does not handle the other.
            PrinterProperties = CreateControlData("PrinterSettings", "PrinterSettings", "MetroSettingsImage");

            Cut = CreateControlData(ApplicationCommands.Cut, "Cut", "CutImage", "X");
            Copy = CreateControlData(ApplicationCommands.Copy, "Copy", "CopyImage", "C");
            Paste = CreateControlData(ApplicationCommands.Paste, "Paste", "PasteImage", "V");

            // The unqualified NavigationCommands here is not WPF's
            // System.Windows.Input.NavigationCommands, which has no NextInvalidField. That is why
            // the zoom and page entries below spell out the full namespace when they mean WPF's
            // commands.
            NextInvalid = CreateControlData(NavigationCommands.NextInvalidField, "InvalidNext", "MetroNextInvalidImageLarge", "N");
            NextInvalid.ToolTipDescription = Babl.GetString("InvalidNextTip");
            // The gesture text in this title and PrevInvalid's is a literal, not read from the
            // command's InputGestures as Redo's is. It stays the same whatever gestures the
            // command actually carries.
            NextInvalid.ToolTipTitle = Babl.GetString("InvalidNext") + " (Ctrl + Tab)";
            PrevInvalid = CreateControlData(NavigationCommands.PrevInvalidField, "InvalidPrev", "MetroPreviousInvalidImageLarge", "P");
            PrevInvalid.ToolTipDescription = Babl.GetString("InvalidPrevTip");
            PrevInvalid.ToolTipTitle = Babl.GetString("InvalidPrev") + " (Ctrl + Shift + Tab)";

            AddZone = CreateControlData(ExtractDataCommands.AddZone, "AddZone", "ZoneOcrImage");
            ShowColor = CreateControlData(ViewerCommands.ShowColor, "ShowColor", "ColorImage");
            ShowGrayscale = CreateControlData(ViewerCommands.ShowGrayscale, "ShowGS", "GrayscaleImage");
            ShowBlackAndWhite = CreateControlData(ViewerCommands.ShowBlackAndWhite, "ShowBW", "BlackAndWhiteImage");
            ShowNoFilter = CreateControlData(ViewerCommands.ShowNoFilterPages, "Filter", "MetroCheckImage");
            ShowDeletedPages = CreateControlData(ViewerCommands.ShowDeletedPages, "Deleted", "DeletedImage");
            ShowAttachedPages = CreateControlData(ViewerCommands.ShowAttachedPages, "Attached", "MetroAttachImage");

            // Fully qualified to reach WPF's built-in zoom commands, not the project type that the
            // unqualified NavigationCommands name resolves to.
            ZoomIncrease = CreateControlData(System.Windows.Input.NavigationCommands.IncreaseZoom, "ZoomIncrease", "MetroZoomInImage", "+");
            ZoomDecrease = CreateControlData(System.Windows.Input.NavigationCommands.DecreaseZoom, "ZoomDecrease", "MetroZoomOutImage", "-");
            ZoomActualSize = CreateControlData(ViewerCommands.ZoomActualSize, "ZoomActualSize", "MetroZoomActualSizeImage", "/");
            ZoomFitPage = CreateControlData(ViewerCommands.ZoomFitPage, "ZoomFitPage", "MetroFitPage2013Image", "F");
            ZoomFitWidth = CreateControlData(ViewerCommands.ZoomFitWidth, "ZoomFitWidth", "MetroFitWidth2013Image");
            ZoomFitHeight = CreateControlData(ViewerCommands.ZoomFitHeight, "ZoomFitHeight", "MetroFitHeight2013Image", "H");

            // The fourth argument in these calls is only key tip text such as "L"; no keyboard
            // gesture is attached by it.
            RotateLeft = CreateControlData(ItemsCommands.RotateLeft, "RotateLeft", "RotateLeftImage", "L");
            RotateRight = CreateControlData(ItemsCommands.RotateRight, "RotateRight", "RotateRightImage", "R");
            AutoRotate = CreateControlData(ItemsCommands.RotateAuto, "AutoRotate", "RotateAutoImage", "A");

            ManualDeskew = CreateControlData(ImageCommands.ManualDeskew, "ManualDeskew", "ManualDeskewImage");

            // String-named entries like this one get a brand-new RoutedCommand owned by Commands.
            // Handlers must bind to the instance read from this descriptor's Command, because
            // another RoutedCommand with the same name is a different command.
            OpenProject = CreateControlData("OpenProject", "Open", "FolderOpenImage");
            OpenProject.ToolTipDescription = Babl.GetString("OpenProjectTip");

            ImportProjects = CreateControlData("ImportProjects", "ImportSimple", "MetroImport2013Image");
            ImportProjects.ToolTipDescription = Babl.GetString("ImportProjectTip");

            ExportProjects = CreateControlData("ExportProjects", "ExportSimple", "MetroExport2013Image");
            ExportProjects.ToolTipDescription = Babl.GetString("ExportProjectTip");

            ExportProjectsAdv = CreateControlData("ExportProjectsAdv", "ExportAdvanced", "MetroExport2013Image");
            ExportProjectsAdv.ToolTipDescription = Babl.GetString("ExportProjectAdvTip");

            DeleteProjects = CreateControlData("DeleteProjects", "Delete", "MetroDeleteImage");
            DeleteProjects.ToolTipDescription = Babl.GetString("DeleteProjectTip");
            RenameProjects = CreateControlData("RenameProjects", "Rename");
            // F2 goes onto RenameProjects' own command only. Rename gets its own F2 further down,
            // while RenameDestination and RenameSample, though also created with the name
            // "Rename", get no gesture.
            AddInputGesture(RenameProjects, new KeyGesture(Key.F2, ModifierKeys.None, "F2"));

            CreateOnServer = CreateControlData("CreateOnServer", "Create");

            CreateDesignerField = CreateControlData("CreateDesignerField", "CreateDesignerField", "MetroAddImage");
            DeleteDesignerField = CreateControlData("DeleteDesignerField", "DeleteDesignerField", "MetroDeleteImage");
            MoveUpDesignerField = CreateControlData("MoveUpDesignerField", "MoveUp", "BrowsePreviousImageSmall");
            MoveDownDesignerField = CreateControlData("MoveDownDesignerField", "MoveDown", "BrowseNextImageSmall");

            CreateBatchType = CreateControlData("CreateBatchType", "CreateBatchType", "MetroAddImage");
            CreateOutput = CreateControlData("CreateOutput", "CreateOutput", "MetroAddImage");
            CreateScript = CreateControlData("CreateScript", "CreateScript", "MetroAddImage");
            DeleteScript = CreateControlData("DeleteScript", "DeleteScript", "MetroDeleteImage");
            // Delete with no modifier is added to DeleteScript's command. RemoveDestination below
            // gets the same key on a different command, so both commands carry that gesture.
            AddInputGesture(DeleteScript, new KeyGesture(Key.Delete, ModifierKeys.None, "Delete"));
            EditScript = CreateControlData("EditScript", "EditScript", "MetroEditImage");
            RefreshScript = CreateControlData("RefreshScript", "RefreshScript", "MetroVirtualRescanImage");

            Browse = CreateControlData("Browse", "Browse");

            AddSample = CreateControlData("AddSample", "AddSample", "MetroAddImage");
            DeleteSample = CreateControlData("DeleteSample", "DeleteSample", "MetroDeleteImage");
            AddPageType = CreateControlData("AddPageType", "AddPageType", "MetroAddImage");
            DeletePageType = CreateControlData("DeletePageType", "DeletePageType", "MetroDeleteImage");
            AddDocumentType = CreateControlData("AddDocumentType", "AddDocumentType", "MetroAddImage");

            // Shares ExecCommands.CheckOut with the lazily built CheckOut property, so both
            // descriptors route to the same handlers. "F11" here is key tip text, not a gesture.
            Open = CreateControlData(ExecCommands.CheckOut, "Open", "FolderOpenImage", "F11");
            VerifyLeak = CreateControlData("VerifyLeak", "VerifyLeak", "FolderOpenImage");
            // Erase wraps ItemsCommands.Delete, while Delete on the next line wraps a new command
            // named "Delete". Both use the "Delete" label and key tip "D", but they reach
            // different handlers.
            Erase = CreateControlData(ItemsCommands.Delete, "Delete", "MetroDeleteImage", "D");
            Delete = CreateControlData("Delete", "Delete", "MetroDeleteImage", "D");
            CreateField = CreateControlData(FieldsetCommands.CreateField, "CreateField", "AddImage");
            CreateField.ToolTipDescription = Babl.GetString("AddNewField");
            DeleteField = CreateControlData(FieldsetCommands.DeleteField, "DeleteField");
            AddInputType = CreateControlData("AddInputType", "Add");
            DeleteInputType = CreateControlData("DeleteInputType", "Delete");
            RenameInputType = CreateControlData("RenameInputType", "Rename");

            AddDestination = CreateControlData("AddDestination", "AddDestination");
            RemoveDestination = CreateControlData("RemoveDestination", "RemoveDestination");
            AddInputGesture(RemoveDestination, new KeyGesture(Key.Delete, ModifierKeys.None, "Del"));
            // Gets its own new command despite the shared name "Rename", so it is not reached by
            // Rename's F2 gesture.
            RenameDestination = CreateControlData("Rename", "Rename");
            FormatSettings = CreateControlData("FormatSettings", "Edit");
            FormatSettings.ToolTipDescription = Babl.GetString("EditFormatTip");
            // FormatSettings, ChecksumSettings and ArchiveSettings share the "Edit" label. They
            // differ only in their commands and tooltip keys.
            ChecksumSettings = CreateControlData("CheksumSettings", "Edit");
            ChecksumSettings.ToolTipDescription = Babl.GetString("EditChecksumTip");
            ArchiveSettings = CreateControlData("ArchiveSettings", "Edit");
            ArchiveSettings.ToolTipDescription = Babl.GetString("EditArchiveTip");

            // Passing null for the image leaves ImageName unassigned while still letting a key tip
            // be set.
            Undelete = CreateControlData(ItemsCommands.Undelete, "Undelete", null, "U");
            SelectAll = CreateControlData(ApplicationCommands.SelectAll, "SelectAll");
            SelectAll.ToolTipDescription = Babl.GetString("SelectAll");
            SetAsDefault = CreateControlData("SetAsDefault", "SetAsDefault");

            // Create shows the "Add" label over ZoneCommands.Create. Add on the next line shows
            // the same label over a new command, so the two stay separate actions.
            Create = CreateControlData(ZoneCommands.Create, "Add", "AddImage");
            Add = CreateControlData("Add", "Add", "AddImage", "A");
            // DesignerAdd is built on DesignerCommands.Add but shows the "Create" label, the
            // reverse of the pairing above.
            DesignerAdd = CreateControlData(DesignerCommands.Add, "Create", "AddImage", "A");
            CreateDocument = CreateControlData(ItemsCommands.CreateDocument, "CreateDocument", "AddImage");

            CreateProject = CreateControlData("CreateProject", "CreateProject", "MetroAddImage");
            CreateProject.ToolTipDescription = Babl.GetString("CreateProjectTip");
            Rename = CreateControlData("Rename", "Rename");
            AddInputGesture(Rename, new KeyGesture(Key.F2, ModifierKeys.None, "F2"));

            AssignValue = CreateControlData(ZoneCommands.AssignValue, "AssignValue", "FieldsImage");
            AssignValue.ToolTipDescription = Babl.GetString("AssignValueTip");
            AssignField = CreateControlData(ZoneCommands.AssignField, "AssignField", "FieldsImage");
            AssignField.ToolTipDescription = Babl.GetString("AssignFieldTip");
            Center = CreateControlData(ZoneCommands.Center, "Center", "TargetMetroImage");
            Center.ToolTipDescription = Babl.GetString("Center");
            // Increase and Decrease have no image, so their tooltip description carries the same
            // key as their label.
            Increase = CreateControlData(ZoneCommands.Increase, "IncreaseArea");
            Increase.ToolTipDescription = Babl.GetString("IncreaseArea");
            Decrease = CreateControlData(ZoneCommands.Decrease, "DecreaseArea");
            Decrease.ToolTipDescription = Babl.GetString("DecreaseArea");

            Scan = CreateControlData(ScannerCommands.Scan, "Scan", "ScanImage", "S");
            Rescan = CreateControlData(ItemsCommands.Rescan, "DigitalScan", "VirtualRescanImage", "D");
            UndoRescan = CreateControlData(ItemsCommands.UndoRescan, "UndoRescan");
            Start = CreateControlData("Start", "Start");
            Stop = CreateControlData(ScannerCommands.Stop, "StopScanning", "StopImage", "A");

            Previous = CreateControlData(System.Windows.Input.NavigationCommands.PreviousPage, "PreviousPage", "BrowsePreviousImageLarge");
            Next = CreateControlData(System.Windows.Input.NavigationCommands.NextPage, "NextPage", "BrowseNextImageLarge", "N");
            // "Alt+Down" and "Alt+Up" are stored only as KeyTip text. No InputGesture is added to
            // these two commands here.
            NextSample = CreateControlData("NextSample", "NextSample", "BrowseNextImageLarge", "Alt+Down");
            PreviousSample = CreateControlData("PreviousSample", "PreviousSample", "BrowsePreviousImageLarge", "Alt+Up");
            AdjustContrast = CreateControlData(ItemsCommands.AdjustContrast, "AdjustContrast");
            AdjustBrightness = CreateControlData(ItemsCommands.AdjustBrightness, "AdjustBrightness");

            MoveUp = CreateControlData(FieldsetCommands.TableMoveUp, "MoveUp", "BrowsePreviousImageSmall");
            MoveDown = CreateControlData(FieldsetCommands.TableMoveDown, "MoveDown", "BrowsePreviousImageSmall");
            PreviousLine = CreateControlData(FieldsetCommands.PreviousLine, "PreviousLine", "BrowsePreviousImageSmall");
            NextLine = CreateControlData(FieldsetCommands.NextLine, "NextLine", "BrowseNextImageSmall");
            TableAddField = CreateControlData(FieldsetCommands.TableAddField, "AddLineItem", "MetroAddImage");
            TableDeleteField = CreateControlData(FieldsetCommands.TableDeleteField, "DeleteLineItem", "MetroDeleteImage");

            // ChangePassword and ChangeSecret share a label and tooltip key but hold different
            // commands.
            ChangePassword = CreateControlData("ChangePassword", "ChangePwd");
            ChangePassword.ToolTipDescription = Babl.GetString("ChangePwd");
            ChangeSecret = CreateControlData("ChangeSecret", "ChangePwd");
            ChangeSecret.ToolTipDescription = Babl.GetString("ChangePwd");
            EmailTo = CreateControlData("EmailTo", "EmailTo");
            EmailCC = CreateControlData("EmailCC", "EmailCC");

            Expand = CreateControlData(ItemsCommands.Expand, "Expand");
            ExpandAll = CreateControlData(ItemsCommands.ExpandAll, "ExpandAll");
            Collapse = CreateControlData(ItemsCommands.Collapse, "Collapse");
            CollapseAll = CreateControlData(ItemsCommands.CollapseAll, "CollapseAll");

          

            // History uses the "Edit" label; only its image and tooltip set it apart from other
            // "Edit" entries.
            History = CreateControlData("History", "Edit", "MetroHistoryImage");
            History.ToolTipDescription = Babl.GetString("ShowBatchHistory");

            Setup = CreateControlData("Setup", "Setup", "MetroSettingsImage");
            Settings = CreateControlData("Settings", "Settings", "MetroSettingsImage");
            // Same label and image as Settings, but a separate command.
            LocationSettings = CreateControlData("LocationSettings", "Settings", "MetroSettingsImage");
            LocationSaveAs = CreateControlData("LocationSaveAs", "SaveAs", "MetroSaveImage");
            LocationSaveAs.ToolTipDescription = Babl.GetString("LocationSaveAsTip");
            // The title is set explicitly so the tooltip shows the "SaveAs" text above the
            // description.
            LocationSaveAs.ToolTipTitle = Babl.GetString("SaveAs");

            Export = CreateControlData(ItemsCommands.Export, "Export", "FolderExportImage", "P");
            Analyze = CreateControlData(ExtractDataCommands.Analyze, "Analyze", "AnalyzeImage", "A");
            AddToExtractData = CreateControlData(ExtractDataCommands.AddZoneToCurrent, "AddZoneToExtract", "AddToExtractIconImage");

            ZoneWizard = CreateControlData(ZoneCommands.ZoneWizard, "Wizard", "MetroMagicImage");

            AddContactProvider = CreateControlData("AddContactProvider", "AddContactProvider", "AddImage");
            AddMailServiceProvider = CreateControlData("AddMailServiceProvider", "AddMailServiceProvider", "AddImage");
            DeleteProvider = CreateControlData("DeleteProvider", "DeleteProvider", "DeleteImage");
            // Edit and EditSettings wrap the same ZoneCommands.Edit and both have key tip "E".
            // They trigger identical handling and differ only in label, image and tooltip.
            Edit = CreateControlData(ZoneCommands.Edit, "Edit", "EditImageImage", "E");
            Edit.ToolTipDescription = Babl.GetString("EditSelectedItem");
            EditSettings = CreateControlData(ZoneCommands.Edit, "Properties", "SettingsImage", "E");
            EditSettings.ToolTipDescription = Babl.GetString("DisplayPropertiesTip");
            EditProvider = CreateControlData("EditProvider", "EditProvider", "SettingsImage");
            RenameSample = CreateControlData("Rename", "Rename");
            Crop = CreateControlData(ImageCommands.Crop, "Crop");
            Separate = CreateControlData(ItemsCommands.Separate, "Separate", "SeparateImage", "N");
            AddInputGesture(Separate, new KeyGesture(Key.F7, ModifierKeys.None, "F7"));
            // Same label and image as Separate, but a different command, and it does not receive
            // the F7 gesture.
            SeparateHere = CreateControlData(ItemsCommands.SeparateHere, "Separate", "SeparateImage");
            Collate = CreateControlData(ItemsCommands.Collate, "Collate", null, "M");
            // Merge shows the "Collate" label over ItemsCommands.Merge, a different command from
            // Collate's.
            Merge = CreateControlData(ItemsCommands.Merge, "Collate");
            SwapSides = CreateControlData(ItemsCommands.SwapSides, "SwapSides");
            SwapPages = CreateControlData(ItemsCommands.SwapPages, "SwapPages");
            SwapPagesAndSides = CreateControlData(ItemsCommands.SwapPagesAndSides, "SwapPagesAndSides");
            Sort = CreateControlData(ItemsCommands.Sort, "Sort");
            InsertBlankPage = CreateControlData(ItemsCommands.InsertBlankPage, "InsertBlankPage", "BlankPage12Image", "N");
            ScannerSettings = CreateControlData(ScannerCommands.Settings, "ScannerSettings", "ScannerSettingsImage", "O");
            Reorder = CreateControlData("Reorder", "Reorder");

            Options = CreateControlData("Options", "Options", "SettingsImage");

            Connect = CreateControlData("Connect", "Connect");
            // These entries reuse DesignerCommands instances, so their handlers are whatever
            // bindings exist for those shared commands.
            ShowWizard = CreateControlData(DesignerCommands.ShowWizard, "ShowWizard", "WizardImage", "W");
            ShowVideo = CreateControlData(DesignerCommands.ShowVideo, "GettingStarted");
            ShowSupport = CreateControlData(DesignerCommands.ShowSupport, "ProductSupport");
            ShowFeedback = CreateControlData(DesignerCommands.ShowFeedback, "Feedback");
            ShowRefill = CreateControlData(DesignerCommands.ShowRefill, "Refill");
            ShowUpdate = CreateControlData(DesignerCommands.ShowUpdate, "Update");
            ShowUpgrade = CreateControlData(DesignerCommands.ShowUpgrade, "Upgrade");
            ShowGetDemo = CreateControlData(DesignerCommands.ShowGetDemo, "GetDemo");
            ShowBuyLicense= CreateControlData(DesignerCommands.ShowBuyLicense, "BuyLicense");
            ShowDesigner = CreateControlData("ShowDesigner", "ShowDesigner");
            ShowDesigner.ToolTipDescription = Babl.GetString("ShowDesigner");
            ShowDesigner.ToolTipTitle = Babl.GetString("ShowDesignerTip");
            // Two gestures with the same "Ctrl+2" display text are added, one for the keypad key
            // and one for the top-row digit, so Ctrl with either key triggers ShowDesigner.
            AddInputGesture(ShowDesigner, new KeyGesture(Key.NumPad2, ModifierKeys.Control, "Ctrl+2"));
            AddInputGesture(ShowDesigner, new KeyGesture(Key.D2, ModifierKeys.Control, "Ctrl+2"));

            // The command name "showNavigatorShort" differs from the "ShowNavigator" label key;
            // only the label key is used for display text.
            ShowNavigator = CreateControlData("showNavigatorShort", "ShowNavigator");
            ShowNavigator.ToolTipDescription = Babl.GetString("ShowNavigator");
            ShowNavigator.ToolTipTitle = Babl.GetString("ShowNavTip");
            // Same pairing as for ShowDesigner, with keypad 1 and top-row 1 under Ctrl.
            AddInputGesture(ShowNavigator, new KeyGesture(Key.NumPad1, ModifierKeys.Control, "Ctrl+1"));
            AddInputGesture(ShowNavigator, new KeyGesture(Key.D1, ModifierKeys.Control, "Ctrl+1"));

            Attach = CreateControlData(ItemsCommands.AttachPage, "Attach", "MetroPageAttachImage");
            // Detach and Uncheck are MenuItemData while their counterparts Attach and Check are
            // ControlData.
            Detach = CreateMenuItemData(ItemsCommands.DetachPage, "Detach");
            Check = CreateControlData(ItemsCommands.Check, "Check", "MetroCheckImage");
            Uncheck = CreateMenuItemData(ItemsCommands.Uncheck, "Uncheck");

            ExportDiagData = CreateControlData("ExportDiagData", "ExportDiagData");
            ExportDiagData.ToolTipDescription = Babl.GetString("ExportDiagDataTip");

            ExportStats = CreateControlData("ExportStats", "ExportStats");
            ExportStats.ToolTipDescription = Babl.GetString("ExportStatistics");
            ResetStats = CreateControlData("ResetStats", "ResetStats");
            ResetStats.ToolTipDescription = Babl.GetString("ResetStatistics");
            GenerateReport = CreateControlData("GenerateReport", "GenerateReport");
            GenerateReport.ToolTipDescription = Babl.GetString("GenerateReportTip");
            ResetExportFlag = CreateControlData("ResetExportFlag", "ResetExportFlag");
            // TestEmail's command is named "Test" and shows the "Test" label.
            TestEmail = CreateControlData("Test", "Test");
            StatsReset = CreateControlData("StatsReset", "StatsReset");
            StatsExport = CreateControlData("StatsExport", "StatsExport");
            // These tooltips are assigned after both descriptors exist; the order matters only in
            // that each descriptor must be created first.
            StatsReset.ToolTipDescription = Babl.GetString("ResetStatistics");
            StatsExport.ToolTipDescription = Babl.GetString("ExportStatistics");
            SwitchService = CreateControlData("SwitchService", "SwitchService");

            AssignGroup = CreateControlData("AssignGroup", "AssignGroup");
            UnassignGroup = CreateControlData("UnassignGroup", "UnassignGroup");
        }

        /// <summary>
        /// Wraps the name in a new RoutedCommand owned by Commands and passes it to the ICommand
        /// overload. Each call yields a distinct command even for a repeated name: the three
        /// "Rename" entries above get three separate commands.
        /// </summary>
        private static ControlData CreateControlData(string command, string babel, string image = null, string keyTip = null)
        {
            return CreateControlData(new RoutedCommand(command, typeof(Commands)), babel, image, keyTip);
        }

        /// <summary>
        /// Babel and Command are always set. ImageName and KeyTip are assigned only when non-null,
        /// so whatever defaults ControlData gives them stay in place when the arguments are
        /// omitted.
        /// </summary>
        private static ControlData CreateControlData(ICommand command, string babel, string image = null, string keyTip = null)
        {
            var data = new ControlData { Babel = babel, Command = command };
            if (image != null)
            {
                data.ImageName = image;
            }
            if (keyTip != null)
            {
                data.KeyTip = keyTip;
            }

            return data;
        }

        /// <summary>
        /// Same steps as the ControlData overload, repeated for MenuItemData.
        /// </summary>
        private static MenuItemData CreateMenuItemData(ICommand command, string babel, string image = null, string keyTip = null)
        {
            var data = new MenuItemData {Babel = babel, Command = command};
            if (image != null)
            {
                data.ImageName = image;
            }
            if (keyTip != null)
            {
                data.KeyTip = keyTip;
            }
            return data;
        }

        /// <summary>
        /// Adds the gesture to the command object itself, so it applies wherever that command is
        /// bound. RoutedUICommand derives from RoutedCommand and qualifies too. For any other
        /// ICommand, or a null Command, the null-conditional turns the call into a no-op without an
        /// error.
        /// </summary>
        private static void AddInputGesture(ControlData data, InputGesture gesture)
        {
            (data.Command as RoutedCommand)?.InputGestures.Add(gesture);
        }

        /// <summary>
        /// Unlike the other lazy getters, this one takes the Sync lock on every read, not only
        /// until the field is set. It still returns the one instance created on the first read.
        /// </summary>
        public static ControlData OpenProjectAndImportBatch
        {
            get
            {
                lock (Sync)
                {
                    if (_openProjectAndImportBatch == null)
                    {
                        _openProjectAndImportBatch = new ControlData
                        {
                            Babel = "OpenProjectImportBatch",
                            Command = OpenProjectAndImportBatchCommand,
                            ToolTipDescription = Babl.GetString("OpenProjectImportBatch")
                        };
                    }
                    return _openProjectAndImportBatch;
                }
            }
        }

        /// <summary>
        /// Checks for null outside the lock so reads after creation skip locking. It checks again
        /// inside because another thread may have built the instance between the first check and
        /// acquiring Sync. Without the inner check, two instances could be created and readers
        /// could get different objects.
        /// </summary>
        public static ControlData DownloadBatch
        {
            get
            {
                if (_downloadBatch == null) 
                {
                    lock (Sync)
                    {
                        if (_downloadBatch == null)
                        {
                         _downloadBatch = new ControlData
                            {
                                Babel = "Download",
                                Command = DownloadBatchCommand,
                                ToolTipDescription = Babl.GetString("Download")
                            };
                        }
                    }
                }
                return _downloadBatch;
            }
        }

        /// <summary>
        /// Null until Initialize has run with an Application present. The same holds for the other
        /// private-set properties below.
        /// </summary>
        public static MenuItemData Save { get; private set; }
        public static MenuItemData SaveAs { get; private set; }
        public static ControlData Print { get; private set; }
        public static ControlData PrintPreview { get; private set; }
        public static ControlData PrinterProperties { get; private set; }

        /// <summary>
        /// Uses the "PrintSettings" Babel with a new command named "PrinterSettings", separate from
        /// PrinterProperties' command of the same name. No image or tooltip is set.
        /// </summary>
        public static MenuItemData PrinterSettings
        {
            get
            {
                if (_printerSettings == null) 
                {
                    lock (Sync) 
                    {
                        if (_printerSettings == null)
                        {
                            _printerSettings = new MenuItemData()
                            {
                                Babel = "PrintSettings",
                                Command = new RoutedCommand("PrinterSettings", typeof(Commands))
                            };
                        }
                    }
                }
                return _printerSettings;
            }
        }

        /// <summary>
        /// Assigned early in Initialize; Redo also gets a computed tooltip title there.
        /// </summary>
        public static MenuItemData Undo { get; private set; }
        public static MenuItemData Redo { get; private set; }
        public static MenuItemData Exit { get; private set; }
        
        public static ControlData Export { get; private set; }
        public static ControlData Analyze { get; private set; }
        public static ControlData AddToExtractData { get; private set; }
        public static ControlData ZoneWizard { get; private set; }
        public static ControlData AddZone { get; private set; }

        /// <summary>
        /// Open, VerifyLeak and Erase are grouped here, but Open shares its command with CheckOut
        /// and Erase shares ItemsCommands.Delete.
        /// </summary>
        public static ControlData Open { get; private set; }
        public static ControlData VerifyLeak { get; private set; }
        public static ControlData Erase { get; private set; }

        public static ControlData Delete { get; private set; }
        public static ControlData CreateField { get; private set; }
        public static ControlData DeleteField { get; private set; }
        public static ControlData DeleteInputType { get; private set; }
        public static ControlData RenameInputType { get; private set; }
        public static ControlData AddInputType { get; private set; }

        public static ControlData OpenProject { get; private set; }
        public static ControlData ImportProjects { get; private set; }
        public static ControlData ExportProjects { get; private set; }
        public static ControlData ExportProjectsAdv { get; private set; }
        public static ControlData DeleteProjects { get; private set; }
        public static ControlData RenameProjects { get; private set; }

        public static ControlData AddDestination { get; private set; }
        public static ControlData RemoveDestination { get; private set; }
        public static ControlData RenameDestination { get; private set; }
        public static ControlData FormatSettings { get; private set; }
        public static ControlData ChecksumSettings { get; private set; }
        public static ControlData ArchiveSettings { get; private set; }

        public static ControlData Undelete { get; private set; }
        public static ControlData SelectAll { get; private set; }
        public static ControlData Cut { get; private set; }
        public static ControlData Copy { get; private set; }
        public static ControlData Paste { get; private set; }
        public static ControlData SetAsDefault { get; private set; }

        public static ControlData Create { get; private set; }
        public static ControlData Add { get; private set; }
        public static ControlData DesignerAdd { get; private set; }
        public static ControlData AddContactProvider { get; private set; }
        public static ControlData AddMailServiceProvider { get; private set; }
        public static ControlData DeleteProvider { get; private set; }
        public static ControlData CreateDocument { get; private set; }

        public static ControlData CreateProject { get; private set; }
        public static ControlData Rename { get; private set; }
        public static ControlData AssignValue { get; private set; }
        public static ControlData AssignField { get; private set; }
        public static ControlData Center { get; private set; }
        public static ControlData Increase { get; private set; }
        public static ControlData Decrease { get; private set; }

        /// <summary>
        /// No Babel is set, so only the tooltip text and key tip "S" describe it. Its command comes
        /// from the same unqualified NavigationCommands type used for NextInvalidField, not from
        /// WPF's.
        /// </summary>
        public static ControlData Search
        {
            get
            {
                if (_search == null) 
                {
                    lock (Sync) 
                    {
                        if (_search == null) 
                        {
                            _search = new ControlData()
                            {
                                ToolTipDescription = Babl.GetString("Search"),
                                Command = NavigationCommands.Search,
                                KeyTip = "S"
                            };
                        }
                    }
                }
                return _search;
            }
        }

        public static ControlData Edit { get; private set; }
        public static ControlData EditSettings { get; private set; }
        public static ControlData EditProvider { get; private set; }
        public static ControlData RenameSample { get; private set; }
        
        public static ControlData RotateLeft { get; private set; }
        public static ControlData RotateRight { get; private set; }
        public static ControlData AutoRotate { get; private set; }

        public static ControlData ManualDeskew { get; private set; }

        public static ControlData Crop { get; private set; }
        public static ControlData Separate { get; private set; }
        public static ControlData SeparateHere { get; private set; }

        public static ControlData Collate { get; private set; }
        public static ControlData Merge { get; private set; }
        public static ControlData SwapSides { get; private set; }
        public static ControlData SwapPages { get; private set; }
        public static ControlData SwapPagesAndSides { get; private set; }
        public static ControlData Sort { get; private set; }
        public static ControlData InsertBlankPage { get; private set; }

        public static ControlData ScannerSettings { get; private set; }
        public static ControlData Scan { get; private set; }
        public static ControlData Rescan { get; private set; }
        public static ControlData Start { get; private set; }
        public static ControlData Stop { get; private set; }

        public static ControlData Setup { get; private set; }
        public static ControlData Settings { get; private set; }
        public static ControlData LocationSettings { get; private set; }
        public static ControlData LocationSaveAs { get; private set; }

        public static ControlData ZoomIncrease { get; private set; }
        public static ControlData ZoomDecrease { get; private set; }
        public static ControlData ZoomActualSize { get; private set; }
        public static ControlData ZoomFitPage { get; private set; }
        public static ControlData ZoomFitWidth { get; private set; }
        public static ControlData ZoomFitHeight { get; private set; }
        public static ControlData Previous { get; private set; }
        public static ControlData Next { get; private set; }
        public static ControlData PreviousSample { get; private set; }
        public static ControlData NextSample { get; private set; }
        public static ControlData AdjustContrast { get; private set; }
        public static ControlData AdjustBrightness { get; private set; }

        public static ControlData UndoRescan { get; private set; }

        public static ControlData EmailTo { get; private set; }
        public static ControlData EmailCC { get; private set; }
        public static ControlData Reorder { get; private set; }

        public static ControlData Options { get; private set; }
        public static ControlData Connect { get; private set; }
        public static ControlData ShowWizard { get; private set; }
        public static ControlData ShowVideo { get; private set; }
        public static ControlData ShowSupport { get; private set; }
        public static ControlData ShowFeedback { get; private set; }
        public static ControlData ShowRefill { get; private set; }
        public static ControlData ShowUpdate { get; private set; }
        public static ControlData ShowUpgrade { get; private set; }
        public static ControlData ShowGetDemo { get; private set; }
        public static ControlData ShowBuyLicense { get; private set; }
        /// <summary>
        /// Carries only an image and a fresh command named "LaunchMasterData"; there is no Babel or
        /// tooltip.
        /// </summary>
        public static ControlData LaunchMasterData
        {
            get
            {
                if (_launchMasterData == null)
                {
                    lock (Sync)
                    {
                        if (_launchMasterData == null)
                        {
                            _launchMasterData = new ControlData()
                            {
                                ImageName = "MasterDataEditorRibbonImage",
                                Command = new RoutedCommand("LaunchMasterData", typeof(Commands))
                            };
                        }
                    }
                }
                return _launchMasterData;
            }
        }
        public static ControlData ShowDesigner { get; private set; }
        public static ControlData ShowNavigator { get; private set; }
        public static ControlData PrevInvalid { get; private set; }
        public static ControlData NextInvalid { get; private set; }

        /// <summary>
        /// Built on ExecCommands.CheckOut, the same command as Open, so executing either reaches
        /// the same handlers. It reuses the "ImportSimple" label that ImportProjects also shows.
        /// </summary>
        public static ControlData CheckOut
        {
            get
            {
                if (_checkOut == null) {
                    lock (Sync) 
                    {
                        if (_checkOut == null) {
                            _checkOut = new ControlData()
                            {
                                Babel = "ImportSimple",
                                ImageName = "MetroCheckOutImage",
                                Command = ExecCommands.CheckOut,
                                KeyTip = "K"
                            };
                        }
                    }
                }
                return _checkOut;
            }
        }
        public static ControlData MoveUp { get; private set; }
        public static ControlData MoveDown { get; private set; }
        public static ControlData PreviousLine { get; private set; }
        public static ControlData NextLine { get; private set; }
        public static ControlData TableAddField { get; private set; }
        public static ControlData TableDeleteField { get; private set; }
        public static ControlData ChangePassword { get; private set; }
        public static ControlData ChangeSecret { get; private set; }

        public static ControlData AddSample { get; private set; }
        public static ControlData DeleteSample { get; private set; }
        public static ControlData AddPageType { get; private set; }
        public static ControlData DeletePageType { get; private set; }

        public static ControlData AddDocumentType { get; private set; }
        public static ControlData CreateOnServer { get; private set; }

        public static ControlData CreateDesignerField { get; private set; }
        public static ControlData DeleteDesignerField { get; private set; }
        public static ControlData MoveUpDesignerField { get; private set; }
        public static ControlData MoveDownDesignerField { get; private set; }


        public static ControlData CreateBatchType { get; private set; }
        public static ControlData CreateOutput { get; private set; }
        public static ControlData CreateScript { get; private set; }
        public static ControlData DeleteScript { get; private set; }
        public static ControlData EditScript { get; private set; }

        /// <summary>
        /// Public setters and no assignment anywhere in this class. These read null until other
        /// code stores a command in them.
        /// </summary>
        public static ICommand AddRegexCommand { get; set; }
        public static ICommand RemoveRegexCommand { get; set; }
        public static ICommand GenerateRegexCommand { get; set; }

        public static ControlData RefreshScript { get; private set; }
        public static ControlData Browse { get; private set; }

        public static ControlData ShowColor { get; private set; }
        public static ControlData ShowGrayscale { get; private set; }
        public static ControlData ShowBlackAndWhite { get; private set; }
        public static ControlData ShowNoFilter { get; private set; }
        public static ControlData ShowDeletedPages { get; private set; }
        public static ControlData ShowAttachedPages { get; private set; }  

        /// <summary>
        /// Built with a fresh command named "ScanSample" on first read, so bindings must use the
        /// instance this property returns.
        /// </summary>
        public static ControlData ScanSample
        {
          get
          {
                if (_scanSample == null) 
                {
                    lock (Sync) 
                    {
                        if (_scanSample == null) 
                        {
                            _scanSample = new ControlData()
                            {
                                Babel = "ScanSample",
                                ImageName = "MetroScanImage",
                                Command = new RoutedCommand("ScanSample", typeof(Commands))
                            };
                        }
                    }
                }
                return _scanSample;
            }
        }

        /// <summary>
        /// Has no Command, only tooltip title, description and an image. Anything that displays it
        /// has nothing to execute through it.
        /// </summary>
        public static ControlData ColorChoice
        {
          get
          {
              if (_colorChoice == null) {
                  lock (Sync) 
                  {
                      if (_colorChoice == null) {
                          _colorChoice = new ControlData()
                          {
                              ToolTipDescription = Babl.GetString("ImageModeTip"),
                              ToolTipTitle = Babl.GetString("ImageMode"),
                              ImageName = "MetroMonitorColorImage"
                          };
                      }
                  }
              }
              return _colorChoice;
          }
        }

        /// <summary>
        /// The first read creates a new command named "ActivateFeature" and fixes the Babl tooltip
        /// texts at that moment.
        /// </summary>
        public static ControlData ActivateFeature {
          get {
              if (_activateFeature == null) {
                  lock (Sync) 
                  {
                      if (_activateFeature == null) {
                          _activateFeature = new ControlData()
                          {
                              ToolTipDescription = Babl.GetString("ActivateFeatureTip"),
                              ToolTipTitle = Babl.GetString("Activation"),
                              Command = new RoutedCommand("ActivateFeature", typeof(Commands))
                          };
                      }
                  }
              }
              return _activateFeature;
          }
        }

        /// <summary>
        /// Wraps the public RevokeCommand field as it stands on the first read. It adds a tooltip
        /// title and description but no Babel or image.
        /// </summary>
        public static ControlData RevokeLicenses
        {
            get
            {
                if (_revokeLicenses == null)
                {
                    lock (Sync)
                    {
                        if (_revokeLicenses == null)
                        {
                            _revokeLicenses = new ControlData()
                            {
                                ToolTipDescription = Babl.GetString("RevokeLicensesTip"),
                                ToolTipTitle = Babl.GetString("Revocation"),
                                Command = RevokeCommand

                            };
                        }
                    }
                }
                return _revokeLicenses;
            }
        }
        public static ControlData Expand { get; private set; }
        public static ControlData ExpandAll { get; private set; }
        public static ControlData Collapse { get; private set; }
        public static ControlData CollapseAll { get; private set; }

        public static ControlData History { get; private set; }
        public static ControlData Attach { get; private set; }
        public static MenuItemData Detach { get; private set; }
        public static ControlData Check { get; private set; }
        public static MenuItemData Uncheck { get; private set; }

        public static ControlData ExportDiagData { get; private set; }
        public static ControlData ExportStats { get; private set; }
        public static ControlData ResetStats { get; private set; }
        public static ControlData GenerateReport { get; private set; }
        public static ControlData ResetExportFlag { get; private set; }
        public static ControlData TestEmail { get; private set; }
        public static ControlData StatsReset { get; private set; }
        public static ControlData StatsExport { get; private set; }
        public static ControlData SwitchService { get; private set; }

        /// <summary>
        /// Like ColorChoice, this has no Command, only tooltip texts and an image.
        /// </summary>
        public static ControlData FilterChoice
        {
           get
           {
               if (_filterChoice == null) 
               {
                   lock (Sync) 
                   {
                       if (_filterChoice == null) {
                           _filterChoice = new ControlData()
                           {
                               ToolTipDescription = Babl.GetString("FilterTypeTip"),
                               ToolTipTitle = Babl.GetString("FilterType"),
                               ImageName = "MetroMonitorImage"
                           };
                       }
                   }
               }
               return _filterChoice;
           }
        }

        /// <summary>
        /// AssignGroup and UnassignGroup are the last entries Initialize creates, each on its own
        /// new command.
        /// </summary>
        public static ControlData AssignGroup { get; private set; }
        public static ControlData UnassignGroup { get; private set; }

        #endregion
    }
}
