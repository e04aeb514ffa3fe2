/*
 * Handles a group of main-window interactions: the design tree and quick access toolbar context
 * menus, named events raised through OnEvent, files or mail attachments dropped onto the window,
 * license activation and expiry warnings, and image viewer visibility. Dropped items flow from
 * OnPreviewDrop into ScanOrAddAsSample, which either scans them in navigation mode or loads them
 * as sample images into the selected or project-level image collection. The license check repeats
 * the activation dialog while IsActivated is false. It then shows trial, demo, term and volume
 * warnings, mails some of them, and stamps and saves the shared ManagedProjectServiceSettings.
 * UpdateProperties moves itself onto the UI thread before it toggles the operations and zone
 * property panels.
 */
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Mail;
using System.Runtime.CompilerServices;
using System.ServiceProcess;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using IPSx.Api;
using IPSxCore;
using RenvaVel;
using IPSxDesigner;
using DraneTia;
using CyvaTixApi;
using InputType = CyvaTixApi.InputType;
using WPFLocalizeExtension.Engine;
using WPFLocalizeExtension.Providers;
using DataFormats = System.Windows.DataFormats;
using Image = IPSxCore.Image;
using Page = IPSxCore.Page;
using RibbonButton = System.Windows.Controls.Ribbon.RibbonButton;
using RibbonMenuItem = System.Windows.Controls.Ribbon.RibbonMenuItem;

namespace IPSxRibbon
{
    /// <summary>
    /// Main window of the application.
    /// </summary>
    public partial class MainWindow : System.Windows.Controls.Ribbon.RibbonWindow, RenvaVel.IProgressListener, IPSxCore.IApplication, IEventListener, System.ComponentModel.INotifyPropertyChanged, IHierarchicalDataClipBoardHost, IPSxCore.IException
    {
        /// <summary>
        /// Only the first selected tree node decides the menu's contents. With nothing selected the
        /// method returns at once, so the menu items keep whatever visibility they had last time.
        /// </summary>
        private void rightClickDesignMenu_Opened(object sender, RoutedEventArgs e)
        {
            if (!DesignerHelper.ProjectTree.Tree.SelectedItems.Any())
            {
                return;
            }

            IHierarchicalData selectedItem = DesignerHelper.ProjectTree.Tree.SelectedItems.First();

            addProjectMenuItem.Visibility = Visibility.Visible;

            // The set-as-default item and its separator share one visibility, shown only when the
            // first selected node is an input type, a batch definition or a document definition.
            Visibility isSettings = boolToVisibility(
                selectedItem is InputType || selectedItem is BatchDefinition || selectedItem is DocumentDefinition);
            setAsDefaultItem.Visibility = setAsDefaultSeparator.Visibility = isSettings;
        }

        /// <summary>
        /// Attaches the hide handler to the first menu item of the first quick access button's
        /// context menu. It returns early if the toolbar is missing or empty, if its first item is
        /// not a RibbonButton, or if that item is not a RibbonMenuItem.
        /// </summary>
        private void OnContextMenuOpeningEvent(object sender, ContextMenuEventArgs e)
        {
            if (quickAccessToolBar == null || quickAccessToolBar.Items.Count == 0)
            {
                return;
            }

            var button = quickAccessToolBar.Items[0] as RibbonButton;

            if (button == null || button.ContextMenu.Items.Count == 0)
            {
                return;
            }

            var ribbonMenuItem = button.ContextMenu.Items[0] as RibbonMenuItem;

            if (ribbonMenuItem == null)
            {
                return;
            }

            // This runs on every context menu opening, so the handler is removed before it is
            // added again; this keeps exactly one subscription, and removing a handler that is not
            // attached does nothing.
            ribbonMenuItem.Click -= hideButton_Click;
            ribbonMenuItem.Click += hideButton_Click;
        }

        /// <summary>
        /// Finds the quick access button that the clicked menu belongs to by comparing the menu
        /// item's DataContext with each button's DataContext. It then turns off that button's user
        /// setting and unchecks its entry in the quick access menu. A non-menu sender or a
        /// DataContext with no match changes nothing.
        /// </summary>
        private void hideButton_Click(object sender, RoutedEventArgs e)
        {
            var menuItem = sender as RibbonMenuItem;

            if (menuItem == null)
            {
                return;
            }

            switch (menuItem.DataContext)
            {
                // DataContext is typed as object, so == compares references here, and the first
                // matching case wins.
                case var x when x == btnQuickAccessScan.DataContext:
                    UserSettings.Current.ShowQuickAccessScan = false;
                    mnuQuickScan.IsChecked = false;
                    break;
                case var x when x == btnQuickAccessExport.DataContext:
                    UserSettings.Current.ShowQuickAccessExport = false;
                    mnuQuickExport.IsChecked = false;
                    break;
                case var x when x == btnQuickAccessUndo.DataContext:
                    UserSettings.Current.ShowQuickAccessUndo = false;
                    mnuQuickUndo.IsChecked = false;
                    break;
                case var x when x == btnQuickAccessRedo.DataContext:
                    UserSettings.Current.ShowQuickAccessRedo = false;
                    mnuQuickRedo.IsChecked = false;
                    break;
            }
        }

        /// <summary>
        /// Dispatches on the event name. Update, Refresh and scanConfigure are matched ignoring
        /// case, while the other names need an exact ordinal match. The method returns true for
        /// every name, including names it does not handle.
        /// </summary>
        public bool OnEvent(string name, object parameter)
        {
            // Shared by the selectImage and bates branches, each of which reads the project's
            // current Bates counter settings into it.
            SetCounterSettings counterSettings;

            if (name.Equals("Update", StringComparison.InvariantCultureIgnoreCase))
            {
                Tree.Update();
                List.Update(false);
            }
            else if (name.Equals("Refresh", StringComparison.InvariantCultureIgnoreCase))
            {
                UpdateTitle();
            }
            else if (name.Equals("RenameProject"))
            {
                RenameProject(parameter as string);
            }
            else if (name.Equals("scanConfigure", StringComparison.InvariantCultureIgnoreCase))
            {
                // The parameter must be a boxed bool, or the cast throws. Invalidating on the
                // dispatcher makes WPF re-query CanExecute, so commands that depend on the
                // scan-configure state refresh their enabled state.
                isScanConfiguring = (bool) parameter;
                Dispatcher.Invoke(new Action(() => { CommandManager.InvalidateRequerySuggested(); }));
            }
            else if (name.Equals("selectImage"))
            {
                // A null selection returns without touching ImageView.Bates, so the previously
                // shown stamps stay in place.
                if (parameter == null)
                {
                    return true;
                }

                // The direct cast throws if the parameter is not a Node.
                var node = (Node) parameter;

                // An image node resolves to its parent page. If neither the node nor its parent is
                // a page, the method returns and the stamps are left unchanged.
                var page = node.Type == ItemType.Page ? node : node.Parent;

                if (page == null || page.Type != ItemType.Page)
                {
                    return true;
                }

                // Stamps are looked up level by level: page definition, then document definition,
                // then batch definition, then project. At each level only enabled
                // BatesStampingStackSettings count, and the first level that yields a non-empty
                // list wins.
                List<Settings> batesStampingStackSettingsList = null;

                var pageDefinition =
                    Project.Current.FindPageDefinition((page.Item as Page)?.IndexingType.Name);
                if (pageDefinition != null)
                {
                    // A level's settings are the Children of its first SettingsCollection child.
                    // Each null-conditional step turns a missing definition or collection into
                    // null, which lets the lookup fall through to the next level.
                    var pageSettings = (pageDefinition.Children as IList<IHierarchicalData>)
                        ?.FirstOrDefault(c => c is SettingsCollection)?.Children as SettingsCollection;
                    batesStampingStackSettingsList = pageSettings?
                        .Where(c => c is BatesStampingStackSettings && c.IsEnabled).ToList();
                }

                if (batesStampingStackSettingsList == null || batesStampingStackSettingsList.Count == 0)
                {
                    // The document is the page's parent, so its indexing type selects the document
                    // definition.
                    var documentDefinition =
                        Project.Current.FindDocumentDefinition((page.Parent.Item as Document)?.IndexingType.Name);
                    if (documentDefinition != null)
                    {
                        var documentSettings = (documentDefinition.Children as IList<IHierarchicalData>)
                            ?.FirstOrDefault(c => c is SettingsCollection)?.Children as SettingsCollection;
                        batesStampingStackSettingsList = documentSettings?
                            .Where(c => c is BatesStampingStackSettings && c.IsEnabled).ToList();
                    }
                }

                if (batesStampingStackSettingsList == null || batesStampingStackSettingsList.Count == 0)
                {
                    // The batch is the page's grandparent in the node tree.
                    BatchDefinition batchDefinition =
                        Project.Current.FindBatchDefinition((page.Parent.Parent.Item as Batch)?.IndexingType.Name);
                    if (batchDefinition != null)
                    {
                        var batchSettings = (batchDefinition.Children as IList<IHierarchicalData>)
                            ?.FirstOrDefault(c => c is SettingsCollection)?.Children as SettingsCollection;
                        batesStampingStackSettingsList = batchSettings?
                            .Where(c => c is BatesStampingStackSettings && c.IsEnabled).ToList();
                    }
                }

                counterSettings = Project.Current.BatesCounterSettings;
                // At project level the first SettingsCollection child of the project itself is
                // searched, used only if the three definition levels found nothing.
                IHierarchicalData counterDefinition = (Project.Current.Children as IList<IHierarchicalData>)
                    ?.FirstOrDefault(c => c is SettingsCollection);

                if (batesStampingStackSettingsList == null || batesStampingStackSettingsList.Count == 0)
                {
                    batesStampingStackSettingsList = (counterDefinition?.Children as SettingsCollection)?.Where(c => c is BatesStampingStackSettings && c.IsEnabled).ToList();
                }

                // With no enabled stack at any level the viewer's stamps are cleared, so a page
                // without stamping shows none.
                if (batesStampingStackSettingsList == null || batesStampingStackSettingsList.Count == 0)
                {
                    ImageView.Bates = null;
                    return true;
                }

                // Each enabled stack yields its own list of stamps for this page, and the lists
                // are appended in settings order. For example, two stacks producing one and two
                // stamps give a combined list of three.
                var batesStack = new List<Bates>();
                foreach (var batesList in batesStampingStackSettingsList.Select(batesStampingStackSettings =>
                    BatesStackStamping.Bates(page, batesStampingStackSettings as BatesStampingStackSettings, counterSettings)))
                {
                    batesStack.AddRange(batesList);
                }

                ImageView.Bates = batesStack;
            }
            else if (name.Equals("bates"))
            {
                // The counter settings are read before the dispatcher call and captured by the
                // closure. The parameter must be a BatesStampingStackSettings, or the cast inside
                // throws on the UI thread.
                counterSettings = Project.Current.BatesCounterSettings;
                Application.Current.Dispatcher.Invoke(new Action(() =>
                {
                    var batesDefinition = (BatesStampingStackSettings) parameter;
                    ImageView.Bates = BatesStackStamping.Bates(batesDefinition, counterSettings);
                }));
            }
            else if (name.Equals("dragNode"))
            {
                // The drag, drop and indexing-type-changed events all re-evaluate fields for the
                // node. A non-Node parameter is passed on as null.
                EvaluateFields(parameter as Node);
            }
            else if (name.Equals("dropNode"))
            {
                EvaluateFields(parameter as Node);
            }
            else if (name.Equals("indexingTypeChanged"))
            {
                EvaluateFields(parameter as Node);
            }

            return true;
        }

        protected override void OnPreviewDragEnter(DragEventArgs e)
        {
            base.OnPreviewDragEnter(e);
        }

        /// <summary>
        /// While an internal drag is in progress, the drag adorner follows the pointer on every
        /// drag-over.
        /// </summary>
        protected override void OnPreviewDragOver(DragEventArgs e)
        {
            base.OnPreviewDragOver(e);

            if (Next.DragDropHelper.IsDragging)
            {
                Next.DragDropHelper.MoveAdorner(e);
            }
        }

        /// <summary>
        /// Drops are ignored while scanning or while the file menu is open.
        /// </summary>
        protected override void OnPreviewDrop(DragEventArgs e)
        {
            if (IsScanning || isFileMenuOpened)
            {
                return;
            }

            // scan/add samples

            var data = e.Data as DataObject;

            // Only DataObject instances are handled, and other IDataObject implementations are
            // ignored. This check also applies to attachment drops.
            if (data == null)
            {
                return;
            }

            // File-system drops are marked handled even when the list turns out to be empty.
            if (data.ContainsFileDropList())
            {
                e.Handled = true;

                var fileDropList = data.GetFileDropList();
                var count = fileDropList.Count;

                if (count > 0)
                {
                    // Copies the StringCollection into a plain array for ScanOrAddAsSample.
                    var files = new string[count];

                    for (var i = 0; i < count; i++)
                    {
                        files[i] = fileDropList[i];
                    }

                    ScanOrAddAsSample(files);
                }
            }
            else
            {
                // Any other drop is read as mail attachments. It is marked handled only when at
                // least one attachment is present, so other drops keep routing.
                var message = new CollectDropDataFromOutlook(e.Data);

                var count = message.GetFileCount();

                if (count > 0)
                {
                    e.Handled = true;

                    var files = new string[count];

                    for (var i = 0; i < count; i++)
                    {
                        // get content
                        var tempPath = Path.Combine(IPSxCore.FileIO.GetTempPath(), GetAttachmentFileName(message.GetFileName(i)));

                        // An attachment whose name repeats an earlier one in this drop goes to its
                        // own folder, so both keep their content and their file name.
                        if (files.Take(i).Any(f => string.Equals(f, tempPath, StringComparison.OrdinalIgnoreCase)))
                        {
                            // Example: attachments a.pdf, b.pdf and A.PDF give temp\a.pdf,
                            // temp\b.pdf and temp\<random>\A.PDF, because the comparison ignores
                            // case. Only names already used earlier in this drop are checked.
                            var tempDir = Path.Combine(IPSxCore.FileIO.GetTempPath(), Path.GetRandomFileName());
                            Directory.CreateDirectory(tempDir);
                            tempPath = Path.Combine(tempDir, Path.GetFileName(tempPath));
                        }

                        // Each attachment is written to disk before its path is handed on, so
                        // every entry in files is a real file.
                        message.SaveFileContent(i, tempPath);

                        files[i] = tempPath;
                    }

                    ScanOrAddAsSample(files);
                }
            }
        }

        /// <summary>
        /// Keeps only the last path segment of an attachment name. A null, blank or dots-only name
        /// such as ".." is replaced with a random name from Path.GetRandomFileName.
        /// </summary>
        private static string GetAttachmentFileName(string name)
        {
            var fileName = Path.GetFileName(name ?? string.Empty);

            if (string.IsNullOrWhiteSpace(fileName) || fileName.Trim().Trim('.').Length == 0)
            {
                return Path.GetRandomFileName();
            }

            return fileName;
        }

        /// <summary>
        /// Runs in one of two modes. In navigation mode the files are scanned, which needs scan
        /// permission and, when a folder is selected, CanScan on its node. In any other mode each
        /// readable file is loaded as a sample image.
        /// </summary>
        private void ScanOrAddAsSample(string[] files)
        {
            if (IsInNavigationMode)
            {
                if (!ScanPermission)
                {
                    return;
                }

                if (SelectedFolder != null && !CanScan(SelectedFolder.Node))
                {
                    return;
                }

                Scan(false, false, files);

                return;
            }

            // add files as samples

            var selectedItem = lastSelectedItem;

            // Targets come from ancestors of the last selected item. An IndexingDefinition
            // supplies both its current images and its operations. Without one, a Settings
            // ancestor's parent collection supplies the operations only.
            IndexingDefinition indexingDefinition;
            ImageDefinitionCollection images = null;
            SettingsCollection operations = null;
            Settings settings;

            if (selectedItem != null)
            {
                settings = selectedItem.FindAncestorOfType<Settings>();
                indexingDefinition = selectedItem.FindAncestorOfType<IndexingDefinition>();

                if (indexingDefinition != null)
                {
                    images = indexingDefinition.CurrentImages;
                    operations = indexingDefinition.Operations;
                }
                else if (settings != null)
                {
                    operations = settings.Parent as SettingsCollection;
                }
            }

            var project = Project.Current;
            // Falls back to project-level operations. If no operations collection exists at either
            // level, no file is loaded.
            operations = operations ?? project.Operations;

            if (operations == null)
            {
                return;
            }

            // Images fall back to the project's image collection when the selection gave none.
            images = images ?? project.Images;

            var usesFingerprint = false;

            // Unreadable files are skipped. A file whose load throws is logged and skipped too, so
            // one bad file does not stop the rest.
            foreach (var file in files)
            {
                if (!SystemVariables.CanRead(file))
                {
                    continue;
                }

                try
                {
                    // Samples are stored in the samples directory under the project directory.
                    var filePath = Path.Combine(SystemVariables.ProjectDirectory, SystemVariables.GetRelativeSamplesDir());

                    // Image.Load returns a path relative to the samples store. The new
                    // ImageDefinition takes it, with the target images collection as its parent.
                    var relativePath = Image.Load(file, filePath, Rotation.Rotate0, 0);
                    var imageDefinition = new ImageDefinition(relativePath, images);

                    PageDefinition pageDefinition = imageDefinition.FindAncestorOfType<PageDefinition>();

                    // The |= accumulation means fingerprints are rebuilt once after the loop if
                    // any loaded image sits under a page definition with fingerprinting enabled.
                    usesFingerprint |= pageDefinition != null && pageDefinition.EnableFingerPrint;

                    // Each loaded image becomes the current one in turn, so the last file that
                    // loads stays selected.
                    images.CurrentImage = imageDefinition;
                }
                catch (Exception ex)
                {
                    Log.TraceException(ex);
                }
            }

            if (CyvaTixApi.Project.Current != null & usesFingerprint)
            {
                CyvaTixApi.Project.Current.UpdateFingerprints();
            }
        }

        private void OnShortcutOperations_Click(object sender, ExecutedRoutedEventArgs e)
        {
            expOperations.BringIntoView();
        }

        /// <summary>
        /// Shows the getting-started dialog modally, but only while the user setting allows it.
        /// After the dialog closes, the setting is written back from its don't-show check box, so
        /// ticking it turns the dialog off for later calls.
        /// </summary>
        public void ShowGettingStarted()
        {
            if (!UserSettings.Current.ShowGettingStarted)
            {
                return;
            }

            var gettingStarted = new GettingStarted();

            var message = new CMessageBox(eMessageBoxButton.OK, eMessageBoxImage.None, "",
                Babl.GetString("GettingStarted"), eMessageBoxResult.OK, this, null, null, gettingStarted);

            message.ShowDialog();

            UserSettings.Current.ShowGettingStarted = !gettingStarted.DontShowThisAgain;
        }

        /// <summary>
        /// Safenet.
        /// </summary>
        public static bool IsActivated()
        {
            // Activation first needs the Verified feature and then version activation. For the
            // four named assemblies, at least one of the listed feature keys must also be active.
            // Any other assembly name relies on the base check alone.
            bool a = Feature.IsActivated(FeatureType.Verified);

            if (a)
            {
                a = Feature.IsVersionActivated();
            }

            // Assembly names are matched exactly and case-sensitively, so a name that differs in
            // case takes the default branch.
            switch (SystemVariables.AssemblyName)
            {
                case "VelvaNia File":
                    return a && (Feature.IsActivated("IPS_11_IMF") || Feature.IsActivated("IPS_12_IMF") || Feature.IsActivated("IPS_10X_Express") || Feature.IsActivated("IPS_10X_Express_Invoice"));
                case "VelvaNia Security":
                    return a && (Feature.IsActivated("IPS_11_IMS") || Feature.IsActivated("IPS_12_IMS"));
                case "IPSxForXtract":
                    return a && (Feature.IsActivated("IPS_10X_ForXtract"));
                case "beltaRix Capture":
                    return a && (Feature.IsActivated("IPS_10X_LORVIDOR"));
                default:
                    return a;
            }
        }

        /// <summary>
        /// Sends a message with a fixed subject through the email service from the managed project
        /// service settings. Any exception is logged and swallowed, so a mail failure never
        /// interrupts the license check.
        /// </summary>
        private void SendMail(string message)
        {
            try
            {
                EmailService mailService = ManagedProjectServiceSettings.Settings.EmailService;

                MailMessage mailMessage = mailService.CreateMessage("License Warning", message);

                mailService.Send(mailMessage);
            }
            catch (Exception exception)
            {
                Log.TraceException(exception, "SendMail Exception");
            }
        }

        public void CheckSafenetFeatures()
        {
            // Reopens the activation dialog, passing it the last feature error, until IsActivated
            // returns true.
            while (!IsActivated())
            {
                AutoActivate(Feature.GetLastError());
            }

            CyvaTixApi.ManagedProjectServiceSettings settings = ManagedProjectServiceSettings.Settings;
            if (Feature.IsTrial || Feature.IsDemo)
            {
                int trialDaysLeft = Feature.TrialDaysLeft;
                int trialDaysTotal = Feature.TrialDaysTotal;
                string message = string.Empty;
                if (Feature.IsDemo)
                {
                    message = Babl.GetString("Demo");
                    // Between 30 and 11 days left, mail is throttled by pushing the last check
                    // date forward by (30 - days left). Example: with 20 days left and the last
                    // check 5 days ago, the date shifts 10 days, lands in the future and sends
                    // nothing. With the last check 15 days ago it lands 5 days in the past and
                    // mails.
                    if (trialDaysLeft <= 30 && trialDaysLeft > 10 && settings.EmailOnError && settings.LastLicenseMailCheckDate.AddDays(30 - trialDaysLeft).Date < DateTime.Today.Date)
                    {
                        SendMail(string.Format(Babl.GetString("DemoWarningPlural0"), trialDaysLeft, trialDaysTotal));
                    }

                    // The day-count text replaces the plain demo text only when both counts are
                    // non-negative. The singular text is used at one day or fewer.
                    if (trialDaysLeft > -1 && trialDaysTotal > -1)
                    {
                        message = ((trialDaysLeft <= 1) ? string.Format(Babl.GetString("DemoWarningSingular0"), trialDaysTotal) : string.Format(Babl.GetString("DemoWarningPlural0"), trialDaysLeft, trialDaysTotal));
                        // In the last ten days, mail goes out at most once per calendar day after
                        // the previous check.
                        if (settings.EmailOnError && DateTime.Today.Date > settings.LastLicenseMailCheckDate.Date && trialDaysLeft <= 10)
                        {
                            SendMail(message);
                        }
                    }
                }
                else
                {
                    // For a trial, the 30-to-11-day window only mails and leaves the message
                    // empty, so no dialog appears. At ten days or fewer the warning is both shown
                    // and mailed once per day.
                    if (trialDaysLeft <= 30 && trialDaysLeft > 10 && settings.EmailOnError && settings.LastLicenseMailCheckDate.AddDays(30 - trialDaysLeft).Date < DateTime.Today.Date)
                    {
                        SendMail(string.Format(Babl.GetString("TrialWarningPlural0"), trialDaysLeft, trialDaysTotal));
                    }
                    else if (trialDaysLeft <= 10)
                    {
                        message = ((trialDaysLeft <= 1) ? string.Format(Babl.GetString("TrialWarningSingular0"), trialDaysTotal) : string.Format(Babl.GetString("TrialWarningPlural0"), trialDaysLeft, trialDaysTotal));
                        if (settings.EmailOnError && DateTime.Today.Date > settings.LastLicenseMailCheckDate.Date)
                        {
                            SendMail(message);
                        }
                    }
                }

                // The dialog is shown only when a message was set: a demo always sets one from the
                // Demo resource, while a trial sets one only in its last ten days.
                if (!string.IsNullOrEmpty(message))
                {
                    CMessageBox.Show(this, message, Babl.GetString("Warning"), eMessageBoxButton.OK, eMessageBoxImage.Exclamation, eMessageBoxResult.OK);
                }
            }

            if (!IPSxCore.Safenet2.Instance.Perpetual)
            {
                DateTime expirationOfLicence = IPSxCore.Safenet2.Instance.LicenseEnd;
                // Days left are fractional and measured from the current time. Example: an end
                // date 15.5 days away takes the mail-only branch, while 8 days away shows the
                // dialog on every call and mails once per day.
                double daysLeft = (expirationOfLicence - DateTime.Now).TotalDays;
                if (daysLeft <= 30.0 && daysLeft > 10.0)
                {
                    if (settings.EmailOnError && settings.LastLicenseMailCheckDate.AddDays(30.0 - daysLeft).Date < DateTime.Today.Date)
                    {
                        SendMail(string.Format(Babl.GetString("LicenseEndWarning0"), expirationOfLicence.ToString(Babl.Instance.Culture.DateTimeFormat.ShortDatePattern)));
                    }
                }
                else if (daysLeft <= 10.0)
                {
                    string content = string.Format(Babl.GetString("LicenseEndWarning0"), expirationOfLicence.ToString(Babl.Instance.Culture.DateTimeFormat.ShortDatePattern));
                    CMessageBox.Show(this, content, Babl.GetString("Warning"), eMessageBoxButton.OK, eMessageBoxImage.Exclamation, eMessageBoxResult.OK);
                    if (settings.EmailOnError && DateTime.Now.Date > settings.LastLicenseMailCheckDate.Date)
                    {
                        SendMail(content);
                    }
                }
            }

            // Stamped on every call after all time-based warnings, so each throttle above compares
            // with the previous call's date.
            settings.LastLicenseMailCheckDate = DateTime.Now;

            var stringBuilder = new StringBuilder();

            var volumeLeft80Features = 0;
            var result80Added = false;

            foreach (Feature current in Feature.ActiveFeatures)
            {
                // Only volume features that are limited and flagged for alert add a detail line.
                // The plural text is used while more than one unit is left.
                if (current.IsVolume && current.IsLimited && current.VolumeAlert)
                {
                    string volumeLeft80Feat;
                    if (current.VolumeLeft > 1)
                    {
                        volumeLeft80Feat = string.Format(Babl.GetString("VolumeWarningDetailPlural0"), current.Name, current.VolumeLeft, current.VolumeTotal);
                    }
                    else
                    {
                        volumeLeft80Feat = string.Format(Babl.GetString("VolumeWarningDetailSingular0"), current.Name, current.VolumeTotal);
                    }

                    stringBuilder.AppendLine(volumeLeft80Feat);

                    volumeLeft80Features++;
                    // WarnedFeatures80 records each feature id once, so result80Added becomes true
                    // only when some feature raises its alert for the first time.
                    if (!settings.WarnedFeatures80.Contains(current.SafenetId))
                    {
                        settings.WarnedFeatures80.Add(current.SafenetId);
                        result80Added = true;
                    }
                }
            }
            // Saved before the early return, so the new check date and any warned ids persist even
            // when no volume warning follows.
            ManagedProjectServiceSettings.Save();

            if (volumeLeft80Features < 1)
            {
                return;
            }

            var message80 = new StringBuilder();
            // The heading is singular or plural by the number of alerting features, followed by
            // their collected detail lines.
            message80.AppendLine(Babl.GetString(volumeLeft80Features > 1 ? "VolumeWarningPlural" : "VolumeWarningSingular"));
            message80.AppendLine(stringBuilder.ToString());
            // The volume dialog appears on every call while alerts exist, but mail depends on a
            // newly recorded feature id.
            CMessageBox.Show(this, message80.ToString(), Babl.GetString("Warning"), eMessageBoxButton.OK, eMessageBoxImage.Exclamation, eMessageBoxResult.OK);

            // Add to Send once.
            if (result80Added && settings.EmailOnError)
            {
                SendMail(message80.ToString());
            }
        }

        /// <summary>
        /// Runs the select-once wizard at a 640 by 480 size, only when that feature is active and
        /// no hidden data is stored yet. Storing the chosen activation file as hidden data stops
        /// the wizard from appearing again. A cancelled or empty choice stores nothing.
        /// </summary>
        private void SelectOnce()
        {
            if (!Feature.IsActivated(FeatureType.SelectOnce))
            {
                return;
            }

            if (!string.IsNullOrEmpty(Feature.GetHiddenData()))
            {
                return;
            }

            var wizardControl = new WizardControl();
            string activationFile = wizardControl.SelectOnce(640, 480, this);

            if (string.IsNullOrEmpty(activationFile))
            {
                return;
            }

            Feature.UpdateHiddenData(activationFile);
        }

        /// <summary>
        /// Shows the activation dialog modally with the given error text. Only an explicit false
        /// result closes the main window, while a null result does not. License warnings are reset
        /// after every dialog, whatever its result.
        /// </summary>
        private void AutoActivate(string error = "")
        {
            var control = new ActivateControl();
            control.Error = error;

            var dImageZoom = new ContentDialog(control, Babl.GetString("Activation"), ScrollBarVisibility.Auto, ScrollBarVisibility.Auto, false, true)
            {
                Owner = this,
                Icon = this.Icon,
                SizeToContent = SizeToContent.WidthAndHeight,
                WindowStartupLocation = WindowStartupLocation.CenterScreen,
                ShowInTaskbar = false
            };

            bool? dialogResult = dImageZoom.ShowDialog();

            if (dialogResult == false)
            {
                Close();
            }

            ManagedProjectServiceSettings.Settings.ResetWarningsLicense();
        }

        private void ImageZoom_MouseWheel(object sender, MouseWheelEventArgs e)
        {
            // Any positive wheel delta passes 1.1 and any other delta, including zero, passes 0.9.
            ImageView.Scale(e.Delta > 0 ? 1.1 : 0.9);
        }

        private void OnImageViewerIsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // The zoom control is visible only while the viewer is visible. Any other value
            // collapses it, whatever the navigation mode.
            if (e.NewValue.Equals(true))
            {
                ImageZoom.Visibility = Visibility.Visible;
            }
            else if (e.NewValue.Equals(false) && IsInNavigationMode)
            {
                ImageZoom.Visibility = Visibility.Collapsed;
            }
            else
            {
                ImageZoom.Visibility = Visibility.Collapsed;
            }
        }

        private void OnImageViewerMouseLeave(object sender, EventArgs e)
        {
            // Hidden rather than collapsed, so the position grid keeps its layout space while the
            // pointer is outside the viewer.
            grdPosition.Visibility = Visibility.Hidden;
        }

        private void OnImageViewerMouseEnter(object sender, MouseEventArgs e)
        {
            grdPosition.Visibility = Visibility.Visible;
        }

        private void List_GotKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            // _treeHasFocus records whether the tree or the list last received keyboard focus.
            _treeHasFocus = false;
        }

        private void Tree_GotKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            _treeHasFocus = true;
        }

        private void Tree_SourceUpdated(object sender, DataTransferEventArgs e)
        {
            UpdateProperties();
        }

        private void UpdateProperties()
        {
            // A call from another thread re-invokes this method synchronously on the UI thread and
            // returns, so all control changes below run on the dispatcher thread.
            if (!Dispatcher.CheckAccess())
            {
                Dispatcher.Invoke(new Action(UpdateProperties));
                return;
            }

            lock (this)
            {
                // The operations button shows only in designer-enabled navigation mode with a page
                // or image selected. The operations expander also needs that button checked.
                bool showOperations = SystemVariables.ShowDesigner && IsInNavigationMode && SelectedItem != null &&
                                      (SelectedItem.Type == ItemType.Page ||
                                       SelectedItem.Type == ItemType.Image);

                Helper.SetVisibility(showOperations, btnOperations);
                Helper.SetVisibility(showOperations && btnOperations.IsChecked == true, expOperations);

                operationsTree.Visibility = boolToVisibility(showOperations && SystemVariables.ShowOperationsInNavigation);

                // Zone properties

                zoneProperties.Visibility = Visibility.Collapsed;

                // Where the selection comes from depends on the mode: the operations tree in
                // navigation mode with operations shown, or the project tree's first selected item
                // in design mode.
                IHierarchicalData selectedItem = null;

                if (IsInNavigationMode && SystemVariables.ShowOperationsInNavigation)
                {
                    // Navigation mode: operations

                    selectedItem = operationsTree.SelectedItem as IHierarchicalData;
                }
                else if (IsInDesignMode && projectTree.SelectedItems != null)
                {
                    // Design mode: project tree

                    selectedItem = projectTree.SelectedItems.FirstOrDefault();
                }

                // With no selection the zone panel stays collapsed from the reset above.
                if (selectedItem == null)
                {
                    return;
                }

                // Zone properties

                var zone = selectedItem as Zone;

                zoneProperties.Visibility = boolToVisibility(zone != null);
                // The zone is assigned only when one is selected, so a collapsed panel keeps its
                // previous zone.
                if (zone != null)
                {
                    zoneProperties.Zone = zone;
                }
            }
        }

        /// <summary>
        /// Exposes the image viewer control through a typed read-only property.
        /// </summary>
        public ImageViewer ImageViewer => ImageView;
    }
}
