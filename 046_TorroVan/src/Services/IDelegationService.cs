using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using TorroVan.Types;
using TorroVan.Messages;

namespace TorroVan.Services
{
    /// <summary>
    /// Contract for delegations between an operator and a substitute. GetAvailableOperatorsForUser
    /// takes the substitute and GetAvailableSubstitutesForUser takes the operator, each returning
    /// the other side. Create and Update share MDelegationData. There is no activate or deactivate
    /// pair here.
    /// </summary>
    public interface IDelegationService : IService
    {
        /// <summary>
        /// Create a delegation..
        /// This methods is available in the following state(s) : Experimental, Productive, Standby, Pre_Delete, DB_Deletion.
        ///
        /// This service requires right " Create DC Object Type"
        /// 
        /// This service is compatible with v6.5.x.
        /// </summary>
        /// <returns>ID of the created Delegation</returns>
        MCode Create(MDelegationData data_);
        /// <summary>
        /// List the Delegation matching the supplied filter.
        /// This service requires right "Search" plus "Search all objects" right if "ignoreRestrictedResults_" is false.
        /// 
        /// This service is compatible with v6.5.x.
        /// </summary>
        /// <returns>A list of Delegation.</returns>
        IList<MDelegationInfo> Search(MDelegationSearchCriteria criteria_);
        /// <summary>
        /// Count Delegation matching the supplied filter.
        /// This service requires right "Search" plus "Search all objects" right if "ignoreRestrictedResults_" is false.
        /// 
        /// This service is compatible with v6.5.x.
        /// </summary>
        /// <returns>The number of Delegation.</returns>
        MInteger Count(MDelegationSearchCriteria criteria_);
        /// <summary>
        /// Load the Delegation given its Id.
        /// This service requires right "Read".
        /// 
        /// This service is compatible with v6.5.x.
        /// </summary>
        MDelegationInfo Load(MCode delegation_);
        /// <summary>
        /// Search all available operators.
        /// This service requires right "Read".
        /// 
        /// This service is compatible with v6.5.x.
        /// </summary>
        /// <returns>A list of operator ID's.</returns>
        IList<MCode> GetAvailableOperatorsForUser(MCode substitute_);
        /// <summary>
        /// Search all available substitutes.
        /// This service requires right "Read".
        /// 
        /// This service is compatible with v6.5.x.
        /// </summary>
        /// <returns>A list of substitute ID's.</returns>
        IList<MCode> GetAvailableSubstitutesForUser(MCode operator_);
        /// <summary>
        /// Updates the Delegation.
        /// This service requires right "Update DC Object Type".
        /// 
        /// This service is compatible with v6.5.x.
        /// </summary>
        void Update(MCode tmpthisinstance, MDelegationData data_);
        /// <summary>
        /// Delete a Delegation.
        /// Can only be applied on validated data type.
        /// This service requires right "Delete DC Object Type"
        /// 
        /// This service is compatible with v6.5.x.
        /// </summary>
        void Delete(MCode tmpthisinstance);
    }
}
