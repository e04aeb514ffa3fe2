/*
 * Posts accounting transactions to QuickBooks through the QBFC16 session manager, driven by rule
 * sets whose fields map evaluated input values onto request fields. AddObject hands each rule to
 * CreateObject, which looks up the company file path in an XML list, runs a duplicate lookup
 * chosen by object type, builds one add request with header and line setters picked by the type's
 * prefix, then sends it in its own session. The session manager and company path are instance
 * state shared by all requests, so DoConnection must create the manager before any session begins,
 * and SetParameter calls DoLogout when a setting changes. GetObjectTypes, GetIndexFields and
 * GetList describe the postable types, their mappable fields and picklists.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using QBFC16Lib;

namespace DrareNo.QuickBooks
{
    /// <summary>
    /// Overrides the base wrapper's parameter, connection, reset, add, list, field and object-type
    /// hooks; the private Build and Set helpers below are reached only through CreateObject, while
    /// ReadCompanyPathFromXmlFile is also used by GetList for terms.
    /// </summary>
    internal class Wrapper : Base.Wrapper
    {
        /// <summary>
        /// Hands the configuration to the base wrapper; the QuickBooks settings stay null until
        /// SetParameter supplies them, and _companyPath starts empty.
        /// </summary>
        public Wrapper(Base.ConfigBase config)
            : base(config)
        {
        }

        /// <summary>
        /// Path of the XML file listing company names and company-file paths;
        /// ReadCompanyPathFromXmlFile reads it on every add and on the Terms list.
        /// </summary>
        private string _server;
        /// <summary>
        /// Name matched against the CompanyName column of that XML list to pick the company file to
        /// open.
        /// </summary>
        private string _companyname;
        /// <summary>
        /// These three settings are stored like the others, and a changed value ends the current
        /// login through DoLogout.
        /// </summary>
        private string _username;
        private string _password;
        private string _localhost;
        /// <summary>
        /// Created in DoConnection and reused by every request; each add, lookup or terms query
        /// begins and ends its own session on it, and DoReset closes its connection.
        /// </summary>
        private QBSessionManager _mySessionManager;
        /// <summary>
        /// Company file path given to BeginSession; every ReadCompanyPathFromXmlFile call
        /// overwrites it, so it holds the result of the most recent lookup.
        /// </summary>
        private string _companyPath = string.Empty;

        /// <summary>
        /// Lets the base class claim a label first; otherwise matches the five QuickBooks labels
        /// without regard to case. A new value that is null, or that differs from the stored one
        /// when case is ignored, triggers DoLogout before it is stored; for example changing server
        /// from C:\qb\list.xml to c:\QB\LIST.XML keeps the current login, while switching to
        /// another file logs out. Returns true for a handled label.
        /// </summary>
        public override bool SetParameter(string label, string value)
        {
            // A label the base handles never reaches the QuickBooks settings below.
            if (base.SetParameter(label, value))
                return true;

            if (label.Equals("server", StringComparison.InvariantCultureIgnoreCase))
            {
                // Null always counts as a change, even when the stored value is already null, so
                // clearing an unset server still calls DoLogout.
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

            if (label.Equals("localhost", StringComparison.InvariantCultureIgnoreCase))
            {
                if (value == null || !value.Equals(_localhost, StringComparison.InvariantCultureIgnoreCase))
                    DoLogout();
                _localhost = value;
                return true;
            }

            if (label.Equals("companyname", StringComparison.InvariantCultureIgnoreCase))
            {
                if (value == null || !value.Equals(_companyname, StringComparison.InvariantCultureIgnoreCase))
                    DoLogout();
                _companyname = value;
                return true;
            }

            // Any other label is reported as not handled, leaving it to the caller.
            return false;
        }

        /// <summary>
        /// Creates a new session manager and opens a connection; no company file is opened here,
        /// because each request begins its own session with the path looked up at that moment. Any
        /// failure, whether creating the manager or opening the connection, becomes an ICException
        /// with CannotConnect that keeps the original as inner exception. Returns true only when
        /// both steps succeed.
        /// </summary>
        protected sealed override bool DoConnection()
        {
            try
            {
                _mySessionManager = new QBSessionManager();
                // The first argument is the application id, left empty, and the second is the
                // fixed application name.
                _mySessionManager.OpenConnection("", "IRIS Export");
            }
            catch (Exception e)
            {
                throw new ICException(ErrorCode.CannotConnect, "Invalid connection", e);
            }
            return true;
        }

        /// <summary>
        /// Closes the connection before the base reset runs; the null check covers a reset that
        /// happens before any DoConnection.
        /// </summary>
        protected sealed override void DoReset()
        {
            _mySessionManager?.CloseConnection();
            base.DoReset();
        }

        #region Add

        /// <summary>
        /// Applies the rules of the set in order through CreateObject. Each rule posts its own
        /// transaction, so when one rule throws, the rules before it have already been sent to
        /// QuickBooks and the rules after it are not run. Returns true when no rule threw.
        /// </summary>
        public override bool AddObject<T>(T ruleSetBase, Base.Evaluator evaluator, Dictionary<string, string> fields, IEnumerable<string> files)
        {
            Logger.TraceVerbose("QuickBooks.Wrapper.AddObject::");
            
            // Only a Config.RuleSet is accepted; any other rule set type, or null, stops the add
            // with RulesetFail before anything is sent.
            var ruleSet = ruleSetBase as Config.RuleSet;
            if (ruleSet == null)
                throw new ICException(ErrorCode.RulesetFail, "Internal error", "Provided ruleset is incompatible");

            // Apply rules
            foreach (var rule in ruleSet.Rules)
                CreateObject((Config.Rule) rule, evaluator, fields);

            
            return true;
        }
        /// <summary>
        /// Finds the company file path for a company name in an XML file read into a DataSet. Only
        /// the first table is searched, and it needs CompanyName and FilePath columns. If no row
        /// matches, the company is refused: an empty path would open whichever company is open.
        /// </summary>
        private void ReadCompanyPathFromXmlFile(string filePath, string companyName)
        {
            try

            {
                // ReadXml infers the tables from the file; a missing or malformed file throws here
                // and leaves _companyPath unchanged.
                DataSet dataSet = new DataSet();
                dataSet.ReadXml(filePath); // Load the XML file
                                           // Assuming there is only one table, get the first table
                if (dataSet != null && dataSet.Tables.Count > 0)
                {
                    // Single quotes are doubled for the DataTable filter, so a name A'B becomes
                    // CompanyName='A''B', and a null name becomes CompanyName=''. When the name
                    // appears on several rows only the first matching row is used.
                    DataRow row = dataSet.Tables[0].Select($"CompanyName='{companyName?.Replace("'", "''")}'").FirstOrDefault();
                    // No matching row resets the path to empty; a FilePath cell holding DBNull
                    // also yields an empty string through Convert.ToString, and a table without a
                    // FilePath column throws from the indexer.
                    _companyPath = row != null ? Convert.ToString(row["FilePath"]) : string.Empty;
                }
                // The table-count test also stops a path left over from an earlier call from being
                // reused when the file produced no table.
                if (string.IsNullOrEmpty(_companyPath) || dataSet.Tables.Count == 0)
                    throw new ICException(ErrorCode.ConnectionInvalidDatabase, "Unknown company", "No company file for \"" + companyName + "\" in " + filePath);
            }
            catch (Exception ex)
            {
                // Every failure, including the ICException above, leaves this method; CreateObject
                // wraps non-ICException errors as RulesetFail, while GetList receives them
                // unchanged.
                throw ex;
            }
        }

        /// <summary>
        /// Handles one rule end to end: resolve the company file, run the duplicate lookup chosen
        /// by object type, then build and send the add request and log the created transaction. The
        /// lookup and the add each begin and end their own session, so a rule opens the company
        /// twice whenever a lookup query is sent. A found duplicate, a missing response or a status
        /// above 1 throws; ICExceptions pass through unchanged, anything else becomes RulesetFail,
        /// and EndSession is called in every outcome.
        /// </summary>
        private void CreateObject(Config.Rule rule, Base.Evaluator evaluator, Dictionary<string, string> fields)
        {
            // Set only when QuickBooks reports success; it decides whether AddFail is thrown at
            // the end.
            var bHasBill = false;
            // Fallback failure text, replaced below by the no-result or status text before AddFail
            // uses it.
            var message = "CreateObject failed";

            try
            {
                // The company path is read again for every rule, so an edit to the XML list or to
                // the server or companyname settings applies from the next rule on.
                ReadCompanyPathFromXmlFile(_server, _companyname);
                // Contains, not StartsWith: any type mentioning Credit gets the vendor credit
                // lookup. The CCC test must come before the CC test because "CCC Items" also
                // starts with "CC"; Checks types take their own branch, and every other type,
                // including Donations and the bill types Items and Expenses, falls to the bill
                // lookup.
                if (rule.ObjectType.Contains("Credit"))
                {
                    // Each lookup gets its own message set for US qbXML 16.0, separate from the
                    // add request built later, so the query is never sent together with the add.
                    var requestMsgSetCheck = _mySessionManager.CreateMsgSetRequest("US", 16, 0);
                    if (CreditCheckForDuplicatesRq(rule, evaluator, fields, requestMsgSetCheck))
                    {
                        // A match stops the rule before the add request exists, so nothing is
                        // posted for a duplicate.
                        throw new ICException(ErrorCode.ObjectExists, "Object already exists", "Transaction already exists");
                    }
                }
                else if(rule.ObjectType.StartsWith("CCC"))
                {
                    // Card credits pass the whole type; the shared lookup derives the CCC label
                    // prefix from its first word.
                    var requestMsgSetCheck = _mySessionManager.CreateMsgSetRequest("US", 16, 0);
                    if (CCCheckForDuplicatesRq(rule, evaluator, fields, requestMsgSetCheck))
                    {
                        throw new ICException(ErrorCode.ObjectExists, "Object already exists", "Transaction already exists");
                    }
                }
                else if(rule.ObjectType.StartsWith("CC"))
                {
                    // Reached only by types starting with CC but not CCC, such as CC Items, which
                    // give the CC label prefix.
                    var requestMsgSetCheck = _mySessionManager.CreateMsgSetRequest("US", 16, 0);
                    if (CCCheckForDuplicatesRq(rule, evaluator, fields, requestMsgSetCheck))
                    {
                        throw new ICException(ErrorCode.ObjectExists, "Object already exists", "Transaction already exists");
                    }
                }
                else if (rule.ObjectType.StartsWith("Checks"))
                {
                    var requestMsgSetCheck = _mySessionManager.CreateMsgSetRequest("US", 16, 0);
                    if (CCCheckForDuplicatesRq(rule, evaluator, fields, requestMsgSetCheck))
                    {
                        throw new ICException(ErrorCode.ObjectExists, "Object already exists", "Transaction already exists");
                    }
                }
                else
                {
                    // Donations land here too; BillCheckForDuplicatesRq looks for an unprefixed
                    // RefNumber label, which the D. donation labels do not match, so a donation is
                    // checked only when its rule maps RefNumber directly.
                    var requestMsgSetCheck = _mySessionManager.CreateMsgSetRequest("US", 16, 0);
                    if (BillCheckForDuplicatesRq(rule, evaluator, fields, requestMsgSetCheck))
                    {
                        throw new ICException(ErrorCode.ObjectExists, "Object already exists", "Transaction already exists");
                    }
                }
              

                // The add request uses a fresh message set, built after the lookup's session has
                // already ended.
                var requestMsgSet = _mySessionManager.CreateMsgSetRequest("US", 16, 0);

                // With roeContinue QuickBooks keeps processing later requests in a set after an
                // error; this set holds one add, whose status is read from the first response
                // below.
                requestMsgSet.Attributes.OnError = ENRqOnError.roeContinue;

                // CCC must be tested before CC, since "CCC Expenses".StartsWith("CC") is true and
                // would otherwise build a card charge. Types matching none of the prefixes go to
                // BuildBillAddRq, which accepts only Items and Expenses and throws
                // InvalidObjectType for anything else, including an empty type.
                if (rule.ObjectType.StartsWith("Credit"))
                {
                    BuildCreditAddRq(rule, evaluator, fields, requestMsgSet);
                }
                else if (rule.ObjectType.StartsWith("Checks"))
                {
                    BuildChecksAddRq(rule, evaluator, fields, requestMsgSet);
                }
                else if (rule.ObjectType.StartsWith("CCC"))
                {
                    BuildCCCAddRq(rule, evaluator, fields, requestMsgSet);
                }
                else if (rule.ObjectType.StartsWith("CC"))
                {
                    BuildCCAddRq(rule, evaluator, fields, requestMsgSet);
                }
                else if (rule.ObjectType.StartsWith("Donations"))
                {
                    BuildDonationAddRq(rule, evaluator, fields, requestMsgSet);
                }
                else
                {
                    BuildBillAddRq(rule, evaluator, fields, requestMsgSet);
                }

                // Opens the company file found above in whatever mode QuickBooks allows; the
                // finally block ends the session even when sending fails.
                _mySessionManager.BeginSession(_companyPath, ENOpenMode.omDontCare);
                // DoRequests sends the whole message set and returns one response per request, in
                // order.
                var responseMsgSet = _mySessionManager.DoRequests(requestMsgSet);
                // The null-conditional chain turns a missing response set or list into a null
                // response, reported as an add with no result.
                var response = responseMsgSet?.ResponseList?.GetAt(0);
                if (response == null)
                {
                    message = rule.ObjectType.Contains("Credit") ? "Add credit fails with no result" : "Add bill fails with no result";
                }
                else if (response.StatusCode <= 1)
                {
                    // Statuses at or below 1 count as success: 0 leads here to logging, while any
                    // status of 2 or more takes the failure branch with QuickBooks' status
                    // message.
                    bHasBill = true;
                    // The logging branches repeat the dispatch order so each Detail is cast to the
                    // return type of the request that was built; if the order diverged, the cast
                    // would throw InvalidCastException and be reported as RulesetFail even though
                    // the transaction was already added.
                    if (rule.ObjectType.StartsWith("CCC")) //Credit
                    {
                        var cccAddResponse = (ICreditCardCreditRet)response.Detail;
                        Config.Debug($"Credit Card Credit added: {cccAddResponse.TxnID.GetValue()} for the amount of: ${cccAddResponse.Amount.GetValue()} to {cccAddResponse.AccountRef.FullName.GetValue()} by Invoice No {cccAddResponse.RefNumber.GetValue()}");
                    }
                    else if (rule.ObjectType.StartsWith("CC")) //Charge
                    {
                        var ccAddResponse = (ICreditCardChargeRet)response.Detail;
                        Config.Debug($"Credit Card charge added: {ccAddResponse.TxnID.GetValue()} for the amount of: ${ccAddResponse.Amount.GetValue()} to {ccAddResponse.AccountRef.FullName.GetValue()} by Invoice No {ccAddResponse.RefNumber.GetValue()}");
                    }
                    else if (rule.ObjectType.StartsWith("Checks")) //Check
                    {
                        var ccAddResponse = (ICheckRet)response.Detail;
                        Config.Debug($"Check was added: {ccAddResponse.TxnID.GetValue()} for the amount of: ${ccAddResponse.Amount.GetValue()} to {ccAddResponse.AccountRef.FullName.GetValue()}");
                    }
                    else if (rule.ObjectType.StartsWith("Donations")) //Sales
                    {
                        // Sales receipts report TotalAmount and the customer rather than an
                        // account or vendor.
                        var invoiceResponse = (ISalesReceiptRet)response.Detail;
                        Config.Debug($"SalesRecipt/Donation: {invoiceResponse.TxnID.GetValue()} for the amount of: ${invoiceResponse.TotalAmount.GetValue()} by {invoiceResponse.CustomerRef.FullName.GetValue()}");
                    }
                    else if (!rule.ObjectType.Contains("Credit")) // Bill
                    {
                        var billResponse = (IBillRet)response.Detail;
                        Config.Debug($"Bill added: {billResponse.TxnID.GetValue()} for the amount of: ${billResponse.AmountDue.GetValue()} to the Vendor: {billResponse.VendorRef.FullName.GetValue()} by Invoice No {billResponse.RefNumber.GetValue()}");
                    }
                    else //Credit 
                    {
                        var creditResponse = (IVendorCreditRet)response.Detail;
                        Config.Debug($"Credit added: {creditResponse.TxnID.GetValue()} for the amount of: ${creditResponse.CreditAmount.GetValue()} to the Vendor: {creditResponse.VendorRef.FullName.GetValue()} by Invoice No {creditResponse.RefNumber.GetValue()}");
                    }
                    
                }
                else
                {
                    // The wording only separates Credit types; every other type, card and check
                    // types included, is reported with the bill text.
                    message = rule.ObjectType.Contains("Credit") ? $"Add credit fails with status {response.StatusCode}: {response.StatusMessage}" : $"Add bill fails with status {response.StatusCode}: {response.StatusMessage}";
                }

                // Error on missing object
                if(!bHasBill)
                {
                    // A null response and a failed status both end here, so the caller sees
                    // AddFail carrying the text chosen above.
                    throw new ICException(ErrorCode.AddFail, "External error", message);
                }
            }
            //need to keep this outer catch, required for the error to be formatted correctly
            catch (ICException) 
            {
                // Rethrowing unchanged keeps duplicates, field errors and AddFail under their own
                // codes instead of folding them into RulesetFail.
                throw;
            }
            catch (Exception e)
            {
                // Anything else, such as a failure inside DoRequests, a bad XML list or a null
                // object type, is wrapped as RulesetFail with the original kept as inner
                // exception.
                throw new ICException(ErrorCode.RulesetFail, "Internal error", "CreateObject failed", e);
            }
            finally
            {
                // Called in every outcome, including failures that occurred before BeginSession
                // was reached.
                _mySessionManager?.EndSession();
            }
        }

        /// <summary>
        /// Card charges ("CC"), card credits ("CCC") and checks ("Checks"): the prefix of the
        /// object type names the fields of the lookup.
        /// </summary>
        private bool CCCheckForDuplicatesRq(Config.Rule rule, Base.Evaluator evaluator, Dictionary<string, string> fields, IMsgSetRequest requestMsgSet)
        {
            // Split(' ')[0] takes the first word: "CC Items" gives CC, "CCC Expenses" gives CCC
            // and "Checks Items" gives Checks, and all three compare the payee through
            // PayeeEntityRef.FullName.
            return TxnCheckForDuplicatesRq(rule, evaluator, fields, requestMsgSet, rule.ObjectType.Split(' ')[0], "PayeeEntityRef.FullName");
        }

        /// <summary>
        /// Looks up transactions of the rule's kind by the evaluated reference number
        /// (prefix + "RefNumber") and counts one as a duplicate when its vendor or payee full name
        /// matches (prefix + nameLabel), as BillCheckForDuplicatesRq does for bills. Without both
        /// mappings (checks map no reference number) no query is sent and the result is false.
        /// </summary>
        private bool TxnCheckForDuplicatesRq(Config.Rule rule, Base.Evaluator evaluator, Dictionary<string, string> fields, IMsgSetRequest requestMsgSet, string prefix, string nameLabel)
        {
            // Labels are matched exactly and case-sensitively, and the first one wins when a rule
            // maps a label twice; for prefix CCC the labels sought are CCCRefNumber and
            // CCCPayeeEntityRef.FullName.
            var refNumberField = rule.Fields.FirstOrDefault(f => f.Label == prefix + "RefNumber");
            var nameField = rule.Fields.FirstOrDefault(f => f.Label == prefix + nameLabel);
            if (refNumberField == null || nameField == null)
                return false;

            try
            {
                // Both values are header values, so they are evaluated against the whole input
                // rather than a line.
                var valueRefNumber = evaluator.Evaluate(refNumberField.Value, fields);
                var valueName = evaluator.Evaluate(nameField.Value, fields);
                // The query kind follows the prefix; any prefix other than Credit, CCC or CC,
                // which in practice means Checks, queries checks.
                var query = prefix == "Credit" ? requestMsgSet.AppendVendorCreditQueryRq().ORTxnQuery
                    : prefix == "CCC" ? requestMsgSet.AppendCreditCardCreditQueryRq().ORTxnQuery
                    : prefix == "CC" ? requestMsgSet.AppendCreditCardChargeQueryRq().ORTxnQuery
                    : requestMsgSet.AppendCheckQueryRq().ORTxnQuery;
                // Only the reference number filters the query; the payee is compared afterwards on
                // the returned transactions, so one reference used by several payees returns them
                // all.
                query.RefNumberList.Add(valueRefNumber);

                // The lookup opens its own session on the company file resolved by CreateObject
                // just before.
                _mySessionManager.BeginSession(_companyPath, ENOpenMode.omDontCare);
                // Only the first response is read, since the message set holds just this one
                // query.
                var detail = _mySessionManager.DoRequests(requestMsgSet).ResponseList.GetAt(0).Detail;
                var names = new List<string>();
                // Whichever list type the Detail turns out to be contributes its names; for
                // example reference INV-7 returning credits for vendors A and B collects [A, B].
                if (detail is IVendorCreditRetList credits)
                    for (var i = 0; i < credits.Count; i++) names.Add(credits.GetAt(i).VendorRef.FullName.GetValue());
                if (detail is ICreditCardCreditRetList cardCredits)
                    for (var i = 0; i < cardCredits.Count; i++) names.Add(cardCredits.GetAt(i).PayeeEntityRef.FullName.GetValue());
                if (detail is ICreditCardChargeRetList charges)
                    for (var i = 0; i < charges.Count; i++) names.Add(charges.GetAt(i).PayeeEntityRef.FullName.GetValue());
                if (detail is ICheckRetList checks)
                    for (var i = 0; i < checks.Count; i++) names.Add(checks.GetAt(i).PayeeEntityRef.FullName.GetValue());

                // The comparison is exact and case-sensitive: a name B matches [A, B] and reports
                // a duplicate, while b does not. A null evaluated name never counts as a
                // duplicate.
                if (valueName == null || !names.Contains(valueName))
                    return false;
                // The duplicate is recorded through Config.Debug before returning true, which
                // CreateObject turns into ObjectExists.
                Config.Debug(ErrorCode.RulesetFail, "Internal error", "The transaction " + valueRefNumber + " for " + valueName + " already exists! Please Check that this is not a duplicate entry.", null);
                return true;
            }
            catch
            {
                // Ignore errors on regular fields
                return false;
            }
            finally
            {
                // Runs after every return inside the try as well, so the session is ended on the
                // no-match, match and error paths alike.
                _mySessionManager?.EndSession();
            }
        }

        /// <summary>
        /// Builds one credit card credit add request. Only the exact types CCC Items and CCC
        /// Expenses are accepted; both use the card credit header setter and differ only in whether
        /// item or expense lines are appended, and any other CCC type throws InvalidObjectType. Any
        /// exception from the setters, including their own ICExceptions for mandatory fields, is
        /// rewrapped as RulesetFail naming the object type, with the setter's exception kept as
        /// inner.
        /// </summary>
        private void BuildCCCAddRq(Config.Rule rule, Base.Evaluator evaluator, Dictionary<string, string> fields, IMsgSetRequest requestMsgSet)
        {
            if (string.IsNullOrEmpty(rule.ObjectType))
                throw new ICException(ErrorCode.InvalidObjectType, "Invalid object type", "Rule's object type is missing");

            if (rule.ObjectType.Equals("CCC Items"))
            {
                try
                {
                    // The add is appended to the message set first and then filled in place; if a
                    // setter throws, the partly filled add stays in the set, but the exception
                    // stops CreateObject before anything is sent.
                    var cccAdd = requestMsgSet.AppendCreditCardCreditAddRq();
                    // Set header fields
                    SetCCCHeaderFields(rule, evaluator, fields, cccAdd);
                    // The header setter reads whole-input values, while the line setter evaluates
                    // each input line separately.
                    SetCCCItemLineFields(rule, evaluator, fields, cccAdd);
                }
                catch (Exception e)
                {
                    throw new ICException(ErrorCode.RulesetFail, "Internal error", "BuildCreditAddRq failed on " + rule.ObjectType, e);
                }
            }
            else if (rule.ObjectType.Equals("CCC Expenses"))
            {
                try
                {
                    var cccAdd = requestMsgSet.AppendCreditCardCreditAddRq();
                    // Set header fields
                    SetCCCHeaderFields(rule, evaluator, fields, cccAdd);
                    // CCC Expenses appends expense lines instead of item lines, so a rule's
                    // CCCItemLine mappings are not read for this type.
                    SetCCCExpenseLineFields(rule, evaluator, fields, cccAdd);
                }
                catch (Exception e)
                {
                    throw new ICException(ErrorCode.RulesetFail, "Internal error", "BuildCreditAddRq failed on " + rule.ObjectType, e);
                }
            }
            else
                throw new ICException(ErrorCode.InvalidObjectType, "Invalid object type", "Invalid rule's object type: " + rule.ObjectType);
        }

        /// <summary>
        /// Builds one check add request for exactly Checks Items or Checks Expenses, using the
        /// check header setter and the matching line setter; any other Checks type throws
        /// InvalidObjectType, and setter failures are rewrapped as RulesetFail naming the type.
        /// </summary>
        private void BuildChecksAddRq(Config.Rule rule, Base.Evaluator evaluator, Dictionary<string, string> fields, IMsgSetRequest requestMsgSet)
        {
            if (string.IsNullOrEmpty(rule.ObjectType))
                throw new ICException(ErrorCode.InvalidObjectType, "Invalid object type", "Rule's object type is missing");

            if (rule.ObjectType.Equals("Checks Items"))
            {
                try
                {
                    // The check header setter writes account, payee, memo and date; no reference
                    // number is set on checks.
                    var cccAdd = requestMsgSet.AppendCheckAddRq();
                    // Set header fields
                    SetChecksHeaderFields(rule, evaluator, fields, cccAdd);
                    SetChecksItemLineFields(rule, evaluator, fields, cccAdd);
                }
                catch (Exception e)
                {
                    throw new ICException(ErrorCode.RulesetFail, "Internal error", "BuildCreditAddRq failed on " + rule.ObjectType, e);
                }
            }
            else if (rule.ObjectType.Equals("Checks Expenses"))
            {
                try
                {
                    var cccAdd = requestMsgSet.AppendCheckAddRq();
                    // Set header fields
                    SetChecksHeaderFields(rule, evaluator, fields, cccAdd);
                    // Every expense line of a check must map and evaluate both the account full
                    // name and the account list id, or the rule fails.
                    SetChecksExpenseLineFields(rule, evaluator, fields, cccAdd);
                }
                catch (Exception e)
                {
                    throw new ICException(ErrorCode.RulesetFail, "Internal error", "BuildCreditAddRq failed on " + rule.ObjectType, e);
                }
            }
            else
                throw new ICException(ErrorCode.InvalidObjectType, "Invalid object type", "Invalid rule's object type: " + rule.ObjectType);
        }

        /// <summary>
        /// Builds one credit card charge add request for exactly CC Items or CC Expenses with the
        /// CC header and line setters; any other type reaching here throws InvalidObjectType, and
        /// setter failures become RulesetFail naming the type.
        /// </summary>
        private void BuildCCAddRq(Config.Rule rule, Base.Evaluator evaluator, Dictionary<string, string> fields, IMsgSetRequest requestMsgSet)
        {
            if (string.IsNullOrEmpty(rule.ObjectType))
                throw new ICException(ErrorCode.InvalidObjectType, "Invalid object type", "Rule's object type is missing");

            if (rule.ObjectType.Equals("CC Items"))
            {
                try
                {
                    // A charge add is appended; the CC and CCC setters take different QBFC
                    // interfaces, so they cannot be swapped between these builders.
                    var cccAdd = requestMsgSet.AppendCreditCardChargeAddRq();
                    // Set header fields
                    SetCCHeaderFields(rule, evaluator, fields, cccAdd);
                    SetCCItemLineFields(rule, evaluator, fields, cccAdd);
                }
                catch (Exception e)
                {
                    throw new ICException(ErrorCode.RulesetFail, "Internal error", "BuildCreditAddRq failed on " + rule.ObjectType, e);
                }
            }
            else if (rule.ObjectType.Equals("CC Expenses"))
            {
                try
                {
                    var cccAdd = requestMsgSet.AppendCreditCardChargeAddRq();
                    // Set header fields
                    SetCCHeaderFields(rule, evaluator, fields, cccAdd);
                    SetCCExpenseLineFields(rule, evaluator, fields, cccAdd);
                }
                catch (Exception e)
                {
                    throw new ICException(ErrorCode.RulesetFail, "Internal error", "BuildCreditAddRq failed on " + rule.ObjectType, e);
                }
            }
            else
                throw new ICException(ErrorCode.InvalidObjectType, "Invalid object type", "Invalid rule's object type: " + rule.ObjectType);
        }

        /// <summary>
        /// Bill counterpart of TxnCheckForDuplicatesRq: appends a bill query filtered by the
        /// evaluated RefNumber and reports a duplicate when any returned bill has exactly the
        /// evaluated vendor full name. Only header labels, those not starting with ExpenseLine. or
        /// ItemLine., are searched. An unmapped RefNumber or VendorRef.FullName, a null vendor
        /// value, or any exception along the way gives false.
        /// </summary>
        private bool BillCheckForDuplicatesRq(Config.Rule rule, Base.Evaluator evaluator, Dictionary<string, string> fields, IMsgSetRequest requestMsgSet)
        {
            // The query is appended before knowing whether it will be sent; when a mapping is
            // missing the message set is simply discarded by the caller.
            var billQuery = requestMsgSet.AppendBillQueryRq();
            var billFields = rule.Fields.FindAll(f => !f.Label.StartsWith("ExpenseLine.") && !f.Label.StartsWith("ItemLine."));
            var refNumberField = billFields.FirstOrDefault(f => f.Label == "RefNumber");
            var vendorRefFullNameField = billFields.FirstOrDefault(f => f.Label == "VendorRef.FullName");
            var bHasPayment = false;

            if (refNumberField != null)
            {
                try
                {
                    var valueRefNumber = evaluator.Evaluate(refNumberField.Value, fields);

                    // The reference number filters on the QuickBooks side; the vendor is compared
                    // on the returned bills.
                    billQuery.ORBillQuery.RefNumberList.Add(valueRefNumber);

                    if (vendorRefFullNameField != null)
                    {
                        try
                        {
                            var valueVendorRefFullName = evaluator.Evaluate(vendorRefFullNameField.Value, fields);

                            // Only a null vendor value stops the send; an empty string still sends
                            // the query.
                            if(valueVendorRefFullName != null)
                            {
                                _mySessionManager.BeginSession(_companyPath, ENOpenMode.omDontCare);
                                var responseMsgSet = _mySessionManager.DoRequests(requestMsgSet);
                                var responseList = responseMsgSet.ResponseList;
                                var response = responseList.GetAt(0);
                                // A Detail that is not a bill list, such as on an error status,
                                // leaves the result false.
                                if (response.Detail is IBillRetList detail)
                                {
                                    for (var i = 0; i < detail.Count; i++)
                                    {
                                        var billRet = detail.GetAt(i);
                                        // Exact, case-sensitive comparison, as in the shared
                                        // lookup.
                                        if (billRet.VendorRef.FullName.GetValue() == valueVendorRefFullName)
                                        {
                                            // The loop keeps going after a match, so two matching
                                            // bills are logged twice but the result is still true.
                                            bHasPayment = true;
                                            Config.Debug(ErrorCode.RulesetFail, "Internal error", "The transaction " + valueRefNumber + " for " + valueVendorRefFullName + " already exists! Please Check that this is not a duplicate entry.", null);
                                        }
                                    }
                                }
                            }
                        }
                        catch
                        {
                            // Ignore errors on regular fields
                        }
                    }
                }
                catch
                {
                    // Ignore errors on regular fields
                }
                finally
                {
                    _mySessionManager?.EndSession();
                }
            }
            // False without any query when RefNumber is unmapped.
            return bHasPayment;
        }

        /// <summary>
        /// Builds one bill add request for exactly Expenses or Items, both sharing the bill header
        /// setter. Any other type, including one that matched no prefix in CreateObject, throws
        /// InvalidObjectType, and setter failures become RulesetFail naming the type.
        /// </summary>
        private void BuildBillAddRq(Config.Rule rule, Base.Evaluator evaluator, Dictionary<string, string> fields, IMsgSetRequest requestMsgSet)
        {
            // An empty type reaches this check from CreateObject, since it matches no prefix
            // there, and is rejected before any request is appended.
            if (string.IsNullOrEmpty(rule.ObjectType))
                throw new ICException(ErrorCode.InvalidObjectType, "Invalid object type", "Rule's object type is missing");

            if (rule.ObjectType.Equals("Expenses"))
            {
                try
                {
                    var billAdd = requestMsgSet.AppendBillAddRq();
                    // Set header fields
                    SetHeaderFields(rule, evaluator, fields, billAdd);
                    // Expenses appends expense lines from ExpenseLine. labels; ItemLine. mappings
                    // in the same rule are not read.
                    SetExpenseLineFields(rule, evaluator, fields, billAdd);
                }
                catch (Exception e)
                {
                    throw new ICException(ErrorCode.RulesetFail, "Internal error", "BuildBillAddRq failed on " + rule.ObjectType, e);
                }
            }
            else if (rule.ObjectType.Equals("Items"))
            {
                try
                {
                    var billAdd = requestMsgSet.AppendBillAddRq();
                    // Set header fields
                    SetHeaderFields(rule, evaluator, fields, billAdd);
                    // Items appends item lines, each preset to quantity 0 before its mappings are
                    // applied.
                    SetItemLineFields(rule, evaluator, fields, billAdd);
                }
                catch (Exception e)
                {
                    throw new ICException(ErrorCode.RulesetFail, "Internal error", "BuildBillAddRq failed on " + rule.ObjectType, e);
                }
            }
            else
                throw new ICException(ErrorCode.InvalidObjectType, "Invalid object type", "Invalid rule's object type: " + rule.ObjectType);
        }

        /// <summary>
        /// Vendor credits: by CreditRefNumber and CreditVendorRef.FullName.
        /// </summary>
        private bool CreditCheckForDuplicatesRq(Config.Rule rule, Base.Evaluator evaluator, Dictionary<string, string> fields, IMsgSetRequest requestMsgSet)
        {
            // A fixed prefix is used instead of the first word of the type, so every type
            // containing Credit is looked up as a vendor credit.
            return TxnCheckForDuplicatesRq(rule, evaluator, fields, requestMsgSet, "Credit", "VendorRef.FullName");
        }

        /// <summary>
        /// Builds one vendor credit add request for exactly Credit Items or Credit Expenses with
        /// the Credit-prefixed setters; any other Credit type throws InvalidObjectType, and setter
        /// failures become RulesetFail naming the type.
        /// </summary>
        private void BuildCreditAddRq(Config.Rule rule, Base.Evaluator evaluator, Dictionary<string, string> fields, IMsgSetRequest requestMsgSet)
        {
            if (string.IsNullOrEmpty(rule.ObjectType))
                throw new ICException(ErrorCode.InvalidObjectType, "Invalid object type", "Rule's object type is missing");

            if (rule.ObjectType.Equals("Credit Items"))
            {
                try
                {
                    var creditAdd = requestMsgSet.AppendVendorCreditAddRq();
                    //Set header fields
                    SetCreditHeaderFields(rule, evaluator, fields, creditAdd);
                    SetCreditItemLineFields(rule, evaluator, fields, creditAdd);
                }
                catch (Exception e)
                {
                    throw new ICException(ErrorCode.RulesetFail, "Internal error", "BuildCreditAddRq failed on " + rule.ObjectType, e);
                }
            }
            else if (rule.ObjectType.Equals("Credit Expenses"))
            {
                try
                {
                    var creditAdd = requestMsgSet.AppendVendorCreditAddRq();
                    //Set header fields
                    SetCreditHeaderFields(rule, evaluator, fields, creditAdd);
                    SetCreditExpenseLineFields(rule, evaluator, fields, creditAdd);
                }
                catch (Exception e)
                {
                    throw new ICException(ErrorCode.RulesetFail, "Internal error", "BuildCreditAddRq failed on " + rule.ObjectType, e);
                }
            }
            else
                throw new ICException(ErrorCode.InvalidObjectType, "Invalid object type", "Invalid rule's object type: " + rule.ObjectType);
        }

        /// <summary>
        /// Builds one sales receipt add for any type starting with Donations; unlike the other
        /// builders it compares against no exact id, so every type with that prefix is built the
        /// same way. Header values come from D. labels and line values from iLine. labels.
        /// </summary>
        private void BuildDonationAddRq(Config.Rule rule, Base.Evaluator evaluator, Dictionary<string, string> fields, IMsgSetRequest requestMsgSet)
        {
            if (string.IsNullOrEmpty(rule.ObjectType))
                throw new ICException(ErrorCode.InvalidObjectType, "Invalid object type", "Rule's object type is missing");

            try
            {
                // A single sales receipt add is appended and then filled by the two setters.
                var custAdd = requestMsgSet.AppendSalesReceiptAddRq();
                // Set header fields
                SetDonationHeaderFields(rule, evaluator, fields, custAdd);
                SetDonationLineFields(rule, evaluator, fields, custAdd);
                
            }
            catch (Exception e)
            {
                throw new ICException(ErrorCode.RulesetFail, "Internal error", "BuildDonationAddRq failed on " + rule.ObjectType, e);
            }
        }

        /// <summary>
        /// Fills the bill header, walking HeaderFields in declared order so required-field errors
        /// surface in that order. For each entry the rule field whose label equals the entry's Id
        /// is evaluated against the whole input, and a non-empty result is written, dates going
        /// through Tools.CreateDateTime. A required entry that is unmapped or evaluates empty fails
        /// the rule; optional entries that fail are logged and skipped.
        /// </summary>
        private static void SetHeaderFields(Base.RuleBase rule, Base.Evaluator evaluator, Dictionary<string, string> fields, IBillAdd billAddRq)
        {
            // Line mappings are removed up front: a label Memo stays, ExpenseLine.Memo does not.
            var billFields = rule.Fields.FindAll(f => !f.Label.StartsWith("ExpenseLine.") && !f.Label.StartsWith("ItemLine."));

            foreach (var indexField in HeaderFields)
            {
                // The first match wins when a rule maps the same label twice.
                Base.Field field = billFields.FirstOrDefault(f => f.Label == indexField.Id);
                // A required entry with no mapping throws Missing mapping; an optional one is
                // skipped without any log.
                if (field != null)
                {
                    try
                    {
                        var value = evaluator.Evaluate(field.Value, fields);
                        // An empty result leaves the QBFC field unset rather than writing an empty
                        // string.
                        if (!string.IsNullOrEmpty(value))
                        {
                            switch (indexField.Id)
                            {
                                case "VendorRef.ListID":
                                    billAddRq.VendorRef.ListID.SetValue(value);
                                    break;
                                case "VendorRef.FullName":
                                    billAddRq.VendorRef.FullName.SetValue(value);
                                    break;
                                // If the date conversion throws, the catch below logs it for an
                                // optional date such as DueDate and the bill is still built.
                                case "DueDate":
                                    billAddRq.DueDate.SetValue(Tools.CreateDateTime(value));
                                    break;
                                case "Memo":
                                    billAddRq.Memo.SetValue(value);
                                    break;
                                case "RefNumber":
                                    billAddRq.RefNumber.SetValue(value);
                                    break;
                                case "TxnDate":
                                    billAddRq.TxnDate.SetValue(Tools.CreateDateTime(value));
                                    break;
                                // Terms are set by name; the Terms entry's List value names the
                                // GetList case that returns term names.
                                case "TermsRef.FullName":
                                    billAddRq.TermsRef.FullName.SetValue(value);
                                    break;
                            }
                        }
                        else if (indexField.Required)
                            throw new ICException(ErrorCode.RulesetFail, "Internal error", "Missing value for mandatory field " + indexField.Name);
                    }
                    catch (Exception e)
                    {
                        // The Missing value exception thrown inside the try lands here too, so a
                        // required field with an empty value is reported with the Evaluation
                        // failed message, and the original text is not kept.
                        if (indexField.Required)
                        {
                            throw new ICException(ErrorCode.RulesetFail, "Internal error", "Evaluation failed for mandatory field " + indexField.Name);
                        }
                        // Optional fields that fail are traced and the remaining entries are still
                        // processed.
                        Logger.TraceException(e);
                    }
                }
                else if (indexField.Required)
                    throw new ICException(ErrorCode.RulesetFail, "Internal error", "Missing mapping for mandatory field " + indexField.Name);
            }
        }
        /// <summary>
        /// Vendor credit counterpart of SetHeaderFields: the Credit-prefixed Ids map onto the
        /// vendor credit's vendor, memo, reference number and date. Only the vendor is required,
        /// and there is no due date or terms entry for credits. Evaluation, skipping and error
        /// rules match the bill header.
        /// </summary>
        private static void SetCreditHeaderFields(Base.RuleBase rule, Base.Evaluator evaluator, Dictionary<string, string> fields, IVendorCreditAdd creditAddRq)
        {
            // Excludes CreditExpenseLine. and CreditItemLine. labels; a bill label such as Memo
            // passes the filter, but no CreditHeaderFields Id matches it.
            var creditFields = rule.Fields.FindAll(f => !f.Label.StartsWith("CreditExpenseLine.") && !f.Label.StartsWith("CreditItemLine."));

            foreach (var indexField in CreditHeaderFields)
            {
                Base.Field field = creditFields.FirstOrDefault(f => f.Label == indexField.Id);
                if (field != null)
                {
                    try
                    {
                        // Header values are evaluated against the whole input dictionary, not a
                        // line.
                        var value = evaluator.Evaluate(field.Value, fields);
                        if (!string.IsNullOrEmpty(value))
                        {
                            switch (indexField.Id)
                            {
                                case "CreditVendorRef.ListID":
                                    creditAddRq.VendorRef.ListID.SetValue(value);
                                    break;
                                case "CreditVendorRef.FullName":
                                    creditAddRq.VendorRef.FullName.SetValue(value);
                                    break;
                                case "CreditMemo":
                                    creditAddRq.Memo.SetValue(value);
                                    break;
                                case "CreditRefNumber":
                                    creditAddRq.RefNumber.SetValue(value);
                                    break;
                                case "CreditTxnDate":
                                    creditAddRq.TxnDate.SetValue(Tools.CreateDateTime(value));
                                    break;
                            }
                        }
                        else if (indexField.Required)
                            throw new ICException(ErrorCode.RulesetFail, "Internal error", "Missing value for mandatory field " + indexField.Name);
                    }
                    catch (Exception e)
                    {
                        // As in the bill header, an empty required value thrown inside the try is
                        // reported here as Evaluation failed.
                        if (indexField.Required)
                        {
                            throw new ICException(ErrorCode.RulesetFail, "Internal error", "Evaluation failed for mandatory field " + indexField.Name);
                        }
                        Logger.TraceException(e);
                    }
                }
                else if (indexField.Required)
                    throw new ICException(ErrorCode.RulesetFail, "Internal error", "Missing mapping for mandatory field " + indexField.Name);
            }
        }

        /// <summary>
        /// Appends one bill expense line per input line. Lines come from Base.Parser.GetLineItems
        /// and are copied into a SortedDictionary so they are appended in ascending key order: keys
        /// 3, 1, 2 produce lines in the order 1, 2, 3. With no line items the whole input becomes
        /// one line under key 0, and an empty input appends nothing. Each line's ExpenseLine.
        /// mappings are evaluated against that line's own values.
        /// </summary>
        private static void SetExpenseLineFields(Base.RuleBase rule, Base.Evaluator evaluator, Dictionary<string, string> fields, IBillAdd billAddRq)
        {
            var expenseLineFields = rule.Fields.FindAll(f => f.Label.StartsWith("ExpenseLine."));

            var itemLines = Base.Parser.GetLineItems(fields);
            var itemLineList = new SortedDictionary<int, Dictionary<string, string>>(itemLines);
            // The fallback reuses the header dictionary itself, so line mappings read header
            // values when the input has no line items.
            if (itemLineList.Keys.Count <= 0)
            {
                //copy headers fields if LineItems are missing
                if (fields.Count > 0)
                {
                    itemLineList = new SortedDictionary<int, Dictionary<string, string>>
                    {
                        { 0, fields }
                    };
                }
            }

            // Reached only when both the line items and the input are empty.
            if (itemLineList.Keys.Count <= 0)
                return;

            foreach (var itemKey in itemLineList.Keys)
            {
                // Each key appends its line before evaluating fields; a required-field error on
                // the second input line leaves the first already in the request, but the throw
                // stops the request from being sent.
                var expenseLineAdd = billAddRq.ExpenseLineAddList.Append();

                // ExpenseLineFields marks both AccountRef.FullName and AccountRef.ListID as
                // required, so each line must map and evaluate both to non-empty values.
                foreach (var indexField in ExpenseLineFields)
                {
                    Base.Field field = expenseLineFields.FirstOrDefault(f => f.Label == indexField.Id);
                    if (field != null)
                    {
                        try
                        {
                            // Evaluation uses the current line's dictionary, which for the
                            // fallback line is the whole input.
                            var value = evaluator.Evaluate(field.Value, itemLineList[itemKey]);
                            if (!string.IsNullOrEmpty(value))
                            {
                                switch (indexField.Id)
                                {
                                    case "ExpenseLine.AccountRef.ListID":
                                        expenseLineAdd.AccountRef.ListID.SetValue(value);
                                        break;
                                    case "ExpenseLine.AccountRef.FullName":
                                        expenseLineAdd.AccountRef.FullName.SetValue(value);
                                        break;
                                    // Amount is optional in ExpenseLineFields; an unmapped or
                                    // empty amount leaves the line without one.
                                    case "ExpenseLine.Amount":
                                        expenseLineAdd.Amount.SetValue(Tools.CreateDouble(value));
                                        break;
                                    case "ExpenseLine.Memo":
                                        expenseLineAdd.Memo.SetValue(value);
                                        break;
                                    case "ExpenseLine.CustomerRef.FullName":
                                        expenseLineAdd.CustomerRef.FullName.SetValue(value);
                                        break;
                                    case "ExpenseLine.ClassRef.FullName":
                                        expenseLineAdd.ClassRef.FullName.SetValue(value);
                                        break;
                                }
                            }
                            else if (indexField.Required)
                                throw new ICException(ErrorCode.RulesetFail, "Internal error", "Missing value for mandatory field " + indexField.Name);
                        }
                        catch (Exception e)
                        {
                            if (indexField.Required)
                            {
                                throw new ICException(ErrorCode.RulesetFail, "Internal error", "Evaluation failed for mandatory field " + indexField.Name);
                            }
                            Logger.TraceException(e);
                        }
                    }
                    else if (indexField.Required)
                        throw new ICException(ErrorCode.RulesetFail, "Internal error", "Missing mapping for mandatory field " + indexField.Name);
                }
            }
        }

        /// <summary>
        /// Vendor credit version of SetExpenseLineFields, reading CreditExpenseLine. labels and
        /// appending to the credit's expense list; key ordering, the single-line fallback and the
        /// required account full name and list id behave the same way.
        /// </summary>
        private static void SetCreditExpenseLineFields(Base.RuleBase rule, Base.Evaluator evaluator, Dictionary<string, string> fields, IVendorCreditAdd creditAddRq)
        {
            // Only CreditExpenseLine. labels are candidates; each is still matched against the
            // full Id below.
            var expenseLineFields = rule.Fields.FindAll(f => f.Label.StartsWith("CreditExpenseLine."));

            var itemLines = Base.Parser.GetLineItems(fields);
            // Sorting by key fixes the order of the credit's expense lines whatever order
            // GetLineItems returns.
            var itemLineList = new SortedDictionary<int, Dictionary<string, string>>(itemLines);
            if (itemLineList.Keys.Count <= 0)
            {
                //copy headers fields if LineItems are missing
                if (fields.Count > 0)
                {
                    // Fallback line keyed 0 that shares the header dictionary.
                    itemLineList = new SortedDictionary<int, Dictionary<string, string>>
                    {
                        { 0, fields }
                    };
                }
            }

            if (itemLineList.Keys.Count <= 0)
                return;

            foreach (var itemKey in itemLineList.Keys)
            {
                // Lines are appended to the vendor credit's expense list.
                var expenseLineAdd = creditAddRq.ExpenseLineAddList.Append();

                foreach (var indexField in CreditExpenseLineFields)
                {
                    Base.Field field = expenseLineFields.FirstOrDefault(f => f.Label == indexField.Id);
                    if (field != null)
                    {
                        try
                        {
                            // Each line's mappings see only that line's values, or the whole input
                            // for the fallback line.
                            var value = evaluator.Evaluate(field.Value, itemLineList[itemKey]);
                            if (!string.IsNullOrEmpty(value))
                            {
                                switch (indexField.Id)
                                {
                                    case "CreditExpenseLine.AccountRef.ListID":
                                        expenseLineAdd.AccountRef.ListID.SetValue(value);
                                        break;
                                    case "CreditExpenseLine.AccountRef.FullName":
                                        expenseLineAdd.AccountRef.FullName.SetValue(value);
                                        break;
                                    case "CreditExpenseLine.Amount":
                                        expenseLineAdd.Amount.SetValue(Tools.CreateDouble(value));
                                        break;
                                    case "CreditExpenseLine.Memo":
                                        expenseLineAdd.Memo.SetValue(value);
                                        break;
                                    case "CreditExpenseLine.CustomerRef.FullName":
                                        expenseLineAdd.CustomerRef.FullName.SetValue(value);
                                        break;
                                    case "CreditExpenseLine.ClassRef.FullName":
                                        expenseLineAdd.ClassRef.FullName.SetValue(value);
                                        break;
                                }
                            }
                            else if (indexField.Required)
                                throw new ICException(ErrorCode.RulesetFail, "Internal error", "Missing value for mandatory field " + indexField.Name);
                        }
                        catch (Exception e)
                        {
                            // An empty required value, an evaluation error or a failed conversion
                            // on a required field all end the rule here with Evaluation failed.
                            if (indexField.Required)
                            {
                                throw new ICException(ErrorCode.RulesetFail, "Internal error", "Evaluation failed for mandatory field " + indexField.Name);
                            }
                            Logger.TraceException(e);
                        }
                    }
                    else if (indexField.Required)
                        throw new ICException(ErrorCode.RulesetFail, "Internal error", "Missing mapping for mandatory field " + indexField.Name);
                }
            }
        }

        /// <summary>
        /// Appends one bill item line per input line, in ascending key order and with the same
        /// single-line fallback as the expense setter. Each line starts at quantity 0, and only a
        /// mapped quantity above zero replaces it: "2.5" sets 2.5, while "0" or "-3" leave 0. Only
        /// the item full name is required; description, unit, cost, customer and class are
        /// optional.
        /// </summary>
        private static void SetItemLineFields(Base.RuleBase rule, Base.Evaluator evaluator, Dictionary<string, string> fields, IBillAdd billAddRq)
        {
            // Only ItemLine. labels are candidates; header and expense labels are ignored.
            var itemLineFields = rule.Fields.FindAll(f => f.Label.StartsWith("ItemLine."));

            var itemLines = Base.Parser.GetLineItems(fields);
            var itemLineList = new SortedDictionary<int, Dictionary<string, string>>(itemLines);
            if (itemLineList.Keys.Count <= 0)
            {
                //copy headers fields if LineItems are missing
                if (fields.Count > 0)
                {
                    itemLineList = new SortedDictionary<int, Dictionary<string, string>>
                    {
                        { 0, fields }
                    };
                }
            }

            // Nothing is appended when both the line items and the input are empty.
            if (itemLineList.Keys.Count <= 0)
            {
                return;
                
            }

            foreach (var itemKey in itemLineList.Keys)
            {
                // ORItemLineAddList holds either item lines or item group lines;
                // Append().ItemLineAdd selects the plain item line form.
                var itemLineAdd = billAddRq.ORItemLineAddList.Append().ItemLineAdd;
                // The preset value is what the line keeps when Quantity is unmapped, empty or not
                // above zero.
                itemLineAdd.Quantity.SetValue(0);//fix exception on quantity validation

                foreach (var indexField in ItemLineFields)
                {
                    Base.Field field = itemLineFields.FirstOrDefault(f => f.Label == indexField.Id);
                    if (field != null)
                    {
                        try
                        {
                            var value = evaluator.Evaluate(field.Value, itemLineList[itemKey]);
                            if (!string.IsNullOrEmpty(value))
                            {
                                switch (indexField.Id)
                                {
                                    case "ItemLine.ItemRef.FullName":
                                        itemLineAdd.ItemRef.FullName.SetValue(value);
                                        break;
                                    case "ItemLine.Desc":
                                        itemLineAdd.Desc.SetValue(value);
                                        break;
                                    case "ItemLine.Quantity":

                                        // A quantity of zero or below is skipped so the preset
                                        // zero stands.
                                        var dQuantity = Tools.CreateDouble(value);
                                        if (dQuantity > 0)
                                            itemLineAdd.Quantity.SetValue(dQuantity);
                                        break;
                                    case "ItemLine.UnitOfMeasure":
                                        itemLineAdd.UnitOfMeasure.SetValue(value);
                                        break;
                                    // Cost is written straight from the converted number; unlike
                                    // quantity it has no sign test.
                                    case "ItemLine.Cost":
                                        itemLineAdd.Cost.SetValue(Tools.CreateDouble(value));
                                        break;
                                    case "ItemLine.CustomerRef.FullName":
                                        itemLineAdd.CustomerRef.FullName.SetValue(value);
                                        break;
                                    case "ItemLine.ClassRef.FullName":
                                        itemLineAdd.ClassRef.FullName.SetValue(value);
                                        break;
                                }
                            }
                            else if (indexField.Required)
                                throw new ICException(ErrorCode.RulesetFail, "Internal error", "Missing value for mandatory field " + indexField.Name);
                        }
                        catch (Exception e)
                        {
                            if (indexField.Required)
                            {
                                throw new ICException(ErrorCode.RulesetFail, "Internal error", "Evaluation failed for mandatory field " + indexField.Name);
                            }
                            Logger.TraceException(e);
                        }
                    }
                    else if (indexField.Required)
                        throw new ICException(ErrorCode.RulesetFail, "Internal error", "Missing mapping for mandatory field " + indexField.Name);
                }
            }
        }

        /// <summary>
        /// Vendor credit version of SetItemLineFields, reading CreditItemLine. labels and appending
        /// to the credit's item line list; the quantity preset, key ordering and fallback line work
        /// the same way.
        /// </summary>
        private static void SetCreditItemLineFields(Base.RuleBase rule, Base.Evaluator evaluator, Dictionary<string, string> fields, IVendorCreditAdd creditAddRq)
        {
            var itemLineFields = rule.Fields.FindAll(f => f.Label.StartsWith("CreditItemLine."));

            var itemLines = Base.Parser.GetLineItems(fields);
            var itemLineList = new SortedDictionary<int, Dictionary<string, string>>(itemLines);
            if (itemLineList.Keys.Count <= 0)
            {
                //copy headers fields if LineItems are missing
                if (fields.Count > 0)
                {
                    itemLineList = new SortedDictionary<int, Dictionary<string, string>>
                    {
                        { 0, fields }
                    };
                }
            }

            if (itemLineList.Keys.Count <= 0)
            {
                return;

            }

            foreach (var itemKey in itemLineList.Keys)
            {
                // The credit's item line list has the same item-or-group form as the bill's.
                var itemLineAdd = creditAddRq.ORItemLineAddList.Append().ItemLineAdd;
                itemLineAdd.Quantity.SetValue(0);//fix exception on quantity validation

                foreach (var indexField in CreditItemLineFields)
                {
                    Base.Field field = itemLineFields.FirstOrDefault(f => f.Label == indexField.Id);
                    if (field != null)
                    {
                        try
                        {
                            var value = evaluator.Evaluate(field.Value, itemLineList[itemKey]);
                            if (!string.IsNullOrEmpty(value))
                            {
                                switch (indexField.Id)
                                {
                                    case "CreditItemLine.ItemRef.FullName":
                                        itemLineAdd.ItemRef.FullName.SetValue(value);
                                        break;
                                    case "CreditItemLine.Desc":
                                        itemLineAdd.Desc.SetValue(value);
                                        break;
                                    case "CreditItemLine.Quantity":

                                        // For example a quantity evaluating to 4 sets 4, while one
                                        // evaluating to 0 keeps the preset zero.
                                        var dQuantity = Tools.CreateDouble(value);
                                        if (dQuantity > 0)
                                            itemLineAdd.Quantity.SetValue(dQuantity);
                                        break;
                                    case "CreditItemLine.UnitOfMeasure":
                                        itemLineAdd.UnitOfMeasure.SetValue(value);
                                        break;
                                    case "CreditItemLine.Cost":
                                        itemLineAdd.Cost.SetValue(Tools.CreateDouble(value));
                                        break;
                                    case "CreditItemLine.CustomerRef.FullName":
                                        itemLineAdd.CustomerRef.FullName.SetValue(value);
                                        break;
                                    case "CreditItemLine.ClassRef.FullName":
                                        itemLineAdd.ClassRef.FullName.SetValue(value);
                                        break;
                                }
                            }
                            else if (indexField.Required)
                                throw new ICException(ErrorCode.RulesetFail, "Internal error", "Missing value for mandatory field " + indexField.Name);
                        }
                        catch (Exception e)
                        {
                            if (indexField.Required)
                            {
                                throw new ICException(ErrorCode.RulesetFail, "Internal error", "Evaluation failed for mandatory field " + indexField.Name);
                            }
                            Logger.TraceException(e);
                        }
                    }
                    else if (indexField.Required)
                        throw new ICException(ErrorCode.RulesetFail, "Internal error", "Missing mapping for mandatory field " + indexField.Name);
                }
            }
        }

        /// <summary>
        /// Fills the card credit header from CCC-prefixed labels: account and payee full names are
        /// required, memo, reference number and date optional. Mapping, evaluation and error
        /// handling follow SetHeaderFields.
        /// </summary>
        private static void SetCCCHeaderFields(Base.RuleBase rule, Base.Evaluator evaluator, Dictionary<string, string> fields, ICreditCardCreditAdd cccAddRq)
        {
            // The line filters omit the trailing dot, so any label starting with CCCExpenseLine or
            // CCCItemLine is left out of the header.
            var cccFields = rule.Fields.FindAll(f => !f.Label.StartsWith("CCCExpenseLine") && !f.Label.StartsWith("CCCItemLine"));

            foreach (var indexField in CCCHeaderFields)
            {
                Base.Field field = cccFields.FirstOrDefault(f => f.Label == indexField.Id);
                if (field != null)
                {
                    try
                    {
                        var value = evaluator.Evaluate(field.Value, fields);
                        if (!string.IsNullOrEmpty(value))
                        {
                            switch (indexField.Id)
                            {
                                case "CCCAccountRef.FullName":
                                    cccAddRq.AccountRef.FullName.SetValue(value);
                                    break;
                                case "CCCPayeeEntityRef.FullName":
                                    // This payee value is the same evaluated name the card credit
                                    // duplicate lookup compares with PayeeEntityRef.FullName on
                                    // existing credits.
                                    cccAddRq.PayeeEntityRef.FullName.SetValue(value);
                                    break;
                                case "CCCMemo":
                                    cccAddRq.Memo.SetValue(value);
                                    break;
                                // CCCRefNumber is also the duplicate lookup's filter, so leaving
                                // it unmapped disables that lookup for card credits.
                                case "CCCRefNumber":
                                    cccAddRq.RefNumber.SetValue(value);
                                    break;
                                case "CCCTxnDate":
                                    cccAddRq.TxnDate.SetValue(Tools.CreateDateTime(value));
                                    break;
                            }
                        }
                        else if (indexField.Required)
                            throw new ICException(ErrorCode.RulesetFail, "Internal error", "Missing value for mandatory field " + indexField.Name);
                    }
                    catch (Exception e)
                    {
                        if (indexField.Required)
                        {
                            throw new ICException(ErrorCode.RulesetFail, "Internal error", "Evaluation failed for mandatory field " + indexField.Name);
                        }
                        Logger.TraceException(e);
                    }
                }
                else if (indexField.Required)
                    throw new ICException(ErrorCode.RulesetFail, "Internal error", "Missing mapping for mandatory field " + indexField.Name);
            }
        }
        /// <summary>
        /// Appends card credit expense lines, one per input line in ascending key order with the
        /// whole-input fallback, from labels starting with CCCExpenseLine; account full name and
        /// list id are required on each line.
        /// </summary>
        private static void SetCCCExpenseLineFields(Base.RuleBase rule, Base.Evaluator evaluator, Dictionary<string, string> fields, ICreditCardCreditAdd cccAddRq)
        {
            // No trailing dot in the prefix, matching the header filter; the switch below still
            // needs the full dotted Ids.
            var expenseLineFields = rule.Fields.FindAll(f => f.Label.StartsWith("CCCExpenseLine"));

            var itemLines = Base.Parser.GetLineItems(fields);
            var itemLineList = new SortedDictionary<int, Dictionary<string, string>>(itemLines);
            if (itemLineList.Keys.Count <= 0)
            {
                //copy headers fields if LineItems are missing
                if (fields.Count > 0)
                {
                    itemLineList = new SortedDictionary<int, Dictionary<string, string>>
                    {
                        { 0, fields }
                    };
                }
            }

            if (itemLineList.Keys.Count <= 0)
                return;

            foreach (var itemKey in itemLineList.Keys)
            {
                // Lines go to the card credit's expense list.
                var expenseLineAdd = cccAddRq.ExpenseLineAddList.Append();
                foreach (var indexField in CCCExpenseLineFields)
                {
                    Base.Field field = expenseLineFields.FirstOrDefault(f => f.Label == indexField.Id);
                    if (field != null)
                    {
                        try
                        {
                            // Each line is evaluated against its own values, or the whole input
                            // for the fallback line.
                            var value = evaluator.Evaluate(field.Value, itemLineList[itemKey]);
                            if (!string.IsNullOrEmpty(value))
                            {
                                switch (indexField.Id)
                                {
                                    case "CCCExpenseLine.AccountRef.ListID":
                                        expenseLineAdd.AccountRef.ListID.SetValue(value);
                                        break;
                                    case "CCCExpenseLine.AccountRef.FullName":
                                        expenseLineAdd.AccountRef.FullName.SetValue(value);
                                        break;
                                    case "CCCExpenseLine.Amount":
                                        expenseLineAdd.Amount.SetValue(Tools.CreateDouble(value));
                                        break;
                                    case "CCCExpenseLine.Memo":
                                        expenseLineAdd.Memo.SetValue(value);
                                        break;
                                    case "CCCExpenseLine.CustomerRef.FullName":
                                        expenseLineAdd.CustomerRef.FullName.SetValue(value);
                                        break;
                                    case "CCCExpenseLine.ClassRef.FullName":
                                        expenseLineAdd.ClassRef.FullName.SetValue(value);
                                        break;
                                }
                            }
                            else if (indexField.Required)
                                throw new ICException(ErrorCode.RulesetFail, "Internal error", "Missing value for mandatory field " + indexField.Name);
                        }
                        catch (Exception e)
                        {
                            if (indexField.Required)
                            {
                                throw new ICException(ErrorCode.RulesetFail, "Internal error", "Evaluation failed for mandatory field " + indexField.Name);
                            }
                            Logger.TraceException(e);
                        }
                    }
                    else if (indexField.Required)
                        throw new ICException(ErrorCode.RulesetFail, "Internal error", "Missing mapping for mandatory field " + indexField.Name);
                }
            }
        }

        /// <summary>
        /// Appends card credit item lines, one per input line in ascending key order with the
        /// whole-input fallback; each starts at quantity 0 and only the item full name is required.
        /// </summary>
        private static void SetCCCItemLineFields(Base.RuleBase rule, Base.Evaluator evaluator, Dictionary<string, string> fields, ICreditCardCreditAdd cccAddRq)
        {
            // Labels starting with CCCItemLine; the header setter excludes the same prefix.
            var itemLineFields = rule.Fields.FindAll(f => f.Label.StartsWith("CCCItemLine"));

            var itemLines = Base.Parser.GetLineItems(fields);
            var itemLineList = new SortedDictionary<int, Dictionary<string, string>>(itemLines);
            if (itemLineList.Keys.Count <= 0)
            {
                //copy headers fields if LineItems are missing
                if (fields.Count > 0)
                {
                    itemLineList = new SortedDictionary<int, Dictionary<string, string>>
                    {
                        { 0, fields }
                    };
                }
            }

            if (itemLineList.Keys.Count <= 0)
            {
                return;
            }

            foreach (var itemKey in itemLineList.Keys)
            {
                var itemLineAdd = cccAddRq.ORItemLineAddList.Append().ItemLineAdd;
                itemLineAdd.Quantity.SetValue(0);//fix exception on quantity validation

                foreach (var indexField in CCCItemLineFields)
                {
                    Base.Field field = itemLineFields.FirstOrDefault(f => f.Label == indexField.Id);
                    if (field != null)
                    {
                        try
                        {
                            var value = evaluator.Evaluate(field.Value, itemLineList[itemKey]);
                            if (!string.IsNullOrEmpty(value))
                            {
                                switch (indexField.Id)
                                {
                                    case "CCCItemLine.ItemRef.FullName":
                                        itemLineAdd.ItemRef.FullName.SetValue(value);
                                        break;
                                    case "CCCItemLine.Desc":
                                        itemLineAdd.Desc.SetValue(value);
                                        break;
                                    case "CCCItemLine.Quantity":

                                        // For example "1.5" sets 1.5, while "0" keeps the preset
                                        // zero.
                                        var dQuantity = Tools.CreateDouble(value);
                                        if (dQuantity > 0)
                                            itemLineAdd.Quantity.SetValue(dQuantity);
                                        break;
                                    case "CCCItemLine.UnitOfMeasure":
                                        itemLineAdd.UnitOfMeasure.SetValue(value);
                                        break;
                                    case "CCCItemLine.Cost":
                                        itemLineAdd.Cost.SetValue(Tools.CreateDouble(value));
                                        break;
                                    case "CCCItemLine.CustomerRef.FullName":
                                        itemLineAdd.CustomerRef.FullName.SetValue(value);
                                        break;
                                    case "CCCItemLine.ClassRef.FullName":
                                        itemLineAdd.ClassRef.FullName.SetValue(value);
                                        break;
                                }
                            }
                            else if (indexField.Required)
                                throw new ICException(ErrorCode.RulesetFail, "Internal error", "Missing value for mandatory field " + indexField.Name);
                        }
                        catch (Exception e)
                        {
                            if (indexField.Required)
                            {
                                throw new ICException(ErrorCode.RulesetFail, "Internal error", "Evaluation failed for mandatory field " + indexField.Name);
                            }
                            Logger.TraceException(e);
                        }
                    }
                    else if (indexField.Required)
                        throw new ICException(ErrorCode.RulesetFail, "Internal error", "Missing mapping for mandatory field " + indexField.Name);
                }
            }
        }

        /// <summary>
        /// Fills the card charge header from CC-prefixed labels: account and payee required, memo,
        /// reference number and date optional. The line filters test CCExpenseLine and CCItemLine,
        /// so a card credit label such as CCCExpenseLine.Memo stays in the candidate list, but no
        /// CCHeaderFields Id matches it.
        /// </summary>
        private static void SetCCHeaderFields(Base.RuleBase rule, Base.Evaluator evaluator, Dictionary<string, string> fields, ICreditCardChargeAdd ccAddRq)
        {
            // Line labels starting with CCExpenseLine or CCItemLine are excluded from the header.
            var ccFields = rule.Fields.FindAll(f => !f.Label.StartsWith("CCExpenseLine") && !f.Label.StartsWith("CCItemLine"));

            foreach (var indexField in CCHeaderFields)
            {
                Base.Field field = ccFields.FirstOrDefault(f => f.Label == indexField.Id);
                if (field != null)
                {
                    try
                    {
                        var value = evaluator.Evaluate(field.Value, fields);
                        if (!string.IsNullOrEmpty(value))
                        {
                            switch (indexField.Id)
                            {
                                case "CCAccountRef.FullName":
                                    ccAddRq.AccountRef.FullName.SetValue(value);
                                    break;
                                // The charge payee is the name the CC duplicate lookup compares.
                                case "CCPayeeEntityRef.FullName":
                                    ccAddRq.PayeeEntityRef.FullName.SetValue(value);
                                    break;
                                case "CCMemo":
                                    ccAddRq.Memo.SetValue(value);
                                    break;
                                // CCRefNumber doubles as the CC duplicate lookup's filter.
                                case "CCRefNumber":
                                    ccAddRq.RefNumber.SetValue(value);
                                    break;
                                case "CCTxnDate":
                                    ccAddRq.TxnDate.SetValue(Tools.CreateDateTime(value));
                                    break;
                            }
                        }
                        else if (indexField.Required)
                            throw new ICException(ErrorCode.RulesetFail, "Internal error", "Missing value for mandatory field " + indexField.Name);
                    }
                    catch (Exception e)
                    {
                        if (indexField.Required)
                        {
                            throw new ICException(ErrorCode.RulesetFail, "Internal error", "Evaluation failed for mandatory field " + indexField.Name);
                        }
                        Logger.TraceException(e);
                    }
                }
                else if (indexField.Required)
                    throw new ICException(ErrorCode.RulesetFail, "Internal error", "Missing mapping for mandatory field " + indexField.Name);
            }
        }
        /// <summary>
        /// Appends card charge expense lines, one per input line in ascending key order with the
        /// whole-input fallback; account full name and list id are required on each line.
        /// </summary>
        private static void SetCCExpenseLineFields(Base.RuleBase rule, Base.Evaluator evaluator, Dictionary<string, string> fields, ICreditCardChargeAdd ccAddRq)
        {
            // "CCCExpenseLine.Amount" does not start with "CCExpenseLine", as the third character
            // differs, so card credit mappings never reach charge lines.
            var expenseLineFields = rule.Fields.FindAll(f => f.Label.StartsWith("CCExpenseLine"));

            var itemLines = Base.Parser.GetLineItems(fields);
            var itemLineList = new SortedDictionary<int, Dictionary<string, string>>(itemLines);
            if (itemLineList.Keys.Count <= 0)
            {
                //copy headers fields if LineItems are missing
                if (fields.Count > 0)
                {
                    itemLineList = new SortedDictionary<int, Dictionary<string, string>>
                    {
                        { 0, fields }
                    };
                }
            }

            if (itemLineList.Keys.Count <= 0)
                return;

            foreach (var itemKey in itemLineList.Keys)
            {
                // Lines go to the card charge's expense list.
                var expenseLineAdd = ccAddRq.ExpenseLineAddList.Append();
                foreach (var indexField in CCExpenseLineFields)
                {
                    Base.Field field = expenseLineFields.FirstOrDefault(f => f.Label == indexField.Id);
                    if (field != null)
                    {
                        try
                        {
                            var value = evaluator.Evaluate(field.Value, itemLineList[itemKey]);
                            if (!string.IsNullOrEmpty(value))
                            {
                                switch (indexField.Id)
                                {
                                    case "CCExpenseLine.AccountRef.ListID":
                                        expenseLineAdd.AccountRef.ListID.SetValue(value);
                                        break;
                                    case "CCExpenseLine.AccountRef.FullName":
                                        expenseLineAdd.AccountRef.FullName.SetValue(value);
                                        break;
                                    case "CCExpenseLine.Amount":
                                        expenseLineAdd.Amount.SetValue(Tools.CreateDouble(value));
                                        break;
                                    case "CCExpenseLine.Memo":
                                        expenseLineAdd.Memo.SetValue(value);
                                        break;
                                    case "CCExpenseLine.CustomerRef.FullName":
                                        expenseLineAdd.CustomerRef.FullName.SetValue(value);
                                        break;
                                    case "CCExpenseLine.ClassRef.FullName":
                                        expenseLineAdd.ClassRef.FullName.SetValue(value);
                                        break;
                                }
                            }
                            else if (indexField.Required)
                                throw new ICException(ErrorCode.RulesetFail, "Internal error", "Missing value for mandatory field " + indexField.Name);
                        }
                        catch (Exception e)
                        {
                            if (indexField.Required)
                            {
                                throw new ICException(ErrorCode.RulesetFail, "Internal error", "Evaluation failed for mandatory field " + indexField.Name);
                            }
                            Logger.TraceException(e);
                        }
                    }
                    else if (indexField.Required)
                        throw new ICException(ErrorCode.RulesetFail, "Internal error", "Missing mapping for mandatory field " + indexField.Name);
                }
            }
        }

        /// <summary>
        /// Appends card charge item lines, one per input line in ascending key order with the
        /// whole-input fallback; each starts at quantity 0 and only the item full name is required.
        /// </summary>
        private static void SetCCItemLineFields(Base.RuleBase rule, Base.Evaluator evaluator, Dictionary<string, string> fields, ICreditCardChargeAdd ccAddRq)
        {
            // CCCItemLine labels fail this prefix test at the third character, so they are not
            // read here.
            var itemLineFields = rule.Fields.FindAll(f => f.Label.StartsWith("CCItemLine"));

            var itemLines = Base.Parser.GetLineItems(fields);
            var itemLineList = new SortedDictionary<int, Dictionary<string, string>>(itemLines);
            if (itemLineList.Keys.Count <= 0)
            {
                //copy headers fields if LineItems are missing
                if (fields.Count > 0)
                {
                    itemLineList = new SortedDictionary<int, Dictionary<string, string>>
                    {
                        { 0, fields }
                    };
                }
            }

            if (itemLineList.Keys.Count <= 0)
            {
                return;
            }

            foreach (var itemKey in itemLineList.Keys)
            {
                var itemLineAdd = ccAddRq.ORItemLineAddList.Append().ItemLineAdd;
                itemLineAdd.Quantity.SetValue(0);//fix exception on quantity validation

                foreach (var indexField in CCItemLineFields)
                {
                    Base.Field field = itemLineFields.FirstOrDefault(f => f.Label == indexField.Id);
                    if (field != null)
                    {
                        try
                        {
                            var value = evaluator.Evaluate(field.Value, itemLineList[itemKey]);
                            if (!string.IsNullOrEmpty(value))
                            {
                                switch (indexField.Id)
                                {
                                    case "CCItemLine.ItemRef.FullName":
                                        itemLineAdd.ItemRef.FullName.SetValue(value);
                                        break;
                                    case "CCItemLine.Desc":
                                        itemLineAdd.Desc.SetValue(value);
                                        break;
                                    case "CCItemLine.Quantity":

                                        // A mapped quantity of "3" sets 3; a negative or zero
                                        // quantity keeps the preset zero.
                                        var dQuantity = Tools.CreateDouble(value);
                                        if (dQuantity > 0)
                                            itemLineAdd.Quantity.SetValue(dQuantity);
                                        break;
                                    case "CCItemLine.UnitOfMeasure":
                                        itemLineAdd.UnitOfMeasure.SetValue(value);
                                        break;
                                    case "CCItemLine.Cost":
                                        itemLineAdd.Cost.SetValue(Tools.CreateDouble(value));
                                        break;
                                    case "CCItemLine.CustomerRef.FullName":
                                        itemLineAdd.CustomerRef.FullName.SetValue(value);
                                        break;
                                    case "CCItemLine.ClassRef.FullName":
                                        itemLineAdd.ClassRef.FullName.SetValue(value);
                                        break;
                                }
                            }
                            else if (indexField.Required)
                                throw new ICException(ErrorCode.RulesetFail, "Internal error", "Missing value for mandatory field " + indexField.Name);
                        }
                        catch (Exception e)
                        {
                            if (indexField.Required)
                            {
                                throw new ICException(ErrorCode.RulesetFail, "Internal error", "Evaluation failed for mandatory field " + indexField.Name);
                            }
                            Logger.TraceException(e);
                        }
                    }
                    else if (indexField.Required)
                        throw new ICException(ErrorCode.RulesetFail, "Internal error", "Missing mapping for mandatory field " + indexField.Name);
                }
            }
        }

        /// <summary>
        /// Fills the sales receipt header from D. labels: the customer is required; date, class,
        /// check number and payment method are optional. The filter keeps only D. labels, so bill
        /// header labels in the same rule are never read. Evaluation and error rules follow
        /// SetHeaderFields.
        /// </summary>
        private static void SetDonationHeaderFields(Base.RuleBase rule, Base.Evaluator evaluator, Dictionary<string, string> fields, ISalesReceiptAdd SaleAddRq)
        {
            // Only D. labels are candidates for the donation header.
            var invoiceFields = rule.Fields.FindAll(f => f.Label.StartsWith("D."));

            foreach (var indexField in DonationHeaderFields)
            {
                Base.Field field = invoiceFields.FirstOrDefault(f => f.Label == indexField.Id);
                if (field != null)
                {
                    try
                    {
                        var value = evaluator.Evaluate(field.Value, fields);
                        if (!string.IsNullOrEmpty(value))
                        {
                            switch (indexField.Id)
                            {
                                case "D.CustomerRef.FullName":
                                    SaleAddRq.CustomerRef.FullName.SetValue(value);
                                    break;
                                case "D.ClassRef.FullName":
                                    SaleAddRq.ClassRef.FullName.SetValue(value);
                                    break;
                                case "D.CheckNumber":
                                    // The check number is written as text without conversion.
                                    SaleAddRq.CheckNumber.SetValue(value);
                                    break;
                                case "D.TxnDate":
                                    // The date text goes through Tools.CreateDateTime; if that
                                    // throws, the optional date is logged and skipped.
                                    SaleAddRq.TxnDate.SetValue(Tools.CreateDateTime(value));
                                    break;
                                case "D.PaymentMethodRef.FullName":
                                    SaleAddRq.PaymentMethodRef.FullName.SetValue(value);
                                    break;
                            }
                        }
                        else if (indexField.Required)
                            throw new ICException(ErrorCode.RulesetFail, "Internal error", "Missing value for mandatory field " + indexField.Name);
                    }
                    catch (Exception e)
                    {
                        if (indexField.Required)
                        {
                            throw new ICException(ErrorCode.RulesetFail, "Internal error", "Evaluation failed for mandatory field " + indexField.Name);
                        }
                        Logger.TraceException(e);
                    }
                }
                else if (indexField.Required)
                    throw new ICException(ErrorCode.RulesetFail, "Internal error", "Missing mapping for mandatory field " + indexField.Name);
            }
        }
        /// <summary>
        /// Appends one sales receipt line per input line, in ascending key order with the
        /// whole-input fallback. Only the amount is required on each line; item and description are
        /// optional, and no quantity is preset as the item setters do.
        /// </summary>
        private static void SetDonationLineFields(Base.RuleBase rule, Base.Evaluator evaluator, Dictionary<string, string> fields, ISalesReceiptAdd SaleAddRq)
        {
            // Only iLine. labels are read, so the rule's D. header labels are skipped.
            var invoiceLineFields = rule.Fields.FindAll(f => f.Label.StartsWith("iLine."));

            var invoiceLines = Base.Parser.GetLineItems(fields);
            var invoiceLineList = new SortedDictionary<int, Dictionary<string, string>>(invoiceLines);
            if (invoiceLineList.Keys.Count <= 0)
            {
                //copy headers fields if LineItems are missing
                if (fields.Count > 0)
                {
                    invoiceLineList = new SortedDictionary<int, Dictionary<string, string>>
                    {
                        { 0, fields }
                    };
                }
            }

            if (invoiceLineList.Keys.Count <= 0)
                return;

            foreach (var invoiceKey in invoiceLineList.Keys)
            {
                // ORSalesReceiptLineAddList also allows group lines; Append().SalesReceiptLineAdd
                // picks the plain line form.
                var InvoiceLineAdd = SaleAddRq.ORSalesReceiptLineAddList.Append().SalesReceiptLineAdd;

                foreach (var indexField in DonationLineFields)
                {
                    Base.Field field = invoiceLineFields.FirstOrDefault(f => f.Label == indexField.Id);
                    if (field != null)
                    {
                        try
                        {
                            var value = evaluator.Evaluate(field.Value, invoiceLineList[invoiceKey]);
                            if (!string.IsNullOrEmpty(value))
                            {
                                switch (indexField.Id)
                                {
                                    case "iLine.ItemRef.FullName":
                                        InvoiceLineAdd.ItemRef.FullName.SetValue(value);
                                        break;
                                    case "iLine.Desc":
                                        InvoiceLineAdd.Desc.SetValue(value);
                                        break;
                                    case "iLine.Amount":
                                        // The amount is required, so an empty value, or an
                                        // exception while converting or setting it, fails the
                                        // whole rule with a field error.
                                        InvoiceLineAdd.Amount.SetValue(Tools.CreateDouble(value));
                                        break;
                                }
                            }
                            else if (indexField.Required)
                                throw new ICException(ErrorCode.RulesetFail, "Internal error", "Missing value for mandatory field " + indexField.Name);
                        }
                        catch (Exception e)
                        {
                            if (indexField.Required)
                            {
                                throw new ICException(ErrorCode.RulesetFail, "Internal error", "Evaluation failed for mandatory field " + indexField.Name);
                            }
                            Logger.TraceException(e);
                        }
                    }
                    else if (indexField.Required)
                        throw new ICException(ErrorCode.RulesetFail, "Internal error", "Missing mapping for mandatory field " + indexField.Name);
                }
            }
        }

        /// <summary>
        /// Fills the check header from Checks-prefixed labels: account and payee required, memo and
        /// date optional. There is no reference number entry, so the check's RefNumber is never set
        /// here.
        /// </summary>
        private static void SetChecksHeaderFields(Base.RuleBase rule, Base.Evaluator evaluator, Dictionary<string, string> fields, ICheckAdd checksAddRq)
        {
            // Line labels starting with ChecksExpenseLine or ChecksItemLine are excluded from the
            // header.
            var cccFields = rule.Fields.FindAll(f => !f.Label.StartsWith("ChecksExpenseLine") && !f.Label.StartsWith("ChecksItemLine"));

            foreach (var indexField in ChecksHeaderFields)
            {
                Base.Field field = cccFields.FirstOrDefault(f => f.Label == indexField.Id);
                if (field != null)
                {
                    try
                    {
                        var value = evaluator.Evaluate(field.Value, fields);
                        if (!string.IsNullOrEmpty(value))
                        {
                            switch (indexField.Id)
                            {
                                case "ChecksAccountRef.FullName":
                                    checksAddRq.AccountRef.FullName.SetValue(value);
                                    break;
                                case "ChecksPayeeEntityRef.FullName":
                                    // The payee set here is the same evaluated name the Checks
                                    // duplicate lookup would compare.
                                    checksAddRq.PayeeEntityRef.FullName.SetValue(value);
                                    break;
                                case "ChecksMemo":
                                    checksAddRq.Memo.SetValue(value);
                                    break;
                                case "ChecksTxnDate":
                                    checksAddRq.TxnDate.SetValue(Tools.CreateDateTime(value));
                                    break;
                            }
                        }
                        else if (indexField.Required)
                            throw new ICException(ErrorCode.RulesetFail, "Internal error", "Missing value for mandatory field " + indexField.Name);
                    }
                    catch (Exception e)
                    {
                        if (indexField.Required)
                        {
                            throw new ICException(ErrorCode.RulesetFail, "Internal error", "Evaluation failed for mandatory field " + indexField.Name);
                        }
                        Logger.TraceException(e);
                    }
                }
                else if (indexField.Required)
                    throw new ICException(ErrorCode.RulesetFail, "Internal error", "Missing mapping for mandatory field " + indexField.Name);
            }
        }
        /// <summary>
        /// Appends check expense lines, one per input line in ascending key order with the
        /// whole-input fallback; account full name and list id are required on each line.
        /// </summary>
        private static void SetChecksExpenseLineFields(Base.RuleBase rule, Base.Evaluator evaluator, Dictionary<string, string> fields, ICheckAdd checksAddRq)
        {
            // Labels starting with ChecksExpenseLine; the header setter excludes the same prefix.
            var expenseLineFields = rule.Fields.FindAll(f => f.Label.StartsWith("ChecksExpenseLine"));

            var itemLines = Base.Parser.GetLineItems(fields);
            var itemLineList = new SortedDictionary<int, Dictionary<string, string>>(itemLines);
            if (itemLineList.Keys.Count <= 0)
            {
                //copy headers fields if LineItems are missing
                if (fields.Count > 0)
                {
                    itemLineList = new SortedDictionary<int, Dictionary<string, string>>
                    {
                        { 0, fields }
                    };
                }
            }

            if (itemLineList.Keys.Count <= 0)
                return;

            foreach (var itemKey in itemLineList.Keys)
            {
                // Lines go to the check's expense list.
                var expenseLineAdd = checksAddRq.ExpenseLineAddList.Append();
                foreach (var indexField in ChecksExpenseLineFields)
                {
                    Base.Field field = expenseLineFields.FirstOrDefault(f => f.Label == indexField.Id);
                    if (field != null)
                    {
                        try
                        {
                            var value = evaluator.Evaluate(field.Value, itemLineList[itemKey]);
                            if (!string.IsNullOrEmpty(value))
                            {
                                switch (indexField.Id)
                                {
                                    case "ChecksExpenseLine.AccountRef.ListID":
                                        expenseLineAdd.AccountRef.ListID.SetValue(value);
                                        break;
                                    case "ChecksExpenseLine.AccountRef.FullName":
                                        expenseLineAdd.AccountRef.FullName.SetValue(value);
                                        break;
                                    case "ChecksExpenseLine.Amount":
                                        expenseLineAdd.Amount.SetValue(Tools.CreateDouble(value));
                                        break;
                                    case "ChecksExpenseLine.Memo":
                                        expenseLineAdd.Memo.SetValue(value);
                                        break;
                                    case "ChecksExpenseLine.CustomerRef.FullName":
                                        expenseLineAdd.CustomerRef.FullName.SetValue(value);
                                        break;
                                    case "ChecksExpenseLine.ClassRef.FullName":
                                        expenseLineAdd.ClassRef.FullName.SetValue(value);
                                        break;
                                }
                            }
                            else if (indexField.Required)
                                throw new ICException(ErrorCode.RulesetFail, "Internal error", "Missing value for mandatory field " + indexField.Name);
                        }
                        catch (Exception e)
                        {
                            if (indexField.Required)
                            {
                                throw new ICException(ErrorCode.RulesetFail, "Internal error", "Evaluation failed for mandatory field " + indexField.Name);
                            }
                            Logger.TraceException(e);
                        }
                    }
                    else if (indexField.Required)
                        throw new ICException(ErrorCode.RulesetFail, "Internal error", "Missing mapping for mandatory field " + indexField.Name);
                }
            }
        }

        /// <summary>
        /// Appends check item lines, one per input line in ascending key order with the whole-input
        /// fallback; each starts at quantity 0 and only the item full name is required.
        /// </summary>
        private static void SetChecksItemLineFields(Base.RuleBase rule, Base.Evaluator evaluator, Dictionary<string, string> fields, ICheckAdd checksAddRq)
        {
            // Labels starting with ChecksItemLine; the header setter excludes the same prefix.
            var itemLineFields = rule.Fields.FindAll(f => f.Label.StartsWith("ChecksItemLine"));

            var itemLines = Base.Parser.GetLineItems(fields);
            var itemLineList = new SortedDictionary<int, Dictionary<string, string>>(itemLines);
            if (itemLineList.Keys.Count <= 0)
            {
                //copy headers fields if LineItems are missing
                if (fields.Count > 0)
                {
                    itemLineList = new SortedDictionary<int, Dictionary<string, string>>
                    {
                        { 0, fields }
                    };
                }
            }

            if (itemLineList.Keys.Count <= 0)
            {
                return;
            }

            foreach (var itemKey in itemLineList.Keys)
            {
                var itemLineAdd = checksAddRq.ORItemLineAddList.Append().ItemLineAdd;
                itemLineAdd.Quantity.SetValue(0);//fix exception on quantity validation

                foreach (var indexField in ChecksItemLineFields)
                {
                    Base.Field field = itemLineFields.FirstOrDefault(f => f.Label == indexField.Id);
                    if (field != null)
                    {
                        try
                        {
                            var value = evaluator.Evaluate(field.Value, itemLineList[itemKey]);
                            if (!string.IsNullOrEmpty(value))
                            {
                                switch (indexField.Id)
                                {
                                    case "ChecksItemLine.ItemRef.FullName":
                                        itemLineAdd.ItemRef.FullName.SetValue(value);
                                        break;
                                    case "ChecksItemLine.Desc":
                                        itemLineAdd.Desc.SetValue(value);
                                        break;
                                    case "ChecksItemLine.Quantity":

                                        // A quantity of "2" sets 2, while "0" or a negative value
                                        // keeps the preset zero.
                                        var dQuantity = Tools.CreateDouble(value);
                                        if (dQuantity > 0)
                                            itemLineAdd.Quantity.SetValue(dQuantity);
                                        break;
                                    case "ChecksItemLine.UnitOfMeasure":
                                        itemLineAdd.UnitOfMeasure.SetValue(value);
                                        break;
                                    case "ChecksItemLine.Cost":
                                        itemLineAdd.Cost.SetValue(Tools.CreateDouble(value));
                                        break;
                                    case "ChecksItemLine.CustomerRef.FullName":
                                        itemLineAdd.CustomerRef.FullName.SetValue(value);
                                        break;
                                    case "ChecksItemLine.ClassRef.FullName":
                                        itemLineAdd.ClassRef.FullName.SetValue(value);
                                        break;
                                }
                            }
                            else if (indexField.Required)
                                throw new ICException(ErrorCode.RulesetFail, "Internal error", "Missing value for mandatory field " + indexField.Name);
                        }
                        catch (Exception e)
                        {
                            if (indexField.Required)
                            {
                                throw new ICException(ErrorCode.RulesetFail, "Internal error", "Evaluation failed for mandatory field " + indexField.Name);
                            }
                            Logger.TraceException(e);
                        }
                    }
                    else if (indexField.Required)
                        throw new ICException(ErrorCode.RulesetFail, "Internal error", "Missing mapping for mandatory field " + indexField.Name);
                }
            }
        }

        #endregion

        #region List

        /// <summary>
        /// Answers picklist ids: fixed lists of element names, billable statuses or serial and lot
        /// kinds, or the company's term names fetched live for Terms. LinkToTxnIDList, RefNumber
        /// and any unknown id give an empty list. Connect runs first for every id, even those
        /// answered from fixed lists, and a failed Connect returns the empty list.
        /// </summary>
        public override List<string> GetList(string id)
        {
            Logger.TraceVerbose("QuickBooks.Wrapper.GetList:: \"" + id + "\"");
            var result = new List<string>();

            // A failed connection yields an empty list rather than an exception.
            if (!Connect())
                return result;

            switch (id)
            {
                // These two ids return the empty list created above.
                case "LinkToTxnIDList":
                    break;
                case "IncludeRetElementList":
                    // A fixed list of element names, built anew on each call.
                    result = new List<string>() { 
                    "TxnID", "TimeCreated", "TimeModified", "EditSequence", "TxnNumber", "VendorRef", "VendorAddress",
                    "APAccountRef", "TxnDate", "DueDate", "AmountDue", "CurrencyRef", "ExchangeRate", "AmountDueInHomeCurrency",
                    "TermsRef", "Memo", "IsTaxIncluded", "SalesTaxCodeRef", "IsPaid", "ExternalGUID", "LinkedTxn",
                    "ExpenseLineRet", "OR", "OpenAmount", "DataExtRet"
                    };
                    break;
                case "BillableStatus":
                    // Fixed choices answered without a query, although Connect has already run.
                    result = new List<string>() { "Billable", "NotBillable", "HasBeenBilled" };
                    break;
                case "SerialLotNumberType":
                    result = new List<string>() { "LotNumber", "SerialNumber" };
                    break;
                case "RefNumber":
                    break;
                case "Terms":
                    result = new List<string>();
                    // Terms need the company file, so the path is looked up first; an unknown
                    // company throws ConnectionInvalidDatabase directly to the caller, without the
                    // RulesetFail wrapping that CreateObject adds.
                    ReadCompanyPathFromXmlFile(_server, _companyname);
                    _mySessionManager.BeginSession(_companyPath, ENOpenMode.omDontCare);
                    // The same US qbXML 16.0 message set as the add path.
                    IMsgSetRequest requestMsgSet = _mySessionManager.CreateMsgSetRequest("US", 16, 0);
                    ITermsQuery QBTermsQuery;
                    // Only Name is requested in the returned elements, so the response carries
                    // term names.
                    QBTermsQuery = requestMsgSet.AppendTermsQueryRq();

                    //Add request to get the list of terms
                    QBTermsQuery.IncludeRetElementList.Add("Name");

                    //Connect to QuickBooks and get the response
                    IMsgSetResponse responseMsgSet = _mySessionManager.DoRequests(requestMsgSet);

                    IResponseList responseList = responseMsgSet.ResponseList;

                    // One response per request in the set; with a single terms query the loop body
                    // runs once.
                    for (int i = 0; i < responseList.Count; i++)
                    {
                        IResponse response = responseList.GetAt(i);
                        //Get the response as a list of terms
                        IORTermsRetList list = (IORTermsRetList)response.Detail;

                        for (int j = 0; j < list.Count; j++)
                        {
                            // Each entry is either standard or date-driven terms; only the
                            // standard-terms name is read.
                            IORTermsRet ret = list.GetAt(j);
                            result.Add(ret.StandardTermsRet.Name.GetValue());
                        }
                    }
                    // Ends the session after all names are collected.
                    _mySessionManager.EndSession();
                    break;
            }

            return result;
        }

        #endregion

        #region Fields

        /// <summary>
        /// Returns the mappable fields of one object type as its header list followed by its line
        /// list, each in declared order. The ids match GetObjectTypes and the exact ids the
        /// builders accept; a null, empty or unknown id, or a failed Connect, gives an empty list.
        /// Items and Expenses share HeaderFields, while each credit, card and check type has its
        /// own prefixed lists.
        /// </summary>
        public override List<IndexField> GetIndexFields(string id)
        {
            Logger.TraceVerbose("QuickBooks.Wrapper.GetIndexFields:: \"" + id + "\"");
            var result = new List<IndexField>();

            if (!Connect())
                return result;

            // An empty id returns nothing, but only after Connect has run.
            if (string.IsNullOrEmpty(id))
                return result;

            switch (id)
            {
                case "CC Items":
                // For example CC Items returns the five CC header entries followed by the seven CC
                // item line entries, twelve in all.
                result.AddRange(CCHeaderFields);
                result.AddRange(CCItemLineFields);
                break;

                case "CC Expenses":
                result.AddRange(CCHeaderFields);
                result.AddRange(CCExpenseLineFields);
                break;

                case "CCC Items":
                result.AddRange(CCCHeaderFields);
                result.AddRange(CCCItemLineFields);
                break;

                case "CCC Expenses":
                result.AddRange(CCCHeaderFields);
                result.AddRange(CCCExpenseLineFields);
                break;

                case "Checks Items":
                result.AddRange(ChecksHeaderFields);
                result.AddRange(ChecksItemLineFields);
                break;

                case "Checks Expenses":
                result.AddRange(ChecksHeaderFields);
                result.AddRange(ChecksExpenseLineFields);
                break;

                case "Credit Items":
                result.AddRange(CreditHeaderFields);
                result.AddRange(CreditItemLineFields);
                break;

                case "Credit Expenses":
                result.AddRange(CreditHeaderFields);
                result.AddRange(CreditExpenseLineFields);
                break;

                case "Items":
                // The bill types share one header list and differ only in their line list.
                result.AddRange(HeaderFields);
                result.AddRange(ItemLineFields);
                break;

                case "Expenses":
                result.AddRange(HeaderFields);
                result.AddRange(ExpenseLineFields);
                break;

                case "Donations":
                // Donations return five D. header entries and three iLine. entries.
                result.AddRange(DonationHeaderFields);
                result.AddRange(DonationLineFields);
                break;
            }
            return result;
        }

        /// <summary>
        /// Bill header mappings. Id is both the rule label SetHeaderFields looks for and its switch
        /// case; Name appears in the required-field error messages; Required makes a missing
        /// mapping or empty value fail the rule. The order here is the order in which fields are
        /// set and checked.
        /// </summary>
        private static readonly List<IndexField> HeaderFields = new List<IndexField>
        {
            new IndexField {
                // The vendor is the only required bill header field and is also the name the bill
                // duplicate lookup compares.
                Id = "VendorRef.FullName", Name = "VendorRef.FullName", Type = "String", Required=true
            },
            new IndexField {
                Id = "DueDate", Name = "DueDate", Type = "Date"
            },
            new IndexField {
                Id = "Memo", Name = "Memo", Type = "String"
            },
            new IndexField {
                    Id = "RefNumber", Name = "RefNumber", Type = "String"
            },
            new IndexField {
                    Id = "TxnDate", Name = "TxnDate", Type = "Date",
                },
            new IndexField {
                Id = "TermsRef.FullName", Name = "Terms", Type = "String", List="Terms"
            }
        };

        /// <summary>
        /// Sales receipt header mappings; each Id carries the D. prefix that
        /// SetDonationHeaderFields filters on, while Name omits it and is what the error messages
        /// show.
        /// </summary>
        private static readonly List<IndexField> DonationHeaderFields = new List<IndexField>
        {
            new IndexField {
                // A customer is required on every donation.
                Id = "D.CustomerRef.FullName", Name = "CustomerRef.FullName", Type = "String", Required=true
            },
            new IndexField {
                Id = "D.TxnDate", Name = "TxnDate", Type = "Date"
            },
            new IndexField {
                Id = "D.ClassRef.FullName", Name = "ClassRef.FullName", Type = "String"
            },
            new IndexField {
                Id = "D.CheckNumber", Name = "CheckNumber", Type = "String"
            },
            new IndexField {
                Id = "D.PaymentMethodRef.FullName", Name = "PaymentMethodRef.FullName", Type = "String"
            }
        };

        /// <summary>
        /// Vendor credit header mappings; Ids use the Credit prefix, distinct from the bill Ids,
        /// while Names drop it.
        /// </summary>
        private static readonly List<IndexField> CreditHeaderFields = new List<IndexField>
        {
            new IndexField {
                // The required vendor, also compared by the vendor credit duplicate lookup.
                Id = "CreditVendorRef.FullName", Name = "VendorRef.FullName", Type = "String", Required=true
            },
            new IndexField {
                Id = "CreditMemo", Name = "Memo", Type = "String"
            },
            new IndexField {
                    Id = "CreditRefNumber", Name = "RefNumber", Type = "String"
            },
            new IndexField {
                    Id = "CreditTxnDate", Name = "TxnDate", Type = "Date",
                }
        };

        /// <summary>
        /// Sales receipt line mappings with the iLine. prefix; only Amount is required.
        /// </summary>
        private static readonly List<IndexField> DonationLineFields = new List<IndexField>
        {
                new IndexField { Id = "iLine.ItemRef.FullName", Name = "ItemRef.FullName", Type = "String"
                },
                new IndexField {
                    Id = "iLine.Desc", Name = "Description", Type = "String"
                },
                new IndexField {
                    Id = "iLine.Amount", Name = "Amount", Type = "Double", Required=true
                }
        };

        /// <summary>
        /// Bill expense line mappings; both account entries are required, so an expense bill needs
        /// the account full name and list id mapped on every line.
        /// </summary>
        private static readonly List<IndexField> ExpenseLineFields = new List<IndexField>
        {
            new IndexField { Id = "ExpenseLine.AccountRef.FullName", Name = "AccountRef.FullName", Type = "String", Required=true
            },
            new IndexField {
                Id = "ExpenseLine.AccountRef.ListID", Name = "AccountRef.ListID", Type = "String", Required=true
            },
            new IndexField {
                Id = "ExpenseLine.Amount", Name = "Amount", Type = "Double"
            },
            new IndexField {
                Id = "ExpenseLine.Memo", Name = "Memo", Type = "String"
            },
            new IndexField {
                Id = "ExpenseLine.CustomerRef.FullName", Name = "CustomerRef.FullName", Type = "String"
            },
            new IndexField {
                Id = "ExpenseLine.ClassRef.FullName", Name = "ClassRef.FullName", Type = "String"
            }
        };

        /// <summary>
        /// Bill item line mappings; only the item full name is required, and Quantity replaces the
        /// preset zero only when above zero.
        /// </summary>
        private static readonly List<IndexField> ItemLineFields = new List<IndexField>
        {
            new IndexField { Id = "ItemLine.Desc", Name = "Desc", Type = "string"
            },
            new IndexField { Id = "ItemLine.ItemRef.FullName", Name = "ItemRef.FullName", Type = "String", Required=true
            },
            new IndexField {
                Id = "ItemLine.Quantity", Name = "Quantity", Type = "Integer"
            },
            new IndexField {
                Id = "ItemLine.UnitOfMeasure", Name = "UnitOfMeasure", Type = "String"
            },
            new IndexField {
                Id = "ItemLine.Cost", Name = "Cost", Type = "Double"
            },
            new IndexField {
                Id = "ItemLine.CustomerRef.FullName", Name = "CustomerRef.FullName", Type = "String"
            },
            new IndexField {
                Id = "ItemLine.ClassRef.FullName", Name = "ClassRef.FullName", Type = "String"
            }
        };

        /// <summary>
        /// Vendor credit item line mappings, the CreditItemLine. counterparts of the bill item
        /// entries with the same required item full name.
        /// </summary>
        private static readonly List<IndexField> CreditItemLineFields = new List<IndexField>
        {
            new IndexField { Id = "CreditItemLine.Desc", Name = "Description", Type = "string"
            },
            new IndexField { Id = "CreditItemLine.ItemRef.FullName", Name = "ItemRef.FullName", Type = "String", Required=true
            },
            new IndexField {
                Id = "CreditItemLine.Quantity", Name = "Quantity", Type = "Integer"
            },
            new IndexField {
                Id = "CreditItemLine.UnitOfMeasure", Name = "UnitOfMeasure", Type = "String"
            },
            new IndexField {
                Id = "CreditItemLine.Cost", Name = "Cost", Type = "Double"
            },
            new IndexField {
                Id = "CreditItemLine.CustomerRef.FullName", Name = "CustomerRef.FullName", Type = "String"
            },
            new IndexField {
                Id = "CreditItemLine.ClassRef.FullName", Name = "ClassRef.FullName", Type = "String"
            }
        };

        /// <summary>
        /// Vendor credit expense line mappings; as for bills, both account entries are required on
        /// every line.
        /// </summary>
        private static readonly List<IndexField> CreditExpenseLineFields = new List<IndexField>
        {
            new IndexField { Id = "CreditExpenseLine.AccountRef.FullName", Name = "AccountRef.FullName", Type = "String", Required=true
            },
            new IndexField {
                Id = "CreditExpenseLine.AccountRef.ListID", Name = "AccountRef.ListID", Type = "String", Required=true
            },
            new IndexField {
                Id = "CreditExpenseLine.Amount", Name = "Amount", Type = "Double"
            },
            new IndexField {
                Id = "CreditExpenseLine.Memo", Name = "Memo", Type = "String"
            },
            new IndexField {
                Id = "CreditExpenseLine.CustomerRef.FullName", Name = "CustomerRef.FullName", Type = "String"
            },
            new IndexField {
                Id = "CreditExpenseLine.ClassRef.FullName", Name = "ClassRef.FullName", Type = "String"
            }
        };

        /// <summary>
        /// Card charge header mappings; Names are short captions such as Account Name and Vendor,
        /// and these captions appear in the required-field errors.
        /// </summary>
        private static readonly List<IndexField> CCHeaderFields = new List<IndexField>
        {
            new IndexField {
                // Account and payee are both required on a card charge.
                Id = "CCAccountRef.FullName", Name = "Account Name", Type = "String", Required=true
            },
            new IndexField {
                Id = "CCPayeeEntityRef.FullName", Name = "Vendor", Type = "String", Required=true
            },
            new IndexField {
                Id = "CCMemo", Name = "Memo", Type = "String"
            },
            new IndexField {
                    Id = "CCRefNumber", Name = "RefNumber", Type = "String"
            },
            new IndexField {
                    Id = "CCTxnDate", Name = "Date", Type = "Date",
                }
        };

        /// <summary>
        /// Names carry an Exp prefix that separates expense-line captions from header ones in error
        /// messages.
        /// </summary>
        private static readonly List<IndexField> CCExpenseLineFields = new List<IndexField>
        {
            new IndexField { Id = "CCExpenseLine.AccountRef.FullName", Name = "Exp Account", Type = "String", Required=true
            },
            new IndexField {
                Id = "CCExpenseLine.AccountRef.ListID", Name = "Exp ListID", Type = "String", Required=true
            },
            new IndexField {
                Id = "CCExpenseLine.Amount", Name = "Exp Amount", Type = "Double"
            },
            new IndexField {
                Id = "CCExpenseLine.Memo", Name = "Exp Memo", Type = "String"
            },
            new IndexField {
                Id = "CCExpenseLine.CustomerRef.FullName", Name = "Exp Customer", Type = "String"
            },
            new IndexField {
                Id = "CCExpenseLine.ClassRef.FullName", Name = "Exp Class", Type = "String"
            }
        };

        /// <summary>
        /// Card charge item line mappings; only the item full name is required.
        /// </summary>
        private static readonly List<IndexField> CCItemLineFields = new List<IndexField>
        {
            new IndexField { Id = "CCItemLine.Desc", Name = "Description", Type = "string"
            },
            new IndexField { Id = "CCItemLine.ItemRef.FullName", Name = "ItemRef.FullName", Type = "String", Required=true
            },
            new IndexField {
                Id = "CCItemLine.Quantity", Name = "Quantity", Type = "Integer"
            },
            new IndexField {
                Id = "CCItemLine.UnitOfMeasure", Name = "UnitOfMeasure", Type = "String"
            },
            new IndexField {
                Id = "CCItemLine.Cost", Name = "Cost", Type = "Double"
            },
            new IndexField {
                Id = "CCItemLine.CustomerRef.FullName", Name = "CustomerRef.FullName", Type = "String"
            },
            new IndexField {
                Id = "CCItemLine.ClassRef.FullName", Name = "ClassRef.FullName", Type = "String"
            }
        };

        /// <summary>
        /// The same captions as the charge header, with CCC Ids read by the card credit setters and
        /// duplicate lookup.
        /// </summary>
        private static readonly List<IndexField> CCCHeaderFields = new List<IndexField>
        {
            new IndexField {
                Id = "CCCAccountRef.FullName", Name = "Account Name", Type = "String", Required=true
            },
            new IndexField {
                Id = "CCCPayeeEntityRef.FullName", Name = "Vendor", Type = "String", Required=true
            },
            new IndexField {
                Id = "CCCMemo", Name = "Memo", Type = "String"
            },
            new IndexField {
                    Id = "CCCRefNumber", Name = "RefNumber", Type = "String"
            },
            new IndexField {
                    Id = "CCCTxnDate", Name = "Date", Type = "Date",
                }
        };

        /// <summary>
        /// Card credit expense line mappings; account full name and list id are required on every
        /// line.
        /// </summary>
        private static readonly List<IndexField> CCCExpenseLineFields = new List<IndexField>
        {
            new IndexField { Id = "CCCExpenseLine.AccountRef.FullName", Name = "Exp Account", Type = "String", Required=true
            },
            new IndexField {
                Id = "CCCExpenseLine.AccountRef.ListID", Name = "Exp ListID", Type = "String", Required=true
            },
            new IndexField {
                Id = "CCCExpenseLine.Amount", Name = "Exp Amount", Type = "Double"
            },
            new IndexField {
                Id = "CCCExpenseLine.Memo", Name = "Exp Memo", Type = "String"
            },
            new IndexField {
                Id = "CCCExpenseLine.CustomerRef.FullName", Name = "Exp Customer", Type = "String"
            },
            new IndexField {
                Id = "CCCExpenseLine.ClassRef.FullName", Name = "Exp Class", Type = "String"
            }
        };

        /// <summary>
        /// Card credit item line mappings; only the item full name is required.
        /// </summary>
        private static readonly List<IndexField> CCCItemLineFields = new List<IndexField>
        {
            new IndexField { Id = "CCCItemLine.Desc", Name = "Description", Type = "string"
            },
            new IndexField { Id = "CCCItemLine.ItemRef.FullName", Name = "ItemRef.FullName", Type = "String", Required=true
            },
            new IndexField {
                Id = "CCCItemLine.Quantity", Name = "Quantity", Type = "Integer"
            },
            new IndexField {
                Id = "CCCItemLine.UnitOfMeasure", Name = "UnitOfMeasure", Type = "String"
            },
            new IndexField {
                Id = "CCCItemLine.Cost", Name = "Cost", Type = "Double"
            },
            new IndexField {
                Id = "CCCItemLine.CustomerRef.FullName", Name = "CustomerRef.FullName", Type = "String"
            },
            new IndexField {
                Id = "CCCItemLine.ClassRef.FullName", Name = "ClassRef.FullName", Type = "String"
            }
        };

        /// <summary>
        /// Check header mappings; unlike the card headers there is no reference number entry.
        /// </summary>
        private static readonly List<IndexField> ChecksHeaderFields = new List<IndexField>
        {
            new IndexField {
                Id = "ChecksAccountRef.FullName", Name = "Account Name", Type = "String", Required=true
            },
            new IndexField {
                Id = "ChecksPayeeEntityRef.FullName", Name = "Vendor", Type = "String", Required=true
            },
            new IndexField {
                Id = "ChecksMemo", Name = "Memo", Type = "String"
            },
            new IndexField {
                    Id = "ChecksTxnDate", Name = "Date", Type = "Date",
                }
        };

        /// <summary>
        /// Check expense line mappings; account full name and list id are required on every line.
        /// </summary>
        private static readonly List<IndexField> ChecksExpenseLineFields = new List<IndexField>
        {
            new IndexField { Id = "ChecksExpenseLine.AccountRef.FullName", Name = "Exp Account", Type = "String", Required=true
            },
            new IndexField {
                Id = "ChecksExpenseLine.AccountRef.ListID", Name = "Exp ListID", Type = "String", Required=true
            },
            new IndexField {
                Id = "ChecksExpenseLine.Amount", Name = "Exp Amount", Type = "Double"
            },
            new IndexField {
                Id = "ChecksExpenseLine.Memo", Name = "Exp Memo", Type = "String"
            },
            new IndexField {
                Id = "ChecksExpenseLine.CustomerRef.FullName", Name = "Exp Customer", Type = "String"
            },
            new IndexField {
                Id = "ChecksExpenseLine.ClassRef.FullName", Name = "Exp Class", Type = "String"
            }
        };

        /// <summary>
        /// Check item line mappings; only the item full name is required.
        /// </summary>
        private static readonly List<IndexField> ChecksItemLineFields = new List<IndexField>
        {
            new IndexField { Id = "ChecksItemLine.Desc", Name = "Description", Type = "string"
            },
            new IndexField { Id = "ChecksItemLine.ItemRef.FullName", Name = "ItemRef.FullName", Type = "String", Required=true
            },
            new IndexField {
                Id = "ChecksItemLine.Quantity", Name = "Quantity", Type = "Integer"
            },
            new IndexField {
                Id = "ChecksItemLine.UnitOfMeasure", Name = "UnitOfMeasure", Type = "String"
            },
            new IndexField {
                Id = "ChecksItemLine.Cost", Name = "Cost", Type = "Double"
            },
            new IndexField {
                Id = "ChecksItemLine.CustomerRef.FullName", Name = "CustomerRef.FullName", Type = "String"
            },
            new IndexField {
                Id = "ChecksItemLine.ClassRef.FullName", Name = "ClassRef.FullName", Type = "String"
            }
        };

        #endregion

        #region Object Types

        /// <summary>
        /// Lists the eleven object types this wrapper can post after a successful Connect, or an
        /// empty list otherwise; the same list comes back for any id. Each Id must keep its exact
        /// spelling, since CreateObject dispatches on its prefix and the builders compare it
        /// exactly, so renaming CCC Expenses would break both. Name is the caption shown alongside
        /// the Id.
        /// </summary>
        public override List<ObjectType> GetObjectTypes(string id)
        {
            Logger.TraceVerbose("QuickBooks.Wrapper.GetObjectTypes:: \"" + id + "\"");

            var result = new List<ObjectType>();

            // A failed connection returns no types at all.
            if (!Connect())
                return result;

            // Items and Expenses are the bill types; they match no prefix in CreateObject and
            // reach BuildBillAddRq by default.
            result.Add(new ObjectType {
                Id = "Items", Name = "Bill Items"
            });
            result.Add(new ObjectType {
                Id = "Expenses", Name = "Bill Expenses"
            });
            result.Add(new ObjectType
            {
                Id = "Donations",
                Name = "Donations"
            });
            result.Add(new ObjectType {
                Id = "Credit Items", Name = "Credit Items"
            });
            result.Add(new ObjectType {
                Id = "Credit Expenses", Name = "Credit Expenses"
            });
            // The CC and CCC ids differ by one letter; CreateObject tests CCC first so the two
            // stay apart.
            result.Add(new ObjectType {
                Id = "CC Items", Name = "Credit Card Charges Items"
            });
            result.Add(new ObjectType {
                Id = "CC Expenses", Name = "Credit Card Charges Expenses"
            });
            result.Add(new ObjectType {
                Id = "CCC Items", Name = "Credit Card Credit Items"
            });
            result.Add(new ObjectType {
                Id = "CCC Expenses", Name = "Credit Card Credit Expense"
            });
            result.Add(new ObjectType {
                Id = "Checks Items", Name = "Checks Items"
            });
            result.Add(new ObjectType {
                Id = "Checks Expenses", Name = "Checks Expenses"
            });
            return result;
        }

        #endregion

        #region Context

        /// <summary>
        /// Has no members beyond a parameterless constructor.
        /// </summary>
        public class Context
        {
            public Context()
            {
            }
        }
        #endregion
    }
}
