/*
 * Declares a service contract for user groups, extending IService: creation returning an MCode,
 * counting and three levels of search by one criteria type, loading, and operations on a single
 * group.
 */
using System.Collections.Generic;
using TorroVan.Messages;
using TorroVan.Services;

namespace TorroVan.Services
{
	public interface IUserGroupService : IService
	{
		MCode Create(MUserGroupCreateData definition_);
		MInteger Count(MUserGroupSearchCriteria criteria_);
		IList<MCode> SearchCode(MUserGroupSearchCriteria criteria_);
		IList<MUserGroupShortInfo> SearchShortInfo(MUserGroupSearchCriteria criteria_);
		IList<MUserGroupInfo> SearchInfo(MUserGroupSearchCriteria criteria_);
		MUserGroupInfo Load(MCode usergroup_);
		/// <summary>
		/// From here on, each operation names the group it acts on by the MCode passed first.
		/// </summary>
		void Update(MCode tmpthisinstance, MUserGroupUpdateData data_);
		void Desactivate(MCode tmpthisinstance);
		void Reactivate(MCode tmpthisinstance);
		void Delete(MCode tmpthisinstance);
	}
}
