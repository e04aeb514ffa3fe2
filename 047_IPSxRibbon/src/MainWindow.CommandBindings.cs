/*
 * Wires every command the ribbon window responds to, from pane navigation, image viewing and
 * image-processing operators to item editing, scanning, zoom, printing and designer actions, by
 * pairing each routed command with an Executed handler and, where one is given, a CanExecute
 * handler defined elsewhere in this partial class. There are two kinds of registration.
 * CommandBindings.Add attaches a binding to this window instance only, so it fires only when
 * routing passes through this window. CommandManager.RegisterClassCommandBinding(typeof(Window),
 * ...) stores the binding at type level, so it applies to every Window in the process while its
 * delegates still act on this MainWindow's state. A binding with no CanExecute handler leaves its
 * command enabled whenever it reaches the binding.
 */
using IPSx.Api;
using System.Windows.Controls.Ribbon;
using RenvaVel;
using IPSxCore;
using CyvaTixApi;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using NavigationCommands = RenvaVel.NavigationCommands;

namespace IPSxRibbon
{
    public partial class MainWindow : RibbonWindow, IProgressListener, IApplication, IEventListener, INotifyPropertyChanged, IHierarchicalDataClipBoardHost, IException
    {
        #region Private Commands Methods

        /// <summary>
        /// Registers all bindings in one pass. Class bindings live in a type-level table rather
        /// than on this instance, so each call appends another set to that table for every Window.
        /// WPF checks class bindings on a Window before that window's own CommandBindings, so a
        /// command bound both ways runs the class handler first.
        /// </summary>
        private void SetCommandBindings()
        {
            // The four pane and file-menu openers have no CanExecute handler, so they stay enabled
            // at all times.
            CommandBindings.Add(new CommandBinding(DesignerCommands.OpenCreate, OpenCreatePane));
            CommandBindings.Add(new CommandBinding(DesignerCommands.OpenOpen, OpenOpenPane));
            CommandBindings.Add(new CommandBinding(DesignerCommands.OpenManage, OpenManagePane));
            CommandBindings.Add(new CommandBinding(DesignerCommands.OpenFileMenu, OpenFileMenu));

            #region ImageView

            // Each Show and Check variant has its own CanExecute handler. The three Show commands
            // and the three Check commands can therefore be enabled independently, even though
            // they name the same color modes.
            CommandBindings.Add(new CommandBinding(ViewerCommands.ShowColor, OnShowColor, CanShowColor));
            CommandBindings.Add(new CommandBinding(ViewerCommands.ShowGrayscale, OnShowGrayscale, CanShowGrayscale));
            CommandBindings.Add(new CommandBinding(ViewerCommands.ShowBlackAndWhite, OnShowBlackAndWhite, CanShowBlackAndWhite));

            CommandBindings.Add(new CommandBinding(ViewerCommands.CheckColor, OnCheckColor, CanCheckColor));
            CommandBindings.Add(new CommandBinding(ViewerCommands.CheckGrayscale, OnCheckGrayscale, CanCheckGrayscale));
            CommandBindings.Add(new CommandBinding(ViewerCommands.CheckBlackAndWhite, OnCheckBlackAndWhite, CanCheckBlackAndWhite));

            // Showing deleted or attached pages is gated. Showing unfiltered pages and hiding
            // deleted pages carry no gate and are always available.
            CommandBindings.Add(new CommandBinding(ViewerCommands.ShowDeletedPages, OnDeletedPages, CanDeletedPages));
            CommandBindings.Add(new CommandBinding(ViewerCommands.ShowAttachedPages, OnShowAttachedPages, CanShowAttachedPages));
            CommandBindings.Add(new CommandBinding(ViewerCommands.ShowNoFilterPages, OnShowNoFilterPages));
            CommandBindings.Add(new CommandBinding(ViewerCommands.HideDeletedPages, OnHideDeletedPages));

            // State commands : Get the status of the current view and display according visual elements

            CommandBindings.Add(new CommandBinding(ViewerCommands.IsInvalidNode, OnIsInvalidNode));

            // IP commands : Call the related IP operator.
            CommandBindings.Add(new CommandBinding(ViewerCommands.IpContrastB, OnIpContrastB));
            // None of the image-processing operator bindings has a CanExecute handler. A button
            // bound to one is always enabled, so any check on whether an image is loaded or
            // editable has to happen inside the On… handler itself.
            CommandBindings.Add(new CommandBinding(ViewerCommands.IpCrop, OnIpCrop));
            CommandBindings.Add(new CommandBinding(ViewerCommands.IpNegative, OnIpNegative));
            CommandBindings.Add(new CommandBinding(ViewerCommands.IpBinarize, OnIpBinarize));
            CommandBindings.Add(new CommandBinding(ViewerCommands.IpGrayscale, OnIpGrayscale));
            CommandBindings.Add(new CommandBinding(ViewerCommands.IpColorDropOut, OnIpColorDropOut));
            CommandBindings.Add(new CommandBinding(ViewerCommands.IpAutoRotate, OnIpAutoRotate));
            CommandBindings.Add(new CommandBinding(ViewerCommands.IpRotate90, OnIpRotate90));
            CommandBindings.Add(new CommandBinding(ViewerCommands.IpRotate180, OnIpRotate180));
            CommandBindings.Add(new CommandBinding(ViewerCommands.IpRotate270, OnIpRotate270));
            CommandBindings.Add(new CommandBinding(ViewerCommands.IpDeskew, OnIpDeskew));
            CommandBindings.Add(new CommandBinding(ViewerCommands.IpDespeckle, OnIpDespeckle));
            CommandBindings.Add(new CommandBinding(ViewerCommands.IpLineRemoval, OnIpLineRemoval));
            CommandBindings.Add(new CommandBinding(ViewerCommands.IpLineRemovalVertical, OnIpLineRemovalVertical));
            CommandBindings.Add(new CommandBinding(ViewerCommands.IpLineRemovalHorizontal, OnIpLineRemovalHorizontal));
            CommandBindings.Add(new CommandBinding(ViewerCommands.IpBlackBorderRemoval, OnIpBlackBorderRemoval));
            CommandBindings.Add(new CommandBinding(ViewerCommands.IpRemovePunchHole, OnIpRemovePunchHole));
            CommandBindings.Add(new CommandBinding(ViewerCommands.IpRemoveDither, OnIpRemoveDither));
            CommandBindings.Add(new CommandBinding(ViewerCommands.IpStamp, OnIpStamp));
            CommandBindings.Add(new CommandBinding(ViewerCommands.IpStampImage, OnIpStampImage));
            CommandBindings.Add(new CommandBinding(ViewerCommands.IpStampBarcode, OnIpStampBarcode));
            CommandBindings.Add(new CommandBinding(ViewerCommands.IpDownscale, OnIpDownscale));
            CommandBindings.Add(new CommandBinding(ViewerCommands.IpPerspectiveCorrection, OnIpPerspectiveCorrection));

            #endregion

            #region CyvaTix

            // This is Commands.OpenFileMenu, a different command from
            // DesignerCommands.OpenFileMenu bound above. It runs a different handler, and IsReady
            // disables it while the application is busy.
            CommandBindings.Add(new CommandBinding(Commands.OpenFileMenu, OnOpenFileMenu, IsReady));

            // Shuts down the whole application, not just this window. With no CanExecute handler,
            // Exit is never disabled.
            CommandBindings.Add(new CommandBinding(Commands.Exit.Command, (o, e) => Application.Current.Shutdown()));

            // Analysis runs only when CanAnalyze allows it. Its enabled state is independent of
            // the IsReady gate used by the process commands below.
            CommandBindings.Add(new CommandBinding(ExtractDataCommands.Analyze, OnAnalyze, CanAnalyze));

            #region Processes

            // Check-out and leak verification both reuse IsReady. Both turn on and off together
            // with the other readiness-gated commands.
            CommandBindings.Add(new CommandBinding(ExecCommands.CheckOut, OnCheckOut, IsReady));

            CommandBindings.Add(new CommandBinding(Commands.VerifyLeak.Command, OnVerifyLeak, IsReady));

            #endregion

            // print
            CommandBindings.Add(new CommandBinding(ApplicationCommands.Save, OnSave, CanSave));
            // Save and SaveAs share CanSave, so the two enable and disable together.
            CommandBindings.Add(new CommandBinding(ApplicationCommands.SaveAs, OnSaveAs, CanSave));

            // Print and PrintPreview share CanPrint. CancelPrint below is gated by IsPrinting
            // instead, so it is enabled only while a print job is running.
            CommandBindings.Add(new CommandBinding(ApplicationCommands.Print, OnPrint, CanPrint));
            CommandBindings.Add(new CommandBinding(ApplicationCommands.PrintPreview, OnPrintPreview, CanPrint));
            CommandBindings.Add(new CommandBinding(ApplicationCommands.CancelPrint, OnCancelPrint, IsPrinting)); // cancel print command

            // other
            CommandBindings.Add(new CommandBinding(ApplicationCommands.Help, OnHelp));
            // InputGestures on ApplicationCommands.Help is a static collection shared by the whole
            // application. Each run of this method appends another F1 gesture, and "F1" is the
            // text that menus display for the shortcut.
            ApplicationCommands.Help.InputGestures.Add(new KeyGesture(Key.F1, ModifierKeys.None, "F1")); // to initialize other gesture
            // Showing the designer is gated. Showing the navigator has no gate.
            CommandBindings.Add(new CommandBinding(Commands.ShowDesigner.Command, OnShowDesigner, CanShowDesigner));
            CommandBindings.Add(new CommandBinding(Commands.ShowNavigator.Command, OnShowNavigator));
            // Switching user depends on CanChangeUser alone, not on IsReady.
            CommandBindings.Add(new CommandBinding(Commands.ChangeUser, OnChangeUser, CanChangeUser));

            #endregion

            #region ItemsView

            // file
            CommandManager.RegisterClassCommandBinding(typeof(Window), new CommandBinding(ItemsCommands.Create, (o, e) => OnCreate(ItemType.BATCH), (o, e) => e.CanExecute = CanCreate(ItemType.BATCH)));
            // Create and CreateBatch both pass ItemType.BATCH, so the generic Create command
            // always creates a batch. CreateDocument is the only path that passes
            // ItemType.DOCUMENT.
            CommandManager.RegisterClassCommandBinding(typeof(Window), new CommandBinding(ItemsCommands.CreateBatch, (o, e) => OnCreate(ItemType.BATCH), (o, e) => e.CanExecute = CanCreate(ItemType.BATCH)));
            CommandManager.RegisterClassCommandBinding(typeof(Window), new CommandBinding(ItemsCommands.CreateDocument, (o, e) => OnCreate(ItemType.DOCUMENT), (o, e) => e.CanExecute = CanCreate(ItemType.DOCUMENT)));

            // From here on most item commands are class bindings on Window. Their handlers run for
            // any window that routes the command, but they capture and operate on this MainWindow.
            CommandManager.RegisterClassCommandBinding(typeof(Window), new CommandBinding(ItemsCommands.Rename, OnRename, CanRename));
            CommandManager.RegisterClassCommandBinding(typeof(Window), new CommandBinding(ItemsCommands.Rescan, OnRescan, CanRescan));
            // UndoRescan has no dedicated handler. It calls Revert directly and borrows the
            // generic CanProcess gate rather than a rescan-specific one.
            CommandManager.RegisterClassCommandBinding(typeof(Window), new CommandBinding(ItemsCommands.UndoRescan, (o, e) => Revert(), CanProcess));
            CommandManager.RegisterClassCommandBinding(typeof(Window), new CommandBinding(ItemsCommands.AttachPage, OnAttach, CanAttach));
            CommandManager.RegisterClassCommandBinding(typeof(Window), new CommandBinding(ItemsCommands.DetachPage, OnDetach, CanDetach));
            CommandManager.RegisterClassCommandBinding(typeof(Window), new CommandBinding(ItemsCommands.InsertBlankPage, OnInsertBlankPage, CanInsertBlankPage));
            CommandManager.RegisterClassCommandBinding(typeof(Window), new CommandBinding(ItemsCommands.Check, OnCheck, CanCheck));
            CommandManager.RegisterClassCommandBinding(typeof(Window), new CommandBinding(ItemsCommands.Uncheck, OnUncheck, CanUncheck));
            CommandManager.RegisterClassCommandBinding(typeof(Window), new CommandBinding(ItemsCommands.Separate, OnSeparate, CanSeparate));
            CommandManager.RegisterClassCommandBinding(typeof(Window), new CommandBinding(ItemsCommands.SeparateHere, OnSeparateHere, CanSeparateHere));
            CommandManager.RegisterClassCommandBinding(typeof(Window), new CommandBinding(ItemsCommands.CollatePrevious, OnCollatePrevious, CanCollatePrevious));
            CommandManager.RegisterClassCommandBinding(typeof(Window), new CommandBinding(ItemsCommands.Collate, OnCollate, CanCollate));
            CommandManager.RegisterClassCommandBinding(typeof(Window), new CommandBinding(ItemsCommands.Merge, OnMerge, CanMerge));
            CommandManager.RegisterClassCommandBinding(typeof(Window), new CommandBinding(ItemsCommands.MergePrev, OnMergePrev, CanMergePrev));
            CommandManager.RegisterClassCommandBinding(typeof(Window), new CommandBinding(ItemsCommands.MergeNext, OnMergeNext, CanMergeNext));
            CommandManager.RegisterClassCommandBinding(typeof(Window), new CommandBinding(ItemsCommands.Reorder, OnReorder, CanReorder));
            // SwapSides, Sort and Delete are instance bindings, unlike their neighbours. They work only
            // when the command is routed through this window, not through another Window.
            CommandBindings.Add(new CommandBinding(ItemsCommands.SwapSides, OnSwap, CanSwap));
            // Sort and Delete, like SwapSides, are instance bindings. They are reached only when
            // routing starts inside this window's element tree.
            CommandBindings.Add(new CommandBinding(ItemsCommands.Sort, OnSort, CanSort));
            CommandBindings.Add(new CommandBinding(ItemsCommands.Delete, OnDelete, CanDelete));

            // CancelCut is enabled only while something is held on the internal hierarchical
            // clipboard, which HasClipboard checks.
            CommandManager.RegisterClassCommandBinding(typeof(Window), new CommandBinding(ItemsCommands.CancelCut, OnCancelCut, HasClipboard));
            // Cut, Copy, Paste and SelectAll are standard application commands bound at Window
            // level. A focused text box handles its own clipboard commands first, so these
            // handlers see them only when focus is outside such a control.
            CommandManager.RegisterClassCommandBinding(typeof(Window), new CommandBinding(ApplicationCommands.Cut, OnCut, CanCut));
            CommandManager.RegisterClassCommandBinding(typeof(Window), new CommandBinding(ApplicationCommands.Copy, OnCopy, CanCopy));
            CommandManager.RegisterClassCommandBinding(typeof(Window), new CommandBinding(ApplicationCommands.Paste, OnPaste, CanPaste));
            CommandManager.RegisterClassCommandBinding(typeof(Window), new CommandBinding(ApplicationCommands.SelectAll, OnSelectAll, CanSelectAll));

            // navigation
            CommandManager.RegisterClassCommandBinding(typeof(Window), new CommandBinding(NavigationCommands.BrowseBack, OnBrowseBack, (sender, e) => e.CanExecute = historyIndex > 0));
            // Back and forward are bounded by the history list. For example, with _history.Count
            // of 3, historyIndex 0 disables Back, historyIndex 2 disables Forward (2 < 2 is
            // false), and historyIndex 1 enables both.
            CommandManager.RegisterClassCommandBinding(typeof(Window), new CommandBinding(NavigationCommands.BrowseForward, OnBrowseForward, (sender, e) => e.CanExecute = historyIndex < _history.Count - 1));
            // Up is enabled only when HasParent reports a parent of the current node.
            CommandManager.RegisterClassCommandBinding(typeof(Window), new CommandBinding(NavigationCommands.Up, UpCmd_Executed, HasParent));
            // The four page-navigation commands are class bindings, each with its own CanExecute.
            // Their handlers are reused below for images and samples.
            CommandManager.RegisterClassCommandBinding(typeof(Window), new CommandBinding(NavigationCommands.FirstPage, FirstPageCmd_Executed, FirstPage_CanExecute));
            CommandManager.RegisterClassCommandBinding(typeof(Window), new CommandBinding(NavigationCommands.PrevPage, PrevPageCmd_Executed, PrevPage_CanExecute));
            CommandManager.RegisterClassCommandBinding(typeof(Window), new CommandBinding(NavigationCommands.NextPage, NextPageCmd_Executed, NextPage_CanExecute));
            CommandManager.RegisterClassCommandBinding(typeof(Window), new CommandBinding(NavigationCommands.LastPage, LastPageCmd_Executed, LastPage_CanExecute));
            // The image navigation commands reuse the page handlers and gates as instance
            // bindings. FirstImage and FirstPage therefore always agree on whether they can run.
            CommandBindings.Add(new CommandBinding(NavigationCommands.FirstImage, FirstPageCmd_Executed, FirstPage_CanExecute));
            CommandBindings.Add(new CommandBinding(NavigationCommands.PrevImage, PrevPageCmd_Executed, PrevPage_CanExecute));
            CommandBindings.Add(new CommandBinding(NavigationCommands.NextImage, NextPageCmd_Executed, NextPage_CanExecute));
            CommandBindings.Add(new CommandBinding(NavigationCommands.LastImage, LastPageCmd_Executed, LastPage_CanExecute));

            CommandManager.RegisterClassCommandBinding(typeof(Window), new CommandBinding(FieldsetCommands.CreateField, CreateFieldCmd_Executed, CreateFieldCmd_CanExecute));            
            // Moving left or right and stepping between fields or invalid fields have no
            // CanExecute handlers. They stay enabled and leave any boundary checks to the
            // handlers.
            CommandManager.RegisterClassCommandBinding(typeof(Window), new CommandBinding(ViewerCommands.MoveLeft, OnMoveLeft));
            CommandManager.RegisterClassCommandBinding(typeof(Window), new CommandBinding(ViewerCommands.MoveRight, OnMoveRight));
            CommandManager.RegisterClassCommandBinding(typeof(Window), new CommandBinding(NavigationCommands.PrevField, OnGotoPrevField));
            CommandManager.RegisterClassCommandBinding(typeof(Window), new CommandBinding(NavigationCommands.NextField, OnGotoNextField));
            CommandManager.RegisterClassCommandBinding(typeof(Window), new CommandBinding(NavigationCommands.PrevInvalidField, PrevInvalidFieldCmd_Executed));
            CommandManager.RegisterClassCommandBinding(typeof(Window), new CommandBinding(NavigationCommands.NextInvalidField, NextInvalidFieldCmd_Executed));
            // zoom
            CommandManager.RegisterClassCommandBinding(typeof(Window), new CommandBinding(Commands.ZoomIncrease.Command, OnZoomIn, CanZoom));
            // Zoom in and out share CanZoom. The four fit modes below share CanFit, so the two
            // groups can be enabled separately.
            CommandManager.RegisterClassCommandBinding(typeof(Window), new CommandBinding(Commands.ZoomDecrease.Command, OnZoomOut, CanZoom));
            // The fit commands set ImageView.Zoom directly in a lambda. Because these are class
            // bindings, the ImageView changed is always this window's, whichever window raised the
            // command.
            CommandManager.RegisterClassCommandBinding(typeof(Window), new CommandBinding(ViewerCommands.ZoomActualSize, (o, e) => ImageView.Zoom = Zoom.ActualSize, CanFit));
            CommandManager.RegisterClassCommandBinding(typeof(Window), new CommandBinding(ViewerCommands.ZoomFitPage, (o, e) => ImageView.Zoom = Zoom.FitPage, CanFit));
            CommandManager.RegisterClassCommandBinding(typeof(Window), new CommandBinding(ViewerCommands.ZoomFitWidth, (o, e) => ImageView.Zoom = Zoom.FitWidth, CanFit));
            CommandManager.RegisterClassCommandBinding(typeof(Window), new CommandBinding(ViewerCommands.ZoomFitHeight, (o, e) => ImageView.Zoom = Zoom.FitHeight, CanFit));

            // scanner
            CommandManager.RegisterClassCommandBinding(typeof(Window), new CommandBinding(ScannerCommands.SetSource, OnSetSource, CanSetSource));
            // Scan, Insert After, Insert Before and Attach all share CanScan. They differ only in
            // the handler that decides where the scanned pages go.
            CommandManager.RegisterClassCommandBinding(typeof(Window), new CommandBinding(ScannerCommands.Scan, OnScan, CanScan));
            CommandManager.RegisterClassCommandBinding(typeof(Window), new CommandBinding(ScannerCommands.InsertAfter, OnInsertAfter, CanScan));
            CommandManager.RegisterClassCommandBinding(typeof(Window), new CommandBinding(ScannerCommands.InsertBefore, OnInsertBefore, CanScan));
            CommandManager.RegisterClassCommandBinding(typeof(Window), new CommandBinding(ScannerCommands.Attach, OnAttachCmd_Executed, CanScan));
            // Stop has its own CanStop gate, so it can be enabled while the scan-starting commands
            // are disabled.
            CommandManager.RegisterClassCommandBinding(typeof(Window), new CommandBinding(ScannerCommands.Stop, OnStop, CanStop));
            // Scanner settings need all three conditions at once. For example, a ready application
            // with SettingsPermission true is still disabled while the file menu is open, because
            // isFileMenuOpened is true.
            CommandManager.RegisterClassCommandBinding(typeof(Window), new CommandBinding(ScannerCommands.Settings, ScannerSettingsCmd_Executed, ((o, e) => e.CanExecute = IsReady() && SettingsPermission && !isFileMenuOpened)));
            // Choosing a scanner is gated only by IsReady, unlike SetSource, which uses
            // CanSetSource.
            CommandManager.RegisterClassCommandBinding(typeof(Window), new CommandBinding(ScannerCommands.Select, OnScannerSelect, IsReady));

            #endregion

            #region Home

            // The three fixed rotations share CanRotate. Auto-rotate has its own CanAutoRotate
            // gate. All four are instance bindings on this window.
            CommandBindings.Add(new CommandBinding(ItemsCommands.Rotate180, OnRotate180, CanRotate));
            CommandBindings.Add(new CommandBinding(ItemsCommands.RotateLeft, OnRotateLeft, CanRotate));
            CommandBindings.Add(new CommandBinding(ItemsCommands.RotateRight, OnRotateRight, CanRotate));
            CommandBindings.Add(new CommandBinding(ItemsCommands.RotateAuto, OnRotateAuto, CanAutoRotate));
            // Undelete, the two exports and discard are class bindings, each with its own gate.
            CommandManager.RegisterClassCommandBinding(typeof(Window), new CommandBinding(ItemsCommands.Undelete, OnUndelete, CanUndelete));
            CommandManager.RegisterClassCommandBinding(typeof(Window), new CommandBinding(ItemsCommands.Export, OnExport, CanExport));
            CommandManager.RegisterClassCommandBinding(typeof(Window), new CommandBinding(ItemsCommands.ExportAll, OnExportAll, CanExportAll));
            CommandManager.RegisterClassCommandBinding(typeof(Window), new CommandBinding(ItemsCommands.Discard, OnDiscard, CanDiscard));
            // SwitchSkipVerify has no CanExecute handler and is always enabled.
            CommandManager.RegisterClassCommandBinding(typeof(Window), new CommandBinding(ItemsCommands.SwitchSkipVerify, OnSwitchSkipVerify));

            #endregion

            #region Designer

            // Adding and the wizard have their own gates. The link-style commands below share
            // CanShowLinks, so one condition turns all of them on or off.
            CommandBindings.Add(new CommandBinding(DesignerCommands.Add, OnAdd, CanAdd));
            CommandBindings.Add(new CommandBinding(DesignerCommands.ShowWizard, ShowWizard, CanShowWizard));
            CommandBindings.Add(new CommandBinding(DesignerCommands.ShowVideo, ShowVideo, CanShowLinks));
            CommandBindings.Add(new CommandBinding(DesignerCommands.ShowSupport, ShowSupport, CanShowLinks));
            CommandBindings.Add(new CommandBinding(DesignerCommands.ShowFeedback, ShowFeedback, CanShowLinks));
            CommandBindings.Add(new CommandBinding(DesignerCommands.ShowRefill, ShowRefill, CanShowLinks));

            // Update and Upgrade use the same CanShowLinks gate as the support and feedback links.
            CommandBindings.Add(new CommandBinding(DesignerCommands.ShowUpdate, ShowUpdate, CanShowLinks));
            CommandBindings.Add(new CommandBinding(DesignerCommands.ShowUpgrade, ShowUpgrade, CanShowLinks));
            // Undo and Redo call the designer's Undo and Redo through lambdas. As instance
            // bindings they are reached only after any focused control that handles these commands
            // itself has declined them.
            CommandBindings.Add(new CommandBinding(ApplicationCommands.Undo, (o, e) => Undo(), CanUndo));
            CommandBindings.Add(new CommandBinding(ApplicationCommands.Redo, (o, e) => Redo(), CanRedo));

            #region ExtractData

            // Adding a zone to the current item and opening the zone wizard each have a gate. The
            // shortcut-operations command has none.
            CommandBindings.Add(new CommandBinding(ExtractDataCommands.AddZoneToCurrent, OnAddZoneToCurrent, CanAddZoneToCurrent));
            CommandBindings.Add(new CommandBinding(ZoneCommands.ZoneWizard, zoneWizard_Executed, zoneWizard_CanExecute));
            CommandBindings.Add(new CommandBinding(NavigationCommands.ShortcutOperations, OnShortcutOperations_Click));

            #endregion

            #region Workspace project properties

            // The tree expand and collapse commands and the master-data launcher have no
            // CanExecute handler and are always enabled.
            CommandBindings.Add(new CommandBinding(Commands.Expand.Command, OnExpand));
            CommandBindings.Add(new CommandBinding(Commands.ExpandAll.Command, OnExpandAll));
            CommandBindings.Add(new CommandBinding(Commands.Collapse.Command, OnCollapse));
            CommandBindings.Add(new CommandBinding(Commands.CollapseAll.Command, OnCollapseAll));
            CommandBindings.Add(new CommandBinding(Commands.LaunchMasterData.Command, OnLaunchMasterData));

            // The Executed handler is null, so this binding only decides whether SetDestination is
            // enabled. Execution is not handled here and keeps routing to whatever else handles
            // the command.
            CommandBindings.Add(new CommandBinding(ExportCommands.SetDestination, null, CanSetDestination));
            CommandBindings.Add(new CommandBinding(ExportCommands.DestinationSettings, OnConfigureDestination, CanConfigureDestination));
            // Switching service is gated by CanSwitchService. Configuring a destination is gated
            // by CanConfigureDestination.
            CommandBindings.Add(new CommandBinding(Commands.SwitchService.Command, OnSwitchService, CanSwitchService));

            #endregion

            // Tab switching has no CanExecute handler, so it is always enabled.
            CommandBindings.Add(new CommandBinding(Commands.SwitchComponentTabCommand, OnSwitchTab));

            #region Hotkeys

            // next/previous sample
            CommandBindings.Add(new CommandBinding(Commands.NextSample.Command, NextPageCmd_Executed, NextPage_CanExecute));
            // The sample hotkeys reuse the page navigation handlers and gates. Moving to the next
            // or previous sample behaves exactly like NextPage or PrevPage.
            CommandBindings.Add(new CommandBinding(Commands.PreviousSample.Command, PrevPageCmd_Executed, PrevPage_CanExecute));

            #endregion

            #endregion
        }
        #endregion
    }
} // namespace IPSxRibbon
