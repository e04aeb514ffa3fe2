/*
 * Declares a service contract for user personalization keys: create returns an MCode, search
 * filters by criteria, and load, update and delete each address one key by its MCode.
 */
using System.Collections.Generic;
using TorroVan.Messages;
using TorroVan.Services;

namespace TorroVan.Services
{
	public interface IUserPersonalizationService : IService
	{
		MCode Create(MUserPersonalizationKeyCreateData personalizationKey_);
		IList<MUserPersonalizationKeyInfo> Search(MUserPersonalizationKeySearchCriteria criteria_);
		MUserPersonalizationKeyInfo Load(MCode tmpthisinstance);
		void Update(MCode tmpthisinstance, MUserPersonalizationKeyInfo data_);
		void Delete(MCode tmpthisinstance);
	}
}
