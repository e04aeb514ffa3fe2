/*
 * Maps each document-object operation of a remote database onto a single request sent through one
 * shared ConnectionWeb. Each method picks a route template under
 * /database/code({database})/dcobject. It then passes parallel arrays of placeholder names and
 * values and, for GETs, of query names and values, and asks the connection for a reply of the
 * generic type it names. Reads use SendGet, most writes use SendPost or SendPostMultipart, and
 * removals use SendDelete. The three ...ToFile helpers are the only members with their own logic:
 * they call the matching Download method and write its BinaryData to disk. The class holds nothing
 * but the connection, so no call depends on an earlier one having been made.
 */
using System;
using System.IO;
using System.Collections.Generic;
using Newtonsoft.Json;
using TorroVan.LowLevel;
using TorroVan.Messages;
using TorroVan.Types;

namespace TorroVan.Services.Proprietary
{
	/// <summary>
	/// Implements both service interfaces purely by route mapping; its only state is the connection
	/// given to the constructor, which every method shares.
	/// </summary>
	internal sealed class DCObjectProprietaryService : IDCObjectService, IService
	{
		/// <summary>
		/// Stores the connection as given with no null check, so a null connection only fails when
		/// the first method dereferences it.
		/// </summary>
		public DCObjectProprietaryService(ConnectionWeb pConnection)
		{
			Connection = pConnection;
		}

		/// <summary>
		/// Read-only after construction. No method here passes a name or value for the {database}
		/// placeholder; this class only gives values to the placeholders listed in each call's name
		/// array.
		/// </summary>
		public ConnectionWeb Connection { get; }

		/// <summary>
		/// The four arrays are, in order, route placeholder names, their values, query parameter
		/// names and their values, matched by position. All are empty here because the only
		/// placeholder in the route is {database}.
		/// </summary>
		public MCode GetRoot() => Connection.SendGet<MCode>(
			"/database/code({database})/dcobject/root",
			new string[] { },
			new IMessage[] { },
			new string[] { },
			new IMessage[] { }
		);

		/// <summary>
		/// Same empty-argument shape as GetRoot, on the home route. The reply is only an MCode;
		/// pass it to Load or LoadShortInfo to read the object's details.
		/// </summary>
		public MCode GetHome() => Connection.SendGet<MCode>(
			"/database/code({database})/dcobject/home",
			new string[] { },
			new IMessage[] { },
			new string[] { },
			new IMessage[] { }
		);

		/// <summary>
		/// Same shape again. The route segment is predefinedqueriesroot, and the reply is again a
		/// bare code rather than any query data.
		/// </summary>
		public MCode GetPredefinedSavedQueries() => Connection.SendGet<MCode>(
			"/database/code({database})/dcobject/predefinedqueriesroot",
			new string[] { },
			new IMessage[] { },
			new string[] { },
			new IMessage[] { }
		);

		/// <summary>
		/// Multipart POST with the definition as body and no route arguments. It takes the same
		/// input type as Create but returns MDCObjectBaseCreateData instead of a code.
		/// </summary>
		public MDCObjectBaseCreateData PrepareCreate(MDCObjectCreateData pDefinition) => Connection.SendPostMultipart<MDCObjectBaseCreateData>(
			"/database/code({database})/dcobject/prepareCreate",
			new string[] { },
			new IMessage[] { },
			pDefinition
		);

		/// <summary>
		/// Posts to the bare collection route. Count and every unified Search method send GETs to
		/// this same route, so the verb alone separates creating from searching.
		/// </summary>
		public MCode Create(MDCObjectCreateData pDefinition) => Connection.SendPostMultipart<MCode>(
			"/database/code({database})/dcobject",
			new string[] { },
			new IMessage[] { },
			pDefinition
		);

		/// <summary>
		/// Same body type and verb as Create; only the trailing createbasedoncut segment differs.
		/// </summary>
		public MCode CreateBasedOnCut(MDCObjectCreateData pDefinition) => Connection.SendPostMultipart<MCode>(
			"/database/code({database})/dcobject/createbasedoncut",
			new string[] { },
			new IMessage[] { },
			pDefinition
		);

		/// <summary>
		/// Same as CreateBasedOnCut except for the createbasedonmerge segment.
		/// </summary>
		public MCode CreateBasedOnMerge(MDCObjectCreateData pDefinition) => Connection.SendPostMultipart<MCode>(
			"/database/code({database})/dcobject/createbasedonmerge",
			new string[] { },
			new IMessage[] { },
			pDefinition
		);

		/// <summary>
		/// Count and the five unified Search methods hit one route and differ only in the format
		/// query value: count, code, shortinfo, indexcard, info or fullinfo. The reply is read as
		/// the generic type, so that type must match the format sent. For example, SearchShortInfo
		/// sends format=shortinfo and reads MDCObjectSearchResultsShortInfo.
		/// </summary>
		public MInteger Count(MDCObjectUnifiedSearchCriteria pCriteria) => Connection.SendGet<MInteger>(
			"/database/code({database})/dcobject",
			new string[] { },
			new IMessage[] { },
			new string[] { "format", "criteria" },
			new IMessage[] { new MCode("count"), pCriteria }
		);

		/// <summary>
		/// The criteria object is the second query value, paired with the second name; format=code
		/// asks for identifiers only.
		/// </summary>
		public MDCObjectSearchResultsId SearchId(MDCObjectUnifiedSearchCriteria pCriteria) => Connection.SendGet<MDCObjectSearchResultsId>(
			"/database/code({database})/dcobject",
			new string[] { },
			new IMessage[] { },
			new string[] { "format", "criteria" },
			new IMessage[] { new MCode("code"), pCriteria }
		);

		public MDCObjectSearchResultsShortInfo SearchShortInfo(MDCObjectUnifiedSearchCriteria pCriteria) => Connection.SendGet<MDCObjectSearchResultsShortInfo>(
			"/database/code({database})/dcobject",
			new string[] { },
			new IMessage[] { },
			new string[] { "format", "criteria" },
			new IMessage[] { new MCode("shortinfo"), pCriteria }
		);

		public MDCObjectSearchResultsIndexCardInfo SearchIndexCardInfo(MDCObjectUnifiedSearchCriteria pCriteria) => Connection.SendGet<MDCObjectSearchResultsIndexCardInfo>(
			"/database/code({database})/dcobject",
			new string[] { },
			new IMessage[] { },
			new string[] { "format", "criteria" },
			new IMessage[] { new MCode("indexcard"), pCriteria }
		);

		/// <summary>
		/// The plain Search name maps to format=info, not fullinfo; SearchFullInfo below is the one
		/// that sends fullinfo.
		/// </summary>
		public MDCObjectSearchResultsInfo Search(MDCObjectUnifiedSearchCriteria pCriteria) => Connection.SendGet<MDCObjectSearchResultsInfo>(
			"/database/code({database})/dcobject",
			new string[] { },
			new IMessage[] { },
			new string[] { "format", "criteria" },
			new IMessage[] { new MCode("info"), pCriteria }
		);

		public MDCObjectSearchResultsFullInfo SearchFullInfo(MDCObjectUnifiedSearchCriteria pCriteria) => Connection.SendGet<MDCObjectSearchResultsFullInfo>(
			"/database/code({database})/dcobject",
			new string[] { },
			new IMessage[] { },
			new string[] { "format", "criteria" },
			new IMessage[] { new MCode("fullinfo"), pCriteria }
		);

		/// <summary>
		/// The path-search variants mirror the unified ones on the /path route, taking
		/// MDCObjectPathSearchCriteria instead. This class has no count variant for path search.
		/// </summary>
		public MDCObjectSearchResultsId SearchPathId(MDCObjectPathSearchCriteria pCriteria) => Connection.SendGet<MDCObjectSearchResultsId>(
			"/database/code({database})/dcobject/path",
			new string[] { },
			new IMessage[] { },
			new string[] { "format", "criteria" },
			new IMessage[] { new MCode("code"), pCriteria }
		);

		public MDCObjectSearchResultsShortInfo SearchPathShortInfo(MDCObjectPathSearchCriteria pCriteria) => Connection.SendGet<MDCObjectSearchResultsShortInfo>(
			"/database/code({database})/dcobject/path",
			new string[] { },
			new IMessage[] { },
			new string[] { "format", "criteria" },
			new IMessage[] { new MCode("shortinfo"), pCriteria }
		);

		public MDCObjectSearchResultsIndexCardInfo SearchPathIndexCardInfo(MDCObjectPathSearchCriteria pCriteria) => Connection.SendGet<MDCObjectSearchResultsIndexCardInfo>(
			"/database/code({database})/dcobject/path",
			new string[] { },
			new IMessage[] { },
			new string[] { "format", "criteria" },
			new IMessage[] { new MCode("indexcard"), pCriteria }
		);

		public MDCObjectSearchResultsInfo SearchPathInfo(MDCObjectPathSearchCriteria pCriteria) => Connection.SendGet<MDCObjectSearchResultsInfo>(
			"/database/code({database})/dcobject/path",
			new string[] { },
			new IMessage[] { },
			new string[] { "format", "criteria" },
			new IMessage[] { new MCode("info"), pCriteria }
		);

		public MDCObjectSearchResultsFullInfo SearchPathFullInfo(MDCObjectPathSearchCriteria pCriteria) => Connection.SendGet<MDCObjectSearchResultsFullInfo>(
			"/database/code({database})/dcobject/path",
			new string[] { },
			new IMessage[] { },
			new string[] { "format", "criteria" },
			new IMessage[] { new MCode("fullinfo"), pCriteria }
		);

		/// <summary>
		/// The child code travels as the child query parameter, not as a route placeholder. The
		/// reply is a plain list of short infos with no results wrapper.
		/// </summary>
		public IList<MDCObjectShortInfo> SearchShortInfoOfAncestors(MCode pChild) => Connection.SendGet<IList<MDCObjectShortInfo>>(
			"/database/code({database})/dcobject/ancestor",
			new string[] { },
			new IMessage[] { },
			new string[] { "format", "child" },
			new IMessage[] { new MCode("shortinfo"), pChild }
		);

		/// <summary>
		/// Free-text lookup on the /string route. The text goes as the text query value, next to
		/// format=shortinfo.
		/// </summary>
		public IList<MDCObjectShortInfo> SearchShortInfoFromString(MString pText) => Connection.SendGet<IList<MDCObjectShortInfo>>(
			"/database/code({database})/dcobject/string",
			new string[] { },
			new IMessage[] { },
			new string[] { "format", "text" },
			new IMessage[] { new MCode("shortinfo"), pText }
		);

		/// <summary>
		/// Same route and text parameter as the method above, but with format=fullinfo and a list
		/// of MDCObjectFullInfo as the result type.
		/// </summary>
		public IList<MDCObjectFullInfo> SearchFullInfoFromString(MString pText) => Connection.SendGet<IList<MDCObjectFullInfo>>(
			"/database/code({database})/dcobject/string",
			new string[] { },
			new IMessage[] { },
			new string[] { "format", "text" },
			new IMessage[] { new MCode("fullinfo"), pText }
		);

		/// <summary>
		/// Sends only criteria, with no format value, and reads the reply as a list of strings.
		/// </summary>
		public IList<MString> SearchPossibleGroupValues(MDCObjectGroupValuesSearchCriteria pCriteria) => Connection.SendGet<IList<MString>>(
			"/database/code({database})/dcobject/group/values",
			new string[] { },
			new IMessage[] { },
			new string[] { "criteria" },
			new IMessage[] { pCriteria }
		);

		/// <summary>
		/// Same single-criteria shape on the group/tree route; the reply is read as a list of
		/// MGroupTreeNode.
		/// </summary>
		public IList<MGroupTreeNode> SearchGroupTree(MDCObjectGroupTreeValuesSearchCriteria pCriteria) => Connection.SendGet<IList<MGroupTreeNode>>(
			"/database/code({database})/dcobject/group/tree",
			new string[] { },
			new IMessage[] { },
			new string[] { "criteria" },
			new IMessage[] { pCriteria }
		);

		/// <summary>
		/// The object code goes in the query as dcobject, unlike the Load family, which puts it in
		/// the route.
		/// </summary>
		public IList<MCode> SearchIdOfReplacements(MCode pDcobject) => Connection.SendGet<IList<MCode>>(
			"/database/code({database})/dcobject/replacement",
			new string[] { },
			new IMessage[] { },
			new string[] { "dcobject" },
			new IMessage[] { pDcobject }
		);

		/// <summary>
		/// The Load family fills the {dcobject} route placeholder, so "dcobject" appears in the
		/// first array and its value in the second. The detail level goes separately as the format
		/// query value.
		/// </summary>
		public MDCObjectShortInfo LoadShortInfo(MCode pDcobject) => Connection.SendGet<MDCObjectShortInfo>(
			"/database/code({database})/dcobject/code({dcobject})",
			new string[] { "dcobject" },
			new IMessage[] { pDcobject },
			new string[] { "format" },
			new IMessage[] { new MCode("shortinfo") }
		);

		/// <summary>
		/// format=info returns MDCObjectInfo, which is the same type CallViewerScript takes as its
		/// body.
		/// </summary>
		public MDCObjectInfo Load(MCode pDcobject) => Connection.SendGet<MDCObjectInfo>(
			"/database/code({database})/dcobject/code({dcobject})",
			new string[] { "dcobject" },
			new IMessage[] { pDcobject },
			new string[] { "format" },
			new IMessage[] { new MCode("info") }
		);

		public MDCObjectIndexCardInfo LoadIndexCardInfo(MCode pDcobject) => Connection.SendGet<MDCObjectIndexCardInfo>(
			"/database/code({database})/dcobject/code({dcobject})",
			new string[] { "dcobject" },
			new IMessage[] { pDcobject },
			new string[] { "format" },
			new IMessage[] { new MCode("indexcard") }
		);

		public MDCObjectFullInfo LoadFullInfo(MCode pDcobject) => Connection.SendGet<MDCObjectFullInfo>(
			"/database/code({database})/dcobject/code({dcobject})",
			new string[] { "dcobject" },
			new IMessage[] { pDcobject },
			new string[] { "format" },
			new IMessage[] { new MCode("fullinfo") }
		);

		/// <summary>
		/// Plain (non-multipart) POST with the path as body, read back as a list of codes.
		/// </summary>
		public IList<MCode> ResolvePath(MDCObjectPath pPath) => Connection.SendPost<IList<MCode>>(
			"/database/code({database})/dcobject/path/resolve",
			new string[] { },
			new IMessage[] { },
			pPath
		);

		/// <summary>
		/// Same reply type as ResolvePath, but it posts to /path itself, the route the SearchPath
		/// methods read with GET.
		/// </summary>
		public IList<MCode> CreatePath(MDCObjectPathCreateData pPathToCreate) => Connection.SendPost<IList<MCode>>(
			"/database/code({database})/dcobject/path",
			new string[] { },
			new IMessage[] { },
			pPathToCreate
		);

		/// <summary>
		/// Multipart POST of the context data; the reply is a list of index model infos.
		/// </summary>
		public IList<MIndexModelInfo> UpdateIndexModelsBasedOnContext(MDCObjectContextUpdateIndexModelData pData) => Connection.SendPostMultipart<IList<MIndexModelInfo>>(
			"/database/code({database})/dcobject/indexmodels",
			new string[] { },
			new IMessage[] { },
			pData
		);

		/// <summary>
		/// Every void method requests object and discards what the connection returns, so a caller
		/// only learns of a failure if the connection throws.
		/// </summary>
		public void AskLTARestore(MLTARestoreData pRestoreData) => Connection.SendPost<object>(
			"/database/code({database})/dcobject/restore",
			new string[] { },
			new IMessage[] { },
			pRestoreData
		);

		/// <summary>
		/// POST with the evaluation data as body; the result comes back as a single MString.
		/// </summary>
		public MString EvaluateExpression(MDCObjectExpressionEvaluationData pData) => Connection.SendPost<MString>(
			"/database/code({database})/dcobject/eval",
			new string[] { },
			new IMessage[] { },
			pData
		);

		/// <summary>
		/// Posts a full MDCObjectInfo, such as one returned by Load, and reads an
		/// MViewerScriptResult.
		/// </summary>
		public MViewerScriptResult CallViewerScript(MDCObjectInfo pObjectInfo) => Connection.SendPost<MViewerScriptResult>(
			"/database/code({database})/dcobject/viewerscript",
			new string[] { },
			new IMessage[] { },
			pObjectInfo
		);

		/// <summary>
		/// Reserve and Unreserve send null as the body. The action is carried only by the route
		/// segment and the {dcobject} value.
		/// </summary>
		public void Reserve(MCode pDcobject) => Connection.SendPost<object>(
			"/database/code({database})/dcobject/code({dcobject})/reserve",
			new string[] { "dcobject" },
			new IMessage[] { pDcobject },
			null
		);

		public void Unreserve(MCode pDcobject) => Connection.SendPost<object>(
			"/database/code({database})/dcobject/code({dcobject})/unreserve",
			new string[] { "dcobject" },
			new IMessage[] { pDcobject },
			null
		);

		/// <summary>
		/// Copy returns the code the server reports; Move below posts the same position type but
		/// discards its reply.
		/// </summary>
		public MCode Copy(MCode pDcobject, MDCObjectPosition pPosition) => Connection.SendPost<MCode>(
			"/database/code({database})/dcobject/code({dcobject})/copy",
			new string[] { "dcobject" },
			new IMessage[] { pDcobject },
			pPosition
		);

		public void Move(MCode pDcobject, MDCObjectPosition pPosition) => Connection.SendPost<object>(
			"/database/code({database})/dcobject/code({dcobject})/move",
			new string[] { "dcobject" },
			new IMessage[] { pDcobject },
			pPosition
		);

		/// <summary>
		/// The logical delete pair uses POST with no body. Delete below uses the DELETE verb on the
		/// object's own route, and PrivilegeDelete posts a reason object.
		/// </summary>
		public void LogicalDelete(MCode pDcobject) => Connection.SendPost<object>(
			"/database/code({database})/dcobject/code({dcobject})/logicaldelete",
			new string[] { "dcobject" },
			new IMessage[] { pDcobject },
			null
		);

		public void LogicalUndelete(MCode pDcobject) => Connection.SendPost<object>(
			"/database/code({database})/dcobject/code({dcobject})/logicalundelete",
			new string[] { "dcobject" },
			new IMessage[] { pDcobject },
			null
		);

		/// <summary>
		/// SendDelete is given only route arguments; no query or body is passed.
		/// </summary>
		public void Delete(MCode pDcobject) => Connection.SendDelete<object>(
			"/database/code({database})/dcobject/code({dcobject})",
			new string[] { "dcobject" },
			new IMessage[] { pDcobject }
		);

		/// <summary>
		/// The reason data is posted as the body to privilegedelete, alongside the object code in
		/// the route.
		/// </summary>
		public void PrivilegeDelete(MCode pDcobject, MDCObjectPrivilegeDeleteData pReason) => Connection.SendPost<object>(
			"/database/code({database})/dcobject/code({dcobject})/privilegedelete",
			new string[] { "dcobject" },
			new IMessage[] { pDcobject },
			pReason
		);

		/// <summary>
		/// ApplyEvent and ListAvailableEvents share the /event route; POST sends an event instance,
		/// and GET returns a list of codes.
		/// </summary>
		public void ApplyEvent(MCode pDcobject, MFSMEventInstance pEventInstance) => Connection.SendPost<object>(
			"/database/code({database})/dcobject/code({dcobject})/event",
			new string[] { "dcobject" },
			new IMessage[] { pDcobject },
			pEventInstance
		);

		public IList<MCode> ListAvailableEvents(MCode pDcobject) => Connection.SendGet<IList<MCode>>(
			"/database/code({database})/dcobject/code({dcobject})/event",
			new string[] { "dcobject" },
			new IMessage[] { pDcobject },
			new string[] { },
			new IMessage[] { }
		);

		/// <summary>
		/// The new child order is posted as an MCodeList body for the object named in the route.
		/// </summary>
		public void ReorderChildren(MCode pDcobject, MCodeList pIds) => Connection.SendPost<object>(
			"/database/code({database})/dcobject/code({dcobject})/reorderchildren",
			new string[] { "dcobject" },
			new IMessage[] { pDcobject },
			pIds
		);

		/// <summary>
		/// Multipart POST to the object's own route, the same route that Load reads with GET and
		/// Delete removes with DELETE.
		/// </summary>
		public void Update(MCode pDcobject, MDCObjectUpdateData pUpdateData) => Connection.SendPostMultipart<object>(
			"/database/code({database})/dcobject/code({dcobject})",
			new string[] { "dcobject" },
			new IMessage[] { pDcobject },
			pUpdateData
		);

		/// <summary>
		/// Multipart, like Update, but on the transform segment with a transformation definition as
		/// body.
		/// </summary>
		public void Transform(MCode pDcobject, MDCObjectTransformationData pDefinition) => Connection.SendPostMultipart<object>(
			"/database/code({database})/dcobject/code({dcobject})/transform",
			new string[] { "dcobject" },
			new IMessage[] { pDcobject },
			pDefinition
		);

		/// <summary>
		/// Unlike Update, this and the following update methods post plain bodies, each to its own
		/// segment.
		/// </summary>
		public void UpdateBaseProperties(MCode pDcobject, MDCObjectBaseProperties pProps) => Connection.SendPost<object>(
			"/database/code({database})/dcobject/code({dcobject})/updatebaseproperties",
			new string[] { "dcobject" },
			new IMessage[] { pDcobject },
			pProps
		);

		public void UpdateRetention(MCode pDcobject, MDCObjectRetentionDataUpdate pRetentionData) => Connection.SendPost<object>(
			"/database/code({database})/dcobject/code({dcobject})/updateretention",
			new string[] { "dcobject" },
			new IMessage[] { pDcobject },
			pRetentionData
		);

		/// <summary>
		/// UpdateIndexCard and UpdateIndexCardPart take the same MIndexCard; only the route segment
		/// decides which server action runs.
		/// </summary>
		public void UpdateIndexCard(MCode pDcobject, MIndexCard pCard) => Connection.SendPost<object>(
			"/database/code({database})/dcobject/code({dcobject})/updateindexcard",
			new string[] { "dcobject" },
			new IMessage[] { pDcobject },
			pCard
		);

		public void UpdateIndexCardPart(MCode pDcobject, MIndexCard pCard) => Connection.SendPost<object>(
			"/database/code({database})/dcobject/code({dcobject})/updateindexcardpart",
			new string[] { "dcobject" },
			new IMessage[] { pDcobject },
			pCard
		);

		/// <summary>
		/// Posts the security update data as the body to the updatesecurity segment.
		/// </summary>
		public void UpdateSecurity(MCode pDcobject, MDCObjectSecurityDataUpdate pSecurityUpdate) => Connection.SendPost<object>(
			"/database/code({database})/dcobject/code({dcobject})/updatesecurity",
			new string[] { "dcobject" },
			new IMessage[] { pDcobject },
			pSecurityUpdate
		);

		/// <summary>
		/// The replacement code is the request body here, while SearchIdOfReplacements passes its
		/// code as a query value.
		/// </summary>
		public void Replace(MCode pDcobject, MCode pReplacement) => Connection.SendPost<object>(
			"/database/code({database})/dcobject/code({dcobject})/replace",
			new string[] { "dcobject" },
			new IMessage[] { pDcobject },
			pReplacement
		);

		/// <summary>
		/// Multipart POST; the server's info for the new note is returned.
		/// </summary>
		public MDCObjectNoteInfo CreateNote(MCode pDcobject, MDCObjectNoteCreateData pData) => Connection.SendPostMultipart<MDCObjectNoteInfo>(
			"/database/code({database})/dcobject/code({dcobject})/note",
			new string[] { "dcobject" },
			new IMessage[] { pDcobject },
			pData
		);

		/// <summary>
		/// Two placeholders: names and values are listed in the same order, dcobject then noteId,
		/// so each value fills the matching placeholder.
		/// </summary>
		public MDCObjectNoteInfo UpdateNote(MCode pDcobject, MCode pNoteId, MDCObjectNoteUpdateData pData) => Connection.SendPostMultipart<MDCObjectNoteInfo>(
			"/database/code({database})/dcobject/code({dcobject})/note/code({noteId})",
			new string[] { "dcobject", "noteId" },
			new IMessage[] { pDcobject, pNoteId },
			pData
		);

		/// <summary>
		/// Lists the note infos of one object; no query parameters are sent.
		/// </summary>
		public IList<MDCObjectNoteInfo> SearchNoteInfo(MCode pDcobject) => Connection.SendGet<IList<MDCObjectNoteInfo>>(
			"/database/code({database})/dcobject/code({dcobject})/note",
			new string[] { "dcobject" },
			new IMessage[] { pDcobject },
			new string[] { },
			new IMessage[] { }
		);

		/// <summary>
		/// Loads a single note's info by object code and note code.
		/// </summary>
		public MDCObjectNoteInfo LoadNoteInfo(MCode pDcobject, MCode pNoteId) => Connection.SendGet<MDCObjectNoteInfo>(
			"/database/code({database})/dcobject/code({dcobject})/note/code({noteId})",
			new string[] { "dcobject", "noteId" },
			new IMessage[] { pDcobject, pNoteId },
			new string[] { },
			new IMessage[] { }
		);

		/// <summary>
		/// Reads the note's file route into BinaryData. That type is disposable, as the using
		/// blocks below show, so a direct caller takes charge of disposing it.
		/// </summary>
		public BinaryData DownloadNote(MCode pDcobject, MCode pNoteId) => Connection.SendGet<BinaryData>(
			"/database/code({database})/dcobject/code({dcobject})/note/code({noteId})/file",
			new string[] { "dcobject", "noteId" },
			new IMessage[] { pDcobject, pNoteId },
			new string[] { },
			new IMessage[] { }
		);

		/// <summary>
		/// Downloads a note and writes it to a local path, creating the target folder if needed.
		/// </summary>
		public void DownloadNoteToFile(MCode pDcobject, MCode pNoteId, string pDestinationFile)
		{
			// Checked before any request, so a null, empty or whitespace-only name throws without
			// downloading anything.
			if (string.IsNullOrWhiteSpace(pDestinationFile))
				throw new ArgumentException("Destination file name is null or empty", nameof(pDestinationFile));

			// The using block disposes the downloaded data even if creating the folder or copying
			// throws.
			using (BinaryData data = DownloadNote(pDcobject, pNoteId))
			{
				// For "out/notes/a.pdf" this gives "out/notes". A bare "a.pdf" gives an empty
				// string and a root path gives null, and both skip creation.
				string dir = Path.GetDirectoryName(pDestinationFile);
				if (!string.IsNullOrWhiteSpace(dir) && !Directory.Exists(dir))
				{
					// CreateDirectory also creates any missing parent folders, so a nested path
					// needs only this one call.
					Directory.CreateDirectory(dir);
				}
				// Runs inside the using block, so the data is still undisposed while it is written
				// to the destination.
				data.CopyToUnmanagedFile(pDestinationFile);
			}
		}

		/// <summary>
		/// Removes one note with DELETE on the same route that LoadNoteInfo reads.
		/// </summary>
		public void DeleteNote(MCode pDcobject, MCode pNoteId) => Connection.SendDelete<object>(
			"/database/code({database})/dcobject/code({dcobject})/note/code({noteId})",
			new string[] { "dcobject", "noteId" },
			new IMessage[] { pDcobject, pNoteId }
		);

		/// <summary>
		/// Reads every link of an object as a list of full link infos.
		/// </summary>
		public IList<MDCObjectFullLinkInfo> GetFullLinkInfos(MCode pDcobject) => Connection.SendGet<IList<MDCObjectFullLinkInfo>>(
			"/database/code({database})/dcobject/code({dcobject})/link",
			new string[] { "dcobject" },
			new IMessage[] { pDcobject },
			new string[] { },
			new IMessage[] { }
		);

		/// <summary>
		/// AddLink and DeleteLink post the same MDCObjectLinkCreateData; DeleteLink sends it to
		/// /link/delete rather than using the DELETE verb.
		/// </summary>
		public void AddLink(MCode pDcobject, MDCObjectLinkCreateData pLinkData) => Connection.SendPost<object>(
			"/database/code({database})/dcobject/code({dcobject})/link",
			new string[] { "dcobject" },
			new IMessage[] { pDcobject },
			pLinkData
		);

		public void DeleteLink(MCode pDcobject, MDCObjectLinkCreateData pLinkData) => Connection.SendPost<object>(
			"/database/code({database})/dcobject/code({dcobject})/link/delete",
			new string[] { "dcobject" },
			new IMessage[] { pDcobject },
			pLinkData
		);

		/// <summary>
		/// Posts with no body; the route segment alone names the action for the given object.
		/// </summary>
		public void MarkAsRead(MCode pDcobject) => Connection.SendPost<object>(
			"/database/code({database})/dcobject/code({dcobject})/markasread",
			new string[] { "dcobject" },
			new IMessage[] { pDcobject },
			null
		);

		/// <summary>
		/// Posts with no body to the reindex segment; the reply is discarded.
		/// </summary>
		public void AskFullTextReindexing(MCode pDcobject) => Connection.SendPost<object>(
			"/database/code({database})/dcobject/code({dcobject})/reindex",
			new string[] { "dcobject" },
			new IMessage[] { pDcobject },
			null
		);

		/// <summary>
		/// Posts with no body to rendition/recompute, applying to the whole object rather than to
		/// one rendition.
		/// </summary>
		public void AskRenditionRecomputation(MCode pDcobject) => Connection.SendPost<object>(
			"/database/code({database})/dcobject/code({dcobject})/rendition/recompute",
			new string[] { "dcobject" },
			new IMessage[] { pDcobject },
			null
		);

		/// <summary>
		/// Multipart POST; the server's info for the new version is returned.
		/// </summary>
		public MDCObjectVersionInfo CreateVersion(MCode pDcobject, MDCObjectVersionCreateData pData) => Connection.SendPostMultipart<MDCObjectVersionInfo>(
			"/database/code({database})/dcobject/code({dcobject})/version",
			new string[] { "dcobject" },
			new IMessage[] { pDcobject },
			pData
		);

		/// <summary>
		/// Two placeholders, filled in order: dcobject, then version.
		/// </summary>
		public MDCObjectVersionInfo UpdateVersion(MCode pDcobject, MCode pVersion, MDCObjectVersionUpdateData pData) => Connection.SendPostMultipart<MDCObjectVersionInfo>(
			"/database/code({database})/dcobject/code({dcobject})/version/code({version})",
			new string[] { "dcobject", "version" },
			new IMessage[] { pDcobject, pVersion },
			pData
		);

		/// <summary>
		/// Sends GET with no query to the version collection route and reads the reply as a single
		/// MDCObjectVersionInfo.
		/// </summary>
		public MDCObjectVersionInfo SearchVersionInfo(MCode pDcobject) => Connection.SendGet<MDCObjectVersionInfo>(
			"/database/code({database})/dcobject/code({dcobject})/version",
			new string[] { "dcobject" },
			new IMessage[] { pDcobject },
			new string[] { },
			new IMessage[] { }
		);

		/// <summary>
		/// Loads one version's info by object code and version code.
		/// </summary>
		public MDCObjectVersionInfo LoadVersionInfo(MCode pDcobject, MCode pVersion) => Connection.SendGet<MDCObjectVersionInfo>(
			"/database/code({database})/dcobject/code({dcobject})/version/code({version})",
			new string[] { "dcobject", "version" },
			new IMessage[] { pDcobject, pVersion },
			new string[] { },
			new IMessage[] { }
		);

		/// <summary>
		/// Same file-route pattern as DownloadNote; the returned BinaryData must be disposed by the
		/// caller.
		/// </summary>
		public BinaryData DownloadVersion(MCode pDcobject, MCode pVersion) => Connection.SendGet<BinaryData>(
			"/database/code({database})/dcobject/code({dcobject})/version/code({version})/file",
			new string[] { "dcobject", "version" },
			new IMessage[] { pDcobject, pVersion },
			new string[] { },
			new IMessage[] { }
		);

		/// <summary>
		/// Same steps as DownloadNoteToFile: validate the name, download, create the missing
		/// folder, copy, then dispose.
		/// </summary>
		public void DownloadVersionToFile(MCode pDcobject, MCode pVersion, string pDestinationFile)
		{
			// Fails before the request when the name is blank, just as in the note variant.
			if(string.IsNullOrWhiteSpace(pDestinationFile))
				throw new ArgumentException("Destination file name is null or empty", nameof(pDestinationFile));

			using (BinaryData data = DownloadVersion(pDcobject, pVersion))
			{
				// Empty or null folder names skip creation, as in the note variant, so a bare file
				// name is written relative to the current directory.
				string dir = Path.GetDirectoryName(pDestinationFile);
				if (!string.IsNullOrWhiteSpace(dir) && !Directory.Exists(dir))
				{
					Directory.CreateDirectory(dir);
				}
				data.CopyToUnmanagedFile(pDestinationFile);
			}
		}

		/// <summary>
		/// POST with no body; the result is the MBool the server returns for that version's digest
		/// route, and nothing is computed locally.
		/// </summary>
		public MBool CheckVersionDigest(MCode pDcobject, MCode pVersion) => Connection.SendPost<MBool>(
			"/database/code({database})/dcobject/code({dcobject})/version/code({version})/digest",
			new string[] { "dcobject", "version" },
			new IMessage[] { pDcobject, pVersion },
			null
		);

		/// <summary>
		/// DELETE on the same route that LoadVersionInfo reads.
		/// </summary>
		public void DeleteVersion(MCode pDcobject, MCode pVersion) => Connection.SendDelete<object>(
			"/database/code({database})/dcobject/code({dcobject})/version/code({version})",
			new string[] { "dcobject", "version" },
			new IMessage[] { pDcobject, pVersion }
		);

		/// <summary>
		/// Multipart POST; returns the created rendition's info.
		/// </summary>
		public MDCObjectRenditionInfo CreateRendition(MCode pDcobject, MDCObjectRenditionCreateData pData) => Connection.SendPostMultipart<MDCObjectRenditionInfo>(
			"/database/code({database})/dcobject/code({dcobject})/rendition",
			new string[] { "dcobject" },
			new IMessage[] { pDcobject },
			pData
		);

		/// <summary>
		/// Sends GET to the rendition collection route and reads the reply as a list, one entry per
		/// rendition.
		/// </summary>
		public IList<MDCObjectRenditionInfo> SearchRenditionInfo(MCode pDcobject) => Connection.SendGet<IList<MDCObjectRenditionInfo>>(
			"/database/code({database})/dcobject/code({dcobject})/rendition",
			new string[] { "dcobject" },
			new IMessage[] { pDcobject },
			new string[] { },
			new IMessage[] { }
		);

		/// <summary>
		/// Loads one rendition's info by object code and rendition code.
		/// </summary>
		public MDCObjectRenditionInfo LoadRenditionInfo(MCode pDcobject, MCode pRendition) => Connection.SendGet<MDCObjectRenditionInfo>(
			"/database/code({database})/dcobject/code({dcobject})/rendition/code({rendition})",
			new string[] { "dcobject", "rendition" },
			new IMessage[] { pDcobject, pRendition },
			new string[] { },
			new IMessage[] { }
		);

		/// <summary>
		/// Same file-route pattern as DownloadVersion, keyed by rendition code.
		/// </summary>
		public BinaryData DownloadRendition(MCode pDcobject, MCode pRendition) => Connection.SendGet<BinaryData>(
			"/database/code({database})/dcobject/code({dcobject})/rendition/code({rendition})/file",
			new string[] { "dcobject", "rendition" },
			new IMessage[] { pDcobject, pRendition },
			new string[] { },
			new IMessage[] { }
		);

		/// <summary>
		/// Same steps as the other ToFile helpers, applied to a rendition download.
		/// </summary>
		public void DownloadRenditionToFile(MCode pDcobject, MCode pRendition, string pDestinationFile)
		{
			// Blank names are rejected before any request is sent.
			if(string.IsNullOrWhiteSpace(pDestinationFile))
				throw new ArgumentException("Destination file name is null or empty", nameof(pDestinationFile));

			using (BinaryData data = DownloadRendition(pDcobject, pRendition))
			{
				// A bare file name or root path yields an empty or null folder, which skips
				// creation.
				string dir = Path.GetDirectoryName(pDestinationFile);
				if (!string.IsNullOrWhiteSpace(dir) && !Directory.Exists(dir))
				{
					Directory.CreateDirectory(dir);
				}
				data.CopyToUnmanagedFile(pDestinationFile);
			}
		}

		/// <summary>
		/// Bodyless POST to the rendition's digest route; the MBool comes from the server.
		/// </summary>
		public MBool CheckRenditionDigest(MCode pDcobject, MCode pRendition) => Connection.SendPost<MBool>(
			"/database/code({database})/dcobject/code({dcobject})/rendition/code({rendition})/digest",
			new string[] { "dcobject", "rendition" },
			new IMessage[] { pDcobject, pRendition },
			null
		);

		/// <summary>
		/// DELETE on the route that LoadRenditionInfo reads.
		/// </summary>
		public void DeleteRendition(MCode pDcobject, MCode pRendition) => Connection.SendDelete<object>(
			"/database/code({database})/dcobject/code({dcobject})/rendition/code({rendition})",
			new string[] { "dcobject", "rendition" },
			new IMessage[] { pDcobject, pRendition }
		);

		/// <summary>
		/// Subscribe, Unsubscribe and IsSubscriber share one route keyed by object and user; the
		/// verb (POST, DELETE or GET) selects the action.
		/// </summary>
		public void Subscribe(MCode pDcobject, MCode pUser) => Connection.SendPost<object>(
			"/database/code({database})/dcobject/code({dcobject})/subscription/code({user})",
			new string[] { "dcobject", "user" },
			new IMessage[] { pDcobject, pUser },
			null
		);

		public void Unsubscribe(MCode pDcobject, MCode pUser) => Connection.SendDelete<object>(
			"/database/code({database})/dcobject/code({dcobject})/subscription/code({user})",
			new string[] { "dcobject", "user" },
			new IMessage[] { pDcobject, pUser }
		);

		/// <summary>
		/// Query arrays are empty; both codes go in the route, in the order dcobject then user.
		/// </summary>
		public MBool IsSubscriber(MCode pDcobject, MCode pUser) => Connection.SendGet<MBool>(
			"/database/code({database})/dcobject/code({dcobject})/subscription/code({user})",
			new string[] { "dcobject", "user" },
			new IMessage[] { pDcobject, pUser },
			new string[] { },
			new IMessage[] { }
		);

		/// <summary>
		/// Bodyless POST to the object's lta segment; the reply is discarded.
		/// </summary>
		public void AskLTATransfer(MCode pDcobject) => Connection.SendPost<object>(
			"/database/code({database})/dcobject/code({dcobject})/lta",
			new string[] { "dcobject" },
			new IMessage[] { pDcobject },
			null
		);

		/// <summary>
		/// Same shape as AskLTATransfer, on the lta/check segment.
		/// </summary>
		public void AskLTACheck(MCode pDcobject) => Connection.SendPost<object>(
			"/database/code({database})/dcobject/code({dcobject})/lta/check",
			new string[] { "dcobject" },
			new IMessage[] { pDcobject },
			null
		);
	}
}
