using System;
using LanvaLio;
using LanvaLio.Connection;
using LanvaLio.Messages;
using System.Threading.Tasks;

namespace LanvaLio.Services.API
{
    /// <summary>
    /// Service wrapper for task nt_vote.
    /// </summary>
    internal sealed class WFNTVoteService : IWFNTVoteService
    {
        /// <summary>The connection.</summary>
        public LanvaLio.Connection.IConnection Connection { get; }

        /// <summary>
        /// Konstruktor der Klasse.
        /// Erzeugt eine Instanz des Services für Tasks vom Typ nt_vote.
        /// </summary>
        /// <param name="pConnection">Verbindungsobjekt.</param>
        public WFNTVoteService(LanvaLio.Connection.IConnection pConnection)
        {
            // The connection is stored as given. Both vote calls send every request through it.
            this.Connection = pConnection;
        }

        /// <summary>
        /// Records the user vote for an active task.
        /// </summary>
        /// <param name="pActiveTaskId">Id of the active voting task.</param>
        /// <param name="pData">Vote user data.</param>
        public void Vote(MCode pActiveTaskId, MWFNTVoteData pData)
        {
            // The reply is read as Object and dropped, so the caller learns of failure only from
            // whatever the connection raises. "activeTaskId" must match the placeholder spelling
            // in the path.
            this.Connection.SendPost<Object>("/database/code({database})/wfntvote/code({activeTaskId})/vote", new string[] { "activeTaskId" }, new IMessage[] { pActiveTaskId }, pData);
        }

        /// <summary>
        /// Records the user vote for an active task.
        /// </summary>
        /// <param name="pActiveTaskId">Id of the active voting task.</param>
        /// <param name="pData">Vote user data.</param>
        public Task VoteAsync(MCode pActiveTaskId, MWFNTVoteData pData)
        {
            // The task is returned without being awaited, so an exception from the request
            // surfaces where the caller awaits it, not inside this method.
            return this.Connection.SendPostAsync<Object>("/database/code({database})/wfntvote/code({activeTaskId})/vote", new string[] { "activeTaskId" }, new IMessage[] { pActiveTaskId }, pData);
        }
    }
}
