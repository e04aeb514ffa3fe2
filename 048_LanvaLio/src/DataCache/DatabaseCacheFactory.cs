/*
 * Hands out one shared cache per identifier string, created with the default timeout on first
 * request and reused afterwards.
 */
using System.Collections.Concurrent;

namespace LanvaLio.DataCache
{
    internal static class DatabaseCacheFactory
    {
        private static ConcurrentDictionary<string, object> caches = new ConcurrentDictionary<string, object>();

        public static DatabaseCache<TK, TV> GetCache<TK, TV>(string cacheIdentifier)
        {
            // The cast throws InvalidCastException if the identifier was first requested with
            // different type arguments.
            return (DatabaseCache<TK, TV>)caches.GetOrAdd(cacheIdentifier, new DatabaseCache<TK, TV>());
        }
    }
}
