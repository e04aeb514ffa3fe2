/*
 * Keeps key/value pairs in memory, each stamped with an expiry time computed from a per-cache or
 * per-entry timeout in seconds. Every operation locks one shared object, so two threads never use
 * the dictionary at once. Expired entries are evicted lazily, only when Get finds them.
 */
using System;
using System.Collections.Generic;

namespace TorroVan.DataCache
{
    public class Cache<K, V>
    {
        /// <summary>
        /// Default lifetime used by the parameterless constructor: 360 seconds, that is, six
        /// minutes.
        /// </summary>
        public const int TimeoutSeconds = 360;

        private int _timeoutSeconds;
        private Dictionary<K, CacheItem<V>> items = new Dictionary<K, CacheItem<V>>();
        private object _locker;

        public Cache() : this(TimeoutSeconds) { }

        public Cache(int timeoutSeconds)
        {
            _timeoutSeconds = timeoutSeconds;
            _locker = new object();
        }

        public void Put(K key, V value)
        {
            Put(key, value, _timeoutSeconds);
        }

        /// <summary>
        /// Replaces any existing entry and restarts its lifetime; with timeout 60, an entry put at
        /// time T stays readable until T+60 s.
        /// </summary>
        public void Put(K key, V value, int timeoutSeconds)
        {
            lock (_locker)
            {
                if (items.ContainsKey(key))
                    items.Remove(key);

                items.Add(key, new CacheItem<V>(timeoutSeconds, value));
            }
        }

        public V Get(K key)
        {
            lock (_locker)
            {
                if (items.ContainsKey(key))
                {
                    CacheItem<V> item = items[key];
                    // An entry whose expiry is earlier than now is removed and reported as
                    // missing. Absent keys also give default(V), so a stored default value cannot
                    // be told apart from a miss.
                    if (item.expirationTime.CompareTo(DateTime.Now) < 0)
                    {
                        items.Remove(key);
                        return default(V);
                    }
                    else
                        return item.data;
                }
                else
                    return default(V);
            }
        }

        public void Remove(K key)
        {
            lock (_locker)
            {
                if (items.ContainsKey(key))
                    items.Remove(key);
            }
        }

        /// <summary>
        /// Checks presence only, not expiry, so it can return true for an entry that Get would then
        /// discard.
        /// </summary>
        public bool Contains(K key)
        {
            lock (_locker)
            {
                return items.ContainsKey(key);
            }
        }

        public void Clear()
        {
            lock (_locker)
            {
                items.Clear();
            }
        }

        private class CacheItem<X>
        {
            public DateTime expirationTime;
            public X data;

            public CacheItem(int timeoutSeconds, X data)
            {
                expirationTime = DateTime.Now.AddSeconds(timeoutSeconds);
                this.data = data;
            }
        }
    }
}
