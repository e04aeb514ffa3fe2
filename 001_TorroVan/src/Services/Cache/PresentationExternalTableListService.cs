/*
 * Passes calls through to another IExternalTableListService and keeps the result of Load in a
 * per-code in-memory cache. Only Load reads the cache, and only Load and Update write to it.
 * Searches, counts and entry queries always go to the wrapped service, and their results are not
 * kept.
 */
using System;
using System.Collections.Generic;

using TorroVan.DataCache;
using TorroVan.Messages;
using TorroVan.Services;
using TorroVan.Types;

namespace TorroVan.Services.Cache
{
	public class PresentationExternalTableListService : IExternalTableListService, IService
	{
		private IExternalTableListService externalTableListService;
		/// <summary>
		/// Maps a code to the info last loaded for it; after Update writes null for a code, Load
		/// reads that as a miss.
		/// </summary>
		private Cache<MCode, MExternalTableListInfo> cache;

		public PresentationExternalTableListService(IExternalTableListService externalTableListService)
			: base()
		{
			this.externalTableListService = externalTableListService;

			cache = new Cache<MCode, MExternalTableListInfo>();
		}

		public MCode Create(MExternalTableListCreateData ExternalTableList)
		{
			return this.externalTableListService.Create(ExternalTableList);
		}

		public MInteger Count(MExternalTableListSearchCriteria criteria)
		{
			return this.externalTableListService.Count(criteria);
		}

		public IList<MExternalTableListInfo> Search(MExternalTableListSearchCriteria criteria)
		{
			return this.externalTableListService.Search(criteria);
		}

		/// <summary>
		/// A non-null cached value is returned without calling the wrapped service. Otherwise the
		/// info is loaded and stored, so a second Load of the same code right after the first
		/// returns the stored info without another backend call.
		/// </summary>
		public MExternalTableListInfo Load(MCode code)
		{
			MExternalTableListInfo data = cache.Get(code);
			if (data != null)
			{
				return data;
			}
			data = this.externalTableListService.Load(code);
			cache.Put(code, data);
			return data;
		}

		/// <summary>
		/// Update clears the cached info for its code. Desactivate, Reactivate and Delete leave
		/// the cache as is, so Load can keep returning the info read before those calls.
		/// </summary>
		public void Update(MCode tmpthisinstance, MExternalTableListData data)
		{
			this.externalTableListService.Update(tmpthisinstance, data);
			// Null is written only after the forwarded update returns; if Update throws, the
			// earlier cached info is kept.
			cache.Put(tmpthisinstance, null);
		}

		public void Desactivate(MCode tmpthisinstance)
		{
			this.externalTableListService.Desactivate(tmpthisinstance);
		}

		public void Reactivate(MCode tmpthisinstance)
		{
			this.externalTableListService.Reactivate(tmpthisinstance);
		}

		public void Delete(MCode tmpthisinstance)
		{
			this.externalTableListService.Delete(tmpthisinstance);
		}

		public IList<MExternalTableListEntryData> SearchEntries(MExternalTableListLoadData data)
		{
			return this.externalTableListService.SearchEntries(data);
		}

		public MExternalTableListValuesEntriesData SearchValues(MExternalTableListLoadData data)
		{
			return this.externalTableListService.SearchValues(data);
		}

		public MInteger CountEntries(MExternalTableListLoadData criteria_)
		{
			return externalTableListService.CountEntries(criteria_);
		}

		public IList<MExternalTableListEntryFullInfo> SearchEntriesFullInfo(MExternalTableListLoadData criteria_)
		{
			return externalTableListService.SearchEntriesFullInfo(criteria_);
		}
	}
}
