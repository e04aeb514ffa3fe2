/*
 * Wraps another storage-engine service and answers Load from a Cache keyed by MCode, which each
 * wrapper builds in its constructor. Searches, counts and the three configuration calls go
 * straight to the wrapped service and never read or fill that cache. Desactivate, Reactivate and
 * ActivateReadOnly first call the wrapped service and then drop the entry for that code, so the
 * next Load fetches it again.
 */
using System.Collections.Generic;
using TorroVan.DataCache;
using TorroVan.Messages;

namespace TorroVan.Services.Cache
{
	public class PresentationStorageEnginesService : IStorageEnginesService
	{
		private IStorageEnginesService storageEnginesService;
		private Cache<MCode, MStorageEngineInfo> cache;

		public PresentationStorageEnginesService(IStorageEnginesService storageEnginesService)
		{
			this.storageEnginesService = storageEnginesService;
			this.cache = new Cache<MCode, MStorageEngineInfo>();
		}

		public IList<MCode> SearchCode(MStorageEngineSearchCriteria paramcriteria)
		{
			return this.storageEnginesService.SearchCode(paramcriteria);
		}
		public IList<MStorageEngineInfo> SearchInfo(MStorageEngineSearchCriteria paramcriteria)
		{
			return this.storageEnginesService.SearchInfo(paramcriteria);
		}
		public MInteger Count(MStorageEngineSearchCriteria paramcriteria)
		{
			return this.storageEnginesService.Count(paramcriteria);
		}
		/// <summary>
		/// A null from Get counts as a miss: the wrapped service is asked and its result is stored
		/// under paramid. A second Load for the same code then returns the stored entry without
		/// calling the wrapped service.
		/// </summary>
		public MStorageEngineInfo Load(MCode paramid)
		{
			MStorageEngineInfo entry = this.cache.Get(paramid);
			if(entry != null) return entry;

			entry = this.storageEnginesService.Load(paramid);
			this.cache.Put(paramid, entry);

			return entry;
		}
		public void Desactivate(MCode paramthisinstance)
		{
			// Removal runs only after the wrapped call returns, so if that call throws, the cached
			// entry stays in place.
			this.storageEnginesService.Desactivate(paramthisinstance);
			this.cache.Remove(paramthisinstance);
		}
		public void Reactivate(MCode paramthisinstance)
		{
			this.storageEnginesService.Reactivate(paramthisinstance);
			this.cache.Remove(paramthisinstance);
		}
		/// <summary>
		/// Drops the cached entry after the wrapped call, so a later Load fetches the engine again.
		/// </summary>
		public void ActivateReadOnly(MCode paramthisinstance)
		{
			this.storageEnginesService.ActivateReadOnly(paramthisinstance);
			this.cache.Remove(paramthisinstance);
		}

		/// <summary>
		/// Configuration is not cached, so a LoadConfiguration after UpdateConfiguration or
		/// DeleteConfiguration always reaches the wrapped service.
		/// </summary>
		public MEngineConfiguration LoadConfiguration(MCode thisinstance)
		{
			return this.storageEnginesService.LoadConfiguration(thisinstance);
		}
		public void UpdateConfiguration(MCode thisinstance, MEngineConfiguration configuration)
		{
			this.storageEnginesService.UpdateConfiguration(thisinstance, configuration);
		}
		public void DeleteConfiguration(MCode thisinstance)
		{
			this.storageEnginesService.DeleteConfiguration(thisinstance);
		}
	}
}
