namespace CyvaTixApi
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Data.Odbc;
    using System.IO;
    using System.Linq;
    using IPSxCore;
    using RenvaVel;
    using WPFLocalizeExtension.Engine;

    /// <summary>The project manager as 011's navigator and 047 show it: its nodes and the batches of its projects.</summary>
    public partial class ProjectManager
    {
        private List<IHierarchicalData> children;

        public Dashboard Dashboard => Children.OfType<Dashboard>().First();

        public Logs Logs => Children.OfType<Logs>().First();

        /// <summary>The navigator's root nodes (the dashboard and the logs join as their Parent is set).</summary>
        public override IList Children
        {
            get
            {
                if (children != null)
                    return children;
                children = new List<IHierarchicalData>();
                foreach (var node in new IHierarchicalData[] { new Dashboard(this), new Logs(this), Groups, Users, ManagedProjects, Recipients, SharedProjects })
                    if (node != null && !children.Contains(node))
                        children.Add(node);
                return children;
            }
        }

        /// <summary>The batches of every managed project.</summary>
        public ObservableCollectionEx<ManagedBatch> AllBatches { get; } = new ObservableCollectionEx<ManagedBatch>();

        /// <summary>The batches of the project open in the main window.</summary>
        public ObservableCollectionEx<ManagedBatch> ProjectBatches { get; } = new ObservableCollectionEx<ManagedBatch>();

        private string counters;

        /// <summary>Makes AllBatches hold the batches of the projects given (those of a fresh read of the repository).</summary>
        public void UpdateAllBatches(ManagedProjectCollection projects)
        {
            SyncManagedBatches(projects.SelectMany(p => p.Batches), AllBatches, true);
        }

        /// <summary>Makes AllBatches hold the batches of the managed and shared projects given.</summary>
        public void SyncAll(ManagedProjectCollection managedProjects, SharedProjectCollection sharedProjects)
        {
            SyncManagedBatches(managedProjects.SelectMany(p => p.Batches).Concat(sharedProjects.SelectMany(p => p.Batches)), AllBatches, true);
        }

        /// <summary>
        /// Brings target in line with source: a batch of both is updated from source's (ManagedBatch.Update), a new one
        /// added; with removeMissing, a batch source lacks is removed.
        /// </summary>
        public void SyncManagedBatches(IEnumerable<ManagedBatch> source, IList<ManagedBatch> target, bool removeMissing)
        {
            var batches = source.ToList();
            foreach (var batch in batches)
            {
                var old = target.FirstOrDefault(b => b.Id == batch.Id);
                if (old == null)
                    target.Add(batch);
                else if (old != batch)
                    old.Update(batch);
            }
            if (removeMissing)
                foreach (var old in target.Where(b => batches.All(n => n.Id != b.Id)).ToList())
                    target.Remove(old);
        }

        /// <summary>True when the projects' batches by activity and status differ from the last call's (the dashboard's counters change).</summary>
        public bool UpdateCounters(ManagedProjectCollection projects)
        {
            string now = string.Join(";", projects.SelectMany(p => p.Batches).GroupBy(b => b.CurrentActivity?.Name + "|" + b.CurrentActivityStatus).OrderBy(g => g.Key).Select(g => g.Key + "=" + g.Count()));
            bool changed = now != counters;
            counters = now;
            return changed;
        }
    
        private List<Group> groupsAll;

        /// <summary>The groups an activity can be authorized for: the repository's and the service's and server's; set null to read them again.</summary>
        public List<Group> GroupsAll
        {
            get => groupsAll ?? (groupsAll = Groups.Concat(new[] { Group.ServiceGroup, Group.ServerGroup }).ToList());
            set => groupsAll = value;
        }

        /// <summary>The groups a shared project's activity can be authorized for: the project server's.</summary>
        public IEnumerable<Group> GroupsAllShared => new[] { Group.ServerGroup };

        /// <summary>Forgets GroupsAll (the groups changed).</summary>
        public void ResetAuthorizedGroups() => GroupsAll = null;

        /// <summary>The managed and shared projects, as the navigator lists them.</summary>
        public ObservableCollection<ManagedProjectTO> AllProjects =>
            new ObservableCollection<ManagedProjectTO>(ManagedProjects.Concat(SharedProjects).Select(p => new ManagedProjectTO(p, this)));

        public Activity FindActivity(Guid activityId, Guid projectId) => LoadActivities(projectId)?.FirstOrDefault(a => a.Id == activityId);

        public Permission FindPermission(Guid id) => Permissions?.FirstOrDefault(p => p.Id == id);

        public Recipient FindRecipient(Guid id) => Recipients?.FirstOrDefault(r => r.Id == id);

        public IEnumerable<User> FindUsers(IEnumerable<Guid> ids) => ids.Select(FindUser).Where(u => u != null);

        public IEnumerable<Group> FindGroups(IEnumerable<Guid> ids) => ids.Select(FindGroup).Where(g => g != null);

        public IEnumerable<Recipient> FindRecipients(IEnumerable<Guid> ids) => ids.Select(FindRecipient).Where(r => r != null);

        public IEnumerable<Permission> FindPermissions(IEnumerable<Guid> ids) => ids.Select(FindPermission).Where(p => p != null);

        /// <summary>The groups the user is not a member of.</summary>
        public IEnumerable<Guid> FindAvailableGroupsFor(User user) => Groups.Select(g => g.Id).Where(id => !user.Memberships.Contains(id)).ToList();

        /// <summary>A new recipient of the repository.</summary>
        public Recipient AddRecipient(string name, string password, string description) => new Recipient(name, password, description, Recipients);

        /// <summary>Opens the batch database and tells the user whether it could.</summary>
        public void UiTestOdbc()
        {
            try
            {
                using (var connection = new OdbcConnection(ConnectionString))
                    connection.Open();
                CMessageBox.Show(Babl.GetString("ConnectionSucceeded"), Babl.GetString("Info"), eMessageBoxButton.OK, eMessageBoxImage.Information);
            }
            catch (Exception e)
            {
                CMessageBox.Show(e.Message, Babl.GetString("ConnectionError"), eMessageBoxButton.OK, eMessageBoxImage.Error);
            }
        }

        /// <summary>True while the repository keeps batches in the database and some are still in files.</summary>
        public bool CanDoMigration() => UseDb && ManagedProjects.Any(p => Directory.Exists(BatchFolder(p.Id)) && Directory.GetFiles(BatchFolder(p.Id), "*.ipmx").Any());

        /// <summary>Moves the batches kept in files into the database (each written there, its file then deleted).</summary>
        public void DoMigration()
        {
            string connectionString = ConnectionString;
            ConnectionString = null;
            var batches = ManagedProjects.ToList().SelectMany(p => GetBatchIds(p.Id).Select(id => LoadBatch(p.Id, id))).Where(b => b != null).ToList();
            ConnectionString = connectionString;
            foreach (var batch in batches)
            {
                batch.Write(this);
                File.Delete(Path.Combine(BatchFolder(batch.ProjectRef.Id), batch.Id + ".ipmx"));
            }
        }
    }
}
