using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using Microsoft.Win32;
using Therefore.API;
using DrareNo.Base;
using TheFolder = Therefore.API.TheFolder;
using TheFolderItem = Therefore.API.TheFolderItem;
using Wrapper_Base = DrareNo.Base.Wrapper;

namespace DrareNo.Therefore
{
	/// <summary>
	/// Therefore the wrapper implemention.
	/// </summary>
	internal class Wrapper : Wrapper_Base
	{
		#region Properties

		/// <summary>
		/// Context class.
		/// </summary>
		public class Context
		{
			#region Constructors
			/// <summary>
			/// Context default constructor.
			/// </summary>
			public Context()
			{

			}
			#endregion
		}

		/// <summary>
		/// The node type
		/// </summary>
		private enum TheNodeType
		{
			/// <summary>
			/// Unsupported node
			/// </summary>
			Unsupported,

			/// <summary>
			/// The folder
			/// </summary>
			Folder,

			/// <summary>
			/// The case definition
			/// </summary>
			CaseDefinition,

			/// <summary>
			/// The case
			/// </summary>
			Case,

			/// <summary>
			/// The category
			/// </summary>
			Category,

			/// <summary>
			/// The case category
			/// </summary>
			CaseCategory,

			/// <summary>
			/// The category document
			/// </summary>
			CategoryDocument,

			/// <summary>
			/// The case category document
			/// </summary>
			CaseCategoryDocument,

			/// <summary>
			/// The category document file
			/// </summary>
			CategoryDocumentFile,

			/// <summary>
			/// The case category document file
			/// </summary>
			CaseCategoryDocumentFile
		}

		/// <summary>
		/// The user name.
		/// </summary>
		private string _username;

		/// <summary>
		/// The password.
		/// </summary>
		private string _password;

		/// <summary>
		/// The server.
		/// </summary>
		private string _server = "";

		/// <summary>
		/// check whether config require reading/persisting server settings into/from registry
		/// </summary>
		private bool _usingRegistry = true;

		/// <summary>
		/// The Therefore server.
		/// </summary>
		private TheServer _theServer;

		/// <summary>
		/// The Therefore folders
		/// </summary>
		private TheFolderList _theFolders;

		/// <summary>
		/// The Therefore categories
		/// </summary>
		private TheFolderItemList _theCategories;

		/// <summary>
		/// The Therefore case definitions
		/// </summary>
		private TheFolderItemList _theCaseDefinitions;

		/// <summary>
		/// The pointer major version number.
		/// </summary>
		private int _ptrMajor;

		/// <summary>
		/// The pointer minor version number.
		/// </summary>
		private int _ptrMinor;

		/// <summary>
		/// The pointer build version number.
		/// </summary>
		private int _ptrBuild;

		/// <summary>
		/// check that SaaS server support case features
		/// </summary>
		private bool _caseEnabled;

		#region Registry

		/// <summary>
		/// The tenant.
		/// </summary>
		private string _tenant = "";

		/// <summary>
		/// Current user tenant.
		/// </summary>
		private string _regTenantCu;

		/// <summary>
		/// The DCOM enabled current user.
		/// </summary>
		private int _regDcomEnabledCu = -1;

		/// <summary>
		/// The XML enabled current user.
		/// </summary>
		private int _regXmlEnabledCu = -1;

		/// <summary>
		/// The DCOM enabled local machine.
		/// </summary>
		private int _regDcomEnabledLm = -1;

		/// <summary>
		/// The XML enabled local machine.
		/// </summary>
		private int _regXmlEnabledLm = -1;

		/// <summary>
		/// The DCOM server current user.
		/// </summary>
		private string _regDcomServerCu;

		/// <summary>
		/// The XML server current user.
		/// </summary>
		private string _regXmlServerCu;

		/// <summary>
		/// The XML enabled.
		/// </summary>
		private int _xmlEnabled;

		/// <summary>
		/// The DCOM enabled.
		/// </summary>
		private int _dcomEnabled;

		/// <summary>
		/// The XML server.
		/// </summary>
		private string _xmlServer;

		/// <summary>
		/// The DCOM server.
		/// </summary>
		private string _dcomServer;

		#endregion

		#endregion

		#region Methods

		#region Public

		/// <summary>
		/// Wrapper constructor
		/// </summary>
		/// <param name="config">A Therefore config object instance.</param>
		public Wrapper(ConfigBase config)
			: base(config)
		{
			ObjectType = null;
		}
		#endregion

		#region Overriden

		/// <summary>
		/// Method used to see if case feature is available on server.
		/// </summary>
		/// <returns></returns>
		private bool IsCaseEnabled()
		{
			return _caseEnabled;
		}

		/// <summary>
		/// Method for setting a parameter.
		/// </summary>
		/// <param name="label"></param>
		/// <param name="value"></param>
		public override bool SetParameter(string label, string value)
		{
			Logger.TraceVerbose("Therefore.Wrapper.SetParameter:: \"" + label + "\"");

			if (base.SetParameter(label, value))
				return true;

			if (label.Equals("server", StringComparison.InvariantCultureIgnoreCase)) // for config
			{
				// Changing a connection setting drops the current session, so the next Connect
				// logs in with the new value. A null value always forces a logout.
				if (value == null || !value.Equals(_server, StringComparison.InvariantCultureIgnoreCase))
					DoLogout();
				_server = value;
				return true;
			}

			if (label.Equals("username", StringComparison.InvariantCultureIgnoreCase)) // for config
			{
				if (value == null || !value.Equals(_username, StringComparison.InvariantCultureIgnoreCase))
					DoLogout();
				_username = value;
				return true;
			}

			if (label.Equals("password", StringComparison.InvariantCultureIgnoreCase)) // for config
			{
				if (value == null || !value.Equals(_password, StringComparison.InvariantCultureIgnoreCase))
					DoLogout();
				_password = value;
				return true;
			}

			if (label.Equals("tenant", StringComparison.InvariantCultureIgnoreCase)) // for config
			{
				if (value == null || !value.Equals(_tenant, StringComparison.InvariantCultureIgnoreCase))
					DoLogout();
				_tenant = value;
				return true;
			}

			return false;
		}

		/// <summary>
		/// Method for getting a parameter.
		/// </summary>
		/// <param name="label"></param>
		/// <returns></returns>
		public override string GetParameter(string label)
		{
			Logger.TraceVerbose("Therefore.Wrapper.GetParameter:: \"" + label + "\"");

			var res = "";
			if (string.IsNullOrEmpty(label))
				return res;

			label = label.ToLower();

			#region descriptor
			if ("descriptor".Equals(label, StringComparison.InvariantCultureIgnoreCase))
			{
				res += "<descriptor>";

				res += "<step name=\"connection\">";
				res += "<parameter name=\"server\" type=\"url\"/>";
				res += "<parameter name=\"username\" type=\"username\"/>";
				res += "<parameter name=\"password\" type=\"password\"/>";
				res += "<parameter name=\"tenant\" type=\"string\"/>";
				res += "</step>";

				res += "<step name=\"node\"/>";

				res += "<step name=\"indexFields\"/>";

				res += "</descriptor>";
			}
			#endregion

			#region configuration
			if ("configuration".Equals(label, StringComparison.InvariantCultureIgnoreCase))
			{
				var pwd = Crypto.Encrypt(_password);

				res += "<config target=\"DrareNo.Therefore.dll\">";
				res += "<connection name=\"(Default)\"";
				res += " server=\"" + System.Security.SecurityElement.Escape(_server) + "\"";
				res += " username=\"" + System.Security.SecurityElement.Escape(_username) + "\"";
				res += " password=\"" + pwd + "\"";
				res += " tenant=\"" + _tenant + "\">";

				res += "<ruleset name=\"(Default)\">";
				res += "<rule";
				if (!string.IsNullOrEmpty(Node))
					res += " path=\"" + System.Security.SecurityElement.Escape(Node) + "\"";
				if (!string.IsNullOrEmpty(ObjectType))
					res += " type=\"" + System.Security.SecurityElement.Escape(ObjectType) + "\"";
				res += ">";
				res += WriteFields();
				res += "</rule>";
				res += "</ruleset>";

				res += "</connection>";
				res += "</config>";
			}
			#endregion

			return res;
		}

		#endregion

		#endregion

		#region Wrapper

		#region Connection

		/// <summary>
		/// Provide connect session to wrapper.
		/// </summary>
		/// <returns></returns>
		protected sealed override bool DoLogin()
		{
			if (!string.IsNullOrEmpty(_server))
			{
				_usingRegistry = true;
				// A server given as an http or https URL goes through the XML channel. Any other
				// value is taken as a DCOM server name. Only one channel is enabled at a time.
				if (_server.StartsWith("http://") || _server.StartsWith("https://"))
				{
					_xmlEnabled = 1;
					_xmlServer = _server;
					_dcomEnabled = 0;
					_dcomServer = "";
				}
				else
				{
					_dcomEnabled = 1;
					_dcomServer = _server;
					_xmlEnabled = 0;
					_xmlServer = "";
				}
			}
			else
			{
				// With no server configured, the registry is left untouched, and the client uses
				// whatever server it is already set up for.
				_usingRegistry = false; // if no user custom set for dataconnector, don't mess with TD registry
			}

			try
			{
				_theServer = new TheServer();
			}
			catch (Exception e)
			{
				Config.Err(ErrorCode.InternalError, "Internal error", "Internal Error", e);
				return false;
			}

		    try
		    {
		        if (!string.IsNullOrEmpty(_username) && !string.IsNullOrEmpty(_password))
		        {
                    try
                    {
                        BackupRegistrySettings();

                        UpdateRegistrySettings();

                        if (!string.IsNullOrEmpty(_tenant))
                        {
                            try
                            {
                                _theServer.SetTenant(_tenant);
                            }
                            catch (Exception e)
                            {
                                Config.Err(ErrorCode.Unavailable, "Unavailable server",
                                    "Connect()::theServer.SetTenant(" + _tenant + ")", e);
                                // The rethrow sends tenant failures to the outer handler, which
                                // puts the registry back and classifies the error.
                                throw;
                            }
                        }

                        // The registry is rewritten before Connect and put back right after. The
                        // connection settings are only needed while Connect runs.
                        _theServer.Connect(TheClientType.CustomApplication, _username, _password, "", "", false, true);

                        RestoreRegistrySettings();
                    }
                    catch (Exception e)
                    {
                        Config.Err(ErrorCode.Unavailable, "Unavailable server",
                                "Connect()::theServer.Connect(TheClientType.CustomApplication, " + _username + ", ***, \"\", \"\", false)", e);

                        // The registry is put back on the failure path too, so a failed login
                        // leaves the client settings as they were.
                        RestoreRegistrySettings();

                        throw;
                    }
		        }
		        else
		        {
                    try
                    {
                        BackupRegistrySettings();

                        UpdateRegistrySettings();

                        _theServer.Connect(TheClientType.CustomApplication);

                        RestoreRegistrySettings();
                    }
                    catch (Exception e)
                    {
                        Config.Err(ErrorCode.Unavailable, "Unavailable server",
                            "Connect()::theServer.Connect(TheClientType.CustomApplication)", e);

                        RestoreRegistrySettings();

                        throw;
                    }
		        }
		    }
		    catch (Exception e)
		    {
		        var exception = e as COMException;
                if (exception != null)
                {
                    var errorCode = exception.ErrorCode;
                    // Only these two COM error codes are reported as bad credentials. Every other
                    // COM error is reported as an unavailable server.
                    if (errorCode == -1073741823 || errorCode == -1073741797)
                    {
                        Config.Err(ErrorCode.CredentialsError, "Invalid credentials",
                            string.Format("Connect()::Connect fail (COM error code {0})", errorCode), e);
                    }
                    else
                    {
                        Config.Err(ErrorCode.Unavailable, "Unavailable server",
                            string.Format("Connect()::Connect fail (COM error code {0})", errorCode), e);
                    }
                }
                else
                {
                    Config.Err(ErrorCode.Unknown, "Unexpected error",
                        "Connect()::Connect fail", e);
                }
            }

			// Login failures are logged rather than thrown. The result is reported through
			// Connected, so callers only see false.
			return _theServer.Connected;
		}

	    /// <summary>
		/// Prepare wrapper cache.
		/// </summary>
		/// <returns></returns>
		private bool PrepareCache()
		{
		    try
		    {
                _theServer.GetVersion(out _ptrMajor, out _ptrMinor, out _ptrBuild);
                // Case definitions, cases and case categories are only offered when the server's
                // major version is 12 or higher.
                _caseEnabled = _ptrMajor >= 12;  // case feature is included in V12
            }
		    catch (Exception e)
		    {
		        Config.Err(ErrorCode.Unavailable, "Unavailable server",
		            "Connect()::theServer.GetVersion(out ptrMajor, out ptrMinor, out ptrBuild)", e);
		        throw;
		    }

		    // The folder and category lists are loaded once and reused until DoReset clears them.
		    if (_theFolders == null)
			{
			    if (IsCaseEnabled())
			    {
			        try
			        {
			            // Both GetObjects calls write _theFolders. The category call below runs
			            // last, so its folder list is the one CacheFolders prunes.
			            _theServer.GetObjects(TheObjectType.CaseDefinition, ThePermissionType.AccessPermission,
			                TheGetObjectFlags.GetNoFolders, out _theCaseDefinitions, out _theFolders);
			        }
			        catch (Exception e)
			        {
			            Config.Err(ErrorCode.Unavailable, "Unavailable server",
			                "Connect()::theServer.GetObjects(TheObjectType.CaseDefinition, ThePermissionType.AccessPermission, TheGetObjectFlags.GetNoFolders, out theCaseDefinitions, out theFolders)",
			                e);
			            throw;
			        }
			    }

			    try
			    {
			        _theServer.GetObjects(TheObjectType.CategoryObject, ThePermissionType.AccessPermission,
			            TheGetObjectFlags.GetAllFolders, out _theCategories, out _theFolders);
			    }
			    catch (Exception e)
			    {
			        Config.Err(ErrorCode.Unavailable, "Unavailable server",
			            "Connect()::theServer.GetObjects(TheObjectType.CategoryObject, ThePermissionType.AccessPermission, TheGetObjectFlags.GetAllFolders, out theCategories, out theFolders)",
			            e);
			        throw;
			    }

			    // CacheFolders must run after both lists are loaded, because it trims the folders
			    // to those that lead to a category or case definition.
			    CacheFolders();
			}

			return true;
		}

		/// <summary>
		/// Cache folders.
		/// </summary>
		private void CacheFolders()
		{
			// The pruned list holds only folders that contain a category or case definition, plus
			// all of their ancestors, so browsing never shows empty branches.
			var theCachedFolders = new TheFolderList();

			if (_theCaseDefinitions != null)
			{
				foreach (TheFolderItem theCaseDefinition in _theCaseDefinitions)
				{
					var theFolder = _theFolders.Find(theCaseDefinition.FolderNo);
					CacheAscendants(theFolder, theCachedFolders);
				}
			}

			foreach (TheFolderItem theCategory in _theCategories)
			{
				var theFolder = _theFolders.Find(theCategory.FolderNo);
				CacheAscendants(theFolder, theCachedFolders);
			}

			// _theFolders is replaced only after the loops. CacheAscendants still looks up parents
			// in the full list while the loops run.
			_theFolders = theCachedFolders;
		}

		/// <summary>
		/// Cache ascendant folders.
		/// </summary>
		/// <param name="theFolder">A Therefore folder</param>
		/// <param name="theCachedFolders">A list of Therefore folder</param>
		private void CacheAscendants(TheFolder theFolder, TheFolderList theCachedFolders)
		{
			if (theFolder == null)
				return;

			// The Contains check stops the walk at folders already cached, so shared ancestors are
			// added once and the climb ends early.
			if (!theCachedFolders.Contains(theFolder.FolderNo))
			{
				theCachedFolders.Add(theFolder);
				// Parent numbers below zero end the climb. The root folder, number 0, is still
				// added and then climbed from.
				if (theFolder.ParentFolderNo >= 0)
					CacheAscendants(_theFolders.Find(theFolder.ParentFolderNo), theCachedFolders);
			}
		}

		/// <summary>
		/// Force disconnect session on wrapper.
		/// </summary>
		protected sealed override void DoLogout()
		{
			if (_theServer != null && _theServer.Connected)
				_theServer.Disconnect();
			// The session is always dropped even when not connected, so the next login builds a
			// fresh TheServer.
			_theServer = null;

			base.DoLogout();
		}

		#endregion

		#region Protected

		/// <summary>
		/// provide initialization to be blocking or non-blocking
		/// </summary>
		/// <returns></returns>
		protected sealed override bool DoInitialization()
		{
			return PrepareCache();
		}

		/// <summary>
		/// Do reset (usually called when we log-off or changed values in config)
		/// </summary>
		protected sealed override void DoReset()
		{
			// Clearing the lists makes PrepareCache reload folders, categories and case
			// definitions on the next initialization.
			_theFolders = null;
			_theCategories = null;
			_theCaseDefinitions = null;

			base.DoReset();
		}

		#endregion

		#region Public

		#region Nodes

	    /// <summary>
	    /// Method for downloading an object.
	    /// </summary>
	    /// <param name="id">the Document No.</param>
	    /// <param name="target">the local destination file path</param>
	    /// <returns></returns>
	    public override bool Download(string id, string target)
		{
			Logger.TraceVerbose("Therefore.Wrapper.Download:: \"" + id + "\" \"" + target + "\"");

			if (!Connect())
				return false;

            int thedocId, thecategoryId;
            // A category document id is tried first, then a case category document id. Only the
            // document number is used.
            if (!TryGetTheCategoryDocumentId(id, out thedocId, out thecategoryId) && !TryGetTheCaseCategoryDocumentId(id, out thedocId, out thecategoryId, out _, out _))
                return false;

		    var theDocument = new TheDocument();
			var fileName = theDocument.Retrieve(thedocId, "", _theServer);
			if (!string.IsNullOrEmpty(fileName) && File.Exists(fileName))
			{
				// Every stream is extracted to the same target.
				for (var i = 0; i < theDocument.StreamCount; i++)
				{
					theDocument.ExtractStream(i, target);
				}
				theDocument.Close();
				// The temporary copy made by Retrieve is deleted after extraction.
				File.Delete(fileName);
			}

			// True is returned whenever the id parsed, even if Retrieve produced no file.
			return true;
		}

		/// <summary>
		/// Method for deleting an object.
		/// </summary>
		/// <param name="id">the file unique</param>
		/// <returns></returns>
		public override bool Delete(string id)
		{
			Logger.TraceVerbose("Therefore.Wrapper.Delete:: \"" + id + "\"");

			if (!Connect())
				return false;

		    int theDocId, theCatId;
			if (TryGetTheCategoryDocumentId(id, out theDocId, out theCatId) || TryGetTheCaseCategoryDocumentId(id, out theDocId, out theCatId, out _, out _))
            {
				try
				{
                    _theServer.DeleteDoc(theDocId);
                    Config.Debug("Delete()::document No. " + id + " deleted", null);
					return true;
				}
				catch
				{
                    Config.Debug("Delete():: failed to delete document No. " + id, null);
				}
			}

			return false;
		}

		/// <summary>
		/// Method for getting a single object.
		/// </summary>
		/// <param name="id">the path or the file unique</param>
		/// <returns> the object</returns>
		public override Node GetNode(string id)
		{
			Logger.TraceVerbose("Therefore.Wrapper.GetNode:: \"" + id + "\"");

		    var node = new Node();
			if (!Connect())
				return node;

		    int theDocId, theFolderId, theCategoryId, theCaseDefinitionId, theCaseId;
		    var nodeType = GetTheNodeType(id);
			switch (nodeType)
			{
                case TheNodeType.Case:
                    if (TryGetTheCaseId(id, out theDocId, out theCaseDefinitionId))
                    {
                        var theQuery = new TheQuery();
                        theQuery.Mode = TheQueryMode.CaseQuery;
                        theQuery.CaseDefinition.Load(theCaseDefinitionId, _theServer);
                        var theQueryResult = theQuery.Execute(_theServer);
                        foreach (ITheQueryResultRow resultRow in theQueryResult)
                        {
                            // The whole case query is run and scanned for the row whose DocNo
                            // matches the case number in the id.
                            if (resultRow.DocNo != theDocId)
                                continue;

                            node.Id = id;
                            node.Name = $"{resultRow.DocNo}";
                            node.Type = "Folder";
                            node.Icon = "Case";
                            node.Path = GetPath(node.Id, null);
                            return node;
                        }
                    }
                    break;
                case TheNodeType.CaseCategory:
                    if (TryGetTheCaseCategoryId(id, out theCategoryId, out _, out _))
                    {
                        var theCategory = _theCategories.Find(theCategoryId);
                        if (theCategory != null)
                        {
                            node.Id = id;
                            node.Name = theCategory.Name;
                            node.Type = "Folder";
                            node.Icon = "CaseCategory";
                            node.Path = GetPath(node.Id, null);
                            return node;
                        }
                    }
                    break;
                case TheNodeType.CaseCategoryDocument:
                    if (TryGetTheCaseCategoryDocumentId(id, out theDocId, out _, out _, out _))
                    {
                        var theDocumentProperties = new TheDocumentProperties();
                        theDocumentProperties.Load(theDocId, 0, _theServer);
                        node.Id = id;
                        node.Name = $"{theDocumentProperties.DocNo}";
                        node.Type = "Document";
                        node.Icon = "CaseCategoryDocument";
                        return node;
                    }
                    break;
                case TheNodeType.CaseDefinition:
                    if (TryGetTheCaseDefinitionId(id, out theCaseDefinitionId))
                    {
                        var theCaseDefinition = _theCaseDefinitions.Find(theCaseDefinitionId);
                        if (theCaseDefinition != null)
                        {
                            node.Id = id;
                            node.Name = theCaseDefinition.Name;
                            node.Type = "Folder";
                            node.Icon = "CaseDefinition";
                            node.Path = GetPath(node.Id, null);
                            return node;
                        }
                    }
                    break;
                case TheNodeType.Category:
					if (TryGetTheCategoryId(id, out theCategoryId))
					{
						var theCategory = _theCategories.Find(theCategoryId);
						if (theCategory != null)
						{
							node.Id = id;
							node.Name = theCategory.Name;
							node.Type = "Folder";
							node.Icon = "Category";
							node.Path = GetPath(node.Id, null);
							return node;
						}
					}
					break;
				case TheNodeType.CategoryDocument:
					if (TryGetTheCategoryDocumentId(id, out theDocId, out theCategoryId))
					{
						var theDocumentProperties = new TheDocumentProperties();
						theDocumentProperties.Load(theDocId, 0, _theServer);
						node.Id = id;
						node.Name = $"{theDocumentProperties.DocNo}";
						node.Type = "Document";
						node.Icon = "CategoryDocument";
						return node;
					}
					break;
				case TheNodeType.Folder:
					if (TryGetTheFolderId(id, out theFolderId))
					{
						var theFolder = _theFolders.Find(theFolderId);
						if (theFolder != null)
						{
							node.Id = id;
							node.Name = theFolder.Name;
							node.Type = "Folder";
							node.Icon = "Folder";
							node.Path = GetPath(node.Id, null);
							return node;
						}
					}
					break;
				case TheNodeType.CategoryDocumentFile:
					// The id is split at ':' into the document id and the stream index. For
					// "12@5@:0" this gives "12@5@" and stream 0.
					var s = id.Split(new[] { ':' });
                    if (s.Length == 2 && int.TryParse(s[1], out var n))
					{
						id = s[0];
					    if (TryGetTheCategoryDocumentId(id, out theDocId, out theCategoryId))
						{
							var theDocument = new TheDocument();
							var fileName = theDocument.Retrieve(theDocId, "", _theServer);
							if (!string.IsNullOrEmpty(fileName) && File.Exists(fileName))
							{
								theDocument.GetStreamInfo(n, out var streamName);
                                theDocument.Close();
				                File.Delete(fileName);
								node.Id = $"{id}:{n}";
								node.Name = streamName;
								node.Type = "File";
								node.Icon = "File";
								return node;
							}
						}
					}
					break;
                case TheNodeType.CaseCategoryDocumentFile:
                    s = id.Split(new[] { ':' });
                    if (s.Length == 2 && int.TryParse(s[1], out n))
                    {
                        id = s[0];
                        if (TryGetTheCaseCategoryDocumentId(id, out theDocId, out theCategoryId, out _, out _))
                        {
                            var theDocument = new TheDocument();
                            var fileName = theDocument.Retrieve(theDocId, "", _theServer);
                            if (!string.IsNullOrEmpty(fileName) && File.Exists(fileName))
                            {
                                theDocument.GetStreamInfo(n, out var streamName);
                                theDocument.Close();
                                File.Delete(fileName);
                                node.Id = $"{id}:{n}";
                                node.Name = streamName;
                                node.Type = "File";
                                node.Icon = "File";
                                return node;
                            }
		                }
	                }
	                break;
            }

			return node;
		}

        /// <summary>
        /// Method for getting a list of nodes.
        /// </summary>
        /// <param name="id">the folder or category or document id</param>
        /// <returns>the nodes list</returns>
        public override List<Node> GetNodes(string id)
		{
			Logger.TraceVerbose("Therefore.Wrapper.GetNodes:: \"" + id + "\"");

			var nodes = new List<Node>();

			if (!Connect())
				return nodes;

			// An empty id browses the root folder, number 0.
			if (string.IsNullOrEmpty(id))
				id = "0";

			var theNodeType = GetTheNodeType(id);
			// With files hidden, only the folder tree is returned: subfolders, and case
			// definitions when cases are on. Categories, cases and documents are left out.
			if (!ShowFiles)
			{
				if (theNodeType == TheNodeType.Folder)
				{
					GetSubFoldersAsNodes(id, nodes);
                    if (IsCaseEnabled())
					    GetCaseDefinitionsAsNodes(id, nodes);
				}
				return nodes;
			}

			switch (theNodeType)
			{
				case TheNodeType.Folder:
					GetSubFoldersAsNodes(id, nodes);
					GetFolderCategoriesAsNodes(id, nodes);
                    if (IsCaseEnabled())
                        GetCaseDefinitionsAsNodes(id, nodes);
                    break;
				case TheNodeType.Category:
                    GetCategoryDocumentsAsNodes(id, nodes);
					break;
                case TheNodeType.CaseDefinition:
                    if (IsCaseEnabled())
					    GetCasesAsNodes(id, nodes);
                    break;
                case TheNodeType.Case:
                    if (IsCaseEnabled())
					    GetCaseCategoriesAsNodes(id, nodes);
                    break;
                case TheNodeType.CaseCategory:
                    if (IsCaseEnabled())
					    GetCaseCategoryDocumentsAsNodes(id, nodes);
                    break;
				case TheNodeType.CategoryDocument:
					GetCategoryDocumentFilesAsNodes(id, nodes);
					break;
                case TheNodeType.CaseCategoryDocument:
                    if (IsCaseEnabled())
                        GetCaseCategoryDocumentFilesAsNodes(id, nodes);
                    break;
			}

			return nodes;

		}

		/// <summary>
		/// Method for getting a list of items as a flat light.
		/// </summary>
		/// <param name="id">the list path</param>
		/// <returns>the items list</returns>
		public override List<string> GetList(string id)
		{
			Logger.TraceVerbose("Therefore.Wrapper.GetList:: \"" + id + "\"");

			var items = new List<string>();
			if (!Connect())
				return items;

			// A list id is an object type id, then '/', then a field number. For "5@/3" this reads
			// keyword field 3 of category 5. LastIndexOf is used so the '@' parts stay whole.
			var lastIndex = id.LastIndexOf('/');
			if (lastIndex < 0)
				return items;

		    var theObjectTypeId = id.Substring(0, lastIndex);

		    var theFieldNo = id.Substring(lastIndex + 1);

		    var theCategory = new TheCategory();

		    // A plain category "5@" is tried first, then a case definition category "5@@9".
		    // Anything else is read as a case definition "@9".
		    if (TryGetTheCategoryId(theObjectTypeId, out var theCategoryId)) // category without case
		    {
				theCategory.Load(theCategoryId, _theServer);
				var theObjectList = theCategory.GetKeywords(Convert.ToInt32(theFieldNo), false, _theServer);
				foreach (var item in theObjectList)
				{
					if (item != null)
						items.Add(item.ToString().Trim());
				}
			}
		    else if (TryGetTheCaseDefCategoryId(theObjectTypeId, out theCategoryId, out _)) // category instanciated in case definition
		    {
                theCategory.Load(theCategoryId, _theServer);
                var theObjectList = theCategory.GetKeywords(Convert.ToInt32(theFieldNo), false, _theServer);
                foreach (var item in theObjectList)
                {
                    if (item != null)
                        items.Add(item.ToString().Trim());
                }
            }
		    else  // case definition
		    {
			    var theCaseDefinition = new TheCaseDefinition();
			    if (TryGetTheCaseDefinitionId(theObjectTypeId, out var theCaseDefinitionId))
			    {
					theCaseDefinition.Load(theCaseDefinitionId, _theServer);
                    var theCase = new TheCase();
			        theCase.IndexData.CaseDefinition = theCaseDefinition;
					// Case definition keywords are read through a new case's index data once the
					// definition is attached to it.
					var theObjectList = theCase.IndexData.GetKeywords(Convert.ToInt32(theFieldNo), false, _theServer);
					foreach (var item in theObjectList)
					{
						if (item != null)
							items.Add(item.ToString().Trim());
					}
				}
			}

			return items;
		}

		/// <summary>
		/// GetIndexFields
		/// </summary>
		/// <param name="id"></param>
		/// <returns></returns>
		public override List<IndexField> GetIndexFields(string id)
		{
			Logger.TraceVerbose("Therefore.Wrapper.GetIndexFields:: \"" + id + "\"");

			var indexFields = new List<IndexField>();
			if (!Connect())
				return indexFields;

			// The object type comes from, in order: the argument, the configured ObjectType, or
			// the first object type under the configured Node.
			var objectTypeId = id;
			if (string.IsNullOrEmpty(objectTypeId))
				objectTypeId = ObjectType;
			if (string.IsNullOrEmpty(objectTypeId) && !string.IsNullOrEmpty(Node))
			{
				var objectTypes = GetObjectTypes();

				if (objectTypes.Count > 0)
					objectTypeId = objectTypes[0].Id;
			}

			if (!string.IsNullOrEmpty(objectTypeId))
			{
				var thecategoryId = -1;
                if (TryGetTheCategoryId(objectTypeId, out thecategoryId)) // category
                {
                    var theCategory = new TheCategory();
                    theCategory.Load(thecategoryId, _theServer);
                    Config.Debug($"GetIndexFields()::get index fields from category {theCategory.Name} ({thecategoryId})", null);
                    GetCategoryIndexFields(null, theCategory, indexFields);
                    Config.Debug($"GetIndexFields()::got index fields from category {theCategory.Name} ({thecategoryId})", null);
                }
                else
                {
                    if (IsCaseEnabled())
                    {
                        // Case definition categories and bare case definitions are only resolved
                        // when the case feature is on. Otherwise the list stays empty.
                        var thecaseDefinitionId = -1;
                        if (TryGetTheCaseDefCategoryId(objectTypeId, out thecategoryId, out thecaseDefinitionId))
                        {
                            var theCategory = new TheCategory();
                            theCategory.Load(thecategoryId, _theServer);
                            var theCaseDefinition = new TheCaseDefinition();
                            theCaseDefinition.Load(thecaseDefinitionId, _theServer);
                            Config.Debug($"GetIndexFields()::get index fields from category {theCategory.Name} ({thecategoryId}) in case definition {theCaseDefinition.Name} ({thecaseDefinitionId})", null);
                            GetCategoryIndexFields(theCaseDefinition, theCategory, indexFields);
                            Config.Debug($"GetIndexFields()::got index fields from category {theCategory.Name} ({thecategoryId}) in case definition {theCaseDefinition.Name} ({thecaseDefinitionId})", null);

						}
                        else if (TryGetTheCaseDefinitionId(objectTypeId, out thecaseDefinitionId))
                        {
                            var theCaseDefinition = new TheCaseDefinition();
                            theCaseDefinition.Load(thecaseDefinitionId, _theServer);
                            GetCaseDefinitionIndexFields(theCaseDefinition, indexFields);
                        }
                    }
                }
            }

			Config.Debug("GetIndexFields()::succeed", null);

			return indexFields;
		}

		/// <summary>
		/// SetIndexFields
		/// </summary>
		/// <returns></returns>
		public override List<IndexField> SetIndexFields(string objectType, string label, string value)
		{
			Logger.TraceVerbose("Therefore.Wrapper.SetIndexFields:: \"" + objectType + "\" \"" + label + "\" \"" + value + "\"");

			var indexFields = new List<IndexField>();
			if (!Connect())
				return indexFields;

			// remove parent field No. in case of sub field No.
			var lindex = label.IndexOf('/');
			if (lindex > -1)
				label = label.Substring(lindex + 1);

			// get field No.
			var fieldNo = Convert.ToInt32(label);

			int theCategoryId, theCaseDefId;
            if (TryGetTheCategoryId(objectType, out theCategoryId) || TryGetTheCaseDefCategoryId(objectType, out theCategoryId, out theCaseDefId)) // category
			{
				var theCategory = new TheCategory();
				theCategory.Load(theCategoryId, _theServer);
				var theCategoryField = theCategory.GetFieldByFieldNo(fieldNo);

				object tempValue = null;
				GetFieldValue(theCategoryField, value, ref tempValue);

				ITheIndexData theIndexCard = new TheIndexData();
				theIndexCard.SetCategory(theCategory);
				theIndexCard.SetValueByFieldNo(fieldNo, tempValue);
				try
				{
					// Filling dependent fields fills the index card from the one value just set,
					// so the caller can read the related values back.
					theIndexCard.FillDependentFields(_theServer);
				}
				catch (Exception ex)
				{
				    Logger.TraceException(ex);
					/* If filling dependent field value with empty workspace, 
						will be causing ArgumentException, but seems that we don't
						really want any value inside for it here. Therefore we
						put try...catch() here to suppress it. */
				}

				// For a field that belongs to a parent outside a table, the target moves up to the
				// keyword root. If the parent itself belongs to another field, the target moves
				// one level further. At most two levels are climbed.
				if (theCategoryField.BelongsTo != 0 && GetBelongsToTable(theCategoryField) == 0)
				{
					// find related Single-Keyword field
					var theCategoryParent = theCategory.GetFieldByFieldNo(theCategoryField.BelongsTo);
					fieldNo = theCategoryParent.BelongsTo == 0 ? theCategoryField.BelongsTo : theCategoryParent.BelongsTo;
				}

				for (var i = 0; i < theCategory.FieldCount; i++)
				{
					theCategoryField = theCategory.GetFieldByIndex(i);
					if (TheFieldMapper.Ignore(theCategoryField))
						continue;

					var add = false;
					// Only the target field, its direct children and their children are returned,
					// each with the value the dependency fill gave it.
					if (theCategoryField.FieldNo == fieldNo)
					{
						add = true;
					}
					else if (theCategoryField.BelongsTo > 0)
					{
						if (theCategoryField.BelongsTo == fieldNo)
						{
							add = true;
						}
						else
						{
							var theParentCategoryField = theCategory.GetFieldByFieldNo(theCategoryField.BelongsTo);
							if (theParentCategoryField.BelongsTo > 0)
							{
								if (theParentCategoryField.BelongsTo == fieldNo)
								{
									add = true;
								}
							}
						}
					}

					if (!add)
						continue;

					// Fields the fill left empty are returned as "".
					tempValue = theIndexCard.GetValueByFieldNo(theCategoryField.FieldNo) ?? "";

					indexFields.Add(new IndexField { Id = theCategoryField.FieldNo.ToString(), Value = tempValue.ToString() });
				}
			}

            return indexFields;
		}

		/// <summary>
		/// GetObjectTypes
		/// </summary>
		/// <param name="id"></param>
		/// <returns></returns>
		public override List<ObjectType> GetObjectTypes(string id)
		{
			Logger.TraceVerbose("Therefore.Wrapper.GetObjectTypes:: \"" + id + "\"");

			var objectTypes = new List<ObjectType>();
			if (!Connect())
                return new List<ObjectType>();

			var fullId = id;
			if (string.IsNullOrEmpty(fullId) && !string.IsNullOrEmpty(Node))
				fullId = Node;

            if (!string.IsNullOrEmpty(fullId))
			{
				var theNodeType = GetTheNodeType(fullId);
				switch (theNodeType)
				{
					case TheNodeType.Folder:
						GetFolderCategoriesAsObjectTypes(fullId, objectTypes); // category
						break;
                    case TheNodeType.CaseDefinition:
				        if (IsCaseEnabled())
					        GetCaseDefinitionCategoriesAsObjectTypes(fullId, objectTypes); // case
                        break;
                }
            }
            else
            {
                GetAllCategoriesAsObjectTypes(objectTypes);
            }

			// Sorting on name plus id gives a stable order even when two object types share a
			// name.
			objectTypes.Sort((x, y) => string.Compare(x.Name + x.Id, y.Name + y.Id, StringComparison.Ordinal));

		    return objectTypes;
		}

		/// <summary>
		/// Get index fields from Therefore category
		/// </summary>
		/// <param name="theCaseDefinition">The Therefore case definition</param>
		/// <param name="theCategory">The Therefore category</param>
		/// <param name="indexFields">A list of IndexField</param>
		private void GetCategoryIndexFields(ITheCaseDefinition theCaseDefinition, ITheCategory theCategory, List<IndexField> indexFields)
		{
            Config.Debug($"GetCategoryIndexFields()::get index fields from category {theCategory.Name} ({theCategory.CtgryNo})", null);
            var theCaseDefinitionFields = GetCaseDefinitionFields(theCaseDefinition);
            var theCategoryFields = GetCategoryFields(theCategory);
            foreach (var theCategoryField in theCategoryFields)
			{
                Logger.TraceVerbose("Therefore.Wrapper.GetCategoryIndexFields::category field: " + GetTFFieldsDetails(theCategoryField));
				try
				{
                    Config.Debug($"GetCategoryIndexFields()::get IndexField from field {theCategoryField.Caption} ({theCategoryField.FieldNo}) in category {theCategory.Name} ({theCategory.CtgryNo})", null);
					try
					{
						var indexField = new TheFieldMapper(this, theCategory, theCaseDefinition, theCategoryField, theCaseDefinitionFields);
						// A field is left out only when it is both hidden and forbidden.
						if (!indexField.Hidden || !indexField.Forbidden)
						{
							Logger.TraceVerbose($"Therefore.Wrapper.GetCategoryIndexFields::indexField added: {indexField}");
							indexFields.Add(indexField);
						}
						else
						{
							Logger.TraceVerbose($"Therefore.Wrapper.GetCategoryIndexFields::indexField skipped: {indexField}");
						}
					}
					catch (NotSupportedException)
					{
                        Config.Debug(string.Format("GetCategoryIndexFields()::{0} field {1} ignored", theCategoryField.FieldType, theCategoryField.FieldNo), null);
					}
				}
				catch (Exception e)
				{
					Config.Debug("GetCategoryIndexFields()::error: " + e.Message, null);
				}
			}
		}

		/// <summary>
		/// Get category fields.
		/// </summary>
		/// <param name="theCategory">The Therefore category</param>
		/// <returns>A list of Therefore category fields.</returns>
		private List<ITheCategoryField> GetCategoryFields(ITheCategory theCategory)
		{
		    var res = new List<ITheCategoryField>();
			if (theCategory != null)
			{
				for (var i = 0; i < theCategory.FieldCount; i++)
				{
					var theCategoryField = theCategory.GetFieldByIndex(i);
					if (theCategoryField.FieldType == TheCategoryFieldType.LabelField)
						continue;

					res.Add(theCategoryField);
				}
			}

		    return res;
		}

		/// <summary>
		/// Get case definition fields.
		/// </summary>
		/// <param name="theCaseDefinition">The Therefore case definition</param>
		/// <returns>A list of Therefore category fields.</returns>
		private List<ITheCategoryField> GetCaseDefinitionFields(ITheCaseDefinition theCaseDefinition)
		{
		    var res = new List<ITheCategoryField>();
			if (theCaseDefinition != null)
			{
				for (var i = 0; i < theCaseDefinition.FieldCount; i++)
				{
					var theCategoryField = theCaseDefinition.GetFieldByIndex(i);
					if (theCategoryField.FieldType == TheCategoryFieldType.LabelField)
						continue;

					res.Add(theCategoryField);
				}
			}

		    return res;
		}

        /// <summary>
		/// Get index fields from Therefore case definition
		/// </summary>
		/// <param name="theCaseDefinition">The Therefore case definition</param>
		/// <param name="categoryIndexFields">A list of category IndexField</param>
		/// <returns>A list of IndexField</returns>
		private List<IndexField> GetCaseDefinitionCategoryIndexFields(ITheCaseDefinition theCaseDefinition, List<IndexField> categoryIndexFields)
        {
            Config.Debug($"GetCaseDefinitionCategoryIndexFields()::get index fields from case definition {theCaseDefinition.Name} ({theCaseDefinition.FolderNo})", null);

            var indexFields = new List<IndexField>();

            var theCaseDefinitionFields = GetCaseDefinitionFields(theCaseDefinition);
            if (categoryIndexFields != null && theCaseDefinitionFields != null)
            {
                foreach (var theCaseDefinitionField in theCaseDefinitionFields)
                {
                    Logger.TraceVerbose("Therefore.Wrapper.GetCaseDefinitionCategoryIndexFields::case definition field: " + GetTFFieldsDetails(theCaseDefinitionField));
                    try
                    {
                        Config.Debug($"Therefore.Wrapper.GetCaseDefinitionCategoryIndexFields::get IndexField from field {theCaseDefinitionField.Caption} ({theCaseDefinitionField.FieldNo}) in case definition {theCaseDefinition.Name} ({theCaseDefinition.FolderNo})", null);
                        // A case definition field is kept only if some category field links to it.
                        // Its Link becomes that category field's id.
                        var categoryIndexField = categoryIndexFields.Find(f => f.Link == theCaseDefinitionField.FieldNo.ToString());
                        if (categoryIndexField != null)
                        {
                            try
                            {
                                var indexField = new TheFieldMapper(this, theCaseDefinition, theCaseDefinitionField, categoryIndexField.Id);
                                if (!indexField.Hidden || !indexField.Forbidden)
                                {
                                    Logger.TraceVerbose($"Therefore.Wrapper.GetCaseDefinitionCategoryIndexFields::indexField added: {indexField}");
                                    indexFields.Add(indexField);
                                }
                                else
                                {
                                    Logger.TraceVerbose($"Therefore.Wrapper.GetCaseDefinitionCategoryIndexFields::indexField skipped: {indexField}");
                                }
                            }
                            catch (NotSupportedException)
                            {
                                Config.Debug(string.Format("GetCaseDefinitionCategoryIndexFields()::{0} field {1} ignored", theCaseDefinitionField.FieldType, theCaseDefinitionField.FieldNo), null);

                            }
                        }
                    }
                    catch (Exception e)
                    {
                        Config.Debug("GetCaseDefinitionCategoryIndexFields()::error: " + e.Message, null);

                    }
                }
            }

            return indexFields;
        }

        /// <summary>
		/// Get index fields from Therefore case definition
		/// </summary>
		/// <param name="theCaseDefinition">The Therefore case definition</param>
		/// <param name="indexFields">A list of IndexField</param>
		private void GetCaseDefinitionIndexFields(ITheCaseDefinition theCaseDefinition, List<IndexField> indexFields)
        {
            Config.Debug($"GetCaseDefinitionIndexFields()::get index fields from case definition {theCaseDefinition.Name} ({theCaseDefinition.FolderNo})", null);
            var theCaseDefinitionFields = GetCaseDefinitionFields(theCaseDefinition);
            if (theCaseDefinitionFields != null)
            {
                foreach (var theCaseDefinitionField in theCaseDefinitionFields)
                {
                    Logger.TraceVerbose("Therefore.Wrapper.GetCaseDefinitionIndexFields::case definition field: " + GetTFFieldsDetails(theCaseDefinitionField));
                    try
                    {
                        try
                        {
                            var indexField = new TheFieldMapper(this, theCaseDefinition, theCaseDefinitionField, null);
                            if (!indexField.Hidden || !indexField.Forbidden)
                            {
                                Logger.TraceVerbose($"Therefore.Wrapper.GetCaseDefinitionIndexFields::indexField added: {indexField}");
                                indexFields.Add(indexField);
                            }
                            else
                            {
                                Logger.TraceVerbose($"Therefore.Wrapper.GetCaseDefinitionIndexFields::indexField skipped: {indexField}");
                            }
                        }
                        catch (NotSupportedException)
                        {
                            Config.Debug(string.Format("GetCaseDefinitionIndexFields()::{0} field {1} ignored", theCaseDefinitionField.FieldType, theCaseDefinitionField.FieldNo), null);
                        }
                    }
                    catch (Exception e)
                    {
                        Config.Debug("GetCaseDefinitionIndexFields()::error: " + e.Message, null);
                    }
                }
            }
        }

        private string GetTFFieldsDetails(ITheCategoryField theCategoryField)
		{
			return string.Format(new StringBuilder().Append("\n\t- BelongsTo: {0}")
				.Append("\n\t- BelongsToTable: {1}")
				.Append("\n\t- Caption: {2}")
				.Append("\n\t- CaseSensitive: {3}")
				.Append("\n\t- ColName: {4}")
				.Append("\n\t- CounterMode: {5}")
				.Append("\n\t- DefaultVal: {6}")
				.Append("\n\t- DependencyMode: {7}")
				.Append("\n\t- FieldNo: {8}")
				.Append("\n\t- FieldType: {9}")
				.Append("\n\t- ForeignCol: {10}")
				.Append("\n\t- IndexDataFieldName: {11}")
				.Append("\n\t- IndexType: {12}")
				.Append("\n\t- IsForeignDatatype: {13}")
				.Append("\n\t- IsSingleKeyword: {14}")
				.Append("\n\t- IsMultipleKeyword: {15}")
				.Append("\n\t- Mandatory: {16}")
				.Append("\n\t- TypeGroup: {17}")
				.Append("\n\t- Visible: {18}")
				.ToString(), theCategoryField.BelongsTo, theCategoryField.BelongsToTable, theCategoryField.Caption,
				theCategoryField.CaseSensitive, theCategoryField.ColName, theCategoryField.CounterMode,
				theCategoryField.DefaultVal, theCategoryField.DependencyMode, theCategoryField.FieldNo,
				theCategoryField.FieldType, theCategoryField.ForeignCol, theCategoryField.IndexDataFieldName,
				theCategoryField.IndexType, theCategoryField.IsForeignDatatype, theCategoryField.IsSingleKeyword,
				theCategoryField.IsMultipleKeyword, theCategoryField.Mandatory, theCategoryField.TypeGroup,
				theCategoryField.Visible);
		}

		/// <summary>
		/// Get categories from Therefore case definition as object type
		/// </summary>
		/// <param name="id">The object type id</param>
		/// <param name="objectTypes">A list of object type</param>
		private void GetCaseDefinitionCategoriesAsObjectTypes(string id, List<ObjectType> objectTypes)
		{
            if (IsCaseEnabled())
            {
			    if (TryGetTheCaseDefinitionId(id, out var theCaseDefinitionId))
			    {
				    foreach (ITheFolderItem theCategory in _theCategories)
				    {
					    if (theCategory.Data == theCaseDefinitionId)
					    {
						    objectTypes.Add(new ObjectType { Id = GetCaseDefCategoryObjectTypeId(theCategory.ID, theCaseDefinitionId), Name = theCategory.Name, Model = GetCaseDefObjectTypeId(theCaseDefinitionId) });
					    }
				    }

			    }
            }
		}

		/// <summary>
		/// Get categories from Therefore folder as object type
		/// </summary>
		/// <param name="id">The object type id</param>
		/// <param name="objectTypes">A list of object type</param>
		private void GetFolderCategoriesAsObjectTypes(string id, List<ObjectType> objectTypes)
		{
			if (TryGetTheFolderId(id, out var theFolderId))
			{
				foreach (ITheFolderItem theCategory in _theCategories)
				{
				    // A category with a non-zero Data value belongs to the case definition of that
				    // number. When cases are on, it is listed under that case definition rather
				    // than under its folder.
				    if (IsCaseEnabled() && theCategory.Data != 0)
				        continue;
                    if (theFolderId != theCategory.FolderNo)
				        continue;
				    objectTypes.Add(new ObjectType { Id = GetCategoryObjectTypeId(theCategory.ID), Name = theCategory.Name });
				}
			}
		}

		/// <summary>
		/// Get all categories as object type
		/// </summary>
		/// <param name="objectTypes">A list of object type</param>
		private void GetAllCategoriesAsObjectTypes(List<ObjectType> objectTypes)
		{
            foreach (ITheFolderItem theCategory in _theCategories)
            {
                // Without the case feature, categories stored in folder 0 are left out of the full
                // list.
                if (!IsCaseEnabled() && theCategory.FolderNo == 0)
                    continue;
                // When cases are on, a category tied to a case definition gets the combined id,
                // for example "5@@9". Otherwise it gets "5@".
                var theObjectTypeId = IsCaseEnabled() && theCategory.Data != 0 ? GetCaseDefCategoryObjectTypeId(theCategory.ID, theCategory.Data) : GetCategoryObjectTypeId(theCategory.ID);
                objectTypes.Add(new ObjectType { Id = theObjectTypeId, Name = theCategory.Name });
            }
		}

		/// <summary>
		/// Get folders as node.
		/// </summary>
		/// <param name="id">The node id</param>
		/// <param name="nodes">A list of node</param>
		private void GetSubFoldersAsNodes(string id, List<Node> nodes)
		{
			if (TryGetTheFolderId(id, out var theFolderId) && _theFolders != null)
			{
				foreach (ITheFolder theFolder in _theFolders)
				{
					if (theFolder.ParentFolderNo != theFolderId)
						continue;

					var theNodeId = GetFolderId(theFolder.FolderNo);
					nodes.Add(new Node { Id = theNodeId, Name = theFolder.Name, Type = "Folder", Icon = "Folder", Path = GetPath(theNodeId, null) });
				}
			}
		}

		/// <summary>
		/// Get categories in folder as node
		/// </summary>
		/// <param name="id">The node id</param>
		/// <param name="nodes">A list of node</param>
		private void GetFolderCategoriesAsNodes(string id, List<Node> nodes)
		{
			if (TryGetTheFolderId(id, out var theFolderId))
			{
				foreach (ITheFolderItem theCategory in _theCategories)
				{
				    if (IsCaseEnabled() && theCategory.Data != 0)
				        continue;
				    if (!theFolderId.Equals(theCategory.FolderNo))
				        continue;
				    var theNodeId = GetCategoryId(theCategory.ID);
				    nodes.Add(new Node { Id = theNodeId, Name = theCategory.Name, Type = "Folder", Icon = "Category", Path = GetPath(theNodeId, null) });
                }
			}
		}

        /// <summary>
        /// Get categories in case as node
        /// </summary>
        /// <param name="id">The node id</param>
        /// <param name="nodes">A list of node</param>
        private void GetCaseCategoriesAsNodes(string id, List<Node> nodes)
        {
            if (TryGetTheCaseId(id, out var theCaseId, out var theCaseDefinitionId))
            {
                foreach (ITheFolderItem theCategory in _theCategories)
                {
                    // A case lists every category whose Data matches its case definition.
                    if (theCategory.Data != theCaseDefinitionId)
                        continue;
                    var theNodeId = GetCaseCategoryId(theCategory.ID, theCaseId, theCaseDefinitionId);
                    nodes.Add(new Node { Id = theNodeId, Name = theCategory.Name, Type = "Folder", Icon = "CaseCategory", Path = GetPath(theNodeId, null) });
                }
            }
        }

        /// <summary>
        /// Get case definitions as node.
        /// </summary>
        /// <param name="id">The node id</param>
        /// <param name="nodes">A list of node</param>
        private void GetCaseDefinitionsAsNodes(string id, List<Node> nodes)
        {
            if (IsCaseEnabled() && _theCaseDefinitions != null)
            {
                if (TryGetTheFolderId(id, out var theFolderId))
                {
                    foreach (ITheFolderItem theCaseDefinition in _theCaseDefinitions)
                    {
                        if (!theFolderId.Equals(theCaseDefinition.FolderNo))
                            continue;

                        var theNodeId = GetCaseDefId(theCaseDefinition.ID);
                        nodes.Add(new Node { Id = theNodeId, Name = theCaseDefinition.Name, Type = "Folder", Icon = "CaseDefinition", Path = GetPath(theNodeId, null) });
                    }
                }
            }
        }

        /// <summary>
        /// Get cases as node.
        /// </summary>
        /// <param name="id">The node id</param>
        /// <param name="nodes">A list of node</param>
        private void GetCasesAsNodes(string id, List<Node> nodes)
        {
            if (IsCaseEnabled())
            {
                if (TryGetTheCaseDefinitionId(id, out var theCaseDefinitionId))
                {
                    var theQuery = new TheQuery();
                    theQuery.Mode = TheQueryMode.CaseQuery;
                    theQuery.CaseDefinition.Load(theCaseDefinitionId, _theServer);
                    var theQueryResult = theQuery.Execute(_theServer);
                    foreach (ITheQueryResultRow resultRow in theQueryResult)
                    {
                        var theNodeId = GetCaseId(resultRow.DocNo, theCaseDefinitionId);
                        nodes.Add(new Node { Id = theNodeId, Name = $"{resultRow.DocNo}", Type = "Folder", Icon = "Case", Path = GetPath(theNodeId, null) });
                    }
                }
            }
        }

        /// <summary>
		/// Get documents in category as node.
		/// </summary>
		/// <param name="id">The node id</param>
		/// <param name="nodes">A list of node</param>
		private void GetCategoryDocumentsAsNodes(string id, List<Node> nodes)
		{
			if (TryGetTheCategoryId(id, out var theCategoryId))
			{
                var theQuery = new TheQuery();
				theQuery.Category.Load(theCategoryId, _theServer);
			    var theQueryResult = theQuery.Execute(_theServer);
				foreach (ITheQueryResultRow resultRow in theQueryResult)
				{
					nodes.Add(new Node { Id = GetCategoryDocumentId(resultRow.DocNo, theCategoryId), Name = $"{resultRow.DocNo}", Type = "Document", Icon = "CategoryDocument" });
				}
			}
		}

        /// <summary>
        /// Get documents in case category as node.
        /// </summary>
        /// <param name="id">The node id</param>
        /// <param name="nodes">A list of node</param>
        private void GetCaseCategoryDocumentsAsNodes(string id, List<Node> nodes)
        {
            if (IsCaseEnabled())
            {
                if (TryGetTheCaseCategoryId(id, out var theCategoryId, out var theCaseId, out var theCaseDefinitionId))
                {
                    var theCase = new TheCase();
                    theCase.Load(theCaseId, _theServer);
                    // Case category documents come from the case's own document list for that
                    // category, not from a category query.
                    var theIntArray = theCase.GetDocuments(theCategoryId);
                    for (var i = 0; i < theIntArray.Count; i++)
                    {
                        nodes.Add(new Node { Id = GetCaseCategoryDocumentId(theIntArray[i], theCategoryId, theCaseId, theCaseDefinitionId), Name = $"{theIntArray[i]}", Type = "Document", Icon = "CaseCategoryDocument" });
                    }
                }
            }
        }

        /// <summary>
		/// Get document files as node.
		/// </summary>
		/// <param name="id">The node id</param>
		/// <param name="nodes">A list of node</param>
		private void GetCategoryDocumentFilesAsNodes(string id, List<Node> nodes)
		{
			if (TryGetTheCategoryDocumentId(id, out var theDocId, out _))
			{
				var theDocument = new TheDocument();
				// Retrieve writes the document to a local temporary file. The file is deleted once
				// the stream names have been read.
				var fileName = theDocument.Retrieve(theDocId, "", _theServer);
				if (!string.IsNullOrEmpty(fileName) && File.Exists(fileName))
				{
					for (var i = 0; i < theDocument.StreamCount; i++)
					{
						theDocument.GetStreamInfo(i, out var streamName);
						// Stream ids are the document id plus ":" and the stream index, for
						// example "12@5@:0".
						nodes.Add(new Node { Id = $"{id}:{i}", Name = streamName, Type = "File", Icon = "File" });
					}
					theDocument.Close();
					File.Delete(fileName);
				}
			}
		}

        /// <summary>
		/// Get document files as node.
		/// </summary>
		/// <param name="id">The node id</param>
		/// <param name="nodes">A list of node</param>
		private void GetCaseCategoryDocumentFilesAsNodes(string id, List<Node> nodes)
        {
            if (TryGetTheCaseCategoryDocumentId(id, out var theDocId, out _, out _, out _))
            {
                var theDocument = new TheDocument();
                var fileName = theDocument.Retrieve(theDocId, "", _theServer);
                if (!string.IsNullOrEmpty(fileName) && File.Exists(fileName))
                {
                    for (var i = 0; i < theDocument.StreamCount; i++)
                    {
                        theDocument.GetStreamInfo(i, out var streamName);
                        nodes.Add(new Node { Id = $"{id}:{i}", Name = streamName, Type = "File", Icon = "File" });
                    }
                    theDocument.Close();
                    File.Delete(fileName);
                }
            }
        }

        /// <summary>
		/// Method for getting the path of a parent node
		/// </summary>
		/// <param name="id">the node id</param>
		/// <param name="path">the path so far</param>
		/// <returns>path</returns>
		private string GetPath(string id, string path)
		{
			if (path == null)
				path = "";

			// Parent is a case definition?
			if (TryGetTheCaseDefinitionId(id, out var theCaseDefinitionId) && _theCaseDefinitions != null)
			{
				var theCaseDefinition = _theCaseDefinitions.Find(theCaseDefinitionId);
				if (theCaseDefinition != null)
				{
					path = "/" + theCaseDefinition.Name + path;
					// Each parent's name is put in front of the path, recursing up to the root. A
					// category "Invoices" in folder "A/B" gives "/A/B/Invoices".
					if (theCaseDefinition.FolderNo > 0)
						path = GetPath(GetFolderId(theCaseDefinition.FolderNo), path);
				}
			}
			// Parent is a case category?
			else if (TryGetTheCaseDefCategoryId(id, out var theCategoryId, out theCaseDefinitionId) && _theCategories != null)
			{
				var theCategory = _theCategories.Find(theCategoryId);
				if (theCategory != null)
				{
					path = "/" + theCategory.Name + path;
					if (theCaseDefinitionId > 0)
						path = GetPath(GetCaseDefId(theCaseDefinitionId), path);
				}
			}
			// Parent is a category?
			else if (TryGetTheCategoryId(id, out theCategoryId) && _theCategories != null)
			{
				var theCategory = _theCategories.Find(theCategoryId);
				if (theCategory != null)
				{
					path = "/" + theCategory.Name + path;
					if (theCategory.FolderNo > 0)
						path = GetPath(GetFolderId(theCategory.FolderNo), path);
				}
			}
			// Parent is a folder?
			else if (TryGetTheFolderId(id, out var theFolderId) && _theFolders != null)
			{
				var theFolder = _theFolders.Find(theFolderId);
				if (theFolder != null)
				{
					path = "/" + theFolder.Name + path;
					if (theFolder.ParentFolderNo > 0)
						path = GetPath(GetFolderId(theFolder.ParentFolderNo), path);
				}
			}

			// An id that resolves to nothing, or to the root, gives "/".
			return path == "" ? "/" : path;
		}

		/// <summary>
		/// Method for creating a new document.
		/// </summary>
		/// <typeparam name="T">Ruleset base</typeparam>
		/// <param name="ruleSetBase">ruleset</param>
		/// <param name="evaluator">the evaluator</param>
		/// <param name="fields">the fields</param>
		/// <param name="files">the files</param>
		/// <returns></returns>
		public override bool AddObject<T>(T ruleSetBase, Evaluator evaluator, Dictionary<string, string> fields, IEnumerable<string> files)
		{
            Logger.TraceVerbose("Therefore.Wrapper.AddObject::");

			var fileList = files as IList<string> ?? files.ToList();
		    if (!(ruleSetBase is DrareNo.Therefore.Config.RuleSet theRuleSet))
		        throw new ICException(ErrorCode.InternalError, "Internal error", "Provided ruleset is incompatible");
		    // Rules are tried in order. The first rule that creates a document wins, and later
		    // rules are not tried.
		    foreach (var ruleBase in theRuleSet.Rules)
		    {
		        var theRule = (DrareNo.Therefore.Config.Rule)ruleBase;
		        Logger.TraceVerbose("Therefore.Wrapper.AddObject::creating document");
                if (CreateDocument(theRule, evaluator, fields, fileList, out var docId))
		        {
                    Config.Debug("AddObject()::create document succeeded", null);
		            // The created document number is saved against the ruleset and rule ids.
		            Config.SaveTrace(theRuleSet.Id, theRule.Id, $"{docId}");
		            return true;
		        }
		    }

		    return false;
		}

        /// <summary>
		/// Try to find the case No. for a document, creating the case if none matches.
		/// </summary>
		/// <param name="rule"></param>
		/// <param name="evaluator"></param>
		/// <param name="fields"></param>
		/// <param name="theCaseDefinitionId"></param>
		/// <param name="theCategoryId"></param>
		/// <param name="caseNo"></param>
		/// <returns></returns>
		private bool TryGetCaseNo(DrareNo.Therefore.Config.Rule rule, Evaluator evaluator, Dictionary<string, string> fields, int theCaseDefinitionId, int theCategoryId, out int caseNo)
        {
            caseNo = 0;

            // first try to create query data
            var theCaseDefinitionIndexFields = GetIndexFields(GetCaseDefCategoryObjectTypeId(theCategoryId, theCaseDefinitionId));
            Config.Debug($"TryGetCaseNo()::got index fields from category {theCategoryId} in case {theCaseDefinitionId}", null);
            var theQuery = new TheQuery();
            theQuery.Mode = TheQueryMode.CaseQuery;
            var theCaseQuery = theQuery;
            theCaseQuery.CaseDefinition.Load(theCaseDefinitionId, _theServer);
            Config.Debug($"TryGetCaseNo()::case definition {theCaseDefinitionId} loaded for querying", null);

            // Now set query conditions
            Config.Debug("TryGetCaseNo()::setting query conditions", null);
            var theData = new Dictionary<int, object>();
            var theCaseDefinitionCategoryIndexFields = GetCaseDefinitionCategoryIndexFields(theCaseQuery.CaseDefinition, theCaseDefinitionIndexFields);
            // Each condition is a case definition field mapped from the rule. A null value is
            // searched as "EMPTY". Empty strings add no condition.
            if (CreateQueryData(rule, evaluator, fields, theCaseDefinitionId, theCaseDefinitionCategoryIndexFields, ref theData))
            {
                foreach (var id in theData.Keys)
                {
                    try
                    {
                        if (theData[id] != null)
                        {
                            var value = theData[id].ToString();
                            if (!string.IsNullOrEmpty(value))
                            {
                                Config.Debug(
                                    $"TryGetCaseNo()::adding condition to query : field {id} == {value}", null);
                                theCaseQuery.Conditions.Add(id, value);
                            }
                        }
                        else
                        {
                            Config.Debug($"TryGetCaseNo()::adding condition to query : field {id} == EMPTY", null);
                            theCaseQuery.Conditions.Add(id, "EMPTY");
                        }
                    }
                    catch (Exception e)
                    {
                        Config.Err(ErrorCode.Unexpected, "TryGetCaseNo()::exception occurred when building query", e);
                        return false;
                    }
                }
            }
            else
            {
                Config.Err(ErrorCode.Unexpected, "TryGetCaseNo():: something goes wrong when creating the query data", null);
                return false;
            }

            // if there are conditions for query...
            if (theCaseQuery.Conditions.Count > 0)
            {
                // ...execute it
                Config.Debug("TryGetCaseNo()::executing query", null);
                var theCaseQueryResult = theCaseQuery.Execute(_theServer);
                Config.Debug("TryGetCaseNo()::query executed", null);
                if (theCaseQueryResult != null)
                {
                    Config.Debug("TryGetCaseNo()::query has result", null);
                    // One match reuses that case. No match creates a new case from the rule
                    // values. More than one match is a configuration error, because the case is
                    // ambiguous.
                    if (theCaseQueryResult.Count == 1)
                    {
                        // query result is unique, nothing to do, can update doc with new data
                        Config.Debug("TryGetCaseNo()::query result is unique", null);
                        caseNo = theCaseQueryResult[0].DocNo;
                        Config.Debug($"TryGetCaseNo()::got case No. {caseNo}", null);
                    }
                    else if (theCaseQueryResult.Count == 0)
                    {
                        Config.Debug("TryGetCaseNo()::query result is empty", null);
                        // result is empty, create new object from source
                        if (!TryCreateCase(rule, evaluator, fields, theCaseDefinitionId, theCaseDefinitionCategoryIndexFields, out caseNo))
                            return false;
                    }
                    else
                    {
                        Config.Err(ErrorCode.InvalidConfiguration, "Invalid configuration", "TryGetCaseNo()::case cannot be uniquely identified", null);
                        return false;
                    }
                }
                else
                {
                    Config.Err(ErrorCode.InvalidConfiguration, "Invalid configuration", "TryGetCaseNo()::query for case had no result", null);
                    return false;
                }
            }
            else
            {
                Config.Err(ErrorCode.InvalidConfiguration, "Invalid configuration", "TryGetCaseNo()::unable to query for case: no condition", null);
                return false;
            }

            return true;
        }

        /// <summary>
		/// Try to create case
		/// </summary>
		/// <param name="rule"></param>
		/// <param name="evaluator"></param>
		/// <param name="fields"></param>
		/// <param name="theCaseDefinitionId"></param>
		/// <param name="caseDefinitionIndexFields"></param>
		/// <param name="caseNo"></param>
		/// <returns></returns>
		private bool TryCreateCase(DrareNo.Therefore.Config.Rule rule, Evaluator evaluator, Dictionary<string, string> fields, int theCaseDefinitionId, List<IndexField> caseDefinitionIndexFields, out int caseNo)
        {
            caseNo = 0;

            // Create document for case
            Logger.TraceVerbose("Therefore.Wrapper.TryCreateCase::intanciating new case");
            var theCase = new TheCase();
            Logger.TraceVerbose("Therefore.Wrapper.TryCreateCase::new case intanciated");
            Logger.TraceVerbose($"Therefore.Wrapper.TryCreateCase::setting case definition id {theCaseDefinitionId} to case index data");
            theCase.IndexData.SetCaseDefinition(theCaseDefinitionId, _theServer);
            Logger.TraceVerbose($"Therefore.Wrapper.TryCreateCase::case definition id {theCaseDefinitionId} set to case index data");
            theCase.CaseDefinition.Load(theCaseDefinitionId, _theServer);

            // Get document index fields
            Logger.TraceVerbose($"Therefore.Wrapper.TryCreateCase::creating index card for new case from case definition {theCaseDefinitionId}");
            if (CreateCaseIndexCard(rule, evaluator, fields, theCaseDefinitionId, theCase.IndexData, caseDefinitionIndexFields))
            {
                // Create new document.
                Config.Debug("TryCreateCase()::try to create new case", null);
                try
                {
                    caseNo = theCase.Create(_theServer);
                    Config.Debug($"TryCreateCase()::new case created with No. {caseNo}", null);
                    return true;
                }
                catch (Exception e)
                {
                    Config.Err(ErrorCode.Unexpected, "Unexpected error", "TryCreateCase()::case creation failed : " + e.Message, e);
                }
            }

            return false;
        }

        /// <summary>
		/// Method for creating a new document.
		/// </summary>
		/// <param name="rule">the rule</param>
		/// <param name="evaluator">the evaluator</param>
		/// <param name="fields">the fields</param>
		/// <param name="files">the files</param>
		/// <param name="docId">the created document No.</param>
		/// <returns></returns>
		private bool CreateDocument(DrareNo.Therefore.Config.Rule rule, Evaluator evaluator, Dictionary<string, string> fields, IEnumerable<string> files, out int docId)
		{
			Logger.TraceVerbose("Therefore.Wrapper.Wrapper.CreateDocument::");

            // Instanciate document
            Logger.TraceVerbose("Therefore.Wrapper.CreateDocument::instantiating a new document");
			var theDocument = new TheDocument();
            Logger.TraceVerbose("Therefore.Wrapper.CreateDocument::new document instantiated");

            docId = -1;

            // Find category
            Logger.TraceVerbose("Therefore.Wrapper.CreateDocument::retrieving object type for new document");
			// Node is set from the rule path. This is a lasting change to the wrapper, and
			// GetObjectTypes relies on it below.
			Node = rule.Path;
			var objectType = rule.ObjectType;
			if (string.IsNullOrEmpty(objectType) && !string.IsNullOrEmpty(Node))
			{
				var objectTypes = GetObjectTypes();

				if (objectTypes.Count > 0)
					objectType = objectTypes[0].Id;
			}

			var theCaseDefinitionId = -1;

			// Get category index fields
			var ofn = GetIndexFields(objectType);

		    if (TryGetTheCategoryId(objectType, out var theCategoryId)) // Get category
		    {
		        Logger.TraceVerbose($"Therefore.Wrapper.CreateDocument::document object type is category {theCategoryId}");
		    }
		    else if (TryGetTheCaseDefCategoryId(objectType, out theCategoryId, out theCaseDefinitionId))
		    {
                // This object type is a case category
                Logger.TraceVerbose($"Therefore.Wrapper.CreateDocument::document object type is category {theCategoryId} belonging to case definition {theCaseDefinitionId}");
            }
            else
            {
                Config.Err(ErrorCode.InvalidConfiguration, "Invalid configuration", "CreateDocument()::invalid configuration: invalid object type id", null);
                return false;
            }

			var fileName = "";
			try
			{
                // Instantiate document and create temporary file
			    Logger.TraceVerbose("Therefore.Wrapper.CreateDocument::creating a temporary file");
                // Create writes a temporary file. The finally block removes it whatever happens.
                theDocument.Create(ref fileName);
			    Logger.TraceVerbose("Therefore.Wrapper.CreateDocument::temporary file created");

			    // Find/create document case
			    var caseNo = -1;
			    // Only case definition categories carry a case definition id above 0, so only they
			    // need a case.
			    var attachToCase = theCaseDefinitionId > 0;
			    if (attachToCase) // Get case No. if any
			    {
			        Logger.TraceVerbose($"Therefore.Wrapper.CreateDocument::get case No. for document from case definition {theCaseDefinitionId}");
			        if (TryGetCaseNo(rule, evaluator, fields, theCaseDefinitionId, theCategoryId, out caseNo))
			        {
			            Logger.TraceVerbose($"Therefore.Wrapper.CreateDocument::got case No. {caseNo} from case definition {theCaseDefinitionId}");
			        }
			        else
			        {
                        Config.Err(ErrorCode.Unexpected, "Unexpected error", "CreateDocument()::unable to get case no for document", null);
                        return false;
			        }
			    }

			    // Search document for auto-append
			    if (!SearchDocumentForAutoAppend(rule, evaluator, fields, theCategoryId, caseNo, out var theDocumentNo, out var theAutoAppendMode))
			        return false;

                // Get document index fields
			    Logger.TraceVerbose($"Therefore.Wrapper.CreateDocument::setting document category to {theCategoryId}");
			    theDocument.IndexData.SetCategory(theCategoryId, _theServer);
			    // Category defaults are applied only for a brand new document, not when appending
			    // to an existing one.
			    if (theDocumentNo <= 0)
			    {
			        theDocument.IndexData.ResetToCategoryDefaults(_theServer);
			    }
			    Logger.TraceVerbose("Therefore.Wrapper.CreateDocument::filling index data for document");
			    if (!CreateCategoryIndexCard(rule, evaluator, fields, theCategoryId, theDocument.IndexData, ofn, theDocumentNo))
			    {
			        Logger.TraceVerbose("Therefore.Wrapper.CreateDocument::filling index data for document failed");
			        return false;
			    }
			    Logger.TraceVerbose("Therefore.Wrapper.CreateDocument::index data filled for document");

			    // Set document case
			    if (attachToCase)
			    {
			        Logger.TraceVerbose($"Therefore.Wrapper.CreateDocument::updating index data with case No. {caseNo}");
			        // CaseNo is set after the index card is filled, so rule values cannot override
			        // it.
			        theDocument.IndexData.SetValueByColName("CaseNo", caseNo);
			    }
			    Logger.TraceVerbose("Therefore.Wrapper.CreateDocument::filling dependent fields");
			    // Dependent fields must be filled after every key value, including CaseNo, has
			    // been set.
			    theDocument.IndexData.FillDependentFields(_theServer);
			    Logger.TraceVerbose("Therefore.Wrapper.CreateDocument::dependent fields filled");

			    // Set document auto-append
			    if (theDocumentNo > 0)
			    {
			        Logger.TraceVerbose($"Therefore.Wrapper.CreateDocument::document {theDocumentNo} found for auto append");
			        theDocument.IndexData.AutoAppendMode = theAutoAppendMode;
			        theDocument.IndexData.FillAutoAppendFields(_theServer);
			    }
			    else
			    {
			        Logger.TraceVerbose("Therefore.Wrapper.CreateDocument::no document found for auto append");
			    }

			    // Add stream(s) to document
			    Logger.TraceVerbose("Therefore.Wrapper.CreateDocument::adding file stream(s) to document");
			    foreach (var file in files)
			        theDocument.AddStream(file, Path.GetFileName(file), 0);
			    Logger.TraceVerbose("Therefore.Wrapper.CreateDocument::file stream(s) added to document");

			    // Archive document
			    Logger.TraceVerbose("Therefore.Wrapper.CreateDocument::archiving document");
			    // A document number above 0 archives the file into that existing document, for
			    // auto-append. Otherwise a new document is created.
			    docId = theDocumentNo > 0 ? theDocument.Archive(_theServer, theDocumentNo, "", false) : theDocument.Archive(_theServer, theDocumentNo);
			    Logger.TraceVerbose(theDocumentNo > 0
			        ? $"Therefore.Wrapper.CreateDocument::document {docId} updated (auto-append)"
			        : $"Therefore.Wrapper.CreateDocument()::document {docId} created");
			}
			catch (COMException e)
			{
			    Logger.TraceVerbose("Therefore.Wrapper.CreateDocument::failed to create document", e);
                // This COM error code is raised to the caller as FileExists. All other failures
                // are logged and leave docId at -1, so false is returned.
                if (e.ErrorCode == -1073741722)
                    throw new ICException(ErrorCode.FileExists, "File already exists", "CreateDocument()::failed to create document", e);
                Config.Err(ErrorCode.Unexpected, "Unexpected error", "CreateDocument()::failed to create document", e);
            }
			catch (Exception e)
			{
			    Logger.TraceVerbose("Therefore.Wrapper.CreateDocument::failed to create document", e);
			    Config.Err(ErrorCode.Unexpected, "Unexpected error", "CreateDocument()::failed to create document", e);
            }
			finally
			{
				// The document is always closed and its temporary file deleted, whether archiving
				// worked or failed.
				if (theDocument != null)
				{
			        // Close document and delete temporary file
					theDocument.Close();
					if (!string.IsNullOrEmpty(fileName) && File.Exists(fileName))
					{
						Logger.TraceVerbose("Therefore.Wrapper.CreateDocument::deleting tempory file");
						File.Delete(fileName);
						Logger.TraceVerbose("Therefore.Wrapper.CreateDocument::tempory file deleted");
					}
				}
			}

			return (docId != -1);
		}

        /// <summary>
        /// Method for getting the path of a parent node used in create new document
        /// </summary>
        /// <param name="id">the node id</param>
        /// <returns>path</returns>
        public override string GetPath(string id)
		{
			var res = string.Empty;
			return !Connect() ? res : GetPath(id, null);
		}

		#region Registry

		/// <summary>
		/// Get current Therefore Server settings and store local
		/// </summary>
		private void BackupRegistrySettings()
		{
			// The registry is only touched in interactive mode and when a server is configured.
			if (!_usingRegistry || !Config.IsInteractive)
				return;

			// init
			_regTenantCu = null;
			_regDcomEnabledCu = -1;
			_regXmlEnabledCu = -1;
			_regDcomServerCu = null;
			_regXmlServerCu = null;

			_regDcomEnabledLm = -1;
			_regXmlEnabledLm = -1;

			RegistryKey user;
			object o;
			try
			{
				// from HKLM - require admin right to access registry
				user = Registry.LocalMachine.CreateSubKey("SOFTWARE\\Therefore\\Client");
				if (user != null)
				{
					o = user.GetValue("XMLEnabled");
					int.TryParse(o.ToString(), out _regXmlEnabledLm);
					o = user.GetValue("DCOMEnabled");
					int.TryParse(o.ToString(), out _regDcomEnabledLm);

					user.Close();
				}
			}
			catch (Exception e)
			{
				// registry maybe locked so cannot access it
				Logger.TraceException(e);
			}


			try
			{
				user = Registry.CurrentUser.CreateSubKey("SOFTWARE\\Therefore\\Client");
				if (user != null)
				{
					_regTenantCu = user.GetValue("Tenant") as string;
					o = user.GetValue("XMLEnabled");
					int.TryParse(o.ToString(), out _regXmlEnabledCu);
					_regXmlServerCu = user.GetValue("XMLServer") as string;
					o = user.GetValue("DCOMEnabled");
					int.TryParse(o.ToString(), out _regDcomEnabledCu);
					_regDcomServerCu = user.GetValue("DCOMServer") as string;

					user.Close();
				}
			}
			catch (Exception e)
			{
				// registry maybe locked so cannot access it
				Logger.TraceException(e);
			}

		}

		/// <summary>
		/// Update TD Registry on Configure Dialog
		/// </summary>
		private void UpdateRegistrySettings()
		{
			if (!_usingRegistry || !Config.IsInteractive)
				return;

			try
			{
				var user = Registry.CurrentUser.CreateSubKey("SOFTWARE\\Therefore\\Client");
				if (user != null)
				{
					if (_tenant == null) _tenant = "";

					// do not set server path from dataconnector to TD if registry previously contain server path that TD still use
					if (string.IsNullOrEmpty(_server))
					{
						if (_regXmlEnabledCu == 1 && !string.IsNullOrEmpty(_regXmlServerCu))
						{
							_xmlServer = _regXmlServerCu;
							_xmlEnabled = 1;

							_dcomServer = "";
							_dcomEnabled = 0;

							// set tenant only if not custom
							if (string.IsNullOrEmpty(_tenant))
							{
								_tenant = _regTenantCu;
							}
						}
						else if (_regDcomEnabledCu == 1 && !string.IsNullOrEmpty(_regDcomServerCu))
						{
							_dcomServer = _regDcomServerCu;
							_dcomEnabled = 1;

							_xmlServer = "";
							_xmlEnabled = 0;
						}
					}

					user.SetValue("Tenant", _tenant);

					// XML and DCOM are written as exclusive. The one that is enabled and has a
					// server wins, and the other is cleared.
					if (_xmlEnabled == 1 && !string.IsNullOrEmpty(_xmlServer))
					{
						user.SetValue("XMLEnabled", 1);
						user.SetValue("XMLServer", _xmlServer);

						_dcomEnabled = 0;
						user.SetValue("DCOMEnabled", _dcomEnabled);

						_dcomServer = "";
						user.SetValue("DCOMServer", _dcomServer);
					}
					else
					{
						_xmlEnabled = 0;
						user.SetValue("XMLEnabled", _xmlEnabled);

						_xmlServer = "";
						user.SetValue("XMLServer", _xmlServer);
					}

					if (_dcomEnabled == 1 && !string.IsNullOrEmpty(_dcomServer))
					{
						user.SetValue("DCOMEnabled", 1);
						user.SetValue("DCOMServer", _dcomServer);

						_xmlEnabled = 0;
						user.SetValue("XMLEnabled", _xmlEnabled);

						_xmlServer = "";
						user.SetValue("XMLServer", _xmlServer);
					}
					else
					{
						_dcomEnabled = 0;
						user.SetValue("DCOMEnabled", _dcomEnabled);

						_dcomServer = "";
						user.SetValue("DCOMServer", _dcomServer);
					}

					user.Close();
				}
			}
			catch (Exception e)
			{
				Config.Debug("UpdateRegistrySettings()::error " + e.Message, null);
			}
		}

		/// <summary>
		/// Restore TD registry to previous values (if changed)
		/// </summary>
		private void RestoreRegistrySettings()
		{
			if (!_usingRegistry || !Config.IsInteractive)
				return;

			var user = Registry.CurrentUser.CreateSubKey("SOFTWARE\\Therefore\\Client");
			if (user != null)
			{
				if (_tenant == null) _tenant = "";

				// restore values only if stil contains the value set from dataconnector
				// if value has changed due to user activity, don't restore it
				if (_regTenantCu != null && user.GetValue("Tenant") as string == _tenant)
					user.SetValue("Tenant", _regTenantCu);
				if (_regXmlServerCu != null && user.GetValue("XMLServer") as string == _xmlServer)
					user.SetValue("XMLServer", _regXmlServerCu);
				// The enabled flags are put back only if a value was read during backup. -1 means
				// it was not.
				if (_regXmlEnabledCu > -1 && (int)user.GetValue("XMLEnabled") == _xmlEnabled)
					user.SetValue("XMLEnabled", _regXmlEnabledCu);
				if (_regDcomServerCu != null && user.GetValue("DCOMServer") as string == _dcomServer)
					user.SetValue("DCOMServer", _regDcomServerCu);
				if (_regDcomEnabledCu > -1 && (int)user.GetValue("DCOMEnabled") == _dcomEnabled)
					user.SetValue("DCOMEnabled", _regDcomEnabledCu);

				user.Close();
			}
		}
		#endregion

		#region Mapper

		/// <summary>
		/// Get the table the field belongs to, 0 if none.
		/// </summary>
		/// <param name="catField"></param>
		/// <returns></returns>
		private int GetBelongsToTable(ITheCategoryField catField)
		{
			try
			{
				return catField.BelongsToTable;
			}
			catch (Exception e)
			{
				Logger.TraceException(e);
			}

			return 0;
		}

		/// <summary>
		/// GetFieldValue
		/// </summary>
		/// <param name="catField"></param>
		/// <param name="value"></param>
		/// <param name="objValue"></param>
		private void GetFieldValue(ITheCategoryField catField, string value, ref object objValue)
		{
			// Empty input leaves objValue as the caller set it, usually null.
			if (string.IsNullOrEmpty(value))
				return;

			// take value as string
			objValue = value;

			if (catField.IsMultipleKeyword)
			{
				// A multi-keyword value "a,b" becomes object[] {"a","b"}. No trimming is done.
				var values = value.Split(',');
				var objValues = new object[values.Length];
				for (var i = 0; i < values.Length; i++)
				{
					objValues[i] = values[i];
				}
				objValue = objValues;
			}

			// Integer fields and user integer types are converted last, so they override the
			// string or array value. Text that is not an integer raises InvalidFormat.
			if (catField.FieldType == TheCategoryFieldType.IntField || catField.TypeGroup == TheTypeGroup.UserInt)
			{
				try
				{
					objValue = Convert.ToInt32(value);
				}
				catch (Exception ex)
				{
					throw new ICException(ErrorCode.InvalidFormat, "Invalid format", "Invalid integer expression " + value, ex);
				}
				return;
			}

			switch (catField.FieldType)
			{
				case TheCategoryFieldType.DateField:
					objValue = Tools.CreateDateTime(value);
					break;
				case TheCategoryFieldType.MoneyField:
					objValue = Tools.CreateDouble(value, NumberStyles.Currency);
					break;
				case TheCategoryFieldType.LogicalField:
					// Logical values are stored as 1 or 0.
					objValue = Tools.CreateLogical(value) ? 1 : 0;
					break;
			}
        }

        /// <summary>
        /// Method for creating new index card from category index fields.
        /// </summary>
        /// <param name="rule">the ruleset</param>
        /// <param name="evaluator">the evaluator</param>
        /// <param name="fields">the fields</param>
        /// <param name="theCategoryId">the Therefore category id</param>
        /// <param name="theCategoryIndexData">the Therefore category index data</param>
        /// <param name="categoryIndexfields">the fields</param>
        /// <param name="theDocumentNo">the Therefore document No.</param>
        private bool CreateCategoryIndexCard(DrareNo.Therefore.Config.Rule rule, Evaluator evaluator, Dictionary<string, string> fields, int theCategoryId, ITheIndexData theCategoryIndexData, List<IndexField> categoryIndexfields, int theDocumentNo)
		{
			Logger.TraceVerbose("Therefore.Wrapper.CreateCategoryIndexCard::");

            // Get Therefore category
			ITheCategory theCategory = new TheCategory();
		    Logger.TraceVerbose($"Therefore.CreateCategoryIndexCard::loading category {theCategoryId}");
            theCategory.Load(theCategoryId, _theServer);
            Logger.TraceVerbose($"Therefore.CreateCategoryIndexCard::category {theCategoryId} loaded");

            // Get line items
            var lineItems = new SortedDictionary<int, Dictionary<string, string>>(Base.Parser.GetLineItems(fields)); // NOTE the order of the line item set in the table data

			// Collect index data

			// Initialize index data tables
            var theTableHandlers = new Dictionary<int, TheTableDataType>();
            var subFieldNo = theCategory.SubCtgryFieldIx;
            foreach (var field in rule.Fields)
            {
                if (!int.TryParse(field.Label, out var theCategoryFieldNo))
                {
                    Config.Err(ErrorCode.InvalidConfiguration, "Invalid configuration", "CreateCategoryIndexCard()::invalid configuration: invalid field id", null);
                    return false;
                }

                // Get index field, repeat if external or dependent (set while looping)
                var indexField = categoryIndexfields.Find(f => f.Id == field.Label);
                // Linked fields that are not external are skipped. Their values come from the
                // dependent fill of the field they link to.
                if (!string.IsNullOrEmpty(indexField?.Link) && !indexField.External)
                {
                    continue;
                }

                // Get evaluated expression
                var text = string.Empty;

                // Get category field
                var theCategoryField = theCategory.GetFieldByFieldNo(theCategoryFieldNo);

                // Proceed table field
                var fkRef = theCategoryField.BelongsToTable;
                // Table columns are written per line item, with the line key as the row. Without
                // line items, a single row 0 is written from the document fields.
                if (fkRef > 0)
                {
                    if (lineItems.Keys.Count > 0)
                    {
                        foreach (var key in lineItems.Keys)
                        {
                            object objValue = null;
                            try
                            {
                                text = evaluator.Evaluate(field.Value, lineItems[key]);
                            }
                            catch (Exception e)
                            {
                                Config.Err(ErrorCode.InvalidExpression, "Invalid expression", "CreateCategoryIndexCard()::invalid expression '" + field.Value + "'", e);
                            }

                            if (string.IsNullOrEmpty(text))
                            {
                                continue; // ignore empty values
                            }
                            GetFieldValue(theCategoryField, text, ref objValue);
                            // One table handle is kept per table, filled across all its columns,
                            // and written back once after the loop.
                            if (!theTableHandlers.ContainsKey(fkRef))
                                theTableHandlers.Add(fkRef, theCategoryIndexData.GetTableValue(fkRef));

                            theTableHandlers[fkRef].SetValue(theCategoryFieldNo, key, objValue);
                        }
                    }
                    else
                    {
                        object objValue = null;
                        try
                        {
                            text = evaluator.Evaluate(field.Value, fields);
                        }
                        catch (Exception e)
                        {
                            Config.Err(ErrorCode.InvalidExpression, "Invalid expression", "CreateCategoryIndexCard()::invalid expression '" + field.Value + "'", e);
                        }

                        if (string.IsNullOrEmpty(text))
                        {
                            continue; // ignore empty values
                        }
                        GetFieldValue(theCategoryField, text, ref objValue);
                        if (!theTableHandlers.ContainsKey(fkRef))
                            theTableHandlers.Add(fkRef, theCategoryIndexData.GetTableValue(fkRef));

                        theTableHandlers[fkRef].SetValue(theCategoryFieldNo, 0, objValue);
                    }

                    continue;
                }

                // Proceed value field
                if (theCategoryField.FieldType == TheCategoryFieldType.NumericCounter || theCategoryField.FieldType == TheCategoryFieldType.TextCounter)
                {
                    // Counters are left to the server, except for auto-append counters when
                    // appending. There the counter identifies the existing document.
                    if (theDocumentNo <= 0 || !theCategory.IsAutoAppendField(theCategoryField.FieldNo))
                        continue;
                }
                // find value corresponding to configured field
                try
                {
                    text = evaluator.Evaluate(field.Value, fields);
                }
				catch (Exception e)
                {
                    Config.Err(ErrorCode.InvalidExpression, "Invalid expression", "CreateCategoryIndexCard()::invalid expression '" + field.Value + "'", e);
                }
				if (string.IsNullOrEmpty(text))
                {
					// Empty values are skipped. A mandatory field only raises a warning, so
					// archiving still goes on.
					if (indexField != null && indexField.Required)
						Config.Warn(ErrorCode.InvalidExpression, "CreateCategoryIndexCard()::invalid expression: value of mandatory field (" + indexField.Name + ") is null or empty.", null);

					continue; // ignore empty values
                }

				object value = null;
				GetFieldValue(theCategoryField, text, ref value);

                if (subFieldNo > 0)
                {
                    var theSubCategoryField = theCategory.GetFieldByFieldNo(subFieldNo);
                    var theSubCategoryId = -1;
                    // The sub-category is taken from the sub-category field's own value, or from
                    // the keyword id when a field belongs to a single-keyword sub-category field.
                    // Archiving is refused without archive permission on that sub-category.
                    if (theCategoryField.FieldNo == subFieldNo) // this field is the sub category field (most cases lead us to this option)
                    {
                        theSubCategoryId = (int)value;
                    }
                    else if (theSubCategoryField.IsSingleKeyword && theCategoryField.BelongsTo == subFieldNo) // this field belongs to sub category field which is an single-keyword (never met this case, but nothing excluded it)
                    {
                        var theSubCategoryDictionary = new TheKeywordDictionary();
                        theSubCategoryDictionary.LoadByTypeNo(theSubCategoryField.TypeNo, _theServer);
                        var theSubCategoryKeyword = theSubCategoryDictionary.GetKeyword(text);
                        if (theSubCategoryKeyword != null)
                            theSubCategoryId = theSubCategoryKeyword.ID;
                    }
                    if (theSubCategoryId >= 0 && !_theServer.HasPermission(TheObjectType.CategoryObject, theCategoryId, theSubCategoryId, ThePermissionType.CategoryArchivePermission))
                    {
                        Config.Err(ErrorCode.PermissionDenied, "Access denied", $"CreateCategoryIndexCard()::access denied to sub-category {subFieldNo} in category {theCategory.Name}", null);
                        return false;
                    }
                }

				theCategoryIndexData.SetValueByFieldNo(theCategoryField.FieldNo, value);
				Config.Debug($"CreateCategoryIndexCard()::field {theCategoryField.Caption} set to {value}", null);
			}
			// Table data is written back only after every column and row has been set.
			foreach (var key in theTableHandlers.Keys)
				if (theTableHandlers[key] != null)
					theCategoryIndexData.SetTableValue(key, theTableHandlers[key]);

			return true;
		}

        /// <summary>
		/// Fill case query condition 
		/// </summary>
		/// <param name="rule"></param>
		/// <param name="evaluator"></param>
		/// <param name="fields"></param>
		/// <param name="theCaseDefinitionId"></param>
		/// <param name="caseDefinitionIndexFields"></param>
		/// <param name="values"></param>
		/// <returns></returns>
		private bool CreateQueryData(DrareNo.Therefore.Config.Rule rule, Evaluator evaluator, Dictionary<string, string> fields, 
            int theCaseDefinitionId, List<IndexField> caseDefinitionIndexFields, ref Dictionary<int, object> values)
        {
            Logger.TraceVerbose("Therefore.Wrapper.CreateQueryData::");

            // Get Therefore case definition
            ITheCaseDefinition theCaseDefinition = new TheCaseDefinition();
            Logger.TraceVerbose($"Therefore.CreateQueryData::loading case definition {theCaseDefinitionId}");
            theCaseDefinition.Load(theCaseDefinitionId, _theServer);
            Logger.TraceVerbose($"Therefore.CreateQueryData::case definition {theCaseDefinitionId} loaded");

            // Collect index data

            // treat creator field
            var positingConstraint = new KeyValuePair<int, object>();
            foreach (var caseDefinitionIndexField in caseDefinitionIndexFields)
            {
                if (!int.TryParse(caseDefinitionIndexField.Id, out var theCaseDefinitionFieldNo))
                    continue;
                var theCaseDefinitionField = theCaseDefinition.GetFieldByFieldNo(theCaseDefinitionFieldNo);
                var isTextCounterField = theCaseDefinitionField.FieldType == TheCategoryFieldType.TextCounter;
                var isNumericCounterField = theCaseDefinitionField.FieldType == TheCategoryFieldType.NumericCounter;

                // Table fields are not used for matching cases.
                if (theCaseDefinitionField.BelongsToTable > 0)
                    continue;

                // proceed value field: find rule field corresponding to configured field
                var theRuleField = rule.Fields.Find(f => f.Label == caseDefinitionIndexField.Link && !caseDefinitionIndexField.External);
                if (theRuleField != null)
                {
                    var expression = string.Empty;
                    try
                    {
                        expression = evaluator.Evaluate(theRuleField.Value, fields);
                    }
                    catch (Exception e)
                    {
                        Config.Err(ErrorCode.InvalidExpression, "CreateQueryData()::invalid expression '" + theRuleField.Value + "'", e);
                    }
                    if (string.IsNullOrEmpty(expression))
                    {
                        // We can discard this condition because it has no sense for matching
                        if (isTextCounterField) // but for counter we must set a criteria for each parameter of criteria pattern
                        {
                            positingConstraint = new KeyValuePair<int, object>(theCaseDefinitionField.FieldNo, "EMPTY");
                        }
                        else if (isNumericCounterField)
                        {
                            positingConstraint = new KeyValuePair<int, object>(theCaseDefinitionField.FieldNo, "<0");
                        }
                        continue;
                    }

                    object value = null;
                    GetFieldValue(theCaseDefinitionField, expression, ref value);
                    values.Add(theCaseDefinitionField.FieldNo, value);
                    Config.Debug($"CreateQueryData()::field {theCaseDefinitionField.Caption} set to {value}", null);
                }
                else if (isTextCounterField)
                {
                    positingConstraint = new KeyValuePair<int, object>(theCaseDefinitionField.FieldNo, "EMPTY");
                }
                else if (isNumericCounterField)
                {
                    positingConstraint = new KeyValuePair<int, object>(theCaseDefinitionField.FieldNo, "<0");
                }
            }
            // Add any constraint due to creator field
            if (values.Count == 0 && positingConstraint.Key > 0)
                values.Add(positingConstraint.Key, positingConstraint.Value);

            return true;
        }

		/// <summary>
		/// Method for creating new index card from category index fields.
		/// </summary>
		/// <param name="rule">the ruleset</param>
		/// <param name="evaluator">the evaluator</param>
		/// <param name="fields">the fields</param>
		/// <param name="theCaseDefinitionId">the Therefore case definition id</param>
		/// <param name="theCaseIndexData">the Therefore case index data</param>
		/// <param name="caseDefinitionIndexFields">the fields</param>
		private bool CreateCaseIndexCard(DrareNo.Therefore.Config.Rule rule, Evaluator evaluator, Dictionary<string, string> fields, int theCaseDefinitionId, ITheIndexData theCaseIndexData, List<IndexField> caseDefinitionIndexFields)
        {
            Logger.TraceVerbose("Therefore.Wrapper.CreateCaseIndexCard::");

            // Get line items
            var lineItems = new SortedDictionary<int, Dictionary<string, string>>(Base.Parser.GetLineItems(fields)); // NOTE the order of the line item set in the table data

            // Collect index data

            // Initialize index data tables
            var theTableHandlers = new Dictionary<int, TheTableDataType>();
            ITheCaseDefinition theCaseDefinition = new TheCaseDefinition();
            Logger.TraceVerbose($"Therefore.CreateCaseIndexCard::loading case definition {theCaseDefinitionId}");
            theCaseDefinition.Load(theCaseDefinitionId, _theServer);
            Logger.TraceVerbose($"Therefore.CreateCaseIndexCard::case definition {theCaseDefinitionId} loaded");		
            var subCaseFieldNo = theCaseDefinition.SubCaseFieldIx;
            foreach (var field in rule.Fields)
            {
                if (!int.TryParse(field.Label, out var theCategoryFieldNo))
                {
                    Config.Err(ErrorCode.InvalidConfiguration, "CreateCaseIndexCard()::invalid configuration: invalid field label", null);
                    return false;
                }

                // Get index field, repeat if external or dependent (set while looping)
                var caseDefinitionIndexField = caseDefinitionIndexFields.Find(f => f.Link == theCategoryFieldNo.ToString());
                if (caseDefinitionIndexField == null)
                {
                    continue;
                }
                if (!int.TryParse(caseDefinitionIndexField.Id, out var theCaseDefinitionFieldNo))
                {
                    Config.Err(ErrorCode.InvalidConfiguration, "CreateCaseIndexCard()::invalid configuration: invalid field id", null);
                    return false;
                }

                // Get evaluated expression
                var text = string.Empty;

                // Get category field
                var theCaseDefinitionField = theCaseDefinition.GetFieldByFieldNo(theCaseDefinitionFieldNo);

                // Proceed table field
                var fkRef = theCaseDefinitionField.BelongsToTable;
                if (fkRef > 0)
                {
                    if (lineItems.Keys.Count > 0)
                    {
                        // Unlike the category card, empty values here are still converted and
                        // written.
                        foreach (var key in lineItems.Keys)
                        {
                            object objValue = null;
                            try
                            {
                                text = evaluator.Evaluate(field.Value, lineItems[key]);
                            }
                            catch (Exception e)
                            {
                                Config.Err(ErrorCode.InvalidExpression, "CreateCaseIndexCard()::invalid expression '" + field.Value + "'", e);
                            }
                            GetFieldValue(theCaseDefinitionField, text, ref objValue);
                            if (!theTableHandlers.ContainsKey(fkRef))
                                theTableHandlers.Add(fkRef, theCaseIndexData.GetTableValue(fkRef));

                            theTableHandlers[fkRef].SetValue(theCaseDefinitionFieldNo, key, objValue);
                        }
                    }
                    else
                    {
                        object objValue = null;
                        try
                        {
                            text = evaluator.Evaluate(field.Value, fields);
                        }
                        catch (Exception e)
                        {
                            Config.Err(ErrorCode.InvalidExpression, "CreateCaseIndexCard()::invalid expression '" + field.Value + "'", e);
                        }
                        GetFieldValue(theCaseDefinitionField, text, ref objValue);
                        if (!theTableHandlers.ContainsKey(fkRef))
                            theTableHandlers.Add(fkRef, theCaseIndexData.GetTableValue(fkRef));

                        theTableHandlers[fkRef].SetValue(theCaseDefinitionFieldNo, 0, objValue);
                    }
                    continue;
                }

                // Proceed value field

                // find value corresponding to configured field
                try
                {
                    text = evaluator.Evaluate(field.Value, fields);
                }
                catch (Exception e)
                {
                    Config.Err(ErrorCode.InvalidExpression, "CreateCaseIndexCard()::invalid expression '" + field.Value + "'", e);
                }

                object value = null;
                GetFieldValue(theCaseDefinitionField, text, ref value);

                // Counter fields are skipped after conversion, so the server numbers them.
                if (theCaseDefinitionField.FieldType == TheCategoryFieldType.NumericCounter || theCaseDefinitionField.FieldType == TheCategoryFieldType.TextCounter)
                {
                    continue;
                }

                if (subCaseFieldNo > 0)
                {
                    var theSubCaseDefinitionField = theCaseDefinition.GetFieldByFieldNo(subCaseFieldNo);
                    var theSubCaseDefinitionId = -1;
                    if (theCaseDefinitionField.FieldNo == subCaseFieldNo) // this field is the sub category field (most cases lead us to this option)
                    {
                        theSubCaseDefinitionId = (int) value;
                    }
                    else if (theSubCaseDefinitionField.IsSingleKeyword && theCaseDefinitionField.BelongsTo == subCaseFieldNo) // this field belongs to sub category field which is an single-keyword (never met this case, but nothing excluded it)
                    {
                        var theSubCaseDefinitionDictionary = new TheKeywordDictionary();
                        theSubCaseDefinitionDictionary.LoadByTypeNo(theSubCaseDefinitionField.TypeNo, _theServer);
                        var theSubCaseDefinitionKeyword = theSubCaseDefinitionDictionary.GetKeyword(text);
                        if (theSubCaseDefinitionKeyword != null)
                            theSubCaseDefinitionId = theSubCaseDefinitionKeyword.ID;
                    }
                    if (theSubCaseDefinitionId >= 0 && !_theServer.HasPermission(TheObjectType.CaseDefinition, theCaseDefinitionId, theSubCaseDefinitionId, ThePermissionType.CategoryArchivePermission))
                    {
                        Config.Err(ErrorCode.PermissionDenied, "Access denied", $"CreateCaseIndexCard()::access denied to sub-case {subCaseFieldNo} in category {theCaseDefinition.Name}", null);
                        return false;
                    }
                }

                theCaseIndexData.SetValueByFieldNo(theCaseDefinitionField.FieldNo, value);
                Config.Debug($"CreateCaseIndexCard()::field {theCaseDefinitionField.Caption} set to {value}", null);
            }
            foreach (var key in theTableHandlers.Keys)
                if (theTableHandlers[key] != null)
                    theCaseIndexData.SetTableValue(key, theTableHandlers[key]);

            // Dependent fields are filled once all case values and tables are set.
            theCaseIndexData.FillDependentFields(_theServer);
            return true;
        }

		/// <summary>
        /// Method for searching document whom the current document should be auto-appended or not.
        /// </summary>
        /// <param name="rule">the rule</param>
        /// <param name="evaluator">the evaluator</param>
        /// <param name="fields">the fields</param>
        /// <param name="theCategoryId">the Therefore category</param>
        /// <param name="caseNo">the Case No.</param>
        /// <param name="theDocumentNo">the document No.</param>
        /// <param name="theAutoAppendMode">the auto append mode</param>
        private bool SearchDocumentForAutoAppend(DrareNo.Therefore.Config.Rule rule, Evaluator evaluator, Dictionary<string, string> fields, int theCategoryId, int caseNo, out int theDocumentNo, out TheAutoAppendMode theAutoAppendMode)
		{
			Logger.TraceVerbose("Therefore.Wrapper.SearchDocumentForAutoAppend::");
			theDocumentNo = 0;

			var theQuery = new TheQuery();
			theQuery.Category.Load(theCategoryId, _theServer);
			// The category's auto-append mode is returned for the caller to apply when a match is
			// found.
			theAutoAppendMode = theQuery.Category.AutoAppendMode;
			for (var i = 0; i < theQuery.Category.FieldCount; i++)
			{
				var theCategoryField = theQuery.Category.GetFieldByIndex(i);
				if (theQuery.Category.IsAutoAppendField(theCategoryField.FieldNo))
				{
					var singleKeyword = false;
					// For a single-keyword auto-append field, the condition goes on the first
					// field that belongs to it. If none exists, the last field in the category is
					// used.
					if (theCategoryField.IsSingleKeyword)
					{
						singleKeyword = true;
						var theParentCategoryField = theCategoryField;
						for (var j = 0; j < theQuery.Category.FieldCount; j++)
						{
							theCategoryField = theQuery.Category.GetFieldByIndex(j);
							if (theCategoryField.BelongsTo == theParentCategoryField.FieldNo)
							{
								break;
							}
						}
					}
					var text = string.Empty;
				    var theField = rule.Fields.Find(f => f.Label == theCategoryField.FieldNo.ToString());
					if (!string.IsNullOrEmpty(theField?.Value))
					{
						// evaluate expression from config
						try
						{
							text = evaluator.Evaluate(theField.Value, fields);
						}
						catch (Exception e)
						{
							Config.Err(ErrorCode.InvalidExpression, "Invalid expression", "SearchDocumentForAutoAppend()::invalid expression '" + theField.Value + "'", e);
						    return false;
						}
					}

					// override query value with special field name
					if ("CaseNo".Equals(theCategoryField.ColName) && caseNo != -1)
					{
					    text = $"{caseNo}";
					}

					// for empty values...
					if (string.IsNullOrEmpty(text))
					{
						// ... nothing to do if the related field is a keyword
						if (singleKeyword)
						{
							Config.Err(ErrorCode.InvalidExpression, "SearchDocumentForAutoAppend()::document for auto-append cannot be identified (empty keyword)", null);
						    return false;
						}
						// NOTE we can query empty field only for some data type
						switch (theCategoryField.FieldType)
						{
							case TheCategoryFieldType.DateField:
								Config.Err(ErrorCode.InvalidExpression, "SearchDocumentForAutoAppend()::document for auto-append cannot be identified (empty date)", null);
							    return false;
							case TheCategoryFieldType.NumericCounter:
							    text = "<0";
								break;
							case TheCategoryFieldType.LogicalField:
							    text = "";
								break;
							default:
							    text = "EMPTY";
								break;
						}
					}
					else
					{
						object fieldValue = null;
						switch (theCategoryField.FieldType)
						{
							case TheCategoryFieldType.DateField:
								GetFieldValue(theCategoryField, text, ref fieldValue);
								// Dates and money are turned back into current culture text for
								// the query condition.
								text = ((DateTime)fieldValue).ToShortDateString();
								break;
							case TheCategoryFieldType.MoneyField:
								GetFieldValue(theCategoryField, text, ref fieldValue);
								text = ((double)fieldValue).ToString(CultureInfo.CurrentCulture);
								break;
							case TheCategoryFieldType.LogicalField:
								GetFieldValue(theCategoryField, text, ref fieldValue);
								text = fieldValue.ToString();
								break;
						}
					}
					theQuery.SelectFields.Add(theCategoryField);
				    theQuery.Conditions.Add(theCategoryField.FieldNo, text);
				}
			}
			// ...execute if we have something to find....
			if (theQuery.Conditions.Count > 0)
			{
				var theQueryResult = theQuery.Execute(_theServer);
				if (theQueryResult != null)
				{
					// ...find nothing
					if (theQueryResult.Count == 0)
					{
					    return true;
					}
					// ...find something unique: get document No.
					if (theQueryResult.Count == 1)
					{
						theDocumentNo = theQueryResult[0].DocNo;
					    return true;
					}
					// ...find something not unique
					Config.Err(ErrorCode.InvalidConfiguration, "Invalid configuration", "SearchDocumentForAutoAppend()::document for auto-append cannot be uniquely identified", null);
				    return false;
				}
			}

		    return true;
		}

		#endregion

		#region GetsAndSets

		/// <summary>
		/// Method for getting a folder id.
		/// </summary>
		/// <param name="id">The folder node id</param>
		/// <param name="theFolderId">the Therefore folder id</param>
		/// <returns></returns>
		private bool TryGetTheFolderId(string id, out int theFolderId)
		{
			if (string.IsNullOrEmpty(id))
			{
				// An empty id stands for the root folder, number 0.
				theFolderId = 0;
				return true;
			}
			return int.TryParse(id, out theFolderId);
		}

		/// <summary>
		/// Method for getting a category id.
		/// </summary>
		/// <param name="id">The category node id</param>
		/// <param name="theCatId">the Therefore category id</param>
		/// <returns></returns>
		private bool TryGetTheCategoryId(string id, out int theCatId)
		{
			theCatId = -1;
			id = id.Trim();
			if (string.IsNullOrEmpty(id))
				return false;
			if (!id.EndsWith("@"))
				return false;

			// "5@" gives category 5. Anything before the '@' that is not an integer fails the
			// parse.
			return int.TryParse(id.Substring(0, id.Length - 1), out theCatId);
		}

        /// <summary>
		/// Method for getting a case definition id.
		/// </summary>
		/// <param name="id">The case definition id</param>
		/// <param name="theCaseDefId">the Therefore case definition id</param>
		/// <returns></returns>
		private bool TryGetTheCaseDefinitionId(string id, out int theCaseDefId)
        {
            theCaseDefId = -1;
            if (!IsCaseEnabled())
                return false;

            if (string.IsNullOrEmpty(id))
                return false;

            if (!id.StartsWith("@"))
                return false;

            // Returns false while the case feature is off, so every case-shaped id is rejected on
            // servers below major version 12.
            return int.TryParse(id.Substring(1), out theCaseDefId);
        }

        /// <summary>
        /// Method for getting a case id.
        /// </summary>
        /// <param name="id">The case node id</param>
        /// <param name="theCaseId">the Therefore case id</param>
        /// <param name="theCaseDefId">the Therefore case definition id</param>
        /// <returns></returns>
        private bool TryGetTheCaseId(string id, out int theCaseId, out int theCaseDefId)
        {
            theCaseId = -1;
            theCaseDefId = -1;
            if (!IsCaseEnabled())
                return false;

            if (string.IsNullOrEmpty(id))
                return false;

            if (!id.StartsWith("@"))
                return false;

            // The search starts at 1 to skip the leading '@'. For "@7@9" index is 2, so the case
            // is "7" and "@9" is parsed as the case definition.
            var index = id.IndexOf("@", 1, StringComparison.Ordinal);
            if (index > 0)
                return int.TryParse(id.Substring(1, index - 1), out theCaseId) && TryGetTheCaseDefinitionId(id.Substring(index), out theCaseDefId);

            return false;
        }

        /// <summary>
        /// Method for getting a case category id.
        /// </summary>
        /// <param name="id">The case category node id</param>
        /// <param name="theCatId">the Therefore category id</param>
        /// <param name="theCaseId">the Therefore case id</param>
        /// <param name="theCaseDefId">the Therefore case definition id</param>
        /// <returns></returns>
        private bool TryGetTheCaseCategoryId(string id, out int theCatId, out int theCaseId, out int theCaseDefId)
        {
            theCatId = -1;
            theCaseId = -1;
            theCaseDefId = -1;
            id = id.Trim();
            if (string.IsNullOrEmpty(id))
                return false;

            var index = id.IndexOf("@", StringComparison.Ordinal);
            // For "5@@7@9" index is 1, so the category is 5 and the rest, "@7@9", must parse as a
            // case id.
            if (index > 0)
                return int.TryParse(id.Substring(0, index), out theCatId) && TryGetTheCaseId(id.Substring(index+1), out theCaseId, out theCaseDefId);

            return false;
        }

        /// <summary>
        /// Method for getting a case definition category id.
        /// </summary>
        /// <param name="id">The category node id</param>
        /// <param name="theCatId">the Therefore category id</param>
        /// <param name="theCaseDefId">the Therefore case definition id</param>
        /// <returns></returns>
        private bool TryGetTheCaseDefCategoryId(string id, out int theCatId, out int theCaseDefId)
        {
            theCatId = -1;
            theCaseDefId = -1;
            id = id.Trim();
            if (string.IsNullOrEmpty(id))
                return false;

            var index = id.IndexOf("@", StringComparison.Ordinal);
            // For "5@@9" the category is 5 and "@9" is the case definition. A plain category "5@"
            // leaves an empty rest, which fails the case definition parse.
            if (index > 0)
                return int.TryParse(id.Substring(0, index), out theCatId) && TryGetTheCaseDefinitionId(id.Substring(index+1), out theCaseDefId);

            return false;
        }

        /// <summary>
		/// Method for getting a category document id.
		/// </summary>
		/// <param name="id">The document node id</param>
		/// <param name="theDocId">the Therefore document id</param>
		/// <param name="theCatId">the Therefore category id</param>
		/// <returns></returns>
		private bool TryGetTheCategoryDocumentId(string id, out int theDocId, out int theCatId)
		{
			theDocId = -1;
			theCatId = -1;
			id = id.Trim();
			if (string.IsNullOrEmpty(id))
				return false;
			if (!id.EndsWith("@"))
				return false;

			// For "12@5@" the document is 12 and the text after the first '@', "5@", must parse as
			// a plain category id.
			return int.TryParse(id.Substring(0, id.IndexOf("@", StringComparison.Ordinal)), out theDocId) && TryGetTheCategoryId(id.Substring(id.IndexOf("@", StringComparison.Ordinal) + 1), out theCatId);
		}

        /// <summary>
        /// Method for getting a case category document id.
        /// </summary>
        /// <param name="id">The Document node id</param>
        /// <param name="theDocId">the Therefore document id</param>
        /// <param name="theCatId">the Therefore category id</param>
        /// <param name="theCaseId">the Therefore case id</param>
        /// <param name="theCaseDefId">the Therefore case definition id</param>
        /// <returns></returns>
        private bool TryGetTheCaseCategoryDocumentId(string id, out int theDocId, out int theCatId, out int theCaseId, out int theCaseDefId)
        {
            theDocId = -1;
            theCatId = -1;
            theCaseId = -1;
            theCaseDefId = -1;
            id = id.Trim();
            if (string.IsNullOrEmpty(id))
                return false;

            // Case category documents start with a document number and never end with '@'. These
            // two checks keep "@..." case ids and "...@" category document ids out of this parser.
            if (id.StartsWith("@"))
                return false;

            if (id.EndsWith("@"))
                return false;

            // For "12@5@@7@9" the document is 12 and "5@@7@9" must parse as a case category.
            return int.TryParse(id.Substring(0, id.IndexOf("@", StringComparison.Ordinal)), out theDocId) && TryGetTheCaseCategoryId(id.Substring(id.IndexOf("@", StringComparison.Ordinal) + 1), out theCatId, out theCaseId, out theCaseDefId);
        }

        #endregion

        #region Mappers

        /// <summary>
		/// Method for getting a folder id.
		/// </summary>
		/// <param name="theFolderId"></param>
		/// <returns></returns>
		private string GetFolderId(int theFolderId)
		{
			return $"{theFolderId}";
		}

		/// <summary>
		/// Method for getting a case definition id.
		/// </summary>
		/// <param name="theCaseDefId"></param>
		/// <returns></returns>
		private string GetCaseDefId(int theCaseDefId)
		{
			return $"@{theCaseDefId}";
		}

		/// <summary>
		/// Method for getting a case id.
		/// </summary>
		/// <param name="theCaseId"></param>
		/// <param name="theCaseDefId"></param>
		/// <returns></returns>
		private string GetCaseId(int theCaseId, int theCaseDefId)
		{
			// A case id is "@" + case No. + case definition id. For case 7 of definition 9 this
			// gives "@7@9".
			return $"@{theCaseId}{GetCaseDefId(theCaseDefId)}";
		}

		/// <summary>
		/// Method for getting a category id.
		/// </summary>
		/// <param name="theCatId"></param>
		/// <returns></returns>
		internal string GetCategoryId(int theCatId)
		{
			return $"{theCatId}@";
		}

		/// <summary>
		/// Method for getting a case category id.
		/// </summary>
		/// <param name="theCatId"></param>
		/// <param name="theCaseId"></param>
		/// <param name="theCaseDefId"></param>
		/// <returns></returns>
		private string GetCaseCategoryId(int theCatId, int theCaseId, int theCaseDefId)
		{
			// For category 5 in case 7 of definition 9 this gives "5@@7@9".
			return GetCategoryId(theCatId) + GetCaseId(theCaseId, theCaseDefId);
		}

		/// <summary>
		/// Method for getting a category document id.
		/// </summary>
		/// <param name="theDocId"></param>
		/// <param name="theCatId"></param>
		/// <returns></returns>
		private string GetCategoryDocumentId(int theDocId, int theCatId)
		{
			// For document 12 in category 5 this gives "12@5@".
			return $"{theDocId}@{GetCategoryId(theCatId)}";
		}

        /// <summary>
        /// Method for getting a case category document id.
        /// </summary>
        /// <param name="theDocId"></param>
        /// <param name="theCatId"></param>
        /// <param name="theCaseId"></param>
        /// <param name="theCaseDefId"></param>
        /// <returns></returns>
        private string GetCaseCategoryDocumentId(int theDocId, int theCatId, int theCaseId, int theCaseDefId)
        {
            // For document 12 in that case category this gives "12@5@@7@9".
            return $"{theDocId}@{GetCaseCategoryId(theCatId, theCaseId, theCaseDefId)}";
        }

        /// <summary>
		/// Method for getting a category object type id.
		/// </summary>
		/// <param name="theCatId"></param>
		/// <returns></returns>
		private string GetCategoryObjectTypeId(int theCatId)
		{
			// This uses the same format as GetCategoryId, so category node ids and object type ids
			// can be used in place of each other.
			return $"{theCatId}@";
		}

        /// <summary>
		/// Method for getting a case definition object type id.
		/// </summary>
		/// <param name="theCaseDefId"></param>
		/// <returns></returns>
		private string GetCaseDefObjectTypeId(int theCaseDefId)
        {
            return $"@{theCaseDefId}";
        }

        /// <summary>
        /// Method for getting a case category object type id.
        /// </summary>
        /// <param name="theCatId"></param>
        /// <param name="theCaseDefId"></param>
        /// <returns></returns>
        private string GetCaseDefCategoryObjectTypeId(int theCatId, int theCaseDefId)
        {
            // For category 5 in case definition 9 this gives "5@@9". This is also the format that
            // TryGetTheCaseDefCategoryId reads back.
            return $"{GetCategoryObjectTypeId(theCatId)}{GetCaseDefObjectTypeId(theCaseDefId)}";
        }

		#endregion

		#region Tools
		/// <summary>
		/// Method for getting the node type
		/// </summary>
		/// <param name="id"></param>
		/// <returns></returns>
		private static TheNodeType GetTheNodeType(string id)
		{
			if (string.IsNullOrEmpty(id))
				id = "0";

			// Node ids are told apart by how many '@' they hold and where they sit. Folder "3" has
			// none; category "5@" has one at the end; case definition "@9" has one at the start;
			// case "@7@9" and category document "12@5@" have two; case category "5@@7@9" has
			// three; case category document "12@5@@7@9" has four. A trailing ":n" picks stream n
			// of a document.
			if (id.Contains("@"))
			{
				var n = 0;
				var i = 0;
				while ((i = id.IndexOf("@", i, StringComparison.Ordinal)) >= 0)
				{
					n++;
					i++;
				}

				// With one '@' that is neither first nor last, for example "5@9", none of the
				// branches match and the id falls through to Unsupported.
				if (n == 1)
				{
					if (id.StartsWith("@"))
						return TheNodeType.CaseDefinition;

					if (id.EndsWith("@"))
						return TheNodeType.Category;
				}
				else if (n == 2)
				{
					if (id.StartsWith("@"))
						return TheNodeType.Case;

					if (id.EndsWith("@"))
						return TheNodeType.CategoryDocument;

					// "12@5@:0" has two '@' but ends with the stream index, so it is not caught by
					// the EndsWith test above and is classed as a category document file.
					if (id.Contains(":"))
						return TheNodeType.CategoryDocumentFile;
				}
				else if (n == 3)
				{
					// Any id with three '@' is taken as a case category, with no further shape
					// check. The TryGet parsers reject ids that do not match.
					return TheNodeType.CaseCategory;
				}
				else if (n == 4)
				{
					if (id.Contains(":"))
						return TheNodeType.CaseCategoryDocumentFile;

					return TheNodeType.CaseCategoryDocument;
				}
			}
			else
			{
				return TheNodeType.Folder;
			}

			return TheNodeType.Unsupported;
		}
		#endregion

		#endregion
		#endregion
		#endregion

		#region Nested type: TheFieldMapper

		private class TheFieldMapper : IndexField
		{
            private readonly Wrapper _owner;

            public static bool Ignore(ITheCategoryField theCategoryField)
		    {
		        // Labels, tables, images, hidden single keywords and the hidden CaseNo foreign
		        // field are never offered as index fields.
		        if (theCategoryField.FieldType == TheCategoryFieldType.LabelField || theCategoryField.FieldType == TheCategoryFieldType.TableField || theCategoryField.FieldType == TheCategoryFieldType.ImageField)
		            return true;
		        if (theCategoryField.FieldType == TheCategoryFieldType.CustomField)
		        {
		            if (theCategoryField.IsSingleKeyword && !theCategoryField.Visible)
		                return true;
		            if (theCategoryField.IsForeignDatatype && !theCategoryField.Visible && theCategoryField.IndexDataFieldName.Equals("CaseNo", StringComparison.InvariantCultureIgnoreCase))
		                return true;
		        }
		        return false;
		    }

            /// <summary>
		    /// Constructor for category index field.
		    /// </summary>
		    /// <param name="owner"></param>
		    /// <param name="theCategory">The Therefore category</param>
		    /// <param name="theCaseDefinition">The Therefore case definition</param>
		    /// <param name="theCategoryField">The Therefore category field</param>
		    /// <param name="theCaseDefinitionFields">The Therefore case definition fields</param>
		    public TheFieldMapper(Wrapper owner, ITheCategory theCategory, ITheCaseDefinition theCaseDefinition, ITheCategoryField theCategoryField, List<ITheCategoryField> theCaseDefinitionFields)
			{
			    if (Ignore(theCategoryField))
			    {
			        // Callers catch NotSupportedException to skip ignored fields.
			        throw new NotSupportedException();
			    }

                _owner = owner;

                // Initializing index field mapping
                Id = theCategoryField.FieldNo.ToString();
				Type = GetType(theCategory, theCategoryField);
				// Table columns are named "Table#Column" from the table field's caption.
				Name = BelongsToTable(theCategoryField) ? theCategory.GetFieldByFieldNo(theCategoryField.BelongsToTable).Caption + "#" + theCategoryField.Caption : theCategoryField.Caption;
				Multiline = false;
				Multiple = theCategoryField.IsMultipleKeyword;
				// Auto-append fields are marked Unique, because they identify the document to
				// append to.
				Unique = theCategory.IsAutoAppendField(theCategoryField.FieldNo);
				Hidden = !theCategoryField.Visible;
				Dependent = IsDependent(theCategory, theCategoryField);
				External = IsExternal(theCategory, theCategoryField);
				Forbidden = IsForbidden(theCategory, theCategoryField);
				Language = "";
				Link = GetLink(theCategory, theCategoryField, theCaseDefinitionFields);
				List = Type == "List" ? GetList(theCategory, theCategoryField, theCaseDefinition) : "";
				Required = IsMandatory(theCategoryField, theCaseDefinitionFields);
				Value = "";
			}

            /// <summary>
            /// Constructor for case definition category index field.
            /// </summary>
            /// <param name="owner"></param>
            /// <param name="theCaseDefinition">The Therefore case definition</param>
            /// <param name="theCaseDefinitionField">The Therefore case definition field</param>
            /// <param name="link">The link to category index field</param>
            public TheFieldMapper(Wrapper owner, ITheCaseDefinition theCaseDefinition, ITheCategoryField theCaseDefinitionField, string link)
            {
                _owner = owner;

                // Initializing index field mapping
                Id = theCaseDefinitionField.FieldNo.ToString();
                Type = GetType(theCaseDefinition, theCaseDefinitionField);
                Name = BelongsToTable(theCaseDefinitionField) ? theCaseDefinition.GetFieldByFieldNo(theCaseDefinitionField.BelongsToTable).Caption + "#" + theCaseDefinitionField.Caption : theCaseDefinitionField.Caption;
                Multiline = false;
                Multiple = theCaseDefinitionField.IsMultipleKeyword;
                Unique = false;
                Hidden = !theCaseDefinitionField.Visible;
                Dependent = IsDependent(theCaseDefinition, theCaseDefinitionField);
                External = IsExternal(theCaseDefinition, theCaseDefinitionField);
                Forbidden = false;
                Language = "";
                Link = link;
                List = Type == "List" ? GetList(theCaseDefinition, theCaseDefinitionField) : "";
                Required = IsMandatory(theCaseDefinitionField);
                Value = "";
            }

            /// <summary>
            /// Method for getting type of category fields (UI object type). Here is the conversion between TD category field type and dataconnector type.
            /// </summary>
            /// <param name="theCategory"></param>
            /// <param name="theCategoryField"></param>
            /// <returns></returns>
            private static string GetType(ITheCategory theCategory, ITheCategoryField theCategoryField)
			{
				var objectType = "Custom";

				switch (theCategoryField.FieldType)
				{
					case TheCategoryFieldType.DateField:
						objectType = "DateTime";
						break;

					case TheCategoryFieldType.IntField:
					case TheCategoryFieldType.NumericCounter:
						objectType = "Integer";
						break;

					case TheCategoryFieldType.LogicalField:
						objectType = "Boolean";
						break;

					case TheCategoryFieldType.MoneyField:
						objectType = "Money";
						break;

					case TheCategoryFieldType.StringField:
					case TheCategoryFieldType.TextCounter:
						objectType = "String";
						break;
				}

				if (IsList(theCategory, theCategoryField))
					objectType = "List";

				return objectType;
			}

			/// <summary>
			/// Method for detecting field lookup belongs to list.
			/// </summary>
			/// <param name="theCategory"></param>
			/// <param name="theCategoryField"></param>
			/// <returns></returns>
			private static bool IsList(ITheCategory theCategory, ITheCategoryField theCategoryField)
			{
				// A field is shown as a list when it is a multi-keyword, belongs to another field,
				// is a visible foreign type, or is the sub-category field.
				if (theCategoryField.IsMultipleKeyword)
					return true;

				if (theCategoryField.BelongsTo > 0)
					return true;

				if (theCategoryField.IsForeignDatatype && theCategoryField.Visible)
					return true;

				if (theCategoryField.FieldNo == theCategory.SubCtgryFieldIx)
					return true;

				return false;
			}

            /// <summary>
			/// Method for getting type of case definition fields (UI object type). Here is the conversion between TD case definition field type and dataconnector type.
			/// </summary>
			/// <param name="theCaseDefinition"></param>
			/// <param name="theCaseDefinitionField"></param>
			/// <returns></returns>
			private static string GetType(ITheCaseDefinition theCaseDefinition, ITheCategoryField theCaseDefinitionField)
            {
                var objectType = "Custom";

                switch (theCaseDefinitionField.FieldType)
                {
                    case TheCategoryFieldType.DateField:
                        objectType = "DateTime";
                        break;

                    case TheCategoryFieldType.IntField:
                    case TheCategoryFieldType.NumericCounter:
                        objectType = "Integer";
                        break;

                    case TheCategoryFieldType.LogicalField:
                        objectType = "Boolean";
                        break;

                    case TheCategoryFieldType.MoneyField:
                        objectType = "Money";
                        break;

                    case TheCategoryFieldType.StringField:
                    case TheCategoryFieldType.TextCounter:
                        objectType = "String";
                        break;
                }

                if (IsList(theCaseDefinition, theCaseDefinitionField))
                    objectType = "List";

                return objectType;
            }

            /// <summary>
			/// Method for detecting case definition field lookup belongs to list.
			/// </summary>
			/// <param name="theCaseDefinition"></param>
			/// <param name="theCaseDefinitionField"></param>
			/// <returns></returns>
			private static bool IsList(ITheCaseDefinition theCaseDefinition, ITheCategoryField theCaseDefinitionField)
            {
                if (theCaseDefinitionField.IsMultipleKeyword)
                    return true;

                if (theCaseDefinitionField.BelongsTo > 0)
                    return true;

                if (theCaseDefinitionField.IsForeignDatatype && theCaseDefinitionField.Visible)
                    return true;

                if (theCaseDefinitionField.FieldNo == theCaseDefinition.SubCaseFieldIx)
                    return true;

                return false;
            }

			/// <summary>
			/// Method for detecting if index field belongs to a external table of category.
			/// </summary>
			/// <param name="theCategoryField"></param>
			/// <returns></returns>
			private static bool BelongsToTable(ITheCategoryField theCategoryField)
			{
				try
				{
					return theCategoryField.BelongsToTable > 0;
				}
				catch (Exception e)
				{
				    Logger.TraceException(e);
				}

				return false;
			}

			/// <summary>
			/// Method for detecting if index field is a dependent field of a parent index field.
			/// </summary>
			/// <param name="theCategory">The Therefore category</param>
			/// <param name="theCategoryField">The Therefore category field</param>
			/// <returns></returns>
			private static bool IsDependent(ITheCategory theCategory, ITheCategoryField theCategoryField)
			{
				// A field is dependent when its parent is not a single keyword, or when that
				// single keyword itself belongs to another field.
				if (theCategoryField.BelongsTo > 0)
				{
					var theParentCategoryField = theCategory.GetFieldByFieldNo(theCategoryField.BelongsTo);
					if (theParentCategoryField != null)
					{
						// although TF fields have a BelongsTo property to themselves (e.g. integer with hierarchy on itself), this doesn't mean they are dependents
						if (!theParentCategoryField.IsSingleKeyword)
							return true;

						// for 'complex' keywords, need to check further up, e.g. KEYWORD AB (text with hierarchy) - depends on KEYWORD A (keyword) - also belongs to KEYWORD ABC (keyword) but not to KEYWORD ABD (keyword)
						if (theParentCategoryField.BelongsTo > 0)
						{
							var theOtherParentCategoryField = theCategory.GetFieldByFieldNo(theParentCategoryField.BelongsTo);
							if (theOtherParentCategoryField != null)
							{
								return true;
							}
						}
					}
				}

				return false;
			}

            /// <summary>
			/// Method for detecting if case definition field is a dependent field of a parent case definition field.
			/// </summary>
			/// <param name="theCaseDefinition">The Therefore case definition</param>
			/// <param name="theCaseDefinitionField">The Therefore case definition field</param>
			/// <returns></returns>
			private static bool IsDependent(ITheCaseDefinition theCaseDefinition, ITheCategoryField theCaseDefinitionField)
            {
                if (theCaseDefinitionField.BelongsTo > 0)
                {
                    var theParentCaseDefinitionField = theCaseDefinition.GetFieldByFieldNo(theCaseDefinitionField.BelongsTo);
                    if (theParentCaseDefinitionField != null)
                    {
                        // although TF fields have a BelongsTo property to themselves (e.g. integer with hierarchy on itself), this doesn't mean they are dependents
                        if (!theParentCaseDefinitionField.IsSingleKeyword)
                            return true;
                    }
                }

                return false;
            }

            /// <summary>
			/// Method for detecting if index field is an external field of a parent index field.
			/// </summary>
			/// <param name="theCategory">The Therefore category</param>
			/// <param name="theCategoryField">The Therefore category field</param>
			/// <returns></returns>
			private static bool IsExternal(ITheCategory theCategory, ITheCategoryField theCategoryField)
			{
				// Table columns and fields below a foreign type parent, other than CaseNo, are
				// external.
				if (theCategoryField.BelongsToTable > 0)
				{
					return true;
				}

                if (theCategoryField.BelongsTo <= 0) return false;
                {
                    var theParentCategoryField = theCategory.GetFieldByFieldNo(theCategoryField.BelongsTo);
                    return theParentCategoryField != null && theParentCategoryField.IsForeignDatatype && !IsCaseNo(theParentCategoryField);
                }
            }

            /// <summary>
			/// Method for detecting if case definition field is an external field of a parent case definition field.
			/// </summary>
			/// <param name="theCaseDefinition">The Therefore case definition</param>
			/// <param name="theCaseDefinitionField">The Therefore case definition field</param>
			/// <returns></returns>
			private static bool IsExternal(ITheCaseDefinition theCaseDefinition, ITheCategoryField theCaseDefinitionField)
            {
                if (theCaseDefinitionField.BelongsToTable > 0)
                {
                    return true;
                }

                if (theCaseDefinitionField.BelongsTo <= 0) return false;
                {
                    var theParentCaseDefinitionField = theCaseDefinition.GetFieldByFieldNo(theCaseDefinitionField.BelongsTo);
                    return theParentCaseDefinitionField != null && theParentCaseDefinitionField.IsForeignDatatype && !IsCaseNo(theParentCaseDefinitionField);
                }
            }


            /// <summary>
            /// Method for detecting if index field is a need value. Used for configuration UI.
            /// </summary>
            /// <param name="theCategoryField"></param>
            /// <param name="theCaseDefinitionFields"></param>
            /// <returns></returns>
            private bool IsMandatory(ITheCategoryField theCategoryField, List<ITheCategoryField> theCaseDefinitionFields)
			{
				// NOTE counter fields are not a need value

				if (theCategoryField.FieldType == TheCategoryFieldType.NumericCounter
					|| theCategoryField.FieldType == TheCategoryFieldType.TextCounter)
					return false;

				// A category field linked to a case definition counter is not required, since the
				// server fills the counter.
				if (string.IsNullOrEmpty(Link) || theCaseDefinitionFields == null) return theCategoryField.Mandatory;
			    var fieldNo = Convert.ToInt32(Link);
			    var theCaseDefinitionField = theCaseDefinitionFields.Find(f => f.FieldNo == fieldNo);
			    if (theCaseDefinitionField != null &&
			        (theCaseDefinitionField.FieldType == TheCategoryFieldType.NumericCounter || theCaseDefinitionField.FieldType == TheCategoryFieldType.TextCounter))
			        return false;

			    return theCategoryField.Mandatory;
			}

            /// <summary>
            /// Method for detecting if index field is a need value. Used for configuration UI.
            /// </summary>
            /// <param name="theCaseDefinitionField"></param>
            /// <returns></returns>
            private static bool IsMandatory(ITheCategoryField theCaseDefinitionField)
            {
                // NOTE counter fields are not a need value

                if (theCaseDefinitionField.FieldType == TheCategoryFieldType.NumericCounter
                    || theCaseDefinitionField.FieldType == TheCategoryFieldType.TextCounter)
                    return false;

                return theCaseDefinitionField.Mandatory;
            }

			/// <summary>
			/// Method for detecting if index field is forbidden. Used for configuration UI.
			/// </summary>
			/// <param name="theCategory"></param>
			/// <param name="theCategoryField"></param>
			/// <returns></returns>
			private static bool IsForbidden(ITheCategory theCategory, ITheCategoryField theCategoryField)
			{
                // Counters are forbidden unless they are auto-append fields. Hidden single
                // keywords and CaseNo fields are always forbidden.
                return ((theCategoryField.FieldType == TheCategoryFieldType.NumericCounter && !theCategory.IsAutoAppendField(theCategoryField.FieldNo))
                    || (theCategoryField.FieldType == TheCategoryFieldType.TextCounter && !theCategory.IsAutoAppendField(theCategoryField.FieldNo))
                    || (theCategoryField.IsSingleKeyword && !theCategoryField.Visible) || IsCaseNo(theCategoryField));
			}

            private static bool IsCaseNo(ITheCategoryField theCategoryField)
            {
                return theCategoryField.IsForeignDatatype && theCategoryField.TypeGroup == TheTypeGroup.CaseDefinitionTypeGroup;
            }

            /// <summary>
            /// Method for getting link for index field list value. Used for configuration UI.
            /// </summary>
            /// <param name="theCategory"></param>
            /// <param name="theCategoryField"></param>
            /// <param name="theCaseDefinition"></param>
            /// <returns></returns>
            private string GetList(ITheCategory theCategory, ITheCategoryField theCategoryField, ITheCaseDefinition theCaseDefinition)
			{
			    // The list link reuses the GetList id format: "5@/3" for a category, or "5@@9/3"
			    // inside a case definition.
			    return theCaseDefinition == null ? $"{_owner.GetCategoryId(theCategory.CtgryNo)}/{theCategoryField.FieldNo}" : $"{_owner.GetCaseDefCategoryObjectTypeId(theCategory.CtgryNo, theCaseDefinition.CaseDefinitionNo)}/{theCategoryField.FieldNo}";
			}

            /// <summary>
			/// Method for getting link for index field list value. Used for configuration UI.
			/// </summary>
			/// <param name="theCaseDefinition"></param>
			/// <param name="theCaseDefinitionField"></param>
			/// <returns></returns>
			private string GetList(ITheCaseDefinition theCaseDefinition, ITheCategoryField theCaseDefinitionField)
            {
                return $"{_owner.GetCaseDefId(theCaseDefinition.CaseDefinitionNo)}/{theCaseDefinitionField.FieldNo}";
            }

            /// <summary>
            /// Method for getting link to category index field.
            /// </summary>
            /// <param name="theCategory"></param>
            /// <param name="theCategoryField"></param>
            /// <param name="theCaseDefinitionFields"></param>
            private static string GetLink(ITheCategory theCategory, ITheCategoryField theCategoryField, List<ITheCategoryField> theCaseDefinitionFields)
			{
				// The BelongsTo chain is walked up through single keywords until a field that is
				// not a keyword, or nothing, is reached.
				var fieldNo = theCategoryField.BelongsTo;
				var theParentCategoryField = theCategoryField;
				ITheCategoryField ctgryField = null;
				var res = "";
				while (fieldNo > 0)
				{
					if (ctgryField != null) theParentCategoryField = ctgryField;
					ctgryField = theCategory.GetFieldByFieldNo(fieldNo);
					if (ctgryField != null)
					{
						if (ctgryField.IsSingleKeyword)
							fieldNo = ctgryField.BelongsTo;
						else
							fieldNo = 0;
					}
				}

				// Under a case definition type, the link is the case definition field with the
				// same column. Failing that, it is the field with the same foreign column whose
				// parent matches this field's parent.
				if (ctgryField != null && ctgryField.TypeGroup == TheTypeGroup.CaseDefinitionTypeGroup)
				{
					var theCaseDefinitionField = theCaseDefinitionFields.Find(f => f.ColName == theCategoryField.ForeignCol);
                    if (theCaseDefinitionField != null)
                        res = theCaseDefinitionField.FieldNo.ToString();
                    else
                    {
                        theCaseDefinitionField = theCaseDefinitionFields.Find(f => f.ForeignCol == theCategoryField.ForeignCol && theCaseDefinitionFields.Exists(p => p.FieldNo == f.BelongsTo && p.ColName == theParentCategoryField.ForeignCol));
                        if (theCaseDefinitionField != null)
                            res = theCaseDefinitionField.FieldNo.ToString();
                    }
				}

                // With no case link, a field whose top parent is not a keyword links to its direct
                // parent's number.
                if (ctgryField != null && string.IsNullOrEmpty(res) && !ctgryField.IsSingleKeyword)
                    res = theCategoryField.BelongsTo.ToString();

				return res;
			}
		}
		#endregion
	}
}
