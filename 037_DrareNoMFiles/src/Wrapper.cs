/*
 * Connects to an M-Files server and vault through the M-Files COM API. It describes the vault's
 * object types, classes, fields and value lists to the base wrapper, and it creates or updates
 * vault objects from evaluated rule fields and files. Connection settings arrive through
 * SetParameter, where a changed value logs out. DoLogin opens the server connection,
 * DoInitialization lists the online vaults, and DoConnection logs into the chosen vault and
 * rebuilds the property, value list and class caches. AddObject hands each rule to CreateObject,
 * which relies on those caches, GetIndexFields and GetObjectValue to turn field strings into typed
 * property values.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using DrareNo.Base;
using MFilesAPI;

namespace DrareNo.MFiles
{
    /// <summary>
    /// Keeps one server connection and at most one logged-in vault per instance. The public getters
    /// call Connect first and return empty results when it reports false. Everything that reads the
    /// caches assumes DoConnection has filled them for the current vault.
    /// </summary>
    class Wrapper : Base.Wrapper
    {
        /// <summary>
        /// Server name passed to Connect; DoLogin blanks it, together with the port, when the
        /// protocol is ncalrpc.
        /// </summary>
        private string _server;
        /// <summary>
        /// Server application object created anew by every DoLogin and set to null by DoLogout,
        /// even when disconnecting fails.
        /// </summary>
        private MFilesServerApplication _mfserver;
        /// <summary>
        /// Connection result from the last Connect call. When no vault is online, SetDatabases
        /// reads it to tell an anonymous connection, reported as invalid credentials, apart from an
        /// unavailable server.
        /// </summary>
        private MFServerConnection? _cx;
        /// <summary>
        /// Vault session opened by DoConnection from the GUID in _database; every metadata, search,
        /// object and file call goes through it.
        /// </summary>
        private Vault _vault;
        /// <summary>
        /// Vaults found by SetDatabases. DoReset replaces it with an empty list, and GetDatabases
        /// hands out this same list instance.
        /// </summary>
        private List<Database> _databases = new List<Database>();

        /// <summary>
        /// Defaults used until SetParameter replaces them; DoLogin accepts only the protocols named
        /// in its switch and rejects every other one.
        /// </summary>
        private string _protocol = "ncacn_ip_tcp";
        private string _port = "2266";
        /// <summary>
        /// Stored as text and matched exactly against "0", "1" and "2" in DoLogin; any other value
        /// fails the login with InvalidConfiguration.
        /// </summary>
        private string _authMode = "0"; // [LoggedOnWindowsUser | SpecificWindowsUser | MFilesUser]
        private string _username = "";
        private string _password = "";
        /// <summary>
        /// Holds the vault GUID that DoConnection passes to LogInToVault; changing it resets the
        /// vault list instead of logging out.
        /// </summary>
        private string _database = "";

        // Cache Structure
        private List<PropertyDef> _cachedPropertyDefs = new List<PropertyDef>();
        /// <summary>
        /// Value lists keyed by their ID as text. GetObjectValue and GetList use it and fall back
        /// to a vault call when an ID is not cached.
        /// </summary>
        private Dictionary<string, ObjType> _cachedValueLists = new Dictionary<string, ObjType>();
        /// <summary>
        /// Classes keyed by their ID as text. CreateObject looks a rule's class up only here, so a
        /// class absent from the cache fails with InvalidObjectClass.
        /// </summary>
        private Dictionary<string, MFilesAPI.ObjectClass> _cachedObjectClasses = new Dictionary<string, MFilesAPI.ObjectClass>();

        public Wrapper(ConfigBase config) : base(config)
        {
        }

        /// <summary>
        /// Pings the vault only when the base wrapper already reports a connection. Any exception,
        /// including one from the base check, clears Connected and surfaces as InvalidConnection.
        /// When _vault is null the ping is skipped and Connected is still set to true. The return
        /// value is read again from the base after Connected may have changed.
        /// </summary>
        public sealed override bool IsConnected()
        {
            try
            {
                if (base.IsConnected())
                {
                    _vault?.TestConnectionToVault();
                    Connected = true;
                }
            }
            catch
            {
                Connected = false;
                throw new ICException(ErrorCode.InvalidConnection, "Connection lost", "Lost connection to vault " + _vault?.Name);
            }

            return base.IsConnected();
        }

        // XML settings
        protected XmlReaderSettings XmlReaderSettingsInit()
        {
            // Builds a new settings object on every call. Fragment conformance lets a reader
            // accept several top-level elements, and whitespace and comments are skipped.
            var settings = new XmlReaderSettings
            {
                ConformanceLevel = ConformanceLevel.Fragment,
                IgnoreWhitespace = true,
                IgnoreComments = true
            };
            return settings;
        }

        /// <summary>
        /// Matching is case-insensitive because the label is lower-cased first. A null or empty
        /// label, or any label not handled below, yields an empty string. The branches are
        /// independent ifs, and no label satisfies more than one of them.
        /// </summary>
        public override string GetParameter(string label)
        {
            Logger.TraceVerbose("MFiles.Wrapper.GetParameter:: \"" + label + "\"");

            var result = "";

            if (string.IsNullOrEmpty(label))
            {
                return result;
            }

            label = label.ToLower();

            // Getting parameters selection
            if (label.StartsWith("overwrite."))
            {
                // The text after "overwrite." (10 characters) selects the list. An empty remainder
                // returns nothing, while any non-empty remainder gets the same fixed
                // semicolon-separated choice list.
                var list = label.Substring(10);
                if (string.IsNullOrEmpty(list))
                {
                    return result;
                }

                return new StringBuilder()
                    .Append("0;")
                    .Append("1;")
                    .Append("2;")
                    .Append("4")
                    .ToString();
            }

            // Getting descriptor
            if ("descriptor".Equals(label, StringComparison.InvariantCultureIgnoreCase))
            {
                // Describes a connection step with six typed parameters followed by two optional
                // steps. The database is not among these parameters; it arrives separately through
                // SetParameter("database").
                result += "<descriptor>";

                result += "<step name=\"connection\">";
                result += "<parameter name=\"server\" type=\"server\"/>";
                result += "<parameter name=\"protocol\" type=\"protocol\"/>";
                result += "<parameter name=\"port\" type=\"port\"/>";
                result += "<parameter name=\"authmode\" type=\"authmode\"/>";
                result += "<parameter name=\"username\" type=\"username\"/>";
                result += "<parameter name=\"password\" type=\"password\"/>";
                result += "</step>";

                result += "<step name=\"objectType\" optional=\"true\"/>";
                result += "<step name=\"objectClass\" optional=\"true\"/>";

                result += "</descriptor>";
            }

            // Getting configuration
            if ("configuration".Equals(label, StringComparison.InvariantCultureIgnoreCase))
            {
                // The password is written only in the form returned by Crypto.Encrypt. The target
                // attribute is the file name of this assembly's manifest module.
                var pass = Crypto.Encrypt(_password);
                result += $"<config target=\"{typeof(Wrapper).Assembly.ManifestModule.Name}\">";
                result += "<connection ";
                // Free-text values go through SecurityElement.Escape, so quotes, ampersands and
                // angle brackets are written as XML entities inside the attributes. Protocol,
                // port, authmode and the encrypted password are written as stored.
                result += $"server=\"{System.Security.SecurityElement.Escape(_server)}\" ";
                result += $"protocol=\"{_protocol}\" ";
                result += $"port=\"{_port}\" ";
                result += $"authmode=\"{_authMode}\" ";
                result += $"username=\"{System.Security.SecurityElement.Escape(_username)}\" ";
                result += $"password=\"{pass}\" ";
                result += $"database=\"{System.Security.SecurityElement.Escape(_database)}\">";
                result += "<ruleset>";
                result += "<rule";
                // Only fill for new instances and otherwise use current object
                if (!ObjectName.Equals("name", StringComparison.InvariantCultureIgnoreCase))
                {
                    result += $" name=\"{System.Security.SecurityElement.Escape(ObjectName)}\"";
                }

                if (!string.IsNullOrEmpty(ObjectType))
                {
                    result += $" type=\"{System.Security.SecurityElement.Escape(ObjectType)}\"";
                }

                if (!string.IsNullOrEmpty(ObjectClass))
                {
                    result += $" class=\"{System.Security.SecurityElement.Escape(ObjectClass)}\"";
                }

                if (!string.IsNullOrEmpty(Overwrite))
                {
                    result += $" overwrite=\"{Overwrite}\"";
                }

                result += ">";
                // WriteFields supplies the rule's field elements between the opening and closing
                // rule tags.
                result += WriteFields();
                result += "</rule>";
                result += "</ruleset>";
                result += "</connection>";
                result += "</config>";
            }

            return result;
        }

        /// <summary>
        /// Disconnects and drops the server application. The finally block clears _mfserver even
        /// when Disconnect throws, but the ICException then propagates and base.DoLogout is not
        /// reached. _vault is not touched here.
        /// </summary>
        protected override void DoLogout()
        {
            try
            {
                _mfserver?.Disconnect();
            }
            catch
            {
                throw new ICException(ErrorCode.UnexpectedError, "Unexpected error", "Disconnection from M-Files server failed");
            }
            finally
            {
                _mfserver = null;
            }

            base.DoLogout();
        }


        /// <summary>
        /// Only the vault list is cleared. The connection and the metadata caches stay until
        /// DoLogout or the next DoConnection.
        /// </summary>
        protected override void DoReset()
        {
            _databases = new List<Database>();
            base.DoReset();
        }

        /// <summary>
        /// Materializes the file sequence once so every rule can enumerate it, and rejects a
        /// ruleset of another type before any vault call. Rules run in order, and a false result
        /// from CreateObject throws at once, so later rules are skipped and the failing rule's
        /// Counter is not incremented. A true result counts as success even when CreateObject
        /// skipped creation because of an existing object.
        /// </summary>
        public override bool AddObject<T>(T ruleSetBase, Evaluator evaluator, Dictionary<string, string> fields,
            IEnumerable<string> files)
        {
            Logger.TraceVerbose("MFiles.Wrapper.GetParameter::");

            var fileList = files as List<string> ?? files.ToList();

            if (!(ruleSetBase is Config.RuleSet ruleSet))
            {
                throw new ICException(ErrorCode.InvalidDataProvided, "Internal error",
                    "Provided ruleset is incompatible");
            }


            foreach (var ruleBase in ruleSet.Rules)
            {
                // Each rule is cast directly, so a rule of another type throws
                // InvalidCastException.
                var rule = (Config.Rule)ruleBase;
                if (CreateObject(rule, evaluator, fields, fileList))
                {
                    Config.Debug("...Upload to M-Files successful");
                }
                else
                {
                    throw new ICException(ErrorLevel.Faulted, ErrorCode.InvalidDataProvided,
                        "...Upload to M-Files failed");
                }


                rule.Counter++;
            }

            return true;
        }


        /// <summary>
        /// Builds one PropertyValues collection in four parts: mapped fields, workflow, class and
        /// owner. It then either creates a new checked-in object with its files, or checks out an
        /// existing object found by name and updates it. Fields match properties by a label equal
        /// to the property definition ID as text; for example, label "25" maps to property
        /// definition 25.
        /// </summary>
        private bool CreateObject(Config.Rule rule, Evaluator evaluator, Dictionary<string, string> fields,
            IEnumerable<string> files)
        {

            // rule.ObjectClass must be the class ID as text, because the cache is keyed by
            // ID.ToString().
            if (!_cachedObjectClasses.TryGetValue(rule.ObjectClass, out var cachedObjectClass) || cachedObjectClass == null)
            {
                throw new ICException(ErrorCode.InvalidObjectClass, "Invalid object class",
                    "Object class " + rule.ObjectClass + " not found");
            }

            // NamePropertyDef marks the property that triggers the existence search. A Workflow
            // value of 0 or less skips both workflow steps below.
            var namePropertyDef = cachedObjectClass.NamePropertyDef;

            var workflowId = cachedObjectClass.Workflow;

            var fileList = files as List<string> ?? files.ToList();

            var associatePropertyDefs = cachedObjectClass.AssociatedPropertyDefs;

            //Attributes
            var propertyValues = new PropertyValues();
            // indexProperty is the running insert position in propertyValues. overwriteExisting
            // switches the later steps to the check-out update path and suppresses the class
            // property.
            var indexProperty = 0;
            var overwriteExisting = false;

            ObjID newObjID = null;

            // GetIndexFields supplies the value list IDs that GetObjectValue needs for lookup
            // properties. It also calls Connect and leaves out hidden fields, so lookups work only
            // for visible fields.
            var cachedIndexFields = GetIndexFields(rule.ObjectClass);

            //1. Go over the Object Fields
            foreach (AssociatedPropertyDef associatedPropertyDef in associatePropertyDefs)
            {
                // Map the INDEX PROPERTY IDS of the fields to the definition of each field from the vault metadata

                var cachedPropertyDef = _cachedPropertyDefs.Find(d => d.ID == associatedPropertyDef.PropertyDef);

                // If it is the required property "NAME" you should take into account the possible overwrite fields values
                foreach (var field in rule.Fields)
                {
                    // For each property, the first field whose label equals its ID as text is
                    // used. A matched value ends the inner loop with break, while an empty
                    // optional one continues to any later field with the same label.
                    if (field.Label != cachedPropertyDef.ID.ToString()) continue;

                    string value;
                    try
                    {
                        // Evaluation errors are wrapped as ExpressionInvalid, with the raw
                        // expression in the message and the original exception kept as inner
                        // exception.
                        value = evaluator.Evaluate(field.Value, fields);
                    }
                    catch (Exception ex)
                    {
                        throw new ICException(ErrorCode.ExpressionInvalid, "Invalid expression",
                            "Invalid expression '" + field.Value + "'", ex);
                    }


                    // The name property always gets a value and an existence check, even when the
                    // evaluated text is empty, and it never reaches the required-property check
                    // below.
                    if (cachedPropertyDef.ID == namePropertyDef)
                    {
                        //1.1. Check if exists an object with this name and object type (that would include the Overwrite problem with a default argument)

                        var cachedPropertyDefName = cachedPropertyDef;
                        // The converted name feeds both the search condition and, unless Rename
                        // replaces it, the property value.
                        var objectValue = GetObjectValue(cachedIndexFields, cachedPropertyDef.DataType, field.Label, value);
                        var objectValueName = objectValue;

                        // the ruleset name index is available
                        var scx = new SearchConditions();

                        // ------------------------------
                        // Search Object Type
                        // ------------------------------

                        var sc0 = new SearchCondition();
                        // Three conditions, all with equal comparison: the same object type as the
                        // rule, the name equal to the converted value (or unset when conversion
                        // gave null), and not deleted.
                        sc0.ConditionType = MFConditionType.MFConditionTypeEqual;
                        sc0.Expression.SetStatusValueExpression(MFStatusType.MFStatusTypeObjectTypeID, null);
                        sc0.TypedValue.SetValue(MFDataType.MFDatatypeLookup, ToInt(rule.ObjectType));

                        scx.Add(0, sc0);

                        // ------------------------------
                        // Search Name 
                        // ------------------------------

                        var sc1 = new SearchCondition();
                        sc1.ConditionType = MFConditionType.MFConditionTypeEqual;
                        sc1.Expression.DataPropertyValuePropertyDef = cachedPropertyDefName.ID;

                        if (objectValueName != null)
                        {
                            sc1.TypedValue.SetValue(cachedPropertyDefName.DataType, objectValueName);
                        }
                        else
                        {
                            sc1.TypedValue.SetValueToNULL(cachedPropertyDefName.DataType);
                        }

                        scx.Add(1, sc1);

                        // ------------------------------
                        // Search Not Deleted
                        // ------------------------------

                        var sc2 = new SearchCondition();
                        sc2.ConditionType = MFConditionType.MFConditionTypeEqual;
                        sc2.Expression.SetStatusValueExpression(MFStatusType.MFStatusTypeDeleted, null);
                        sc2.TypedValue.SetValue(MFDataType.MFDatatypeBoolean, false);

                        scx.Add(2, sc2);

                        // search for objects
                        var objectSearchResults =
                            _vault.ObjectSearchOperations.SearchForObjectsByConditionsEx(scx,
                                MFSearchFlags.MFSearchFlagDisableRelevancyRanking, false, 1, 60);

                        // conditionally perform action
                        var exists = objectSearchResults.Count > 0;

                        // The search disables relevancy ranking, leaves results unsorted, asks for
                        // at most one object and allows 60 seconds. exists therefore only says
                        // whether some live object of this type already has the name.
                        if (exists)
                        {
                            // Overwrite modes other than the four handled here fall through and
                            // create a new object, just as Never does.
                            switch (rule.Overwrite)
                            {
                                case ConfigBase.OverWrite.Never:
                                    // Never still creates the object, so the vault ends up with
                                    // two live objects of the same name.
                                    Config.Debug($"Object already exists -> creates an object with the same name ({value})");
                                    break;

                                case ConfigBase.OverWrite.Ignore:
                                    Config.Debug($"Object already exists with same name ({value})-> object creation ignored");
                                    // Ignore returns success without creating or changing
                                    // anything, and AddObject still counts the rule.
                                    return true;

                                case ConfigBase.OverWrite.Rename:
                                    // Renamer, seeded with the original text, yields candidate
                                    // names. Each candidate is converted and searched with the
                                    // same three conditions until none matches. The loop runs at
                                    // least once because exists is true on entry, so valueName
                                    // never stays empty. The property value is converted from the
                                    // winning candidate, while the log line shows both the old and
                                    // the new name.
                                    var renamer = Renamer.Init(value);

                                    // name changes until object does not exist any more

                                    var valueName = "";

                                    while (exists)
                                    {
                                        valueName = renamer.Next();
                                        // Check the new name
                                        objectValueName = GetObjectValue(cachedIndexFields, cachedPropertyDefName.DataType, field.Label,
                                            valueName);

                                        // ------------------------------
                                        // Search Object Type
                                        // ------------------------------
                                        scx = new SearchConditions();
                                        sc0 = new SearchCondition();
                                        sc0.ConditionType = MFConditionType.MFConditionTypeEqual;
                                        sc0.Expression
                                            .SetStatusValueExpression(MFStatusType.MFStatusTypeObjectTypeID, null);
                                        sc0.TypedValue.SetValue(MFDataType.MFDatatypeLookup, ToInt(rule.ObjectType));

                                        scx.Add(0, sc0);

                                        // ------------------------------
                                        // Search Name 
                                        // ------------------------------
                                        sc1 = new SearchCondition();
                                        sc1.ConditionType = MFConditionType.MFConditionTypeEqual;
                                        sc1.Expression.DataPropertyValuePropertyDef = cachedPropertyDefName.ID;

                                        if (objectValueName != null)
                                        {
                                            sc1.TypedValue.SetValue(cachedPropertyDefName.DataType, objectValueName);
                                        }
                                        else
                                        {
                                            sc1.TypedValue.SetValueToNULL(cachedPropertyDefName.DataType);
                                        }

                                        scx.Add(1, sc1);

                                        // ------------------------------
                                        // Search Not Deleted 
                                        // ------------------------------
                                        sc2 = new SearchCondition();
                                        sc2.ConditionType = MFConditionType.MFConditionTypeEqual;
                                        sc2.Expression.SetStatusValueExpression(MFStatusType.MFStatusTypeDeleted, null);
                                        sc2.TypedValue.SetValue(MFDataType.MFDatatypeBoolean, false);

                                        scx.Add(2, sc2);

                                        // search for objects
                                        objectSearchResults =
                                            _vault.ObjectSearchOperations.SearchForObjectsByConditionsEx(scx,
                                                MFSearchFlags.MFSearchFlagDisableRelevancyRanking, false, 1, 60);

                                        // conditionally perform action
                                        exists = objectSearchResults.Count > 0;
                                    }

                                    // Set the new name
                                    objectValue = GetObjectValue(cachedIndexFields, cachedPropertyDef.DataType, field.Label,
                                        valueName);

                                    Config.Debug($"Object already exists -> creates object with new name ({value}->{valueName})");
                                    break;
                                case ConfigBase.OverWrite.Update:
                                    // Update keeps the ObjID of the first search hit, and the
                                    // search asked for only one hit. Setting overwriteExisting
                                    // makes step 3 skip the class property and sends the object
                                    // through check-out and SetProperties instead of creation.
                                    Config.Debug("Object already exists -> creates a new version for the first object found");

                                    //Just check first object id
                                    foreach (ObjectVersion enuOV in objectSearchResults)
                                    {
                                        newObjID = enuOV.ObjVer.ObjID;
                                        break;
                                    }

                                    overwriteExisting = true;
                                    break;
                            }
                        }

                        // A null converted value becomes an explicit typed NULL instead of being
                        // left out.
                        var propertyValue = new PropertyValue
                        {
                            PropertyDef = cachedPropertyDef.ID
                        };
                        if (objectValue != null)
                        {
                            propertyValue.TypedValue.SetValue(cachedPropertyDef.DataType, objectValue);
                        }
                        else
                        {
                            propertyValue.TypedValue.SetValueToNULL(cachedPropertyDef.DataType);
                        }

                        Config.Debug($"Property: {cachedPropertyDef.Name}={value}");

                        propertyValues.Add(indexProperty++, propertyValue);
                        break; //is a required property and exits
                    }

                    // Empty text for a required property aborts the whole object with
                    // InvalidConfiguration. For an optional property it moves on to the next
                    // field, so a later field with the same label can still supply a value.
                    if (string.IsNullOrEmpty(value))
                    {
                        if (associatedPropertyDef.Required)
                        {
                            throw new ICException(ErrorCode.InvalidConfiguration, "Invalid configuration",
                                $"Required property '{cachedPropertyDef.Name}' is missing");
                        }

                        continue;
                    }

                    //1.2 Set the expected properties of each object
                    var propertyValue2 = new PropertyValue
                    {
                        PropertyDef = cachedPropertyDef.ID
                    };
                    
                    // Non-empty text that fails conversion, such as "yes" for a boolean, becomes a
                    // typed NULL instead of raising an error.
                    var objectValue2 = GetObjectValue(cachedIndexFields, cachedPropertyDef.DataType, field.Label, value);
                    if (objectValue2 != null)
                    {
                        propertyValue2.TypedValue.SetValue(cachedPropertyDef.DataType, objectValue2);
                    }
                    else
                    {
                        propertyValue2.TypedValue.SetValueToNULL(cachedPropertyDef.DataType);
                    }

                    Config.Debug($"Property: {cachedPropertyDef.Name}={value}");

                    propertyValues.Add(indexProperty++, propertyValue2);
                    break;
                }
            }

            // 2. Set Workflow
            if (workflowId > 0)
            {
                // The workflow is set on every object of a class that has one, updates included.
                // The initial state is chosen only after creation.
                var propertyValue = new PropertyValue
                {
                    PropertyDef = (int)MFBuiltInPropertyDef.MFBuiltInPropertyDefWorkflow
                };

                propertyValue.TypedValue.SetValue(MFDataType.MFDatatypeLookup, workflowId);
                propertyValues.Add(indexProperty++, propertyValue);
            }

            // 3. Set Class Lookup
            if (!overwriteExisting)
            {
                // Class is set only on new objects; an updated object keeps its existing class.
                var propertyValue = new PropertyValue();
                propertyValue.PropertyDef = (int)MFBuiltInPropertyDef.MFBuiltInPropertyDefClass;

                propertyValue.TypedValue.SetValue(MFDataType.MFDatatypeLookup, cachedObjectClass.ID);
                propertyValues.Add(indexProperty++, propertyValue);
            }

            //4. Owner
            var ownerObject = _vault.ObjectTypeOperations.GetObjectType(ToInt(rule.ObjectType));

            // The rule's object type decides owner handling, file support and single-file
            // detection below. When the type has an owner type, the owner property is read from
            // the field labelled with that owner type's OwnerPropertyDef ID.
            if (ownerObject.HasOwnerType)
            {
                var ownerObjType = _vault.ObjectTypeOperations.GetObjectType(ownerObject.OwnerType);

                string objTypeOwnerId = null;
                // Map Owner:ID

                foreach (var field in rule.Fields)
                {
                    // The loop does not stop at the first match, so the last matching field wins.
                    // The text after the first colon becomes the owner ID: "Site:42" gives "42".
                    // Text without a colon is used whole, because IndexOf returns -1. With no
                    // matching field the ID stays null and ToInt throws InvalidDataProvided.
                    if (field.Label != ownerObjType.OwnerPropertyDef.ToString()) continue;

                    // [Value] = {Owner Type Name}:{Owner ID}
                    var ownerValue = evaluator.Evaluate(field.Value, fields);
                    objTypeOwnerId = ownerValue.Substring(ownerValue.IndexOf(":", StringComparison.Ordinal) + 1);
                    objTypeOwnerId = objTypeOwnerId.Substring(0);
                }

                var propertyValue3 = new PropertyValue();
                propertyValue3.PropertyDef = ownerObjType.OwnerPropertyDef;

                propertyValue3.TypedValue.SetValue(MFDataType.MFDatatypeLookup, ToInt(objTypeOwnerId));
                // Added at the current indexProperty without incrementing, because it is the last
                // property.
                propertyValues.Add(indexProperty, propertyValue3);
            }


            // Source Files
            var sourcedocumentFiles = new SourceObjectFiles();
            // cont numbers the file positions in order; hasType records the single-file-document
            // case.
            var cont = 0;
            var hasType = false;

            // Build file Source
            foreach (var fileName in fileList)
            {
                // Build the instance for the file and set the properties
                var sourceDocFile = new SourceObjectFile();

                // Full paths are built from the given names. The title drops the extension and
                // Extension drops the leading dot, so a file name without an extension makes
                // Substring(1) throw on the empty string.
                sourceDocFile.SourceFilePath = Path.GetFullPath(fileName);
                sourceDocFile.Title = Path.GetFileNameWithoutExtension(fileName);
                sourceDocFile.Extension = Path.GetExtension(fileName).Substring(1);

                sourcedocumentFiles.Add(cont++, sourceDocFile);
            }


            // Only an object type whose singular name is "Document" (in any case) with exactly one
            // source file counts as a single-file document. Every other combination, including a
            // Document with two files, is handled as multi-file.
            if ("Document".Equals(ownerObject.NameSingular, StringComparison.InvariantCultureIgnoreCase) && sourcedocumentFiles.Count == 1)
            {
                hasType = true;
            }

            if (!overwriteExisting)
            {
                // The object is created already checked in, with no explicit access control list,
                // and hasType is passed as the single-file flag. Files are passed only when the
                // type can have files; otherwise any given files are dropped.
                var objectVersion = _vault.ObjectOperations.CreateNewObjectEx(ToInt(rule.ObjectType),
                    propertyValues,
                    ownerObject.CanHaveFiles ? sourcedocumentFiles : null,
                    hasType, true, null);
                newObjID = objectVersion.VersionData.ObjVer.ObjID;

                // A new object in a class with a workflow is then moved explicitly. The code reads
                // the current state of the latest version, gets the states returned for that
                // workflow and state, and sets the entry at index 1 together with the workflow and
                // an empty version comment.
                if (workflowId > 0)
                {
                    objectVersion = _vault.ObjectOperations.GetLatestObjectVersionAndProperties(newObjID, true, false);
                    var workflowState = _vault.ObjectPropertyOperations.GetWorkflowState(objectVersion.ObjVer, false);
                    var states = _vault.WorkflowOperations.GetWorkflowStatesEx(workflowId, workflowState.State.Value,
                        objectVersion.ObjVer);

                    var stateValue = new PropertyValue
                    {
                        PropertyDef = (int)MFBuiltInPropertyDef.MFBuiltInPropertyDefState
                    };
                    stateValue.TypedValue = states[1].GetAsTypedValue();

                    var workflowValue = new PropertyValue
                    {
                        PropertyDef = (int)MFBuiltInPropertyDef.MFBuiltInPropertyDefWorkflow
                    };
                    workflowValue.TypedValue.SetValue(MFDataType.MFDatatypeLookup, workflowId);

                    var commentValue = new PropertyValue
                    {
                        PropertyDef = (int)MFBuiltInPropertyDef.MFBuiltInPropertyDefVersionComment
                    };
                    commentValue.TypedValue.SetValueToNULL(MFDataType.MFDatatypeMultiLineText);

                    workflowState = new ObjectVersionWorkflowState
                    {
                        State = stateValue,
                        Workflow = workflowValue,
                        VersionComment = commentValue
                    };
                    _vault.ObjectPropertyOperations.SetWorkflowState(objectVersion.ObjVer, workflowState);
                }
            }
            else
            {
                // An object that is already checked out stops the update before any change,
                // because this path needs its own check-out.
                if (_vault.ObjectOperations.IsObjectCheckedOut(newObjID, false))
                {
                    throw new ICException(ErrorCode.InvalidDataProvided, "Object is already checked out",
                        "Object is already checked out");
                }

                // Properties and files change on the checked-out version and are committed by
                // CheckIn. Any failure in between undoes the check-out when it is still present
                // and rethrows the original exception.
                var checkedOutVersion = _vault.ObjectOperations.CheckOut(newObjID);
                try
                {
                    _vault.ObjectPropertyOperations.SetProperties(checkedOutVersion.ObjVer, propertyValues);

                    if (ownerObject.CanHaveFiles)
                    {
                        var objectFiles = _vault.ObjectFileOperations.GetFiles(checkedOutVersion.ObjVer);

                        // Multi-file case: each source file replaces the content of the first
                        // existing file with the same title, or is added as a new file when no
                        // title matches. Existing files without a matching source file stay as
                        // they are.
                        if (!hasType)
                        {
                            // Replace files with the same title, add the others
                            foreach (SourceObjectFile sourceFile in sourcedocumentFiles)
                            {
                                var found = false;
                                foreach (ObjectFile objectFile in objectFiles)
                                {
                                    if (objectFile.Title == sourceFile.Title)
                                    {
                                        _vault.ObjectFileOperations.UploadFile(objectFile.ID, objectFile.FileVer.Version,
                                            sourceFile.SourceFilePath);
                                        found = true;
                                        break;
                                    }
                                }

                                if (!found)
                                {
                                    _vault.ObjectFileOperations.AddFile(checkedOutVersion.ObjVer, sourceFile.Title,
                                        sourceFile.Extension, sourceFile.SourceFilePath);
                                }
                            }
                        }
                        else
                        {
                            // Single file document: replace the content of its file
                            foreach (SourceObjectFile sourceFile in sourcedocumentFiles)
                            {
                                // Only the first source file and the first existing file are used;
                                // the two breaks end both loops after one upload. Nothing is
                                // uploaded when the object has no file.
                                foreach (ObjectFile objectFile in objectFiles)
                                {
                                    _vault.ObjectFileOperations.UploadFile(objectFile.ID, objectFile.FileVer.Version,
                                        sourceFile.SourceFilePath);
                                    break;
                                }

                                break;
                            }
                        }
                    }

                    _vault.ObjectOperations.CheckIn(checkedOutVersion.ObjVer);
                }
                catch
                {
                    if (checkedOutVersion != null && _vault.ObjectOperations.IsObjectCheckedOut(newObjID, false))
                    {
                        _vault.ObjectOperations.UndoCheckout(checkedOutVersion.ObjVer);
                    }

                    throw;
                }
            }

            return true;

        }

        // This method will return the Value of the field given the Type of the field (according to the Metadata) and an String

        private object GetObjectValue(List<IndexField> cachedIndexFields, MFDataType dataType, string label, string value)
        {
            // Returns null whenever the text cannot be turned into the property's type, and
            // callers turn null into a typed NULL. Dates and floats go through Tools helpers, and
            // text types pass the string through unchanged. Lookup types resolve or create value
            // list items in the vault, so this call can change the vault.
            object objValue = null;
            switch (dataType)
            {
                case MFDataType.MFDatatypeBoolean:
                    // bool.TryParse accepts only "true" or "false" in any case, with surrounding
                    // whitespace allowed; "1" or "yes" gives null.
                    if (bool.TryParse(value, out var realBoolean))
                    {
                        objValue = realBoolean;
                    }
                    break;
                case MFDataType.MFDatatypeDate:
                    objValue = Tools.CreateDateTime(value);
                    break;
                case MFDataType.MFDatatypeFloating:
                    // These styles allow surrounding whitespace, a leading sign, a decimal point,
                    // thousands separators and an exponent, so text like "-1,234.5e2" passes.
                    objValue = Tools.CreateDouble(value, NumberStyles.AllowLeadingWhite |
                                                            NumberStyles.AllowTrailingWhite |
                                                            NumberStyles.AllowLeadingSign |
                                                            NumberStyles.AllowDecimalPoint |
                                                            NumberStyles.AllowThousands |
                                                            NumberStyles.AllowExponent);
                    break;
                case MFDataType.MFDatatypeInteger:
                    // int.TryParse rejects decimals and values outside the Int32 range, leaving
                    // null.
                    if (int.TryParse(value, out var realInt))
                    {
                        objValue = realInt;
                    }
                    break;
                case MFDataType.MFDatatypeLookup: // drop down list (FROM METADATA)
                    
                    // 1. Check the list type
                    var indexField = cachedIndexFields.Find(i => i.Id == label);
                    // The label must match an index field from GetIndexFields, whose List is the
                    // value list ID. The cached or fetched list object is used only for its plural
                    // name in the failure warning.
                    var indexList = _cachedValueLists.ContainsKey(indexField.List)
                        ? _cachedValueLists[indexField.List]
                        : _vault.ValueListOperations.GetValueList(ToInt(indexField.List));


                    // Selecting by name and id (if it is informed)
                    var selectValueName = value;
                    string selectValueId = null;

                    // Text containing a colon is split at the last colon: "North:East:12" searches
                    // for name "North:East" and ID "12". Text without a colon searches by name
                    // only.
                    if (value.Contains(":"))
                    {
                        var index = value.LastIndexOf(":", StringComparison.Ordinal);
                        selectValueName = value.Substring(0, index);
                        selectValueId = value.Substring(index + 1);
                    }

                    // a value list item
                    var sc2 = new SearchCondition();
                    sc2.Expression.SetValueListItemExpression(MFValueListItemPropertyDef.MFValueListItemPropertyDefName,
                                                              MFParentChildBehavior
                                                                  .MFParentChildBehaviorNone, null);
                    sc2.ConditionType = MFConditionType.MFConditionTypeEqual;
                    sc2.TypedValue.SetValue(MFDataType.MFDatatypeText, selectValueName);

                    var itemConditions = new SearchConditions();
                    itemConditions.Add(0, sc2);

                    if (selectValueId != null)
                    {
                        var sc1 = new SearchCondition();
                        sc1.Expression.SetValueListItemExpression(MFValueListItemPropertyDef.MFValueListItemPropertyDefID,
                                                                  MFParentChildBehavior
                                                                      .MFParentChildBehaviorNone, null);
                        sc1.ConditionType = MFConditionType.MFConditionTypeEqual;
                        sc1.TypedValue.SetValue(MFDataType.MFDatatypeLookup, selectValueId);

                        itemConditions.Add(0, sc1);
                    }


                    // The search skips refreshing external lists and runs under the value list ID
                    // taken from the index field.
                    var valueListItemSearchResults = _vault.ValueListItemOperations.SearchForValueListItemsEx2(
                        ToInt(indexField.List), itemConditions, false,
                        MFExternalDBRefreshType.MFExternalDBRefreshTypeNone, true, -1, 1);

                    // With no ID, the first hit is accepted. With an ID, the hit is accepted only
                    // when its ID equals the requested one; otherwise the value stays null and
                    // goes on to creation below.
                    if (valueListItemSearchResults.Count > 0)
                    {
                        if (selectValueId == null)
                        {
                            objValue = valueListItemSearchResults[1].ID;
                        }
                        else if (valueListItemSearchResults[1].ID == ToInt(selectValueId))
                        {
                            objValue = valueListItemSearchResults[1].ID;
                        }
                    }

                    // add item to value list
                    if (objValue == null)
                    {
                        // An unresolved value is added as a new item named with the whole input
                        // text, including any ":ID" suffix, and the new item's ID is returned. A
                        // failed add only logs a warning and leaves null.
                        try
                        {
                            var valueListItem = new ValueListItem();
                            valueListItem.Name = value;
                            valueListItem = _vault.ValueListItemOperations.AddValueListItem(ToInt(indexField.List),
                                valueListItem, false);
                            objValue = valueListItem.ID;
                        }
                        catch
                        {
                            Config.Warn($"Adding '{value}' to '{indexList.NamePlural}' failed.");
                        }
                    }


                    break;
                case MFDataType.MFDatatypeMultiLineText:
                    objValue = value;
                    break;
                case MFDataType.MFDatatypeMultiSelectLookup:
                    string[] valores;
                    // Commas take priority over semicolons: "a,b;c" splits into "a" and "b;c".
                    // Pieces are not trimmed, so "a, b" looks up " b".
                    if (value.Contains(","))
                    {
                        valores = value.Split(',');
                    }
                    else if (value.Contains(";"))
                    {
                        valores = value.Split(';');
                    }
                    else
                    {
                        valores = new[] { value };
                    }


                    var index3Field = cachedIndexFields.Find(i => i.Id == label);
                    var index3List = _cachedValueLists.ContainsKey(index3Field.List)
                        ? _cachedValueLists[index3Field.List]
                        : _vault.ValueListOperations.GetValueList(ToInt(index3Field.List));


                    // Each slot starts at 0, which marks an unresolved piece. A match whose ID is
                    // 0 cannot be told apart from no match and goes through the add step.
                    var lookups = new int[valores.Length];

                    for (var i = 0; i < valores.Length; i++)
                    {


                        // Selecting by name and id (if it is informed)
                        var selectItemName = valores[i];
                        string selectItemId = null;

                        // Each piece is parsed like a single lookup: it is split at its last colon
                        // into a name and an optional ID.
                        if (valores[i].Contains(":"))
                        {
                            var index = valores[i].LastIndexOf(":", StringComparison.Ordinal);
                            selectItemName = valores[i].Substring(0, index);
                            selectItemId = valores[i].Substring(index + 1);
                        }
                        // a value list item
                        var item1 = new SearchCondition();
                        item1.Expression.SetValueListItemExpression(
                            MFValueListItemPropertyDef.MFValueListItemPropertyDefName,
                            MFParentChildBehavior
                                .MFParentChildBehaviorNone, null);
                        item1.ConditionType = MFConditionType.MFConditionTypeEqual;
                        item1.TypedValue.SetValue(MFDataType.MFDatatypeText, selectItemName);

                        var itemConditions2 = new SearchConditions();
                        itemConditions2.Add(0, item1);

                        if (selectItemId != null)
                        {
                            var sc5 = new SearchCondition();
                            sc5.Expression.SetValueListItemExpression(
                                MFValueListItemPropertyDef.MFValueListItemPropertyDefID,
                                MFParentChildBehavior
                                    .MFParentChildBehaviorNone, null);
                            sc5.ConditionType = MFConditionType.MFConditionTypeEqual;
                            sc5.TypedValue.SetValue(MFDataType.MFDatatypeLookup, selectItemId);

                            itemConditions2.Add(0, sc5);
                        }


                        var valueListItemSearchResults2 =
                            _vault.ValueListItemOperations.SearchForValueListItemsEx2(ToInt(index3Field.List),
                                itemConditions2, false, MFExternalDBRefreshType.MFExternalDBRefreshTypeNone, true,
                                -1, 1);

                        // Default behavior if no ID has been detected so the one with the same ID will be fine
                        if (valueListItemSearchResults2.Count > 0)
                        {
                            if (selectItemId == null)
                            {
                                lookups[i] = valueListItemSearchResults2[1].ID;
                            }
                            else if (valueListItemSearchResults2[1].ID == ToInt(selectItemId))
                            {
                                lookups[i] = valueListItemSearchResults2[1].ID;
                            }
                        }

                        // Resolved pieces skip creation. An unresolved piece is added under its
                        // name part only, without the ID suffix. A failed add logs the whole input
                        // text and leaves 0 in that slot.
                        if (lookups[i] != 0)
                        {
                            continue;
                        }

                        try
                        {
                            var valueListItem2 = new ValueListItem();
                            valueListItem2.Name = selectItemName;

                            valueListItem2 = _vault.ValueListItemOperations.AddValueListItem(ToInt(index3Field.List),
                                valueListItem2, false);

                            lookups[i] = valueListItem2.ID;

                        }
                        catch
                        {
                            Config.Warn($"Adding '{value}' to '{index3List.NamePlural}' failed.");
                        }
                    }

                    // Split always yields at least one piece, so the ID array is always returned,
                    // with zeros for pieces that could not be added.
                    if (lookups.Length > 0)
                    {
                        objValue = lookups;
                    }

                    break;
                case MFDataType.MFDatatypeText:
                    objValue = value;
                    break;
                case MFDataType.MFDatatypeTime:
                    objValue = Tools.CreateDateTime(value);
                    break;
                case MFDataType.MFDatatypeTimestamp:
                    objValue = Tools.CreateDateTime(value);
                    break;
                default:
                    Config.Warn($"GetObjectValue(): Unknown data type {dataType}. Using value {value} without conversion");
                    break;

            }

            // Every conversion is logged with the source text, the result and the data type.
            Config.Debug($"GetObjectValue(): {value}->{objValue} ({dataType})");
            return objValue;

        }


        /// <summary>
        /// The base wrapper handles the label first. Labels it does not consume are matched
        /// case-insensitively here, and unknown labels return false. Each connection setting logs
        /// out when the new value is null or differs other than in letter case, and the new value
        /// is stored either way.
        /// </summary>
        public override bool SetParameter(string label, string value)
        {
            Logger.TraceVerbose("MFiles.Wrapper.SetParameter:: \"" + label + "\"");

            if (base.SetParameter(label, value))
            {
                return true;
            }


            if (label.Equals("server", StringComparison.InvariantCultureIgnoreCase))
            {
                if (value == null || !value.Equals(_server, StringComparison.InvariantCultureIgnoreCase))
                {
                    DoLogout();
                }

                _server = value;
                return true;
            }

            if (label.Equals("protocol", StringComparison.InvariantCultureIgnoreCase))
            {
                if (value == null || !value.Equals(_protocol, StringComparison.InvariantCultureIgnoreCase))
                {
                    DoLogout();
                }

                _protocol = value;
                return true;
            }

            if (label.Equals("port", StringComparison.InvariantCultureIgnoreCase))
            {
                if (value == null || !value.Equals(_port, StringComparison.InvariantCultureIgnoreCase))
                {
                    DoLogout();
                }

                _port = value;
                return true;
            }

            if (label.Equals("authmode", StringComparison.InvariantCultureIgnoreCase))
            {
                if (value == null || !value.Equals(_authMode, StringComparison.InvariantCultureIgnoreCase))
                {
                    DoLogout();
                }

                _authMode = value;
                return true;
            }

            if (label.Equals("username", StringComparison.InvariantCultureIgnoreCase))
            {
                if (value == null || !value.Equals(_username, StringComparison.InvariantCultureIgnoreCase))
                {
                    DoLogout();
                }

                _username = value;
                return true;
            }

            if (label.Equals("password", StringComparison.InvariantCultureIgnoreCase))
            {
                if (value == null || !value.Equals(_password, StringComparison.InvariantCultureIgnoreCase))
                {
                    DoLogout();
                }
                _password = value;
                return true;
            }
            
            // Switching the vault only calls DoReset and keeps the server connection, because
            // DoConnection picks the vault later.
            if (label.Equals("database", StringComparison.InvariantCultureIgnoreCase))
            {
                if (value == null || !value.Equals(_database, StringComparison.InvariantCultureIgnoreCase))
                {
                    DoReset();
                }
                _database = value;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Creates a new server application, then connects according to protocol and authentication
        /// mode; any other protocol or mode throws InvalidConfiguration. The protocol is matched in
        /// lower case but passed to Connect as stored.
        /// </summary>
        protected sealed override bool DoLogin()
        {
            _mfserver = new MFilesServerApplication();
            switch (_protocol.ToLower())
            {
                case "ncalrpc":
                    // Local RPC clears server and port, overwriting the stored settings, and then
                    // connects like the network protocols.
                    _server = "";
                    _port = "";
                    goto case "ncacn_ip_tcp";

                case "ncacn_ip_tcp":
                case "ncacn_spx":
                case "ncacn_http":
                case "grpc":
                case "grpc-local":
                    switch (_authMode)
                    {
                        case "0":
                            // Mode 0 uses the logged-on Windows account, so no user name, password
                            // or domain is sent.
                            _cx = _mfserver.Connect(MFAuthType.MFAuthTypeLoggedOnWindowsUser, "",
                                "", "", _protocol, _server, _port);
                            break;

                        case "1":
                            string domain = "";
                            string userName = "";
                            if (!string.IsNullOrEmpty(_username) && _username.Contains("\\"))
                            {
                                var index = _username.IndexOf("\\", StringComparison.Ordinal);
                                domain = _username.Substring(0, index);
                                userName = _username.Substring(index + 1);
                            }

                            _cx = _mfserver.Connect(MFAuthType.MFAuthTypeSpecificWindowsUser, userName,
                                _password, domain, _protocol, _server, _port);
                            break;

                        case "2":
                            // Mode 2 sends the stored user name and password as an M-Files account
                            // with an empty domain.
                            _cx = _mfserver.Connect(MFAuthType.MFAuthTypeSpecificMFilesUser, _username, _password,
                                "", _protocol, _server, _port);
                            break;
                        default:
                            throw new ICException(ErrorCode.InvalidConfiguration, "Invalid configuration",
                                "Invalid authentication mode");
                    }

                    break;
                default:
                    throw new ICException(ErrorCode.InvalidConfiguration, "Invalid configuration",
                        "Invalid protocol");
            }
            return true;
        }

        /// <summary>
        /// Lists the online vaults. When the list is missing or empty, an anonymous connection is
        /// reported as invalid credentials and anything else as an unavailable server. Each vault
        /// is logged into; a failed login is only traced, and the vault is still listed. Results
        /// are appended to _databases, which only DoReset empties.
        /// </summary>
        private bool SetDatabases()
        {
            // Get the online vaults on the connected M-Files server
            var onlineVaults = _mfserver.GetOnlineVaults();

            if (onlineVaults == null || onlineVaults.Count == 0)
            {
                if (_cx.GetValueOrDefault() == MFServerConnection.MFServerConnectionAnonymous)
                {
                    throw new ICException(ErrorCode.InvalidCredentials, "Invalid credentials");
                }

                throw new ICException(ErrorCode.UnavailableResource, "Unavailable server");
            }


            foreach (VaultOnServer onlinevault in onlineVaults)
            {

                try
                {
                    // Login to the vault, so that we get the datafile location.
                    onlinevault.LogIn();

                }
                catch (Exception exception)
                {
                    Logger.TraceException(exception);
                }

                // Id is the vault GUID, the same string DoConnection later passes to LogInToVault
                // through _database.
                Database database = new Database
                {
                    Id = onlinevault.GUID,
                    Name = onlinevault.Name
                };
                _databases.Add(database);
            }
            return true;
        }


        protected sealed override bool DoInitialization()
        {
            // Initialization succeeds or throws, because SetDatabases has no path that returns
            // false.
            return SetDatabases();
        }

        /// <summary>
        /// Returns false without any server call when no vault is chosen. Otherwise it logs into
        /// the vault and rebuilds all three caches from scratch, which drops metadata from an
        /// earlier vault. A failure in either step is wrapped in an ICException that keeps the
        /// original exception.
        /// </summary>
        protected sealed override bool DoConnection()
        {
            bool success;
            if (!string.IsNullOrEmpty(_database))
            {

                try
                {
                    _vault = _mfserver.LogInToVault(_database);
                }
                catch (Exception e)
                {
                    // A failed login reports MissingValue, and a null vault reports
                    // UnavailableResource; both stop before the caches are touched.
                    throw new ICException(ErrorCode.MissingValue, "Invalid database", "Login to vault " + _database + " failed", e);
                }

                if (_vault == null)
                {
                    throw new ICException(ErrorCode.UnavailableResource, "Unavailable server", "Login to vault " + _database + " returned null");
                }

                try
                {
                    _cachedPropertyDefs = new List<PropertyDef>();
                    var objPropertyDefs = _vault.PropertyDefOperations.GetPropertyDefs();
                    foreach (PropertyDef objPropertyDef in objPropertyDefs)
                    {
                        // Add the resulting property def to the cache.
                        _cachedPropertyDefs.Add(objPropertyDef);
                    }

                    // Value lists are keyed by ID text, and the first entry for an ID wins. Object
                    // classes below use Add, which throws on a repeated key and turns the whole
                    // cache build into an UnexpectedError.
                    _cachedValueLists = new Dictionary<string, ObjType>();
                    var objValueList = _vault.ValueListOperations.GetValueLists();
                    foreach (ObjType objValue in objValueList)
                    {
                        if (!_cachedValueLists.ContainsKey(objValue.ID.ToString()))
                        {
                            _cachedValueLists.Add(objValue.ID.ToString(), objValue);
                        }
                    }

                    _cachedObjectClasses = new Dictionary<string, MFilesAPI.ObjectClass>();
                    var objObjectClasses = _vault.ClassOperations.GetAllObjectClasses();
                    foreach (MFilesAPI.ObjectClass objObjectClass in objObjectClasses)
                    {
                        _cachedObjectClasses.Add(objObjectClass.ID.ToString(), objObjectClass);
                    }

                    success = true;
                }
                catch (Exception e)
                {
                    throw new ICException(ErrorCode.UnexpectedError, "Unexpected error", "Cache initialization from vault " + _database + " failed", e);
                }
            }
            else
            {
                return false;
            }

            return success;
        }

        /// <summary>
        /// Returns a new empty list before initialization. After that callers get the live
        /// _databases list, so changes they make to it show up here.
        /// </summary>
        public override List<Database> GetDatabases()
        {
            Logger.TraceVerbose("MFiles.Wrapper.GetDatabases::");
            if (!IsInitialized())
            {
                return new List<Database>();
            }

            return _databases;
        }

        /// <summary>
        /// Works only after a successful Connect. The id is checked only for emptiness after
        /// defaulting to the vault GUID, and the types always come from the connected vault. A type
        /// is kept only when adding is allowed and the session may add new items. Id is the numeric
        /// type ID as text, which CreateObject later parses with ToInt.
        /// </summary>
        public override List<ObjectType> GetObjectTypes(string id)
        {
            Logger.TraceVerbose("MFiles.Wrapper.GetObjectTypes:: \"" + id + "\"");

            var result = new List<ObjectType>();
            if (!Connect())
            {
                return result;
            }

            if (string.IsNullOrEmpty(id))
            {
                id = _vault.GetGUID();
            }

            if (string.IsNullOrEmpty(id))
            {
                return result;
            }

            var ots = _vault.ObjectTypeOperations.GetObjectTypes();

            if (ots == null)
            {
                return result;
            }

            foreach (ObjType type in ots)
            {
                // Only types that the user may add items to
                if (!type.AllowAdding ||
                    !_vault.SessionInfo.CheckObjectTypeAccess(type.AccessControlList,
                        MFObjectTypeAccess.MFObjectTypeAccessAddNewItems))
                {
                    continue;
                }

                var objectType = new ObjectType
                {
                    Id = type.ID.ToString(),
                    Name = type.NameSingular
                };
                result.Add(objectType);
            }

            return result;
        }

        /// <summary>
        /// An empty id throws InvalidParameter, checked after Connect, and a non-numeric id throws
        /// from ToInt. Class IDs are returned as text in the same form as the _cachedObjectClasses
        /// keys.
        /// </summary>
        public override List<ObjectClass> GetObjectClasses(string id)
        {
            Logger.TraceVerbose("MFiles.Wrapper.GetObjectClasses:: \"" + id + "\"");

            var result = new List<ObjectClass>();

            if (!Connect())
            {
                return result;
            }

            if (string.IsNullOrEmpty(id))
            {
                throw new ICException(ErrorCode.InvalidParameter, "Invalid parameter", "Object type expected");
            }

            var objectType = ToInt(id);
            var oClasses = _vault.ClassOperations.GetObjectClasses(objectType);

            if (oClasses == null)
            {
                return result;
            }

            foreach (MFilesAPI.ObjectClass oc in oClasses)
            {
                result.Add(new ObjectClass
                {
                    Id = oc.ID.ToString(),
                    Name = oc.Name
                });
            }

            return result;
        }


        #region Fields
        /// <summary>
        /// Falls back to the current ObjectClass and requires an id before trying Connect. Each
        /// associated property of the class becomes an IndexField. A property is forbidden when the
        /// session lacks edit rights, its value is automatic, or it has an update type; forbidden
        /// fields are also hidden and left out.
        /// </summary>
        public override List<IndexField> GetIndexFields(string id)
        {
            Logger.TraceVerbose("MFiles.Wrapper.GetIndexFields:: \"" + id + "\"");

            if (string.IsNullOrEmpty(id))
            {
                id = ObjectClass;
            }

            if (string.IsNullOrEmpty(id))
            {
                throw new ICException(ErrorCode.InvalidParameter, "Invalid parameter", "Object class expected");
            }

            var result = new List<IndexField>();

            if (!Connect())
            {
                return result;
            }

            var objectClassType = ToInt(id);
            var objectClass = _vault.ClassOperations.GetObjectClass(objectClassType);
            // The class's object type is kept for the owner lookup after the loop.
            var objectTypeId = objectClass.ObjectType;
            var properties = objectClass.AssociatedPropertyDefs;


            foreach (AssociatedPropertyDef objPropertyDef in properties)
            {
                var cachedPropertyDef = _cachedPropertyDefs.Find(d => d.ID == objPropertyDef.PropertyDef);
                var metaField = new IndexField
                {
                    Id = cachedPropertyDef.ID.ToString(),
                    Name = cachedPropertyDef.Name,

                    Multiline = false,
                    Multiple = false,
                    Required = objPropertyDef.Required,
                    Dependent = cachedPropertyDef.DependencyRelation != MFPropertyTypeDependencyRelation.MFPropertyTypeDependencyRelationNone,
                    External = false,
                    Forbidden = !_vault.SessionInfo.CheckPropertyDefAccess(cachedPropertyDef.AccessControlList,
                                    MFPropertyDefAccess.MFPropertyDefAccessEdit) ||
                                cachedPropertyDef.AutomaticValueType !=
                                MFAutomaticValueType.MFAutomaticValueTypeNone ||
                                cachedPropertyDef.UpdateType !=
                                MFPropertyDefUpdateType.MFPropertyDefUpdateTypeNone,
                    Hidden = false
                };
                // Hidden always mirrors Forbidden, so only editable, non-automatic properties
                // reach the result.
                metaField.Hidden = metaField.Forbidden;


                // 1. Get the Type from the System

                metaField.Language = "";
                // Link holds the owner property definition ID, and List holds the value list ID
                // for list-based properties. GetObjectValue uses List to resolve lookups.
                metaField.Link = cachedPropertyDef.OwnerPropertyDef.ID.ToString();
                metaField.List = cachedPropertyDef.BasedOnValueList
                    ? cachedPropertyDef.ValueList.ToString()
                    : "";
                metaField.Unique = false;
                metaField.Value = "";

                // Data types map to the base wrapper's type names. Multi-line text and
                // multi-select lookup also set Multiline and Multiple, and unknown types are
                // treated as String.
                switch (cachedPropertyDef.DataType)
                {
                    case MFDataType.MFDatatypeBoolean:
                        metaField.Type = "Boolean";
                        break;
                    case MFDataType.MFDatatypeDate:
                        metaField.Type = "Date";
                        break;
                    case MFDataType.MFDatatypeFloating:
                        metaField.Type = "Float";
                        break;
                    case MFDataType.MFDatatypeInteger:
                        metaField.Type = "Integer";
                        break;
                    case MFDataType.MFDatatypeLookup:
                        metaField.Type = "List";
                        break;
                    case MFDataType.MFDatatypeMultiLineText:
                        metaField.Type = "String";
                        metaField.Multiline = true;
                        break;
                    case MFDataType.MFDatatypeMultiSelectLookup:
                        metaField.Type = "List";
                        metaField.Multiple = true;
                        break;
                    case MFDataType.MFDatatypeText:
                        metaField.Type = "String";
                        break;
                    case MFDataType.MFDatatypeTime:
                        metaField.Type = "DateTime";
                        break;
                    case MFDataType.MFDatatypeTimestamp:
                        metaField.Type = "DateTime";
                        break;
                    default:
                        metaField.Type = "String";
                        break;
                }

                // Check For Hidden Properties
                if (!metaField.Hidden)
                {
                    result.Add(metaField);
                }
            }

            // Add Owner
            var objectType = _vault.ObjectTypeOperations.GetObjectType(objectTypeId);
            // Owned object types get an extra required List field appended. Its Id is the owner
            // type's OwnerPropertyDef, the same label CreateObject reads the owner from, and its
            // List is the owner type ID.
            if (!objectType.HasOwnerType)
            {
                return result;
            }

            var objTypeOwner = _vault.ObjectTypeOperations.GetObjectType(objectType.OwnerType);
            var objTypeOwnerField = new IndexField
            {

                Id = objTypeOwner.OwnerPropertyDef.ToString(),
                Name = "Owner (" + objTypeOwner.NameSingular + ")",
                Multiline = false,
                Multiple = false,
                Required = true,
                Dependent = false,
                External = false,
                Forbidden = false,
                Hidden = false,
                Language = "",
                Link = "",
                List = objTypeOwner.ID.ToString(),
                Unique = false,
                Value = "",
                Type = "List"
            };
            result.Add(objTypeOwnerField);
            return result;
        }
        #endregion
        #region Data
        /// <summary>
        /// id must be numeric. Items of a list that is a real object type are returned as
        /// "Name:ID", e.g. "Acme:12", which GetObjectValue splits at the last colon. Plain value
        /// lists return names only, which GetObjectValue resolves by name.
        /// </summary>
        public override List<string> GetList(string id)
        {
            Logger.TraceVerbose("MFiles.Wrapper.GetList:: \"" + id + "\"");
            var result = new List<string>();

            if (!Connect())
            {
                return result;
            }

            var objectList = ToInt(id);

            // Getting the value list to check the type only for having the right format
            var valueList = _cachedValueLists.ContainsKey(objectList.ToString()) ? _cachedValueLists[objectList.ToString()] : _vault.ValueListOperations.GetValueList(objectList);

            var listItems = _vault.ValueListItemOperations.GetValueListItems(objectList,
                false, MFExternalDBRefreshType.MFExternalDBRefreshTypeNone);

            if (listItems == null)
            {
                return result;
            }

            if (!valueList.RealObjectType)
            {
                foreach (ValueListItem item in listItems)
                {
                    result.Add(item.Name);
                }
            }
            else
            {
                foreach (ValueListItem item in listItems)
                {
                    // The Idea here is to return the Name with the ID in the name .9:Result that can be parsed in the SetValue()
                    result.Add(string.Format("{0}:{1}", item.Name, item.ID));
                }
            }

            return result;
        }
        #endregion
        #region Utils
        /// <summary>
        /// Offers only value lists the session can read. Id is the list ID, followed by
        /// ":OwnerTypeID" when the list has an owner type, e.g. "7:5", which is the form GetData
        /// parses.
        /// </summary>
        public override List<DataSource> GetDataSources()
        {
            Logger.TraceVerbose("MFiles.Wrapper.GetDataSources::");
            var list = new List<DataSource>();

            if (!Connect())
            {
                return list;
            }

            var valueLists = _vault.ValueListOperations.GetValueLists();

            foreach (ObjType valueList in valueLists)
            {
                if (!_vault.SessionInfo.CheckObjectAccess(valueList.AccessControlList,
                    MFObjectAccess.MFObjectAccessRead))
                {
                    continue;
                }

                list.Add(new DataSource
                {
                    Id = string.Format("{0}{1}", valueList.ID,
                        valueList.HasOwnerType ? string.Format(":{0}", valueList.OwnerType) : ""),
                    Name = valueList.NamePlural
                });
            }

            return list;
        }

        /// <summary>
        /// An id with a colon after its first character is split into a list ID and an owner type
        /// ID; otherwise the whole id is the list ID. A non-numeric part throws from ToInt.
        /// </summary>
        public override List<string> GetData(string id)
        {
            Logger.TraceVerbose("MFiles.Wrapper.GetData:: \"" + id + "\"");
            var list = new List<string>();

            if (!Connect())
            {
                return list;
            }
            // The id corresponds to the Value List Id or Value List Id:Owner Object Type

            int objList;
            var objType = 0;
            if (id.IndexOf(":", StringComparison.Ordinal) > 0)
            {
                objList = ToInt(id.Substring(0, id.IndexOf(":", StringComparison.Ordinal)));
                objType = ToInt(id.Substring(id.IndexOf(":", StringComparison.Ordinal) + 1));
            }
            else
            {
                objList = ToInt(id);
            }

            // With an owner type, owner item IDs are first mapped to names. Each list item is then
            // grouped under "OwnerName:OwnerID" and emitted as
            // "ItemName:ItemID;OwnerName:OwnerID", e.g. "Room:3;Site:5". An item whose OwnerID is
            // not among the owner items makes data[item.OwnerID] throw KeyNotFoundException.
            if (objType > 0)
            {
                // Two levels: 
                // 1. Looking for objects ID/name in the object type list
                var data = new Dictionary<int, string>();
                var data2 = new Dictionary<string, List<string>>();

                var objItems = _vault.ValueListItemOperations.GetValueListItems(objType,
                    false, MFExternalDBRefreshType.MFExternalDBRefreshTypeNone);

                if (objItems != null)
                {
                    foreach (ValueListItem item in objItems)
                    {
                        // Add throws on a repeated owner item ID.
                        data.Add(item.ID, item.Name);
                    }


                    // 2. Filtering Objects By owners
                    var listItems = _vault.ValueListItemOperations.GetValueListItems(objList,
                        false, MFExternalDBRefreshType.MFExternalDBRefreshTypeNone);


                    if (listItems != null)
                    {
                        foreach (ValueListItem item in listItems)
                        {
                            var identifier = $"{data[item.OwnerID]}:{item.OwnerID}";
                            if (!data2.Keys.Contains(identifier))
                            {
                                data2.Add(identifier, new List<string>
                                {
                                });
                            }

                            data2[identifier].Add($"{item.Name}:{item.ID}");
                        }
                    }
                }

                // Output follows the dictionary's enumeration order of owner keys, with each
                // owner's items in list order.
                if (data2.Keys.Count > 0)
                {
                    foreach (var key in data2.Keys)
                    {
                        var o2 = data2[key];
                        if (o2 == null || o2.Count == 0)
                        {
                            continue;
                        }

                        foreach (var k2 in o2)
                        {
                            list.Add(k2 + ";" + key);
                        }
                    }
                }
            }
            else
            {
                // Simpler
                var items = _vault.ValueListItemOperations.GetValueListItems(objList,
                    false, MFExternalDBRefreshType.MFExternalDBRefreshTypeNone);

                // Without an owner type, every item is returned as "Name:ID".
                if (items != null)
                {
                    foreach (ValueListItem item in items)
                    {
                        list.Add($"{item.Name}:{item.ID}");
                    }
                }
            }

            return list;
        }
        #endregion

        #region Tools

        /// <summary>
        /// int.TryParse accepts surrounding whitespace and a leading sign. Null, empty, non-numeric
        /// or out-of-range text throws InvalidDataProvided with the text in the message, so callers
        /// always get an ICException rather than a FormatException.
        /// </summary>
        private static int ToInt(string s)
        {
            if (int.TryParse(s, out var res))
            {
                return res;
            }
            throw new ICException(ErrorCode.InvalidDataProvided, "Internal error", "Unable to parse string \"" + s + "\" to int");
        }
        #endregion

        /// <summary>
        /// Has no members besides an empty public constructor.
        /// </summary>
        public class Context
        {
            public Context()
            {
            }
        }
    }
}
