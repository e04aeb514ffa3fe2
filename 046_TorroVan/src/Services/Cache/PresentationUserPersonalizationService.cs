/*
 * Forwards every user-personalization call unchanged to the wrapped service and keeps no cache, so
 * each Load, Search, Create, Update and Delete reaches that service.
 */
using System.Collections.Generic;
using TorroVan.Messages;

namespace TorroVan.Services.Cache
{
	public class PresentationUserPersonalizationService : IUserPersonalizationService
	{
		private IUserPersonalizationService userPersonalizationService;

		public PresentationUserPersonalizationService(IUserPersonalizationService userPersonalizationService)
		{
			this.userPersonalizationService = userPersonalizationService;
		}

		public MCode Create(MUserPersonalizationKeyCreateData paramdefinition)
		{
			return this.userPersonalizationService.Create(paramdefinition);
		}
		public void Delete(MCode thisinstance)
		{
			this.userPersonalizationService.Delete(thisinstance);
		}
		/// <summary>
		/// Because Load is not cached here, a Load that follows an Update always reads through the
		/// wrapped service.
		/// </summary>
		public MUserPersonalizationKeyInfo Load(MCode thisinstance)
		{
			return this.userPersonalizationService.Load(thisinstance);
		}
		public IList<MUserPersonalizationKeyInfo> Search(MUserPersonalizationKeySearchCriteria criteria)
		{
			return this.userPersonalizationService.Search(criteria);
		}
		public void Update(MCode thisinstance, MUserPersonalizationKeyInfo data)
		{
			this.userPersonalizationService.Update(thisinstance, data);
		}
	}
}
