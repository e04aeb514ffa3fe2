/*
 * Connects the ActaNova configuration to the ScanProcessService2 SOAP service. SetParameter
 * collects the server, credentials, authentication mode and timeout, and invalidates or logs out
 * when one of them changes. DoLogin then builds a ScanProcessService2Stub, which configures the
 * WCF binding, authenticates and caches the user's groups. The lookup methods offer those groups
 * as object types, plus fixed classes and index fields. AddObject queues each file as an
 * attachment on the stub and sends one incoming item per rule, and the queue is cleared after
 * every send. GetParameter renders the current settings as descriptor or configuration XML.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Security;
using System.Net;
using System.Text;
using System.IO;
using System.Collections;

using DrareNo.Base;

namespace DrareNo.ActaNova
{
    using ActaNova2;

    internal class Wrapper : DrareNo.Base.Wrapper
    {
        #region Nested types
        public class Context
        {
            // Nothing here for now
        }

        /// <summary>
        /// Holds one authenticated SOAP client, its header and the user's groups, plus the
        /// attachments waiting for the next RegisterIncoming. Instances come only from GetStub,
        /// because the constructor is private.
        /// </summary>
        private class ScanProcessService2Stub
        {
            // Field
            private readonly ArrayList _attachments;

            // Properties
            private UserSoapHeader _soapHeader;
            /// <summary>
            /// Group the next item is registered under; RegisterIncoming rebuilds it for every
            /// item.
            /// </summary>
            private DomainObjectProxy _proxy;
            /// <summary>
            /// Groups fetched once at login; GetGroups returns this same array.
            /// </summary>
            private DomainObjectProxy[] _proxies;
            private ActaNova2.ScanProcessService2SoapClient _mySoapClient;

            // Constructor
            private ScanProcessService2Stub() 
            {
                _attachments = new ArrayList();
                _proxy = new DomainObjectProxy();
            }

            // Methods
            public static ScanProcessService2Stub GetStub(Wrapper wrapper, TimeSpan timeout)
            {
                // Builds the client for wrapper._server and logs in. Modes "0" and "2" try Windows
                // authentication first. When the server does not use it, "0" fails with
                // FeatureNotSupported, while "2" falls back to name and password, as every other
                // mode does directly. A malformed address is reported as InvalidURL; other
                // failures propagate as thrown.
                var stub = new ScanProcessService2Stub();
                
                try
                {
                    // new Uri throws UriFormatException for a malformed address, which the catch
                    // below turns into InvalidURL.
                    var myEndpointAddress = new EndpointAddress(new Uri(wrapper._server), new AddressHeader[0]);
                    stub._mySoapClient = new ActaNova2.ScanProcessService2SoapClient(wrapper.GetBasicHttpBinding(wrapper._server, "Text"), myEndpointAddress);
                    if(stub._mySoapClient == null)
                        throw new ICException(ErrorCode.WebServiceUnavailable, "Unavailable server", "GetStub:: Unable to create SoapClient");

                    // This ServicePointManager setting is process-wide, so it affects every HTTP
                    // request the process makes, not only this client.
                    ServicePointManager.Expect100Continue = false;
                    // The four timeouts set by GetBasicHttpBinding are replaced by the single
                    // value that DoLogin derived from the configured seconds.
                    stub._mySoapClient.Endpoint.Binding.CloseTimeout = stub._mySoapClient.Endpoint.Binding.ReceiveTimeout = stub._mySoapClient.Endpoint.Binding.OpenTimeout = stub._mySoapClient.Endpoint.Binding.SendTimeout = timeout;

                    var done = false;
                    if (wrapper._authMode == "0" || wrapper._authMode == "2")
                    {
                        PrepareBindingForWindowsAuthentication(stub._mySoapClient.Endpoint.Binding as BasicHttpBinding);
                        // Mono's WCF client takes the user of HTTP Windows authentication from the client
                        // credentials, where Windows sends the logged-on account: it is named here.
                        if(System.Type.GetType("Mono.Runtime") != null)
                            stub._mySoapClient.ClientCredentials.UserName.UserName = Environment.UserName;

                        // Some limitations from ActaNova in the implementation of Windows authentication
                        var useWindowsAuthentication = stub._mySoapClient.UsesWindowsAuthentication();
                        // With Windows authentication the header carries no user, and fetching the
                        // groups serves as the login check.
                        if(useWindowsAuthentication == true)
                        {
                            stub._soapHeader = new UserSoapHeader { UseSoapHeader = false };
                            stub._proxies = stub._mySoapClient.GetGroupsForRequestingUser(stub._soapHeader);
                            done = true; 
                        }
                        else if(wrapper._authMode == "0")
                            throw new ICException(ErrorCode.FeatureNotSupported, "Not supported", "GetStub:: WindowsAuthentification is not supported by server");
                    }

                    if (!done)
                    {
                        // Form authentication carries the name and password in the SOAP header, so
                        // the binding sets no HTTP client credential; https addresses keep
                        // Transport security.
                        PrepareBindingForFormAuthentication(stub._mySoapClient.Endpoint.Binding as BasicHttpBinding, wrapper._server.StartsWith("https:"));

                        stub._soapHeader = new UserSoapHeader { Name = wrapper._username, Password = wrapper._password, UseSoapHeader = true };
                        // The server is asked whether the header's user exists before any other
                        // call; a false answer becomes InvalidLogin.
                        var userExists = stub._mySoapClient.ExistsUserForRequest(stub._soapHeader);
                        if(userExists == false)
                            throw new ICException(ErrorCode.InvalidLogin, "Invalid credentials", "GetStub:: User doesn't exist for request");
                        
                        stub._proxies = stub._mySoapClient.GetGroupsForRequestingUser(stub._soapHeader);
                    }
                }
                catch(UriFormatException e)
                {
                    throw new ICException(ErrorCode.InvalidURL, "Invalid URL", e);
                }
                
                return stub;
            }


            static void PrepareBindingForWindowsAuthentication(BasicHttpBinding binding)
            {
                // The caller passes the binding through an as-cast, so a binding of another type
                // arrives here as null.
                if (binding == null)
                    throw new ICException(ErrorCode.InvalidParameter, "Invalid parameter", "PrepareBindingForWindowsAuthentication:: Binding is null");

                // TransportCredentialOnly sends Windows credentials over HTTP without requiring
                // TLS. An https address keeps the Transport mode set by GetBasicHttpBinding.
                binding.Security.Mode = binding.Security.Mode == BasicHttpSecurityMode.Transport ? BasicHttpSecurityMode.Transport : BasicHttpSecurityMode.TransportCredentialOnly;
                binding.Security.Transport.ClientCredentialType = HttpClientCredentialType.Windows;
                binding.Security.Transport.ProxyCredentialType = HttpProxyCredentialType.None;
                binding.Security.Transport.Realm = "";
                binding.Security.Message.ClientCredentialType = BasicHttpMessageCredentialType.UserName;
                binding.Security.Message.AlgorithmSuite = SecurityAlgorithmSuite.Default;
            }

            /// <summary>
            /// Resets the binding for credentials carried in the SOAP header: Transport security
            /// for https addresses, no security otherwise, and no HTTP client credentials.
            /// </summary>
            static void PrepareBindingForFormAuthentication(BasicHttpBinding binding, bool secureTransport)
            {
                if (binding == null)
                    throw new ICException(ErrorCode.InternalError, "Invalid parameter", "PrepareBindingForFormAuthentication:: Binding is null");

                binding.Security.Mode = secureTransport ? BasicHttpSecurityMode.Transport : BasicHttpSecurityMode.None;
                binding.Security.Transport.ProxyCredentialType = HttpProxyCredentialType.None;
                binding.Security.Transport.ClientCredentialType = HttpClientCredentialType.None;
                binding.Security.Transport.Realm = "";
                binding.Security.Message.ClientCredentialType = BasicHttpMessageCredentialType.UserName;
                binding.Security.Message.AlgorithmSuite = SecurityAlgorithmSuite.Default;
            }

            // Get the list of available groups
            public DomainObjectProxy[] GetGroups()
            {
                return _proxies;
            }

            /// <summary>
            /// Reads the whole file into memory and queues it. File.ReadAllBytes throws for a
            /// missing or unreadable file, which AddObject handles by logging out. RegisterIncoming
            /// may later replace the barcode and description.
            /// </summary>
            public void AddAttachment(string filePath, string fileName, string barcode, string description)
            {
                var attachment = new ActaNova2.Attachment { Barcode = barcode, Description = description, FileName = fileName };

                var fileBytes = File.ReadAllBytes(filePath);

                attachment.Content = fileBytes;
                _attachments.Add(attachment);
            }
                
            /// <summary>
            /// Called from RegisterIncoming's finally block, so the queue is empty after every
            /// send, whether it succeeded or not.
            /// </summary>
            private void ClearAttachments()
            {
                if(_attachments.Count > 0)
                    _attachments.Clear();
            }

            // Register incoming
            public void RegisterIncoming(Config.Rule rule, Evaluator evaluator, Dictionary<string, string> fields)
            {
                // Builds one Incoming2 from the rule and the queued attachments and sends it. Any
                // exception other than a failed field evaluation is wrapped as InternalError, and
                // the queue is cleared in every case.
                try
                {
                    var item = new ActaNova2.Incoming2();
                    // A null proxy sends the item without a group. That happens when the rule type
                    // is empty ("Document", the config's default) or "None", the entry GetObjectTypes adds with an empty Id.
                    _proxy = null;
                    if(string.IsNullOrEmpty(rule.ObjectType) == false && rule.ObjectType.Equals("None") == false && rule.ObjectType.Equals("Document") == false)
                    {
                        _proxy = new DomainObjectProxy();
                        _proxy.DisplayName = _proxy.UniqueIdentifier = rule.ObjectType;
                    }

                    item.Subject = null;
                    item.Sender = null;
                    item.ReceivingDate = DateTime.Now;
                    Logger.TraceVerbose("ActaNova.Wrapper.ScanProcessService2Stub.RegisterIncoming:: IncomingType " + rule.ObjectClass);
                    // The class picks the default incoming type: "Burgeranliegen" in any letter
                    // case gives CitizenConcern, anything else Incoming. An IncomingType field
                    // below can override it.
                    item.IncomingType = rule.ObjectClass.Equals("Burgeranliegen", StringComparison.InvariantCultureIgnoreCase) ? IncomingTypeType.CitizenConcern : IncomingTypeType.Incoming ;
                    item.DefaultProcessTemplateID = null;
                    item.ApplicationContextID = null;
                    item.SubjectAreaID = null;
                    item.TenantID = null;

                    string barcode = null; // this is on the attachment
                    string description = null;  // this is on the attachment

                    // Each rule field is evaluated against the document fields and routed by its
                    // exact, case-sensitive label; these labels match the Ids from GetIndexFields.
                    // A label that appears twice overwrites the earlier value, and unknown labels
                    // are dropped.
                    foreach(var field in rule.Fields)
                    {
                        string value = null;
                        try
                        {
                            value = evaluator.Evaluate(field.Value, fields);
                        }
                        catch(Exception e)
                        {
                            // A failed evaluation is logged and leaves value null, which then
                            // clears the targeted property; for example, a Subject whose
                            // expression throws is sent as null.
                            Logger.TraceException(e);
                        }

                        if(field.Label == "Subject")
                            item.Subject = value;
                        else if (field.Label == "Sender")
                            item.Sender = value;
                        else if (field.Label == "IncomingType")
                        {
                            // A null value keeps the type chosen from the class; any non-null text
                            // other than "CitizenConcern" gives Incoming.
                            if(value != null) 
                                item.IncomingType = value.Equals("CitizenConcern", StringComparison.InvariantCultureIgnoreCase) ? IncomingTypeType.CitizenConcern : IncomingTypeType.Incoming;
                        }
                        else if (field.Label == "DefaultProcessTemplateID")
                            item.DefaultProcessTemplateID = value;
                        else if (field.Label == "ApplicationContextID") 
                            item.ApplicationContextID = value;
                        else if (field.Label == "SubjectAreaID")
                            item.SubjectAreaID = value;
                        else if (field.Label == "TenantID")
                            item.TenantID = value;
                        else if (field.Label == "Description")
                            description = value;
                        else if (field.Label == "Barcode")
                            barcode = value;
                    }

                    // Create attachment collection
                    item.Attachments = (Attachment[])_attachments.ToArray(typeof(ActaNova2.Attachment));

                    // Description and barcode fields apply to every attachment of the item.
                    // AddObject queues attachments with empty strings, so without these fields
                    // both stay empty.
                    foreach(var att in item.Attachments)
                    {
                        if(description != null)
                            att.Description = description;

                        if(barcode != null)
                            att.Barcode = barcode;
                    }

                    _mySoapClient.RegisterIncomingFromScan(_soapHeader, item, _proxy);
                }
                catch (Exception e)
                {
                    throw new ICException(ErrorCode.InternalError, "Internal error", "RegisterIncoming:: Unable to register incoming", e);
                }
                finally
                {
                    ClearAttachments();
                }
            }
        }
        #endregion

        #region Fields
        /// <summary>
        /// Values set through SetParameter; GetStub reads these fields directly when logging in.
        /// </summary>
        string _server;
        string _username;
        string _password;
        string _authMode;
        /// <summary>
        /// Null until DoLogin succeeds, and null again after DoLogout, which any change of
        /// credentials, mode or timeout triggers.
        /// </summary>
        ScanProcessService2Stub _stub;
        /// <summary>
        /// Timeout in seconds; DoLogin gives 0 and negative values their own meaning.
        /// </summary>
        int _timeout = 100;
        #endregion

        public Wrapper(ConfigBase config) : base(config)
        {
            _stub = null;
        }

        /// <summary>
        /// The base gets the first chance at each label, and only labels it does not take are
        /// handled here. Every known label returns true even when its value is unchanged; only an
        /// unknown label returns false.
        /// </summary>
        public override bool SetParameter(string label, string value)
        {
            Logger.TraceVerbose("ActaNova.Wrapper.SetParameter:: \"" + label + "\"");

            if(base.SetParameter(label, value))
                return true;

            if(label.Equals("server", StringComparison.InvariantCultureIgnoreCase))
            {
                if(value == null || value.Equals(_server, StringComparison.InvariantCultureIgnoreCase) == false)
                    DoInvalidate();

                _server = value;
                return true;
            }

            if(label.Equals("authmode", StringComparison.InvariantCultureIgnoreCase))
            {
                // A changed mode, user name or password drops the stub through DoLogout, so the
                // next login uses the new value.
                if(value == null || value.Equals(_authMode, StringComparison.InvariantCultureIgnoreCase) == false)
                    DoLogout();

                _authMode = value;
                return true;
            }

            if(label.Equals("username", StringComparison.InvariantCultureIgnoreCase))
            {
                if(value == null || value.Equals(_username, StringComparison.InvariantCultureIgnoreCase) == false)
                    DoLogout();

                _username = value;
                return true;
            }

            if(label.Equals("password", StringComparison.InvariantCultureIgnoreCase))
            {
                if(value == null || value.Equals(_password, StringComparison.InvariantCultureIgnoreCase) == false)
                    DoLogout();

                _password = value;
                return true;
            }

            if(label.Equals("timeout", StringComparison.InvariantCultureIgnoreCase))
            {
                // Text that is not an integer is ignored, which keeps the previous timeout, yet
                // the label still counts as handled. Example: "30" after 100 logs out and stores
                // 30.
                if (int.TryParse(value, out int t))
                {
                    if(t != _timeout)
                        DoLogout();

                    _timeout = t;
                }
                return true;
            }

            return false;
        }

        /// <summary>
        /// Returns "" for an empty label and for any label other than descriptor and configuration.
        /// </summary>
        public override string GetParameter(string label)
        {
            Logger.TraceVerbose("ActaNova.Wrapper.GetParameter:: \"" + label + "\"");

            var parameter = "";

            if (string.IsNullOrEmpty(label))
                return parameter;

            label = label.ToLower();

            // The descriptor lists the connection parameters and then the setup steps; the
            // parameter names use the lowercase forms that SetParameter accepts.
            if("descriptor".Equals(label, StringComparison.InvariantCultureIgnoreCase))
            {
                parameter += "<descriptor>";
                parameter += "<step name=\"connection\">";
                parameter += "<parameter name=\"server\" type=\"url\"/>";
                parameter += "<parameter name=\"username\" type=\"username\"/>";
                parameter += "<parameter name=\"password\" type=\"password\"/>";
                parameter += "<parameter name=\"authmode\" type=\"authmode\"/>";
                parameter += "<parameter name=\"timeout\" type=\"timeout\"/>";
                parameter += "</step>";
                parameter += "<step name=\"objectType\"/>";
                parameter += "<step name=\"objectClass\"/>";
                parameter += "<step name=\"indexFields\"/>";
                parameter += "</descriptor>";

            }
            else if("configuration".Equals(label, StringComparison.InvariantCultureIgnoreCase))
            {
                // Encrypt the password
                var encryptedPassword = Crypto.Encrypt(_password); 

                // Writes the current settings with the attribute names Config reads. The server
                // and user name are XML-escaped, the password is encrypted as
                // Connection.GetAttribute does, and the rule's type and class attributes are left
                // out when empty.
                parameter += "<config target=\"DrareNo.Actanova.dll\">";
                parameter += "<connection name=\"(Default)\"";
                parameter += " server=\"" + System.Security.SecurityElement.Escape(_server) + "\"";
                parameter += " username=\"" + System.Security.SecurityElement.Escape(_username) + "\"";
                parameter += " password=\"" + encryptedPassword + "\"";
                parameter += " authMode=\"" + _authMode + "\"";
                parameter += string.Format(" timeout=\"{0}\">", _timeout);

                parameter += "<ruleset name=\"(Default)\">";

                parameter += "<rule";
                
                if(string.IsNullOrEmpty(ObjectType) == false)
                    parameter += " type=\"" + System.Security.SecurityElement.Escape(ObjectType) + "\"";

                if(string.IsNullOrEmpty(ObjectClass) == false)
                    parameter += " class=\"" + System.Security.SecurityElement.Escape(ObjectClass) + "\"";

                parameter += ">";

                parameter += WriteFields();

                parameter += "</rule>";

                parameter += "</ruleset>";

                parameter += "</connection>";
                parameter += "</config>";

            }

            return parameter;
        }

        /// <summary>
        /// Transfer mode applied only to text-encoded bindings; MTOM bindings keep the WCF default.
        /// </summary>
        const
        TransferMode
        Tx = TransferMode.Buffered; 

        /// <summary>
        /// Chooses Transport security when server starts with "https:" in any letter case, and None
        /// otherwise. Only the word "Text", in any letter case, selects text encoding; any other
        /// string gives MTOM.
        /// </summary>
        BasicHttpBinding GetBasicHttpBinding(string server, string encoding)
        {
            var security = server.StartsWith("https:", StringComparison.InvariantCultureIgnoreCase)
                ? BasicHttpSecurityMode.Transport
                : BasicHttpSecurityMode.None;

            return GetBasicHttpBinding(encoding.Equals("Text", StringComparison.InvariantCultureIgnoreCase) ? WSMessageEncoding.Text : WSMessageEncoding.Mtom, security);
        }

        /// <summary>
        /// Builds the binding with fixed limits. Received messages may be up to 64 KiB, with
        /// MaxBufferSize kept equal to MaxReceivedMessageSize as WCF requires for buffered
        /// transfer. Reader quotas cap string content at 8192 characters and arrays at 16384
        /// elements.
        /// </summary>
        BasicHttpBinding GetBasicHttpBinding(WSMessageEncoding encoding, BasicHttpSecurityMode securityMode)
        {
            var binding = new BasicHttpBinding(BasicHttpSecurityMode.None) { UseDefaultWebProxy = true };

            // GENERAL PARAMETERS
            if(encoding == WSMessageEncoding.Text)
            {
                binding.TransferMode = Tx;
                binding.TextEncoding = Encoding.UTF8;
            }

            binding.MessageEncoding = encoding;
            binding.MaxReceivedMessageSize = 65536L;
            binding.MaxBufferPoolSize = 524288L;
            binding.MaxBufferSize = 65536;
            binding.HostNameComparisonMode = HostNameComparisonMode.StrongWildcard;
            binding.BypassProxyOnLocal = false;
            binding.AllowCookies = false;

            // TIMEOUTS
            binding.SendTimeout = new TimeSpan(0, 1, 0);
            // These timeouts hold only until GetStub replaces all four with the configured value.
            binding.OpenTimeout = new TimeSpan(0, 1, 0);
            binding.CloseTimeout = new TimeSpan(0, 1, 0);
            binding.ReceiveTimeout = new TimeSpan(0, 10, 0);

            // TEXT READER QUOTAS
            binding.ReaderQuotas.MaxBytesPerRead = 4096;
            binding.ReaderQuotas.MaxArrayLength = 16384;
            binding.ReaderQuotas.MaxStringContentLength = 8192;
            binding.ReaderQuotas.MaxDepth = 32;

            // SECURITY
            binding.Security.Mode = securityMode;
            binding.Security.Transport.Realm = "";
            binding.Security.Transport.ProxyCredentialType = HttpProxyCredentialType.None;
            binding.Security.Transport.ClientCredentialType = HttpClientCredentialType.None;
            binding.Security.Message.ClientCredentialType = BasicHttpMessageCredentialType.UserName;
            binding.Security.Message.AlgorithmSuite = SecurityAlgorithmSuite.Default;

            return binding;
        }

        /// <summary>
        /// The server address is checked before the base validation runs.
        /// </summary>
        protected sealed override bool DoValidation()
        {
            Tools.ValidateUri(_server);
            return base.DoValidation();
        }

        /// <summary>
        /// Maps the configured seconds to the WCF timeout: 0 gives two hours, a negative value 100
        /// seconds, and any other value that many seconds, so 45 gives 00:00:45. GetStub reports
        /// failures by throwing.
        /// </summary>
        protected sealed override bool DoLogin()
        {
            TimeSpan timeout;

            if(_timeout == 0)
                timeout = new TimeSpan(2, 0, 0);
            else if(_timeout < 0)
                timeout = new TimeSpan(0, 0, 100);
            else
                timeout = new TimeSpan(0, 0, _timeout);

            _stub = ScanProcessService2Stub.GetStub(this, timeout);
            return _stub != null;
        }

        /// <summary>
        /// Dropping the stub discards its client, cached groups and queued attachments; the next
        /// login builds a new one.
        /// </summary>
        protected override void DoLogout()
        {
            _stub = null;
            base.DoLogout();
        }
        
        /// <summary>
        /// Returns the display name of the type whose Id equals id exactly and case-sensitively, or
        /// id itself when none matches.
        /// </summary>
        public override string GetPath(string id)
        {
            // id is the ActaNova UniqueIdentifier (not the displayed Path) of a treenode containing groups like ActaNova is returning
            // however here we have not the tree-structure because of list-optimization, so we need to get back to the displayed Path

            var objectTypes = GetObjectTypes();
            foreach(var oType in objectTypes)
            {
                if(oType.Id.Equals(id))
                    return oType.Name;
            }

            return id;
        }

        /// <summary>
        /// After a successful connection the same two classes are offered for any id; the Id
        /// "Burgeranliegen" is the value RegisterIncoming tests. A failed connection yields an
        /// empty list.
        /// </summary>
        public override List<ObjectClass> GetObjectClasses(string id)
        {
            Logger.TraceVerbose("ActaNova.Wrapper.GetObjectClasses:: \"" + id + "\"");

            if(Connect() == false)
                return new List<ObjectClass>();

            var objectClasses = new List<ObjectClass>();
            objectClasses.Add(new ObjectClass { Id = "Incoming", Name = "Incoming" });
            objectClasses.Add(new ObjectClass { Id = "Burgeranliegen", Name = "Bürgeranliegen" });
            return objectClasses;
        }

        public override List<ObjectType> GetObjectTypes(string id)
        {
            Logger.TraceVerbose("ActaNova.Wrapper.GetObjectTypes:: \"" + id + "\"");

            if(Connect() == false)
                return new List<ObjectType>();

            var objectTypes = new List<ObjectType>();
            // The empty-Id "None" entry lets a rule choose no group; RegisterIncoming sends such
            // items without a proxy.
            objectTypes.Add(new ObjectType { Id = "", Name = "None" });

            var proxies = _stub.GetGroups();
            foreach(var proxy in proxies)
                objectTypes.Add(new ObjectType { Id = proxy.UniqueIdentifier, Name = proxy.DisplayName });

            // Groups are returned sorted breadth-first 
            // Here we need to have them alphabetically ordered
            objectTypes.Sort(delegate(ObjectType x, ObjectType y) { return string.Compare(x.Name, y.Name, StringComparison.Ordinal); });

            // The ordinal sort orders by character code, so upper case comes before lower case.
            // For example, "alpha", "None" and "Zeta" come out as "None", "Zeta", "alpha", and
            // "None" is not always first.
            return objectTypes;
        }

        /// <summary>
        /// A fixed list after a connection: seven fields set properties of the incoming item, and
        /// the two with the Attachment prefix set every attachment's description and barcode. The
        /// Ids are the labels RegisterIncoming matches.
        /// </summary>
        public override List<IndexField> GetIndexFields(string id)
        {
            Logger.TraceVerbose("ActaNova.Wrapper.GetIndexFields:: \"" + id + "\"");

            if(Connect() == false)
                return new List<IndexField>();

            var indexFields = new List<IndexField>();

            indexFields.Add(new IndexField { Id = "Subject", Name = "Incoming-Subject", Type = "string" });
            indexFields.Add(new IndexField { Id = "Sender", Name = "Incoming-Sender", Type = "string" });
            indexFields.Add(new IndexField { Id = "IncomingType", Name = "Incoming-IncomingType", Type = "string" });
            indexFields.Add(new IndexField { Id = "DefaultProcessTemplateID", Name = "Incoming-DefaultProcessTemplateID", Type = "string"});
            indexFields.Add(new IndexField { Id = "ApplicationContextID", Name = "Incoming-ApplicationContextID", Type = "string"});
            indexFields.Add(new IndexField { Id = "SubjectAreaID", Name = "Incoming-SubjectAreaID", Type = "string"});
            indexFields.Add(new IndexField { Id = "TenantID", Name = "Incoming-TenantID", Type = "string" });
            indexFields.Add(new IndexField { Id = "Description", Name = "Attachment-Description", Type = "string" });
            indexFields.Add(new IndexField { Id = "Barcode", Name = "Attachment-Barcode", Type = "string" });

            return indexFields;
        }

        /// <summary>
        /// Materializes files once because every rule enumerates them again. For each rule, all
        /// files are queued and one incoming item is registered, so two rules send the same files
        /// twice, as two items. An empty rule set sends nothing and returns true. An item that
        /// fails to register throws after earlier rules have already been sent.
        /// </summary>
        public override bool AddObject<T>(T ruleSetBase, Evaluator evaluator, Dictionary<string, string> fields, IEnumerable<string> files)
        {
            Logger.TraceVerbose("ActaNova.Wrapper.AddObject::");

            var filePaths = files as IList<string> ?? files.ToList();

            if(Connect() == false)
                return false;

            var ruleSet = ruleSetBase as Config.RuleSet;
            if(ruleSet == null)
                throw new ICException(ErrorCode.InternalError, "Internal error", "Provided ruleset is incompatible");

            foreach(var rb in ruleSet.Rules)
            {
                // Rules in this set come from CreateRule or CopyRule, both of which build
                // Config.Rule.
                var rule = (Config.Rule)rb;
                try
                {
                    foreach(var file in filePaths)
                        _stub.AddAttachment(file, Path.GetFileName(file), "", "");
                }
                catch
                {
                    // Dropping the stub discards the attachments already queued for this item.
                    DoLogout();
                    // A bare throw rethrows the original exception with its stack trace.
                    throw;
                }

                _stub.RegisterIncoming(rule, evaluator, fields);
            }

            return true;
        }
    }
}
