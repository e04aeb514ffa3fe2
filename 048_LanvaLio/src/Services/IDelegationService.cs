using LanvaLio.Messages;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace LanvaLio.Services
{
	/// <summary>
	/// Delegation service
	/// </summary>
	public interface IDelegationService : IService
	{
		#region "Synchronous methods"
		#region "Creation"
		/// <summary>
		/// Creates a delegation
		/// </summary>
		/// <param name="pData">The delegation data to be created</param>
		/// <returns>Identifier of the created delegation</returns>
		MCode Create(MDelegationData pData);
		#endregion
		#region "Loading"
		/// <summary>
		/// Returns a list of delegation matching a search criteria
		/// </summary>
		/// <param name="pCriteria">Search criteria to be used</param>
		/// <returns>The list of delegation informations</returns>
		IList<MDelegationInfo> Search(MDelegationSearchCriteria pCriteria);
		/// <summary>
		/// Returns a count of of delegation matching a search criteria
		/// </summary>
		/// <param name="pCriteria">Search criteria to be used</param>
		/// <returns>The number of delegation informations</returns>
		MInteger Count(MDelegationSearchCriteria pCriteria);
		/// <summary>
		/// Retrieves detail information of a delegation
		/// </summary>
		/// <param name="pDelegation">Identifier of the delegation</param>
		/// <returns>Delegation informations</returns>
		MDelegationInfo Load(MCode pDelegation);
		/// <summary>
		/// Retrieves available operators for a user
		/// </summary>
		/// <param name="pSubstitute">User for which operators are retrieved</param>
		/// <returns>List of available operators identifiers</returns>
		IList<MCode> GetAvailableOperatorsForUser(MCode pSubstitute);
		/// <summary>
		/// Retrieves available substitutes for a user
		/// </summary>
		/// <param name="pOperator">User for which substitutes are retrieved</param>
		/// <returns>List of available substitutes identifiers</returns>
		IList<MCode> GetAvailableSubsitutesForUser(MCode pOperator);
		#endregion
		#region "Manipulation"
		/// <summary>
		/// Updates a delegation
		/// </summary>
		/// <param name="pInstance">Identifier of the delegation to be updated</param>
		/// <param name="pData">Delegation data to be updated</param>
		void Update(MCode pInstance, MDelegationData pData);
		/// <summary>
		/// Deletes a delegation
		/// </summary>
		/// <param name="pInstance">Identifier of the delegation</param>
		void Delete(MCode pInstance);
		#endregion
		#endregion
		#region "Asynchronous methods"
		#region "Creation"
		/// <summary>
		/// Creates a delegation
		/// </summary>
		/// <param name="pData">The delegation data to be created</param>
		/// <returns>Identifier of the created delegation</returns>
		Task<MCode> CreateAsync(MDelegationData pData);
		#endregion
		#region "Loading"
		/// <summary>
		/// Returns a list of delegation matching a search criteria
		/// </summary>
		/// <param name="pCriteria">Search criteria to be used</param>
		/// <returns>The list of delegation informations</returns>
		Task<IList<MDelegationInfo>> SearchAsync(MDelegationSearchCriteria pCriteria);
		/// <summary>
		/// Returns a count of of delegation matching a search criteria
		/// </summary>
		/// <param name="pCriteria">Search criteria to be used</param>
		/// <returns>The number of delegation informations</returns>
		Task<MInteger> CountAsync(MDelegationSearchCriteria pCriteria);
		/// <summary>
		/// Retrieves detail information of a delegation
		/// </summary>
		/// <param name="pDelegation">Identifier of the delegation</param>
		/// <returns>Delegation informations</returns>
		Task<MDelegationInfo> LoadAsync(MCode pDelegation);
		/// <summary>
		/// Retrieves available operators for a user
		/// </summary>
		/// <param name="pSubstitute">User for which operators are retrieved</param>
		/// <returns>List of available operators identifiers</returns>
		Task<IList<MCode>> GetAvailableOperatorsForUserAsync(MCode pSubstitute);
		/// <summary>
		/// Retrieves available substitutes for a user
		/// </summary>
		/// <param name="pOperator">User for which substitutes are retrieved</param>
		/// <returns>List of available substitutes identifiers</returns>
		Task<IList<MCode>> GetAvailableSubsitutesForUserAsync(MCode pOperator);
		#endregion
		#region "Manipulation"
		/// <summary>
		/// Updates a delegation
		/// </summary>
		/// <param name="pInstance">Identifier of the delegation to be updated</param>
		/// <param name="pData">Delegation data to be updated</param>
		Task UpdateAsync(MCode pInstance, MDelegationData pData);
		/// <summary>
		/// Deletes a delegation
		/// </summary>
		/// <param name="pInstance">Identifier of the delegation</param>
		Task DeleteAsync(MCode pInstance);
		#endregion
		#endregion
	}
}
