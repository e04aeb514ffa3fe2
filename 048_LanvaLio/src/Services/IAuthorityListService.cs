/*
 * Declares the contract for authority lists: creating, counting, searching, loading, updating and
 * removing lists, and editing the entries inside one list. Every operation comes twice, as a
 * blocking call and as a Task-returning twin with the same parameters. The MCode returned by
 * Create has the same type that the instance-based methods take as pInstance.
 */
namespace LanvaLio.Services
{
	using System.Collections.Generic;
	using System.Threading.Tasks;
	using LanvaLio.Messages;

	public interface IAuthorityListService : IService
	{
		MCode Create(MAuthorityListCreateData pAuthorityList);
		Task<MCode> CreateAsync(MAuthorityListCreateData pAuthorityList);

		MInteger Count(MAuthorityListSearchCriteria pCriteria);
		Task<MInteger> CountAsync(MAuthorityListSearchCriteria pCriteria);

		IList<MAuthorityListInfo> Search(MAuthorityListSearchCriteria pCriteria);
		Task<IList<MAuthorityListInfo>> SearchAsync(MAuthorityListSearchCriteria pCriteria);

		MAuthorityListInfo Load(MCode pAuthoritylist);
		Task<MAuthorityListInfo> LoadAsync(MCode pAuthoritylist);

		void Update(MCode pInstance, MAuthorityListData pData);
		Task UpdateAsync(MCode pInstance, MAuthorityListData pData);

		void PartialUpdate(MCode pInstance, MAuthorityListPartialUpdateData pPartialData);
		Task PartialUpdateAsync(MCode pInstance, MAuthorityListPartialUpdateData pPartialData);

		/// <summary>
		/// Entries are addressed by two codes: the list's pInstance and, for UpdateEntry and
		/// DeleteEntry, the entry code that AddEntry returns.
		/// </summary>
		MCode AddEntry(MCode pInstance, MAuthorityListEntryInfo pAlentry);
		Task<MCode> AddEntryAsync(MCode pInstance, MAuthorityListEntryInfo pAlentry);

		void UpdateEntry(MCode pInstance, MCode pAlentry, MAuthorityListEntryInfo pData);
		Task UpdateEntryAsync(MCode pInstance, MCode pAlentry, MAuthorityListEntryInfo pData);

		void DeleteEntry(MCode pInstance, MCode pAlentry);
		Task DeleteEntryAsync(MCode pInstance, MCode pAlentry);

		void Desactivate(MCode pInstance);
		Task DesactivateAsync(MCode pInstance);

		void Reactivate(MCode pInstance);
		Task ReactivateAsync(MCode pInstance);

		void Delete(MCode pInstance);
		Task DeleteAsync(MCode pInstance);
	}
}
