/*
 * Exposes index-model operations through IIndexModelService. Each call goes to the matching static
 * method of TorroVan.Services.API.IndexModel, with the Connection stored at construction added as
 * the last argument. Results come back from the API call unchanged, and nothing is cached or
 * checked here.
 */
using System;
using System.Collections.Generic;
using TorroVan.LowLevel;
using TorroVan.Messages;
using TorroVan.Types;

namespace TorroVan.Services.Proprietary
{
	internal class IndexModelProprietaryService : IIndexModelService
	{
		/// <summary>
		/// Fixed once in the constructor, never reassigned, and used by every call from this
		/// instance.
		/// </summary>
		private Connection dcc;

		public IndexModelProprietaryService(Connection dcc)
		{
			this.dcc = dcc;
		}

		public MCode Create(MIndexModelCreateData definition_)
		{
			return TorroVan.Services.API.IndexModel.Create(definition_, this.dcc);
		}

		public MIndexModelInfo Load(MCode indexmodel_)
		{
			return TorroVan.Services.API.IndexModel.Load(indexmodel_, this.dcc);
		}

		public MInteger Count(MIndexModelSearchCriteria criteria_)
		{
			return TorroVan.Services.API.IndexModel.Count(criteria_, this.dcc);
		}

		/// <summary>
		/// Returns only codes, where SearchWithCriteria returns full info records for the same
		/// criteria type.
		/// </summary>
		public IList<MCode> SearchId(MIndexModelSearchCriteria criteria_)
		{
			return TorroVan.Services.API.IndexModel.SearchId(criteria_, this.dcc);
		}

		public IList<MIndexModelInfo> SearchWithCriteria(MIndexModelSearchCriteria criteria_)
		{
			return TorroVan.Services.API.IndexModel.SearchWithCriteria(criteria_, this.dcc);
		}

		/// <summary>
		/// Unlike SearchWithCriteria, this takes no criteria and passes only the connection.
		/// </summary>
		public IList<MIndexModelInfo> Search()
		{
			return TorroVan.Services.API.IndexModel.Search(this.dcc);
		}

		public void Update(MCode tmpthisinstance, MIndexModelData model_)
		{
			TorroVan.Services.API.IndexModel.Update(tmpthisinstance, model_, this.dcc);
		}

		public void Desactivate(MCode tmpthisinstance)
		{
			TorroVan.Services.API.IndexModel.Desactivate(tmpthisinstance, this.dcc);
		}

		public void Reactivate(MCode tmpthisinstance)
		{
			TorroVan.Services.API.IndexModel.Reactivate(tmpthisinstance, this.dcc);
		}

		public void Delete(MCode tmpthisinstance)
		{
			TorroVan.Services.API.IndexModel.Delete(tmpthisinstance, this.dcc);
		}
	}
}
