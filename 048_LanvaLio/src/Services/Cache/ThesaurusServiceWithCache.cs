using LanvaLio.Connection;
using LanvaLio.DataCache;
using LanvaLio.Messages;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace LanvaLio.Services.Cache
{
    /// <summary>
    /// Decorator for ThesaurusService with caching support
    /// Wraps the original service and adds caching layer for read operations
    /// </summary>
    internal sealed class ThesaurusServiceWithCache : IThesaurusService
    {
        private readonly IThesaurusService thesaurusService;
        /// <summary>
        /// Entries for Load are kept per database and code, in a cache shared through the factory
        /// under this name.
        /// </summary>
        private readonly DatabaseCache<MCode, MThesaurusInfo> cache = 
            DatabaseCacheFactory.GetCache<MCode, MThesaurusInfo>("thesaurus_info");

        /// <summary>
        /// Constructor with the original service to wrap
        /// </summary>
        public ThesaurusServiceWithCache(IThesaurusService thesaurusService)
        {
            // The connection, and so the database part of every cache key, comes from this wrapped
            // service.
            this.thesaurusService = thesaurusService;
        }

        /// <summary>
        /// Get the connection from the wrapped service
        /// </summary>
        public LanvaLio.Connection.IConnection Connection
        {
            // This is read on each cache access, so the cache follows whatever database the
            // wrapped connection has at that moment.
            get { return thesaurusService.Connection; }
        }

        /// <summary>
        /// Create operation - delegates to wrapped service (no caching for write operations)
        /// </summary>
        public MCode Create(MThesaurusCreateData tmpparamthesaurus)
        {
            return thesaurusService.Create(tmpparamthesaurus);
        }

        public Task<MCode> CreateAsync(MThesaurusCreateData tmpparamthesaurus)
        {
            return thesaurusService.CreateAsync(tmpparamthesaurus);
        }

        /// <summary>
        /// Count operation - delegates to wrapped service (no caching for count operations)
        /// </summary>
        public MInteger Count(MThesaurusSearchCriteria tmpparamcriteria)
        {
            return thesaurusService.Count(tmpparamcriteria);
        }

        public Task<MInteger> CountAsync(MThesaurusSearchCriteria tmpparamcriteria)
        {
            return thesaurusService.CountAsync(tmpparamcriteria);
        }

        /// <summary>
        /// Search operation - delegates to wrapped service (no caching for search operations)
        /// </summary>
        public IList<MThesaurusInfo> Search(MThesaurusSearchCriteria tmpparamcriteria)
        {
            return thesaurusService.Search(tmpparamcriteria);
        }

        public Task<IList<MThesaurusInfo>> SearchAsync(MThesaurusSearchCriteria tmpparamcriteria)
        {
            return thesaurusService.SearchAsync(tmpparamcriteria);
        }

        /// <summary>
        /// SearchShortInfo operation - delegates to wrapped service (no caching for search operations)
        /// </summary>
        public IList<MThesaurusShortInfo> SearchShortInfo(MThesaurusSearchCriteria tmpparamcriteria)
        {
            return thesaurusService.SearchShortInfo(tmpparamcriteria);
        }

        public Task<IList<MThesaurusShortInfo>> SearchShortInfoAsync(MThesaurusSearchCriteria tmpparamcriteria)
        {
            return thesaurusService.SearchShortInfoAsync(tmpparamcriteria);
        }

        /// <summary>
        /// Load operation - with caching support
        /// </summary>
        public MThesaurusInfo Load(MCode tmpparamcode)
        {
            // Only a non-null cached value counts as a hit. A null leads to a remote Load, even
            // for codes loaded before.
            MThesaurusInfo retour = cache.Get(this.Connection.CurrentDatabase, tmpparamcode);
            if (retour != null)
            {
                return retour;
            }

            // An exception here leaves the cache untouched, because Put is skipped.
            retour = thesaurusService.Load(tmpparamcode);
            cache.Put(this.Connection.CurrentDatabase, tmpparamcode, retour);
            return retour;
        }

        public async Task<MThesaurusInfo> LoadAsync(MCode tmpparamcode)
        {
            MThesaurusInfo retour = cache.Get(this.Connection.CurrentDatabase, tmpparamcode);
            if (retour != null)
            {
                return retour;
            }

            // The key's database is read after the await, so it reflects the connection's database
            // at that point.
            retour = await thesaurusService.LoadAsync(tmpparamcode);
            cache.Put(this.Connection.CurrentDatabase, tmpparamcode, retour);
            return retour;
        }

        /// <summary>
        /// Update operation - with cache invalidation
        /// </summary>
        public void Update(MCode tmpthisinstance, MThesaurusData tmpparamdata)
        {
            // Removing after the remote call means a failed Update keeps the previous cached info.
            thesaurusService.Update(tmpthisinstance, tmpparamdata);
            cache.Remove(this.Connection.CurrentDatabase, tmpthisinstance);
        }

        public async Task UpdateAsync(MCode tmpthisinstance, MThesaurusData tmpparamdata)
        {
            // Removal waits for the update to complete, so a faulted task leaves the entry cached.
            await thesaurusService.UpdateAsync(tmpthisinstance, tmpparamdata);
            cache.Remove(this.Connection.CurrentDatabase, tmpthisinstance);
        }

        /// <summary>
        /// Desactivate operation - with cache invalidation
        /// </summary>
        public void Desactivate(MCode tmpthisinstance)
        {
            // Deactivation alters the loaded info, so the next Load must fetch it again.
            thesaurusService.Desactivate(tmpthisinstance);
            cache.Remove(this.Connection.CurrentDatabase, tmpthisinstance);
        }

        public async Task DesactivateAsync(MCode tmpthisinstance)
        {
            await thesaurusService.DesactivateAsync(tmpthisinstance);
            cache.Remove(this.Connection.CurrentDatabase, tmpthisinstance);
        }

        /// <summary>
        /// Reactivate operation - with cache invalidation
        /// </summary>
        public void Reactivate(MCode tmpthisinstance)
        {
            thesaurusService.Reactivate(tmpthisinstance);
            cache.Remove(this.Connection.CurrentDatabase, tmpthisinstance);
        }

        public async Task ReactivateAsync(MCode tmpthisinstance)
        {
            await thesaurusService.ReactivateAsync(tmpthisinstance);
            cache.Remove(this.Connection.CurrentDatabase, tmpthisinstance);
        }

        /// <summary>
        /// Delete operation - with cache invalidation
        /// </summary>
        public void Delete(MCode tmpthisinstance)
        {
            // Remove runs only when Delete returns normally. An exception keeps the stale entry.
            thesaurusService.Delete(tmpthisinstance);
            cache.Remove(this.Connection.CurrentDatabase, tmpthisinstance);
        }

        public async Task DeleteAsync(MCode tmpthisinstance)
        {
            await thesaurusService.DeleteAsync(tmpthisinstance);
            cache.Remove(this.Connection.CurrentDatabase, tmpthisinstance);
        }
    }
}
