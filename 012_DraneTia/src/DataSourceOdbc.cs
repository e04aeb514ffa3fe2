/*
 * Reads, writes and runs an ODBC data source whose query is a StringExpression evaluated against
 * global variables. Settings come from XML attributes and a Sql child element; a bare sqlcommand
 * attribute is upgraded to a quoted expression. RegisterDataSources registers the source and runs
 * the query once, which sets IsValid and Message. GetValuesProvider, GetValues and GetDependencies
 * each open a new connection and read rows up to MaxSize. Their results go into one shared _cache,
 * keyed by a prefix, the evaluated query and the parameters. The cache is always written, but it
 * is only read when SystemVariables.CacheDataSource is set. DataSourceOdbc is a plugin whose run
 * steps do nothing.
 */
using IPSxCore;
using IPSxCore.Expression;
using System;
using System.Collections.Generic;
using System.Data.Odbc;
using System.Linq;
using System.Xml;
using WPFLocalizeExtension.Engine;

namespace DraneTia
{
    /// <summary>
    /// Settings and data provider for one ODBC query; it is created only through
    /// DataSourceOdbcFactory.Instance.
    /// </summary>
    public class DataSourceOdbcSettings : Settings, IDataSourceProvider
    {
        public string Name { get; set; }
        public string ConnectionString { get; set; }

        public StringExpression Sql { get; set; } = new StringExpression();

        /// <summary>
        /// Holds a plain-text query from the sqlcommand attribute, which Read turns into Sql only
        /// when no Sql element gave an expression.
        /// </summary>
        private string _sqlCommand;

        /// <summary>
        /// A value below 1 means there is no row limit in any of the query loops.
        /// </summary>
        private int _maxSize;
        public int MaxSize { get { return _maxSize; } set { _maxSize = value; } }

        private string _message;
        public string Message { get { return _message; } set { _message = value; OnPropertyChanged("Message"); } }

        /// <summary>
        /// Shared by all three query methods; the "#P:", "#V:" and "#D:" key prefixes keep their
        /// entries apart.
        /// </summary>
        private readonly Dictionary<string, object> _cache = new Dictionary<string, object>();

        internal DataSourceOdbcSettings()
            : base(DataSourceOdbcFactory.Instance)
        {
        }

        /// <summary>
        /// The clone gets an empty cache, no Message and no pending sqlcommand text.
        /// </summary>
        public override Object Clone()
        {
            var settings = new DataSourceOdbcSettings();
            settings.ConnectionString = ConnectionString;
            settings.Name = Name;
            settings.Sql = Sql?.Clone() as StringExpression;
            settings.MaxSize = MaxSize;
            return settings;
        }


        public override void Read(XmlReader xml)
        {
            if (xml.HasAttributes)
            {
                var str = xml.GetAttribute("maxSize");
                if (!string.IsNullOrEmpty(str))
                {
                    // If parsing fails, TryParse leaves _maxSize at 0, which means no limit.
                    int.TryParse(str, out _maxSize);
                }
                // Every attribute goes to SetOption as well; names it does not know, such as
                // maxSize, return false and are skipped.
                for (int i = 0; i < xml.AttributeCount; i++)
                {
                    xml.MoveToAttribute(i);
                    SetOption(xml.Name, xml.Value);
                }
                // Moves the reader from the last attribute back to the element, so the
                // IsEmptyElement and Depth checks below apply to it.
                xml.MoveToContent();
            }

            if (!xml.IsEmptyElement)
            {
                int startDepth = xml.Depth;
                while (xml.Read() && xml.Depth > startDepth)
                {
                    if (xml.NodeType == XmlNodeType.Element && xml.Name.Equals("Sql", StringComparison.InvariantCultureIgnoreCase))
                    {
                        // ReadString stops on the end tag, so the next Read reaches the node right after it.
                        Sql = new StringExpression(xml.ReadString());
                    }
                }
            }
            else
            {
                // Steps past the self-closing element so the caller continues at the next node.
                xml.Read();
            }

            if ((Sql == null || string.IsNullOrEmpty(Sql.Expression)) && _sqlCommand != null)
            {
                // Wraps the legacy text in quotes so it becomes a string literal expression;
                // sqlcommand="SELECT a FROM t" gives "\"SELECT a FROM t\"".
                Sql = new StringExpression("\"" + _sqlCommand + "\"");
            }
        }

        public override void Write(XmlWriter xml)
        {
            xml.WriteAttributeString("name", Name);
            // The connection string is stored through Crypto.Encrypt; SetOption passes only values
            // that start with "hash:" to Crypto.Decrypt.
            xml.WriteAttributeString("connectionString", Crypto.Encrypt(ConnectionString));

            // A MaxSize of 0 or less writes no attribute, so reading it back leaves the default of
            // no limit.
            if (this.MaxSize > 0)
            {
                xml.WriteAttributeString("maxSize", MaxSize.ToString());
            }

            Sql?.Write(xml, "Sql");
        }

        public override bool SetOption(string name, string value)
        {
            bool success = false;

            // Matching ignores case; both "datasourcename" and "connectionstring" set
            // ConnectionString.
            switch (name.ToLower())
            {
                case "name":
                    Name = value;
                    success = true;
                    break;

                case "datasourcename":
                case "connectionstring":
                    ConnectionString = value.StartsWith("hash:") ? Crypto.Decrypt(value) : value;
                    success = true;
                    break;

                case "sqlcommand":
                    _sqlCommand = value;
                    success = true;
                    break;
            }

            return success;
        }

        /// <summary>
        /// Runs the query once so that IsValid and Message reflect the current settings; it returns
        /// true even when the query fails.
        /// </summary>
        public bool RegisterDataSources()
        {
            DataSourceContext.Instance.Register(Name, this);
            Sql?.Parse();
            GetValuesProvider("");
            return true;
        }

        public IDataSourceValuesProvider GetValuesProvider(string parameter)
        {
            DataSourceValuesProvider result = null;
            OdbcConnection connection = null;
            OdbcDataReader reader = null;
            bool success = false;

            // An absent Sql or one with a parse error skips the query, returns null and leaves
            // IsValid false.
            if (Sql != null && !Sql.HasError)
            {
                Timer watch = Log.Start("Odbc.GetValuesProvider");

                try
                {
                    var qry = Sql.Evaluate(GlobalContext.Instance.Variables) as string;
                    var key = "#P:" + qry;

                    // On a cache hit no connection is opened, but Message and IsValid are still
                    // updated below.
                    if (SystemVariables.CacheDataSource && _cache.ContainsKey(key))
                    {
                        result = _cache[key] as DataSourceValuesProvider;
                    }

                    if (result == null)
                    {
                        result = new DataSourceValuesProvider();

                        connection = new OdbcConnection(ConnectionString);
                        connection.Open();

                        var command = new OdbcCommand(qry, connection);
                        reader = command.ExecuteReader();

                        var index = 0;
                        // Only the first column is kept. With MaxSize 3, rows at index 0, 1 and 2
                        // are added; at index 3 the test 3 > 3 fails and the loop stops.
                        while (reader.Read() && (MaxSize < 1 || MaxSize > index))
                        {
                            result.Add(reader[0].ToString());
                            index++;
                        }

                        // The result is stored even when caching is off, so a later switch to
                        // caching returns it.
                        _cache[key] = result;
                    }

                    Message = string.Format(Babl.GetString("RowRetrieved"), result.Values.Count());

                    success = true;
                }
                catch (Exception ex)
                {
                    // On failure IsValid ends up false, and the returned provider may be null or
                    // only partly filled.
                    Message = ex.Message;
                }
                finally
                {
                    // Runs on success and failure alike, after Message has been set.
                    Friend?.Update();

                    reader?.Close();
                    connection?.Close();

                    reader?.Dispose();
                    connection?.Dispose();
                }

                Log.Stop(watch);
            }

            IsValid = success;
            return result;
        }

        public object GetValues(string parameter)
        {
            if (Sql == null)
            {
                return null;
            }

            // An empty parameter becomes "0", which the next step turns into column 0 of a
            // single-column list.
            if (string.IsNullOrEmpty(parameter))
            {
                parameter = "0";
            }

            var original = parameter;
            int labelIndex = -1;
            int valueIndex;

            var colon = parameter.IndexOf(":", StringComparison.InvariantCultureIgnoreCase);
            // Only the text after the first colon counts, and only if that colon is not the first
            // character. "x:2" gives "2"; "2" or ":2" gives "0".
            parameter = colon > 0 ? parameter.Substring(colon + 1) : "0";

            int.TryParse(parameter, out valueIndex);

            colon = parameter.IndexOf(":", StringComparison.InvariantCultureIgnoreCase);
            // A second colon chooses label/value pairs: "x:1:3" makes the first TryParse fail to
            // 0, then gives labelIndex 1 and valueIndex 3.
            if (colon > 0)
            {
                int.TryParse(parameter.Substring(0, colon), out labelIndex);
                int.TryParse(parameter.Substring(colon + 1), out valueIndex);
            }

            // This happens, for example, with "x:-1": there is no label and the value index is
            // negative.
            if (labelIndex < 0 && valueIndex < 0)
            {
                return null;
            }

            object result = null;
            OdbcConnection connection = null;
            OdbcDataReader reader = null;
            var watch = Log.Start("Odbc.GetValues");

            try
            {
                var qry = Sql.Evaluate(GlobalContext.Instance.Variables) as string;
                // The raw parameter is part of the key, so "x:2" and "y:2" are cached as separate
                // entries.
                var key = "#V:" + original + "::" + qry;

                if (SystemVariables.CacheDataSource && _cache.ContainsKey(key))
                {
                    return _cache[key];
                }

                connection = new OdbcConnection(ConnectionString);
                connection.Open();

                var command = new OdbcCommand(qry, connection);
                reader = command.ExecuteReader();
                int index = 0;

                if (labelIndex > -1 && valueIndex > -1)
                {
                    var values = new List<KeyValuePair<string, string>>();

                    while (reader.Read() && (MaxSize < 1 || MaxSize > index))
                    {
                        // Rows without the requested columns are skipped, but they still count
                        // towards MaxSize.
                        if (labelIndex < reader.FieldCount && valueIndex < reader.FieldCount)
                        {
                            values.Add(new KeyValuePair<string, string>(reader[labelIndex].ToString(), reader[valueIndex].ToString()));
                        }

                        index++;
                    }

                    result = values;
                }
                else
                {
                    var values = new List<string>();

                    while (reader.Read() && (MaxSize < 1 || MaxSize > index))
                    {
                        if (valueIndex < reader.FieldCount)
                        {
                            values.Add(reader[valueIndex].ToString());
                        }

                        index++;
                    }

                    result = values;
                }

                // Only reached after a complete read; on an exception the result stays null and
                // nothing is cached.
                _cache[key] = result;
            }
            catch (Exception ex)
            {
                Log.TraceException(ex);
            }
            finally
            {
                reader?.Close();
                connection?.Close();

                reader?.Dispose();
                connection?.Dispose();

                Log.Stop(watch);
            }

            return result;
        }

        public List<Variable> GetVariables()
        {
            return Sql?.DependsOn();
        }

        /// <summary>
        /// Returns every column of the rows whose value column matches value exactly as text. Keys
        /// are column numbers as strings, and repeated matches are joined with ";".
        /// </summary>
        public Dictionary<string, object> GetDependencies(string parameter, string label, string value)
        {
            if (Sql == null)
            {
                return null;
            }

            if (string.IsNullOrEmpty(parameter))
            {
                parameter = "0";
            }

            var original = parameter;
            var colon = parameter.IndexOf(":", StringComparison.InvariantCultureIgnoreCase);
            parameter = colon > 0 ? parameter.Substring(colon + 1) : "0";

            // Only the number after the first colon is used. "x:1:3" gives valueIndex 1, and a
            // non-number gives 0.
            colon = parameter.IndexOf(":", StringComparison.InvariantCultureIgnoreCase);
            if (colon > 0)
            {
                parameter = parameter.Substring(0, colon);
            }

            int.TryParse(parameter, out int valueIndex);

            OdbcConnection connection = null;
            OdbcDataReader reader = null;
            // Created before the query, so a failure returns an empty or partly filled dictionary,
            // which is not cached.
            var result = new Dictionary<string, object>();
            var watch = Log.Start("Odbc.GetDependencies");

            try
            {
                var qry = Sql.Evaluate(GlobalContext.Instance.Variables) as string;
                // label takes no part in the query; it only makes the cache key different.
                var key = "#D:" + original + "::" + label + "::" + value + "::" + qry;

                if (SystemVariables.CacheDataSource && _cache.ContainsKey(key))
                {
                    return _cache[key] as Dictionary<string, object>;
                }

                connection = new OdbcConnection(ConnectionString);
                connection.Open();

                var command = new OdbcCommand(qry, connection);
                reader = command.ExecuteReader();

                var index = 0;
                while (reader.Read() && (MaxSize < 1 || MaxSize > index))
                {
                    if (valueIndex < reader.FieldCount && reader[valueIndex].ToString() == value)
                    {
                        for (int c = 0; c < reader.FieldCount; c++)
                        {
                            if (result.ContainsKey(c.ToString()))
                            {
                                // With two matching rows whose column 2 holds "a" and "b", key "2"
                                // ends up as "a;b".
                                result[c.ToString()] = result[c.ToString()]?.ToString() + ";" + reader[c]?.ToString();
                            }
                            else
                            {
                                result[c.ToString()] = reader[c].ToString();
                            }
                        }
                    }

                    index++;
                }

                _cache[key] = result;
            }
            catch (Exception ex)
            {
                Log.TraceException(ex);
            }
            finally
            {
                reader?.Close();
                connection?.Close();

                reader?.Dispose();
                connection?.Dispose();

                Log.Stop(watch);
            }

            return result;
        }

        /// <summary>
        /// Through this provider, removing, editing and inserting items and reading or setting rows
        /// always report failure with false, null or -1.
        /// </summary>
        public bool RemoveItem(string parameter, string id)
        {
            return false;
        }

        public bool EditItem(string parameter, string oldKey, string key, string value)
        {
            return false;
        }

        public bool InsertItem(string parameter, string afterKey, string key, string value)
        {
            return false;
        }

        public IList<string> GetRow(string parameter, string id)
        {
            return null;
        }

        public int SetRow(string parameter, string id, string[] content, int uniqueColumnIndex)
        {
            return -1;
        }

        public string GetProviderName()
        {
            return this.DisplayName;
        }

        /// <summary>
        /// Depends only on IsValid, which GetValuesProvider and the editor's ExpressionChanged set.
        /// </summary>
        public override bool HasError
        {
            get
            {
                return !IsValid;
            }
        }
    }

    /// <summary>
    /// Plugin wrapper: Begin only wraps the settings in a Context, and Run, End, Abort and Free do
    /// nothing. The queries run through the settings' provider methods.
    /// </summary>
    class DataSourceOdbc : Plugin
    {
        private class Context : IPluginContext
        {
            public Context(Settings settings)
                : base(settings)
            {
            }
        }

        public override PluginFactory Factory
        {
            get { return DataSourceOdbcFactory.Instance; }
        }

        public override IPluginContext Begin(Settings settings)
        {
            return new Context(settings);
        }

        public override void Run(IPluginContext context)
        {
        }

        public override void End(IPluginContext context)
        {
        }

        public override void Abort(IPluginContext context)
        {
        }

        public override void Free(IPluginContext context)
        {
        }
    }
}
