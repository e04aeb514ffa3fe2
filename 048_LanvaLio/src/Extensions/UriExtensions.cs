using System;

namespace LanvaLio.Extensions
{
    /// <summary>
    /// Extension methods for the URI class.
    /// </summary>
    internal static class UriExtensions
    {
        /// <summary>
        /// Combine two URIs where the source URI gets the fragment URI appended to its path.
        /// </summary>
        /// <param name="baseUri">The base URI to append to.</param>
        /// <param name="fragment">The fragment to append.</param>
        /// <returns>The combined URI.</returns>
        public static Uri Combine(this Uri baseUri, string fragment)
        {
            return new Uri($"{baseUri.AbsoluteUri.TrimEnd('/')}/{fragment.TrimStart('/')}");
        }
    }
}
