using System;
using System.Linq;
using System.Threading.Tasks;
using IPSxCore;

namespace CyvaTixApi
{
    /// <summary>The main window's discard of a checked-out batch, through either service.</summary>
    public static class ManagedProjectServiceCheckIn
    {
        /// <summary>Checks the batch in without its local content: its lock released (forced when discarding the changes).</summary>
        public static void CheckInManagedBatch(this IManagedProjectService service, ManagedBatch batch, bool discard) =>
            service.TryUnlockBatch(batch, discard);

        /// <summary>Removes what the user's settings keep for the batch (their entries under its id), given unstarted.</summary>
        public static Task DeleteUserSetting(this IManagedProjectService service, Guid batchId) => new Task(() =>
        {
            foreach (var key in UserSettings.Current.Strings.Keys.Where(k => k.StartsWith(batchId.ToString())).ToList())
                UserSettings.Current.Strings.Remove(key);
            UserSettings.Save();
        });
    }
}
