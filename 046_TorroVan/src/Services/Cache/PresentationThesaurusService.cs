/*
 * Puts a per-code cache in front of a thesaurus service. Load stores what it fetches, and every
 * change to an existing thesaurus forwards first and then removes that code's entry. Create,
 * Count, Search and SearchShortInfo forward without touching the cache.
 */
using System.Collections.Generic;
using TorroVan.DataCache;
using TorroVan.Messages;

namespace TorroVan.Services.Cache
{
	public class PresentationThesaurusService : IThesaurusService
	{
		private IThesaurusService thesaurusService;
		private Cache<MCode, MThesaurusInfo> cache;

		public PresentationThesaurusService(IThesaurusService thesaurusService)
		{
			this.thesaurusService = thesaurusService;
			this.cache = new Cache<MCode, MThesaurusInfo>();
		}

		public MCode Create(MThesaurusCreateData paramthesaurus)
		{
			return this.thesaurusService.Create(paramthesaurus);
		}
		public MInteger Count(MThesaurusSearchCriteria paramcriteria)
		{
			return this.thesaurusService.Count(paramcriteria);
		}
		/// <summary>
		/// Search results are not stored, so a thesaurus found by Search is not yet in the Load
		/// cache.
		/// </summary>
		public IList<MThesaurusInfo> Search(MThesaurusSearchCriteria paramcriteria)
		{
			return this.thesaurusService.Search(paramcriteria);
		}
		public IList<MThesaurusShortInfo> SearchShortInfo(MThesaurusSearchCriteria paramcriteria)
		{
			return this.thesaurusService.SearchShortInfo(paramcriteria);
		}		
		/// <summary>
		/// A cached entry is returned only when Get gives a non-null value. Otherwise the wrapped
		/// Load result is stored under paramcode before it is returned.
		/// </summary>
		public MThesaurusInfo Load(MCode paramcode)
		{
			MThesaurusInfo entry = this.cache.Get(paramcode);
			if(entry != null) return entry;

			entry = this.thesaurusService.Load(paramcode);
			this.cache.Put(paramcode, entry);

			return entry;
		}		
		public void Update(MCode thisinstance, MThesaurusData paramdata)
		{
			this.thesaurusService.Update(thisinstance, paramdata);
			this.cache.Remove(thisinstance);
		}
		public void Desactivate(MCode thisinstance)
		{
			this.thesaurusService.Desactivate(thisinstance);
			this.cache.Remove(thisinstance);
		}
		public void Reactivate(MCode thisinstance)
		{
			this.thesaurusService.Reactivate(thisinstance);
			this.cache.Remove(thisinstance);
		}
		/// <summary>
		/// The entry is removed only after the wrapped Delete returns; if Delete throws, the entry
		/// stays.
		/// </summary>
		public void Delete(MCode thisinstance)
		{
			this.thesaurusService.Delete(thisinstance);
			this.cache.Remove(thisinstance);
		}
	}
}
