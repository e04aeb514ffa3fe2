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
                var old = this.FirstOrDefault(b => b.Id == batch.Id);
                if (old != null)
                    Remove(old);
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
    }

    /// <summary>The shared projects of a repository.</summary>
    [CollectionDataContract(IsReference = true)]
    public sealed class SharedProjectCollection : HierarchicalDataCollection<ManagedProject>
    {
    }

    /// <summary>Project definitions open side by side.</summary>
    public sealed class ProjectCollection : HierarchicalDataCollection<Project>
    {
    }
}
