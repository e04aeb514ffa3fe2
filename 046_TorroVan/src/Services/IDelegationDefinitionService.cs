using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using TorroVan.Types;
using TorroVan.Messages;

namespace TorroVan.Services
{
    /// <summary>
    /// Contract for delegation definitions. GetAvailableOperatorsForSupervisor and
    /// GetAvailableSubstitutesForSupervisor return code lists to offer when editing a definition.
    /// Activation follows the same rules as object types: Desactivate only applies to an activated
    /// definition, Reactivate to a desactivated one, and Delete to a validated one.
    /// </summary>
    public interface IDelegationDefinitionService : IService
    {
        /// <summary>
        /// Create a Delegation Definition.
        /// This methods is available in the following state(s) : Experimental, Productive, Standby, Pre_Delete, DB_Deletion.
        ///
        /// This service requires right " Create DC Object Type"
        /// 
        /// This service is compatible with v6.5.x.
        /// </summary>
        /// <returns>ID of the created Delegation Definition</returns>
        MCode Create(MDelegationDefinitionCreateData delegationDefinition_);
        /// <summary>
        /// List the Delegation Definition matching the supplied filter.
        /// This service requires right "Search" plus "Search all objects" right if "ignoreRestrictedResults_" is false.
        ///  
        /// This service is compatible with v6.5.x.
        /// </summary>
        /// <returns>A list of Delegation Definition.</returns>
        IList<MDelegationDefinitionInfo> Search(MDelegationDefinitionSearchCriteria criteria_);
        /// <summary>
        /// Count Delegation Definition matching the supplied filter.
        /// This service requires right "Search" plus "Search all objects" right if "ignoreRestrictedResults_" is false.
        /// 
        /// This service is compatible with v6.5.x.
        /// </summary>
        /// <returns>The number of delegation definition.</returns>
        MInteger Count(MDelegationDefinitionSearchCriteria criteria_);
        /// <summary>
        /// Load the Delegation Definition given its Id.
        /// This service requires right "Read".
        /// 
        /// This service is compatible with v6.5.x.
        /// </summary>
        MDelegationDefinitionInfo Load(MCode delegationdefinition_);
        /// <summary>
        /// Search available operators for the given supervisor.
        /// This service requires right "Read".
        /// 
        /// This service is compatible with v6.5.x.
        /// </summary>
        IList<MCode> GetAvailableOperatorsForSupervisor(MCode supervisor_);
        /// <summary>
        /// Search available substitutes for the given operator.
        /// This service requires right "Read".
        /// 
        /// This service is compatible with v6.5.x.
        /// </summary>
        IList<MCode> GetAvailableSubstitutesForSupervisor(MDelegationDefinitionSubstituteData data_);
        /// <summary>
        /// Updates the Delegation Definition.
        /// This service requires right "Update DC Object Type".
        /// 
        /// This service is compatible with v6.5.x.
        /// </summary>
        void Update(MCode tmpthisinstance, MDelegationDefinitionData definition_);
        /// <summary>
        /// Desactivate the Delegation Definition.
        /// Can only be applied on activated data type.
        /// This service requires right " Deactivate DC Object Type "
        /// 
        /// This service is compatible with v6.5.x.
        /// </summary>
        void Desactivate(MCode tmpthisinstance);
        /// <summary>
        /// Reactivate the Delegation Definition.
        /// Can only be applied on desactivated data type.
        /// This service requires right " Activate DC Object Type "
        /// 
        /// This service is compatible with v6.5.x.
        /// </summary>
        void Reactivate(MCode tmpthisinstance);
        /// <summary>
        /// Delete a Delegation Definition.
        /// Can only be applied on validated data type.
        /// This service requires right "Delete DC Object Type"
        /// 
        /// This service is compatible with v6.5.x.
        /// </summary>
        void Delete(MCode tmpthisinstance);
    }
}
