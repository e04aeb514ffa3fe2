/*
 * Static wrappers that turn delegation-definition operations into single HTTP calls through a
 * caller-supplied Connection, all under /database/code({database})/delegationdefinition. Each
 * method builds one request. Path placeholder names and their values go in two arrays that line up
 * by index, query parameters are passed the same way, and a POST body, if any, comes last.
 * Collection reads reuse one URL and choose the result shape with the "format" query value, so
 * Count and Search differ only in that value and in the return type they expect. No state is kept
 * between calls, and any ordering, such as creating a definition before loading it, is left to the
 * caller.
 */
namespace TorroVan.Services.API
{
    using System.Collections.Generic;
    using TorroVan.LowLevel;
    using TorroVan.Messages;
    using TorroVan.Services;
    using TorroVan.Types;

    public class DelegationDefinition
    {
        /// <summary>
        /// The private constructor blocks instantiation; every member of this class is static.
        /// </summary>
        private DelegationDefinition()
        {
        }         /// <summary>
          /// Crée une délégation et retourne le code
          /// </summary>
        public static MCode Create(MDelegationDefinitionCreateData delegationDefinition_, Connection connection_)
        {
            return connection_.SendPost<MCode>(@"/database/code({database})/delegationdefinition", new string[]{}, new IMessage[]{}, delegationDefinition_);
        }

        /// <summary>
        /// Recherche de délégations
        /// </summary>
        public static IList<MDelegationDefinitionInfo> Search(MDelegationDefinitionSearchCriteria criteria_, Connection connection_)
        {
            // Sends format "info" with the criteria so full info records come back; Count calls
            // the same URL with "count" and reads an MInteger instead.
            return connection_.SendGet<IList<MDelegationDefinitionInfo>>(@"/database/code({database})/delegationdefinition", new string[]{}, new IMessage[]{}, new string[] {"format", "criteria"}, new IMessage[] {new MCode("info"), criteria_});
        }

        /// <summary>
        /// Recherche de délégations
        /// </summary>
        public static MInteger Count(MDelegationDefinitionSearchCriteria criteria_, Connection connection_)
        {
            return connection_.SendGet<MInteger>(@"/database/code({database})/delegationdefinition", new string[]{}, new IMessage[]{}, new string[] {"format", "criteria"}, new IMessage[] {new MCode("count"), criteria_});
        }

        /// <summary>
        /// The MCode passed here fills {delegationdefinition}; Update, Desactivate, Reactivate and
        /// Delete address the same per-definition path with the same kind of code.
        /// </summary>
        public static MDelegationDefinitionInfo Load(MCode delegationdefinition_, Connection connection_)
        {
            return connection_.SendGet<MDelegationDefinitionInfo>(@"/database/code({database})/delegationdefinition/code({delegationdefinition})", new string[] {"delegationdefinition"}, new IMessage[] {delegationdefinition_}, new string[]{}, new IMessage[]{});
        }

        /// <summary>
        /// Retourne la liste des opérateurs auxquels délégue un superviseur
        /// </summary>
        public static IList<MCode> GetAvailableOperatorsForSupervisor(MCode supervisor_, Connection connection_)
        {
            return connection_.SendPost<IList<MCode>>(@"/database/code({database})/delegationdefinition/operator", new string[]{}, new IMessage[]{}, supervisor_);
        }

        public static IList<MCode> GetAvailableSubstitutesForSupervisor(MDelegationDefinitionSubstituteData data_, Connection connection_)
        {
            // The substitute data goes as the POST body, and a list of codes is read back, as in
            // GetAvailableOperatorsForSupervisor.
            return connection_.SendPost<IList<MCode>>(@"/database/code({database})/delegationdefinition/substitute", new string[]{}, new IMessage[]{}, data_);
        }

        public static void Update(MCode delegationdefinition_, MDelegationDefinitionData definition_, Connection connection_)
        {
            // The response is read as object and dropped, so the caller gets nothing back.
            connection_.SendPost<object>(@"/database/code({database})/delegationdefinition/code({delegationdefinition})", new string[] {"delegationdefinition"}, new IMessage[] {delegationdefinition_}, definition_);
        }

        /// <summary>
        /// Programme le passage à l'état inactif d'une délégation
        /// </summary>
        public static void Desactivate(MCode delegationdefinition_, Connection connection_)
        {
            // A null body is posted; the /desactivate suffix on the path alone selects the action,
            // and Reactivate follows the same pattern with /reactivate.
            connection_.SendPost<object>(@"/database/code({database})/delegationdefinition/code({delegationdefinition})/desactivate", new string[] {"delegationdefinition"}, new IMessage[] {delegationdefinition_}, null);
        }

        /// <summary>
        /// Passage d'une délégation à l'état actif.
        /// </summary>
        public static void Reactivate(MCode delegationdefinition_, Connection connection_)
        {
            connection_.SendPost<object>(@"/database/code({database})/delegationdefinition/code({delegationdefinition})/reactivate", new string[] {"delegationdefinition"}, new IMessage[] {delegationdefinition_}, null);
        }

        public static void Delete(MCode delegationdefinition_, Connection connection_)
        {
            // DELETE targets the same resource path that Load reads and Update posts to.
            connection_.SendDelete<object>(@"/database/code({database})/delegationdefinition/code({delegationdefinition})", new string[] {"delegationdefinition"}, new IMessage[] {delegationdefinition_});
        }

    }
}
