using System;
using LanvaLio;
using LanvaLio.Connection;
using LanvaLio.Messages;
using System.Threading.Tasks;

namespace LanvaLio.Services.API
{
    /// <summary>
    /// Service wrapper for task nt_verifytask.
    /// </summary>
    internal sealed class WFNTVerifyService : IWFNTVerifyService
    {
        /// <summary>The connection.</summary>
        public LanvaLio.Connection.IConnection Connection { get; }

        /// <summary>
        /// Konstruktor der Klasse.
        /// Erzeugt eine Instanz des Services für Tasks vom Typ nt_verifytask.
        /// </summary>
        /// <param name="pConnection">Verbindungsobjekt.</param>
        public WFNTVerifyService(LanvaLio.Connection.IConnection pConnection)
        {
            // The connection is stored as given and used by every call. Each request's path starts
            // at the database segment, and its {database} placeholder is never listed in the names
            // below, so the connection fills it.
            this.Connection = pConnection;
        }

        /// <summary>
        /// Try to switch this task into state <b>completed</b>.
        /// </summary>
        /// <param name="pTaskId">Id of task to be tried to switch into state <b>completed</b>.</param>
        /// <returns>Merker ob Omnis die Transaktion ausführen wird bzw ausgeführt hat.</returns>
        public MBool TryToCompleteTask(MCode pTaskId)
        {
            // The names array and the values array are matched by position, so "taskId" fills
            // {taskId} with pTaskId. Both arrays must stay the same length and in the same order.
            // The two empty arrays mean no query parameters are sent.
            return this.Connection.SendGet<MBool>("/database/code({database})/wfntverify/trycompletetask({taskId})", new string[] { "taskId" }, new IMessage[] { pTaskId }, new string[0], new IMessage[0]);
        }

        /// <summary>
        /// Try to switch this task into state <b>completed</b>.
        /// </summary>
        /// <param name="pTaskId">Id of task to be tried to switch into state <b>completed</b>.</param>
        /// <returns>Merker ob Omnis die Transaktion ausführen wird bzw ausgeführt hat.</returns>
        public async Task<MBool> TryToCompleteTaskAsync(MCode pTaskId)
        {
            // This is the same request as TryToCompleteTask. Keep the path and arguments of the
            // two overloads identical so both behave alike.
            return await this.Connection.SendGetAsync<MBool>("/database/code({database})/wfntverify/trycompletetask({taskId})", new string[] { "taskId" }, new IMessage[] { pTaskId }, new string[0], new IMessage[0]);
        }

        /// <summary>
        /// Creates a workflow task of type nt_verify.
        /// </summary>
        /// <param name="pTask">Information about the task to be created.</param>
        /// <returns>Merker ob Omnis die Transaktion ausführen wird bzw ausgeführt hat.</returns>
        public MBool CreateVerifyTask(MCode pTask)
        {
            // The task data goes in the POST body. The path has no placeholder besides the
            // database, so the name and value arrays are empty.
            return this.Connection.SendPost<MBool>("/database/code({database})/wfntverify", new string[0], new IMessage[0], pTask);
        }

        /// <summary>
        /// Creates a workflow task of type nt_verify.
        /// </summary>
        /// <param name="pTask">Information about the task to be created.</param>
        /// <returns>Merker ob Omnis die Transaktion ausführen wird bzw ausgeführt hat.</returns>
        public async Task<MBool> CreateVerifyTaskAsync(MCode pTask)
        {
            // This is the same request as CreateVerifyTask. Keep the path and body identical.
            return await this.Connection.SendPostAsync<MBool>("/database/code({database})/wfntverify", new string[0], new IMessage[0], pTask);
        }
    }
}
