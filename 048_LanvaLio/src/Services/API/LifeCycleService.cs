using System.Collections.Generic;
using NLog;
using Newtonsoft.Json;
using System.Threading.Tasks;
using LanvaLio.Connection;
using LanvaLio.Exceptions;
using LanvaLio.Messages;

namespace LanvaLio.Services.API
{
    /// <summary>
    /// LifeCycle Service.
    /// </summary>
    sealed class LifeCycleService : ILifeCycleService, IService
    {
        /// <summary>
        /// Construct an instance of this object using the given connection.
        /// </summary>
        /// <param name="pConnection">The connection.</param>
        public LifeCycleService(IConnection pConnection)
        {
            // Every request in this service goes through this connection, so it must be non-null.
            // The constructor does not check it; a null connection only fails at the first call.
            Connection = pConnection;
        }

        /// <summary>
        /// The connection to the server.
        /// </summary>
        public IConnection Connection { get; }

        /// <summary>
        /// Creates a new LifeCycle.
        /// </summary>
        /// <param name="pLifeCycle">The definition for the new LifeCycle. Specifies a
        /// Finite State Machine object describing the LifeCycle.</param>
        public void Create(MFSM pLifeCycle)
        {
            // The FSM definition travels as the POST body with no path parameters. The response is
            // read as object and discarded, so success is only signalled by the call returning.
            Connection.SendPost<object>("/database/code({database})/lifecycle",
                new string[0], new IMessage[0],
                pLifeCycle);
        }

        /// <summary>
        /// Creates a new LifeCycle.
        /// </summary>
        /// <param name="pLifeCycle">The definition for the new LifeCycle. Specifies a
        /// Finite State Machine object describing the LifeCycle.</param>
        public Task CreateAsync(MFSM pLifeCycle)
        {
            // This has the same route and body as Create. The returned task is handed straight
            // back and is not awaited here, so failures surface when the caller awaits it.
            return Connection.SendPostAsync<object>("/database/code({database})/lifecycle",
                new string[0], new IMessage[0],
                pLifeCycle);
        }

        /// <summary>
        /// Counts the number of LifeCycles which match the given criteria.
        /// </summary>
        /// <param name="pCriteria">The criteria against which to count the objects.</param>
        /// <returns>An integer object containing the count.</returns>
        public MInteger Count(MLifeCycleSearchCriteria pCriteria)
        {
            // The path names and values arrays are empty because only the {database} placeholder
            // appears, and it is not bound here. The two query arrays are matched by position, so
            // "format" pairs with the count code and "criteria" with the filter.
            return Connection.SendGet<MInteger>("/database/code({database})/lifecycle",
                new string[0], new IMessage[0],
                new string[] { "format", "criteria" },
                new IMessage[] { new MCode("count"), pCriteria });
        }

        /// <summary>
        /// Counts the number of LifeCycles which match the given criteria.
        /// </summary>
        /// <param name="pCriteria">The criteria against which to count the objects.</param>
        /// <returns>An integer object containing the count.</returns>
        public Task<MInteger> CountAsync(MLifeCycleSearchCriteria pCriteria)
        {
            // This shares the route with SearchAsync; only the "format" value differs. Reordering
            // either query array would pair each name with the wrong value.
            return Connection.SendGetAsync<MInteger>("/database/code({database})/lifecycle",
                new string[0], new IMessage[0],
                new string[] { "format", "criteria" },
                new IMessage[] { new MCode("count"), pCriteria });
        }

        /// <summary>
        /// Search for LifeCycles which match the given criteria.
        /// </summary>
        /// <param name="pCriteria">The criteria against which to match the LifeCycles.</param>
        /// <returns>The matching LifeCycle objects.</returns>
        public IList<MLifeCycleInfo> Search(MLifeCycleSearchCriteria pCriteria)
        {
            // This is the same URL as Count but with format "info", so the server returns entries
            // instead of a number. Swapping the format code changes the result shape the
            // deserializer expects.
            return Connection.SendGet<IList<MLifeCycleInfo>>("/database/code({database})/lifecycle",
                new string[0], new IMessage[0],
                new string[] { "format", "criteria" },
                new IMessage[] { new MCode("info"), pCriteria });
        }

        /// <summary>
        /// Search for LifeCycles which match the given criteria.
        /// </summary>
        /// <param name="pCriteria">The criteria against which to match the LifeCycles.</param>
        /// <returns>The matching LifeCycle objects.</returns>
        public Task<IList<MLifeCycleInfo>> SearchAsync(MLifeCycleSearchCriteria pCriteria)
        {
            // The names and values arrays must stay the same length and order. The names are
            // "format" then "criteria", matching the info code then the criteria.
            return Connection.SendGetAsync<IList<MLifeCycleInfo>>("/database/code({database})/lifecycle",
                new string[0], new IMessage[0],
                new string[] { "format", "criteria" },
                new IMessage[] { new MCode("info"), pCriteria });
        }

        /// <summary>
        /// Loads the given LifeCycle.
        /// </summary>
        /// <param name="pLifecycle">The LifeCycle code.</param>
        /// <returns>The LifeCycle data.</returns>
        public MLifeCycleInfo Load(MCode pLifecycle)
        {
            // The "lifecycle" name fills the {lifecycle} placeholder in the path with the given
            // code. The name must match the placeholder text exactly.
            return Connection.SendGet<MLifeCycleInfo>("/database/code({database})/lifecycle/code({lifecycle})",
                new string[] { "lifecycle" }, new IMessage[] { pLifecycle },
                new string[0], new IMessage[0]);
        }

        /// <summary>
        /// Loads the given LifeCycle.
        /// </summary>
        /// <param name="pLifecycle">The LifeCycle code.</param>
        /// <returns>The LifeCycle data.</returns>
        public Task<MLifeCycleInfo> LoadAsync(MCode pLifecycle)
        {
            // The path binding is a single name/value pair and there are no query arguments, so
            // both query arrays are empty.
            return Connection.SendGetAsync<MLifeCycleInfo>("/database/code({database})/lifecycle/code({lifecycle})",
                new string[] { "lifecycle" }, new IMessage[] { pLifecycle },
                new string[0], new IMessage[0]);
        }

        /// <summary>
        /// Updates the description of the given LifeCycle.
        /// </summary>
        /// <param name="pLifecycle">The lifecycle code.</param>
        /// <param name="pData">The type-specific object containing the new description.</param>
        public void Update(MCode pLifecycle, MFSM pData)
        {
            // The update is a POST to the item's own path with the new FSM as the body. It uses
            // the same body type as Create, so the whole definition is sent rather than a partial
            // change.
            Connection.SendPost<object>("/database/code({database})/lifecycle/code({lifecycle})",
                new string[] { "lifecycle" }, new IMessage[] { pLifecycle },
                pData);
        }

        /// <summary>
        /// Updates the description of the given LifeCycle.
        /// </summary>
        /// <param name="pLifecycle">The lifecycle code.</param>
        /// <param name="pData">The type-specific object containing the new description.</param>
        public Task UpdateAsync(MCode pLifecycle, MFSM pData)
        {
            // This mirrors Update. The {lifecycle} placeholder is filled from the code, and the
            // FSM is the body.
            return Connection.SendPostAsync<object>("/database/code({database})/lifecycle/code({lifecycle})",
                new string[] { "lifecycle" }, new IMessage[] { pLifecycle },
                pData);
        }

        /// <summary>
        /// Desactivate the given LifeCycle if not used.
        /// </summary>
        /// <param name="pLifecycle">The LifeCycle code.</param>
        public void Desactivate(MCode pLifecycle)
        {
            // The action is named in the path segment and sends a null body. The "if not used"
            // condition from the summary is decided by the server, not checked here.
            Connection.SendPost<object>("/database/code({database})/lifecycle/code({lifecycle})/desactivate",
                new string[] { "lifecycle" }, new IMessage[] { pLifecycle },
                null);
        }

        /// <summary>
        /// Desactivate the given LifeCycle if not used.
        /// </summary>
        /// <param name="pLifecycle">The LifeCycle code.</param>
        public Task DesactivateAsync(MCode pLifecycle)
        {
            // This is the same request as Desactivate, returned as an unawaited task.
            return Connection.SendPostAsync<object>("/database/code({database})/lifecycle/code({lifecycle})/desactivate",
                new string[] { "lifecycle" }, new IMessage[] { pLifecycle },
                null);
        }

        /// <summary>
        /// Reactivate the given LifeCycle.
        /// </summary>
        /// <param name="pLifecycle">The LifeCycle code.</param>
        public void Reactivate(MCode pLifecycle)
        {
            // Reactivate reverses Desactivate on the same item path with its own action segment.
            // It also sends a null body.
            Connection.SendPost<object>("/database/code({database})/lifecycle/code({lifecycle})/reactivate",
                new string[] { "lifecycle" }, new IMessage[] { pLifecycle },
                null);
        }

        /// <summary>
        /// Reactivate the given LifeCycle.
        /// </summary>
        /// <param name="pLifecycle">The LifeCycle code.</param>
        public Task ReactivateAsync(MCode pLifecycle)
        {
            // This is the same request as Reactivate, returned as an unawaited task.
            return Connection.SendPostAsync<object>("/database/code({database})/lifecycle/code({lifecycle})/reactivate",
                new string[] { "lifecycle" }, new IMessage[] { pLifecycle },
                null);
        }

        /// <summary>
        /// Deletes the given LifeCycle. The LifeCycle must have been previously desactivated. All associated data is deleted.
        /// </summary>
        /// <param name="pLifecycle">The LifeCycle code.</param>
        public void Delete(MCode pLifecycle)
        {
            // A DELETE carries no body, so only the path binding is passed.
            Connection.SendDelete<object>("/database/code({database})/lifecycle/code({lifecycle})",
                new string[] { "lifecycle" }, new IMessage[] { pLifecycle });
        }

        /// <summary>
        /// Deletes the given LifeCycle. The LifeCycle must have been previously desactivated. All associated data is deleted.
        /// </summary>
        /// <param name="pLifecycle">The LifeCycle code.</param>
        public Task DeleteAsync(MCode pLifecycle)
        {
            // This is the same request as Delete. Whether the lifecycle was deactivated first is
            // enforced by the server, not here.
            return Connection.SendDeleteAsync<object>("/database/code({database})/lifecycle/code({lifecycle})",
                new string[] { "lifecycle" }, new IMessage[] { pLifecycle });
        }
    }
}
