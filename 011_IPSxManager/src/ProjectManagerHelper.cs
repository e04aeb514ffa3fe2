/*
 * Static helper that ties the project-manager tree UI to the configuration held by the
 * managed-project service facade. It reads the current selection from the tree control. When the
 * selection moves to another project, it asks the user to save pending project edits, then opens
 * or closes projects through the facade. A selection can be written as a token such as
 * "OnUser#<guid>" and restored later from that token. A background "Update" thread loads a second
 * copy of the repository, merges it into the live configuration and repeats every 300 ms until a
 * shared auto-reset event is signalled. It also starts and stops a comma-separated list of Windows
 * services under a shared busy flag, and carries out the add, edit and delete commands for users,
 * groups, recipients, projects and batches.
 */
namespace IPSxManager
{
    using RenvaVel;
    using IPSxCore;
    using CyvaTixApi;
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.IO;
    using System.Linq;
    using System.ServiceProcess;
    using System.Threading;
    using System.Threading.Tasks;
    using System.Windows;
    using System.Windows.Media.Imaging;
    using System.Windows.Threading;
    using WPFLocalizeExtension.Engine;

    /// <summary>
    /// All state is static, so every window using this helper shares one selection view, one update
    /// thread, one service list and one busy flag. The update thread and task continuations touch
    /// some of this state from threads other than the UI thread.
    /// </summary>
    public static class ProjectManagerHelper
    {
        /// <summary>
        /// Holds the thread running AutoUpdate, or null when no update loop is running.
        /// StartAutoUpdate refuses to start a second loop while this is set, and StopAutoUpdate
        /// clears it after the thread ends or is aborted.
        /// </summary>
        private static Thread _updateThread;
        /// <summary>
        /// The AutoUpdate loop waits on this between passes, and setting it ends the loop. Because
        /// it is auto-reset, the wait that sees the signal also consumes it, and StartAutoUpdate
        /// resets it so that a stale signal cannot end a new loop.
        /// </summary>
        private static readonly EventWaitHandle _autoUpdate = new AutoResetEvent(false);
        /// <summary>
        /// Number of milliseconds StopAutoUpdate waits for the update thread to finish its current
        /// pass before aborting it.
        /// </summary>
        private const int UpdateTimeout = 3000;
        /// <summary>
        /// Handed to the viewer control on every UpdateView call. It stays null until some other
        /// code assigns it.
        /// </summary>
        public static RenvaVel.ServiceStatusControl ServiceStatusControl = null;
        /// <summary>
        /// Per-service wait, in milliseconds, for reaching Running or Stopped in StartService and
        /// StopService. With 15000 and three services to start, one run can wait up to about 45
        /// seconds in total.
        /// </summary>
        public static int ServiceTimeOut = 15000;

        /// <summary>
        /// Raw comma-separated list as last assigned through ServiceNames. InitServices parses it
        /// into ServiceList.
        /// </summary>
        private static string _serviceNames;
        /// <summary>
        /// Busy flag for StartService and StopService. It is set on the calling thread and cleared
        /// by their continuations through the dispatcher, so a second request made while a run is
        /// in progress is ignored.
        /// </summary>
        private static bool _onWork;

        /// <summary>
        /// Returns the project that owns the selected node: the node itself if it is a
        /// ManagedProject, otherwise its nearest ManagedProject ancestor. For example, selecting a
        /// child node inside project P yields P, while a node with no project ancestor yields null.
        /// This can differ from the project the facade currently has open.
        /// </summary>
        private static ManagedProject CurrentManagedProject
        {
            get
            {
                if (ProjectManagerHelper.SelectedData == null)
                {
                    return null;
                }
                return ProjectManagerHelper.SelectedData as ManagedProject ?? ProjectManagerHelper.SelectedData.FindAncestorOfType<ManagedProject>();
            }
        }

        /// <summary>
        /// The facade's project manager service. Every configuration access in this class goes
        /// through it.
        /// </summary>
        public static ProjectManagerService CurrentService
        {
            get
            {
                return ManagedProjectServiceFacade.ProjectManagerService;
            }
        }

        /// <summary>
        /// Returns null when there is no service. TrySelectItem's lookups, InitTree, AutoUpdate,
        /// AddElement and the Find wrappers use it without a check, so they need a loaded
        /// configuration.
        /// </summary>
        public static ProjectManager Configuration
        {
            get
            {
                return ProjectManagerHelper.CurrentService?.CurrentConfiguration;
            }
        }

        /// <summary>
        /// The selection as tracked by the tree control. It is null when no tree control exists or
        /// nothing is selected. ChangeSelection updates it only after the save prompt and the
        /// project switch have succeeded.
        /// </summary>
        public static IHierarchicalData SelectedData
        {
            get
            {
                if (ProjectManagerTreeControl.Current == null)
                {
                    return null;
                }
                return ProjectManagerTreeControl.Current.SelectedData;
            }
        }

        /// <summary>
        /// The tree view inside the current tree control, or null when no control exists. Callers
        /// check this before selecting or removing items.
        /// </summary>
        public static RenvaVel.MultipleSelectionTreeView Tree
        {
            get
            {
                if (ProjectManagerTreeControl.Current == null)
                {
                    return null;
                }
                return ProjectManagerTreeControl.Current.Tree;
            }
        }

        /// <summary>
        /// Handles a tree selection change in several steps. A node with an error pins the
        /// selection. Leaving the open project triggers the save prompt, and Cancel reverts the
        /// tree. Then the target project is opened, or the open project is closed, and finally the
        /// new node is recorded as the clipboard item and as the control's SelectedData.
        /// </summary>
        public static void ChangeSelection(SelectionsChangedEventArgs e)
        {
            // Inside this branch Tree is dereferenced without a check, and its SelectedItems must
            // hold at least one item.
            if (ProjectManagerHelper.SelectedData != null && ProjectManagerHelper.SelectedData.HasError)
            {
                // The current selected data has error
                // do not change selection
                if (ProjectManagerHelper.Tree.SelectedItems[0] != ProjectManagerHelper.SelectedData)
                {
                    // Putting the tree back onto the node with the error keeps the visible
                    // highlight in line with SelectedData. It is only done when the tree's first
                    // selected item is a different node.
                    ProjectManagerHelper.Tree.SelectItem(ProjectManagerHelper.SelectedData);
                }
                return;
            }
            // With multiple selection only the first selected item counts. A null array makes this
            // null, and the method returns.
            IHierarchicalData selectedData = e.SelectedItems?[0];
            // Reselecting the node that is already selected is a no-op, so no save prompt or
            // project reopen happens.
            if (selectedData == null || ProjectManagerHelper.SelectedData == selectedData)
            {
                return;
            }
            // This is the project the facade has open, which is not necessarily the owner of the
            // old selection.
            ManagedProject currentProject = ManagedProjectServiceFacade.ManagedProject;
            // The node itself or its nearest ManagedProject ancestor. It is null for nodes outside
            // any project.
            ManagedProject toSelectProject = selectedData as ManagedProject ?? selectedData.FindAncestorOfType<ManagedProject>();
            // A prompt appears only when leaving the open project. Moving between two nodes of
            // project A does not prompt. Moving from A to project B, or to a node with no project,
            // does prompt.
            if (currentProject != null && (toSelectProject == null || currentProject.Id != toSelectProject.Id))
            {
                bool proceed;
                // Shared and non-shared projects are saved through different configuration calls,
                // but both return false only when the user picks Cancel.
                if (currentProject.IsShared)
                {
                    proceed = ProjectManagerHelper.SaveCurrentSharedProject();
                }
                else
                {
                    proceed = ProjectManagerHelper.SaveCurrentManagedProject();
                }
                if (!proceed)
                {
                    // Cancel keeps the current project and selection.
                    if (ProjectManagerHelper.SelectedData != null)
                    {
                        // The tree has already moved its highlight to the new node, so reselecting
                        // the old SelectedData puts it back.
                        ProjectManagerHelper.Tree?.SelectItem(ProjectManagerHelper.SelectedData);
                    }
                    return;
                }
            }
            if (toSelectProject != null)
            {
                // The project is opened only when it differs from the open one.
                // TryUnlockManagedProject runs only if OpenManagedProject returned true.
                if ((currentProject == null || currentProject.Id != toSelectProject.Id) && ManagedProjectServiceFacade.OpenManagedProject(toSelectProject.Id, toSelectProject.Name))
                {
                    ManagedProjectServiceFacade.TryUnlockManagedProject(toSelectProject);
                }
            }
            else
            {
                // A node outside any project closes whatever project the facade has open.
                ManagedProjectServiceFacade.CloseManagedProject();
            }
            // Every accepted selection also becomes the clipboard's clipped item.
            SimpleClipBoard.Instance.ClippedItem = selectedData;
            if (ProjectManagerTreeControl.Current != null)
            {
                // This assignment comes last, so CurrentManagedProject and GetSelectedItem see the
                // new node only after the project switch has succeeded.
                ProjectManagerTreeControl.Current.SelectedData = selectedData;
            }
        }

        /// <summary>
        /// Removes a node from the tree with InvokedRemoveItem and does nothing when there is no
        /// tree or the data is null. AutoUpdate passes it as the removal callback to the collection
        /// Update merges, and the delete continuations call it, so it can be reached from threads
        /// other than the UI thread.
        /// </summary>
        public static void DeleteData(IHierarchicalData data)
        {
            if (ProjectManagerHelper.Tree != null && data != null)
            {
                ProjectManagerHelper.Tree.InvokedRemoveItem(data);
            }
        }

        /// <summary>
        /// Asks the viewer control, if one exists, to refresh using the shared
        /// ServiceStatusControl. updateCounters says whether counters are recomputed too.
        /// </summary>
        public static void UpdateView(bool updateCounters)
        {
            if (ProjectManagerViewerControl.Current != null)
            {
                ProjectManagerViewerControl.Current.Refresh(ProjectManagerHelper.ServiceStatusControl, updateCounters);
            }
        }

        /// <summary>
        /// Encodes a node, or the current selection when none is given, as a selection token that
        /// TrySelectItem can parse. Collections map to a fixed name, and single items map to a kind
        /// plus "#" and their Id. Any other type, or no node, yields "NoSelection".
        /// </summary>
        public static string GetSelectedItem(IHierarchicalData selectedData = null)
        {
            IHierarchicalData data = selectedData ?? ProjectManagerHelper.SelectedData;
            if (data == null)
            {
                return "NoSelection";
            }
            if (data is Dashboard)
            {
                return "OnDashboard";
            }
            if (data is ManagedProjectCollection)
            {
                return "OnProjects";
            }
            // Non-shared projects are matched here. Shared ones fall through to the last check.
            // For example, a shared project with Id g skips this branch and ends as
            // "OnSharedProject#g".
            if (data is ManagedProject project && !project.IsShared)
            {
                return "OnProject#" + project.Id.ToString();
            }
            if (data is UserCollection)
            {
                return "OnUsers";
            }
            if (data is User user)
            {
                return "OnUser#" + user.Id.ToString();
            }
            if (data is GroupCollection)
            {
                return "OnGroups";
            }
            if (data is Group group)
            {
                return "OnGroup#" + group.Id.ToString();
            }
            if (data is RecipientCollection)
            {
                return "OnRecipients";
            }
            if (data is Recipient recipient)
            {
                return "OnRecipient#" + recipient.Id.ToString();
            }
            if (data is SharedProjectCollection)
            {
                return "OnSharedProjects";
            }
            if (data is ManagedProject sProject && sProject.IsShared)
            {
                return "OnSharedProject#" + sProject.Id.ToString();
            }
            // Types without a token, such as Logs, are encoded the same as an empty selection.
            return "NoSelection";
        }

        /// <summary>
        /// Restores a selection from a token. The token is the argument if it is non-empty,
        /// otherwise the persisted SelectionStatus. Even when an argument is passed, nothing
        /// happens unless a configuration is loaded and the persisted SelectionStatus is non-empty.
        /// </summary>
        public static void TrySelectItem(string selectedItem = null)
        {
            if (ProjectManagerHelper.CurrentService?.CurrentConfiguration == null)
            {
                return;
            }
            if (ElementStateOperations.Persistency == null || ElementStateOperations.Persistency.state == null || string.IsNullOrEmpty(ElementStateOperations.Persistency.state.SelectionStatus))
            {
                return;
            }
            // Splits the token into a kind and an optional id. For example, "OnGroup#<guid>" gives
            // ["OnGroup", "<guid>"], while "OnUsers" gives just ["OnUsers"].
            string[] splitted = !string.IsNullOrEmpty(selectedItem) ? selectedItem.Split('#') : ElementStateOperations.Persistency.state.SelectionStatus.Split('#');
            string id = null;
            string guid = string.Empty;
            if (splitted.Length > 0)
            {
                // Any "@" suffix on either part is cut off and only the text before the first "@"
                // is kept. For example, "<guid>@x" becomes "<guid>".
                string[] idSplitted = splitted[0].Split('@');
                if (idSplitted.Length > 0)
                {
                    id = idSplitted[0];
                }

                // Remove Version for Compatibility
                if (splitted.Length > 1)
                {
                    string[] guidSplitted = splitted[1].Split('@');
                    if (guidSplitted.Length > 0)
                    {
                        guid = guidSplitted[0];
                    }
                }
            }
            // If the id part is missing or fails to parse, TryParse's result is ignored and userId
            // stays Guid.Empty. All the single-item lookups below are then skipped.
            Guid userId = Guid.Empty;
            if (!string.IsNullOrEmpty(guid))
            {
                Guid.TryParse(guid, out userId);
            }
            IHierarchicalData selectedData = null;
            if (!string.IsNullOrEmpty(id))
            {
                // Collection tokens map directly to configuration properties. Item tokens are
                // looked up by Guid. Unknown kinds, including "NoSelection", leave selectedData
                // null.
                switch (id)
                {
                    case "OnGroup":
                        if (userId != Guid.Empty)
                        {
                            selectedData = ProjectManagerHelper.Configuration.FindGroup(userId);
                        }
                        break;
                    case "OnGroups":
                        selectedData = ProjectManagerHelper.Configuration.Groups;
                        break;
                    case "OnRecipient":
                        if (userId != Guid.Empty)
                        {
                            selectedData = ProjectManagerHelper.Configuration.FindRecipient(userId);
                        }
                        break;
                    case "OnRecipients":
                        selectedData = ProjectManagerHelper.Configuration.Recipients;
                        break;
                    case "OnProject":
                        if (userId != Guid.Empty)
                        {
                            selectedData = ProjectManagerHelper.Configuration.FindManagedProject(userId);
                        }
                        break;
                    case "OnProjects":
                        selectedData = ProjectManagerHelper.Configuration.ManagedProjects;
                        break;
                    case "OnSharedProject":
                        if (userId != Guid.Empty)
                        {
                            selectedData = ProjectManagerHelper.Configuration.FindSharedProject(userId);
                        }
                        break;
                    case "OnSharedProjects":
                        selectedData = ProjectManagerHelper.Configuration.SharedProjects;
                        break;
                    case "OnUser":
                        if (userId != Guid.Empty)
                        {
                            selectedData = ProjectManagerHelper.Configuration.FindUser(userId);
                        }
                        break;
                    case "OnUsers":
                        selectedData = ProjectManagerHelper.Configuration.Users;
                        break;
                    case "OnDashboard":
                        selectedData = ProjectManagerHelper.Configuration.Dashboard;
                        break;
                    default:
                        break;
                }
            }
            // When the lookup finds nothing, for example because the item has since been deleted,
            // the current tree selection is left as it is.
            if (selectedData != null && ProjectManagerHelper.Tree != null)
            {
                ProjectManagerHelper.Tree.SelectItem(selectedData);
            }
        }

        /// <summary>
        /// Prepares the tree's root level. It first tries to unlock all managed projects through
        /// the local service, then sorts the configuration's children into a fixed order, then
        /// binds them as the tree's ItemsSource.
        /// </summary>
        public static void InitTree()
        {
            ManagedProjectServiceFacade.LocalService.TryUnlockAllManagedProjects(true);

            // Sorting happens only when Children is actually a List<IHierarchicalData>. Any other
            // collection type is bound in its existing order.
            if (ProjectManagerHelper.Configuration.Children is List<IHierarchicalData> children)
            {
                // The ranks are: Dashboard 0, Logs 1, GroupCollection 2, UserCollection 3,
                // ManagedProjectCollection 4, RecipientCollection 5, SharedProjectCollection 6.
                // Unlisted types keep rank 0, the same as Dashboard. For example, [Users,
                // Dashboard, Logs] gets ranks 3, 0, 1 and sorts to Dashboard, Logs, Users.
                // List.Sort is not stable, so nodes of equal rank may end in any order.
                children.Sort((IHierarchicalData x, IHierarchicalData y) =>
                {
                    int comp1 = 0;
                    int comp2 = 0;
                    switch (x)
                    {
                        case Dashboard _:
                            comp1 = 0;
                            break;
                        case Logs _:
                            comp1 = 1;
                            break;
                        case GroupCollection _:
                            comp1 = 2;
                            break;
                        case UserCollection _:
                            comp1 = 3;
                            break;
                        case ManagedProjectCollection _:
                            comp1 = 4;
                            break;
                        case RecipientCollection _:
                            comp1 = 5;
                            break;
                        case SharedProjectCollection _:
                            comp1 = 6;
                            break;
                    }
                    switch (y)
                    {
                        case Dashboard _:
                            comp2 = 0;
                            break;
                        case Logs _:
                            comp2 = 1;
                            break;
                        case GroupCollection _:
                            comp2 = 2;
                            break;
                        case UserCollection _:
                            comp2 = 3;
                            break;
                        case ManagedProjectCollection _:
                            comp2 = 4;
                            break;
                        case RecipientCollection _:
                            comp2 = 5;
                            break;
                        case SharedProjectCollection _:
                            comp2 = 6;
                            break;
                        default:
                            break;
                    }
                    return comp1.CompareTo(comp2);
                });
            }

            if (ProjectManagerHelper.Tree != null)
            {
                // The sorted list is bound as the same instance, so the tree shows the root nodes
                // in this order.
                ProjectManagerHelper.Tree.ItemsSource = ProjectManagerHelper.Configuration.Children;
            }
        }

        /// <summary>
        /// Body of the "Update" thread. It loads its own ProjectManager, tmp, from the live
        /// configuration's repository path once. Each pass refreshes tmp and merges its managed
        /// projects, batches, shared projects, counters, logs and user network status into the live
        /// configuration. WaitOne(300) returns false on timeout, which starts another pass, and
        /// true once the event is set, which ends the loop. The loop therefore exits only between
        /// passes.
        /// </summary>
        private static void AutoUpdate()
        {
            // The path is read once, so this loop keeps following the repository it started with.
            string repositoryPath = ProjectManagerHelper.Configuration.RepositoryPath;
            AccessControl acl = AccessControl.Load(repositoryPath, false);
            // All reloading happens in tmp. The live, tree-bound configuration changes only
            // through the merge calls below, which receive DeleteData as their removal callback.
            ProjectManager tmp = ProjectManager.Load(repositoryPath, acl, false);
            ProjectManager configuration = ProjectManagerHelper.Configuration;
            do
            {
                tmp.UpdateManagedProjects(true);
                // Managed projects are merged before UpdateAllBatches and UpdateCounters, which
                // both read tmp's freshly updated managed projects.
                configuration.ManagedProjects.Update(tmp.ManagedProjects, ProjectManagerHelper.DeleteData);
                configuration.UpdateAllBatches(tmp.ManagedProjects);
                tmp.UpdateSharedProjects();
                configuration.SharedProjects.Update(tmp.SharedProjects, ProjectManagerHelper.DeleteData);
                // The bool returned by UpdateCounters becomes UpdateView's updateCounters
                // argument, so the viewer recounts only when that call reports it should.
                ProjectManagerHelper.UpdateView(configuration.UpdateCounters(tmp.ManagedProjects));
                configuration.Logs.Update();
                configuration.Users.UpdateNetworkStatus();
            } while (!ProjectManagerHelper._autoUpdate.WaitOne(300));
        }

        /// <summary>
        /// Ends the update loop. It signals the event, waits up to UpdateTimeout for the thread to
        /// finish its current pass, aborts it if it does not, and then clears the thread field. It
        /// returns at once when no thread is running. Because the caller blocks for up to 3000 ms,
        /// KillAutoUpdate runs it on a separate thread.
        /// </summary>
        private static void StopAutoUpdate()
        {
            if (ProjectManagerHelper._updateThread == null)
            {
                return;
            }
            // If the thread is in the middle of a pass, the signal stays set until its next
            // WaitOne, which then returns true and ends the loop.
            ProjectManagerHelper._autoUpdate.Set();
            if (!ProjectManagerHelper._updateThread.Join(UpdateTimeout))
            {
                ProjectManagerHelper._updateThread.Abort();
            }
            // Clearing the field lets a later StartAutoUpdate create a fresh thread.
            ProjectManagerHelper._updateThread = null;
        }

        /// <summary>
        /// Runs StopAutoUpdate on a separate STA thread named "KillUpdate" and returns at once.
        /// _updateThread can therefore still be non-null for up to about 3 seconds after this call
        /// returns.
        /// </summary>
        public static void KillAutoUpdate()
        {
            Thread thread = new Thread(ProjectManagerHelper.StopAutoUpdate)
            {
                Name = "KillUpdate"
            };
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
        }

        /// <summary>
        /// Starts the update loop unless one is already recorded in _updateThread.
        /// </summary>
        public static void StartAutoUpdate()
        {
            if (ProjectManagerHelper._updateThread != null)
            {
                return;
            }
            ProjectManagerHelper._updateThread = new Thread(ProjectManagerHelper.AutoUpdate)
            {
                Name = "Update"
            };
            ProjectManagerHelper._updateThread.SetApartmentState(ApartmentState.STA);
            // The reset clears any leftover signal. Without it, a Set left over from an earlier
            // stop would make the new loop's first WaitOne return true, ending it after a single
            // pass.
            ProjectManagerHelper._autoUpdate.Reset();
            ProjectManagerHelper._updateThread.Start();
        }

        /// <summary>
        /// Builds a new collection on every get. It starts with the "UserSmallImage" resource, if
        /// that resource is a BitmapImage, followed by one image for each .png in the data
        /// directory's Icons\Users folder. A missing folder yields just the resource image, or an
        /// empty collection. The file images carry absolute file URIs, which is what SetUserIcon
        /// checks to tell them from the default.
        /// </summary>
        public static ObservableCollection<BitmapImage> UserIcons
        {
            get
            {
                string iconsDir = Path.Combine(SystemVariables.GetDataDir(), "Icons", "Users");
                ObservableCollection<BitmapImage> users = new ObservableCollection<BitmapImage>();
                if (Application.Current.TryFindResource("UserSmallImage") is BitmapImage img)
                {
                    users.Add(img);
                }
                if (!Directory.Exists(iconsDir))
                {
                    return users;
                }
                foreach (string fimg in Directory.EnumerateFiles(iconsDir, "*.png"))
                {
                    users.Add(new BitmapImage(new Uri(fimg)));
                }
                return users;
            }
        }

        /// <summary>
        /// Same as UserIcons, using the "GroupSmallImage" resource and the Icons\Groups folder. A
        /// new collection is built on every get.
        /// </summary>
        public static ObservableCollection<BitmapImage> GroupIcons
        {
            get
            {
                string iconsDir = Path.Combine(SystemVariables.GetDataDir(), "Icons", "Groups");
                ObservableCollection<BitmapImage> groups = new ObservableCollection<BitmapImage>();
                if (Application.Current.TryFindResource("GroupSmallImage") is BitmapImage img)
                {
                    groups.Add(img);
                }
                if (!Directory.Exists(iconsDir))
                {
                    return groups;
                }
                foreach (string fimg in Directory.EnumerateFiles(iconsDir, "*.png"))
                {
                    groups.Add(new BitmapImage(new Uri(fimg)));
                }
                return groups;
            }
        }

        /// <summary>
        /// Same as UserIcons, using the "RecipientSmallImage" resource and the Icons\Recipients
        /// folder. A new collection is built on every get.
        /// </summary>
        public static ObservableCollection<BitmapImage> RecipientIcons
        {
            get
            {
                string iconsDir = Path.Combine(SystemVariables.GetDataDir(), "Icons", "Recipients");
                ObservableCollection<BitmapImage> recipients = new ObservableCollection<BitmapImage>();
                if (Application.Current.TryFindResource("RecipientSmallImage") is BitmapImage img)
                {
                    recipients.Add(img);
                }
                if (!Directory.Exists(iconsDir))
                {
                    return recipients;
                }
                foreach (string fimg in Directory.EnumerateFiles(iconsDir, "*.png"))
                {
                    recipients.Add(new BitmapImage(new Uri(fimg)));
                }
                return recipients;
            }
        }

        /// <summary>
        /// Asks about unsaved edits to the project that owns the selection. It returns true when
        /// the caller may go on and false only on Cancel. When there is no project or no changes,
        /// it returns true without asking. Yes saves the project. No saves nothing and, if update
        /// is true, calls UpdateManagedProjects(true) on the configuration. Any other result also
        /// returns true.
        /// </summary>
        public static bool SaveCurrentManagedProject(bool update = true)
        {
            if (ProjectManagerHelper.CurrentManagedProject == null || !ProjectManagerHelper.CurrentManagedProject.HasChanges())
            {
                return true;
            }
            // The project's display name is inserted into the localized "SaveProjectChanges" text.
            // Yes, No and Cancel are offered, with no preset default result.
            eMessageBoxResult mbRes = CMessageBox.Show(string.Format(Babl.GetString("SaveProjectChanges"), ProjectManagerHelper.CurrentManagedProject.DisplayName),
                Babl.GetString("SaveProjectTitle"), eMessageBoxButton.YesNoCancel, eMessageBoxImage.Hand, eMessageBoxResult.None);
            if (mbRes == eMessageBoxResult.Yes)
            {
                ProjectManagerHelper.Configuration.SaveManagedProject(ProjectManagerHelper.CurrentManagedProject);
            }
            else if (mbRes == eMessageBoxResult.No)
            {
                if (update)
                {
                    ProjectManagerHelper.Configuration.UpdateManagedProjects(true);
                }
            }
            else if (mbRes == eMessageBoxResult.Cancel)
            {
                // Cancel is the only answer that stops the caller. ChangeSelection reacts to it by
                // putting the tree back on the old node.
                return false;
            }
            return true;
        }

        /// <summary>
        /// Shared-project version of SaveCurrentManagedProject. It has the same prompt and the same
        /// return contract, but saves through SaveSharedProject and, on No, calls
        /// UpdateSharedProjects.
        /// </summary>
        public static bool SaveCurrentSharedProject(bool update = true)
        {
            if (ProjectManagerHelper.CurrentManagedProject == null || !ProjectManagerHelper.CurrentManagedProject.HasChanges())
            {
                return true;
            }
            eMessageBoxResult mbRes = CMessageBox.Show(string.Format(Babl.GetString("SaveProjectChanges"), ProjectManagerHelper.CurrentManagedProject.DisplayName),
                Babl.GetString("SaveProjectTitle"), eMessageBoxButton.YesNoCancel, eMessageBoxImage.Hand, eMessageBoxResult.None);
            if (mbRes == eMessageBoxResult.Yes)
            {
                ProjectManagerHelper.Configuration.SaveSharedProject(ProjectManagerHelper.CurrentManagedProject);
            }
            else if (mbRes == eMessageBoxResult.No)
            {
                if (update)
                {
                    ProjectManagerHelper.Configuration.UpdateSharedProjects();
                }
            }
            else if (mbRes == eMessageBoxResult.Cancel)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Persists the whole configuration through the current service, which must be non-null.
        /// AddElement and most DeleteElement paths finish with this call.
        /// </summary>
        public static void SaveConfiguration()
        {
            ProjectManagerHelper.CurrentService.SaveConfiguration();
        }

        /// <summary>
        /// Uses the same test as the save methods' no-prompt path. Closing is allowed only when no
        /// project owns the selection or that project has no pending changes.
        /// </summary>
        public static bool CanClose()
        {
            return ProjectManagerHelper.CurrentManagedProject == null || !ProjectManagerHelper.CurrentManagedProject.HasChanges();
        }

        /// <summary>
        /// Setting this immediately rebuilds ServiceList. A null or empty value leaves the previous
        /// ServiceList in place, which is null if a non-empty list was never set.
        /// </summary>
        public static string ServiceNames
        {
            get
            {
                return ProjectManagerHelper._serviceNames;
            }
            set
            {
                ProjectManagerHelper._serviceNames = value;
                ProjectManagerHelper.InitServices();
            }
        }

        /// <summary>
        /// Turns the comma-separated names into controllers. Each name is trimmed and kept only if
        /// an installed service has that service name or display name. For example, " A , B" yields
        /// lookups for "A" and "B", and one not installed is dropped. A failing constructor is
        /// skipped silently, so ServiceList can hold fewer entries than names.
        /// </summary>
        private static void InitServices()
        {
            if (string.IsNullOrEmpty(ProjectManagerHelper._serviceNames))
            {
                return;
            }
            List<ServiceController> services = new List<ServiceController>();
            // A single snapshot of installed services, taken before the loop, is used for every
            // name match.
            ServiceController[] sc = ServiceController.GetServices();
            foreach (string s in ProjectManagerHelper.ServiceNames.Split(','))
            {
                string name = s.Trim();
                if (sc.FirstOrDefault(s2 => s2.ServiceName == name || s2.DisplayName == name) != null)
                {
                    try
                    {
                        // The controller is built from the trimmed text as given, which may be a
                        // display name rather than the service name.
                        ServiceController controller = new ServiceController(name);
                        services.Add(controller);
                    }
                    catch
                    {
                    }
                }
            }
            ProjectManagerHelper.ServiceList = services.ToArray();
        }

        /// <summary>
        /// Null until a non-empty ServiceNames has been set. The four service methods below iterate
        /// it directly, so ServiceNames must be set before they are used.
        /// </summary>
        public static ServiceController[] ServiceList { get; private set; }

        /// <summary>
        /// Refreshes each controller and counts those whose CanStop is false, such as stopped
        /// services. It returns true when at least one exists. For example, with one running and
        /// one stopped service, the count is 1 and the result is true.
        /// </summary>
        public static bool CanStartService()
        {
            int minCount = 0;
            foreach (ServiceController s in ProjectManagerHelper.ServiceList)
            {
                if (s != null)
                {
                    s.Refresh();
                    if (!s.CanStop)
                    {
                        minCount += 1;
                    }
                }
            }
            return minCount > 0;
        }

        /// <summary>
        /// Refreshes each controller and counts those that report CanStop. It returns true when at
        /// least one service can be stopped.
        /// </summary>
        public static bool CanStopService()
        {
            int minCount = 0;
            foreach (ServiceController s in ProjectManagerHelper.ServiceList)
            {
                if (s != null)
                {
                    s.Refresh();
                    if (s.CanStop)
                    {
                        minCount += 1;
                    }
                }
            }
            return minCount > 0;
        }

        /// <summary>
        /// Starts every Stopped service in ServiceList, one after another, on a task, and shows a
        /// progress window meanwhile. A call made while _onWork is set returns without doing
        /// anything. Services in any other state are skipped. WaitForStatus throws if a service is
        /// not Running within ServiceTimeOut, which faults the task and leaves any later services
        /// unstarted.
        /// </summary>
        public static void StartService(Dispatcher dispatcher)
        {
            if (ProjectManagerHelper._onWork)
            {
                return;
            }
            ProjectManagerHelper._onWork = true;
            TimeSpan timeOut = TimeSpan.FromMilliseconds(ProjectManagerHelper.ServiceTimeOut);
            IdrsProgressWindow.Show(Babl.GetString("StartService"), Babl.GetString("Starting"), null, null, 100, false, false);
            // The task is created unstarted, so both continuations can be attached before it runs.
            Task taskToWait = new Task(delegate ()
            {
                foreach (ServiceController s in ProjectManagerHelper.ServiceList)
                {
                    if (s == null)
                    {
                        continue;
                    }
                    if (s.Status == ServiceControllerStatus.Stopped)
                    {
                        s.Start();
                        s.WaitForStatus(ServiceControllerStatus.Running, timeOut);
                    }
                }
            });
            // The flags combine so that this continuation runs only when the task faulted. On the
            // dispatcher it clears the busy flag, closes the progress window and rethrows the
            // task's AggregateException inside that dispatcher call.
            _ = taskToWait.ContinueWith(delegate (Task t)
            {
                dispatcher.Invoke(delegate ()
                {
                    ProjectManagerHelper._onWork = false;
                    IdrsProgressWindow.Close();
                    if (t.Exception != null)
                    {
                        throw t.Exception;
                    }
                });
            }, TaskContinuationOptions.AttachedToParent | TaskContinuationOptions.NotOnRanToCompletion | TaskContinuationOptions.NotOnCanceled);
            // Runs only when the task completed successfully. It clears the busy flag and closes
            // the progress window on the dispatcher's thread.
            _ = taskToWait.ContinueWith(delegate (Task t)
            {
                dispatcher.Invoke(delegate ()
                {
                    ProjectManagerHelper._onWork = false;
                    IdrsProgressWindow.Close();
                });
            }, TaskContinuationOptions.AttachedToParent | TaskContinuationOptions.NotOnFaulted | TaskContinuationOptions.NotOnCanceled);
            // The task starts only after both continuations are attached.
            taskToWait.Start();
        }

        /// <summary>
        /// Mirror of StartService. On a task it stops each service in ServiceList that reports
        /// CanStop, waiting up to ServiceTimeOut for each to reach Stopped. The same busy flag,
        /// progress window and success and fault continuations apply.
        /// </summary>
        public static void StopService(Dispatcher dispatcher)
        {
            if (ProjectManagerHelper._onWork)
            {
                return;
            }
            ProjectManagerHelper._onWork = true;
            TimeSpan timeOut = TimeSpan.FromMilliseconds(ProjectManagerHelper.ServiceTimeOut);
            IdrsProgressWindow.Show(Babl.GetString("StartService"), Babl.GetString("Stopping"), null, null, 100, false, false);
            Task taskToWait = new Task(delegate ()
            {
                foreach (ServiceController s in ProjectManagerHelper.ServiceList)
                {
                    if (s != null && s.CanStop)
                    {
                        s.Stop();
                        s.WaitForStatus(ServiceControllerStatus.Stopped, timeOut);
                    }
                }
            });
            _ = taskToWait.ContinueWith(delegate (Task t)
            {
                dispatcher.Invoke(delegate ()
                {
                    ProjectManagerHelper._onWork = false;
                    IdrsProgressWindow.Close();
                    if (t.Exception != null)
                    {
                        throw t.Exception;
                    }
                });
            }, TaskContinuationOptions.AttachedToParent | TaskContinuationOptions.NotOnRanToCompletion | TaskContinuationOptions.NotOnCanceled);
            _ = taskToWait.ContinueWith(delegate (Task t)
            {
                dispatcher.Invoke(delegate ()
                {
                    ProjectManagerHelper._onWork = false;
                    IdrsProgressWindow.Close();
                });
            }, TaskContinuationOptions.AttachedToParent | TaskContinuationOptions.NotOnFaulted | TaskContinuationOptions.NotOnCanceled);
            taskToWait.Start();
        }

        /// <summary>
        /// Records the chosen icon on the user. An icon with an absolute URI, meaning a file from
        /// UserIcons, stores its file name without extension, so ...\Icons\Users\blue.png becomes
        /// "blue". A non-absolute URI sets IconPath to null. A null icon or user changes nothing,
        /// and the icon's UriSource must be non-null.
        /// </summary>
        public static void SetUserIcon(BitmapImage icon, User user)
        {
            if (icon == null || user == null)
            {
                return;
            }
            if (icon.UriSource.IsAbsoluteUri)
            {
                string file = icon.UriSource.LocalPath;
                // If the local path is empty, IconPath keeps its previous value.
                if (!string.IsNullOrEmpty(file))
                {
                    user.IconPath = Path.GetFileNameWithoutExtension(file);
                }
            }
            else
            {
                user.IconPath = null;
            }
        }

        /// <summary>
        /// Group version of SetUserIcon, with the same rules. A file icon stores its extension-less
        /// file name, and a non-absolute URI clears IconPath.
        /// </summary>
        public static void SetGroupIcon(BitmapImage icon, Group group)
        {
            if (icon == null || group == null)
            {
                return;
            }
            if (icon.UriSource.IsAbsoluteUri)
            {
                string file = icon.UriSource.LocalPath;
                if (!string.IsNullOrEmpty(file))
                {
                    group.IconPath = Path.GetFileNameWithoutExtension(file);
                }
            }
            else
            {
                group.IconPath = null;
            }
        }

        /// <summary>
        /// Recipient version of SetUserIcon, with the same rules. A file icon stores its
        /// extension-less file name, and a non-absolute URI clears IconPath.
        /// </summary>
        public static void SetRecipientIcon(BitmapImage icon, Recipient recipient)
        {
            if (icon == null || recipient == null)
            {
                return;
            }
            if (icon.UriSource.IsAbsoluteUri)
            {
                string file = icon.UriSource.LocalPath;
                if (!string.IsNullOrEmpty(file))
                {
                    recipient.IconPath = Path.GetFileNameWithoutExtension(file);
                }
            }
            else
            {
                recipient.IconPath = null;
            }
        }

        /// <summary>
        /// True only when the selection has no error and is a group, permission, user or recipient
        /// collection. Every other node type returns false.
        /// </summary>
        public static bool CanAddElement()
        {
            if (ProjectManagerHelper.SelectedData != null && !ProjectManagerHelper.SelectedData.HasError)
            {
                if (ProjectManagerHelper.SelectedData is GroupCollection || ProjectManagerHelper.SelectedData is PermissionCollection || ProjectManagerHelper.SelectedData is UserCollection || ProjectManagerHelper.SelectedData is RecipientCollection)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Adds an element under the selected collection. The element is first created through
        /// Configuration, and its editor dialog opens with the true flag. The tree selects the new
        /// element only when the dialog returns true. SaveConfiguration then runs whatever the
        /// dialog returned, and also when the selection matched none of the branches.
        /// </summary>
        public static void AddElement()
        {
            if (ProjectManagerHelper.SelectedData != null && ProjectManagerHelper.Tree != null)
            {
                if (ProjectManagerHelper.SelectedData is UserCollection)
                {
                    User user = ProjectManagerHelper.Configuration.AddUser(null, "", UserStatus.Enabled, new ObservableCollection<Guid>());
                    if (UserViewCustom.ShowDialog(user, true))
                    {
                        ProjectManagerHelper.Tree.SelectItem(user);
                    }
                }
                else if (ProjectManagerHelper.SelectedData is GroupCollection)
                {
                    Group group = ProjectManagerHelper.Configuration.AddGroup(null, Babl.GetString("GroupDescription"));
                    if (GroupViewCustom.ShowDialog(group, true))
                    {
                        ProjectManagerHelper.Tree.SelectItem(group);
                    }
                    // Group authorizations are reset after every group add, whether or not the
                    // dialog was confirmed.
                    ProjectManagerHelper.Configuration.ResetAuthorizedGroups();
                }
                else if (ProjectManagerHelper.SelectedData is RecipientCollection)
                {
                    Recipient recipient = ProjectManagerHelper.Configuration.AddRecipient(null, "", Babl.GetString("RecipientDescription"));
                    if (RecipientViewCustom.ShowDialog(recipient, true))
                    {
                        ProjectManagerHelper.Tree.SelectItem(recipient);
                    }
                }
                ProjectManagerHelper.SaveConfiguration();
            }
        }

        /// <summary>
        /// True when the selection is a user, group, project, recipient or shared-project
        /// collection and that overview has a selected item. Any other node returns false.
        /// </summary>
        public static bool CanEditElement()
        {
            if (ProjectManagerHelper.SelectedData is UserCollection)
            {
                if (UsersOverView.SelectedUser != null)
                {
                    return true;
                }
            }
            else if (ProjectManagerHelper.SelectedData is GroupCollection)
            {
                if (GroupsOverView.SelectedGroup != null)
                {
                    return true;
                }
            }
            else if (ProjectManagerHelper.SelectedData is ManagedProjectCollection)
            {
                if (ProjectsOverView.SelectedProject != null)
                {
                    return true;
                }
            }
            else if (ProjectManagerHelper.SelectedData is RecipientCollection)
            {
                if (RecipientsOverView.SelectedRecipient != null)
                {
                    return true;
                }
            }
            else if (ProjectManagerHelper.SelectedData is SharedProjectCollection)
            {
                if (SharedProjectsOverView.SelectedProject != null)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Opens the editor for the item selected in the overview that matches the selected
        /// collection, or the selected batch on the Dashboard. The user and group branches return
        /// quietly when nothing is selected. The project, shared-project and dashboard branches
        /// read their selected item directly, so it must be non-null.
        /// </summary>
        public static void OnEditElement()
        {
            if (ProjectManagerHelper.SelectedData is UserCollection)
            {
                User user = UsersOverView.SelectedUser;
                if (user == null)
                {
                    return;
                }
                UserViewCustom.ShowDialog(user);
            }
            else if (ProjectManagerHelper.SelectedData is GroupCollection)
            {
                Group group = GroupsOverView.SelectedGroup;
                if (group == null)
                {
                    return;
                }
                GroupViewCustom.ShowDialog(group);
            }
            else if (ProjectManagerHelper.SelectedData is ManagedProjectCollection)
            {
                ProjectViewCustom projectView = new ProjectViewCustom(ProjectsOverView.SelectedProject);
                // Both dialog setups are 550 by 450 and not resizable. Only the branch where the
                // repository type is not Local also sets a minimum size of 400 by 200.
                if (ManagedProjectServiceFacade.ReposType != ReposType.Local)
                {
                    ContentDialog winProject = new ContentDialog(projectView, ProjectsOverView.SelectedProject.DisplayName, System.Windows.Controls.ScrollBarVisibility.Disabled, System.Windows.Controls.ScrollBarVisibility.Disabled, false, true)
                    {
                        Owner = Application.Current.MainWindow,
                        Width = 550,
                        Height = 450,
                        MinHeight = 200,
                        MinWidth = 400,
                        ResizeMode = ResizeMode.NoResize
                    };
                    winProject.ShowDialog();
                }
                else
                {
                    ContentDialog winProject = new ContentDialog(projectView, ProjectsOverView.SelectedProject.DisplayName, System.Windows.Controls.ScrollBarVisibility.Disabled, System.Windows.Controls.ScrollBarVisibility.Disabled, false, true)
                    {
                        Owner = Application.Current.MainWindow,
                        Width = 550,
                        Height = 450,
                        ResizeMode = ResizeMode.NoResize
                    };
                    winProject.ShowDialog();
                }
            }
            else if (ProjectManagerHelper.SelectedData is SharedProjectCollection)
            {
                SharedProjectViewCustom projectView = new SharedProjectViewCustom(SharedProjectsOverView.SelectedProject);
                // Same sizing split as the project branch: only a non-Local repository type gets
                // the minimum size.
                if (ManagedProjectServiceFacade.ReposType != ReposType.Local)
                {
                    ContentDialog winProject = new ContentDialog(projectView, SharedProjectsOverView.SelectedProject.DisplayName, System.Windows.Controls.ScrollBarVisibility.Disabled, System.Windows.Controls.ScrollBarVisibility.Disabled, false, true)
                    {
                        Owner = Application.Current.MainWindow,
                        Width = 550,
                        Height = 450,
                        MinHeight = 200,
                        MinWidth = 400,
                        ResizeMode = ResizeMode.NoResize
                    };
                    winProject.ShowDialog();
                }
                else
                {
                    ContentDialog winProject = new ContentDialog(projectView, SharedProjectsOverView.SelectedProject.DisplayName, System.Windows.Controls.ScrollBarVisibility.Disabled, System.Windows.Controls.ScrollBarVisibility.Disabled, false, true)
                    {
                        Owner = Application.Current.MainWindow,
                        Width = 550,
                        Height = 450,
                        ResizeMode = ResizeMode.NoResize
                    };
                    winProject.ShowDialog();
                }
            }
            else if (ProjectManagerHelper.SelectedData is Dashboard)
            {
                // The batch editor opens as a borderless 600 by 300 window with automatic
                // scrollbars.
                ContentDialog winBatch = new ContentDialog(new BatchViewCustomItem(DashboardView.SelectedBatch), DashboardView.SelectedBatch.DisplayName, System.Windows.Controls.ScrollBarVisibility.Auto, System.Windows.Controls.ScrollBarVisibility.Auto)
                {
                    Owner = Application.Current.MainWindow,
                    WindowStyle = WindowStyle.None,
                    ResizeMode = ResizeMode.NoResize,
                    Width = 600,
                    Height = 300
                };
                winBatch.ShowDialog();
            }
        }

        /// <summary>
        /// The rules are checked in order, and the first that applies decides. A node with an error
        /// is never deletable. A Dashboard, or a Group in the Supervisors group, that fails its own
        /// test falls through to the final false, because no later rule matches those types.
        /// </summary>
        public static bool CanDeleteElement()
        {
            if (ProjectManagerHelper.SelectedData == null || ProjectManagerHelper.SelectedData.HasError)
            {
                return false;
            }

            if (ProjectManagerHelper.SelectedData is Dashboard)
            {
                // On the Dashboard the answer depends on the selected batch and on
                // CanDeleteBatch's owner and lock tests.
                if (DashboardView.SelectedBatch != null && CanDeleteBatch(DashboardView.SelectedBatch))
                {
                    return true;
                }
            }
            if (ProjectManagerHelper.SelectedData is User user)
            {
                // Administrators and the logged-in user can never be deleted.
                if (user.IsAdmin || (ProjectManagerHelper.SelectedData as User) == ProjectManager.CurrentUser)
                {
                    return false;
                }
                return true;
            }
            if (ProjectManagerHelper.SelectedData is ManagedBatch batch)
            {
                // A batch node is deletable exactly when it is checked in.
                return batch.CheckedIn;
            }
            if (ProjectManagerHelper.SelectedData is Group group)
            {
                // A group that any activity of any managed project authorizes is kept. The first
                // match returns false.
                foreach (ManagedProject p in ProjectManagerHelper.Configuration.ManagedProjects)
                {
                    foreach (Activity a in p.Activities)
                    {
                        if (a.IsAuthorizedFor(group))
                        {
                            return false;
                        }
                    }
                }
                if (!group.IsSupervisors)
                {
                    return true;
                }
            }
            if (ProjectManagerHelper.SelectedData is ManagedProject mproject && !mproject.IsShared)
            {
                // A selected project is deletable only if it is the one the facade has open,
                // compared by Id.
                return ManagedProjectServiceFacade.ManagedProject != null && ManagedProjectServiceFacade.ManagedProject.Id == mproject.Id;
            }
            if (ProjectManagerHelper.SelectedData is UserCollection && UsersOverView.SelectedUser != null && !UsersOverView.SelectedUser.IsAdmin && UsersOverView.SelectedUser != ProjectManager.CurrentUser)
            {
                return true;
            }
            // Besides not being Supervisors, the group must not have the logged-in user as a
            // member.
            if (ProjectManagerHelper.SelectedData is GroupCollection && GroupsOverView.SelectedGroup != null && !GroupsOverView.SelectedGroup.IsSupervisors && !ProjectManager.CurrentUser.IsMemberOf(GroupsOverView.SelectedGroup))
            {
                return true;
            }
            if (ProjectManagerHelper.SelectedData is ManagedProjectCollection && ProjectsOverView.SelectedProject != null)
            {
                return true;
            }
            if (ProjectManagerHelper.SelectedData is ManagedProject mproject2 && mproject2.IsShared)
            {
                return ManagedProjectServiceFacade.ManagedProject != null && ManagedProjectServiceFacade.ManagedProject.Id == mproject2.Id;
            }
            if (ProjectManagerHelper.SelectedData is SharedProjectCollection && SharedProjectsOverView.SelectedProject != null)
            {
                return true;
            }
            if (ProjectManagerHelper.SelectedData is RecipientCollection && RecipientsOverView.SelectedRecipient != null)
            {
                return true;
            }
            if (ProjectManagerHelper.SelectedData is Recipient)
            {
                // The check uses Group.RecipientGroupId rather than the selected recipient, so one
                // activity in any shared project authorizing that group blocks deleting every
                // recipient.
                foreach (ManagedProject p in ProjectManagerHelper.Configuration.SharedProjects)
                {
                    foreach (Activity a in p.Activities)
                    {
                        if (a.IsAuthorizedFor(Group.RecipientGroupId))
                        {
                            return false;
                        }
                    }
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Deletes a project asynchronously. Both continuations are attached before anything else.
        /// If the project cannot be locked, the method returns and the task never starts, so
        /// neither continuation runs and auto-update keeps going. Otherwise it prepares
        /// cancellation, shows a cancellable progress window, stops auto-update, which can block up
        /// to 3000 ms, and starts the delete.
        /// </summary>
        private static void DeleteManagedProject(ManagedProject managedProject)
        {
            Task taskToWait = ManagedProjectServiceFacade.ProjectDelete(managedProject.Id);
            // Runs only if the delete faulted. It restarts auto-update, closes the progress window
            // and rethrows the task's exception.
            _ = taskToWait.ContinueWith((t) =>
            {
                StartAutoUpdate();
                IdrsProgressWindow.Close();
                if (t.Exception != null)
                {
                    throw t.Exception;
                }
            }, TaskContinuationOptions.AttachedToParent | TaskContinuationOptions.NotOnRanToCompletion | TaskContinuationOptions.NotOnCanceled);
            // Runs only on success. The project node is removed from the tree before auto-update
            // restarts.
            _ = taskToWait.ContinueWith((t) =>
            {
                DeleteData(managedProject);
                StartAutoUpdate();
                IdrsProgressWindow.Close();
            }, TaskContinuationOptions.AttachedToParent | TaskContinuationOptions.NotOnFaulted | TaskContinuationOptions.NotOnCanceled);
            if (!ManagedProjectServiceFacade.LockManagedProject(managedProject.Id, managedProject.Name))
            {
                return;
            }
            ManagedProjectServiceFacade.InitCancel();
            IdrsProgressWindow.Show(Babl.GetString("ProjectDelete"), Babl.GetString("DeletingDot"),
                ManagedProjectServiceFacade.CancelProjectDelete, null, 100, true, false);
            StopAutoUpdate();
            taskToWait.Start();
        }

        /// <summary>
        /// Shared-project version of DeleteManagedProject. It uses SharedProjectDelete and
        /// LockSharedProject, with the same continuations, the same order of steps, and the same
        /// early return when the lock fails.
        /// </summary>
        private static void DeleteSharedProject(ManagedProject sharedProject)
        {
            Task taskToWait = ManagedProjectServiceFacade.SharedProjectDelete(sharedProject.Id);
            _ = taskToWait.ContinueWith((t) =>
            {
                StartAutoUpdate();
                IdrsProgressWindow.Close();
                if (t.Exception != null)
                {
                    throw t.Exception;
                }
            }, TaskContinuationOptions.AttachedToParent | TaskContinuationOptions.NotOnRanToCompletion | TaskContinuationOptions.NotOnCanceled);
            _ = taskToWait.ContinueWith((t) =>
            {
                DeleteData(sharedProject);
                StartAutoUpdate();
                IdrsProgressWindow.Close();
            }, TaskContinuationOptions.AttachedToParent | TaskContinuationOptions.NotOnFaulted | TaskContinuationOptions.NotOnCanceled);
            if (!ManagedProjectServiceFacade.LockSharedProject(sharedProject.Id, sharedProject.Name))
            {
                return;
            }
            ManagedProjectServiceFacade.InitCancel();
            IdrsProgressWindow.Show(Babl.GetString("ProjectDelete"), Babl.GetString("DeletingDot"),
                ManagedProjectServiceFacade.CancelProjectDelete, null, 100, true, false);
            StopAutoUpdate();
            taskToWait.Start();
        }

        /// <summary>
        /// Marks the batch Deleted before any work starts, then pushes the batch on a task with
        /// UpdateManagedBatch. On success the continuation releases the batch lock with
        /// TryUnlockBatch(..., false), and on a fault it rethrows. The lock is taken after the
        /// progress window is shown. If locking fails, an exception with the "UnableLockBatch" text
        /// is thrown and the task never starts.
        /// </summary>
        private static void DeleteManagedBatch(ManagedBatch managedBatch)
        {
            managedBatch.ContentState = ContentState.Deleted;
            Task taskToWait = new Task(delegate ()
            {
                ManagedProjectServiceFacade.UpdateManagedBatch(managedBatch);
            });
            _ = taskToWait.ContinueWith((t) =>
            {
                IdrsProgressWindow.Close();
                if (t.Exception != null)
                {
                    throw t.Exception;
                }
            }, TaskContinuationOptions.AttachedToParent | TaskContinuationOptions.NotOnRanToCompletion | TaskContinuationOptions.NotOnCanceled);
            _ = taskToWait.ContinueWith(delegate (Task t)
            {
                ManagedProjectServiceFacade.TryUnlockBatch(managedBatch, false);
                IdrsProgressWindow.Close();
            }, TaskContinuationOptions.AttachedToParent | TaskContinuationOptions.NotOnFaulted | TaskContinuationOptions.NotOnCanceled);
            ManagedProjectServiceFacade.InitCancel();
            IdrsProgressWindow.Show(Babl.GetString("BatchDelete"), Babl.GetString("DeletingDot"),
                ManagedProjectServiceFacade.CancelBatchDelete, null, 100, true, false);
            if (!ManagedProjectServiceFacade.TryLockBatch(managedBatch))
            {
                throw new Exception(string.Format(Babl.GetString("UnableLockBatch"), managedBatch.DisplayName));
            }
            taskToWait.Start();
        }

        /// <summary>
        /// Deletes the item selected in the overview that matches the selected collection, or the
        /// selected Dashboard batch. Each kind is confirmed by the user, except recipients, which
        /// are removed without asking. The Dashboard, project and shared-project paths return
        /// before SaveConfiguration. The user, group and recipient paths, and a selection that
        /// matches no branch, end by saving the configuration.
        /// </summary>
        public static void DeleteElement()
        {
            if (ProjectManagerHelper.SelectedData == null || ProjectManagerHelper.Tree == null)
            {
                return;
            }

            if (ProjectManagerHelper.SelectedData is Dashboard)
            {
                if (CMessageBox.Show(Babl.GetString("Delete") + " " + DashboardView.SelectedBatch.DisplayName + "?",
                    Babl.GetString("ConfirmDeleteTitle"), eMessageBoxButton.YesNo, eMessageBoxImage.Question, eMessageBoxResult.None) != eMessageBoxResult.Yes)
                {
                    return;
                }
                // The Dashboard path deletes through DeleteBatch, which handles its own locking
                // and error messages.
                DeleteBatch(DashboardView.SelectedBatch);
                return;
            }
            else if (ProjectManagerHelper.SelectedData is UserCollection)
            {
                if (UsersOverView.SelectedUser != null && !UsersOverView.SelectedUser.IsAdmin && ProjectManager.CurrentUser != UsersOverView.SelectedUser)
                {
                    if (CMessageBox.Show(Babl.GetString("Delete") + " " + UsersOverView.SelectedUser.DisplayName + "?",
                        Babl.GetString("ConfirmDeleteTitle"), eMessageBoxButton.YesNo, eMessageBoxImage.Question, eMessageBoxResult.None) != eMessageBoxResult.Yes)
                    {
                        return;
                    }
                    // The collection node is captured before RemoveItem and then reselected. The
                    // overview's selection is cleared afterwards, so it no longer refers to the
                    // removed user.
                    IHierarchicalData currentData = ProjectManagerHelper.SelectedData;
                    ProjectManagerHelper.Tree.RemoveItem(UsersOverView.SelectedUser);
                    ProjectManagerHelper.Tree.SelectItem(currentData);
                    UsersOverView.SelectedUser = null;
                }
                else if (UsersOverView.SelectedUser != null && UsersOverView.SelectedUser.IsAdmin && ProjectManager.CurrentUser != UsersOverView.SelectedUser)
                {
                    // Administrators and the logged-in user get an information message instead of
                    // deletion. With no user selected nothing happens, but the configuration is
                    // still saved.
                    _ = CMessageBox.Show(Babl.GetString("SysAdminDeleteError"), Babl.GetString("Info"), eMessageBoxButton.OK, eMessageBoxImage.Information);
                }
                else if (UsersOverView.SelectedUser != null && ProjectManager.CurrentUser == UsersOverView.SelectedUser)
                {
                    _ = CMessageBox.Show(Babl.GetString("CurrentUserDeleteError"), Babl.GetString("Info"), eMessageBoxButton.OK, eMessageBoxImage.Information);
                }
            }
            else if (ProjectManagerHelper.SelectedData is GroupCollection)
            {
                if (GroupsOverView.SelectedGroup != null && !GroupsOverView.SelectedGroup.IsSupervisors)
                {
                    // Members may be null, in which case the count is 0 and the plain confirmation
                    // is used.
                    int membersCount = GroupsOverView.SelectedGroup.Members?.Count() ?? 0;
                    if (membersCount == 0)
                    {
                        if (CMessageBox.Show(Babl.GetString("Delete") + " " + GroupsOverView.SelectedGroup.DisplayName + "?",
                            Babl.GetString("ConfirmDeleteTitle"), eMessageBoxButton.YesNo, eMessageBoxImage.Question, eMessageBoxResult.None) != eMessageBoxResult.Yes)
                        {
                            return;
                        }
                    }
                    else if (CMessageBox.Show(Babl.GetString("Delete") + " " + GroupsOverView.SelectedGroup.DisplayName + " ?\n" +
                        string.Format(Babl.GetString("GroupContainsUsersError"), membersCount), Babl.GetString("ConfirmDeleteTitle"), eMessageBoxButton.YesNo, eMessageBoxImage.Question, eMessageBoxResult.None) != eMessageBoxResult.Yes)
                    {
                        return;
                    }
                    IHierarchicalData currentData = ProjectManagerHelper.SelectedData;
                    ProjectManagerHelper.Tree.RemoveItem(GroupsOverView.SelectedGroup);
                    ProjectManagerHelper.Tree.SelectItem(currentData);
                    GroupsOverView.SelectedGroup = null;
                }
                else if (GroupsOverView.SelectedGroup != null && GroupsOverView.SelectedGroup.IsSupervisors)
                {
                    _ = CMessageBox.Show(Babl.GetString("SupervisorReadOnlyMessage"), Babl.GetString("Info"), eMessageBoxButton.OK, eMessageBoxImage.Information);
                }
            }
            else if (ProjectManagerHelper.SelectedData is ManagedProjectCollection)
            {
                if (CMessageBox.Show(Babl.GetString("Delete") + " " + ProjectsOverView.SelectedProject.DisplayName + "?",
                    Babl.GetString("ConfirmDeleteTitle"), eMessageBoxButton.YesNo, eMessageBoxImage.Question, eMessageBoxResult.None) != eMessageBoxResult.Yes)
                {
                    return;
                }
                IHierarchicalData currentData = ProjectManagerHelper.SelectedData;
                // DeleteManagedProject only starts the asynchronous delete, so the collection is
                // reselected right away, before the project is actually gone.
                ProjectManagerHelper.DeleteManagedProject(ProjectsOverView.SelectedProject);
                ProjectManagerHelper.Tree.SelectItem(currentData);
                return;
            }
            else if (ProjectManagerHelper.SelectedData is SharedProjectCollection)
            {
                if (CMessageBox.Show(Babl.GetString("Delete") + " " + SharedProjectsOverView.SelectedProject.DisplayName + "?",
                    Babl.GetString("ConfirmDeleteTitle"), eMessageBoxButton.YesNo, eMessageBoxImage.Question, eMessageBoxResult.None) != eMessageBoxResult.Yes)
                {
                    return;
                }
                IHierarchicalData currentData = ProjectManagerHelper.SelectedData;
                ProjectManagerHelper.DeleteSharedProject(SharedProjectsOverView.SelectedProject);
                ProjectManagerHelper.Tree.SelectItem(currentData);
                return;
            }
            else if (ProjectManagerHelper.SelectedData is RecipientCollection && RecipientsOverView.SelectedRecipient != null)
            {
                // Recipients are removed at once, with no confirmation, and the overview's
                // selection is cleared.
                IHierarchicalData currentData = ProjectManagerHelper.SelectedData;
                ProjectManagerHelper.Tree.RemoveItem(RecipientsOverView.SelectedRecipient);
                ProjectManagerHelper.Tree.SelectItem(currentData);
                RecipientsOverView.SelectedRecipient = null;
            }
            ProjectManagerHelper.SaveConfiguration();
        }

        /// <summary>
        /// Marks the batch's current activity Finished for the logged-in user, with the batch
        /// locked for the duration. A missing batch or parent, or a failed lock, only shows an
        /// error, and the activity is not touched. A failed unlock is reported after the update has
        /// already happened.
        /// </summary>
        public static void NextActivity(ManagedBatch current)
        {
            if (current == null || current.Parent == null)
            {
                _ = CMessageBox.Show(Babl.GetString("NoBatchError"), Babl.GetString("Error"), eMessageBoxButton.OK, eMessageBoxImage.Hand);
                return;
            }

            if (!ManagedProjectServiceFacade.TryLockBatch(current))
            {
                _ = CMessageBox.Show(string.Format(Babl.GetString("UnableLockBatch"), current.DisplayName), Babl.GetString("Error"), eMessageBoxButton.OK, eMessageBoxImage.Hand);
                return;
            }
            ManagedProjectServiceFacade.UpdateActivity(current, ActivityStatus.Finished, ProjectManager.CurrentUser.Id, "", false);
            if (!ManagedProjectServiceFacade.TryUnlockBatch(current))
            {
                _ = CMessageBox.Show(string.Format(Babl.GetString("UnableUnlockBatch"), current.DisplayName), Babl.GetString("Error"), eMessageBoxButton.OK, eMessageBoxImage.Hand);
            }
        }

        /// <summary>
        /// A batch without a parent is never deletable. A batch owned by another user is not
        /// deletable either. For an unowned batch or one owned by the logged-in user, the answer is
        /// whether the facade could lock it.
        /// </summary>
        public static bool CanDeleteBatch(ManagedBatch current)
        {
            if (current?.Parent == null)
            {
                return false;
            }
            if (current.Owner != null && current.Owner != ProjectManager.CurrentUser)
            {
                return false;
            }
            return ManagedProjectServiceFacade.CanLockBatch(current.Id);
        }

        /// <summary>
        /// Deletes the batch after locking it. A complete batch is deleted synchronously through
        /// BatchDeleteSync. An incomplete one is only marked Deleted, saved through the local
        /// service and unlocked with true. Lock failures and a missing batch or parent show an
        /// error instead.
        /// </summary>
        public static void DeleteBatch(ManagedBatch current)
        {
            if (current == null || current.Parent == null)
            {
                _ = CMessageBox.Show(Babl.GetString("NoBatchError"), Babl.GetString("Error"), eMessageBoxButton.OK, eMessageBoxImage.Hand);
                return;
            }
            if (!ManagedProjectServiceFacade.TryLockBatch(current))
            {
                _ = CMessageBox.Show(string.Format(Babl.GetString("UnableLockBatch"), current.DisplayName), Babl.GetString("Error"), eMessageBoxButton.OK, eMessageBoxImage.Hand);
                return;
            }
            IManagedProjectService localService = ManagedProjectServiceFacade.LocalService;
            if (current.IsComplete)
            {
                Log.TraceInformation($"{current.Name} doing deletion");
                ManagedProjectServiceFacade.BatchDeleteSync(current.Id);
            }
            else
            {
                Log.TraceInformation($"{current.Name} asking deletion");
                current.ContentState = ContentState.Deleted;
                localService.SaveManagedBatchState(current);
                _ = localService.TryUnlockBatch(current, true);
            }
        }

        /// <summary>
        /// Opens the password dialog for a user, and returns false for a null user. Validation of
        /// the current password is requested when there is no logged-in user, or the user's name
        /// differs from the logged-in user's, and isNew is false. For example, editing another
        /// existing user gives true, while editing oneself or a new user gives false. The dialog's
        /// result is returned as is.
        /// </summary>
        public static bool? ChangePassword(User user, bool isNew = false)
        {
            if (user == null)
            {
                return false;
            }
            bool validateCurrent = (ProjectManager.CurrentUser == null || ProjectManager.CurrentUser.Name != user.Name) && isNew == false;
            return ChangePasswordDialog.ShowDialog(user, Application.Current.MainWindow, "", "", validateCurrent, SystemVariables.IsServer);
        }

        /// <summary>
        /// Opens the secret dialog over the main window for a recipient and returns its result. A
        /// null recipient gives false without a dialog.
        /// </summary>
        public static bool? ChangeSecret(Recipient recipient)
        {
            return recipient != null ? ChangeSecretDialog.ShowDialog(recipient, Application.Current.MainWindow) : false;
        }


        /// <summary>
        /// Runs the configuration's ODBC test. With no configuration loaded, it does nothing.
        /// </summary>
        public static void TestOdbc()
        {
            ProjectManagerHelper.Configuration?.UiTestOdbc();
        }

        public static bool CanTestOdbc()
        {
            return ProjectManagerHelper.Configuration != null;
        }

        /// <summary>
        /// Requires a loaded configuration that itself reports a migration is possible. DoMigration
        /// below does nothing when no configuration is loaded.
        /// </summary>
        public static bool CanDoMigration()
        {
            return ProjectManagerHelper.Configuration != null && ProjectManagerHelper.Configuration.CanDoMigration();
        }

        public static void DoMigration()
        {
            ProjectManagerHelper.Configuration?.DoMigration();
        }

        /// <summary>
        /// Finds the icon whose absolute local path equals the user's IconPath exactly. The
        /// comparison uses string.Equals, so it is case-sensitive. A null user, a null IconPath, or
        /// one without a root returns null without searching. Every item in userIcons must be a
        /// BitmapImage, or the foreach cast throws.
        /// </summary>
        public static BitmapImage GetUserIcon(System.Collections.IEnumerable userIcons, User user)
        {
            BitmapImage userIcon = null;
            if (user?.IconPath != null && Path.IsPathRooted(user.IconPath))
            {
                foreach (BitmapImage icon in userIcons)
                {
                    if (icon.UriSource.IsAbsoluteUri && icon.UriSource.LocalPath.Equals(user.IconPath))
                    {
                        userIcon = icon;
                        break;
                    }
                }
            }
            return userIcon;
        }

        /// <summary>
        /// Group version of GetUserIcon. Only a rooted IconPath that exactly equals an icon's
        /// absolute local path matches, and otherwise the result is null.
        /// </summary>
        public static BitmapImage GetGroupIcon(System.Collections.IEnumerable groupIcons, Group group)
        {
            BitmapImage groupIcon = null;
            if (group?.IconPath != null && Path.IsPathRooted(group.IconPath))
            {
                foreach (BitmapImage icon in groupIcons)
                {
                    if (icon.UriSource.IsAbsoluteUri && icon.UriSource.LocalPath.Equals(group.IconPath))
                    {
                        groupIcon = icon;
                        break;
                    }
                }
            }
            return groupIcon;
        }

        /// <summary>
        /// Recipient version of GetUserIcon. Only a rooted IconPath that exactly equals an icon's
        /// absolute local path matches, and otherwise the result is null.
        /// </summary>
        public static BitmapImage GetRecipientIcon(System.Collections.IEnumerable recipientIcons, Recipient recipient)
        {
            BitmapImage recipientIcon = null;
            if (recipient?.IconPath != null && Path.IsPathRooted(recipient.IconPath))
            {
                foreach (BitmapImage icon in recipientIcons)
                {
                    if (icon.UriSource.IsAbsoluteUri && icon.UriSource.LocalPath.Equals(recipient.IconPath))
                    {
                        recipientIcon = icon;
                        break;
                    }
                }
            }
            return recipientIcon;
        }

        /// <summary>
        /// Looks the activity up within one project: the project owning the selection if there is
        /// one, otherwise the project the facade has open. It returns null when neither exists.
        /// </summary>
        public static Activity FindActivity(Guid activityId)
        {
            ManagedProject managedProject = ProjectManagerHelper.CurrentManagedProject ?? ManagedProjectServiceFacade.ManagedProject;
            return managedProject != null ? ProjectManagerHelper.Configuration.FindActivity(activityId, managedProject.Id) : null;
        }

        /// <summary>
        /// This and the Find methods below pass straight through to the loaded configuration, which
        /// must be non-null. Their results for unknown ids come from the configuration's own
        /// lookups.
        /// </summary>
        public static Permission FindPermission(Guid permissionId)
        {
            return ProjectManagerHelper.Configuration.FindPermission(permissionId);
        }

        public static User FindUser(Guid userId)
        {
            return ProjectManagerHelper.Configuration.FindUser(userId);
        }

        /// <summary>
        /// Both parameters default to empty strings and are forwarded as given to the
        /// configuration's name and domain lookup.
        /// </summary>
        public static User FindUser(string name = "", string domain = "")
        {
            return ProjectManagerHelper.Configuration.FindUser(name, domain);
        }

        /// <summary>
        /// Bulk lookup. The id sequence is passed through untouched, and the configuration decides
        /// how unknown or duplicate ids are handled.
        /// </summary>
        public static IEnumerable<User> FindUsers(IEnumerable<Guid> userIds)
        {
            return ProjectManagerHelper.Configuration.FindUsers(userIds);
        }

        public static Group FindGroup(Guid groupId)
        {
            return ProjectManagerHelper.Configuration.FindGroup(groupId);
        }

        public static IEnumerable<Group> FindGroups(IEnumerable<Guid> groupIds)
        {
            return ProjectManagerHelper.Configuration.FindGroups(groupIds);
        }

        public static Recipient FindRecipient(Guid recipientId)
        {
            return ProjectManagerHelper.Configuration.FindRecipient(recipientId);
        }

        public static IEnumerable<Recipient> FindRecipients(IEnumerable<Guid> recipientIds)
        {
            return ProjectManagerHelper.Configuration.FindRecipients(recipientIds);
        }

        public static IEnumerable<Permission> FindPermissions(IEnumerable<Guid> permissionIds)
        {
            return ProjectManagerHelper.Configuration.FindPermissions(permissionIds);
        }
    }
}
