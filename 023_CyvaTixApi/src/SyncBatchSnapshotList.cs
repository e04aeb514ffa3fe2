/*
 * Builds a SyncBatchSnapshot for each service entry and for each server entry whose Id has no
 * service counterpart, matching the two arrays by Id. Callers can then look up a matching entry
 * and optionally take it out of the list.
 */
namespace CyvaTixApi
{
    using System.Collections.Generic;
    using System.Linq;

    public class SyncBatchSnapshotList : List<SyncBatchSnapshot>
    {
        public SyncBatchSnapshotList(
            ManagedProject project,
            BatchSnapshot[] serviceBatchInfos,
            BatchSnapshot[] serverBatchInfos)
        {
            // Service entries come first, in array order. Each is paired with the first server
            // entry of the same Id, or with null.
            foreach (BatchSnapshot serviceBatchInfo in serviceBatchInfos)
            {
                BatchSnapshot serverBatchInfo = serverBatchInfos.FirstOrDefault(
                    t => t.Id == serviceBatchInfo.Id);
                this.Add(new SyncBatchSnapshot(project, serviceBatchInfo, serverBatchInfo));
            }

            // Server entries with no service entry of the same Id are then appended as server-only
            // snapshots.
            foreach (BatchSnapshot serverBatchInfo in serverBatchInfos)
            {
                if (!serviceBatchInfos.Any(t => t.Id == serverBatchInfo.Id))
                {
                    this.Add(new SyncBatchSnapshot(project, null, serverBatchInfo));
                }
            }
        }

        public SyncBatchSnapshot GetOne(System.Func<SyncBatchSnapshot, bool> predicate, bool discard)
        {
            // When nothing matches, null is returned and the list is unchanged, since the list
            // holds no null entries.
            SyncBatchSnapshot batchSync = this.FirstOrDefault(predicate);
            if (discard)
            {
                base.Remove(batchSync);
            }
            return batchSync;
        }
    }
}
