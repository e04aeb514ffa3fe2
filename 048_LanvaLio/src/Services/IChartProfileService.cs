/*
 * Declares the contract for chart profiles: creation that returns an MCode, searching and counting
 * with shared criteria, and loading, updating and deleting by that code. Each operation has a
 * blocking form and a Task-returning form with identical parameters.
 */
namespace LanvaLio.Services
{
	using System.Collections.Generic;
	using System.Threading.Tasks;
	using LanvaLio.Messages;

	public interface IChartProfileService : IService
	{
		MCode Create(MChartProfileCreateData pChartProfile);
		Task<MCode> CreateAsync(MChartProfileCreateData pChartProfile);

		IList<MChartProfileInfo> Search(MChartProfileSearchCriteria pCriteria);
		Task<IList<MChartProfileInfo>> SearchAsync(MChartProfileSearchCriteria pCriteria);

		MInteger Count(MChartProfileSearchCriteria pCriteria);
		Task<MInteger> CountAsync(MChartProfileSearchCriteria pCriteria);

		MChartProfileInfo Load(MCode pChartprofile);
		Task<MChartProfileInfo> LoadAsync(MCode pChartprofile);

		void Update(MCode pInstance, MChartProfileUpdateData pChartProfileData);
		Task UpdateAsync(MCode pInstance, MChartProfileUpdateData pChartProfileData);

		void Delete(MCode pInstance);
		Task DeleteAsync(MCode pInstance);
	}
}
