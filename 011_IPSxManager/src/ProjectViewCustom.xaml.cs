/*
 * An editable dialog page for one managed project, showing its activities and its batch and
 * document counters. The constructor builds a separate ActivityCollection of new Activity objects,
 * one per project activity, and the list is bound to these. BeginEdit reads both counters from the
 * local service into the spinners and remembers them. EndEdit copies authorized group and
 * execution mode back by index, locks the project, saves it, writes the counters if either
 * changed, then unlocks. CancelEdit does nothing.
 */
using System.Windows;
using System.Windows.Controls;
using RenvaVel;
using IPSxCore;
using CyvaTixApi;
using WPFLocalizeExtension.Engine;

namespace IPSxManager
{
    /// <summary>
    /// Interaction logic for ProjectViewCustom.xaml
    /// </summary>
    public partial class ProjectViewCustom : EditableControl
    {
        private readonly ManagedProject _managedProject;
        private readonly ActivityCollection _activitiesEdit;
        /// <summary>
        /// Counter values as read in BeginEdit, compared in EndEdit to decide whether to write the
        /// counters back.
        /// </summary>
        private int batchCounterValue;
        private int documentCounterValue;

        public ProjectViewCustom(ManagedProject managedProject)
        {
            InitializeComponent();

            _managedProject = managedProject;

            if (ProjectManagerHelper.Configuration != null)
            {
                ProjectManagerHelper.Configuration.ResetAuthorizedGroups();
            }
            _activitiesEdit = new ActivityCollection();
            foreach (var activity in managedProject.Activities)
            {
                _activitiesEdit.Add(new Activity(null, activity));
            }
            ActivityList.ItemsSource = _activitiesEdit;
            // The project itself is the DataContext, so XAML bindings read project properties
            // directly, while the activity list shows the separate collection.
            DataContext = managedProject;
        }
        public override void BeginEdit()
        {
            IManagedProjectService managedProjectService = ManagedProjectServiceFacade.LocalService;
            // Without a local service the counters are not loaded, and the spinners keep whatever
            // values they already had.
            if (managedProjectService == null)
            {
                CMessageBox.Show(Babl.GetString("CurrentServiceError"), Babl.GetString("Error"),
                        eMessageBoxButton.OK, eMessageBoxImage.Error, eMessageBoxResult.OK);
                return;
            }

            batchCounterValue = managedProjectService.ReadCounter(_managedProject, "batch", null);
            documentCounterValue = managedProjectService.ReadCounter(_managedProject, "document", null);

            BatchCounter.Value = batchCounterValue;
            DocumentCounter.Value = documentCounterValue;
        }

        public override void EndEdit()
        {
            if (_managedProject == null)
                return;

            if (_activitiesEdit == null)
                return;

            // Entries are paired by index. This holds because the constructor added one entry per
            // project activity in the same order.
            for (int i = 0; i < _managedProject.Activities.Count; i++)
            {
                ActivityEx.AssignTo(_managedProject.Activities[i], _activitiesEdit[i].AuthorizedGroup);
                _managedProject.Activities[i].ExecutionMode = _activitiesEdit[i].ExecutionMode;
            }

            IManagedProjectService managedProjectService = ManagedProjectServiceFacade.LocalService;
            if (managedProjectService == null)
            {
                CMessageBox.Show(Babl.GetString("CurrentServiceError"), Babl.GetString("Error"),
                        eMessageBoxButton.OK, eMessageBoxImage.Error, eMessageBoxResult.OK);
                return;
            }

            // If the lock fails nothing is saved. The activity values copied above still stay on
            // the in-memory project.
            if (!managedProjectService.TryLockManagedProject(_managedProject, true))
            {
                CMessageBox.Show(string.Format(Babl.GetString("ManagedProjectLockedError"), _managedProject.Name), Babl.GetString("Error"),
                        eMessageBoxButton.OK, eMessageBoxImage.Error, eMessageBoxResult.OK);

                return;
            }

            ProjectManager projectManager = ManagedProjectServiceFacade.ProjectManagerService.CurrentConfiguration;
            _managedProject.Touch();
            projectManager.SaveManagedProject(_managedProject);

            // If either counter changed, both are written back, under the sections ReadCounter
            // reads for "batch" and "document" (it adds ".counter").
            if ((BatchCounter.Value != batchCounterValue) || (DocumentCounter.Value != documentCounterValue))
            {
                managedProjectService.WriteCounter(_managedProject, "batch.counter", (int)BatchCounter.Value);
                managedProjectService.WriteCounter(_managedProject, "document.counter", (int)DocumentCounter.Value);
            }

            // Unlocking happens only on this path; the early returns above are all taken before
            // the lock is acquired.
            managedProjectService.TryUnlockManagedProject(_managedProject, false);
            return;
        }


        public override void CancelEdit()
        {
        }
    }
}
