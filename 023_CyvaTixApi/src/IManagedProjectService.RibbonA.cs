namespace CyvaTixApi
{
    /// <summary>The main window's discard of a checked-out batch, through either service.</summary>
    public static class ManagedProjectServiceCheckIn
    {
        /// <summary>Checks the batch in without its local content: its lock released (forced when discarding the changes).</summary>
        public static void CheckInManagedBatch(this IManagedProjectService service, ManagedBatch batch, bool discard) =>
            service.TryUnlockBatch(batch, discard);
    }
}
