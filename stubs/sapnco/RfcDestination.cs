// Stand-in for the SAP .NET Connector 3 (sapnco): destinations, the repository of function modules
// and the RFC call. No SAP system can be had here, so a system is a folder: the folder named by the
// environment variable SAPNCO_SYSTEMS (else the current folder) holds one folder per system, named
// after the destination's application or message server host, or after the name of a destination
// configured beforehand. A function module of the system is a folder below it with the module's name
// ("/PSIDDI/CONNECT" is PSIDDI/CONNECT). Invoke stores the tables the call was sent in that folder,
// one XML file per call.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;

namespace SAP.Middleware.Connector
{
    public static class RfcDestinationManager
    {
        internal static string Systems => Environment.GetEnvironmentVariable("SAPNCO_SYSTEMS") ?? Environment.CurrentDirectory;

        /// <summary>A destination built from the parameters given: the system is the application server host, else the message server host.</summary>
        public static RfcDestination GetDestination(RfcConfigParameters parameters)
        {
            var host = parameters.Get(RfcConfigParameters.AppServerHost) ?? parameters.Get(RfcConfigParameters.MessageServerHost);
            if (string.IsNullOrEmpty(host))
                throw new RfcConfigurationException("Neither an application server host nor a message server host is given");
            return new RfcDestination(parameters, Path.Combine(Systems, host));
        }

        /// <summary>A destination configured beforehand: the system folder of that name.</summary>
        public static RfcDestination GetDestination(string name)
        {
            var folder = Path.Combine(Systems, name);
            if (!Directory.Exists(folder))
                throw new RfcConfigurationException("No destination named '" + name + "' is configured");
            return new RfcDestination(new RfcConfigParameters { { RfcConfigParameters.Name, name } }, folder);
        }
    }

    public class RfcDestination
    {
        readonly RfcConfigParameters _parameters;
        readonly string _folder;

        internal RfcDestination(RfcConfigParameters parameters, string folder)
        {
            _parameters = parameters;
            _folder = folder;
            Repository = new RfcRepository(this);
        }

        public RfcRepository Repository { get; }

        /// <summary>The folder of a function module of the system; the system and the module must exist.</summary>
        internal string FunctionFolder(string name)
        {
            if (!Directory.Exists(_folder))
                throw new RfcCommunicationException("The SAP system '" + Path.GetFileName(_folder) + "' cannot be reached");
            var folder = Path.Combine(_folder, name.Trim('/'));
            if (!Directory.Exists(folder))
                throw new RfcFunctionNotFoundException("Function module " + name + " not found");
            return folder;
        }

        /// <summary>Stores the call: the function, the logon data (not the password) and every row of every table.</summary>
        internal void Store(string name, Dictionary<string, RfcTable> tables)
        {
            var folder = FunctionFolder(name);
            var file = Path.Combine(folder, string.Format("call{0:0000}.xml", Directory.GetFiles(folder, "call*.xml").Length + 1));
            using (var w = XmlWriter.Create(file, new XmlWriterSettings { Indent = true }))
            {
                w.WriteStartElement("call");
                w.WriteAttributeString("function", name);
                foreach (var key in new[] { RfcConfigParameters.Client, RfcConfigParameters.User, RfcConfigParameters.Language })
                    if (_parameters.Get(key) != null)
                        w.WriteAttributeString(key.ToLowerInvariant(), _parameters.Get(key));
                foreach (var table in tables)
                {
                    w.WriteStartElement("table");
                    w.WriteAttributeString("name", table.Key);
                    foreach (var row in table.Value.Rows)
                    {
                        w.WriteStartElement("row");
                        foreach (var field in row)
                        {
                            w.WriteStartElement("field");
                            w.WriteAttributeString("name", field.Key);
                            if (field.Value is byte[] bytes)
                            {
                                w.WriteAttributeString("encoding", "base64");
                                w.WriteBase64(bytes, 0, bytes.Length);
                            }
                            else
                                w.WriteString(Convert.ToString(field.Value));
                            w.WriteEndElement();
                        }
                        w.WriteEndElement();
                    }
                    w.WriteEndElement();
                }
                w.WriteEndElement();
            }
        }
    }

    public class RfcRepository
    {
        readonly RfcDestination _destination;

        internal RfcRepository(RfcDestination destination)
        {
            _destination = destination;
        }

        public IRfcFunction CreateFunction(string name)
        {
            _destination.FunctionFolder(name);
            return new RfcFunction(name);
        }
    }

    public interface IRfcFunction
    {
        IRfcTable GetTable(string name);
        void Invoke(RfcDestination destination);
    }

    public interface IRfcTable
    {
        /// <summary>Adds a row and makes it the current one.</summary>
        void Append();

        /// <summary>Sets a field of the current row.</summary>
        void SetValue(string name, object value);
    }

    class RfcFunction : IRfcFunction
    {
        readonly string _name;
        readonly Dictionary<string, RfcTable> _tables = new Dictionary<string, RfcTable>();

        public RfcFunction(string name)
        {
            _name = name;
        }

        public IRfcTable GetTable(string name)
        {
            if (!_tables.TryGetValue(name, out var table))
                _tables[name] = table = new RfcTable();
            return table;
        }

        public void Invoke(RfcDestination destination) => destination.Store(_name, _tables);
    }

    class RfcTable : IRfcTable
    {
        public List<Dictionary<string, object>> Rows { get; } = new List<Dictionary<string, object>>();

        public void Append() => Rows.Add(new Dictionary<string, object>());

        public void SetValue(string name, object value)
        {
            if (Rows.Count == 0)
                throw new InvalidOperationException("The table has no current row");
            Rows.Last()[name] = value;
        }
    }
}
