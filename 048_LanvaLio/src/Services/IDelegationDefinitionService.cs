using LanvaLio.Messages;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace LanvaLio.Services
{
	/// <summary>
	/// Service for delegation definition
	/// </summary>
	public interface IDelegationDefinitionService : IService
	{
		#region "Synchronous methods"
		#region "Creation"
		/// <summary>
		/// Creates a delegation definition
		/// </summary>
		/// <param name="pDelegationDefinition">The delegation definition to be created</param>
		/// <returns>Identifier of the created delegation</returns>
		MCode Create(MDelegationDefinitionCreateData pDelegationDefinition);
		#endregion
		#region "Loading"
		/// <summary>
		/// Returns a list of delegation definition matching a search criteria
		/// </summary>
		/// <param name="pCriteria">Search criteria to be used</param>
		/// <returns>The list of delegation definition informations</returns>
		IList<MDelegationDefinitionInfo> Search(MDelegationDefinitionSearchCriteria pCriteria);
		/// <summary>
		/// Returns a count of of delegation definition matching a search criteria
		/// </summary>
		/// <param name="pCriteria">Search criteria to be used</param>
		/// <returns>The number of delegation definition informations</returns>
		MInteger Count(MDelegationDefinitionSearchCriteria pCriteria);
		/// <summary>
		/// Returns the detail of a delegation definition
		/// </summary>
		/// <param name="pDelegationdefinition">identifier of the delegation definition</param>
		/// <returns>Delegation definition informations</returns>
		MDelegationDefinitionInfo Load(MCode pDelegationdefinition);
		/// <summary>
		/// Returns the available operators for a supervisor
		/// </summary>
		/// <param name="pSupervisor">Supervisor for which operators are rechearch</param>
		/// <returns>The list of available operators</returns>
		IList<MCode> GetAvailableOperatorsForSupervisor(MCode pSupervisor);
		/// <summary>
		/// Returns the available substitutes for a supervisor
		/// </summary>
		/// <param name="pData">Supervisor availables substitute needs</param>
		/// <returns>The list of available substitutes</returns>
		IList<MCode> GetAvailableSubstitutesForSupervisor(MDelegationDefinitionSubstituteData pData);
		#endregion
		#region "Manipulation"
		/// <summary>
		/// Updates a delegation definition
		/// </summary>
		/// <param name="pInstance">Identifier of the delegation definition to be updated</param>
		/// <param name="pDefinition">Delegation definition data to be used to update</param>
		void Update(MCode pInstance, MDelegationDefinitionData pDefinition);
		/// <summary>
		/// Desactivates a delegation definition
		/// </summary>
		/// <param name="pInstance">Identifier of the delegation definition to be desactivated</param>
		void Desactivate(MCode pInstance);
		/// <summary>
		/// Reactivates a delegation definition
		/// </summary>
		/// <param name="pInstance">Identifier of the delegation definition to be reactivated</param>
		void Reactivate(MCode pInstance);
		/// <summary>
		/// Deletes a delegation definition
		/// </summary>
		/// <param name="pInstance">Identifier of the delegation definition to be deleted</param>
		void Delete(MCode pInstance);
		#endregion
		#endregion
		#region "Asynchronous methods"
		#region "Creation"
		/// <summary>
		/// Creates a delegation definition
		/// </summary>
		/// <param name="pDelegationDefinition">The delegation definition to be created</param>
		/// <returns>Identifier of the created delegation</returns>
		Task<MCode> CreateAsync(MDelegationDefinitionCreateData pDelegationDefinition);
		#endregion
		#region "Loading"
		/// <summary>
		/// Returns a list of delegation definition matching a search criteria
		/// </summary>
		/// <param name="pCriteria">Search criteria to be used</param>
		/// <returns>The list of delegation definition informations</returns>
		Task<IList<MDelegationDefinitionInfo>> SearchAsync(MDelegationDefinitionSearchCriteria pCriteria);
		/// <summary>
		/// Returns a count of of delegation definition matching a search criteria
		/// </summary>
		/// <param name="pCriteria">Search criteria to be used</param>
		/// <returns>The number of delegation definition informations</returns>
		Task<MInteger> CountAsync(MDelegationDefinitionSearchCriteria pCriteria);
		/// <summary>
		/// Returns the detail of a delegation definition
		/// </summary>
		/// <param name="pDelegationdefinition">identifier of the delegation definition</param>
		/// <returns>Delegation definition informations</returns>
		Task<MDelegationDefinitionInfo> LoadAsync(MCode pDelegationdefinition);
		/// <summary>
		/// Returns the available operators for a supervisor
		/// </summary>
		/// <param name="pSupervisor">Supervisor for which operators are rechearch</param>
		/// <returns>The list of available operators</returns>
		Task<IList<MCode>> GetAvailableOperatorsForSupervisorAsync(MCode pSupervisor);
		/// <summary>
		/// Returns the available substitutes for a supervisor
		/// </summary>
		/// <param name="pData">Supervisor availables substitute needs</param>
		/// <returns>The list of available substitutes</returns>
		Task<IList<MCode>> GetAvailableSubstitutesForSupervisorAsync(MDelegationDefinitionSubstituteData pData);
		#endregion
		#region "Manipulation"
		/// <summary>
		/// Updates a delegation definition
		/// </summary>
		/// <param name="pInstance">Identifier of the delegation definition to be updated</param>
		/// <param name="pDefinition">Delegation definition data to be used to update</param>
		Task UpdateAsync(MCode pInstance, MDelegationDefinitionData pDefinition);
		/// <summary>
		/// Desactivates a delegation definition
		/// </summary>
		/// <param name="pInstance">Identifier of the delegation definition to be desactivated</param>
		Task DesactivateAsync(MCode pInstance);
		/// <summary>
		/// Reactivates a delegation definition
		/// </summary>
		/// <param name="pInstance">Identifier of the delegation definition to be reactivated</param>
		Task ReactivateAsync(MCode pInstance);
		/// <summary>
		/// Deletes a delegation definition
		/// </summary>
		/// <param name="pInstance">Identifier of the delegation definition to be deleted</param>
		Task DeleteAsync(MCode pInstance);
		#endregion
		#endregion
	}
}
