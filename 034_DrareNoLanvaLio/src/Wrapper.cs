/*
 * Connects to a remote import service with OAuth tokens, lists the active import channels as
 * nodes, and pushes scanned content into the service as batches holding units, documents and
 * pages. Settings arrive through SetParameter, DoLogin turns the broker's tokens into a
 * connection, and that connection becomes a static ServiceFactory that every service call goes
 * through. AddSignal feeds start and end signals to HandleSignal, which opens batches and units
 * and commits on EndBatch, while AddObject creates documents and pages from files according to the
 * "formatId" option. Progress is kept per rule in _sbatches, so a rule must see StartBatch, then a
 * unit, then a document before pages can be added.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using DrareNo.Base;
using DrareNo.LanvaLio.Model;
using DrareNo.SharePoint365;
using TorroVan.Enums;
using LanvaLio.FiniteStateMachines;
using LanvaLio.Connection;
using LanvaLio.Messages;
using LanvaLio.Services;
using TorroVan.Types;
using Newtonsoft.Json.Linq;

namespace DrareNo.LanvaLio
{
    /// <summary>
    /// The connection settings live in instance fields, but the ServiceFactory they produce is a
    /// static property, so the last login of any instance decides which connection every instance
    /// uses.
    /// </summary>
    internal class Wrapper : OAuthWebWrapper
    {
        #region Local data

        /// <summary>
        /// An empty server means the OAuthBrokerDelegate getter builds no delegate, so GetLogins
        /// returns an empty list.
        /// </summary>
        private string _server = "";
        private string _database = "";
        /// <summary>
        /// Language code from the "language" parameter; it is passed to the broker delegate and
        /// mapped to _language by DoLogin.
        /// </summary>
        private string _culture = "EN";
        /// <summary>
        /// Chooses which localized label GetLabel prefers; it changes only when DoLogin sees FR,
        /// EN, DE or NL.
        /// </summary>
        private ELanguage _language = ELanguage.English;
        /// <summary>
        /// Cleared by DoInvalidate and DoLogout, so the next read of OAuthBrokerDelegate rebuilds
        /// it from the current _server and _culture.
        /// </summary>
        private OAuthBrokerDelegateBase _oauthBrokerDelegate;

        #endregion

        #region Public data

        /// <summary>
        /// Assigned on each DoLogin and read by GetService; being static, one instance shares it
        /// with all the others.
        /// </summary>
        private static ServiceFactory ServiceFactory { get; set; }

        public class Context
        {
            public MCode CurrentNode;
        }

        /// <summary>
        /// The delegate is built lazily, only when none is cached and a server is known; otherwise
        /// the cached value, or null, is returned. Building it also resets the inherited
        /// _oauthBroker field, and a non-empty OauthCallback is copied onto the new delegate.
        /// </summary>
        protected override OAuthBrokerDelegateBase OAuthBrokerDelegate
        {
            get
            {
                if (_oauthBrokerDelegate == null && !String.IsNullOrEmpty(_server))
                {
                    _oauthBroker = null;
                    _oauthBrokerDelegate = new OAuthBrokerDelegate(_server, _culture);
                    if (!String.IsNullOrEmpty(OauthCallback)) _oauthBrokerDelegate.Callback = OauthCallback;
                }
                return _oauthBrokerDelegate;
            }
        }

        /// <summary>
        /// Without a server there is no delegate, so this yields an empty list instead of calling
        /// the broker.
        /// </summary>
        public override List<string> GetLogins()
        {
            if (OAuthBrokerDelegate == null) return new List<string>();
            return OAuthBrokerDelegate.GetLogins(null, "pulse");
        }

        /// <summary>
        /// Progress of one rule's import: Code is set once the batch is started, CurrentUnit and
        /// CurrentDocument point at the latest unit and document, and Cd keeps the create data sent
        /// for the batch.
        /// </summary>
        private class StandardImportBatch
        {
            public MCode Code;
            public MSIBatchCreateData Cd;
            public MCode CurrentUnit;
            public MCode CurrentDocument;
        }

        public Wrapper(ConfigBase config) : base(config) { }

        /// <summary>
        /// "oauthUser" is the only label recognized, compared without regard to case; it falls back
        /// to User.Id when OauthUser is empty and stores that value in OauthUser. Any other label,
        /// and a null or empty one, gives "".
        /// </summary>
        public override string GetParameter(string label)
        {
            string ret = "";
            if (String.IsNullOrEmpty(label)) return ret;

            // Normalize label to lower case
            label = label.ToLower();
            if ("oauthUser".Equals(label, StringComparison.InvariantCultureIgnoreCase)) {
                if (String.IsNullOrEmpty(OauthUser) && User != null) OauthUser = User.Id;
                return OauthUser;
            }
            return ret;
        }

        /// <summary>
        /// The base class gets the first chance at each label; this class then handles server,
        /// database and language. A changed server drops the broker delegate, a changed database
        /// resets, and a changed language logs out. Unknown labels return false.
        /// </summary>
        public override bool SetParameter(string label, string value)
        {
            Logger.TraceVerbose("LanvaLio.Wrapper.SetParameter:: \"" + label + "\"");

            if (base.SetParameter(label, value)) return true;

            if (label.Equals("server", StringComparison.InvariantCultureIgnoreCase)) {
                if (value == null || !value.Equals(_server, StringComparison.InvariantCultureIgnoreCase)) DoInvalidate();
                _server = value;
                return true;
            }
            if (label.Equals("database", StringComparison.InvariantCultureIgnoreCase)) {
                if (value == null || !value.Equals(_database, StringComparison.InvariantCultureIgnoreCase)) DoReset();
                _database = value;
                return true;
            }
            if (label.Equals("language", StringComparison.InvariantCultureIgnoreCase)) {
                if (value == null || !value.Equals(_culture, StringComparison.InvariantCultureIgnoreCase)) DoLogout();
                _culture = value;
                return true;
            }

            return false;
        }

        /// <summary>
        /// The server address is checked with Tools.ValidateUri before the base validation runs.
        /// </summary>
        protected override sealed bool DoValidation()
        {
            Tools.ValidateUri(_server);
            return base.DoValidation();
        }

        /// <summary>
        /// Dropping the cached delegate makes the next OAuthBrokerDelegate read rebuild it for the
        /// current server.
        /// </summary>
        protected override sealed void DoInvalidate()
        {
            _oauthBrokerDelegate = null;
            base.DoInvalidate();
        }

        /// <summary>
        /// Reads the broker's token JSON and turns both expiry values from Unix milliseconds into
        /// local times before passing them to the connection. The database and language are applied
        /// before the ServiceFactory is built on that connection. If the connection still reports
        /// itself anonymous, the login fails with Unauthorized instead of reaching base.DoLogin.
        /// </summary>
        protected override sealed bool DoLogin()
        {
            var tokens = OAuthBroker.GetTokens().FromJson<AccessToken>();
            var connection = new global::LanvaLio.Connection.Connection(new Uri(_server));
            connection.Context.SetAuthentication(new AuthorizationTokens(tokens.Token, tokens.ExpiresAt.FromUnixTimeMillis().ToLocalTime(), tokens.RefreshToken, tokens.RefreshExpiresAt.FromUnixTimeMillis().ToLocalTime()));
            connection.Context.Database = _database;
            // Matching is on the upper-cased code, so "fr" selects French; a code such as "ES"
            // matches no case, leaving _language at its previous value and the connection language
            // unset here.
            switch (_culture.ToUpper())
            {
                case "FR":
                    connection.Context.Language = _language = ELanguage.French;
                    break;
                case "EN":
                    connection.Context.Language = _language = ELanguage.English;
                    break;
                case "DE":
                    connection.Context.Language = _language = ELanguage.German;
                    break;
                case "NL":
                    connection.Context.Language = _language = ELanguage.Dutch;
                    break;
            }

            ServiceFactory = new ServiceFactory(connection);
            if (ServiceFactory == null || ServiceFactory.Connection.IsAnonymous) throw new ICException(ErrorCode.Unauthorized, "Invalid connection", "Not connected");

            return base.DoLogin();
        }

        /// <summary>
        /// The broker delegate is dropped on every logout. Only a logged-in wrapper signs out and
        /// disposes the connection; the static ServiceFactory reference itself stays assigned.
        /// </summary>
        protected override sealed void DoLogout()
        {
            _oauthBrokerDelegate = null;
            if (IsLogged())
            {
                try
                {
                    // A failed sign-out is ignored so that Dispose in the finally block and
                    // base.DoLogout still run.
                    ServiceFactory?.Connection?.SignOut();
                }
                catch { }
                finally
                {
                    ServiceFactory?.Connection?.Dispose();
                }
            }

            base.DoLogout();
        }

        /// <summary>
        /// Keeps the last non-empty label seen and stops at the first non-empty one in _language.
        /// With labels EN "Invoices", FR "" and DE "Rechnungen" under French, the empty FR entry is
        /// skipped and "Rechnungen" is returned; under English the result is "Invoices". An empty
        /// or all-empty list gives "".
        /// </summary>
        private string GetLabel(IEnumerable<MLocalizedLabel> labels)
        {
            string ret = "";
            foreach (MLocalizedLabel l in labels)
            {
                if (String.IsNullOrEmpty(l.Value)) continue;
                ret = l.Value;
                if (l.Language == _language) break;
            }
            return ret;
        }

        /// <summary>
        /// Connects first and returns an empty list if that fails. The root (null or empty id) and
        /// ids starting with ":sibs" list the import channels; every other id gives an empty list.
        /// </summary>
        public override List<Node> GetNodes(string id)
        {
            Logger.TraceVerbose("LanvaLio.Wrapper.GetNodes:: \"" + id + "\"");

            var nodes = new List<Node>();
            if (!Connect()) return nodes;

            if (String.IsNullOrEmpty(id) || id.StartsWith(":sibs")) return GetStandardImportBatches();

            return nodes;
        }

        /// <summary>
        /// Searches with empty criteria, so every import channel is fetched and then filtered here.
        /// Each active channel becomes a ":sib" node whose id is the channel code and whose name is
        /// its localized label.
        /// </summary>
        private List<Node> GetStandardImportBatches()
        {
            var ret = new List<Node>();

            var channels = GetService<IImportChannelService>().Search(new MImportChannelSearchCriteria());
            foreach (var channel in channels)
            {
                // Only channels whose state equals Active are listed.
                if (!FSM<ImportChannelFSM.StateEnum, ImportChannelFSM.EventEnum>.Equals(channel.State, ImportChannelFSM.StateEnum.Active)) continue;

                var node = new Node
                {
                    Id = channel.Code.Code,
                    Type = ":sib",
                    Icon = "sib",
                    Name = GetLabel(channel.Labels)
                };
                ret.Add(node);
            }

            return ret;
        }

        /// <summary>
        /// Ids starting with ":sib:" gather the fields of every object type from
        /// GetObjectTypes(":sib:"). Any other id is looked up in a fixed list for the batch, unit,
        /// document and page levels, and unknown ids give no fields.
        /// </summary>
        public override List<IndexField> GetIndexFields(string id)
        {
            Logger.TraceVerbose("LanvaLio.Wrapper.GetIndexFields:: \"" + id + "\"");

            var fields = new List<IndexField>();
            if (!Connect()) return fields;
            if (String.IsNullOrEmpty(id)) return fields;

            // Manage full list of index for :sib
            if (id.StartsWith(":sib:"))
            {
                // Each object type id is passed back into this method, so it is resolved by the
                // switch below; an id that itself began with ":sib:" would recurse again.
                List<ObjectType> otypes = GetObjectTypes(":sib:");
                foreach (ObjectType ot in otypes)
                {
                    fields.AddRange(GetIndexFields(ot.Id));
                }

                return fields;
            }

            try
            {
                switch (id)
                {
                    case "SIB_BATCH":
                        fields.Add(new IndexField { Id = "IM_SIB_BATCH_F_EXTERNAL_ID", Name = "External Id", Type = "String" });
                        fields.Add(new IndexField { Id = "IM_SIB_BATCH_F_VARIABLES", Name = "Variables", Type = "String" });
                        break;
                    case "SIB_UNIT":
                        fields.Add(new IndexField { Id = "IM_SIB_UNIT_F_EXTERNAL_ID", Name = "External Id", Type = "String" });
                        fields.Add(new IndexField { Id = "IM_SIB_UNIT_F_VARIABLES", Name = "Variables", Type = "String" });
                        break;
                    case "SIB_DOCUMENT":
                        fields.Add(new IndexField { Id = "IM_SIB_DOCUMENT_F_EXTERNAL_ID", Name = "External Id", Type = "String" });
                        fields.Add(new IndexField { Id = "IM_SIB_DOCUMENT_F_FILENAME", Name = "Original filename", Type = "String" });
                        fields.Add(new IndexField { Id = "IM_SIB_DOCUMENT_F_VARIABLES", Name = "Variables", Type = "String" });
                        break;
                    case "SIB_PAGE":
                        fields.Add(new IndexField { Id = "IM_SIB_PAGE_F_EXTERNAL_ID", Name = "External Id", Type = "String" });
                        fields.Add(new IndexField { Id = "IM_SIB_PAGE_F_FILENAME", Name = "Original filename", Type = "String" });
                        fields.Add(new IndexField { Id = "IM_SIB_PAGE_F_VARIABLES", Name = "Variables", Type = "String" });
                        break;
                }
            }
            catch (SystemException syEx)
            {
                Logger.TraceException(syEx);
            }
            catch (Exception ex)
            {
                Logger.TraceException(ex);
            }

            return fields;
        }

        /// <summary>
        /// The rule set must be a Config.RuleSet, otherwise this fails as Fatal. Each rule whose
        /// object type starts with ":sib:" gets the signal. When handling fails, the batch is
        /// rolled back and a Fatal error is thrown whether or not the rollback succeeds, so the
        /// caller never receives false from this method.
        /// </summary>
        public override bool AddSignal<T>(T ruleSetBase, Evaluator evaluator, Dictionary<string, string> fields)
        {
            Logger.TraceVerbose("LanvaLio.Wrapper.AddSignal::");

            var ruleSet = ruleSetBase as Config.RuleSet;
            if (ruleSet == null) throw new ICException(ErrorCode.Fatal, "Internal error", "Provided ruleset is incompatible");

            foreach (var ruleBase in ruleSet.Rules)
            {
                var rule = (Config.Rule)ruleBase;
                if (!rule.ObjectType.StartsWith(":sib:")) continue;

                if (!HandleSignal(rule, evaluator, fields))
                {
                    // The signal is read only on the failure path, where it decides whether the
                    // rule's entry must be dropped before throwing.
                    var signal = (string)evaluator.Variables["signal"];
                    if (!RollbackBatch(rule))
                    {
                        // On EndBatch the entry is dropped even though rollback failed, so the
                        // next StartBatch for this rule starts clean. For other signals the entry
                        // stays; after a successful rollback it is null, which makes later calls
                        // on this rule do nothing until EndBatch removes it.
                        if (signal.Equals("EndBatch", StringComparison.InvariantCultureIgnoreCase)) _sbatches.Remove(rule);
                        throw new ICException(ErrorCode.Fatal, "Internal error", "Failed to rollback batch");
                    }
                    if (signal.Equals("EndBatch", StringComparison.InvariantCultureIgnoreCase)) _sbatches.Remove(rule);
                    throw new ICException(ErrorCode.Fatal, "Internal error", "Failed to handle signal");
                }
                // A handled EndBatch (committed, or swallowed after a rollback) drops the entry too.
                if (((string)evaluator.Variables["signal"]).Equals("EndBatch", StringComparison.InvariantCultureIgnoreCase)) _sbatches.Remove(rule);
            }

            return true;
        }

        /// <summary>
        /// Keyed by rule. A missing key means no batch has been started yet, and the entry is
        /// created on demand. A null value means the batch was rolled back. Entries are removed
        /// when AddSignal sees EndBatch.
        /// </summary>
        private readonly Dictionary<Config.Rule, StandardImportBatch> _sbatches = new Dictionary<Config.Rule, StandardImportBatch>();

        /// <summary>
        /// Files are materialized once because the single-file formats use only the first file and
        /// "tif" walks all of them. Each ":sib:" rule must have a "formatId" option. An unsupported
        /// format rolls back and throws NotSupported. ret holds the result of the last create call,
        /// so it stays false when no rule matches.
        /// </summary>
        public override bool AddObject<T>(T ruleSetBase, Evaluator evaluator, Dictionary<string, string> fields, IEnumerable<string> files)
        {
            Logger.TraceVerbose("LanvaLio.Wrapper.AddObject::");

            bool ret = false;
            IList<string> fileList = files as IList<string> ?? files.ToList();

            var ruleSet = ruleSetBase as Config.RuleSet;
            if (ruleSet == null) throw new ICException(ErrorCode.Fatal, "Internal error", "Provided ruleset is incompatible");

            // Cleared on every call before any rule is processed.
            ruleSet.Context.CurrentNode = null;

            foreach (var ruleBase in ruleSet.Rules)
            {
                var rule = (Config.Rule)ruleBase;
                if (!rule.ObjectType.StartsWith(":sib:")) continue;

                StandardImportBatch sib;
                try
                {
                    // A rule with no entry gets an empty one here. If AddObject runs before
                    // StartBatch, CreateDocument then reports "Start batch first", RollbackBatch
                    // only warns because no batch code exists, and the call throws "Failed to
                    // create document".
                    sib = GetStandardImportBatch(rule);
                }
                catch (ICException ex)
                {
                    // A rolled-back batch ends the whole call with success, so later rules in the
                    // set are not processed either.
                    if (ex.Code == ErrorCode.BadRequest) return true;
                    throw;
                }

                string format;
                if (!Config.Options.TryGetValue("formatId", out format) || String.IsNullOrEmpty(format))
                {
                    throw new ICException(ErrorCode.NotConfigured, "Missing configuration", "Missing option: \"formatId\"");
                }

                switch (format)
                {
                    case "pdf":
                    case "pdf-ihqc":
                    case "pdf-archive":
                    case "tif-multipage":
                        // These formats carry a whole document in one file, so only the first file
                        // is used, and an empty file list makes First() throw. Each call adds a
                        // new document to the current unit.
                        if (ret = CreateDocument(rule, evaluator, fields, fileList.First()))
                        {
                            continue;
                        }
                        if (!RollbackBatch(rule)) throw new ICException(ErrorCode.Fatal, "Internal error", "Failed to rollback batch");
                        throw new ICException(ErrorCode.Fatal, "Internal error", "Failed to create document");
                    case "tif":
                        // A document is created without content only when none is open;
                        // StartDocument clears CurrentDocument, so each document signal opens a
                        // fresh document for the pages that follow. With three files and no open
                        // document, this makes one empty document and then three pages, each
                        // uploading one file.
                        if (sib.CurrentDocument == null && !(ret = CreateDocument(rule, evaluator, fields, null)))
                        {
                            if (!RollbackBatch(rule)) throw new ICException(ErrorCode.Fatal, "Internal error", "Failed to rollback batch");
                            throw new ICException(ErrorCode.Fatal, "Internal error", "Failed to create document");
                        }
                        foreach (string file in fileList)
                        {
                            if (ret = CreatePage(rule, evaluator, fields, file)) continue;
                            if (!RollbackBatch(rule)) throw new ICException(ErrorCode.Fatal, "Internal error", "Failed to rollback batch");
                            throw new ICException(ErrorCode.Fatal, "Internal error", "Failed to create page");
                        }
                        continue;
                    default:
                        if (!RollbackBatch(rule)) throw new ICException(ErrorCode.Fatal, "Internal error", "Failed to rollback batch");
                        throw new ICException(ErrorCode.NotSupported, "Invalid format", format + " is not supported");
                }
            }

            return ret;
        }

        /// <summary>
        /// Returns the rule's existing progress, throws BadRequest if that batch was rolled back,
        /// or otherwise registers and returns a new empty entry.
        /// </summary>
        private StandardImportBatch GetStandardImportBatch(Config.Rule rule)
        {
            if (_sbatches.ContainsKey(rule))
            {
                if (_sbatches[rule] != null) return _sbatches[rule];
                throw new ICException(ErrorCode.BadRequest, "Invalid sequence", "Batch has been rolled back");
            }

            var sib = new StandardImportBatch();
            _sbatches.Add(rule, sib);
            return sib;
        }

        /// <summary>
        /// Replaces '.', '#' and spaces with underscores, so "Invoice no.#1" becomes
        /// "Invoice_no__1". A null label throws.
        /// </summary>
        private static string NormalizeLabel(string label)
        {
            string ret = label.Replace('.', '_');

            ret = ret.Replace('#', '_');
            ret = ret.Replace(' ', '_');

            return ret;
        }

        /// <summary>
        /// Doubles every backslash, so a value C:\in becomes C:\\in.
        /// </summary>
        private static string EscapeValue(string value)
        {
            string ret = value.Replace("\\", "\\\\");

            return ret;
        }

        /// <summary>
        /// Builds the variables JSON from three sources in order: the rule's fields, the incoming
        /// fields, then the evaluator variables. A later source overwrites an earlier one with the
        /// same normalized key. Afterwards, file and mime are filled in from the extension and
        /// mimetype variables when no source supplied them, and the object is wrapped as compact
        /// raw JSON.
        /// </summary>
        private static JRaw GetFields(Config.Rule rule, Evaluator evaluator, Dictionary<string, string> fields)
        {
            var ret = new JObject();
            bool isSetFile = false;
            bool isSetName = false;
            bool isSetType = false;
            bool isSetMime = false;

            // The default value comes from evaluating rule.Name, or the expression "name" when the
            // rule has no name; it feeds empty "_Label_" fields and the derived file name.
            string defaultField = evaluator.Evaluate(rule.Name.Length > 0 ? rule.Name : "name", fields);

            foreach (var field in rule.Fields)
            {
                string label = NormalizeLabel(field.Label);
                // Fields with an empty value expression are skipped entirely, so they never reach
                // the JSON.
                if (String.IsNullOrEmpty(field.Value)) continue;

                string value;
                // A value of the form "label#expression" overrides the key: in "Customer.Id#expr"
                // the text before the first '#' becomes the key "Customer_Id" and only "expr" is
                // evaluated. A field whose evaluation throws is silently left out.
                if (field.Value.Contains('#'))
                {
                    int sIndex = field.Value.IndexOf("#", StringComparison.Ordinal);
                    label = NormalizeLabel(field.Value.Substring(0, sIndex));
                    try
                    {
                        value = evaluator.Evaluate(field.Value.Substring(sIndex + 1), fields);
                    }
                    catch
                    {
                        continue;
                    }
                }
                else
                {
                    try
                    {
                        value = evaluator.Evaluate(field.Value, fields);
                    }
                    catch
                    {
                        continue;
                    }
                }

                if (label.Equals("file")) isSetFile = true;
                else if (label.Equals("name")) isSetName = true;
                else if (label.Equals("type")) isSetType = true;
                else if (label.Equals("mime")) isSetMime = true;
                else if (label.StartsWith("_Label_") && String.IsNullOrEmpty(value)) value = defaultField;

                ret[label] = value;
            }

            foreach (string label in fields.Keys)
            {
                string normalizedLabel = NormalizeLabel(label);
                string value = fields[label];

                if (normalizedLabel.Equals("file")) isSetFile = true;
                else if (normalizedLabel.Equals("name")) isSetName = true;
                else if (normalizedLabel.Equals("type")) isSetType = true;
                else if (normalizedLabel.Equals("mime")) isSetMime = true;

                ret[normalizedLabel] = value;
            }

            foreach (var field in evaluator.Variables)
            {
                string label = NormalizeLabel(field.Key);
                string value = field.Value.ToString();

                if (label.Equals("file")) isSetFile = true;
                else if (label.Equals("name")) isSetName = true;
                else if (label.Equals("type")) isSetType = true;
                else if (label.Equals("mime")) isSetMime = true;

                ret[label] = value;
            }


            // The file name is the default value followed directly by the extension variable, with
            // no separator added; a default of "scan01" and an extension of ".pdf" give
            // "scan01.pdf". An empty extension leaves the file name equal to the default value
            // alone.
            if (!isSetFile && evaluator.Variables.ContainsKey("extension"))
            {
                string extension = evaluator.Variables["extension"].ToString();
                ret["file"] = defaultField + extension;
            }

            // The "mimetype" variable keeps its own key in the loop above, so this is what maps it
            // onto the "mime" key.
            if (!isSetMime && evaluator.Variables.ContainsKey("mimetype"))
            {
                string mimetype = evaluator.Variables["mimetype"].ToString();
                ret["mime"] = mimetype;
            }

            if (!isSetName && evaluator.Variables.ContainsKey("name"))
            {
                string name = evaluator.Variables["name"].ToString();
                ret["name"] = name;
            }

            if (!isSetType && evaluator.Variables.ContainsKey("type"))
            {
                string type = evaluator.Variables["type"].ToString();
                ret["type"] = type;
            }

            return new JRaw(ret.ToString(Newtonsoft.Json.Formatting.None));
        }

        /// <summary>
        /// Non-":sib:" rules pass straight through. The "signal" and "name" variables are cast to
        /// string. StartBatch throws on failure instead of returning false, so AddSignal's rollback
        /// path is not taken for it. StartUnit and StartDocument can return false, EndBatch
        /// commits, the other end signals and StartPage only log, and any unrecognized signal
        /// returns true.
        /// </summary>
        private bool HandleSignal(Config.Rule rule, Evaluator evaluator, Dictionary<string, string> fields)
        {
            if (!rule.ObjectType.StartsWith(":sib:")) return true;

            string signal = (string)evaluator.Variables["signal"];
            string name = (string)evaluator.Variables["name"];

            if (signal.Equals("StartBatch", StringComparison.InvariantCultureIgnoreCase))
            {
                Logger.TraceLog(ErrorLevel.Info, ErrorCode.OK, "Starting batch " + name);
                MCode mcode = CreateBatch(rule, evaluator, fields);
                if (mcode == null)
                {
                    throw new ICException(ErrorCode.Fatal, "Internal error", "Failed to create batch");
                }
                Config.Debug("Start create batch " + mcode.Code + " succeeded");
            }

            if (signal.Equals("StartUnit", StringComparison.InvariantCultureIgnoreCase))
            {
                Logger.TraceLog(ErrorLevel.Info, ErrorCode.OK, "Starting unit " + name);
                if (!CreateUnit(rule, evaluator, fields))
                {
                    Config.Err(ErrorCode.Fatal, "Internal error", "Failed to create unit");
                    return false;
                }
            }

            if (signal.Equals("StartDocument", StringComparison.InvariantCultureIgnoreCase))
            {
                Logger.TraceLog(ErrorLevel.Info, ErrorCode.OK, "Starting document " + name);

                StandardImportBatch sib;
                try
                {
                    sib = GetStandardImportBatch(rule);
                }
                catch (ICException ex)
                {
                    // After a rollback, a document start is ignored and reported as handled.
                    if (ex.Code == ErrorCode.BadRequest) return true;
                    throw;
                }

                // A document needs an open unit, so one is created on demand when StartUnit was
                // never signalled.
                if (sib.CurrentUnit == null)
                {
                    if (!CreateUnit(rule, evaluator, fields))
                    {
                        Config.Err(ErrorCode.Fatal, "Internal error", "Failed to create unit");
                        return false;
                    }
                }
                // Clearing the document makes the next "tif" AddObject create a new document
                // instead of appending pages to the previous one.
                sib.CurrentDocument = null;
            }

            if (signal.Equals("StartPage", StringComparison.InvariantCultureIgnoreCase))
            {
                Logger.TraceLog(ErrorLevel.Info, ErrorCode.OK, "Starting page " + name);
            }

            if (signal.Equals("EndPage", StringComparison.InvariantCultureIgnoreCase))
            {
                Logger.TraceLog(ErrorLevel.Info, ErrorCode.OK, "Ending page " + name);
            }

            if (signal.Equals("EndDocument", StringComparison.InvariantCultureIgnoreCase))
            {
                Logger.TraceLog(ErrorLevel.Info, ErrorCode.OK, "Ending document " + name);
            }

            if (signal.Equals("EndUnit", StringComparison.InvariantCultureIgnoreCase))
            {
                Logger.TraceLog(ErrorLevel.Info, ErrorCode.OK, "Ending unit " + name);
            }

            if (signal.Equals("EndBatch", StringComparison.InvariantCultureIgnoreCase))
            {
                Logger.TraceLog(ErrorLevel.Info, ErrorCode.OK, "Ending batch " + name);
                // CommitBatch also reports success for a rolled-back batch, so EndBatch completes
                // and AddSignal drops the entry.
                if (CommitBatch(rule)) return true;

                Config.Err(ErrorCode.Fatal, "Internal error", "Failed to commit batch");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Sets the counter variable before building the fields so the value appears in the batch
        /// variables. The channel code is the object type minus its five-character ":sib:" prefix,
        /// so ":sib:INVOICES" gives "INVOICES". A service failure is logged and yields null,
        /// leaving sib.Code unchanged.
        /// </summary>
        private MCode CreateBatch(Config.Rule rule, Evaluator evaluator, Dictionary<string, string> fields)
        {
            evaluator.Variables["counter"] = String.Format("{0}", rule.Counter);
            // Not wrapped in a try block, so a rule whose batch was rolled back and not yet ended
            // throws BadRequest out of the StartBatch handling.
            StandardImportBatch sib = GetStandardImportBatch(rule);
            sib.Cd = new MSIBatchCreateData { ImportChannel = new MCode(rule.ObjectType.Substring(5)), Variables = GetFields(rule, evaluator, fields) };
            try
            {
                sib.Code = GetService<IStandardImportBatchService>().StartCreateBatch(sib.Cd);
            }
            catch (Exception ex)
            {
                Config.Err(ErrorCode.External, "External error", "Start create batch failed", ex);
                return null;
            }
            return sib.Code;
        }

        /// <summary>
        /// A rolled-back batch counts as success. Otherwise a started batch is required. The unit
        /// returned by AddUnit becomes CurrentUnit, and the result is true only if it is non-null.
        /// CurrentDocument is not touched here.
        /// </summary>
        private bool CreateUnit(Config.Rule rule, Evaluator evaluator, Dictionary<string, string> fields)
        {
            StandardImportBatch sib;
            try
            {
                sib = GetStandardImportBatch(rule);
            }
            catch (ICException ex)
            {
                if (ex.Code == ErrorCode.BadRequest) return true;
                throw;
            }

            if (sib.Code == null)
            {
                Config.Err(ErrorCode.BadRequest, "Invalid sequence", "Start batch first");
                return false;
            }

            evaluator.Variables["counter"] = String.Format("{0}", rule.Counter);
            var @if = new MSIUnitCreateData { Variables = GetFields(rule, evaluator, fields) };
            try
            {
                sib.CurrentUnit = GetService<IStandardImportBatchService>().AddUnit(sib.Code, @if);
            }
            catch (Exception ex)
            {
                Config.Err(ErrorCode.External, "External error", "Add unit failed on batch " + sib.Code.Code, ex);
                return false;
            }

            return sib.CurrentUnit != null;
        }

        /// <summary>
        /// The file variables are set before GetFields so they flow into the document's variables;
        /// "in/scan01.pdf" gives filename "scan01.pdf", its full path, its extension and the
        /// registry MIME type for ".pdf". A batch and a unit must already exist. The file content
        /// is uploaded only when a path is given.
        /// </summary>
        private bool CreateDocument(Config.Rule rule, Evaluator evaluator, Dictionary<string, string> fields, string path)
        {
            evaluator.Variables["counter"] = String.Format("{0}", rule.Counter);
            if (!String.IsNullOrEmpty(path))
            {
                evaluator.Variables["filename"] = Path.GetFileName(path);
                evaluator.Variables["filepath"] = Path.GetFullPath(path);
                evaluator.Variables["extension"] = GetFileExtension(path);

                String fileExtension = Path.GetExtension(path).ToLower();
                string mimeType = GetMimeTypeFromFileExtension(fileExtension);
                evaluator.Variables["mimetype"] = mimeType;
            }
            else
            {
                // The variables are blanked rather than removed, so values from an earlier file do
                // not leak into a document that has no content.
                evaluator.Variables["filename"] = "";
                evaluator.Variables["filepath"] = "";
                evaluator.Variables["extension"] = "";
                evaluator.Variables["mimetype"] = "";
            }

            StandardImportBatch sib;
            try
            {
                sib = GetStandardImportBatch(rule);
            }
            catch (ICException ex)
            {
                if (ex.Code == ErrorCode.BadRequest) return true;
                throw;
            }

            if (sib.Code == null)
            {
                Config.Err(ErrorCode.BadRequest, "Invalid sequence", "Start batch first");
                return false;
            }

            if (sib.CurrentUnit == null)
            {
                Config.Err(ErrorCode.BadRequest, "Invalid sequence", "Start unit first");
                return false;
            }

            var df = new MSIDocumentCreateData { Variables = GetFields(rule, evaluator, fields) };
            if (!String.IsNullOrEmpty(path))
            {
                df.OriginalFilename = Path.GetFileName(path);
            }

            // This call sits outside any try block, so its failure propagates as an exception
            // instead of returning false.
            sib.CurrentDocument = GetService<IStandardImportBatchService>().AddDocument(sib.Code, sib.CurrentUnit, df);
            if (!String.IsNullOrEmpty(path))
            {
                // The binary content is disposed once the upload finishes or fails.
                using (var content = new BinaryData())
                {
                    content.SetFromFile(path, false);
                    try
                    {
                        GetService<IStandardImportBatchService>().UploadDocument(sib.Code, sib.CurrentUnit, sib.CurrentDocument, content);
                    }
                    catch (Exception ex)
                    {
                        Config.Err(ErrorCode.External, "External error", "Upload document failed on batch " + sib.Code.Code + ", unit " + sib.CurrentUnit.Code, ex);
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// A null or empty path is treated as nothing to add and returns true. Otherwise the file
        /// variables are set, the page is attached to the current batch, unit and document, all of
        /// which must exist, and its file is uploaded. As with documents, only the upload failure
        /// is turned into false.
        /// </summary>
        private bool CreatePage(Config.Rule rule, Evaluator evaluator, Dictionary<string, string> fields, string path)
        {
            if (String.IsNullOrEmpty(path)) return true;

            evaluator.Variables["counter"] = String.Format("{0}", rule.Counter);
            evaluator.Variables["filename"] = Path.GetFileName(path);
            evaluator.Variables["filepath"] = Path.GetFullPath(path);
            evaluator.Variables["extension"] = GetFileExtension(path);

            string fileExtension = Path.GetExtension(path).ToLower();
            string mimeType = GetMimeTypeFromFileExtension(fileExtension);
            evaluator.Variables["mimetype"] = mimeType;

            StandardImportBatch sib;
            try
            {
                sib = GetStandardImportBatch(rule);
            }
            catch (ICException ex)
            {
                if (ex.Code == ErrorCode.BadRequest) return true;
                throw;
            }

            if (sib.Code == null)
            {
                Config.Err(ErrorCode.BadRequest, "Invalid sequence", "Start batch first");
                return false;
            }

            if (sib.CurrentUnit == null)
            {
                Config.Err(ErrorCode.BadRequest, "Invalid sequence", "Start unit first");
                return false;
            }

            if (sib.CurrentDocument == null)
            {
                Config.Err(ErrorCode.BadRequest, "Invalid sequence", "Start document first");
                return false;
            }

            string originalFilename = Path.GetFileName(path);
            var pf = new MSIPageCreateData { OriginalFilename = originalFilename, Variables = GetFields(rule, evaluator, fields) };
            var page = GetService<IStandardImportBatchService>().AddPage(sib.Code, sib.CurrentUnit, sib.CurrentDocument, pf);
            using (var content = new BinaryData())
            {
                content.SetFromFile(path, false);
                try
                {
                    GetService<IStandardImportBatchService>().UploadPage(sib.Code, sib.CurrentUnit, sib.CurrentDocument, page, content);
                }
                catch (Exception ex)
                {
                    Config.Err(ErrorCode.External, "External error", "Upload page failed on batch " + sib.Code.Code + ", unit " + sib.CurrentUnit.Code + ", document " + sib.CurrentDocument.Code, ex);
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// A rolled-back batch counts as committed, while a batch that was never started or fails
        /// to commit on the service returns false. The rule's entry is not removed here; AddSignal
        /// does that on EndBatch.
        /// </summary>
        private bool CommitBatch(Config.Rule rule)
        {
            StandardImportBatch sib;
            try
            {
                sib = GetStandardImportBatch(rule);
            }
            catch (ICException ex)
            {
                if (ex.Code == ErrorCode.BadRequest) return true;
                throw;
            }

            if (sib.Code == null)
            {
                Config.Err(ErrorCode.BadRequest, "Invalid sequence", "Batch not started");
                return false;
            }

            try
            {
                GetService<IStandardImportBatchService>().CommitBatch(sib.Code);
            }
            catch (Exception ex)
            {
                Config.Err(ErrorCode.External, "External error", "Commit batch " + sib.Code.Code + " failed", ex);
                return false;
            }

            return true;
        }

        /// <summary>
        /// A batch that is already rolled back, or was never started, needs no undo and returns
        /// true, the latter with a warning. After a successful service rollback the entry becomes
        /// null, so later calls for this rule see BadRequest. On failure the entry keeps its batch
        /// and false is returned.
        /// </summary>
        private bool RollbackBatch(Config.Rule rule)
        {
            StandardImportBatch sib;
            try
            {
                sib = GetStandardImportBatch(rule);
            }
            catch (ICException ex)
            {
                if (ex.Code == ErrorCode.BadRequest) return true;
                throw;
            }

            if (sib.Code == null)
            {
                Config.Warn(ErrorCode.BadRequest, "Invalid sequence", "Batch not started");
                return true;
            }

            try
            {
                Config.Debug("Rolling batch " + sib.Code.Code + " back");
                GetService<IStandardImportBatchService>().RollbackBatch(sib.Code);
                _sbatches[rule] = null;
            }
            catch (Exception ex)
            {
                Config.Err(ErrorCode.External, "External error", "Rollback batch " + sib.Code.Code + " failed", ex);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Every failure is rethrown as an External ICException with the original as its inner
        /// exception, including the Unauthorized error raised here when no login has set the
        /// factory.
        /// </summary>
        private static T GetService<T>() where T : IService
        {
            try
            {
                if (ServiceFactory == null) throw new ICException(ErrorCode.Unauthorized, "Invalid connection", "Current service factory is null");

                var service = ServiceFactory.GetService<T>();
                if (service == null) throw new ICException(ErrorCode.Unexpected, "Unexpected error", "Service is null");

                return service;
            }
            catch (Exception ex)
            {
                throw new ICException(ErrorCode.External, "External error", "Error retrieving service", ex);
            }
        }

        /// <summary>
        /// Reads the "Content Type" value under the extension's HKEY_CLASSES_ROOT key, using the
        /// lower-cased, dot-prefixed extension the callers pass. A missing key or value gives
        /// "application/unknown".
        /// </summary>
        private static string GetMimeTypeFromFileExtension(string fileExtension)
        {
            string mimeType = "application/unknown";

            Microsoft.Win32.RegistryKey regKey = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(fileExtension);
            if (regKey?.GetValue("Content Type") != null)
                mimeType = regKey.GetValue("Content Type").ToString();

            return mimeType;
        }

        #endregion
    }
}
