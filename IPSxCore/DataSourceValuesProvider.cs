using System.Collections.Generic;

namespace IPSxCore
{
    /// <summary>The list a data source hands out: one entry per row, "key\tlabel".</summary>
    public interface IDataSourceValuesProvider
    {
        IEnumerable<string> Values { get; }
    }

    /// <summary>A data source's list, filled row by row.</summary>
    public class DataSourceValuesProvider : IDataSourceValuesProvider
    {
        private readonly List<string> _values = new List<string>();

        public IEnumerable<string> Values => _values;

        public void Add(string value)
        {
            _values.Add(value);
        }
    }
}

namespace IPSxCore
{
    /// <summary>The data sources of the running project, by name.</summary>
    public class DataSourceContext
    {
        private readonly Dictionary<string, IDataSourceProvider> _providers = new Dictionary<string, IDataSourceProvider>();

        public static DataSourceContext Instance { get; } = new DataSourceContext();

        /// <summary>What the data sources evaluate their expressions with (the open project's); null when none is open.</summary>
        public object ExpressionHelper { get; set; }

        public void Register(string name, IDataSourceProvider provider)
        {
            lock (_providers)
                _providers[name ?? string.Empty] = provider;
        }

        public void Clear()
        {
            lock (_providers)
                _providers.Clear();
        }
    }
}
