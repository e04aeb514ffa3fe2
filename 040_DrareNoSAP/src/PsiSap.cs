/*
 * Uploads files and key/value fields to an SAP system over RFC through the SAP .NET connector.
 * Connect parses a connection URI into a SapConnectionConfig, which is validated for its
 * connection type. Connect then stores the URI's Logsys, OcrDocumentType and Mode options in
 * PsiSap's fields and obtains an RfcDestination. Upload depends on that state: it picks a function
 * module by mode, fills its IT_FIELDS and IT_FILES tables with the caller's data plus
 * mode-specific document type rows, and invokes it on the destination. Failures in the URI and the
 * connector calls are rethrown as ICException with an error code and the cause as inner exception.
 */
using System;
using System.Collections.Generic;
using SAP.Middleware.Connector;
using DrareNo.Base;
using System.Windows.Forms;
using System.IO;

namespace DrareNo.SAP
{
    /// <summary>
    /// Connect writes the destination and URI options and Upload reads them, so each upload uses
    /// whatever the last successful Connect stored.
    /// </summary>
    internal class PsiSap : ISap
    {
        /// <summary>
        /// Query keys for PsiSap's own options. Parse matches them case-sensitively with Equals,
        /// unlike the connector options, so '?Mode=DC' is accepted while '?mode=DC' is rejected as
        /// an invalid option.
        /// </summary>
        const string LogsysFromUriParam = "Logsys";
        const string DokarExUriParam = "OcrDocumentType";
        const string ModeUriParam = "Mode";
        /// <summary>
        /// These three values come from the connection URI this instance parsed last (Connect) and
        /// are used by its Uploads.
        /// </summary>
        string _logsysFrom = null;
        /// <summary>
        /// Value of OcrDocumentType, sent as EXTERNALDOCUMENTTYPE in every mode except DC.
        /// </summary>
        string _dokarEx;
        /// <summary>
        /// Mode option as given in the URI. Upload compares it case-insensitively and replaces null
        /// or empty with DDI, which then stays for later uploads.
        /// </summary>
        string _mode = null;
        /// <summary>
        /// Upload invokes through this field. An Upload with no prior Connect reaches a null
        /// destination, which Upload's catch-all reports as NotSupported 'Unexpected error'.
        /// </summary>
        RfcDestination _rfcDestination;

        /// <summary>
        /// Keys of the mandatory rows appended to IT_FIELDS outside DC mode.
        /// </summary>
        const string ExternalDocumentTypeKeyName = "EXTERNALDOCUMENTTYPE";
        const string ExternalSourceKeyName = "EXTERNALSOURCE";

        /// <summary>
        /// Function modules looked up in the destination's repository: DDI mode, or no mode, uses
        /// the first and DC mode uses the second.
        /// </summary>
        const string PsiDdiFunctionName = "/PSIDDI/CONNECT";
        const string PsiDcFunctionName = "/PSIDC/IRIS_EXPORT_FINAL";

        /// <summary>
        /// Parses the URI, stores its three PsiSap options, adds the given credentials and fetches
        /// a destination; returns true or throws ICException. The credentials are added after
        /// validation, so Validate's allowed-key lists need not include User and Password.
        /// </summary>
        public bool Connect(ConfigBase config, string server, string username, string password)
        {
            SapConnectionConfig connectionConfig;

            // If parsing fails, the three option fields keep the values from the previous Connect.
            try
            {
                config.Debug("Parse and validate connection URI '" + server + "'", null);
                connectionConfig = SapConnectionConfig.ParseAndValidate(server);
                _logsysFrom = connectionConfig.LogsysFrom;
                _dokarEx = connectionConfig.DokarEx;
                _mode = connectionConfig.Mode;
            }
            catch (Exception e)
            {
                // ParseAndValidate already wraps its errors as ICException, so the parse detail
                // sits two levels down in the inner exception chain.
                throw new ICException(ErrorCode.BadParams, "Invalid configuration", "Bad connection URI", e);
            }

            try
            {
                string configName;
                // Validate has required a Name key, so a name is found for every type that gets
                // this far.
                connectionConfig.TryGetValue(RfcConfigParameters.Name, out configName);
                config.Debug(string.Format("Try to retrieve RFC destination using configuration '{0}' type '{1}'", configName, connectionConfig.Type), null);
                // Validate rejects TypeUnknown, so only A, B and D arrive here.
                switch (connectionConfig.Type)
                {
                    case SapConnectionConfig.ConnectionType.TypeA:
                    case SapConnectionConfig.ConnectionType.TypeB:
                        // Types A and B build the destination from the parsed parameters plus
                        // these credentials. For example, host A, path /apphost/00, no port and
                        // name=Dest give AppServerHost apphost, SystemNumber 00, ASSERV 3300 and
                        // Name Dest, and User and Password are added to these.
                        connectionConfig.Add(RfcConfigParameters.User, username);
                        connectionConfig.Add(RfcConfigParameters.Password, password);

                        _rfcDestination = RfcDestinationManager.GetDestination(connectionConfig);

                        break;
                    // Type D looks up a preconfigured destination by name alone; the username and
                    // password arguments are not used.
                    case SapConnectionConfig.ConnectionType.TypeD:
                        // With an empty name, the destination field keeps its previous value.
                        if (!string.IsNullOrEmpty(configName))
                        {
                            _rfcDestination = RfcDestinationManager.GetDestination(configName);
                        }
                        break;
                    default:
                        break;
                }
            }
            catch (RfcConfigurationException e)
            {
                throw new ICException(ErrorCode.BadParams,
                                                "Invalid configuration",
                                                "Destination could not be retrieved because the configuration is invalid ",
                                                e);
            }
            catch (RfcBaseException e)
            {
                throw new ICException(ErrorCode.Internal,
                                                "Internal error",
                                                "Destination could not be retrieved due to an unexpected exception",
                                                e);
            }

            config.Debug("RFC destination initialized successfully", null);
            return true;
        }

        /// <summary>
        /// Fills IT_FIELDS and IT_FILES on the function module chosen by the mode, then
        /// invokes it. Returns true or throws ICException.
        /// </summary>
        public bool Upload(ConfigBase config, Dictionary<string, string> files, Dictionary<string, string> fields)
        {
            config.Debug("Entering 'Wrapper.UploadToSAP'", null);

            IRfcFunction IRfcFunction;
            // Mode DC in any case selects the DC module, DDI or no mode selects the DDI module,
            // and any other value is rejected.
            try
            {
                // An empty mode falls back to DDI and is stored back into the field. Later
                // checks can then call ToUpper on _mode without a null check.
                if (string.IsNullOrEmpty(_mode))
                {
                    config.Debug("No Mode URI param specified, so mode = DDI set as standard", null);
                    _mode = "DDI";
                    IRfcFunction = _rfcDestination.Repository.CreateFunction(PsiDdiFunctionName);
                }
                else if (_mode.ToUpper().Equals("DC"))
                {
                    IRfcFunction = _rfcDestination.Repository.CreateFunction(PsiDcFunctionName);
                }
                else if (_mode.ToUpper().Equals("DDI"))
                {
                    IRfcFunction = _rfcDestination.Repository.CreateFunction(PsiDdiFunctionName);
                }
                else
                {
                    throw new ICException(ErrorCode.InvalidURL, "Invalid URL", "Only Mode DC, DDI or (no URI param Mode) are supported");
                }
            }
            catch (RfcFunctionNotFoundException e)
            {
                // Only CreateFunction can throw this, so _mode is non-empty by now because an
                // empty one was replaced by DDI. Any value other than DDI here must be DC.
                string functionModuleName;
                if (_mode.ToUpper().Equals("DDI"))
                {
                    functionModuleName = PsiDdiFunctionName;
                }
                else
                {
                    functionModuleName = PsiDcFunctionName;
                }

                throw new ICException(ErrorCode.NotSupported, "Not supported",
                  "Function module " + functionModuleName + " is missing in the SAP system", e);
            }
            catch (Exception e)
            {
                // Catches everything else, including the ICException thrown above for an unknown
                // mode. That case is reported as NotSupported 'Unexpected error', with the first
                // ICException as the inner exception.
                throw new ICException(ErrorCode.NotSupported, "Not supported",
                  "Unexpected error", e);
            }

            if (IRfcFunction == null)
            {
                throw new ICException(ErrorCode.Internal, "Not supported", "Function is 'null'");
            }

            // IT_FIELDS receives one KEY/VALUE row per caller field, followed by the mode's
            // mandatory rows.
            IRfcTable IRfcTable = IRfcFunction.GetTable("IT_FIELDS");
            if (IRfcTable == null)
            {
                throw new ICException(ErrorCode.Internal, "Internal error", "IRfcTable 'IT_FIELDS' is 'null'");
            }

            // The mandatory document type rows below are added whether or not there are
            // fields.
            if (fields == null || fields.Keys.Count == 0)
            {
                config.Debug("No fields to copy into IRfcTable", null);
            }
            else
            {
                config.Debug(string.Format("Copying {0} field(s) into IRfcTable", fields.Keys.Count), null);
                // Each Append adds a new current row, and the next SetValue calls write into it.
                // Row order follows the dictionary's enumeration order.
                foreach (string key in fields.Keys)
                {
                    IRfcTable.Append();
                    IRfcTable.SetValue("KEY", key);
                    IRfcTable.SetValue("VALUE", fields[key]);

                    // Field values are written to the debug log exactly as given.
                    config.Debug("Field '" + key + "' -> '" + fields[key] + "' appended to IRfcTable", null);
                }
            }

                // mandatory document type fields depending on the mode
                if (_mode.ToUpper().Equals("DC"))
                {
                    // DC mode adds one fixed SAP_DocumentType row; the URI's OcrDocumentType and
                    // Logsys values are not sent in this mode.
                    IRfcTable.Append();
                    IRfcTable.SetValue("KEY", "SAP_DocumentType");
                    IRfcTable.SetValue("VALUE", "/PSIIC/IR");
                    config.Debug("Mandatory doc type: Field 'SAP_DocumentType' -> '/PSIIC/IR' appended to IRfcTable", null);
                }
                else
                {
                    // Unknown modes were rejected earlier, so this branch is DDI only. It adds
                    // three rows, e.g. OcrDocumentType=INV and Logsys=SYS100 give
                    // EXTERNALDOCUMENTTYPE/INV, EXTERNALSOURCE/SYS100 and DUMMY/SYS100.
                    IRfcTable.Append();
                    IRfcTable.SetValue("KEY", ExternalDocumentTypeKeyName);
                    IRfcTable.SetValue("VALUE", _dokarEx);
                    config.Debug("Mandatory EXTERNALDOCUMENTTYPE: Field 'EXTERNALDOCUMENTTYPE' -> '" + _dokarEx + "' appended to IRfcTable", null);
                    IRfcTable.Append();
                    IRfcTable.SetValue("KEY", ExternalSourceKeyName);
                    IRfcTable.SetValue("VALUE", _logsysFrom);
                    IRfcTable.Append();
                    IRfcTable.SetValue("KEY", "DUMMY");
                    IRfcTable.SetValue("VALUE", _logsysFrom);
                    config.Debug("Mandatory EXTERNALSOURCE: Field 'EXTERNALSOURCE' -> '" + _logsysFrom + "' appended to IRfcTable", null);
                }

            // IT_FILES receives one NAME/CONTENT row per file. The dictionary key is the local
            // path to read, and the value is the name sent to SAP.
            IRfcTable = IRfcFunction.GetTable("IT_FILES");
            if (IRfcTable == null)
            {
                throw new ICException(ErrorCode.Internal, "Internal error", "IRfcTable 'LT_FILES' is null");
            }

            // Files may be null or empty; the function is still invoked with only the field rows.
            if (files == null || files.Keys.Count == 0)
            {
                config.Debug("No file to copy into IRfcTable", null);
            }
            else
            {
                config.Debug(string.Format("Copying {0} files(s) into IRfcTable", files.Keys.Count), null);
                foreach (string sourceFile in files.Keys)
                {
                    byte[] bytes;
                    try
                    {
                        // Each file is read whole into memory. A read failure stops the upload
                        // before the invoke, so nothing is sent to SAP.
                        bytes = File.ReadAllBytes(sourceFile);
                    }
                    catch (Exception e)
                    {
                        throw new ICException(ErrorCode.Internal, "Internal error", "Error trying to load the file " + sourceFile, e);
                    }
                    IRfcTable.Append();
                    IRfcTable.SetValue("NAME", files[sourceFile]);
                    IRfcTable.SetValue("CONTENT", bytes);

                    config.Debug(string.Format("File '{0}' ({1} bytes) appended to IRfcTable", files[sourceFile], bytes.Length), null);
                }
            }

            try
            {
                // This is the only remote call. The handlers below map connector errors to
                // ICException codes: logon to AccessDenied, communication to ServerUnavailable,
                // ABAP-side errors to Internal, and any other connector error to Unexpected.
                IRfcFunction.Invoke(_rfcDestination);
            }
            catch (RfcLogonException e)
            {
                throw new ICException(ErrorCode.AccessDenied, "Invalid credentials", "Logon to the SAP system failed", e);
            }
            catch (RfcUnsupportedPartnerException e)
            {
                throw new ICException(ErrorCode.NotSupported, "Not supported", "Connecting to non SAP RFC servers is not supported", e);
            }
            catch (RfcCommunicationException e)
            {
                throw new ICException(ErrorCode.ServerUnavailable, "Unavailable server", "CPIC or network error", e);
            }
            catch (RfcCommunicationCanceledException e)
            {
                throw new ICException(ErrorCode.ServerUnavailable, "Unavailable server", "Communication cancelled by peer", e);
            }
            catch (RfcAbapException e)
            {
                // The formatted ABAP message is appended only when the exception carries a message
                // number.
                throw new ICException(ErrorCode.Internal, "Internal error", "A classic ABAP exception was raised in the remote function module" +
                                              (string.IsNullOrEmpty(e.AbapMessageNumber) ? "" : " with message: '" + AbapMessageToString(e) + "' -> '" + e.AbapT100Message + "'"), e);
            }
            catch (RfcAbapMessageException e)
            {
                throw new ICException(ErrorCode.Internal, "Internal error", "A classic ABAP exception was raised in the remote function module: '" + AbapMessageToString(e) + "' -> '" + (e.AbapT100Message) + "'", e);
            }
            catch (RfcAbapClassException e)
            {
                throw new ICException(ErrorCode.Internal,
                                                "Internal error",
                                                "A class based exception was thrown in the remote function module. Stacktrace: \n" + e.StackTrace + "\n", e);
            }
            catch (RfcAbapRuntimeException e)
            {
                throw new ICException(ErrorCode.Internal,
                                                "Internal error",
                                                "A runtime exception occured in the remote function module - check transaction 'ST22'",
                                                e);
            }
            catch (RfcBaseException e)
            {
                throw new ICException(ErrorCode.Unexpected,
                                                "Unexpected error",
                                                "An unexpected error occured",
                                                e);
            }

            config.Debug("Upload to SAP finished successfully", null);
            return true;
        }

        /// <summary>
        /// Formats a classic ABAP message as MESSAGE type, number, class in brackets, then WITH and
        /// at most four parameters, each followed by a space. For example, type E, number 001,
        /// class ZMSG and parameters A and B give 'MESSAGE E001(ZMSG) WITH A B '.
        /// </summary>
        public string AbapMessageToString(RfcAbapClassicException ex)
        {
            return string.Format("MESSAGE {0}{1}({2}) WITH {3}{4}{5}{6}",
                ex.AbapMessageType,
                ex.AbapMessageNumber,
                ex.AbapMessageClass,
                ex.AbapMessageParameters.Length > 0 ? ex.AbapMessageParameters[0] + " " : "",
                ex.AbapMessageParameters.Length > 1 ? ex.AbapMessageParameters[1] + " " : "",
                ex.AbapMessageParameters.Length > 2 ? ex.AbapMessageParameters[2] + " " : "",
                ex.AbapMessageParameters.Length > 3 ? ex.AbapMessageParameters[3] + " " : "");
        }

        /// <summary>
        /// Connection parameters built from a URI. Being an RfcConfigParameters, it goes straight
        /// to RfcDestinationManager, while LogsysFrom, DokarEx and Mode are plain fields outside
        /// the parameter set.
        /// </summary>
        internal class SapConnectionConfig : RfcConfigParameters
        {
            /// <summary>
            /// Chosen from the URI host: A for an application server, B for a message server and D
            /// for a destination configured by name; any other host gives TypeUnknown.
            /// </summary>
            public enum ConnectionType
            {
                TypeA,
                TypeB,
                TypeD,
                TypeUnknown
            }

            public ConnectionType Type { get; private set; }
            internal string LogsysFrom, DokarEx, Mode;

            /// <summary>
            /// Private, so instances come only from Parse.
            /// </summary>
            private SapConnectionConfig()
            {
            }

            /// <summary>
            /// Any failure in Parse or Validate is rewrapped as BadParams with the cause inside.
            /// This includes their own ICExceptions and format errors such as a bad bool value.
            /// </summary>
            public static SapConnectionConfig ParseAndValidate(string uriString)
            {
                SapConnectionConfig connection = null;

                try
                {
                    connection = Parse(uriString);
                    connection.Validate();
                }
                catch (Exception ex)
                {
                    throw new ICException(ErrorCode.BadParams, "Invalid configuration", "Error parsing and validating connection URI.", ex);
                }

                return connection;
            }

            /// <summary>
            /// Besides filling the parameters, this method keeps the Logsys, OcrDocumentType and
            /// Mode values for PsiSap.
            /// </summary>
            static SapConnectionConfig Parse(string uriString)
            {
                if (string.IsNullOrEmpty(uriString))
                {
                    throw new ICException(ErrorCode.InvalidURL, "Invalid URL", "Empty connection URI.");
                }

                SapConnectionConfig connection = new SapConnectionConfig();
                // Uri throws UriFormatException on a string it cannot parse; ParseAndValidate
                // wraps that as well.
                Uri uri = new Uri(uriString);

                // Verify the user information and the type (host part)
                if (string.IsNullOrEmpty(uri.UserInfo))
                {
                    throw new ICException(ErrorCode.InvalidURL, "Invalid URL", "Malformed connection URI. Missing user informations");
                }
                // The host part carries the connection type letter, not a server name; server
                // details come from the path.
                if (string.IsNullOrEmpty(uri.Host))
                {
                    throw new ICException(ErrorCode.InvalidURL, "Invalid URL", "Malformed connection URI. Missing type");
                }

                // Verify the PATH part
                if (string.IsNullOrEmpty(uri.LocalPath))
                {
                    throw new ICException(ErrorCode.InvalidURL, "Invalid URL", "Malformed connection URI. Missing host informations");
                }

                // Compared case-insensitively, so host 'a' and host 'A' both give TypeA.
                connection.Type = string.Equals(uri.Host, "A", StringComparison.InvariantCultureIgnoreCase) ? ConnectionType.TypeA :
                                      string.Equals(uri.Host, "B", StringComparison.InvariantCultureIgnoreCase) ? ConnectionType.TypeB :
                                      string.Equals(uri.Host, "D", StringComparison.InvariantCultureIgnoreCase) ? ConnectionType.TypeD :
                                      ConnectionType.TypeUnknown;

                // Splitting a LocalPath that starts with '/' gives an empty first element, so
                // values begin at index 1. For example, /apphost/00/3301 gives '', 'apphost',
                // '00', '3301'.
                if (!uri.LocalPath.StartsWith("/"))
                {
                    throw new ICException(ErrorCode.InvalidURL, "Invalid URL", "Malformed connection URI. Missing leading \"/\" in host informations");
                }

                string[] path = uri.LocalPath.Split('/');
                switch (connection.Type)
                {
                    case ConnectionType.TypeA:
                        // Missing path segments are skipped here, and Validate then reports them
                        // as missing required keys.
                        if (path.Length > 1)
                        {
                            connection.Add(RfcConfigParameters.AppServerHost, path[1]);
                        }
                        if (path.Length > 2)
                        {
                            connection.Add(RfcConfigParameters.SystemNumber, path[2]);
                        }

                        // One or the other must be there to specify the connection port
                        // if they are both there, apply the path one
                        if (path.Length > 3)
                        {
                            connection.Add("ASSERV", path[3]);
                        }
                        else if (uri.Port > -1)
                        {
                            // Uri reports -1 when the URI gives no port and the scheme has no
                            // known default.
                            connection.Add("ASSERV", uri.Port.ToString());
                        }
                        else
                        {
                            // With no fourth path segment and no port, the service is '33'
                            // followed by the system number; for example, system number 00 gives
                            // 3300.
                            connection.Add("ASSERV", "33" + path[2]);
                        }
                        break;

                    case ConnectionType.TypeB:
                        // Type B takes the message server host and system ID from the path;
                        // further segments are ignored.
                        if (path.Length > 1)
                        {
                            connection.Add(RfcConfigParameters.MessageServerHost, path[1]);
                        }
                        if (path.Length > 2)
                        {
                            connection.Add(RfcConfigParameters.SystemID, path[2]);
                        }
                        break;

                    // Type D keeps nothing from the path; the destination is found by the name
                    // option alone.
                    case ConnectionType.TypeD:
                        // Do nothing
                        break;
                }

                // Verify credentials in URI : UseSnc=...;CLIENT=...;LANG=...
                string[] creds = uri.UserInfo.Split(';');
                // Each ';'-separated item must contain '='. Without one, kv[1] throws; with
                // several, only the text between the first and second '=' is kept. Keys not
                // matched here are silently ignored, unlike unknown query options.
                foreach (string item in creds)
                {
                    string[] kv = item.Split('=');

                    string key = kv[0].Trim();
                    string value = kv[1].Trim();

                    if (string.Equals(key, "UseSnc", StringComparison.InvariantCultureIgnoreCase))
                    {
                        // bool.Parse accepts true or false in any case and throws on anything
                        // else. SNC_MODE is stored as '1' or '0'.
                        connection.Add("SNC_MODE", bool.Parse(value) ? "1" : "0");
                    }
                    else if (string.Equals(key, "CLIENT", StringComparison.InvariantCultureIgnoreCase) ||
                             string.Equals(key, "CLIENT", StringComparison.InvariantCultureIgnoreCase))
                    {
                        connection.Add(RfcConfigParameters.Client, value);
                    }
                    else if (string.Equals(key, "LANG", StringComparison.InvariantCultureIgnoreCase) ||
                             string.Equals(key, "LANG", StringComparison.InvariantCultureIgnoreCase))
                    {
                        connection.Add(RfcConfigParameters.Language, value);
                    }
                }

                // Verify options in URI : ?name=connexion&group=massServer&msserv=massServerService&
                //                                          asserv=appServerService&saprouter=saprouter&trace=true/false

                if (!string.IsNullOrEmpty(uri.Query))
                {
                    // Substring(1) drops the leading '?'. Options are split like the user info
                    // items, but an unknown key here ends parsing.
                    string[] options = uri.Query.Substring(1).Split('&');

                    foreach (string item in options)
                    {
                        string[] kv = item.Split('=');

                        string key = kv[0].Trim();
                        string value = kv[1].Trim();

                        if (string.Equals(key, "NAME", StringComparison.InvariantCultureIgnoreCase) ||
                            string.Equals(key, "NAME", StringComparison.InvariantCultureIgnoreCase))
                        {
                            connection.Add(RfcConfigParameters.Name, value);
                        }
                        else if (string.Equals(key, "GROUP", StringComparison.InvariantCultureIgnoreCase) ||
                                 string.Equals(key, "GROUP", StringComparison.InvariantCultureIgnoreCase))
                        {
                            connection.Add(RfcConfigParameters.LogonGroup, value);
                        }
                        else if (string.Equals(key, "MSSERV", StringComparison.InvariantCultureIgnoreCase) ||
                                 string.Equals(key, "MSSERV", StringComparison.InvariantCultureIgnoreCase))
                        {
                            connection.Add(RfcConfigParameters.MessageServerService, value);
                        }
                        else if (string.Equals(key, "ASSERV", StringComparison.InvariantCultureIgnoreCase) ||
                                 string.Equals(key, "ASSERV", StringComparison.InvariantCultureIgnoreCase))
                        {
                            // The indexer overwrites the ASSERV value already set from the path or
                            // port for type A. For type B it adds a key that Validate then
                            // rejects.
                            connection["ASSERV"] = value;
                        }
                        else if (string.Equals(key, "SAPROUTER", StringComparison.InvariantCultureIgnoreCase) ||
                                 string.Equals(key, "SAPROUTER", StringComparison.InvariantCultureIgnoreCase))
                        {
                            connection.Add(RfcConfigParameters.SAPRouter, value);
                        }
                        else if (string.Equals(key, "TRACE", StringComparison.InvariantCultureIgnoreCase) ||
                                 string.Equals(key, "TRACE", StringComparison.InvariantCultureIgnoreCase))
                        {
                            // Trace and ABAP_DEBUG are normalised through bool.Parse, so they are
                            // stored as 'True' or 'False'.
                            connection.Add(RfcConfigParameters.Trace, bool.Parse(value).ToString());
                        }
                        else if (string.Equals(key, "ABAP_DEBUG", StringComparison.InvariantCultureIgnoreCase) ||
                                 string.Equals(key, "ABAP_DEBUG", StringComparison.InvariantCultureIgnoreCase))
                        {
                            connection.Add(RfcConfigParameters.AbapDebug, bool.Parse(value).ToString());
                        }
                        else if (key.Equals(LogsysFromUriParam))
                        {
                            // These three options go to fields rather than the parameter set, so
                            // Validate's key lists never see them and every type accepts them.
                            connection.LogsysFrom = value;
                        }
                        else if (key.Equals(DokarExUriParam))
                        {
                            connection.DokarEx = value;
                        }
                        else if (key.Equals(ModeUriParam))
                        {
                            connection.Mode = value;
                        }
                        else
                        {
                            // Any other key, including a wrongly cased Logsys, OcrDocumentType or
                            // Mode, fails with InvalidURL.
                            throw new ICException(ErrorCode.InvalidURL, "Invalid URL", string.Format("Malformed connection URI. Invalid option \"{0}\" for connection type: \"{1}\"",
                                                                                 key, connection.Type));
                        }
                    }
                }

                return connection;
            }

            /// <summary>
            /// Name is required for every type, each type has its own required keys, and any key
            /// outside the type's allowed list is rejected.
            /// </summary>
            void Validate()
            {
                if (!ContainsKey(RfcConfigParameters.Name))
                {
                    throw new ICException(ErrorCode.InvalidURL, "Invalid URL", "Malformed connection URI. Parameter \"Name\" has to be specified");
                }

                switch (Type)
                {
                    case ConnectionType.TypeA:
                        if (!ContainsKey(RfcConfigParameters.AppServerHost))
                        {
                            throw new ICException(ErrorCode.InvalidURL, "Invalid URL", string.Format("Malformed connection URI. \"Application Server Host\" has to be specified for connection type \"AS Host\" (type \"{0}\")", ConnectionType.TypeA));
                        }
                        if (!ContainsKey(RfcConfigParameters.SystemNumber))
                        {
                            throw new ICException(ErrorCode.InvalidURL, "Invalid URL", string.Format("Malformed connection URI. \"SAP System Number\" has to be specified for connection type \"AS Host\" (type \"{0}\")", ConnectionType.TypeA));
                        }

                        // Every key must be on this list; for example, an msserv query option on
                        // type A adds MessageServerService, which fails here.
                        foreach (string key in Keys)
                        {
                            switch (key)
                            {
                                case RfcConfigParameters.Name: break;
                                case RfcConfigParameters.Language: break;
                                case RfcConfigParameters.AppServerHost: break;
                                case "ASSERV": break;
                                case RfcConfigParameters.Client: break;
                                case RfcConfigParameters.SystemNumber: break;
                                case RfcConfigParameters.Trace: break;
                                case RfcConfigParameters.SAPRouter: break;
                                case "SNC_MODE": break;
                                case RfcConfigParameters.AbapDebug: break;
                                default:
                                    throw new ICException(ErrorCode.InvalidURL, "Invalid URL", string.Format("Malformed connection URI. Option \"{0}\" is not available for connection type \"AS Host\" (type \"{1}\")",
                                                                                         key, ConnectionType.TypeA));
                            }
                        }
                        break;

                    case ConnectionType.TypeB:
                        if (!ContainsKey(RfcConfigParameters.MessageServerHost))
                        {
                            throw new ICException(ErrorCode.InvalidURL, "Invalid URL", string.Format("Malformed connection URI. \"Message Server Host\" has to be specified for connection type \"MS HOST\" (type \"{0}\")", ConnectionType.TypeB));
                        }
                        // Either the system ID from the path or an msserv option satisfies this
                        // check.
                        if (!ContainsKey(RfcConfigParameters.SystemID) && !ContainsKey(RfcConfigParameters.MessageServerService))
                        {
                            throw new ICException(ErrorCode.InvalidURL, "Invalid URL", string.Format("Malformed connection URI. \"SAP System ID\" or \"Message Server Service\" has to be specified for connection type \"MS Host\" (type \"{0}\")", ConnectionType.TypeB));
                        }

                        foreach (string key in Keys)
                        {
                            switch (key)
                            {
                                case RfcConfigParameters.Name: break;
                                case RfcConfigParameters.Language: break;
                                case RfcConfigParameters.MessageServerHost: break;
                                case RfcConfigParameters.MessageServerService: break;
                                case RfcConfigParameters.Client: break;
                                case RfcConfigParameters.SystemID: break;
                                case RfcConfigParameters.LogonGroup: break;
                                case RfcConfigParameters.Trace: break;
                                case RfcConfigParameters.SAPRouter: break;
                                case "SNC_MODE": break;
                                case RfcConfigParameters.AbapDebug: break;
                                default:
                                    throw new ICException(ErrorCode.InvalidURL, "Invalid URL", string.Format("Malformed connection URI. Option \"{0}\" is not available for connection type \"MS Host\" (type \"{1}\")",
                                                                                         key, ConnectionType.TypeB));
                            }
                        }
                        break;

                    case ConnectionType.TypeD:
                        // Only Name may appear for type D, so CLIENT, LANG, UseSnc or any query
                        // option besides name and the three PsiSap options is rejected. Parse
                        // still requires non-empty user info, so a type D URI passes only if its
                        // user info holds keys that Parse ignores.
                        foreach (string key in Keys)
                        {
                            if (key != RfcConfigParameters.Name)
                            {
                                throw new ICException(ErrorCode.InvalidURL, "Invalid URL", string.Format("Malformed connection URI. Option \"{0}\" is not available for connections preconfigured in app.config (type \"{1}\")",
                                                                                     key, ConnectionType.TypeD));
                            }
                        }
                        break;

                    // Reached for any host other than A, B or D.
                    case ConnectionType.TypeUnknown:
                        throw new ICException(ErrorCode.InvalidURL, "Invalid URL", "Malformed connection URI. Unknown connection type");
                }
            }
        }
    }
}
