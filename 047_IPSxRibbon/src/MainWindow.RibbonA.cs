using System;
using System.Windows.Input;
using CyvaTixApi;
using IPSxCore;
using IPSxDesigner;

namespace IPSxRibbon
{
    /// <summary>What DoCheckIn asks of a checked-out batch: its activity done (CheckIn), or on to the next activity (ForceCheckIn).</summary>
    public enum LocalCommands
    {
        CheckIn,
        ForceCheckIn,
    }

    /// <summary>The window's start checks, its wizard and the check-in of a batch, written from their callers.</summary>
    public partial class MainWindow
    {
        /// <summary>Once the window shows: the licence checks (activation, trial, expiry, volumes), the select-once choice, the getting-started page.</summary>
        private void OnContentRendered(object sender, EventArgs e)
        {
            CheckSafenetFeatures();
            SelectOnce();
            ShowGettingStarted();
        }

        /// <summary>Opens the project's wizard on the open project (F12).</summary>
        private void ShowWizard(object sender, ExecutedRoutedEventArgs e)
        {
            new WizardControl().CreateProject(Project.Current, 640, 480, this);
        }

        /// <summary>
        /// Checks node's batch in, on the calling thread: its content kept in the repository, its
        /// activity completed (CheckIn) or moved on to the next one, ready (ForceCheckIn); then,
        /// unless kept, the batch unlocked and its node taken out of the tree (next: the node the
        /// caller shows instead). True when the batch was checked in.
        /// </summary>
        private bool CheckIn(LocalCommands command, Node node, Node next, bool keepLocked, bool keepNode)
        {
            ManagedBatch batch = GetManagedBatch(node);
            if (batch == null)
                return false;
            IManagedProjectService service = ManagedProjectServiceFacade.LocalService;
            ManagedProject project = ManagedProjectServiceFacade.ManagedProject;
            service.BatchCheckIn(project, node).RunSynchronously();
            bool nextActivity = command == LocalCommands.ForceCheckIn;
            service.UpdateManagedBatch(batch, nextActivity ? ActivityStatus.Ready : ActivityStatus.Completed, ProjectManager.CurrentUser.Id, string.Empty, nextActivity);
            if (!keepLocked)
                service.TryUnlockBatch(batch, false);
            service.Log("CheckIn", project.Name, batch.Name, batch.CurrentActivityLocalizedName, batch.CurrentActivityStatusDisplayName);
            if (!keepNode)
                Dispatcher.Invoke(() =>
                {
                    isDeleting = true;
                    Delete(true, true, false, new[] { node });
                    isDeleting = false;
                });
            return true;
        }
    }
}
