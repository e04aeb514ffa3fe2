/*
 * Adapts the generic target calls to an ISap back end. SetParameter stores the server, username,
 * password and emulation flag, and a changed credential drops the current ISap through DoLogout.
 * DoLogin then builds a new one, EmulationSap or PsiSap depending on the flag, and connects it.
 * AddObject turns the incoming fields and files into one Upload call per rule and needs _sap to
 * have been set by a successful DoLogin. GetParameter returns either a descriptor of the required
 * settings or configuration XML rebuilt from the current values.
 */
namespace DrareNo.SAP
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;
    using Base;


    internal class Wrapper : Base.Wrapper
    {
        private string _server;
        private ISap _sap;
        private bool _emulation;
        private string _username;
        private string _password;

        /// <summary>
        /// _server stays null until it is set, and _emulation starts false, so PsiSap is used by
        /// default.
        /// </summary>
        public Wrapper(ConfigBase config) :
            base(config)
        {
            _username = "";
            _password = "";
        }


        /// <summary>
        /// Labels are compared case-insensitively. A null, empty or unrecognised label gives an
        /// empty string.
        /// </summary>
        public override string GetParameter(string label)
        {
            Logger.TraceVerbose($@"SAP.Wrapper.GetParameter:: ""{label}""");
            var result = "";
            if (string.IsNullOrEmpty(label))
                return result;

            label = label.ToLower();
            if ("descriptor".Equals(label, StringComparison.InvariantCultureIgnoreCase))
            {
                // Fixed descriptor: a connection step asking for server, username and password,
                // followed by an optional objectType step.
                result += "<descriptor>";
                result += "<step name=\"connection\">";
                result += "<parameter name=\"server\" type=\"server\"/>";
                result += "<parameter name=\"username\" type=\"username\"/>";
                result += "<parameter name=\"password\" type=\"password\"/>";
                result += "</step>";
                result += "<step name=\"objectType\" optional=\"true\"/>";
                result += "</descriptor>";
            }

            if ("configuration".Equals(label, StringComparison.InvariantCultureIgnoreCase))
            {

                // The password is encrypted, so the XML never holds the plain text; the encrypted
                // form is inserted without escaping.
                var password = Crypto.Encrypt(_password);
                result += "<config target=\"DrareNo.SAP.dll\">";
                result += $"<connection name=\"(Default)\"";
                result += $" server=\"{System.Security.SecurityElement.Escape(_server)}\"";
                result += $" username=\"{System.Security.SecurityElement.Escape(_username)}\"";
                result += $" password=\"{password}\">";
                result += $"<ruleset name=\"(Default)\">";
                result += $"<rule";
                // The name attribute is left out when ObjectName is "name" in any letter case.
                if (!ObjectName.Equals("name", StringComparison.InvariantCultureIgnoreCase))
                    result += $" name=\"{System.Security.SecurityElement.Escape(ObjectName)}\"";
                if (!string.IsNullOrEmpty(ObjectType))
                    result += $" type=\"{System.Security.SecurityElement.Escape(ObjectType)}\"";
                result += ">";
                result += WriteFields();
                result += "</rule>";
                result += "</ruleset>";
                result += "</connection>";
                result += "</config>";
            }

            return result;
        }


        /// <summary>
        /// Clearing _sap makes the next DoLogin build a fresh ISap from the current settings.
        /// </summary>
        protected sealed override void DoLogout()
        {
            _sap = null;
            base.DoLogout();
        }


        public override bool AddObject<T>(T ruleSetBase, Evaluator evaluator, Dictionary<string, string> fields, IEnumerable<string> files)
        {
            Logger.TraceVerbose($@"SAP.Wrapper.AddObject::");

            Config.Debug($@"Config XML: '{Config.ConfigurationXml}'");

            StringBuilder sb = new StringBuilder();
            sb.Append("Fields contains");
            foreach (var key in fields.Keys)
            {
                sb.Append("\nKey: '" + key + "' -> Value: '" + fields[key] + "'");
            }

            Config.Debug(sb.ToString());

            // The file sequence is read once into a list, because it is walked again for every
            // rule.
            var filesList = files as IList<string> ?? files.ToList();

            sb = new StringBuilder();
            sb.Append("Files contains ");
            foreach (var fileString in filesList)
            {
                sb.Append("\nFile: '" + fileString + "'");
            }

            Config.Debug(sb.ToString());


            // Only a Config.RuleSet is accepted; any other rule set raises a RuntimeError
            // ICException.
            if (!(ruleSetBase is Config.RuleSet ruleSet))
            {
                throw new ICException(ErrorCode.RuntimeError, "Internal error", "Provided ruleset is incompatible");
            }

            // Work through all rules in the RuleSet
            foreach (var rule in ruleSet.Rules)
            {
                var sapConfigRule = (Config.Rule)rule;
                // For each rule we build a fields dict to send
                Dictionary<string, string> fieldsToSend = new Dictionary<string, string>();
                Dictionary<string, string> filesToSend = new Dictionary<string, string>();

                Config.Debug("Add fields...");

                foreach (var key in fields.Keys)
                {
                    // The key needs at least one character before its first dot. For example,
                    // "Invoice.Amount" gives docType "Invoice" and field "Amount", sent as
                    // "Invoice.Header.0.Amount" if Config.Types has a type named exactly
                    // "Invoice". Keys with no dot or with a leading dot are skipped.
                    var dotIndex = key.IndexOf(".", StringComparison.Ordinal);
                    if (dotIndex >= 1)
                    {
                        var docType = key.Substring(0, dotIndex);
                        if (Config.Types.FirstOrDefault(t => t.Name == docType) != null)
                        {
                            // We found a valid document type
                            var fieldName = key.Substring(dotIndex + 1);
                            // We need to filter out all line item fields that have a #
                            if (!fieldName.Contains("#"))
                            {
                                var value = fields[key];
                                // Different source keys always map to different header keys, so
                                // this Add does not hit a duplicate.
                                fieldsToSend.Add($"{docType}.Header.0.{fieldName}", value);
                            }

                        }
                    }
                }

                // Now we also have to check if we have Line Item fields to pass
                var lineItems = Parser.GetLineItems(fields);
                foreach (var lineItem in lineItems.Keys)
                {
                    foreach (var key in lineItems[lineItem].Keys)
                    {
                        var dotIndex = key.IndexOf(".", StringComparison.Ordinal);
                        if (dotIndex >= 1)
                        {
                            var docType = key.Substring(0, dotIndex);
                            if (Config.Types.FirstOrDefault(t => t.Name == docType) != null)
                            {
                                // We found a valid document type
                                var fieldName = key.Substring(dotIndex + 1);
                                var value = lineItems[lineItem][key];
                                // For a line item keyed 1 that holds "Invoice.Qty", this adds
                                // "Invoice.LineItem.1.Qty". The "LineItem" segment keeps these
                                // keys apart from header keys.
                                fieldsToSend.Add($"{docType}.LineItem.{lineItem}.{fieldName}", value);

                            }
                        }
                    }
                }

                Config.Debug($@"Number of fields to upload: {fieldsToSend.Count}");

                Config.Debug("...Add fields");

                foreach (var fileString in filesList)
                {
                    Config.Debug($@"File: '{fileString}'...");

                    // These variables are set again for each file; later in this method they are
                    // only read for the debug dump.
                    evaluator.Variables["counter"] = $@"{sapConfigRule.Counter}";
                    evaluator.Variables["filename"] = System.IO.Path.GetFileName(fileString);
                    // GetFullPath resolves a relative path against the process's current
                    // directory.
                    evaluator.Variables["filepath"] = System.IO.Path.GetFullPath(fileString);
                    evaluator.Variables["extension"] = GetFileExtension(fileString);

                    sb = new StringBuilder();
                    foreach (var key in evaluator.Variables.Keys)
                    {
                        sb.Append($"\nKey '{key}' -> '{evaluator.Variables[key]}'");
                    }

                    Config.Debug(sb.ToString());

                    // The key is the path and the value is the bare file name. If the same path
                    // appears twice in files, Add throws ArgumentException.
                    filesToSend.Add(fileString, System.IO.Path.GetFileName(fileString));

                    Config.Debug($@"...File '{fileString}'");
                }

                Config.Debug($@"Number of files to upload: {filesToSend.Count}");

                Config.Debug("...Add files");

                Config.Debug("Upload to SAP...");

                // Sends one upload per rule. On a failure the method returns at once: earlier
                // rules stay uploaded with their counters raised, and later rules are not
                // attempted.
                if (!_sap.Upload(Config, filesToSend, fieldsToSend))
                {
                    Config.Debug("...Upload to SAP failed");
                    return false;
                }

                Config.Debug("...Upload to SAP successful");

                // The counter goes up only after a successful upload, so the next file set sees a
                // counter one higher.
                sapConfigRule.Counter++;
            }

            return true;
        }


        public override bool SetParameter(string label, string value)
        {
            Logger.TraceVerbose($@"SAP.Wrapper.SetParameter:: ""{label}""");
            // The base class gets the label first; only labels it does not handle reach the
            // SAP-specific cases below.
            if (base.SetParameter(label, value)) return true;
            if (label.Equals("server", StringComparison.InvariantCultureIgnoreCase))
            {
                // A null value, or one that differs ignoring case, ends the session so that the
                // next login uses the new server.
                if (value == null || !value.Equals(_server, StringComparison.InvariantCultureIgnoreCase))
                    DoLogout();
                _server = value;
                return true;
            }
            if (label.Equals("username", StringComparison.InvariantCultureIgnoreCase))
            {
                if (value == null || !value.Equals(_username, StringComparison.InvariantCultureIgnoreCase))
                    DoLogout();
                _username = value;
                return true;
            }
            if (label.Equals("password", StringComparison.InvariantCultureIgnoreCase))
            {
                if (value == null || !value.Equals(_password, StringComparison.InvariantCultureIgnoreCase))
                    DoLogout();
                _password = value;
                return true;
            }
            if (label.Equals("emulation", StringComparison.InvariantCultureIgnoreCase))
            {

                // "true", "yes", "1"... switch emulation on; anything else, or none, off.
                _emulation = Tools.CreateLogical(value);
                return true;
            }
            return false;
        }


        /// <summary>
        /// _sap is created only when missing, but Connect runs on every login.
        /// </summary>
        protected sealed override bool DoLogin()
        {
            if (_sap == null)
            {
                if (_emulation)
                {
                    _sap = new EmulationSap();

                }
                else
                {
                    _sap = new PsiSap();
                }
            }

            // A failed connection throws ConnectionFailed instead of returning false, so this
            // method only ever returns true.
            if (!_sap.Connect(Config, _server, _username, _password))
                throw new ICException(ErrorCode.ConnectionFailed, "Invalid connection", "Unable to connect to " + _server);

            return true;
        }


        public override List<ObjectType> GetObjectTypes(string id)
        {
            Logger.TraceVerbose($@"SAP.Wrapper.GetObjectTypes:: ""{id}""");
            // id is not used. If the connection fails, the result is an empty list; otherwise it
            // is the single type "Document", which matches a new rule's default.
            if (!Connect()) return new List<ObjectType>();

            var result = new List<ObjectType>();
            result.Add(new ObjectType() { Id = "Document", Name = "Document" });
            return result;
        }


        /// <summary>
        /// An empty class; each RuleSet built from a config creates one instance of it.
        /// </summary>
        public class Context
        {
        }
    }

}
