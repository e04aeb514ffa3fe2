/*
 * Passes life-cycle calls through to another ILifeCycleService and caches the info returned by
 * Load, keyed by code. Update, Desactivate, Reactivate and Delete forward first and then remove
 * that code's entry, so the next Load reads from the wrapped service again. Create, Count and
 * Search never touch the cache.
 */
using System;
using System.Collections.Generic;

using TorroVan.DataCache;
using TorroVan.Messages;
using TorroVan.Services;
using TorroVan.Types;

namespace TorroVan.Services.Cache
{
	public class PresentationLifeCycleService : ILifeCycleService, IService
	{
		private ILifeCycleService lifeCycleService;
		private Cache<MCode, MLifeCycleInfo> cache;
		
		public PresentationLifeCycleService(ILifeCycleService lifeCycleService)
			: base()
		{
			this.lifeCycleService = lifeCycleService;

			cache = new Cache<MCode, MLifeCycleInfo>();
		}

		public void Create(MFSM tmpparamlifeCycle)
		{
			this.lifeCycleService.Create(tmpparamlifeCycle);
		}

		public MInteger Count(MLifeCycleSearchCriteria tmpparamcriteria)
		{
			return this.lifeCycleService.Count(tmpparamcriteria);
		}

		public IList<MLifeCycleInfo> Search(MLifeCycleSearchCriteria tmpparamcriteria)
		{
			return this.lifeCycleService.Search(tmpparamcriteria);
		}

		/// <summary>
		/// A non-null cached value is returned without calling the wrapped service; on a miss the
		/// loaded info is stored for later calls.
		/// </summary>
		public MLifeCycleInfo Load(MCode tmpparamcode)
		{
			MLifeCycleInfo data = cache.Get(tmpparamcode);
			if (data != null)
			{
				return data;
			}
			data = this.lifeCycleService.Load(tmpparamcode);
			cache.Put(tmpparamcode, data);
			return data;
		}

		public void Update(MCode tmpthisinstance, MFSM tmpparamdata)
		{
			this.lifeCycleService.Update(tmpthisinstance, tmpparamdata);
			// Removal runs only after the forwarded update returns, so a thrown exception leaves
			// the old info cached.
			cache.Remove(tmpthisinstance);
		}

		public void Desactivate(MCode tmpthisinstance)
		{
			this.lifeCycleService.Desactivate(tmpthisinstance);
			cache.Remove(tmpthisinstance);
		}

		public void Reactivate(MCode tmpthisinstance)
		{
			this.lifeCycleService.Reactivate(tmpthisinstance);
			cache.Remove(tmpthisinstance);
		}

		public void Delete(MCode tmpthisinstance)
		{
			this.lifeCycleService.Delete(tmpthisinstance);
			cache.Remove(tmpthisinstance);
		}
	}
}
