/*
 * Forwards ILinkCategoryService calls to the static TorroVan.Services.API.LinkCategory methods,
 * each with the Connection stored in dcc added last. Create returns an MCode, the same type that
 * the other per-category methods take as their first argument.
 */
using System;
using System.Collections.Generic;
using TorroVan.LowLevel;
using TorroVan.Messages;
using TorroVan.Types;

namespace TorroVan.Services.Proprietary
{
	internal class LinkCategoryProprietaryService : ILinkCategoryService
	{
		/// <summary>
		/// Set once by the constructor and used by every forwarded call.
		/// </summary>
		private Connection dcc;

		public LinkCategoryProprietaryService(Connection dcc)
		{
			this.dcc = dcc;
		}

		public MCode Create(MLinkCategoryCreateData category_)
		{
			return TorroVan.Services.API.LinkCategory.Create(category_, this.dcc);
		}

		public MInteger Count(MLinkCategorySearchCriteria criteria_)
		{
			return TorroVan.Services.API.LinkCategory.Count(criteria_, this.dcc);
		}

		public IList<MLinkCategoryInfo> Search(MLinkCategorySearchCriteria criteria_)
		{
			return TorroVan.Services.API.LinkCategory.Search(criteria_, this.dcc);
		}

		public MLinkCategoryInfo Load(MCode linkcategory_)
		{
			return TorroVan.Services.API.LinkCategory.Load(linkcategory_, this.dcc);
		}

		public void Update(MCode tmpthisinstance, MLinkCategoryData category_)
		{
			TorroVan.Services.API.LinkCategory.Update(tmpthisinstance, category_, this.dcc);
		}

		/// <summary>
		/// Separate from Update: rules go in an MLinkCategoryRules value, while Update takes
		/// MLinkCategoryData, and each reaches its own API method.
		/// </summary>
		public void UpdateRules(MCode tmpthisinstance, MLinkCategoryRules rules_)
		{
			TorroVan.Services.API.LinkCategory.UpdateRules(tmpthisinstance, rules_, this.dcc);
		}

		public void Desactivate(MCode tmpthisinstance)
		{
			TorroVan.Services.API.LinkCategory.Desactivate(tmpthisinstance, this.dcc);
		}

		public void Reactivate(MCode tmpthisinstance)
		{
			TorroVan.Services.API.LinkCategory.Reactivate(tmpthisinstance, this.dcc);
		}

		public void Delete(MCode tmpthisinstance)
		{
			TorroVan.Services.API.LinkCategory.Delete(tmpthisinstance, this.dcc);
		}
	}
}
