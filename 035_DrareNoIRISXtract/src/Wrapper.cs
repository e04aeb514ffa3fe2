/*
 * Writes scanned batches into a folder tree under a server directory, driven by signals and
 * objects from the DrareNo.Base pipeline, and exposes an IRISXtract configuration (Config,
 * Connection, RuleSet, Rule) whose one connection attribute is "server". A StartBatch signal must
 * come before StartDocument, StartDocument before StartPage, and StartPage before AddObject,
 * because the batch name, the batch, document and page counters, and the types those signals set
 * are shared fields that later folder and file names are built from. End signals write para.dat
 * files, and EndBatch then drops an empty "<batch>.scanned" marker in the server's signal folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DrareNo.Base;

namespace DrareNo.IRISXtract
{
    /// <summary>
    /// Keeps the current batch, document and page position across calls, so one instance follows
    /// one signal stream in order.
    /// </summary>
    class Wrapper : DrareNo.Base.Wrapper
    {
        string _server = "";
        string _btcName = "";
        string _btcType = "";
        string _docType = "";
        /// <summary>
        /// Counts StartBatch signals over the instance's lifetime and is never reset, so it numbers
        /// the U folder of each batch.
        /// </summary>
        long _btcCount;
        long _docCount;
        long _pagCount;

        public Wrapper(ConfigBase config) :
        base(config)
        {
        }

        public override bool SetParameter(string label, string value)
        {
            Logger.TraceVerbose("IRISXtract.Wrapper.SetParameter:: \"" + label + "\"");

            // Labels the base class accepts are handled there first, so "server" is only looked at
            // here when the base rejects it.
            if (base.SetParameter(label, value))
                return true;
            if (label.Equals("server", StringComparison.InvariantCultureIgnoreCase))
            {
                // A value that differs only in case keeps the wrapper valid, but the new casing is
                // still stored.
                if (value == null || !value.Equals(_server, StringComparison.InvariantCultureIgnoreCase))
                    DoInvalidate();
                _server = value;
                return true;
            }
            return false;
        }

        public override string GetParameter(string label)
        {
            Logger.TraceVerbose("IRISXtract.Wrapper.GetParameter:: \"" + label + "\"");

            // An unknown label, or a null or empty one, yields an empty string rather than null.
            var result = "";
            if (String.IsNullOrEmpty(label))
                return result;
            if ("descriptor".Equals(label, StringComparison.InvariantCultureIgnoreCase))
            {
                result += "<descriptor>";

                result += "<step name=\"connection\">";
                result += "<parameter name=\"server\" type=\"url\"/>";
                result += "</step>";

                result += "</descriptor>";
            }
            // Not an else-if, so a label can match at most one block only because the two names
            // differ.
            if ("configuration".Equals(label, StringComparison.InvariantCultureIgnoreCase))
            {
                // The current server is written into the attribute XML-escaped.
                result += "<config target=\"DrareNo.IRISXtract.dll\">";

                result += "<connection name=\"(Default)\"";
                result += " server=\"" + System.Security.SecurityElement.Escape(_server) + "\">";

                result += "<ruleset name=\"(Default)\">";
                result += "<rule/>";
                result += "</ruleset>";

                result += "</connection>";

                result += "</config>";
            }
            return result;
        }

        protected override sealed bool DoValidation()
        {
            // The server setting must name an existing directory; otherwise validation fails with
            // an exception before the base checks run.
            if (!Directory.Exists(_server))
            {
                throw new ICException(ErrorCode.Unavailable, "Unavailable server",
                    "Unavailable server: " + _server + " doesn't exist");
            }

            return base.DoValidation();
        }

        /// <summary>
        /// Builds server\data\&lt;batch name&gt; for a batch, or adds U and D folders with 8-digit
        /// zero-padded counters for a document; for example, batch 3 and document 12 give
        /// ...\U00000003\D00000012.
        /// </summary>
        string GetPath(bool batch)
        {
            var ret = Path.Combine(_server, "data");
            ret = Path.Combine(ret, _btcName);
            if (batch)
                return ret;
            ret = Path.Combine(ret, String.Format("U{0:D8}", _btcCount));
            return Path.Combine(ret, String.Format("D{0:D8}", _docCount));
        }

        /// <summary>
        /// Creates the whole chain of missing folders in one call.
        /// </summary>
        void CreateFolder(bool batch)
        {
            var path = GetPath(batch);
            if (!Directory.Exists(path))
                Directory.CreateDirectory(path);
        }

        /// <summary>
        /// Overwrites para.dat in the batch or document folder, so that folder must already exist
        /// from the matching Start signal.
        /// </summary>
        void WriteParameters(Dictionary<string, string> fields, bool batch)
        {
            var path = Path.Combine(GetPath(batch), "para.dat");
            var type = batch ? _btcType : _docType;
            using (var stream = new StreamWriter(path))
            {
                foreach (var k in fields.Keys)
                {
                    // Only fields prefixed with the current type and a dot are written; with type
                    // "Invoice", key "Invoice.Number" becomes the line <Number>value</Number>.
                    if (k.StartsWith(type + "."))
                    {
                        var name = k.Substring(type.Length + 1);
                        var value = fields[k];
                        // The type field itself is skipped, compared in any case.
                        if (name.Equals("type", StringComparison.InvariantCultureIgnoreCase))
                            continue;
                        stream.WriteLine("<" + name + ">" + value + "</" + name + ">");
                    }
                }
            }
        }

        /// <summary>
        /// Dispatches on the "signal" variable; any signal outside the five handled names returns
        /// false.
        /// </summary>
        public override bool AddSignal<T>(T ruleSetBase, Evaluator evaluator, Dictionary<string, string> fields)
        {
            Logger.TraceVerbose("IRISXtract.Wrapper.AddSignal::");

            var signal = (string) evaluator.Variables["signal"];

            if (signal.Equals("StartBatch", StringComparison.InvariantCultureIgnoreCase))
            {
                _btcCount++;
                // Document numbering restarts with each batch, so the first document of every
                // batch gets D00000001.
                _docCount = 0;
                // A missing Batch.Type leaves the type null, and the signal is rejected before any
                // folder is made.
                fields.TryGetValue("Batch.Type", out _btcType);
                if (String.IsNullOrEmpty(_btcType))
                    return false;
                // The batch name is read without a check, so a missing "<type>.Name" field throws
                // here.
                _btcName = fields[_btcType + ".Name"];
                CreateFolder(true);
            }
            else
            if (signal.Equals("EndBatch", StringComparison.InvariantCultureIgnoreCase))
            {
                // Batch parameters are written before the marker file, so the marker only appears
                // once para.dat exists.
                WriteParameters(fields, true);

                var path = Path.Combine(_server, "signal");
                if (!Directory.Exists(path))
                    Directory.CreateDirectory(path);

                path = Path.Combine(path, _btcName + ".scanned");
                // The marker is an empty file; File.Create overwrites an existing marker of the
                // same name.
                using (File.Create(path))
                {
                }
            }
            else
            if (signal.Equals("StartDocument", StringComparison.InvariantCultureIgnoreCase))
            {
                _docCount++;
                // Pages restart per document, and StartPage increments before images arrive, so
                // the first page is numbered 1.
                _pagCount = 0;
                _docType = fields["Document.Type"];
                CreateFolder(false);
            }
            else
            if (signal.Equals("EndDocument", StringComparison.InvariantCultureIgnoreCase))
            {
                WriteParameters(fields, false);
            }
            else
            if (signal.Equals("StartPage", StringComparison.InvariantCultureIgnoreCase))
            {
                _pagCount++;
            }
            else
                return false;
            return true;
        }

        public override bool AddObject<T>(T ruleSetBase, Evaluator evaluator, Dictionary<string, string> fields,
            IEnumerable<string> files)
        {
            Logger.TraceVerbose("IRISXtract.Wrapper.AddObject::");

            // Only the first file is used, and having no file at all counts as success.
            var file = files.FirstOrDefault();
            if (String.IsNullOrEmpty(file))
                return true;
            string imgName = null;
            var type = (string)evaluator.Variables["type"];
            // Each group of type aliases maps to one side and colour suffix; for example, "Front
            // Color" on page 2 gives P00000002FC.jpg, while bitonal images go to .tif.
            if (type.Equals("FB", StringComparison.InvariantCultureIgnoreCase) ||
                type.Equals("FX", StringComparison.InvariantCultureIgnoreCase) ||
                type.Equals("FrontBitonal", StringComparison.InvariantCultureIgnoreCase) ||
                type.Equals("Front Bitonal", StringComparison.InvariantCultureIgnoreCase))
                imgName = String.Format("P{0:D8}FX.tif", _pagCount);
            if (type.Equals("RB", StringComparison.InvariantCultureIgnoreCase) ||
                type.Equals("RX", StringComparison.InvariantCultureIgnoreCase) ||
                type.Equals("RearBitonal", StringComparison.InvariantCultureIgnoreCase) ||
                type.Equals("Rear Bitonal", StringComparison.InvariantCultureIgnoreCase))
                imgName = String.Format("P{0:D8}RX.tif", _pagCount);
            if (type.Equals("FC", StringComparison.InvariantCultureIgnoreCase) ||
                type.Equals("FG", StringComparison.InvariantCultureIgnoreCase) ||
                type.Equals("FrontColor", StringComparison.InvariantCultureIgnoreCase) ||
                type.Equals("FrontGrayScale", StringComparison.InvariantCultureIgnoreCase) ||
                type.Equals("Front Color", StringComparison.InvariantCultureIgnoreCase) ||
                type.Equals("Front GrayScale", StringComparison.InvariantCultureIgnoreCase))
                imgName = String.Format("P{0:D8}FC.jpg", _pagCount);
            if (type.Equals("RC", StringComparison.InvariantCultureIgnoreCase) ||
                type.Equals("RG", StringComparison.InvariantCultureIgnoreCase) ||
                type.Equals("RearColor", StringComparison.InvariantCultureIgnoreCase) ||
                type.Equals("RearGrayScale", StringComparison.InvariantCultureIgnoreCase) ||
                type.Equals("Rear Color", StringComparison.InvariantCultureIgnoreCase) ||
                type.Equals("Rear GrayScale", StringComparison.InvariantCultureIgnoreCase))
                imgName = String.Format("P{0:D8}RC.jpg", _pagCount);
            // An image type outside these groups is ignored and still reported as handled.
            if (String.IsNullOrEmpty(imgName))
                return true;
            // A second image of the same kind for one page replaces the first.
            File.Copy(file, Path.Combine(GetPath(false), imgName), true);

            // This match is case-sensitive, unlike the type matching above.
            var attachment = "AttachedImage".Equals( (string)evaluator.Variables["name"]);
            if (!attachment)
                return true;

            // The marker is named after the current page, so it sits beside that page's images in
            // the document folder.
            var pageSaved = Path.Combine(GetPath(false), String.Format("P{0:D8}.dat", _pagCount));
            using (var stream = new StreamWriter(pageSaved))
            {
                stream.WriteLine("<Attachment>" + "true" + "</Attachment>");
            }

            return true;
        }

        /// <summary>
        /// Holds no state; each rule set creates one.
        /// </summary>
        public class Context
        {
        };
    };

    class Config : ConfigBase
    {
        /// <summary>
        /// "server" is the only connection attribute, and rules take no attributes.
        /// </summary>
        static readonly List<string> ConnectionAttrs = new List<string> { "server" };
        static readonly List<string> RuleAttrs = new List<string> { };

        public Config() :
            base("IRISXtract", "IRISXtract", ConnectionAttrs, RuleAttrs)
        {
        }

        protected override ConnectionBase CreateConnection(ConfigBase config)
        {
            return new Connection((Config)config);
        }

        public class Rule : RuleBase
        {
            public Rule(ConfigBase config) : base(config)
            {
            }

            public Rule(Rule rule) : base(rule)
            {
            }
        }

        public class RuleSet : RuleSetBase
        {
            /// <summary>
            /// Only the config-based constructor fills this field.
            /// </summary>
            internal Wrapper.Context Context;

            public RuleSet(ConfigBase config) : base(config)
            {
                Context = new Wrapper.Context();
            }

            public RuleSet(RuleSet ruleSet) : base(ruleSet)
            {
            }

            public override RuleBase CreateRule()
            {
                return new Rule(Config);
            }

            protected override RuleBase CopyRule(RuleBase rule)
            {
                return new Rule((Rule)rule);
            }
        }

        public class Connection : ConnectionBase
        {
            public string Server { get; set; }

            /// <summary>
            /// Every connection gets its own Wrapper as Target, so each keeps separate batch and
            /// page counters.
            /// </summary>
            public Connection(Config config) : base(config)
            {
                Server = "";
                Target = new Wrapper(config);
            }

            public Connection(Config config, Connection connection) : base(connection)
            {
                Server = connection.Server;
                Target = new Wrapper(config);
            }

            public override RuleSetBase CreateRuleSet()
            {
                return new RuleSet(Config);
            }

            protected override RuleSetBase CopyRuleSet(RuleSetBase ruleSet)
            {
                return new RuleSet((RuleSet)ruleSet);
            }

            /// <summary>
            /// Attributes other than "server" return null.
            /// </summary>
            protected override string GetAttribute(string label)
            {
                if (label.Equals("server", StringComparison.InvariantCultureIgnoreCase))
                    return Server;
                return null;
            }

            /// <summary>
            /// Every label is passed to the wrapper, not only "server", so base parameters set here
            /// reach it too.
            /// </summary>
            public override void SetAttribute(string label, string value)
            {
                if (label.Equals("server", StringComparison.InvariantCultureIgnoreCase))
                    Server = value;
                Target.SetParameter(label, value);
            }
        }

        /// <summary>
        /// Adds constants to the hardware key, passes the sum through Lrotl and Lrotr, choosing
        /// slightly different inputs by its parity, formats the two results as sixteen hex digits,
        /// and compares them with the given key ignoring case.
        /// </summary>
        public override bool CheckSoftwareKey(string key)
        {
            var hardwareKey = this.GetHardwareKey();
            var tmp = 0x60u + hardwareKey + 135226u;
            var tmp1 = ((tmp % 2) != 0) ? Lrotl(tmp + 5, 4) : Lrotl(tmp, 4);
            var tmp2 = ((tmp % 2) != 0) ? Lrotr(tmp, 2) : Lrotr(tmp - 10, 2);
            var softwareKey = string.Format("{0:x8}{1:x8}", tmp1, tmp2);
            return string.Compare(softwareKey, key, StringComparison.OrdinalIgnoreCase) == 0;
        }
    }
}
