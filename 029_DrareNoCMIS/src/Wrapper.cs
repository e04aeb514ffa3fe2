/*
 * Connects to a CMIS repository through five SOAP service clients (object, repository, navigation,
 * versioning and discovery) and maps the wrapper's operations onto them: parameters, browsing
 * nodes, listing types, classes and index fields, upload, download, delete and rule-driven import.
 * Connecting runs in phases: DoLogin builds the clients, DoInitialization lists repositories into
 * _databases, and DoConnection picks the repository whose id equals the database parameter, finds
 * its root folder and fills the type caches _objectTypes, _objectClasses and _queryNames.
 * SetParameter resets the phase that a changed setting belongs to, so the caches are rebuilt on
 * the next Connect. Import walks a rule set and carries the current folder id in the rule set's
 * Context, creating folders and documents or checking in new versions as each rule's overwrite
 * mode directs.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Security;
using System.Reflection;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.Text;
using Type = System.Type;
using DrareNo.Base;
using DrareNo.CMIS.CMISWebServices;
using SecurityMessageInspector;


namespace DrareNo.CMIS
{
	/// <summary>
	/// Keeps the connection settings, the service clients and the type caches for one repository
	/// connection; every public operation first calls Connect or checks a phase before touching the
	/// clients.
	/// </summary>
	class Wrapper : WebWrapper
	{
		/// <summary>
		/// Page size for every paged call: the maxItems argument of getChildren, query and
		/// getTypeChildren, and the skip step in GetDescendants. GetNodes and both TryToFind
		/// overloads read only the first page, so they see at most 100 children.
		/// </summary>
		private const int MaxItems = 100;

		/// <summary>
		/// Repositories found by SetDatabases. Only SetDatabases appends to it and only DoReset
		/// empties it; GetDatabases hands out this same instance.
		/// </summary>
		private List<Database> _databases;
		/// <summary>
		/// Top-level types that have at least one creatable class. DoCloseConnection creates the
		/// instance, and DoConnection clears and refills it, so DoConnection needs
		/// DoCloseConnection to have run first.
		/// </summary>
		private List<ObjectType> _objectTypes;
		/// <summary>
		/// Maps a top-level type id to its creatable classes. When the base type itself is
		/// creatable it sits at index 0 so it can be chosen directly.
		/// </summary>
		private Dictionary<string, List<ObjectClass>> _objectClasses;
		// any type (even the system ones) can have a query name. But only creatable types are in this dict.
		private Dictionary<string, string> _queryNames;

		private string _server = "";
		private string _username = "";
		private string _password = "";
		private string _database = "";
		/// <summary>
		/// Only "text" or "mtom" are accepted by SetParameter; GetBasicHttpBinding treats any value
		/// other than "Text" (in any case) as MTOM.
		/// </summary>
		private string _encoding = "Mtom";

		/// <summary>
		/// Id of the selected repository, copied from the matching Database entry in DoConnection;
		/// it stays empty until then and is passed to every service call.
		/// </summary>
		private string _repositoryId = "";
		/// <summary>
		/// Root folder id found in DoConnection. AddObject starts each rule set here, and GetNodes
		/// lists it when no id is given.
		/// </summary>
		private string _root = "";

		// CMIS webservice models
		private ObjectServicePortClient _objectService;
		/// <summary>
		/// Each client gets its own binding and endpoint in DoLogin, plus the credential, clock and
		/// fault behaviors added by InjectSecurityHeaders.
		/// </summary>
		private RepositoryServicePortClient _repositoryService;
		private NavigationServicePortClient _navigationService;
		private VersioningServicePortClient _versioningService;
		private DiscoveryServicePortClient _discoveryService;
		
		/// <summary>
		/// Repository capability read in DoConnection before the type loop runs, because
		/// GetDescendantObjectTypes uses it to pick one getTypeDescendants call or the recursive
		/// getTypeChildren walk.
		/// </summary>
		private bool _canGetDescendants = false;
		/// <summary>
		/// Shared between calls. CreateObject resets it for each file and sets it after a
		/// successful check-out, and GetIndexFields reads it, so the index fields requested during
		/// CheckIn leave out properties that can only be set on create.
		/// </summary>
		private bool _checkedOut = false;

		// only system types have a base type
		private readonly Dictionary<string, string> _supportedBaseTypes = new Dictionary<string, string>
		{
			{"Document", "cmis:document"},
			{"Folder", "cmis:folder"},
		};

		/// <summary>
		/// Static, so every Wrapper instance shares one value; DoReset puts it back to
		/// TimeSpan.MinValue.
		/// </summary>
		internal static TimeSpan JetLag = TimeSpan.MinValue;

		public Wrapper(ConfigBase config) : base(config) { } 

		/// <summary>
		/// The base class gets the first chance at the label. Each known label then stores the
		/// value after resetting the phase it depends on: server invalidates everything, username,
		/// password and encoding log out, and database closes the connection. A null value always
		/// triggers the reset.
		/// </summary>
		public override bool SetParameter(string label, string value)
		{
			Logger.TraceVerbose("CMIS.Wrapper.SetParameter:: \"" + label + "\"");
			if (base.SetParameter(label, value))
			{
				return true;
			}
			if (label.Equals("server", StringComparison.InvariantCultureIgnoreCase)) 
			{
				// The comparison ignores case, so "Server" changed to "server" does not
				// invalidate, but the new spelling is still stored.
				if (value == null || !value.Equals(_server, StringComparison.InvariantCultureIgnoreCase))
					DoInvalidate();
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
				// This comparison also ignores case, so changing a password only in letter case
				// (for example "Secret" to "secret") stores it without logging out, and the
				// clients keep the old credentials until some other change rebuilds them.
				if (value == null || !value.Equals(_password, StringComparison.InvariantCultureIgnoreCase))
					DoLogout();
				_password = value;
				return true;
			}
			if (label.Equals("database", StringComparison.InvariantCultureIgnoreCase)) 
			{
				// A different repository needs only the type caches and root rebuilt, not new
				// clients or credentials.
				if (value == null || !value.Equals(_database, StringComparison.InvariantCultureIgnoreCase))
					DoCloseConnection();
				_database = value;
				return true;
			}
			if (label.Equals("encoding", StringComparison.InvariantCultureIgnoreCase)) 
			{
				// A null encoding is reported through Config.Err and rejected, so the stored
				// encoding stays unchanged.
				if (value == null) {
					Config.Err(ErrorCode.INVALIDPARAMETER, "Invalid parameter", "Invalid Encoding", null);
					return false;
				} 
				// Only the two message encodings the binding supports pass; anything else is
				// reported and leaves _encoding as it was.
				if (!value.Equals("text", StringComparison.InvariantCultureIgnoreCase) && !value.Equals("mtom", StringComparison.InvariantCultureIgnoreCase)) 
				{
					Config.Err(ErrorCode.INVALIDPARAMETER, "Invalid parameter", "Invalid Encoding: '" + value + "'", null);
					return false;
				}
				// A changed encoding drops the clients because the encoding is fixed into their
				// bindings at login.
				if (!value.Equals(_encoding, StringComparison.InvariantCultureIgnoreCase))
					DoLogout();
				Config.Debug("Set encoding to " + value, null);
				_encoding = value;
				return true;
			}
			// An unknown label returns false so the caller can tell it was not handled.
			return false;
		}

		/// <summary>
		/// Answers three kinds of query: "overwrite.&lt;action&gt;" gives a semicolon-separated
		/// list of allowed overwrite codes, "descriptor" gives the setup steps and "configuration"
		/// gives the current settings as XML. Any other label, or an empty one, yields "". The
		/// label is lower-cased first, so every match ignores case.
		/// </summary>
		public override string GetParameter(string label)
		{
			Logger.TraceVerbose("CMIS.Wrapper.GetParameter:: \"" + label + "\"");
			string response = "";

			if (string.IsNullOrEmpty(label)) return response;
			label = label.ToLower();

			if (label.StartsWith("overwrite."))
			{
				// The 10 characters of "overwrite." are dropped, so "overwrite.folder" gives the
				// action "folder".
				string action = label.Substring(10);
				if (string.IsNullOrEmpty(action)) return response;

				// Filter result
				if (action.ToLower().Equals("folder"))
					return new StringBuilder()
						.Append("0;")
						.Append("1;")
						.Append("2").ToString();
				// Any action other than folder, such as "overwrite.document", gets the longer list
				// "0;1;2;4".
				return new StringBuilder()
						.Append("0;")
						.Append("1;")
						.Append("2;")
						.Append("4").ToString();
			}

			// Lists the setup steps in the order a caller should fill them; the connection step
			// names the four parameters SetParameter accepts besides encoding.
			if ("descriptor".Equals(label, StringComparison.InvariantCultureIgnoreCase))
			{
				response += "<descriptor>";
				response += "<step name=\"connection\">";
				response += "<parameter name=\"server\" type=\"url\"/>";
				response += "<parameter name=\"username\" type=\"username\"/>";
				response += "<parameter name=\"password\" type=\"password\"/>";
				response += "<parameter name=\"database\" type=\"database\"/>";
				response += "</step>";
				response += "<step name=\"node\"/>";
				response += "<step name=\"objectType\"/>";
				response += "<step name=\"objectClass\"/>";
				response += "<step name=\"indexFields\"/>";
				response += "</descriptor>";
			}
						
			// Builds one connection element holding a default ruleset with one rule, from the
			// current proxy, connection and rule settings.
			if ("configuration".Equals(label, StringComparison.InvariantCultureIgnoreCase))
			{
				// The password is written encrypted; the other text values are XML-escaped.
				var pswd = Crypto.Encrypt(_password);

				response += "<config target=\"DrareNo.CMIS.dll\">";
				response += "<connection name=\"(Default)\"";

				// Proxy
				if (!string.IsNullOrEmpty(ProxyHost)) response += " proxyHost=\"" + System.Security.SecurityElement.Escape(ProxyHost) + "\"";
				// The port is written only together with a host, so a config never carries a port
				// without a host.
				if (!string.IsNullOrEmpty(ProxyHost)) response += $" proxyPort=\"{ProxyPort}\"";
				// The proxyBypass attribute appears only when ProxyBypass is false.
				if (!ProxyBypass) response += $" proxyBypass=\"{ProxyBypass}\"";
				if (!string.IsNullOrEmpty(ProxyBypassList)) response += " proxyBypassList=\"" + System.Security.SecurityElement.Escape(ProxyBypassList) + "\"";

				response += " server=\"" + System.Security.SecurityElement.Escape(_server) + "\"";
				response += " username=\"" + System.Security.SecurityElement.Escape(_username) + "\"";
				response += " password=\"" + pswd + "\"";
				response += " encoding=\"" + _encoding + "\"";
			
				response += " database=\"" + System.Security.SecurityElement.Escape(_database) + "\">";
				response += "<ruleset name=\"(Default)\">";
				response += "<rule";
				// Optional rule attributes are left out when empty rather than written as empty
				// strings.
				if (!string.IsNullOrEmpty(Node)) response += " path=\"" + System.Security.SecurityElement.Escape(Node) + "\"";
				if (!string.IsNullOrEmpty(ObjectType)) response += " type=\"" + System.Security.SecurityElement.Escape(ObjectType) + "\"";
				if (!string.IsNullOrEmpty(ObjectClass)) response += " class=\"" + System.Security.SecurityElement.Escape(ObjectClass) + "\"";
				if (!string.IsNullOrEmpty(Overwrite)) response += " overwrite=\"" + Overwrite + "\"";
				response += ">";
				// The field mappings from the base class go inside the rule element, before it
				// closes.
				response += base.WriteFields();
				response += "</rule>";
				response += "</ruleset>";
				response += "</connection>";
				response += "</config>";
			}
			return response;
		}

		private BasicHttpBinding GetBasicHttpBinding(string server, string encoding)
		{
			var securityMode = BasicHttpSecurityMode.None;
			if (server.StartsWith("https:", StringComparison.InvariantCultureIgnoreCase))
			{
				securityMode = BasicHttpSecurityMode.Transport;
			}

			return GetBasicHttpBinding(
				encoding.Equals("Text", StringComparison.InvariantCultureIgnoreCase) ? WSMessageEncoding.Text : WSMessageEncoding.Mtom,
				securityMode);
		}


		/// <summary>
		/// Builds a fresh binding for each client. The security mode passed to the constructor is
		/// only a placeholder; the real mode is set near the end, after the common settings.
		/// </summary>
		private BasicHttpBinding GetBasicHttpBinding(WSMessageEncoding encoding, BasicHttpSecurityMode securityMode)
		{
			BasicHttpBinding binding = new BasicHttpBinding(BasicHttpSecurityMode.None)
			{
				UseDefaultWebProxy = true
			};

			// Only text encoding gets buffered transfer and UTF-8; MTOM keeps the binding
			// defaults.
			if (encoding == WSMessageEncoding.Text)
			{
				// Allow large resultsets (MessageBoxes with large functions need this)
				binding.TransferMode = TransferMode.Buffered;
				binding.TextEncoding = UTF8Encoding.UTF8;
			}

			// Proxy support
			GetProxy();
			if (Proxy != null)
			{
				Config.Debug($"DrareNo.CMIS.Wrapper.Connect: Using proxy {Proxy.Address}", null);

				binding.UseDefaultWebProxy = false;
				// An explicit proxy replaces the system default proxy, which the initializer had
				// switched on.
				binding.ProxyAddress = Proxy.Address;
			}

			// Common settings
			binding.MessageEncoding = encoding; //WS[S] or MTOM
			// Replies larger than 1,048,576 bytes are rejected by WCF, which also caps the size of
			// a single getContentStream reply in Download.
			binding.MaxReceivedMessageSize = 1048576; //1MB instead of 65k (default)
			binding.MaxBufferPoolSize = 1048576; //1MB instead of 512k (default)
			binding.MaxBufferSize = 1048576; //1MB instead of 64k (default)
			binding.HostNameComparisonMode = HostNameComparisonMode.StrongWildcard;
			binding.BypassProxyOnLocal = false;
			binding.AllowCookies = false;
			binding.SendTimeout = new TimeSpan(0, 1, 0);
			// Receiving may take up to 10 minutes; sending, opening and closing each get 1 minute.
			binding.ReceiveTimeout = new TimeSpan(0, 10, 0); //longer timeout for slow connections
			binding.OpenTimeout = new TimeSpan(0, 1, 0);
			binding.CloseTimeout = new TimeSpan(0, 1, 0);
			// These quotas limit each reader of an incoming message: 16,384-element arrays,
			// 8,192-character strings and 32 levels of nesting.
			binding.ReaderQuotas.MaxBytesPerRead = 4096; //4k increases performance
			binding.ReaderQuotas.MaxArrayLength = 16384; //16k
			binding.ReaderQuotas.MaxStringContentLength = 8192; //8k as of microsoft default setting
			binding.ReaderQuotas.MaxDepth = 32; //32 levels as of microsoft default setting see: http://msdn.microsoft.com/en-us/library/system.xml.xmldictionaryreaderquotas.maxdepth.aspx
			binding.Security.Mode = securityMode;
			binding.Security.Transport.Realm = "";
			binding.Security.Transport.ProxyCredentialType = HttpProxyCredentialType.None;
			binding.Security.Transport.ClientCredentialType = HttpClientCredentialType.None;
			// Only message security uses this; under None or Transport the credentials travel
			// through the UsernameTokenBehavior added in InjectSecurityHeaders.
			binding.Security.Message.ClientCredentialType = BasicHttpMessageCredentialType.UserName;
			binding.Security.Message.AlgorithmSuite = System.ServiceModel.Security.SecurityAlgorithmSuite.Default;

			Config.Debug($"Binding's text encoding: '{binding.TextEncoding}'", null);

			return binding;
		}

		#region "Initialization phases"

		public override string GetProxyUrl()
		{
			// The configured server URL is returned as the address to reach.
			return _server;
		}

		protected override sealed bool DoValidation()
		{
			// The server URL is checked before the base class's own validation runs.
			Tools.ValidateUri(_server);
			return base.DoValidation();
		}

	   // Connection: 1st step: setup 5 webservice proxy objects
		protected sealed override bool DoLogin()
		{
			try
			{
				_objectService = new ObjectServicePortClient(
					GetBasicHttpBinding(_server, _encoding),
					new EndpointAddress(new Uri(_server + "/ObjectService")));
				InjectSecurityHeaders(_objectService, _username, _password);

				_repositoryService = new RepositoryServicePortClient(
					GetBasicHttpBinding(_server, _encoding),
					new EndpointAddress(new Uri(_server + "/RepositoryService")));
				InjectSecurityHeaders(_repositoryService, _username, _password);

				_navigationService = new NavigationServicePortClient(
					GetBasicHttpBinding(_server, _encoding),
					new EndpointAddress(new Uri(_server + "/NavigationService")));
				InjectSecurityHeaders(_navigationService, _username, _password);

				_versioningService = new VersioningServicePortClient(
					GetBasicHttpBinding(_server, _encoding),
					new EndpointAddress(new Uri(_server + "/VersioningService")));
				InjectSecurityHeaders(_versioningService, _username, _password);

				_discoveryService = new DiscoveryServicePortClient(
					GetBasicHttpBinding(_server, _encoding),
					new EndpointAddress(new Uri(_server + "/DiscoveryService")));
				InjectSecurityHeaders(_discoveryService, _username, _password);

				return true;
			}
			catch (Exception)
			{
				// Any construction failure, such as a malformed URI, is reported as access denied
				// without the inner exception.
				throw new ICException(ErrorCode.ACCESSDENIED, "Access denied", "Login to web services failed");
			}
		}

	   // Connection: 2nd step: repository call getRepositories(..)
		protected sealed override bool DoInitialization()
		{
			// The initialization phase consists only of listing the repositories.
			return SetDatabases();
		}

		/// <summary>
		/// The first call to reach the server. The retried flag limits the expired-message retry to
		/// one level of recursion. Other faults are mapped by their code, and exceptions that are
		/// not FaultException pass through unchanged.
		/// </summary>
		private bool SetDatabases(bool retried = false)
		{
			cmisRepositoryEntryType[] result;

			try
			{
				result = _repositoryService.getRepositories(null);

			}
			catch (FaultException ex)
			{
				Logger.TraceException(ex);
				// An expired-message fault repeats the whole call once, with the clock offset the
				// first reply measured; a second one is reported.
				if ("MessageExpired".Equals(ex.Code?.Name) && !retried)
				{
					return SetDatabases(true); //retry
				}

				// A "Server" fault code from getRepositories is taken to mean the credentials were
				// refused.
				if ("Server".Equals(ex.Code?.Name))
				{
					throw new ICException(ErrorCode.NOACCESS, "Invalid credentials", ex);
				}

				throw new ICException(ErrorCode.COMMUNICATIONERROR, "Invalid connection", ex);
			}

			// Entries are appended to any list already present; only DoReset replaces the list.
			if (_databases == null) _databases = new List<Database>();
			foreach (var repositoryEntry in result)
			{
				cmisRepositoryInfoType repositoryInfo = this._repositoryService.getRepositoryInfo(repositoryEntry.repositoryId, new cmisExtensionType());
				// Id holds the repository id and Name the display name. DoConnection matches the
				// database parameter against Id, so the parameter must be an id, not a name.
				var database = new Database { Id = repositoryEntry.repositoryId, Name = repositoryEntry.repositoryName };
				_databases.Add(database);
			}

			return true;
		}

	   // Connection: 3rd step: repository call getTypeChildren
		protected sealed override bool DoConnection()
		{
			// Selects the repository, finds its root and its descendant-type capability, then
			// loads the type caches. Every failure inside the try, including the ICExceptions
			// thrown there, is rewrapped as INVALIDDATABASE. Failures while loading types happen
			// after the try and pass through unchanged.
			if (string.IsNullOrEmpty(_database))
			{
				throw new ICException(ErrorCode.INVALIDDATABASE, "Invalid database");
			}

			try
			{
				// The id match is exact and case-sensitive.
				if (_databases.Exists(d => d.Id == _database))
				{
					Config.Debug("Database " + _database + " exists", null);
					_repositoryId = _databases.First(d => d.Id == _database).Id;
					Config.Debug("Repository Id is " + _repositoryId, null);
					cmisRepositoryInfoType repositoryInfo = this._repositoryService.getRepositoryInfo(_repositoryId, new cmisExtensionType());
					// Must run after _repositoryId is set, since GetRootFolderId queries that
					// repository.
					_root = GetRootFolderId();
					if (_root == null)
					{
						throw new ICException(ErrorCode.INTERNALERROR, "Internal error", "Unable to get the id of the repository root");
					}

					Config.Debug("Got root folder Id " + _root, null);
					_canGetDescendants = repositoryInfo.capabilities.capabilityGetDescendants;
				}
				else
				{
					throw new ICException(ErrorCode.INVALIDDATABASE, "Invalid database", "Database " + _database + " doesn't exist");
				}
			}
			catch (Exception e)
			{
				throw new ICException(ErrorCode.INVALIDDATABASE, "Invalid database", e);
			}

			Config.Debug("getTypeChildren: '" + _repositoryId + "'", null);
			// The string "100" is passed as the maxItems argument of getTypeChildren, with skip
			// "0", so only the first page of top-level types is read.
			string depth = MaxItems.ToString();

			cmisTypeDefinitionListType result = _repositoryService.getTypeChildren(_repositoryId, null, false, depth, "0", null);
			_objectTypes.Clear();
			_objectClasses.Clear();

			// Iterate 1st level structure
			foreach (var baseType in result.types)
			{
				// Skips system types other than cmis:document and cmis:folder, for example
				// cmis:policy or cmis:relationship. Ids without the "cmis:" prefix are always
				// kept.
				if (baseType.id.StartsWith("cmis:") && !_supportedBaseTypes.Values.Contains(baseType.id))
				{
					Config.Debug($"skipping unsupported type: '{baseType.id}'", null);
					continue;
				}
				
				Config.Debug($"getType: '{baseType.id}'", null);

				// Also registers the query names of the queryable descendants, so _queryNames
				// fills up while this loop runs.
				var baseObjectClasses = GetDescendantObjectTypes(baseType.id);
				if (baseType.creatable)
				{
					// Insert base type so you can create it directly
					baseObjectClasses.Insert(0, new ObjectClass {Id = baseType.id, Name = baseType.displayName, Model = baseType.baseId.ToString()});
					// Dictionary.Add throws on a repeated key, so each type id may be registered
					// only once per connection; DoCloseConnection supplies a fresh dictionary.
					if (baseType.queryable)
					{
						_queryNames.Add(baseType.id, baseType.queryName);
					}
				}

				// A top-level type is offered only when it has something to create: itself, if
				// creatable, or at least one creatable descendant.
				if (baseObjectClasses != null && baseObjectClasses.Count > 0)
				{
					_objectTypes.Add(new ObjectType {Id = baseType.id, Name = baseType.displayName, Model = baseType.baseId.ToString()});
					_objectClasses.Add(baseType.id, baseObjectClasses);
					Config.Debug("addType: '" + baseType.localName + "' '" + baseType.id + "' '" + baseType.queryName + "' '" + baseType.displayName + "'", null);
				}
			}

			return true;
		}

		protected override void DoLogout()
		{
			// Dropping the clients makes the next Connect repeat DoLogin with the current
			// settings.
			_objectService = null;
			_repositoryService = null;
			_navigationService = null;
			_versioningService = null;

			base.DoLogout();
		}

		protected sealed override void DoReset()
		{
			_databases = new List<Database>();
			// Puts the shared static back to its initial value along with the repository list.
			JetLag = TimeSpan.MinValue;

			base.DoReset();
		}

		protected sealed override void DoCloseConnection()
		{
			// Fresh instances, not cleared ones, so the lists returned earlier by GetObjectTypes
			// and GetObjectClasses are no longer updated.
			_objectTypes = new List<ObjectType>();
			_objectClasses = new Dictionary<string, List<ObjectClass>>();
			_queryNames = new Dictionary<string, string>();
			_root = "";
			_repositoryId = "";

			base.DoCloseConnection();
		}
		#endregion

		#region "Private Functions"

		/// <summary>
		/// Tries two ways to find the root: getObjectByPath on "/" asking only for cmis:objectId,
		/// and, only when that call throws, rootFolderId from the repository info. A reply with no
		/// properties yields null without trying the fallback. A failing fallback is swallowed and
		/// also yields null.
		/// </summary>
		private string GetRootFolderId()
		{
			// Determine root folder by using the / path location
			try
			{
				Config.Debug("Try to get root folder Id from path", null);
				cmisObjectType result = _objectService.getObjectByPath(_repositoryId, "/", "cmis:objectId", false,
					enumIncludeRelationships.none, null, false, false, new cmisExtensionType());
				if (result != null && result.properties.Items.Length > 0)
				{
					return GetIdValue(result.properties.Items.FirstOrDefault(i => i.propertyDefinitionId == "cmis:objectId"));
				}
			}
			catch
			{
				try
				{
					Config.Debug("Try to get root folder Id from repository info", null);
					// Determine root folder by using the repository info
					cmisRepositoryInfoType result = _repositoryService.getRepositoryInfo(_repositoryId, new cmisExtensionType());

					if (result != null)
					{
						return result.rootFolderId;
					}
				}
				catch
				{
				}
			}

			return null;
		}

		/// <summary>
		/// Backslashes are doubled before quotes are escaped; in the other order, the backslash
		/// added before each quote would be doubled too. For example O'Brien\x becomes O\'Brien\\x.
		/// A null input returns null.
		/// </summary>
		private static string EscapeQueryValue(string value)
		{
			return value?.Replace("\\", "\\\\").Replace("'", "\\'");
		}

		/// <summary>
		/// Looks up an object by name inside a folder. A type with a registered query name is
		/// searched with a CMIS query; any other type falls back to listing the folder's children.
		/// For example root "abc", query name "cmis:folder" and name "Reports" give: select
		/// cmis:objectId from cmis:folder where IN_FOLDER('abc') and cmis:name = 'Reports'. Callers
		/// pass the rule's ObjectType, not its class.
		/// </summary>
		private string TryToFind(string root, string objectTypeId, string name)
		{
			if (_queryNames.ContainsKey(objectTypeId))
			{
				string externalObjectTypeId = _queryNames[objectTypeId];
				string queryStatement = "select cmis:objectId from " + externalObjectTypeId + " where IN_FOLDER('" + EscapeQueryValue(root) + "') and cmis:name = '" + EscapeQueryValue(name) + "'";

				cmisObjectListType result = _discoveryService.query(_repositoryId, queryStatement,
					false, false, enumIncludeRelationships.none, null,
					MaxItems.ToString(), "0", new cmisExtensionType(), null);
				if (result?.objects != null)
				{
					// The select clause asks only for cmis:objectId, so the first property of the
					// first object is taken as that id.
					return ((cmisPropertyId) result.objects[0].properties.Items[0]).value[0];
				}
			}
			else
			{
				return TryToFind(root, name);
			}

			return null;
		}

		/// <summary>
		/// Matches cmis:name with a case-sensitive equality test and returns the id of the first
		/// match. Only the first MaxItems children are examined, so a match further down returns
		/// null.
		/// </summary>
		private string TryToFind(string root, string name)
		{
			cmisObjectInFolderListType result = _navigationService.getChildren(_repositoryId, root, "cmis:name,cmis:objectId",
				null, false, enumIncludeRelationships.none, null, false,
				MaxItems.ToString(), "0", new cmisExtensionType());
			if (result.objects != null)
			{
				foreach (var o in result.objects)
				{
					if (GetStringValue(o.@object.properties.Items.FirstOrDefault(i => i.propertyDefinitionId == "cmis:name"))
						== name)
					{
						return GetIdValue(o.@object.properties.Items.FirstOrDefault(i => i.propertyDefinitionId == "cmis:objectId"));
					}
				}
			}

			return null;
		}

		/// <summary>
		/// Uses IsConnected rather than Connect, so it never starts a connection and returns ""
		/// when none exists. A null or empty id, a missing path property or any service error also
		/// gives "", with the error logged.
		/// </summary>
		public override string GetPath(string id)
		{
			if (!IsConnected()) return "";
			if (string.IsNullOrEmpty(id)) return string.Empty;

			try
			{
				cmisPropertiesType result = _objectService.getProperties(_repositoryId, id, "cmis:path", null);
				if (result != null && result.Items.Length > 0)
				{
					return GetStringValue(result.Items.FirstOrDefault(i => i.propertyDefinitionId == "cmis:path")) ?? "";
				}
			}
			catch (Exception ex)
			{
				Logger.TraceException(ex);
			}

			return "";
		}
		#endregion

		#region "Download"

		/// <summary>
		/// Uploads one file as a new major version into the folder that id names; an empty id
		/// resolves to the root folder through GetNode. Only the object type and name are set as
		/// properties. Service failures pass through; true means the create call returned.
		/// </summary>
		public override bool Upload(string id, string name, string type, string path)
		{
			Logger.TraceVerbose("CMIS.Wrapper.Upload:: \"" + id + "\" \"" + name + "\" \"" + type + "\" \"" + path + "\"");
			if (!Connect())
			{
				return false;
			}

			Node folder = GetNode(id);

			// Set properties of the new document based on the values provided by the function arguments
			cmisPropertiesType properties = new cmisPropertiesType();
			cmisProperty[] items = null;
			// Array.Resize on a null reference creates a new array of length 2.
			Array.Resize(ref items, 2);
			items[0] = CreatePropertyFromClass(typeof(cmisPropertyId), "cmis:objectTypeId", type);
			items[1] = CreatePropertyFromClass(typeof(cmisPropertyString), "cmis:name", name);
			properties.Items = items;

			var data = Tools.ReadContentFromFile(path);
			// Use the binary content stream object
			cmisContentStreamType contentStream = new cmisContentStreamType
			{
				filename = Path.GetFileName(path),
				length = data.Length.ToString(),
				mimeType = Tools.GetMimeTypeFromFileExtension(Path.GetExtension(path)?.ToLower()),
				stream = data
			};

			// Create the actual document
			cmisExtensionType resultExtension = new cmisExtensionType();
			_objectService.createDocument(
				_repositoryId,
				properties,
				folder.Id,
				contentStream,
				enumVersioningState.major,
				null,
				null,
				null,
				ref resultExtension
			);
			return true;
		}

		/// <summary>
		/// Reads the object's cmis:contentStreamLength and requests the stream from offset 0 with
		/// that length. The whole reply is written to target, and File.Create replaces any existing
		/// file. A reply without a stream throws INTERNALERROR. The length is passed on as the
		/// integer property's raw string, or null when absent.
		/// </summary>
		public override bool Download(string id, string target)
		{
			Logger.TraceVerbose("CMIS.Wrapper.Download:: \"" + id + "\" \"" + target + "\"");
			if (!Connect())
			{
				return false;
			}

			Node result = GetNode(id);
			cmisObjectType o = _objectService.getObject(_repositoryId, result.Id, null,
				false, enumIncludeRelationships.none, null, false,
				false, new cmisExtensionType());

			string length = GetIntegerValue(o.properties.Items.FirstOrDefault(i => i.propertyDefinitionId == "cmis:contentStreamLength"));

			cmisContentStreamType content = _objectService.getContentStream(_repositoryId, result.Id, null, "0", length, new cmisExtensionType());
			if (content?.stream != null)
			{
				using (FileStream fs = File.Create(target))
				{
					var data = content.stream;
					fs.Write(data, 0, data.Length);
				}

				return true;
			}
			else
			{
				throw new ICException(ErrorCode.INTERNALERROR, "Download failed");
			}

		}
		#endregion

		#region "Delete"
		/// <summary>
		/// Resolves id through GetNode, so an empty id means the root folder. Returns false only
		/// when the connection or the lookup yields no id, and deletes all versions (the third
		/// argument).
		/// </summary>
		public override bool Delete(string id)
		{
			Logger.TraceVerbose("CMIS.Wrapper.Delete:: \"" + id + "\"");
			if (!Connect())
			{
				return false;
			}

			Node node = GetNode(id);
			if (string.IsNullOrEmpty(node.Id))
			{
				return false;
			}

			cmisExtensionType extension = new cmisExtensionType();
			_objectService.deleteObject(_repositoryId, node.Id, true, ref extension);

			return true;
		}
		#endregion
	   
		#region "GetNode"
		/// <summary>
		/// Returns an empty Node when there is no connection, no root or no object. Type is
		/// "folder" only when cmis:objectTypeId is exactly cmis:folder, so a folder subtype is
		/// reported as "document"; GetNodes uses cmis:baseTypeId instead.
		/// </summary>
		public override Node GetNode(string id)
		{
			Logger.TraceVerbose("CMIS.Wrapper.GetNode:: \"" + id + "\"");
			Node node = new Node();

			// Connect
			if (!Connect())
			{
				return node;
			}

			// An empty id stands for the repository root.
			if (string.IsNullOrEmpty(id)) id = GetRootFolderId(); 

			if (string.IsNullOrEmpty(id)) return node;

			// Get Object
			cmisObjectType o = _objectService.getObject(_repositoryId, id, null,
				false, enumIncludeRelationships.none, null, false,
				false, new cmisExtensionType());

			// Document not found
			if (o == null) return node;

			// Read Properties
			node.Name = GetStringValue(o.properties.Items.FirstOrDefault(i => i.propertyDefinitionId == "cmis:name"));
			// A missing or non-id property gives null, which also falls through to "document".
			node.Type = "cmis:folder".Equals(GetIdValue(o.properties.Items.FirstOrDefault(i => i.propertyDefinitionId == "cmis:objectTypeId"))) ? "folder" : "document";
			node.Id = GetIdValue(o.properties.Items.FirstOrDefault(i => i.propertyDefinitionId == "cmis:objectId"));

			// Get Path
			if (node.Type.Equals("folder", StringComparison.InvariantCultureIgnoreCase))
			{
				node.Path = GetStringValue(o.properties.Items.FirstOrDefault(i => i.propertyDefinitionId == "cmis:path"));
			}

			else
			{
				// The seventh argument asks for the relative path segment, which provides the
				// document's own name in the path.
				cmisObjectParentsType[] parents = _navigationService.getObjectParents(_repositoryId, node.Id,
					null, false, enumIncludeRelationships.none, null, true,
					new cmisExtensionType());

				if (parents != null && parents.Length > 0)
				{
					// Only the first parent is used. For example parent path "/Sites/HR" and
					// segment "cv.pdf" give "/Sites/HR/cv.pdf".
					node.Path = GetStringValue(parents[0].@object.properties.Items.FirstOrDefault(i => i.propertyDefinitionId == "cmis:path")) + "/" + parents[0].relativePathSegment;
				}
			}

			return node;
		}

		/// <summary>
		/// Lists at most MaxItems children of the folder, or of _root when id is empty. Folders are
		/// always included, documents only when ShowFiles is set, and any other base type is
		/// dropped. Each document costs one more getObjectParents call to build its path.
		/// </summary>
		public override List<Node> GetNodes(string id)
		{
			Logger.TraceVerbose("CMIS.Wrapper.GetNodes:: \"" + id + "\"");
			List<Node> result = new List<Node>();

			if (!Connect())
			{
				return result;
			}
			// An empty id falls back to the root id cached by DoConnection.
			var folderId = string.IsNullOrEmpty(id) ? _root : id;
			var o = _navigationService.getChildren(_repositoryId, folderId, null,
				null, false, enumIncludeRelationships.none, null, false,
				MaxItems.ToString(), "0", new cmisExtensionType());

			if (o?.objects == null) return result;

			foreach (var children in o.objects)
			{
				// Uses the base type, so subtypes of folder and document are classified by their
				// root type.
				var baseType = GetIdValue(children.@object.properties.Items.FirstOrDefault(p => "cmis:baseTypeId".Equals(p.propertyDefinitionId)));

				// If we  got a folder always show it. For documents only show it if showFiles=true
				if ("cmis:folder".Equals(baseType) || ("cmis:document".Equals(baseType) && ShowFiles))
				{
					Node node = new Node();
					node.Type = "cmis:folder".Equals(baseType) ? "folder" : "document";
					node.Id = GetIdValue(children.@object.properties.Items.FirstOrDefault(p => "cmis:objectId".Equals(p.propertyDefinitionId)));
					node.Name = GetStringValue(children.@object.properties.Items.FirstOrDefault(p => "cmis:name".Equals(p.propertyDefinitionId)));

					if ("cmis:folder".Equals(baseType))
					{
						node.Path = GetStringValue(children.@object.properties.Items.FirstOrDefault(p => "cmis:path".Equals(p.propertyDefinitionId)));
					}
					else
					{
						cmisObjectParentsType[] parents = _navigationService.getObjectParents(
							_repositoryId,
							node.Id,
							null, 
							false, 
							enumIncludeRelationships.none, 
							null, 
							true,
							new cmisExtensionType());

						if (parents != null && parents.Length > 0)
						{
							node.Path = GetStringValue(parents[0].@object.properties.Items.FirstOrDefault(i => i.propertyDefinitionId == "cmis:path")) + "/" + parents[0].relativePathSegment;
						}
					}
					result.Add(node);
				}
			}

			return result;
		}

			#endregion

		#region "Metadata"

		/// <summary>
		/// Does not start initialization itself; until the initialization phase has run it returns
		/// a new empty list. Otherwise it returns the cached instance, so changes a caller makes to
		/// it change the cache.
		/// </summary>
		public override List<Database> GetDatabases()
		{
			Logger.TraceVerbose("CMIS.Wrapper.GetDatabases::");
			if (!IsInitialized())
			{
				return new List<Database>();
			}

			return _databases;
		}

		/// <summary>
		/// The id argument is ignored; the same cached list is returned for any id.
		/// </summary>
		public override List<ObjectType> GetObjectTypes(string id)
		{
			Logger.TraceVerbose("CMIS.Wrapper.GetObjectTypes:: \"" + id + "\"");
			if (!Connect())
			{
				return new List<ObjectType>();
			}

			return _objectTypes;
		}

		/// <summary>
		/// An empty id falls back to the ObjectType setting, translated through
		/// _supportedBaseTypes, so "Document" becomes "cmis:document" and any other value is used
		/// unchanged. An id that is not a key in _objectClasses makes the dictionary indexer throw
		/// KeyNotFoundException; the ?? covers only a null list stored under a key.
		/// </summary>
		public override List<ObjectClass> GetObjectClasses(string id)
		{
			Logger.TraceVerbose("CMIS.Wrapper.GetObjectClasses:: \"" + id + "\"");
			if (!Connect())
			{
				return new List<ObjectClass>();
			}

			id = string.IsNullOrEmpty(id)
				? (_supportedBaseTypes.Keys.Contains(this.ObjectType) ? _supportedBaseTypes[this.ObjectType] : this.ObjectType)
				: id;
			if (!string.IsNullOrEmpty(id))
			{
				return _objectClasses[id] ?? new List<ObjectClass>();				
			}

			throw new ICException(ErrorCode.INVALIDPARAMETER, "Invalid parameter", "Object type expected");
		}

		/// <summary>
		/// Collects the creatable classes below type id and records the query name of each
		/// queryable one in _queryNames. The search goes by repository capability: one
		/// getTypeDescendants call, or a paged, recursive getTypeChildren walk. An empty id returns
		/// an empty list.
		/// </summary>
		private List<ObjectClass> GetDescendantObjectTypes(string id)
		{
			List<ObjectClass> ectypes = new List<ObjectClass>();
			if (string.IsNullOrEmpty(id)) return ectypes;

			List<cmisTypeDefinitionType> types = new List<cmisTypeDefinitionType>();
			if (_canGetDescendants)
			{
				// Get all descendants (recursive) of this type
				Config.Debug("GetTypeDescendants for type " + id, null);
				// Depth "-1" asks the CMIS service for every level below the type.
				cmisTypeContainer[] typeDescendants = _repositoryService.getTypeDescendants(_repositoryId, id, "-1", false, null);
				if (typeDescendants != null)
				{
					GetTypes(typeDescendants, ref types);
				}
			}
			else
			{
				// Alfresco's getTypeChildren has a bug. Besides the direct children it also returns items that are 3 parents deeper in the tree! To fix those we filter the response on type ID.
				Config.Debug("GetTypeChildren (recursively) for type " + id, null);
				GetDescendants(id, ref types);
				Config.Debug("Got descendants of type " + id, null);
			}
			foreach (cmisTypeDefinitionType t in types)
			{
				ObjectClass ectype = new ObjectClass { Id = t.id, Name = t.displayName, Model = t.baseId.ToString() };
				Config.Debug("addClass: '" + t.localName + "' '" + t.id + "' '" + t.queryName + "' '" + t.displayName + "'", null);
				ectypes.Add(ectype);
				if (t.queryable)
				{
					_queryNames.Add(t.id, t.queryName);
				}
			}
			return ectypes;
		}

		/// <summary>
		/// Walks the container tree depth-first, parent before children. A non-creatable type is
		/// left out, but its children are still searched; for example a non-creatable abstract type
		/// with a creatable child contributes only the child.
		/// </summary>
		private void GetTypes(cmisTypeContainer[] typeContainers, ref List<cmisTypeDefinitionType> types)
		{
			foreach (cmisTypeContainer container in typeContainers)
			{
				Config.Debug($"Type: '{container.type.localName}' '{container.type.id}' '{container.type.queryName}' '{container.type.displayName}'\n\tCreatable: '{container.type.creatable}'\n\tFileable: '{container.type.fileable}'\n\tQueryable: '{container.type.queryable}'\n\tControllableACL: '{container.type.controllableACL}'\n\tControllablePolicy: '{container.type.controllablePolicy}'",
					null);

				if (container.type.creatable)
					types.Add(container.type);

				// If there are children, recursively call the getTypes function
				if (container.children != null && container.children.Length > 0)
				{
					GetTypes(container.children, ref types);
				}
			}
		}


		/// <summary>
		/// Collects creatable types below typeId, page by page, recursing into each child. Children
		/// whose id is already in the list are skipped. Any exception ends the walk for this typeId
		/// and is only logged, so the types gathered so far are kept.
		/// </summary>
		private void GetDescendants(string typeId, ref List<cmisTypeDefinitionType> types)
		{
			Config.Debug("Get descendants of type: '" + typeId + "'", null);
			int skip = 0;

			try
			{
				cmisTypeDefinitionListType result;
				do
				{
					if (skip > 0)
					{
						Config.Debug("type '" + typeId + "' has more items. Get next children", null);
					}
					else
					{
						Config.Debug("get children of type '" + typeId + "'", null);
					}
					// The skip value moves by MaxItems each loop: 0, 100, 200, and so on while
					// hasMoreItems is true.
					result = _repositoryService.getTypeChildren(_repositoryId, typeId, false, MaxItems.ToString(), skip.ToString(), null);

					// Recursively check for more children
					if (result?.types != null)
					{
						foreach (cmisTypeDefinitionType child in result.types)
						{
							// Child already processed? Alfresco's getTypeChildren has a bug.
							// Besides the direct children it also returns items that are 3 parents deeper
							// in the tree! To fix those we filter on type ID.
							if (types.Contains(child) || types.Any(t => t.id == child.id))
							{
								Config.Debug("types already contains child: '" + child.id + "'. Type skipped.", null);
								continue;
							}

							if (child.creatable)
							{
								Config.Debug("adding creatable child type '" + child.id + "'", null);
								types.Add(child);
							}

							
							// Keeps a child that echoes its own parent id from recursing into
							// itself forever.
							if (child.id != typeId) // Skip the parent type from being added to the master type collection
							{
								// Recurse into child's children and repeat.
								GetDescendants(child.id, ref types);
							}
						}
					}

					// Get next chunk of (0-100) children
					skip += MaxItems;

				} while (result?.hasMoreItems == true);
			}
			catch (Exception ex)
			{
				Config.Debug("Exception ignored getting descendants of type: '" + typeId + "'", ex);
			}
		}

		/// <summary>
		/// Lists the writable, non-id properties of a type as index fields. The type id is chosen
		/// in this order: the argument, then the ObjectClass setting, then the ObjectType setting
		/// mapped through _supportedBaseTypes. Leaving out id-typed properties keeps
		/// cmis:objectTypeId out, which callers set themselves.
		/// </summary>
		public override List<IndexField> GetIndexFields(string id)
		{
			Logger.TraceVerbose("CMIS.Wrapper.GetIndexFields:: \"" + id + "\"");
			List<IndexField> result = new List<IndexField>();

			// Connect
			if (!Connect())
			{
				return result;
			}

			// For example with no argument, an empty ObjectClass and ObjectType "Folder", the
			// definition of cmis:folder is read.
			id = string.IsNullOrEmpty(id)
				? (string.IsNullOrEmpty(this.ObjectClass)
					? (_supportedBaseTypes.Keys.Contains(this.ObjectType) ? _supportedBaseTypes[this.ObjectType] : this.ObjectType)
					: this.ObjectClass)
				: id;
			if (string.IsNullOrEmpty(id))
			{
				throw new ICException(ErrorCode.INVALIDPARAMETER, "Invalid parameter", "Object class expected");
			}

			// Get type definition
			Config.Debug("GetIndexFields for type " + id, null);
			cmisTypeDefinitionType t = _repositoryService.getTypeDefinition(_repositoryId, id, new cmisExtensionType());

			foreach (cmisPropertyDefinitionType item in t.Items)
			{
				// Skip read only field (updatability = readonly)
				if (item.updatability == enumUpdatability.@readonly) { continue; }

				// Skip oncreate fields if this is a checkin
				if (_checkedOut && item.updatability == enumUpdatability.oncreate) { continue; }

				// Skip fields with propertType = id
				if (item.propertyType == enumPropertyType.id) continue;

				IndexField indexField = new IndexField { Id = item.id, Name = item.displayName };
				switch (item.propertyType)
				{
					case enumPropertyType.@string:
						indexField.Type = "String";
						break;

					case enumPropertyType.datetime:
						indexField.Type = "DateTime";
						break;

					case enumPropertyType.boolean:
						indexField.Type = "Boolean";
						break;

					// Every other property type, such as integer, decimal, html or uri, is
					// reported as "Integer".
					default:
						indexField.Type = "Integer";
						break;
				}

				indexField.Required = item.required;
				indexField.Multiple = (item.cardinality == enumCardinality.multi);

				Config.Debug("Got indexField for type: '" + t.id
						  + "' (id=" + item.id
						  + ", displayName=" + item.displayName
						  + ", localName=" + item.localName
						  + ".", null);

				result.Add(indexField);
			}

			return result;
		}
		#endregion

		#region "Upload functions"

		/// <summary>
		/// Runs every rule of the rule set in order: folder rules create or find a folder, and
		/// other rules upload each file. Returns true only when at least one rule did something and
		/// no upload returned false, so an empty rule list gives false. Each rule must be a
		/// Config.Rule, or the cast throws.
		/// </summary>
		public override bool AddObject<T>(T ruleSetBase, Evaluator evaluator, Dictionary<string, string> fields, IEnumerable<string> files)
		{
			Logger.TraceVerbose("CMIS.Wrapper.AddObject::");
			bool success = false;
			bool failed = false;
			// Enumerates the files once, so each rule can walk the same list again.
			var files1 = files as IList<string> ?? files.ToList();
			// Fetch ruleset
			Config.RuleSet ruleSet = ruleSetBase as Config.RuleSet;
			if (ruleSet == null)
			{
				throw new ICException(ErrorCode.INTERNALERROR, "Internal error", "Provided ruleset is incompatible");
			}

			// Set default root: each object's first rule starts at the repository root.
			ruleSet.Context.CurrentNode = _root;

			// follow rules
			foreach (RuleBase ruleBase in ruleSet.Rules)
			{
				Config.Rule rule = (Config.Rule)ruleBase;

				Config.Debug("Wrapper.AddObject(): rule '" + rule.Path + "'", null);
				// A rule is a folder rule when its type is "folder" in any case or exactly
				// "cmis:folder"; every other type uploads files.
				if (rule.ObjectType.Equals("folder", StringComparison.InvariantCultureIgnoreCase) || rule.ObjectType == "cmis:folder")
				{
					Config.Debug("Wrapper.AddObject(): object type '" + rule.ObjectType + " -> create folder", null);
					// CreateFolder moves the context to the found or created folder, so the rules
					// after it work inside that folder.
					if (CreateFolder(ruleSet, rule, evaluator, fields))
					{
						success = true;
					}
				}
				else
				{
					Config.Debug("Wrapper.AddObject(): object type '" + rule.ObjectType + " -> create object", null);
					foreach (var path in files1)
					{
						if (CreateObject(ruleSet, rule, evaluator, fields, path))
						{
							success = true;
						}
						else
						{
							// Stops the remaining files of this rule only. Later rules still run,
							// but the result stays false.
							failed = true;
							break;
						}
					}
				}
			}

			return success && !failed;
		}

		/// <summary>
		/// Finds or creates the folder named by the rule inside the current node, and leaves the
		/// current node pointing at it. Any overwrite mode other than Ignore or Rename throws when
		/// the name exists. Returns true or throws.
		/// </summary>
		private bool CreateFolder(Config.RuleSet ruleSet, Config.Rule rule, Evaluator evaluator, Dictionary<string, string> fields)
		{
			// Follow path
			if (rule.Path.Length > 0)
			{
				// A non-empty rule path replaces the current node outright; it is not joined to
				// it.
				ruleSet.Context.CurrentNode = rule.Path;
			}

			// Set Name
			string objectName = GetName(rule);
			if (string.IsNullOrEmpty(objectName))
			{
				// With no cmis:name mapping, the ObjectName setting is used, or the literal
				// expression "name" when that is empty too.
				objectName = (!string.IsNullOrEmpty(ObjectName) ? ObjectName : "name");
			}

			evaluator.Variables["counter"] = $"{rule.Counter}";
			// Folders have no source file, so the file variables are blanked; otherwise values
			// left over from an earlier file would leak into the name.
			evaluator.Variables["filename"] = "";
			evaluator.Variables["filepath"] = "";
			evaluator.Variables["extension"] = "";

			objectName = evaluator.Evaluate(objectName, fields);

			// Get object Id (type or class)
			string objectId = string.IsNullOrEmpty(rule.ObjectClass) ? rule.ObjectType : rule.ObjectClass;

			// Used only when the current node is null. In that case the saved trace alone decides,
			// and a traced folder leaves the current node null, because folder is never assigned.
			bool objectExists = Config.FindTrace(ruleSet.Id, rule.Id);
			string folder = null;

			if (ruleSet.Context.CurrentNode != null)
			{
				// Checks by the rule's ObjectType, so the type's query name, if any, decides how
				// the lookup is made.
				objectExists = (folder = TryToFind(ruleSet.Context.CurrentNode, rule.ObjectType, objectName)) != null;
				if (objectExists)
				{
					switch (rule.Overwrite)
					{
						case ConfigBase.OverWrite.Ignore:
							Config.Debug("Folder already exists: " + objectName + " -> Creation ignored", null);
							break;

						case ConfigBase.OverWrite.Rename:
							Config.Debug("Folder already exists: " + objectName + " -> Rename", null);
							// Add a counter to the file name till it finds a free one
							int j = 1;
							string newname;
							do
							{
								// Tries suffixes until one is free; for example if "Invoices" and
								// "Invoices_1" exist, the folder becomes "Invoices_2".
								newname = $"{objectName}_{j++}";
								folder = TryToFind(ruleSet.Context.CurrentNode, rule.ObjectType, newname);
							}
							while (folder != null);
							objectName = newname;
							objectExists = false; // We know this is a new name
							break;

						default:
							throw new ICException(ErrorCode.OBJECTALREADYEXISTS, "Folder already exists", objectName + " already exists");
					}
				}
			}

			// An existing folder is reused without recording a trace or advancing the rule
			// counter.
			if (objectExists)
			{
				// Folder exists, no need to create it. Continue with all of its subfolders
				ruleSet.Context.CurrentNode = folder;
				return true;
			}
			else
			{
				// We got everything we need
				cmisPropertiesType properties = new cmisPropertiesType();

				// Create properties depending on the objects indexfields
				List<cmisProperty> props = new List<cmisProperty>();
				props.Add(CreatePropertyFromClass(typeof(cmisPropertyId), "cmis:objectTypeId", objectId));
				props.Add(CreatePropertyFromClass(typeof(cmisPropertyString), "cmis:name", objectName));
				// Adds the mapped index fields after the type and name, which CreateIndexCard then
				// skips because they are already present.
				CreateIndexCard(rule, evaluator, fields, ref props);

				Config.Debug($"Properties.Count={props.Count}", null);

				cmisProperty[] properties_ = null;
				Array.Resize(ref properties_, props.Count);
				for (int i = 0; i < props.Count; i++)
				{
					properties_[i] = props[i];
				}
				properties.Items = properties_;

				// Create folder
				cmisExtensionType extension = new cmisExtensionType();
				// The id of the new folder comes back and becomes the current node, so later rules
				// nest inside it.
				string result = _objectService.createFolder(
					this._repositoryId,
					properties,
					ruleSet.Context.CurrentNode,
					null,
					null,
					null,
					ref extension);

				// Continue from here
				ruleSet.Context.CurrentNode = result;
				Config.SaveTrace(ruleSet.Id, rule.Id);

				// Increment counter
				rule.Counter++;
				return true;
			}
		}

		/// <summary>
		/// Appends one typed property for each writable index field of the rule's class or type
		/// that has a mapping whose Label equals the field id. Fields already in the list are
		/// skipped. An evaluation error skips the field after logging. An empty value is skipped
		/// unless the field is required. Conversion errors are not caught.
		/// </summary>
		private void CreateIndexCard(Config.Rule rule, Evaluator evaluator, Dictionary<string, string> fields, ref List<cmisProperty> properties)
		{
			if (rule?.Fields == null)
			{
				return;
			}

			string objectId = string.IsNullOrEmpty(rule.ObjectClass) ? rule.ObjectType : rule.ObjectClass;
			if (string.IsNullOrEmpty(objectId))
			{
				return;
			}

			// Calls Connect again and fetches the type definition for every document or folder
			// created.
			List<IndexField> indexFields = GetIndexFields(objectId);
			foreach (IndexField indexField in indexFields)
			{
				// Determine if we have something to add
				if (properties.Exists(p => p.propertyDefinitionId == indexField.Id))
				{
					// No need to set fields that are already set by copying earlier metadata
					continue;
				}

				// Look up field
				Field field = rule.Fields.FirstOrDefault(f => f.Label.Equals(indexField.Id));
				if (field == null)
				{
					continue;
				}

				string AsString;
				try
				{
					AsString = evaluator.Evaluate(field.Value, fields);
				}
				catch (Exception ex)
				{
					Logger.TraceException(ex);
					continue;
				}

				if (string.IsNullOrEmpty(AsString) && !indexField.Required)
				{
					continue;
				}

				// Set type
				Config.Debug(
					"CreateProperty '" + indexField.Id + "' '" + indexField.Type + "'", null);
				// The type names from GetIndexFields are "String", "DateTime", "Boolean" and
				// "Integer"; the other names here are matched too, ignoring case.
				if (indexField.Type.Equals("long", StringComparison.InvariantCultureIgnoreCase)
					|| indexField.Type.Equals("number", StringComparison.InvariantCultureIgnoreCase)
					|| indexField.Type.Equals("integer", StringComparison.InvariantCultureIgnoreCase))
				{
					// For example "42" becomes 42 here and then the string "42" in the property's
					// value array.
					properties.Add(CreatePropertyFromClass(typeof(cmisPropertyInteger), indexField.Id,
						Convert.ToInt32(AsString)));
				}
				else if (indexField.Type.Equals("boolean", StringComparison.InvariantCultureIgnoreCase))
				{
					properties.Add(CreatePropertyFromClass(typeof(cmisPropertyBoolean), indexField.Id,
						Tools.CreateLogical(AsString)));
				}
				else if (indexField.Type.Equals("date", StringComparison.InvariantCultureIgnoreCase)
						 || indexField.Type.Equals("datetime", StringComparison.InvariantCultureIgnoreCase))
				{
					properties.Add(CreatePropertyFromClass(typeof(cmisPropertyDateTime), indexField.Id,
						Tools.CreateDateTime(AsString)));
				}
				else if (indexField.Type.Equals("double", StringComparison.InvariantCultureIgnoreCase)
						 || indexField.Type.Equals("money", StringComparison.InvariantCultureIgnoreCase)
						 || indexField.Type.Equals("currency", StringComparison.InvariantCultureIgnoreCase))
				{
					properties.Add(CreatePropertyFromClass(typeof(cmisPropertyDecimal), indexField.Id,
						Tools.CreateFloat(AsString, NumberStyles.Currency)));
				}
				else
				{
					properties.Add(CreatePropertyFromClass(typeof(cmisPropertyString), indexField.Id, AsString));
				}

			}
		}

		/// <summary>
		/// Like CreateIndexCard, but builds the properties for a check-in. cmis:name is skipped,
		/// the list is not checked for properties already present, and a conversion failure is
		/// rethrown as INTERNALERROR naming the field and its label. Date values go through
		/// CreatePropertyFromClass; the other types go through UpdatePropertyFromClass.
		/// </summary>
		private void UpdateIndexCard(Config.Rule rule, Evaluator evaluator, Dictionary<string, string> fields, ref List<cmisProperty> properties)
		{
			if (rule?.Fields == null)
			{
				return;
			}

			string objectId = string.IsNullOrEmpty(rule.ObjectClass) ? rule.ObjectType : rule.ObjectClass;
			if (string.IsNullOrEmpty(objectId))
			{
				return;
			}

			List<IndexField> indexFields = GetIndexFields(objectId);

			foreach (IndexField indexField in indexFields)
			{
				// We can't update cmis:name
				if (indexField.Id.Equals("cmis:name", StringComparison.InvariantCultureIgnoreCase))
				{
					continue;
				}

				// Look up field
				Field field = rule.Fields.FirstOrDefault(f => f.Label.Equals(indexField.Id));

				try
				{
					// Skip fields without a mapping
					if (field == null)
					{
						continue;
					}

					string AsString;
					try
					{
						AsString = evaluator.Evaluate(field.Value, fields);
					}
					catch (Exception ex)
					{
						Logger.TraceException(ex);
						continue;
					}

					// Skip empty non-required fields
					if (string.IsNullOrEmpty(AsString) && !indexField.Required)
					{
						continue;
					}

					// Set type
					Config.Debug("UpdateProperty '" + indexField.Id + "' '" + indexField.Type + "'", null);
					if (indexField.Type.Equals("long", StringComparison.InvariantCultureIgnoreCase)
						|| indexField.Type.Equals("number", StringComparison.InvariantCultureIgnoreCase)
						|| indexField.Type.Equals("integer", StringComparison.InvariantCultureIgnoreCase))
					{
						// The integer is converted to text before it is stored, because the value
						// array holds strings.
						properties.Add(UpdatePropertyFromClass(typeof(cmisPropertyInteger), indexField.Id, Convert.ToInt32(AsString).ToString()));
					}
					else if (indexField.Type.Equals("boolean", StringComparison.InvariantCultureIgnoreCase))
					{
						properties.Add(UpdatePropertyFromClass(typeof(cmisPropertyBoolean), indexField.Id,
							Tools.CreateLogical(AsString)));
					}
					else if (indexField.Type.Equals("date", StringComparison.InvariantCultureIgnoreCase)
							 || indexField.Type.Equals("datetime", StringComparison.InvariantCultureIgnoreCase))
					{
						properties.Add(CreatePropertyFromClass(typeof(cmisPropertyDateTime), indexField.Id,
							Tools.CreateDateTime(AsString)));
					}
					else if (indexField.Type.Equals("double", StringComparison.InvariantCultureIgnoreCase)
							 || indexField.Type.Equals("money", StringComparison.InvariantCultureIgnoreCase)
							 || indexField.Type.Equals("currency", StringComparison.InvariantCultureIgnoreCase))
					{
						properties.Add(UpdatePropertyFromClass(typeof(cmisPropertyDecimal), indexField.Id,
							Tools.CreateFloat(AsString,NumberStyles.Currency)));
					}
					else
					{
						properties.Add(UpdatePropertyFromClass(typeof(cmisPropertyString), indexField.Id, AsString));
					}
				}
				catch (Exception ex)
				{
					throw new ICException(ErrorCode.INTERNALERROR, "Internal error",
						"Error during indexcard update '" + indexField.Id + "' '" + field.Label + "'", ex);
				}
			}
		}

		/// <summary>
		/// Uploads one file for one rule. A trace already saved for this rule set, rule and path
		/// returns true without any call. An existing name is then handled by the overwrite mode:
		/// Ignore returns true without saving a trace, Rename finds a free name, Version checks the
		/// object out, and any other mode throws. A check-out leads to CheckIn; otherwise a new
		/// document is created.
		/// </summary>
		private bool CreateObject(Config.RuleSet ruleSet, Config.Rule rule, Evaluator evaluator, Dictionary<string, string> fields, string path)
		{
			Config.Debug("Wrapper.CreateObject()", null);

			if (Config.FindTrace(ruleSet.Id, rule.Id, path))
			{
				// Object already exists
				return true;
			}

			// As in CreateFolder, a non-empty rule path replaces the current node.
			if (rule.Path.Length > 0)
			{
				// Follow rule path
				ruleSet.Context.CurrentNode = rule.Path;
			}

			// Look for metadata
			bool success;
			string objectName = GetName(rule);

			if (string.IsNullOrEmpty(objectName))
			{
				objectName = (!string.IsNullOrEmpty(ObjectName) ? ObjectName : "name");
			}

			evaluator.Variables["counter"] = $"{rule.Counter}";
			// For example with path "C:\in\a.pdf" the filename variable is "a.pdf" and filepath is
			// the full path; these are available to the name expression and to the field values.
			evaluator.Variables["filename"] = Path.GetFileName(path);
			evaluator.Variables["filepath"] = Path.GetFullPath(path);
			evaluator.Variables["extension"] = GetFileExtension(path);
			
			objectName = evaluator.Evaluate(objectName, fields);

			var objectExists = TryToFind(ruleSet.Context.CurrentNode, rule.ObjectType, objectName);
			// Reset for every file so that GetIndexFields, called while building the document,
			// keeps the create-only fields unless this file is checked out below.
			_checkedOut = false;
			if (objectExists != null)
			{
				switch (rule.Overwrite)
				{
					case ConfigBase.OverWrite.Ignore:
						Config.Debug("Object already exists: " + objectName + " -> Upload ignored", null);
						return true;

					case ConfigBase.OverWrite.Rename:
						Config.Debug("Object already exists: " + objectName + " -> Rename", null);
						// Add a suffix to the file name till it finds a free one
						Renamer renamer = Renamer.Init(objectName);
						string newname;
						do
						{
							newname = renamer.Next();
						} while (TryToFind(ruleSet.Context.CurrentNode, rule.ObjectType, newname) != null);
			
						objectName = newname;
						break;

					case ConfigBase.OverWrite.Version:
						Config.Debug("Object already exists: " + objectName + " -> Upload new version", null);
						// On success objectExists holds the id returned by checkOut, which CheckIn
						// then uses.
						_checkedOut = CheckOut(_repositoryId, ref objectExists);
						break;

					default:
						throw new ICException(ErrorCode.OBJECTALREADYEXISTS, "Object already exists", objectName + " already exists");
				}
			}

			// Object will be replaced
			if (_checkedOut)
			{
				success = CheckIn(rule, evaluator, fields, path, ref objectExists);
			}

			// New object or overwrite, create document
			else
			{
				CreateDocument(ruleSet, rule, evaluator, fields, path, objectName);
				success = true;
			}

			// The trace is saved only after the create or check-in returned, so a failed upload is
			// retried on a later run.
			Config.SaveTrace(ruleSet.Id, rule.Id, path);

			// Increment counter
			rule.Counter++;

			return success;
		}

		/// <summary>
		/// Creates a new major-version document in the current node, with the type id, the name,
		/// the mapped index fields and the file's bytes. Every failure is rethrown as
		/// UNEXPECTEDERROR with the original message.
		/// </summary>
		private void CreateDocument(Config.RuleSet ruleSet, Config.Rule rule, Evaluator evaluator, Dictionary<string, string> fields, string path, string objectName)
		{
			// Set Property values
			cmisPropertiesType properties = new cmisPropertiesType();

			// Determine Object Id (class or type)
			string objectId = string.IsNullOrEmpty(rule.ObjectClass) ? rule.ObjectType : rule.ObjectClass;

			// Create properties depending on the objects indexfields
			List<cmisProperty> props = new List<cmisProperty>();
			props.Add(CreatePropertyFromClass(typeof(cmisPropertyId), "cmis:objectTypeId", objectId));
			props.Add(CreatePropertyFromClass(typeof(cmisPropertyString), "cmis:name", objectName));
			CreateIndexCard(rule, evaluator, fields, ref props);

			Config.Debug($"Properties.Count={props.Count}", null);

			cmisProperty[] properties_ = null;
			Array.Resize(ref properties_, props.Count);
			for (int i = 0; i < props.Count; i++)
			{
				properties_[i] = props[i];
			}
			properties.Items = properties_;

			// Set Content
			var data = Tools.ReadContentFromFile(path);
			cmisContentStreamType content = new cmisContentStreamType
			{
				filename = Path.GetFileName(path),
				length = data.Length.ToString(),
				mimeType = Tools.GetMimeTypeFromFileExtension(Path.GetExtension(path)?.ToLower()),
				stream = data
			};
			cmisExtensionType extension = new cmisExtensionType();

			try
			{
				_objectService.createDocument(
					_repositoryId,
					properties,
					ruleSet.Context.CurrentNode,
					content,
					enumVersioningState.major,
					null,
					null,
					null,
					ref extension);
			}
			catch (FaultException ex)
			{
				throw new ICException(ErrorCode.UNEXPECTEDERROR, "Unexpected error", ex.Message, ex);
			}
			catch (Exception ex)
			{
				throw new ICException(ErrorCode.UNEXPECTEDERROR, "Unexpected error", ex.Message, ex);
			}
		}

		/// <summary>
		/// Checks the object out so that a new version can be checked in. Throws when the object is
		/// missing or its allowable actions forbid checking out. On success objectId is replaced
		/// through ref by the id checkOut returns.
		/// </summary>
		private bool CheckOut(string repositoryId, ref string objectId)
		{
			bool success;
			// The fourth argument asks for allowable actions; without it allowableActions would
			// not be filled in for the canCheckOut test.
			cmisObjectType result = _objectService.getObject(repositoryId, objectId, null,
				true, enumIncludeRelationships.none, null, false,
				false, new cmisExtensionType());
			if (result == null || !result.allowableActions.canCheckOut)
			{
				throw new ICException(ErrorCode.INTERNALERROR, "Object cannot be checked out");
			}

			try
			{
				cmisExtensionType refExtension = new cmisExtensionType();
				success = _versioningService.checkOut(repositoryId, ref objectId, ref refExtension);
			}
			catch (Exception ex)
			{
				cmisExtensionType refExtension = new cmisExtensionType();
				// Cancels any check-out before rethrowing; if cancelCheckOut itself throws, that
				// exception propagates instead of the wrapped one.
				this._versioningService.cancelCheckOut(repositoryId, objectId, ref refExtension);
				throw new ICException(ErrorCode.INTERNALERROR, "Check out failed", ex);
			}

			return success;
		}

		/// <summary>
		/// Checks in the file's bytes as a new major version (the third argument), with an empty
		/// comment and the properties from UpdateIndexCard only; the name and type are left as they
		/// are. Any failure becomes INTERNALERROR; otherwise it returns true.
		/// </summary>
		private bool CheckIn(Config.Rule rule, Evaluator evaluator, Dictionary<string, string> fields, string path, ref string objectId)
		{
			try
			{
				// Set Property values
				cmisPropertiesType properties = new cmisPropertiesType();

				// Create properties depending on the objects indexfields
				List<cmisProperty> props = new List<cmisProperty>();
				UpdateIndexCard(rule, evaluator, fields, ref props);

				Config.Debug($"Properties.Count={props.Count}", null);

				// Convert the property list back into an array
				cmisProperty[] properties_ = null;
				Array.Resize(ref properties_, props.Count);
				for (int i = 0; i < props.Count; i++)
				{
					properties_[i] = props[i];
				}
				properties.Items = properties_;

				// Set Content
				var data = Tools.ReadContentFromFile(path);
				cmisContentStreamType content = new cmisContentStreamType
				{
					filename = Path.GetFileName(path),
					length = data.Length.ToString(),
					mimeType = Tools.GetMimeTypeFromFileExtension(Path.GetExtension(path)?.ToLower()),
					stream = data
				};
				cmisExtensionType extension = new cmisExtensionType();

				_versioningService.checkIn(
					_repositoryId,
					ref objectId,
					true,
					properties,
					content,
					"",
					null,
					null,
					null,
					ref extension);
			}
			catch (Exception ex)
			{
				throw new ICException(ErrorCode.INTERNALERROR, "Error during checkin", ex);
			}

			return true;
		}
		#endregion

		#region "Helper functions"
		/// <summary>
		/// Builds a CMIS property of the given subtype through reflection. It uses the
		/// parameterless constructor, sets the definition id, and fills the "value" array according
		/// to the subtype: bool[], DateTime[], double[], or for integers a string[] holding the
		/// Int64 text. Other subtypes take an array value as given or wrap a single value in a new
		/// one-element array of the property's array type. A subtype without a writable "value"
		/// comes back with no value. Conversion failures become INTERNALERROR.
		/// </summary>
		private static cmisProperty CreatePropertyFromClass(Type propertyType, string propertyName, object propertyValue)
		{
			if (propertyType == null)
			{
				throw new ICException(ErrorCode.INVALIDPARAMETER, "Invalid parameter", "Property type cannot be null");
			}

			ConstructorInfo ci = propertyType.GetConstructor(new Type[] { });
			if (ci == null)
			{
				throw new ICException(ErrorCode.INTERNALERROR, "Internal error", "Failed to get constructor for property type");
			}

			var instance = (cmisProperty)ci.Invoke(null);
			instance.propertyDefinitionId = propertyName;


			// Looks the property up on the runtime type, so each generated subtype must expose its
			// own "value" array.
			PropertyInfo pi = instance.GetType().GetProperty("value");
			if (pi == null || !pi.CanWrite)
			{
				return instance;
			}

			if (instance is cmisPropertyBoolean)
			{
				try
				{
					pi.SetValue(instance, new bool[] { Convert.ToBoolean(propertyValue) }, null);
				}
				catch (Exception ex)
				{
					throw new ICException(ErrorCode.INTERNALERROR, "Internal error", "Can't set " + pi.Name + " property value", ex);
				}
			}
			else if (instance is cmisPropertyDateTime)
			{
				try
				{
					pi.SetValue(instance, new DateTime[] { Convert.ToDateTime(propertyValue) }, null);
				}
				catch (Exception ex)
				{
					throw new ICException(ErrorCode.INTERNALERROR, "Internal error", "Can't set " + pi.Name + " property value", ex);
				}
			}
			else if (instance is cmisPropertyDecimal)
			{
				try
				{
					pi.SetValue(instance, new double[] { Convert.ToDouble(propertyValue) }, null);
				}
				catch (Exception ex)
				{
					throw new ICException(ErrorCode.INTERNALERROR, "Internal error", "Can't set " + pi.Name + " property value", ex);
				}
			}
			else if (instance is cmisPropertyInteger)
			{
				try
				{
					// xs:integer values travel as strings.
					pi.SetValue(instance, new string[] { Convert.ToInt64(propertyValue).ToString() }, null);
				}
				catch (Exception ex)
				{
					throw new ICException(ErrorCode.INTERNALERROR, "Internal error", "Can't set " + pi.Name + " property value", ex);
				}
			}
			else
			{
				object[] result;

				// A null value reaches GetType() here and throws NullReferenceException.
				if (propertyValue.GetType().IsArray)
				{
					result = (object[])propertyValue;
				}
				else
				{
					try
					{
						// Array types have a constructor taking a length, so this makes, for
						// example, a string[1] for cmisPropertyString, and "Report" then becomes
						// ["Report"].
						ConstructorInfo ciT = pi.PropertyType.GetConstructor(new Type[] { typeof(int) });
						result = (object[])ciT.Invoke(new object[] { 1 });

					}
					catch (Exception ex)
					{
						throw new ICException(ErrorCode.INTERNALERROR, "Internal error", "Can't set " + pi.Name + " property value", ex);
					}

					result[0] = propertyValue;
				}
				pi.SetValue(instance, result, null);
			}

			return instance;
		}

		/// <summary>
		/// Like CreatePropertyFromClass, except that only booleans get their own conversion; every
		/// other subtype goes through the generic one-element array path with the value unchanged,
		/// so callers pass integers already as text.
		/// </summary>
		private static cmisProperty UpdatePropertyFromClass(Type propertyType, string propertyName, object propertyValue)
		{
			if (propertyType == null)
			{
				throw new ICException(ErrorCode.INVALIDPARAMETER, "Invalid parameter", "Property type cannot be null");
			}

			ConstructorInfo ci = propertyType.GetConstructor(new Type[] { });
			if (ci == null)
			{
				throw new ICException(ErrorCode.INTERNALERROR, "Internal error", "Failed to get constructor for property type");
			}

			var cmisProperty = (cmisProperty)ci.Invoke(null);
			cmisProperty.propertyDefinitionId = propertyName;

			PropertyInfo pi = cmisProperty.GetType().GetProperty("value");
			if (pi == null || !pi.CanWrite)
			{
				// No value property -> exit
				return cmisProperty;
			}

			if (cmisProperty is cmisPropertyBoolean)
			{
				bool[] flags;
				try
				{
					flags = new bool[1];
				}
				catch (Exception ex)
				{
					throw new ICException(ErrorCode.INTERNALERROR, "Internal error", "Can't set " + pi.Name + " property value", ex);
				}

				flags[0] = Convert.ToBoolean(propertyValue);
				pi.SetValue(cmisProperty, flags, null);
			}
			else
			{
				object[] values;
				if (propertyValue.GetType().IsArray)
				{
					values = (object[])propertyValue;
				}
				else
				{
					try
					{
						ConstructorInfo ciT = pi.PropertyType.GetConstructor(new Type[] {typeof(int)});
						values = (object[])ciT.Invoke(new object[] {1});
					}
					catch (Exception ex)
					{
						throw new ICException(ErrorCode.INTERNALERROR, "Internal error", "Can't set " + pi.Name + " property value", ex);
					}

					values[0] = propertyValue;
				}

				pi.SetValue(cmisProperty, values, null);
			}

			return cmisProperty;
		}

		/// <summary>
		/// Returns the raw, unevaluated expression from the field whose Label is exactly
		/// "cmis:name", or null when there is none; callers evaluate it themselves.
		/// </summary>
		private static string GetName(RuleBase rule)
		{
			Field field = rule.Fields.Find(f => f.Label.Equals("cmis:name"));
			if (field == null)
			{
				return null;
			}

			return field.Value;
		}

		/// <summary>
		/// Returns the first value of a string property. A missing property, another subtype, a
		/// null array or an empty array all give null.
		/// </summary>
		private static string GetStringValue(cmisProperty property)
		{
			if (!(property is cmisPropertyString stringProperty))
			{
				// Invalid cast
				return null;
			}

			if (stringProperty.value == null)
			{
				// Null value
				return null;
			}

			return stringProperty.value.FirstOrDefault();
		}

		/// <summary>
		/// Same rules as GetStringValue, for id properties.
		/// </summary>
		private static string GetIdValue(cmisProperty property)
		{
			if (!(property is cmisPropertyId stringProperty))
			{
				// Invalid cast
				return null;
			}

			if (stringProperty.value == null)
			{
				// Null value
				return null;
			}

			return stringProperty.value.FirstOrDefault();
		}

		/// <summary>
		/// Integer values are held as strings, so the first one is returned as raw text, which
		/// Download passes straight on as a length.
		/// </summary>
		private static string GetIntegerValue(cmisProperty property)
		{
			if (!(property is cmisPropertyInteger stringProperty))
			{
				// Invalid cast
				return null;
			}

			if (stringProperty.value == null)
			{
				// Null value
				return null;
			}

			return stringProperty.value.FirstOrDefault();
		}

		/// <summary>
		/// Adds the credential, clock and fault behaviors to a client's endpoint. They must be
		/// added before the client's first call, because WCF applies endpoint behaviors when the
		/// channel opens.
		/// </summary>
		private static void InjectSecurityHeaders<T>(
			ClientBase<T> serviceClient,
			string username,
			string password)
			where T : class
		{
			serviceClient.Endpoint.Behaviors.Add(new UsernameTokenBehavior(username, password, default(PasswordType)));
			serviceClient.Endpoint.Behaviors.Add(new ClientClockSyncBehavior());
			serviceClient.Endpoint.Behaviors.Add(new FaultFormatingBehavior());
		}
		#endregion

		/// <summary>
		/// Holds the folder id that AddObject's rules work in: set to _root at the start of each
		/// object, replaced by a non-empty rule path, and moved to each folder that CreateFolder
		/// finds or creates.
		/// </summary>
		public class Context
		{
			public string CurrentNode;
		}
	}
}
