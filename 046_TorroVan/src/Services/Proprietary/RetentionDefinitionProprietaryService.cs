using TorroVan.LowLevel;
using TorroVan.Messages;
using System.Collections.Generic;

namespace TorroVan.Services.Proprietary
{
    /// <summary>
    /// IRetentionDefinition implementation
    /// </summary>
    internal sealed class RetentionDefinitionProprietaryService : IRetentionDefinitionService
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="pConnection">HTTP connection</param>
        public RetentionDefinitionProprietaryService(ConnectionWeb pConnection)
        {
            // Retention definition calls are scoped to this connection's database.
            Connection = pConnection;
        }

        /// <summary>
        /// HTTP connection
        /// </summary>
        public ConnectionWeb Connection { get; }

        /// <summary>
        /// Saves a retention definition
        /// </summary>
        /// <param name="pDefinition">Retention definition information</param>
        /// <returns>Returns created retention definition's unique identifier</returns>
        public MCode Create(MRetentionDefinitionCreateData pDefinition)
        {
            // The new definition's identifier is returned directly from the POST.
            return Connection.SendPost<MCode>("/database/code({database})/retentiondefinition", new string[0], new IMessage[0], pDefinition);
        }

        /// <summary>
        /// Loads a retention definition
        /// </summary>
        /// <param name="pSearchCriteria">Retention definitions search criteria</param>
        /// <returns>Returns every retention definition that matches the given set of search conditions</returns>
        public IList<MRetentionDefinitionInfo> Search(MRetentionDefinitionSearchCriteria pSearchCriteria)
        {
            // This service names its criteria key "searchCriteria", not "criteria" as the others
            // do. Count must use the same key.
            return Connection.SendGet<IList<MRetentionDefinitionInfo>>("/database/code({database})/retentiondefinition", new string[0], new IMessage[0], new string[2] { "format", "searchCriteria" }, new IMessage[2] { new MCode("info"), pSearchCriteria });
        }

        /// <summary>
        /// Counts number of retention definitions that match the given set of search conditions
        /// </summary>
        /// <param name="pSearchCriteria">Retention definitions search criteria</param>
        /// <returns>Returns number of retention definitions that match the given search conditions</returns>
        public MInteger Count(MRetentionDefinitionSearchCriteria pSearchCriteria)
        {
            // The same route and "searchCriteria" key as Search are used here. "count" returns a
            // number.
            return Connection.SendGet<MInteger>("/database/code({database})/retentiondefinition", new string[0], new IMessage[0], new string[2] { "format", "searchCriteria" }, new IMessage[2] { new MCode("count"), pSearchCriteria });
        }

        /// <summary>
        /// Loads a retention definition
        /// </summary>
        /// <param name="pRetentiondefinition">Retention definition identifier</param>
        /// <returns>Returns the requested retention definition information</returns>
        public MRetentionDefinitionInfo Load(MCode pRetentiondefinition)
        {
            // The identifier is bound to "{retentiondefinition}" in the path, with no query.
            return Connection.SendGet<MRetentionDefinitionInfo>("/database/code({database})/retentiondefinition/code({retentiondefinition})", new string[1] { "retentiondefinition" }, new IMessage[1] { pRetentiondefinition }, new string[0], new IMessage[0]);
        }

        /// <summary>
        /// Updates an existing retention definition
        /// </summary>
        /// <param name="pRetentiondefinition">Retention definition identifier</param>
        /// <param name="pDefinition">Retention definition to update</param>
        public void Update(MCode pRetentiondefinition, MRetentionDefinitionUpdateData pDefinition)
        {
            // The update data type differs from the create type. Both are sent as POST.
            Connection.SendPost<object>("/database/code({database})/retentiondefinition/code({retentiondefinition})", new string[1] { "retentiondefinition" }, new IMessage[1] { pRetentiondefinition }, pDefinition);
        }

        /// <summary>
        /// Deactivates an existing retention definition
        /// </summary>
        /// <param name="pRetentiondefinition">Retention definition identifier</param>
        public void Desactivate(MCode pRetentiondefinition)
        {
            // The "desactivate" suffix must match the server route as spelled. The body is null.
            Connection.SendPost<object>("/database/code({database})/retentiondefinition/code({retentiondefinition})/desactivate", new string[1] { "retentiondefinition" }, new IMessage[1] { pRetentiondefinition }, null);
        }

        /// <summary>
        /// Reactivates an existing retention definition
        /// </summary>
        /// <param name="pRetentiondefinition">Retention definition identifier</param>
        public void Reactivate(MCode pRetentiondefinition)
        {
            // This reverses Desactivate on the same item path.
            Connection.SendPost<object>("/database/code({database})/retentiondefinition/code({retentiondefinition})/reactivate", new string[1] { "retentiondefinition" }, new IMessage[1] { pRetentiondefinition }, null);
        }

        /// <summary>
        /// Deletes a retention definition
        /// </summary>
        /// <param name="pRetentiondefinition">Retention definition identifier</param>
        public void Delete(MCode pRetentiondefinition)
        {
            // This uses DELETE on the item path shared with Load and Update.
            Connection.SendDelete<object>("/database/code({database})/retentiondefinition/code({retentiondefinition})", new string[1] { "retentiondefinition" }, new IMessage[1] { pRetentiondefinition });
        }
    }
}
