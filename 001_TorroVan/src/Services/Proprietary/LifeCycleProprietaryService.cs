/*
 * Forwards ILifeCycleService operations to the static TorroVan.Services.API.LifeCycle methods,
 * passing the Connection kept from construction as the final argument of each call. Results are
 * returned as the API gives them, with no checking or conversion here.
 */
using System;
using System.Collections.Generic;
using TorroVan.LowLevel;
using TorroVan.Messages;
using TorroVan.Types;

namespace TorroVan.Services.Proprietary
{
	internal class LifeCycleProprietaryService : ILifeCycleService
	{
		private Connection dcc;

		public LifeCycleProprietaryService(Connection dcc)
		{
			this.dcc = dcc;
		}

		/// <summary>
		/// Returns nothing, so no MCode for the new life cycle comes back from this call. MFSM is
		/// the same type that Update takes.
		/// </summary>
		public void Create(MFSM lifeCycle_)
		{
			TorroVan.Services.API.LifeCycle.Create(lifeCycle_, this.dcc);
		}

		public MInteger Count(MLifeCycleSearchCriteria criteria_)
		{
			return TorroVan.Services.API.LifeCycle.Count(criteria_, this.dcc);
		}

		public IList<MLifeCycleInfo> Search(MLifeCycleSearchCriteria criteria_)
		{
			return TorroVan.Services.API.LifeCycle.Search(criteria_, this.dcc);
		}

		public MLifeCycleInfo Load(MCode lifecycle_)
		{
			return TorroVan.Services.API.LifeCycle.Load(lifecycle_, this.dcc);
		}

		public void Update(MCode tmpthisinstance, MFSM data_)
		{
			TorroVan.Services.API.LifeCycle.Update(tmpthisinstance, data_, this.dcc);
		}

		public void Desactivate(MCode tmpthisinstance)
		{
			TorroVan.Services.API.LifeCycle.Desactivate(tmpthisinstance, this.dcc);
		}

		public void Reactivate(MCode tmpthisinstance)
		{
			TorroVan.Services.API.LifeCycle.Reactivate(tmpthisinstance, this.dcc);
		}

		public void Delete(MCode tmpthisinstance)
		{
			TorroVan.Services.API.LifeCycle.Delete(tmpthisinstance, this.dcc);
		}
	}
}
