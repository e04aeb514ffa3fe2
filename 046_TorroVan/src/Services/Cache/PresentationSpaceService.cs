/*
 * Load reads chunk info through a per-code cache and stores the wrapped result on a miss.
 * Desactivate, Reactivate, Delete and Update each call the wrapped service first and then evict
 * that chunk's code. Search and Create pass through. Search results are not cached, so they can be
 * newer than an entry Load still holds.
 */
using System.Collections.Generic;
using System.Web;
using System.Web.Security;

using TorroVan;
using TorroVan.DataCache;
using TorroVan.Messages;
using TorroVan.Services;

namespace TorroVan.Services.Cache
{
    /// <summary>
    /// Wraps a space service and caches chunks loaded by code. Update drops the entry it changes.
    /// </summary>
    public class PresentationSpaceService : ISpaceService , IService
    {

        private ISpaceService spaceService;
        /// <summary>
        /// Entries are added only by Load and removed only by the changing calls.
        /// </summary>
        private Cache<MCode, MChunkInfo> cache;

        public PresentationSpaceService(ISpaceService spaceService)
        {
            this.spaceService = spaceService;
            this.cache = new Cache<MCode, MChunkInfo>();
        }


        public IList<MChunkInfo> Search(MChunkSearchCriteria tmpparamcriteria)
        {
            return spaceService.Search(tmpparamcriteria);
        }

        public MChunkInfo Load(MCode tmpparamid)
        {
            // A null from Get is a miss, so a chunk the wrapped Load returned as null is fetched
            // again on the next call.
            MChunkInfo chunkInfo = cache.Get(tmpparamid);
            if (chunkInfo != null)
                return chunkInfo;

            chunkInfo = spaceService.Load(tmpparamid);
            cache.Put(tmpparamid, chunkInfo);

            return chunkInfo;
        }

        public void Desactivate(MCode tmpthisinstance)
        {
            spaceService.Desactivate(tmpthisinstance);
            // Removal follows the wrapped call, so if that call throws, the cached entry is kept.
            cache.Remove(tmpthisinstance);
        }

        public void Reactivate(MCode tmpthisinstance)
        {
            spaceService.Reactivate(tmpthisinstance);
            cache.Remove(tmpthisinstance);
        }

        public void Delete(MCode tmpthisinstance)
        {
            spaceService.Delete(tmpthisinstance);
            cache.Remove(tmpthisinstance);
        }

        /// <summary>
        /// Create returns nothing and leaves the cache alone, since no entry can exist for a chunk
        /// not yet created.
        /// </summary>
        public void Create(MChunkCreateData chunkData)
        {
            spaceService.Create(chunkData);
        }

        /// <summary>
        /// The cache entry is removed after the update, so Load fetches the chunk again.
        /// </summary>
        public void Update(MCode tmpthisinstance, MChunkData chunkData)
        {
            spaceService.Update(tmpthisinstance, chunkData);
            cache.Remove(tmpthisinstance);
        }
    }
}
