using System;
using System.Collections.Generic;
using System.Reflection;

namespace IPSxCore
{
    /// <summary>Items are the same when their Id properties are equal (one project on two repositories).</summary>
    public class IdentityComparer<T> : IEqualityComparer<T>
    {
        private static readonly PropertyInfo IdProperty = typeof(T).GetProperty("Id");

        public bool Equals(T x, T y) => x == null || y == null ? x == null && y == null : Equals(IdProperty.GetValue(x), IdProperty.GetValue(y));

        public int GetHashCode(T obj) => obj == null ? 0 : IdProperty.GetValue(obj)?.GetHashCode() ?? 0;
    }
}
