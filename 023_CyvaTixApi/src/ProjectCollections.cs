namespace CyvaTixApi
{
    using System;
    using System.Linq;
    using System.Runtime.Serialization;
    using IPSxCore;

    /// <summary>The batches of a managed project.</summary>
    [CollectionDataContract(IsReference = true)]
    public sealed class BatchCollection : HierarchicalDataCollection<ManagedBatch>
    {
        private readonly object sync = new object();

        public BatchCollection()
        {
        }

        public BatchCollection(ManagedProject project)
        {
            Parent = project;
        }

        /// <summary>Adds the batch, or replaces the batch with the same id.</summary>
        public void AddBatch(ManagedBatch batch)
        {
            lock (sync)
            {
                var old = this.FirstOrDefault(b => b.Id == batch.Id && b != batch);
                if (old != null)
                    Remove(old);
                if (!Contains(batch))
                    Add(batch);
                batch.Parent = this;
            }
        }

        /// <summary>A copy of the list, taken under the collection's lock.</summary>
        public ManagedBatch[] LockedToArray()
        {
            lock (sync)
                return this.ToArray();
        }

        /// <summary>
        /// Merges another list: batches it lacks are removed (and handed to onDelete), batches it
        /// adds are added, the others take its values.
        /// </summary>
        public void Update(BatchCollection other, Action<ManagedBatch> onDelete)
        {
            lock (sync)
            {
                foreach (var batch in this.Where(b => other.All(o => o.Id != b.Id)).ToArray())
                {
                    Remove(batch);
                    onDelete?.Invoke(batch);
                }
                foreach (var batch in other.ToArray())
                {
                    var own = this.FirstOrDefault(b => b.Id == batch.Id);
                    if (own == null)
                    {
                        Add(batch);
                        batch.Parent = this;
                    }
                    else
                        own.Update(batch);
                }
            }
        }
    }

    /// <summary>The managed projects of a repository.</summary>
    [CollectionDataContract(IsReference = true)]
    public sealed class ManagedProjectCollection : HierarchicalDataCollection<ManagedProject>
    {
        public void Update(ManagedProjectCollection other, ManagedProject.OnDelete onDelete) => ProjectLists.Update(this, other, onDelete);
    }

    /// <summary>The shared projects of a repository.</summary>
    [CollectionDataContract(IsReference = true)]
    public sealed class SharedProjectCollection : HierarchicalDataCollection<ManagedProject>
    {
        public void Update(SharedProjectCollection other, ManagedProject.OnDelete onDelete) => ProjectLists.Update(this, other, onDelete);
    }

    internal static class ProjectLists
    {
        /// <summary>
        /// Merges another list of projects: projects it lacks are removed (and handed to onDelete), projects it adds
        /// are added, the others take its values (ManagedProject.Update).
        /// </summary>
        public static void Update(HierarchicalDataCollection<ManagedProject> list, HierarchicalDataCollection<ManagedProject> other, ManagedProject.OnDelete onDelete)
        {
            foreach (var project in list.Where(p => other.All(o => o.Id != p.Id)).ToArray())
            {
                list.Remove(project);
                onDelete?.Invoke(project);
            }
            foreach (var project in other.ToArray())
            {
                var own = list.FirstOrDefault(p => p.Id == project.Id);
                if (own == null)
                {
                    list.Add(project);
                    project.Parent = list;
                }
                else
                    own.Update(project, onDelete);
            }
        }
    }

    /// <summary>Project definitions open side by side.</summary>
    public sealed class ProjectCollection : HierarchicalDataCollection<Project>
    {
        /// <summary>The projects open in this process.</summary>
        public static ProjectCollection Instance { get; } = new ProjectCollection();

        /// <summary>The open project of that name; null when none is.</summary>
        public Project Find(string name) => this.FirstOrDefault(p => p.DisplayName == name);

        public bool Contains(string name) => Find(name) != null;

        /// <summary>A name for a new project that no open project has ("Project", "Project1"...).</summary>
        public string GetUniqueName() => Project.UniqueName(WPFLocalizeExtension.Engine.Babl.GetString("Project"), this);

        /// <summary>
        /// Opens the project file into the collection. A project already open from that file is
        /// given back, or closed and read again with closeIfLoaded. Null when it can't be read.
        /// </summary>
        public Project Load(string path, bool isReadingReferences = true, bool closeIfLoaded = false)
        {
            var loaded = this.FirstOrDefault(p => string.Equals(p.FilePath, path, StringComparison.OrdinalIgnoreCase));
            if (loaded != null && !closeIfLoaded)
                return loaded;
            if (loaded != null)
                loaded.Parent = null;

            var project = new Project(this, false) { FilePath = path };
            try
            {
                project.Load(isReadingReferences);
                return project;
            }
            catch (Exception e)
            {
                Log.TraceWarning("Load " + path + ": " + e.Message);
                project.Parent = null;
                return null;
            }
        }
    }
}
