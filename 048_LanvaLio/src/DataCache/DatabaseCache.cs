using System;
using System.Collections.Concurrent;

using Newtonsoft.Json;

namespace LanvaLio.DataCache
{
    /// <summary>
    /// Generic cache that stores database specific values.
    /// </summary>
    /// <typeparam name="TK">The type of the key.</typeparam>
    /// <typeparam name="TV">The type of the value.</typeparam>
    /// <remarks>
    /// Thread safe.
    /// </remarks>
    internal class DatabaseCache<TK, TV>
    {
        /// <summary>
        /// Expiry in seconds, 360 being six minutes.
        /// </summary>
        public const int DefaultTimeout = 360;

        private readonly int timeout;
        /// <summary>
        /// Keys pair a database ID with the caller key, so the same key under two databases gives
        /// two entries.
        /// </summary>
        private readonly ConcurrentDictionary<Tuple<string, TK>, DatabaseCacheItem<TV>> items;

        /// <summary>
        /// Default constructor.
        /// </summary>
        /// <remarks>
        /// The default timeout for all items is 360s aka 6min.
        /// </remarks>
        public DatabaseCache() : this(DefaultTimeout)
        {
        }

        /// <summary>
        /// Constructor with configurable timeout.
        /// </summary>
        /// <param name="timeoutSeconds">The timeout given in seconds for useful values.</param>
        public DatabaseCache(int timeoutSeconds)
        {
            this.items = new ConcurrentDictionary<Tuple<string, TK>, DatabaseCacheItem<TV>>();
            this.timeout = timeoutSeconds;
        }

        /// <summary>
        /// Adds items using the default timeout.
        /// </summary>
        /// <param name="database">The ID of the database being cached.</param>
        /// <param name="key">The key to add.</param>
        /// <param name="value">The item to add.</param>
        public void Put(string database, TK key, TV value)
        {
            this.Put(database: database, key: key, value: value, timeout: this.timeout);
        }

        /// <summary>
        /// Adds items using a custom timeout.
        /// </summary>
        /// <param name="database">The ID of the database being cached.</param>
        /// <param name="key">The key to add.</param>
        /// <param name="value">The item to add.</param>
        /// <param name="timeout">A custom timeout in seconds for the item.</param>
        public void Put(string database, TK key, TV value, int timeout)
        {
            Tuple<string, TK> tup_key = Tuple.Create(database, key);
            // A JSON round trip copy keeps later changes to the caller's object out of the cache.
            // Members that Json.NET does not serialize are lost in the copy.
            TV cloned_value = CloneCacheValue(value);
            
            // Put always replaces the entry and restarts the expiry, since the old item is
            // discarded.
            this.items.AddOrUpdate(
                key: tup_key,
                addValue: new DatabaseCacheItem<TV>(timeout: timeout, data: cloned_value),
                updateValueFactory: (k, old) => new DatabaseCacheItem<TV>(timeout: timeout, data: cloned_value));
        }

        /// <summary>
        /// Gets an item from the cache.
        /// </summary>
        /// <param name="database">The ID of the database being cached.</param>
        /// <param name="key">They key to search.</param>
        /// <returns>The found value or default if none found.</returns>
        public TV Get(string database, TK key)
        {
            Tuple<string, TK> tup_key = Tuple.Create(database, key);

            bool found = this.items.TryGetValue(tup_key, out DatabaseCacheItem<TV> value);

            if (found)
            {
                // Check for expired items manually as we don't use a timer to minimize thread usage.
                if (value.ExpirationTime.CompareTo(DateTime.Now) < 0)
                {
                    // A concurrent Put between the check and this removal can have its new entry
                    // deleted.
                    this.items.TryRemove(tup_key, out value);
                    return default; // Values was expired, just return default.
                }

                // Each read returns a new copy, so callers may change the result without touching
                // the cache.
                return CloneCacheValue(value.Data);
            }

            return default;
        }

        /// <summary>
        /// Removes an item from the cache.
        /// </summary>
        /// <param name="database">The ID of the database being cached.</param>
        /// <param name="key">The key to remove.</param>
        /// <returns>True if successfully removed, otherwise false.</returns>.
        public bool Remove(string database, TK key)
        {
            Tuple<string, TK> tup_key = Tuple.Create(database, key);

            return this.items.TryRemove(tup_key, out DatabaseCacheItem<TV> value);
        }

        /// <summary>
        /// Checks if the key exists in the cache.
        /// </summary>
        /// <param name="database">The ID of the database being cached.</param>
        /// <param name="key">The key to search.</param>
        /// <returns>True if found, otherwise false.</returns>
        public bool Contains(string database, TK key)
        {
            // Expired entries still count as present because no expiry check is made here.
            return this.items.ContainsKey(Tuple.Create(database, key));
        }

        /// <summary>
        /// Clears the cache.
        /// </summary>
        public void Clear()
        {
            this.items.Clear();
        }

        private class DatabaseCacheItem<TD>
        {
            public DatabaseCacheItem(int timeout, TD data)
            {
                // Local time is used both here and in Get, so a clock or daylight-saving change
                // shifts the expiry.
                this.ExpirationTime = DateTime.Now.AddSeconds(timeout);
                this.Data = data;
            }

            public DateTime ExpirationTime { get; private set; }
            public TD Data { get; private set; }
        }

        private static TV CloneCacheValue(TV value)
        {
            return JsonConvert.DeserializeObject<TV>(JsonConvert.SerializeObject(value));
        }
    }
}
