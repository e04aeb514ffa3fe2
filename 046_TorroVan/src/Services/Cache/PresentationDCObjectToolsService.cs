/*
 * Passes each IDCObjectToolsService call unchanged to a wrapped instance and returns its answer.
 * Unlike the object service beside it, it keeps no cache and no state besides that instance, so
 * every count or lookup reaches the wrapped service.
 */
using System.Collections.Generic;
using TorroVan.Messages;

namespace TorroVan.Services.Cache
{
	public class PresentationDCObjectToolsService : IDCObjectToolsService, IService
	{
		/// <summary>
		/// The inner tools service given to the constructor; every method calls it.
		/// </summary>
		private IDCObjectToolsService dcObjectToolsService;

		public PresentationDCObjectToolsService(IDCObjectToolsService dcObjectToolsService)
		{
			this.dcObjectToolsService = dcObjectToolsService;
		}

		/// <summary>
		/// Counts are returned as the wrapped service gives them and nothing is stored. Repeated
		/// calls can give different numbers as data changes.
		/// </summary>
		public MLong CountConceptUsedInIndexCard(MIndexCardConceptSearchCriteria searchCriteria)
		{
			return this.dcObjectToolsService.CountConceptUsedInIndexCard(searchCriteria);
		}

		public MLong CountEntryUsedInIndexCard(MIndexCardAuthorityListEntrySearchCriteria searchCriteria)
		{
			return this.dcObjectToolsService.CountEntryUsedInIndexCard(searchCriteria);
		}

		/// <summary>
		/// The counts by type, class and category each take a single code and pass it on without
		/// any check here.
		/// </summary>
		public MLong CountObjectsOfType(MCode tmpparamtypeCode)
		{
			return this.dcObjectToolsService.CountObjectsOfType(tmpparamtypeCode);
		}

		public MLong CountObjectsTypesOfClass(MCode tmpparamclassCode)
		{
			return this.dcObjectToolsService.CountObjectsTypesOfClass(tmpparamclassCode);
		}

		public MLong CountTasksForObject(MCode tmpparamclassCode)
		{
			return this.dcObjectToolsService.CountTasksForObject(tmpparamclassCode);
		}

		public MLong CountBarcodesForObject(MCode tmpparamclassCode)
		{
			return this.dcObjectToolsService.CountBarcodesForObject(tmpparamclassCode);
		}

		public MLong CountObjectsOfTypeReserved(MCode tmpparamtypeCode)
		{
			return this.dcObjectToolsService.CountObjectsOfTypeReserved(tmpparamtypeCode);
		}

		public MLong CountObjectsOfTypeWithLink(MCode tmpparamtypeCode)
		{
			return this.dcObjectToolsService.CountObjectsOfTypeWithLink(tmpparamtypeCode);
		}

		public MLong CountObjectsOfTypeNotified(MCode tmpparamtypeCode)
		{
			return this.dcObjectToolsService.CountObjectsOfTypeNotified(tmpparamtypeCode);
		}

		public MLong CountObjectsOfTypeWithMarkups(MCode tmpparamtypeCode)
		{
			return this.dcObjectToolsService.CountObjectsOfTypeWithMarkups(tmpparamtypeCode);
		}

		public MLong CountObjectsOfTypeWithBC(MCode tmpparamtypeCode)
		{
			return this.dcObjectToolsService.CountObjectsOfTypeWithBC(tmpparamtypeCode);
		}

		public MLong CountObjectsOfTypeWithTasks(MCode tmpparamtypeCode)
		{
			return this.dcObjectToolsService.CountObjectsOfTypeWithTasks(tmpparamtypeCode);
		}

		public MLong CountObjectsOfTypeWithSavedQueyData(MCode tmpparamtypeCode)
		{
			return this.dcObjectToolsService.CountObjectsOfTypeWithSavedQueyData(tmpparamtypeCode);
		}

		public MLong CountTLinksOfCategory(MCode tmpparamcategoryCode)
		{
			return this.dcObjectToolsService.CountTLinksOfCategory(tmpparamcategoryCode);
		}

		/// <summary>
		/// The lists from the wrapped service are returned as they come; this method neither copies
		/// nor filters them.
		/// </summary>
		public IList<MLinkCategoryRule> GetExistingRulesForLinkCategory(MCode tmpparamlinkCategory)
		{
			return this.dcObjectToolsService.GetExistingRulesForLinkCategory(tmpparamlinkCategory);
		}

		public IList<MCode> GetShortcutsForObject(MCode tmpparamobject)
		{
			return this.dcObjectToolsService.GetShortcutsForObject(tmpparamobject);
		}

		public MLong CountObjectUsedInIndexCard(MCode tmpparamobject)
		{
			return this.dcObjectToolsService.CountObjectUsedInIndexCard(tmpparamobject);
		}

		/// <summary>
		/// The criteria object is passed on untouched, just like the criteria of the two index-card
		/// counts at the top.
		/// </summary>
		public MLong CountObjectsOfTypeWithLinkOfCategory(MDCObjectOfTypeWithLinkSearchCriteria criteria)
		{
			return this.dcObjectToolsService.CountObjectsOfTypeWithLinkOfCategory(criteria);
		}
	}
}
