namespace CyvaTixApi
{
    using System.Collections.Generic;
    using System.Threading;

    /// <summary>The main window's background refresh: a fetch it cancels, the permissions it sets aside.</summary>
    public partial class ProjectManager
    {
        private CancellationTokenSource cancel = new CancellationTokenSource();

        /// <summary>Permissions set in place of the current user's (null: the user's own).</summary>
        private IEnumerable<string> currentPermissions;

        /// <summary>Ends the fetch in progress (reading batches) with an OperationCanceledException.</summary>
        public void Cancel() => cancel.Cancel();

        /// <summary>Lets the next fetch run after a Cancel.</summary>
        public void InitCancel()
        {
            if (cancel.IsCancellationRequested)
                cancel = new CancellationTokenSource();
        }
    }
}
