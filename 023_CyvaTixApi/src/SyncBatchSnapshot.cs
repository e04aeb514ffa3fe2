/*
 * Pairs the service copy and the server copy of one batch snapshot and reports the combination as
 * a set of boolean state flags. The constructor looks at which inputs are non-null to decide
 * whether the batch exists only on the server, only in the service, or on both sides. It keeps the
 * content state of each side that is present and picks one snapshot to answer Id, Activity,
 * Status, Locked and Count. Every flag checks that source first, so the state field left unset for
 * an absent side never affects a result.
 */
namespace CyvaTixApi
{
    using IPSxCore;
    using System;

    public class SyncBatchSnapshot
    {
        /// <summary>
        /// Records which sides were supplied; every flag tests this before it reads a content
        /// state.
        /// </summary>
        private readonly SnapshotSource _source;
        private readonly ContentState _serviceState;
        private readonly ContentState _serverState;

        /// <summary>
        /// Holds the service snapshot when one was given, otherwise the server snapshot.
        /// </summary>
        private readonly BatchSnapshot _snapshot;

        public SyncBatchSnapshot(
            ManagedProject project,
            BatchSnapshot serviceSnapshot,
            BatchSnapshot serverSnapshot)
        {
            // When only one side is present, the other side's state field keeps its default value.
            if (serviceSnapshot == null && serverSnapshot != null)
            {
                _source = SnapshotSource.Server;
                _serverState = serverSnapshot.ContentState;
                _snapshot = serverSnapshot;
            }
            else if (serviceSnapshot != null && serverSnapshot == null)
            {
                _source = SnapshotSource.Service;
                _serviceState = serviceSnapshot.ContentState;
                _snapshot = serviceSnapshot;
            }
            else if (serviceSnapshot != null)
            {
                // When both sides are present the service snapshot is chosen, so Status, Locked,
                // Count and the activity key come from the service side.
                _source = SnapshotSource.Common;
                _serviceState = serviceSnapshot.ContentState;
                _serverState = serverSnapshot.ContentState;
                _snapshot = serviceSnapshot;
            }
            else
            {
                // Reached only when both snapshots are null.
                throw new ArgumentNullException();
            }
            // Resolved once here from the chosen snapshot's activity key.
            this.Activity = project.Activities[_snapshot.Activity];
        }

        public Guid Id
        {
            get { return _snapshot.Id; }
        }

        public Activity Activity { get; }

        public ActivityStatus Status
        {
            get { return _snapshot.Status; }
        }

        public bool Locked
        {
            get { return _snapshot.Locked; }
        }

        public int Count
        {
            get { return _snapshot.Count; }
        }

        public bool ServerComplete
        {
            get
            {
                // True only for a server-only batch; a batch present on both sides never reports
                // this, even when its server state is Complete.
                return this._source == SnapshotSource.Server && this._serverState == ContentState.Complete;
            }
        }

        public bool ServiceComplete
        {
            get
            {
                return this._source == SnapshotSource.Service && this._serviceState == ContentState.Complete;
            }
        }

        public bool ServiceNotComplete
        {
            get
            {
                // For service-only batches, any service state except Complete counts, including
                // Empty, Failed or Deleted.
                return this._source == SnapshotSource.Service && this._serviceState != ContentState.Complete;
            }
        }

        public bool ServerDeletedServiceComplete
        {
            get
            {
                return this._source == SnapshotSource.Common &&
                    this._serverState == ContentState.Deleted &&
                    this._serviceState == ContentState.Complete;
            }
        }

        public bool ServerDeletedServiceNotComplete
        {
            get
            {
                // Matches every service state other than Complete, including Requested, Canceled
                // and Failed.
                return this._source == SnapshotSource.Common &&
                    this._serverState == ContentState.Deleted &&
                    this._serviceState != ContentState.Complete;
            }
        }

        public bool ServerCompleteServiceRequested
        {
            get
            {
                return this._source == SnapshotSource.Common &&
                    this._serverState == ContentState.Complete &&
                    this._serviceState == ContentState.Requested;
            }
        }

        public bool ServerCompleteServiceComplete
        {
            get
            {
                return this._source == SnapshotSource.Common &&
                    this._serverState == ContentState.Complete &&
                    this._serviceState == ContentState.Complete;
            }
        }

        public bool ServerCompleteServiceEmpty
        {
            get
            {
                return this._source == SnapshotSource.Common &&
                    this._serverState == ContentState.Complete &&
                    this._serviceState == ContentState.Empty;
            }
        }

        public bool ServerCompleteServiceDeleted
        {
            get
            {
                return this._source == SnapshotSource.Common &&
                    this._serverState == ContentState.Complete &&
                    this._serviceState == ContentState.Deleted;
            }
        }

        public bool ServerEmptyServiceRequested
        {
            get
            {
                return this._source == SnapshotSource.Common &&
                    this._serverState == ContentState.Empty &&
                    this._serviceState == ContentState.Requested;
            }
        }

        public bool ServerEmptyServiceEmpty
        {
            get
            {
                return this._source == SnapshotSource.Common &&
                    this._serverState == ContentState.Empty &&
                    this._serviceState == ContentState.Empty;
            }
        }

        public bool ServerEmptyServiceCompleteDiscarded
        {
            get
            {
                // Narrower form of ServerEmptyServiceComplete: whenever this is true, that flag is
                // true as well. Status here is the service snapshot's status, because the service
                // side is chosen when both sides exist.
                return this._source == SnapshotSource.Common
                    && this._serverState == ContentState.Empty
                    && this._serviceState == ContentState.Complete
                    && this.Status == ActivityStatus.Discarded;
            }
        }

        public bool ServerCompleteServiceCompleteDiscarded
        {
            get
            {
                // Likewise, whenever this is true, ServerCompleteServiceComplete is also true.
                return this._source == SnapshotSource.Common
                    && this._serverState == ContentState.Complete
                    && this._serviceState == ContentState.Complete
                    && this.Status == ActivityStatus.Discarded;
            }
        }

        public bool ServerEmptyServiceComplete
        {
            get
            {
                return this._source == SnapshotSource.Common
                    && this._serverState == ContentState.Empty
                    && this._serviceState == ContentState.Complete;
            }
        }

        public bool ServerAnyServiceCanceled
        {
            get
            {
                // Ignores the server state. When the server state is Deleted,
                // ServerDeletedServiceNotComplete is true at the same time.
                return this._source == SnapshotSource.Common &&
                    this._serviceState == ContentState.Canceled;
            }
        }

        public bool ServerEmptyServiceDeleted
        {
            get
            {
                return this._source == SnapshotSource.Common
                    && this._serverState == ContentState.Empty
                    && this._serviceState == ContentState.Deleted;
            }
        }

        public bool ServerEmptyServiceFailed
        {
            get
            {
                return this._source == SnapshotSource.Common
                    && this._serverState == ContentState.Empty
                    && this._serviceState == ContentState.Failed;
            }
        }

        public bool ServerCompletedServiceFailed
        {
            get
            {
                return this._source == SnapshotSource.Common
                    && this._serverState == ContentState.Complete
                    && this._serviceState == ContentState.Failed;
            }
        }
    }
}
