/*
 * Wraps a remote API for one kind of object in a database. Every public method takes a fixed URL
 * template, fills its named placeholders with message values and sends one request through the
 * IConnection given to the constructor, which is the only state the class keeps. Each operation
 * comes in two forms: a blocking form that returns the decoded result and an async form that
 * returns the connection's task. Reads go through SendGet with path and query name/value arrays.
 * Writes go through SendPost or SendPostMultipart with a single body object, and removals go
 * through SendDelete. The download-to-file helpers hold the only local logic: they check the
 * destination, fetch the binary data, create a missing directory and copy the data to disk before
 * disposing it.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Threading.Tasks;
using LanvaLio.Connection;
using LanvaLio.Messages;
using TorroVan.Types;

namespace LanvaLio.Services.API
{
	/// <summary>
	/// Implements both IDCObjectService and IService with no caching, batching or retry of its own.
	/// Every operation makes a single call to Connection, with one exception: the file helpers call
	/// the matching download method and then write locally.
	/// </summary>
	internal sealed class DCObjectService : IDCObjectService, IService
	{
		/// <summary>
		/// Only keeps the connection that every request goes through. Creating the service sends
		/// nothing and opens nothing.
		/// </summary>
		public DCObjectService(IConnection pConnection)
		{
			Connection = pConnection;
		}
		
		
		/// <summary>
		/// A get-only auto property assigned only in the constructor, so a service instance stays
		/// bound to one connection for its whole lifetime. Using another connection means creating
		/// another service.
		/// </summary>
		public IConnection Connection
		{
			get;
		}
		
		
		#region IDCObjectService Members
		
		#region Database level
		
		/// <inheritdoc/>
		public MCode GetRoot()
		{
			// Both path arrays and both query arrays are empty, so the request carries no values
			// from this class. The only placeholder left in the template is {database}, which no
			// method here ever supplies, so filling it is left to the connection.
			return Connection.SendGet<MCode>("/database/code({database})/dcobject/root", new string[0], new IMessage[0], new string[0], new IMessage[0]);
		}
		
		/// <inheritdoc/>
		public Task<MCode> GetRootAsync()
		{
			// Returns the connection's task directly instead of awaiting it, so this method is not
			// an async state machine. An exception thrown synchronously inside SendGetAsync
			// reaches the caller at the call itself, not through the task. Every other plain Async
			// method in this class follows the same pattern.
			return Connection.SendGetAsync<MCode>("/database/code({database})/dcobject/root", new string[0], new IMessage[0], new string[0], new IMessage[0]);
		}
		
		/// <inheritdoc/>
		public MCode GetHome()
		{
			// Same request shape as GetRoot: no path or query values, and only the last URL
			// segment differs.
			return Connection.SendGet<MCode>("/database/code({database})/dcobject/home", new string[0], new IMessage[0], new string[0], new IMessage[0]);
		}
		
		/// <inheritdoc/>
		public Task<MCode> GetHomeAsync()
		{
			// Async twin of GetHome, with the same template and the same empty arrays, so the two
			// forms always hit the same endpoint.
			return Connection.SendGetAsync<MCode>("/database/code({database})/dcobject/home", new string[0], new IMessage[0], new string[0], new IMessage[0]);
		}
		
		/// <inheritdoc/>
		public MCode GetPredefinedSavedQueries()
		{
			// Sends a GET to the predefinedqueriesroot segment with no parameters. The answer is
			// decoded as an MCode, like GetRoot and GetHome.
			return Connection.SendGet<MCode>("/database/code({database})/dcobject/predefinedqueriesroot", new string[0], new IMessage[0], new string[0], new IMessage[0]);
		}
		
		/// <inheritdoc/>
		public Task<MCode> GetPredefinedSavedQueriesAsync()
		{
			// Async twin of GetPredefinedSavedQueries. The template string is repeated, so a URL
			// change must be made in both places.
			return Connection.SendGetAsync<MCode>("/database/code({database})/dcobject/predefinedqueriesroot", new string[0], new IMessage[0], new string[0], new IMessage[0]);
		}
		
		/// <inheritdoc/>
		public MDCObjectBaseCreateData PrepareCreate(MDCObjectCreateData pDefinition)
		{
			// Posts the definition through the multipart sender to prepareCreate. The answer is
			// decoded as MDCObjectBaseCreateData, not as the MCode that Create returns for the
			// same input type.
			return Connection.SendPostMultipart<MDCObjectBaseCreateData>("/database/code({database})/dcobject/prepareCreate", new string[0], new IMessage[0], pDefinition);
		}
		
		/// <inheritdoc/>
		public Task<MDCObjectBaseCreateData> PrepareCreateAsync(MDCObjectCreateData pDefinition)
		{
			// Async twin of PrepareCreate with the same template, body and result type.
			return Connection.SendPostMultipartAsync<MDCObjectBaseCreateData>("/database/code({database})/dcobject/prepareCreate", new string[0], new IMessage[0], pDefinition);
		}
		
		/// <inheritdoc/>
		public MCode Create(MDCObjectCreateData pDefinition)
		{
			// Posts the definition to the collection URL itself, with no extra segment, and
			// decodes the answer as an MCode.
			return Connection.SendPostMultipart<MCode>("/database/code({database})/dcobject", new string[0], new IMessage[0], pDefinition);
		}
		
		/// <inheritdoc/>
		public Task<MCode> CreateAsync(MDCObjectCreateData pDefinition)
		{
			// Async twin of Create, returning the connection's task unchanged.
			return Connection.SendPostMultipartAsync<MCode>("/database/code({database})/dcobject", new string[0], new IMessage[0], pDefinition);
		}
		
		/// <inheritdoc/>
		public MCode CreateBasedOnCut(MDCObjectCreateData pDefinition)
		{
			// Takes the same body type as Create and differs only in the createbasedoncut suffix.
			// Which of Create, CreateBasedOnCut or CreateBasedOnMerge runs is chosen only by the
			// endpoint; this class sets nothing inside the definition.
			return Connection.SendPostMultipart<MCode>("/database/code({database})/dcobject/createbasedoncut", new string[0], new IMessage[0], pDefinition);
		}
		
		/// <inheritdoc/>
		public Task<MCode> CreateBasedOnCutAsync(MDCObjectCreateData pDefinition)
		{
			// Async twin of CreateBasedOnCut.
			return Connection.SendPostMultipartAsync<MCode>("/database/code({database})/dcobject/createbasedoncut", new string[0], new IMessage[0], pDefinition);
		}
		
		/// <inheritdoc/>
		public MCode CreateBasedOnMerge(MDCObjectCreateData pDefinition)
		{
			// Differs from CreateBasedOnCut only in the createbasedonmerge suffix, with the same
			// multipart body and the same MCode result.
			return Connection.SendPostMultipart<MCode>("/database/code({database})/dcobject/createbasedonmerge", new string[0], new IMessage[0], pDefinition);
		}
		
		/// <inheritdoc/>
		public Task<MCode> CreateBasedOnMergeAsync(MDCObjectCreateData pDefinition)
		{
			return Connection.SendPostMultipartAsync<MCode>("/database/code({database})/dcobject/createbasedonmerge", new string[0], new IMessage[0], pDefinition);
		}
		
		/// <inheritdoc/>
		public MInteger Count(MDCObjectUnifiedSearchCriteria pCriteria)
		{
			// Query parameters travel as two parallel arrays matched by position, so "format"
			// pairs with MCode("count") and "criteria" pairs with pCriteria. Reordering one array
			// without the other would send the criteria under the format name. The answer is
			// decoded as an MInteger.
			return Connection.SendGet<MInteger>("/database/code({database})/dcobject", new string[0], new IMessage[0], new string[]{ "format", "criteria" }, new IMessage[]{ new MCode("count"), pCriteria });
		}
		
		/// <inheritdoc/>
		public Task<MInteger> CountAsync(MDCObjectUnifiedSearchCriteria pCriteria)
		{
			// Async twin of Count, with the same two query pairs.
			return Connection.SendGetAsync<MInteger>("/database/code({database})/dcobject", new string[0], new IMessage[0], new string[]{ "format", "criteria" }, new IMessage[]{ new MCode("count"), pCriteria });
		}
		
		/// <inheritdoc/>
		public MDCObjectSearchResultsId SearchId(MDCObjectUnifiedSearchCriteria pCriteria)
		{
			// Uses the same endpoint and criteria as Count and changes only the format value, here
			// "code". The generic type argument has to match what that format returns. Changing
			// the string without the type would make the connection decode the answer into the
			// wrong type.
			return Connection.SendGet<MDCObjectSearchResultsId>("/database/code({database})/dcobject", new string[0], new IMessage[0], new string[]{ "format", "criteria" }, new IMessage[]{ new MCode("code"), pCriteria });
		}
		
		/// <inheritdoc/>
		public Task<MDCObjectSearchResultsId> SearchIdAsync(MDCObjectUnifiedSearchCriteria pCriteria)
		{
			// Async twin of SearchId, with format "code" and result MDCObjectSearchResultsId.
			return Connection.SendGetAsync<MDCObjectSearchResultsId>("/database/code({database})/dcobject", new string[0], new IMessage[0], new string[]{ "format", "criteria" }, new IMessage[]{ new MCode("code"), pCriteria });
		}
		
		/// <inheritdoc/>
		public MDCObjectSearchResultsShortInfo SearchShortInfo(MDCObjectUnifiedSearchCriteria pCriteria)
		{
			// The format value "shortinfo" goes with the MDCObjectSearchResultsShortInfo result
			// type.
			return Connection.SendGet<MDCObjectSearchResultsShortInfo>("/database/code({database})/dcobject", new string[0], new IMessage[0], new string[]{ "format", "criteria" }, new IMessage[]{ new MCode("shortinfo"), pCriteria });
		}
		
		/// <inheritdoc/>
		public Task<MDCObjectSearchResultsShortInfo> SearchShortInfoAsync(MDCObjectUnifiedSearchCriteria pCriteria)
		{
			// Async twin of SearchShortInfo.
			return Connection.SendGetAsync<MDCObjectSearchResultsShortInfo>("/database/code({database})/dcobject", new string[0], new IMessage[0], new string[]{ "format", "criteria" }, new IMessage[]{ new MCode("shortinfo"), pCriteria });
		}
		
		/// <inheritdoc/>
		public MDCObjectSearchResultsIndexCardInfo SearchIndexCardInfo(MDCObjectUnifiedSearchCriteria pCriteria)
		{
			// The format value "indexcard" goes with MDCObjectSearchResultsIndexCardInfo. The
			// method name says IndexCardInfo, but the value sent is "indexcard".
			return Connection.SendGet<MDCObjectSearchResultsIndexCardInfo>("/database/code({database})/dcobject", new string[0], new IMessage[0], new string[]{ "format", "criteria" }, new IMessage[]{ new MCode("indexcard"), pCriteria });
		}
		
		/// <inheritdoc/>
		public Task<MDCObjectSearchResultsIndexCardInfo> SearchIndexCardInfoAsync(MDCObjectUnifiedSearchCriteria pCriteria)
		{
			// Async twin of SearchIndexCardInfo.
			return Connection.SendGetAsync<MDCObjectSearchResultsIndexCardInfo>("/database/code({database})/dcobject", new string[0], new IMessage[0], new string[]{ "format", "criteria" }, new IMessage[]{ new MCode("indexcard"), pCriteria });
		}
		
		/// <inheritdoc/>
		public MDCObjectSearchResultsInfo Search(MDCObjectUnifiedSearchCriteria pCriteria)
		{
			// The plain-named Search sends format "info", not "fullinfo". The richer result needs
			// SearchFullInfo.
			return Connection.SendGet<MDCObjectSearchResultsInfo>("/database/code({database})/dcobject", new string[0], new IMessage[0], new string[]{ "format", "criteria" }, new IMessage[]{ new MCode("info"), pCriteria });
		}
		
		/// <inheritdoc/>
		public Task<MDCObjectSearchResultsInfo> SearchAsync(MDCObjectUnifiedSearchCriteria pCriteria)
		{
			// Async twin of Search, also using format "info".
			return Connection.SendGetAsync<MDCObjectSearchResultsInfo>("/database/code({database})/dcobject", new string[0], new IMessage[0], new string[]{ "format", "criteria" }, new IMessage[]{ new MCode("info"), pCriteria });
		}
		
		/// <inheritdoc/>
		public MDCObjectSearchResultsFullInfo SearchFullInfo(MDCObjectUnifiedSearchCriteria pCriteria)
		{
			// The format value "fullinfo" goes with MDCObjectSearchResultsFullInfo, the last of
			// the five formats this endpoint is called with.
			return Connection.SendGet<MDCObjectSearchResultsFullInfo>("/database/code({database})/dcobject", new string[0], new IMessage[0], new string[]{ "format", "criteria" }, new IMessage[]{ new MCode("fullinfo"), pCriteria });
		}
		
		/// <inheritdoc/>
		public Task<MDCObjectSearchResultsFullInfo> SearchFullInfoAsync(MDCObjectUnifiedSearchCriteria pCriteria)
		{
			// Async twin of SearchFullInfo.
			return Connection.SendGetAsync<MDCObjectSearchResultsFullInfo>("/database/code({database})/dcobject", new string[0], new IMessage[0], new string[]{ "format", "criteria" }, new IMessage[]{ new MCode("fullinfo"), pCriteria });
		}
		
		/// <inheritdoc/>
		public MDCObjectSearchResultsId SearchPathId(MDCObjectPathSearchCriteria pCriteria)
		{
			// The path searches reuse the format values "code", "shortinfo", "indexcard", "info"
			// and "fullinfo" and their result types. They target /dcobject/path and take
			// MDCObjectPathSearchCriteria, and there is no count form for them.
			return Connection.SendGet<MDCObjectSearchResultsId>("/database/code({database})/dcobject/path", new string[0], new IMessage[0], new string[]{ "format", "criteria" }, new IMessage[]{ new MCode("code"), pCriteria });
		}
		
		/// <inheritdoc/>
		public Task<MDCObjectSearchResultsId> SearchPathIdAsync(MDCObjectPathSearchCriteria pCriteria)
		{
			// Async twin of SearchPathId.
			return Connection.SendGetAsync<MDCObjectSearchResultsId>("/database/code({database})/dcobject/path", new string[0], new IMessage[0], new string[]{ "format", "criteria" }, new IMessage[]{ new MCode("code"), pCriteria });
		}
		
		/// <inheritdoc/>
		public MDCObjectSearchResultsShortInfo SearchPathShortInfo(MDCObjectPathSearchCriteria pCriteria)
		{
			// Sends format "shortinfo" to the path endpoint together with the path criteria.
			return Connection.SendGet<MDCObjectSearchResultsShortInfo>("/database/code({database})/dcobject/path", new string[0], new IMessage[0], new string[]{ "format", "criteria" }, new IMessage[]{ new MCode("shortinfo"), pCriteria });
		}
		
		/// <inheritdoc/>
		public Task<MDCObjectSearchResultsShortInfo> SearchPathShortInfoAsync(MDCObjectPathSearchCriteria pCriteria)
		{
			return Connection.SendGetAsync<MDCObjectSearchResultsShortInfo>("/database/code({database})/dcobject/path", new string[0], new IMessage[0], new string[]{ "format", "criteria" }, new IMessage[]{ new MCode("shortinfo"), pCriteria });
		}
		
		/// <inheritdoc/>
		public MDCObjectSearchResultsIndexCardInfo SearchPathIndexCardInfo(MDCObjectPathSearchCriteria pCriteria)
		{
			// Sends format "indexcard" to the path endpoint.
			return Connection.SendGet<MDCObjectSearchResultsIndexCardInfo>("/database/code({database})/dcobject/path", new string[0], new IMessage[0], new string[]{ "format", "criteria" }, new IMessage[]{ new MCode("indexcard"), pCriteria });
		}
		
		/// <inheritdoc/>
		public Task<MDCObjectSearchResultsIndexCardInfo> SearchPathIndexCardInfoAsync(MDCObjectPathSearchCriteria pCriteria)
		{
			return Connection.SendGetAsync<MDCObjectSearchResultsIndexCardInfo>("/database/code({database})/dcobject/path", new string[0], new IMessage[0], new string[]{ "format", "criteria" }, new IMessage[]{ new MCode("indexcard"), pCriteria });
		}
		
		/// <inheritdoc/>
		public MDCObjectSearchResultsInfo SearchPathInfo(MDCObjectPathSearchCriteria pCriteria)
		{
			// Sends format "info" to the path endpoint. As with Search, the name without a suffix
			// maps to "info".
			return Connection.SendGet<MDCObjectSearchResultsInfo>("/database/code({database})/dcobject/path", new string[0], new IMessage[0], new string[]{ "format", "criteria" }, new IMessage[]{ new MCode("info"), pCriteria });
		}
		
		/// <inheritdoc/>
		public Task<MDCObjectSearchResultsInfo> SearchPathInfoAsync(MDCObjectPathSearchCriteria pCriteria)
		{
			return Connection.SendGetAsync<MDCObjectSearchResultsInfo>("/database/code({database})/dcobject/path", new string[0], new IMessage[0], new string[]{ "format", "criteria" }, new IMessage[]{ new MCode("info"), pCriteria });
		}
		
		/// <inheritdoc/>
		public MDCObjectSearchResultsFullInfo SearchPathFullInfo(MDCObjectPathSearchCriteria pCriteria)
		{
			// Sends format "fullinfo" to the path endpoint.
			return Connection.SendGet<MDCObjectSearchResultsFullInfo>("/database/code({database})/dcobject/path", new string[0], new IMessage[0], new string[]{ "format", "criteria" }, new IMessage[]{ new MCode("fullinfo"), pCriteria });
		}
		
		/// <inheritdoc/>
		public Task<MDCObjectSearchResultsFullInfo> SearchPathFullInfoAsync(MDCObjectPathSearchCriteria pCriteria)
		{
			// Async twin of SearchPathFullInfo, the last of the path search pairs.
			return Connection.SendGetAsync<MDCObjectSearchResultsFullInfo>("/database/code({database})/dcobject/path", new string[0], new IMessage[0], new string[]{ "format", "criteria" }, new IMessage[]{ new MCode("fullinfo"), pCriteria });
		}
		
		/// <inheritdoc/>
		public IList<MDCObjectShortInfo> SearchShortInfoOfAncestors(MCode pChild)
		{
			// The child's code goes as a query parameter named "child", not into the path as in
			// the Load methods. The format is fixed at "shortinfo", and the answer is decoded as a
			// list.
			return Connection.SendGet<IList<MDCObjectShortInfo>>("/database/code({database})/dcobject/ancestor", new string[0], new IMessage[0], new string[]{ "format", "child" }, new IMessage[]{ new MCode("shortinfo"), pChild });
		}
		
		/// <inheritdoc/>
		public Task<IList<MDCObjectShortInfo>> SearchShortInfoOfAncestorsAsync(MCode pChild)
		{
			// Async twin of SearchShortInfoOfAncestors, with the same "format" and "child" pairs.
			return Connection.SendGetAsync<IList<MDCObjectShortInfo>>("/database/code({database})/dcobject/ancestor", new string[0], new IMessage[0], new string[]{ "format", "child" }, new IMessage[]{ new MCode("shortinfo"), pChild });
		}
		
		/// <inheritdoc/>
		public IList<MDCObjectShortInfo> SearchShortInfoFromString(MString pText)
		{
			// The free text goes as the "text" query parameter. This method and
			// SearchFullInfoFromString share the /dcobject/string endpoint and differ only in
			// format and element type.
			return Connection.SendGet<IList<MDCObjectShortInfo>>("/database/code({database})/dcobject/string", new string[0], new IMessage[0], new string[]{ "format", "text" }, new IMessage[]{ new MCode("shortinfo"), pText });
		}
		
		/// <inheritdoc/>
		public Task<IList<MDCObjectShortInfo>> SearchShortInfoFromStringAsync(MString pText)
		{
			return Connection.SendGetAsync<IList<MDCObjectShortInfo>>("/database/code({database})/dcobject/string", new string[0], new IMessage[0], new string[]{ "format", "text" }, new IMessage[]{ new MCode("shortinfo"), pText });
		}
		
		/// <inheritdoc/>
		public IList<MDCObjectFullInfo> SearchFullInfoFromString(MString pText)
		{
			// Sends the same text to the same endpoint with format "fullinfo", and decodes a list
			// of MDCObjectFullInfo.
			return Connection.SendGet<IList<MDCObjectFullInfo>>("/database/code({database})/dcobject/string", new string[0], new IMessage[0], new string[]{ "format", "text" }, new IMessage[]{ new MCode("fullinfo"), pText });
		}
		
		/// <inheritdoc/>
		public Task<IList<MDCObjectFullInfo>> SearchFullInfoFromStringAsync(MString pText)
		{
			return Connection.SendGetAsync<IList<MDCObjectFullInfo>>("/database/code({database})/dcobject/string", new string[0], new IMessage[0], new string[]{ "format", "text" }, new IMessage[]{ new MCode("fullinfo"), pText });
		}
		
		/// <inheritdoc/>
		public IList<MString> SearchPossibleGroupValues(MDCObjectGroupValuesSearchCriteria pCriteria)
		{
			// Sends only one query pair, "criteria", with no format value, and decodes a list of
			// MString.
			return Connection.SendGet<IList<MString>>("/database/code({database})/dcobject/group/values", new string[0], new IMessage[0], new string[]{ "criteria" }, new IMessage[]{ pCriteria });
		}
		
		/// <inheritdoc/>
		public Task<IList<MString>> SearchPossibleGroupValuesAsync(MDCObjectGroupValuesSearchCriteria pCriteria)
		{
			return Connection.SendGetAsync<IList<MString>>("/database/code({database})/dcobject/group/values", new string[0], new IMessage[0], new string[]{ "criteria" }, new IMessage[]{ pCriteria });
		}
		
		/// <inheritdoc/>
		public IList<MGroupTreeNode> SearchGroupTree(MDCObjectGroupTreeValuesSearchCriteria pCriteria)
		{
			// Same shape as SearchPossibleGroupValues, but on group/tree with a tree criteria
			// type. The answer is decoded as a list of MGroupTreeNode.
			return Connection.SendGet<IList<MGroupTreeNode>>("/database/code({database})/dcobject/group/tree", new string[0], new IMessage[0], new string[]{ "criteria" }, new IMessage[]{ pCriteria });
		}
		
		/// <inheritdoc/>
		public Task<IList<MGroupTreeNode>> SearchGroupTreeAsync(MDCObjectGroupTreeValuesSearchCriteria pCriteria)
		{
			return Connection.SendGetAsync<IList<MGroupTreeNode>>("/database/code({database})/dcobject/group/tree", new string[0], new IMessage[0], new string[]{ "criteria" }, new IMessage[]{ pCriteria });
		}
		
		/// <inheritdoc/>
		public IList<MCode> SearchIdOfReplacements(MCode pDcobject)
		{
			// The object's code goes as the query parameter "dcobject" instead of filling a path
			// slot. Replace, by contrast, puts the object in the path and the replacement in the
			// body.
			return Connection.SendGet<IList<MCode>>("/database/code({database})/dcobject/replacement", new string[0], new IMessage[0], new string[]{ "dcobject" }, new IMessage[]{ pDcobject });
		}
		
		/// <inheritdoc/>
		public Task<IList<MCode>> SearchIdOfReplacementsAsync(MCode pDcobject)
		{
			return Connection.SendGetAsync<IList<MCode>>("/database/code({database})/dcobject/replacement", new string[0], new IMessage[0], new string[]{ "dcobject" }, new IMessage[]{ pDcobject });
		}
		
		/// <inheritdoc/>
		public MDCObjectShortInfo LoadShortInfo(MCode pDcobject)
		{
			// The first read here with a path value: the name "dcobject" pairs with pDcobject to
			// fill code({dcobject}), while the format stays in the query. For example,
			// LoadShortInfo(x) sends a GET to .../dcobject/code({dcobject}) with x in that slot
			// and format=shortinfo.
			return Connection.SendGet<MDCObjectShortInfo>("/database/code({database})/dcobject/code({dcobject})", new string[]{ "dcobject" }, new IMessage[]{ pDcobject }, new string[]{ "format" }, new IMessage[]{ new MCode("shortinfo") });
		}
		
		/// <inheritdoc/>
		public Task<MDCObjectShortInfo> LoadShortInfoAsync(MCode pDcobject)
		{
			// Async twin of LoadShortInfo, with the same path pair and format.
			return Connection.SendGetAsync<MDCObjectShortInfo>("/database/code({database})/dcobject/code({dcobject})", new string[]{ "dcobject" }, new IMessage[]{ pDcobject }, new string[]{ "format" }, new IMessage[]{ new MCode("shortinfo") });
		}
		
		/// <inheritdoc/>
		public MDCObjectInfo Load(MCode pDcobject)
		{
			// Load sends format "info" and returns MDCObjectInfo, the type that CallViewerScript
			// takes as its body.
			return Connection.SendGet<MDCObjectInfo>("/database/code({database})/dcobject/code({dcobject})", new string[]{ "dcobject" }, new IMessage[]{ pDcobject }, new string[]{ "format" }, new IMessage[]{ new MCode("info") });
		}
		
		/// <inheritdoc/>
		public Task<MDCObjectInfo> LoadAsync(MCode pDcobject)
		{
			return Connection.SendGetAsync<MDCObjectInfo>("/database/code({database})/dcobject/code({dcobject})", new string[]{ "dcobject" }, new IMessage[]{ pDcobject }, new string[]{ "format" }, new IMessage[]{ new MCode("info") });
		}
		
		/// <inheritdoc/>
		public MDCObjectIndexCardInfo LoadIndexCardInfo(MCode pDcobject)
		{
			// Same object URL with format "indexcard".
			return Connection.SendGet<MDCObjectIndexCardInfo>("/database/code({database})/dcobject/code({dcobject})", new string[]{ "dcobject" }, new IMessage[]{ pDcobject }, new string[]{ "format" }, new IMessage[]{ new MCode("indexcard") });
		}
		
		/// <inheritdoc/>
		public Task<MDCObjectIndexCardInfo> LoadIndexCardInfoAsync(MCode pDcobject)
		{
			return Connection.SendGetAsync<MDCObjectIndexCardInfo>("/database/code({database})/dcobject/code({dcobject})", new string[]{ "dcobject" }, new IMessage[]{ pDcobject }, new string[]{ "format" }, new IMessage[]{ new MCode("indexcard") });
		}
		
		/// <inheritdoc/>
		public MDCObjectFullInfo LoadFullInfo(MCode pDcobject)
		{
			// Same object URL with format "fullinfo". All four Load forms share one template and
			// differ only in the format value and the result type.
			return Connection.SendGet<MDCObjectFullInfo>("/database/code({database})/dcobject/code({dcobject})", new string[]{ "dcobject" }, new IMessage[]{ pDcobject }, new string[]{ "format" }, new IMessage[]{ new MCode("fullinfo") });
		}
		
		/// <inheritdoc/>
		public Task<MDCObjectFullInfo> LoadFullInfoAsync(MCode pDcobject)
		{
			return Connection.SendGetAsync<MDCObjectFullInfo>("/database/code({database})/dcobject/code({dcobject})", new string[]{ "dcobject" }, new IMessage[]{ pDcobject }, new string[]{ "format" }, new IMessage[]{ new MCode("fullinfo") });
		}
		
		/// <inheritdoc/>
		public IList<MCode> ResolvePath(MDCObjectPath pPath)
		{
			// Posts the path object as the body to path/resolve and decodes a list of codes. No
			// path or query values are sent.
			return Connection.SendPost<IList<MCode>>("/database/code({database})/dcobject/path/resolve", new string[0], new IMessage[0], pPath);
		}
		
		/// <inheritdoc/>
		public Task<IList<MCode>> ResolvePathAsync(MDCObjectPath pPath)
		{
			// Async twin of ResolvePath.
			return Connection.SendPostAsync<IList<MCode>>("/database/code({database})/dcobject/path/resolve", new string[0], new IMessage[0], pPath);
		}
		
		/// <inheritdoc/>
		public IList<MCode> CreatePath(MDCObjectPathCreateData pPathToCreate)
		{
			// Posts to path without the resolve suffix, using a creation data type, and also
			// decodes a list of codes.
			return Connection.SendPost<IList<MCode>>("/database/code({database})/dcobject/path", new string[0], new IMessage[0], pPathToCreate);
		}
		
		/// <inheritdoc/>
		public Task<IList<MCode>> CreatePathAsync(MDCObjectPathCreateData pPathToCreate)
		{
			// Async twin of CreatePath.
			return Connection.SendPostAsync<IList<MCode>>("/database/code({database})/dcobject/path", new string[0], new IMessage[0], pPathToCreate);
		}
		
		/// <inheritdoc/>
		public MIndexModelInfo UpdateIndexModelBasedOnContext(MDCObjectContextUpdateIndexModelData pData)
		{
			// Uses the multipart sender and decodes an MIndexModelInfo from the indexmodel
			// endpoint.
			return Connection.SendPostMultipart<MIndexModelInfo>("/database/code({database})/dcobject/indexmodel", new string[0], new IMessage[0], pData);
		}
		
		/// <inheritdoc/>
		public Task<MIndexModelInfo> UpdateIndexModelBasedOnContextAsync(MDCObjectContextUpdateIndexModelData pData)
		{
			// Async twin of UpdateIndexModelBasedOnContext.
			return Connection.SendPostMultipartAsync<MIndexModelInfo>("/database/code({database})/dcobject/indexmodel", new string[0], new IMessage[0], pData);
		}
		
		/// <inheritdoc/>
		public void AskLTARestore(MLTARestoreData pRestoreData)
		{
			// The blocking form calls SendPost<object> and discards the result, so nothing from
			// the response reaches the caller. The async form returns that Task<object> typed as a
			// plain Task.
			Connection.SendPost<object>("/database/code({database})/dcobject/restore", new string[0], new IMessage[0], pRestoreData);
		}
		
		/// <inheritdoc/>
		public Task AskLTARestoreAsync(MLTARestoreData pRestoreData)
		{
			// Async twin of AskLTARestore, with the same restore body.
			return Connection.SendPostAsync<object>("/database/code({database})/dcobject/restore", new string[0], new IMessage[0], pRestoreData);
		}
		
		/// <inheritdoc/>
		public MString EvaluateExpression(MDCObjectExpressionEvaluationData pData)
		{
			// Posts the evaluation data to eval and decodes the answer as an MString.
			return Connection.SendPost<MString>("/database/code({database})/dcobject/eval", new string[0], new IMessage[0], pData);
		}
		
		/// <inheritdoc/>
		public Task<MString> EvaluateExpressionAsync(MDCObjectExpressionEvaluationData pData)
		{
			// Async twin of EvaluateExpression.
			return Connection.SendPostAsync<MString>("/database/code({database})/dcobject/eval", new string[0], new IMessage[0], pData);
		}
		
		/// <inheritdoc/>
		public MViewerScriptResult CallViewerScript(MDCObjectInfo pObjectInfo)
		{
			// Posts a whole MDCObjectInfo as the body, the same type Load returns, and decodes an
			// MViewerScriptResult.
			return Connection.SendPost<MViewerScriptResult>("/database/code({database})/dcobject/viewerscript", new string[0], new IMessage[0], pObjectInfo);
		}
		
		/// <inheritdoc/>
		public Task<MViewerScriptResult> CallViewerScriptAsync(MDCObjectInfo pObjectInfo)
		{
			// Async twin of CallViewerScript.
			return Connection.SendPostAsync<MViewerScriptResult>("/database/code({database})/dcobject/viewerscript", new string[0], new IMessage[0], pObjectInfo);
		}
		
		#endregion
		#region Transaction per document level
		#region Common
		/// <inheritdoc/>
		public void Reserve(MCode pDcobject)
		{
			// Passes null as the body, so the object is identified only by the code in the path.
			// Unreserve uses the same shape on its own suffix.
			Connection.SendPost<object>("/database/code({database})/dcobject/code({dcobject})/reserve", new string[]{ "dcobject" }, new IMessage[]{ pDcobject }, null);
		}
		
		/// <inheritdoc/>
		public Task ReserveAsync(MCode pDcobject)
		{
			// Async twin of Reserve.
			return Connection.SendPostAsync<object>("/database/code({database})/dcobject/code({dcobject})/reserve", new string[]{ "dcobject" }, new IMessage[]{ pDcobject }, null);
		}
		
		/// <inheritdoc/>
		public void Unreserve(MCode pDcobject)
		{
			// Same as Reserve except for the unreserve suffix.
			Connection.SendPost<object>("/database/code({database})/dcobject/code({dcobject})/unreserve", new string[]{ "dcobject" }, new IMessage[]{ pDcobject }, null);
		}
		
		/// <inheritdoc/>
		public Task UnreserveAsync(MCode pDcobject)
		{
			// Async twin of Unreserve.
			return Connection.SendPostAsync<object>("/database/code({database})/dcobject/code({dcobject})/unreserve", new string[]{ "dcobject" }, new IMessage[]{ pDcobject }, null);
		}
		
		/// <inheritdoc/>
		public MCode Copy(MCode pDcobject, MDCObjectPosition pPosition)
		{
			// Copy and Move both send the position as the body. Copy decodes an MCode from the
			// answer, while Move discards the result.
			return Connection.SendPost<MCode>("/database/code({database})/dcobject/code({dcobject})/copy", new string[]{ "dcobject" }, new IMessage[]{ pDcobject }, pPosition);
		}
		
		/// <inheritdoc/>
		public Task<MCode> CopyAsync(MCode pDcobject, MDCObjectPosition pPosition)
		{
			// Async twin of Copy.
			return Connection.SendPostAsync<MCode>("/database/code({database})/dcobject/code({dcobject})/copy", new string[]{ "dcobject" }, new IMessage[]{ pDcobject }, pPosition);
		}
		
		/// <inheritdoc/>
		public void Move(MCode pDcobject, MDCObjectPosition pPosition)
		{
			// Discards the result of the same kind of POST that Copy makes.
			Connection.SendPost<object>("/database/code({database})/dcobject/code({dcobject})/move", new string[]{ "dcobject" }, new IMessage[]{ pDcobject }, pPosition);
		}
		
		/// <inheritdoc/>
		public Task MoveAsync(MCode pDcobject, MDCObjectPosition pPosition)
		{
			// Async twin of Move.
			return Connection.SendPostAsync<object>("/database/code({database})/dcobject/code({dcobject})/move", new string[]{ "dcobject" }, new IMessage[]{ pDcobject }, pPosition);
		}
		
		/// <inheritdoc/>
		public void LogicalDelete(MCode pDcobject)
		{
			// Uses a POST to the logicaldelete suffix. Delete instead sends an HTTP DELETE to the
			// object URL, and PrivilegeDelete posts a body to its own suffix, so the three removal
			// calls use three different endpoints.
			Connection.SendPost<object>("/database/code({database})/dcobject/code({dcobject})/logicaldelete", new string[]{ "dcobject" }, new IMessage[]{ pDcobject }, null);
		}
		
		/// <inheritdoc/>
		public Task LogicalDeleteAsync(MCode pDcobject)
		{
			// Async twin of LogicalDelete.
			return Connection.SendPostAsync<object>("/database/code({database})/dcobject/code({dcobject})/logicaldelete", new string[]{ "dcobject" }, new IMessage[]{ pDcobject }, null);
		}
		
		/// <inheritdoc/>
		public void LogicalUndelete(MCode pDcobject)
		{
			// The counterpart of LogicalDelete on the logicalundelete suffix, with a null body.
			Connection.SendPost<object>("/database/code({database})/dcobject/code({dcobject})/logicalundelete", new string[]{ "dcobject" }, new IMessage[]{ pDcobject }, null);
		}
		
		/// <inheritdoc/>
		public Task LogicalUndeleteAsync(MCode pDcobject)
		{
			// Async twin of LogicalUndelete.
			return Connection.SendPostAsync<object>("/database/code({database})/dcobject/code({dcobject})/logicalundelete", new string[]{ "dcobject" }, new IMessage[]{ pDcobject }, null);
		}
		
		/// <inheritdoc/>
		public void Delete(MCode pDcobject)
		{
			// SendDelete takes only path names and values, with no query arrays and no body. The
			// URL is the same object URL that Load reads and Update posts to.
			Connection.SendDelete<object>("/database/code({database})/dcobject/code({dcobject})", new string[]{ "dcobject" }, new IMessage[]{ pDcobject });
		}
		
		/// <inheritdoc/>
		public Task DeleteAsync(MCode pDcobject)
		{
			// Async twin of Delete.
			return Connection.SendDeleteAsync<object>("/database/code({database})/dcobject/code({dcobject})", new string[]{ "dcobject" }, new IMessage[]{ pDcobject });
		}
		
		/// <inheritdoc/>
		public void PrivilegeDelete(MCode pDcobject, MDCObjectPrivilegeDeleteData pReason)
		{
			// The only delete form that sends a body, the reason object.
			Connection.SendPost<object>("/database/code({database})/dcobject/code({dcobject})/privilegedelete", new string[]{ "dcobject" }, new IMessage[]{ pDcobject }, pReason);
		}
		
		/// <inheritdoc/>
		public Task PrivilegeDeleteAsync(MCode pDcobject, MDCObjectPrivilegeDeleteData pReason)
		{
			// Async twin of PrivilegeDelete.
			return Connection.SendPostAsync<object>("/database/code({database})/dcobject/code({dcobject})/privilegedelete", new string[]{ "dcobject" }, new IMessage[]{ pDcobject }, pReason);
		}
		
		/// <inheritdoc/>
		public void ApplyEvent(MCode pDcobject, MFSMEventInstance pEventInstance)
		{
			// POSTs the event instance to /event. ListAvailableEvents sends a GET to the same URL,
			// so only the HTTP method tells the two operations apart.
			Connection.SendPost<object>("/database/code({database})/dcobject/code({dcobject})/event", new string[]{ "dcobject" }, new IMessage[]{ pDcobject }, pEventInstance);
		}
		
		/// <inheritdoc/>
		public Task ApplyEventAsync(MCode pDcobject, MFSMEventInstance pEventInstance)
		{
			// Async twin of ApplyEvent.
			return Connection.SendPostAsync<object>("/database/code({database})/dcobject/code({dcobject})/event", new string[]{ "dcobject" }, new IMessage[]{ pDcobject }, pEventInstance);
		}
		
		/// <inheritdoc/>
		public IList<MCode> ListAvailableEvents(MCode pDcobject)
		{
			// Sends a GET to the event URL with no query values and decodes a list of codes.
			return Connection.SendGet<IList<MCode>>("/database/code({database})/dcobject/code({dcobject})/event", new string[]{ "dcobject" }, new IMessage[]{ pDcobject }, new string[0], new IMessage[0]);
		}
		
		/// <inheritdoc/>
		public Task<IList<MCode>> ListAvailableEventsAsync(MCode pDcobject)
		{
			// Async twin of ListAvailableEvents.
			return Connection.SendGetAsync<IList<MCode>>("/database/code({database})/dcobject/code({dcobject})/event", new string[]{ "dcobject" }, new IMessage[]{ pDcobject }, new string[0], new IMessage[0]);
		}
		
		/// <inheritdoc/>
		public void ReorderChildren(MCode pDcobject, MCodeList pIds)
		{
			// The list of child codes is the whole body. Their order in pIds is what gets sent.
			Connection.SendPost<object>("/database/code({database})/dcobject/code({dcobject})/reorderchildren", new string[]{ "dcobject" }, new IMessage[]{ pDcobject }, pIds);
		}
		
		/// <inheritdoc/>
		public Task ReorderChildrenAsync(MCode pDcobject, MCodeList pIds)
		{
			// Async twin of ReorderChildren.
			return Connection.SendPostAsync<object>("/database/code({database})/dcobject/code({dcobject})/reorderchildren", new string[]{ "dcobject" }, new IMessage[]{ pDcobject }, pIds);
		}
		
		/// <inheritdoc/>
		public void Update(MCode pDcobject, MDCObjectUpdateData pUpdateData)
		{
			// Posts multipart data to the object's own URL, the same URL that Load reads with GET
			// and Delete removes with DELETE.
			Connection.SendPostMultipart<object>("/database/code({database})/dcobject/code({dcobject})", new string[]{ "dcobject" }, new IMessage[]{ pDcobject }, pUpdateData);
		}
		
		/// <inheritdoc/>
		public Task UpdateAsync(MCode pDcobject, MDCObjectUpdateData pUpdateData)
		{
			// Async twin of Update.
			return Connection.SendPostMultipartAsync<object>("/database/code({database})/dcobject/code({dcobject})", new string[]{ "dcobject" }, new IMessage[]{ pDcobject }, pUpdateData);
		}
		
		/// <inheritdoc/>
		public void Transform(MCode pDcobject, MDCObjectTransformationData pDefinition)
		{
			// Multipart POST to the transform suffix. The result is discarded.
			Connection.SendPostMultipart<object>("/database/code({database})/dcobject/code({dcobject})/transform", new string[]{ "dcobject" }, new IMessage[]{ pDcobject }, pDefinition);
		}
		
		/// <inheritdoc/>
		public Task TransformAsync(MCode pDcobject, MDCObjectTransformationData pDefinition)
		{
			// Async twin of Transform.
			return Connection.SendPostMultipartAsync<object>("/database/code({database})/dcobject/code({dcobject})/transform", new string[]{ "dcobject" }, new IMessage[]{ pDcobject }, pDefinition);
		}
		
		/// <inheritdoc/>
		public void UpdateBaseProperties(MCode pDcobject, MDCObjectBaseProperties pProps)
		{
			// Each Update method below posts its own body type to its own suffix. UpdateIndexCard
			// and UpdateIndexCardPart both send an MIndexCard and differ only in the suffix.
			Connection.SendPost<object>("/database/code({database})/dcobject/code({dcobject})/updatebaseproperties", new string[]{ "dcobject" }, new IMessage[]{ pDcobject }, pProps);
		}
		
		/// <inheritdoc/>
		public Task UpdateBasePropertiesAsync(MCode pDcobject, MDCObjectBaseProperties pProps)
		{
			// Async twin of UpdateBaseProperties.
			return Connection.SendPostAsync<object>("/database/code({database})/dcobject/code({dcobject})/updatebaseproperties", new string[]{ "dcobject" }, new IMessage[]{ pDcobject }, pProps);
		}
		
		/// <inheritdoc/>
		public void UpdateRetention(MCode pDcobject, MDCObjectRetentionDataUpdate pRetentionData)
		{
			// Posts the retention update body to updateretention.
			Connection.SendPost<object>("/database/code({database})/dcobject/code({dcobject})/updateretention", new string[]{ "dcobject" }, new IMessage[]{ pDcobject }, pRetentionData);
		}
		
		/// <inheritdoc/>
		public Task UpdateRetentionAsync(MCode pDcobject, MDCObjectRetentionDataUpdate pRetentionData)
		{
			// Async twin of UpdateRetention.
			return Connection.SendPostAsync<object>("/database/code({database})/dcobject/code({dcobject})/updateretention", new string[]{ "dcobject" }, new IMessage[]{ pDcobject }, pRetentionData);
		}
		
		/// <inheritdoc/>
		public void UpdateIndexCard(MCode pDcobject, MIndexCard pCard)
		{
			// Sends the card to updateindexcard.
			Connection.SendPost<object>("/database/code({database})/dcobject/code({dcobject})/updateindexcard", new string[]{ "dcobject" }, new IMessage[]{ pDcobject }, pCard);
		}
		
		/// <inheritdoc/>
		public Task UpdateIndexCardAsync(MCode pDcobject, MIndexCard pCard)
		{
			// Async twin of UpdateIndexCard.
			return Connection.SendPostAsync<object>("/database/code({database})/dcobject/code({dcobject})/updateindexcard", new string[]{ "dcobject" }, new IMessage[]{ pDcobject }, pCard);
		}
		
		/// <inheritdoc/>
		public void UpdateIndexCardPart(MCode pDcobject, MIndexCard pCard)
		{
			// Same body type as UpdateIndexCard, sent to updateindexcardpart instead.
			Connection.SendPost<object>("/database/code({database})/dcobject/code({dcobject})/updateindexcardpart", new string[]{ "dcobject" }, new IMessage[]{ pDcobject }, pCard);
		}
		
		/// <inheritdoc/>
		public Task UpdateIndexCardPartAsync(MCode pDcobject, MIndexCard pCard)
		{
			// Async twin of UpdateIndexCardPart.
			return Connection.SendPostAsync<object>("/database/code({database})/dcobject/code({dcobject})/updateindexcardpart", new string[]{ "dcobject" }, new IMessage[]{ pDcobject }, pCard);
		}
		
		/// <inheritdoc/>
		public void UpdateSecurity(MCode pDcobject, MDCObjectSecurityDataUpdate pSecurityUpdate)
		{
			// Posts the security update body to updatesecurity.
			Connection.SendPost<object>("/database/code({database})/dcobject/code({dcobject})/updatesecurity", new string[]{ "dcobject" }, new IMessage[]{ pDcobject }, pSecurityUpdate);
		}
		
		/// <inheritdoc/>
		public Task UpdateSecurityAsync(MCode pDcobject, MDCObjectSecurityDataUpdate pSecurityUpdate)
		{
			// Async twin of UpdateSecurity.
			return Connection.SendPostAsync<object>("/database/code({database})/dcobject/code({dcobject})/updatesecurity", new string[]{ "dcobject" }, new IMessage[]{ pDcobject }, pSecurityUpdate);
		}
		
		/// <inheritdoc/>
		public void Replace(MCode pDcobject, MCode pReplacement)
		{
			// The object being replaced fills the path slot, and the replacement code is sent as
			// the body.
			Connection.SendPost<object>("/database/code({database})/dcobject/code({dcobject})/replace", new string[]{ "dcobject" }, new IMessage[]{ pDcobject }, pReplacement);
		}
		
		/// <inheritdoc/>
		public Task ReplaceAsync(MCode pDcobject, MCode pReplacement)
		{
			// Async twin of Replace.
			return Connection.SendPostAsync<object>("/database/code({database})/dcobject/code({dcobject})/replace", new string[]{ "dcobject" }, new IMessage[]{ pDcobject }, pReplacement);
		}
		#endregion
		#region Notes
		/// <inheritdoc/>
		public MDCObjectNoteInfo CreateNote(MCode pDcobject, MDCObjectNoteCreateData pData)
		{
			// Multipart POST to the object's note collection. The answer is decoded as the note
			// info.
			return Connection.SendPostMultipart<MDCObjectNoteInfo>("/database/code({database})/dcobject/code({dcobject})/note", new string[]{ "dcobject" }, new IMessage[]{ pDcobject }, pData);
		}
		
		/// <inheritdoc/>
		public Task<MDCObjectNoteInfo> CreateNoteAsync(MCode pDcobject, MDCObjectNoteCreateData pData)
		{
			// Async twin of CreateNote.
			return Connection.SendPostMultipartAsync<MDCObjectNoteInfo>("/database/code({database})/dcobject/code({dcobject})/note", new string[]{ "dcobject" }, new IMessage[]{ pDcobject }, pData);
		}
		
		/// <inheritdoc/>
		public MDCObjectNoteInfo UpdateNote(MCode pDcobject, MCode pNoteId, MDCObjectNoteUpdateData pData)
		{
			// Two path slots are filled by index: "dcobject" pairs with pDcobject and "noteId"
			// pairs with pNoteId. Swapping one array alone would put the note code into the object
			// slot.
			return Connection.SendPostMultipart<MDCObjectNoteInfo>("/database/code({database})/dcobject/code({dcobject})/note/code({noteId})", new string[]{ "dcobject", "noteId" }, new IMessage[]{ pDcobject, pNoteId }, pData);
		}
		
		/// <inheritdoc/>
		public Task<MDCObjectNoteInfo> UpdateNoteAsync(MCode pDcobject, MCode pNoteId, MDCObjectNoteUpdateData pData)
		{
			// Async twin of UpdateNote, with the same two path pairs.
			return Connection.SendPostMultipartAsync<MDCObjectNoteInfo>("/database/code({database})/dcobject/code({dcobject})/note/code({noteId})", new string[]{ "dcobject", "noteId" }, new IMessage[]{ pDcobject, pNoteId }, pData);
		}
		
		/// <inheritdoc/>
		public IList<MDCObjectNoteInfo> SearchNoteInfo(MCode pDcobject)
		{
			// A GET to the note collection with only the object path value, decoded as a list.
			return Connection.SendGet<IList<MDCObjectNoteInfo>>("/database/code({database})/dcobject/code({dcobject})/note", new string[]{ "dcobject" }, new IMessage[]{ pDcobject }, new string[0], new IMessage[0]);
		}
		
		/// <inheritdoc/>
		public Task<IList<MDCObjectNoteInfo>> SearchNoteInfoAsync(MCode pDcobject)
		{
			// Async twin of SearchNoteInfo.
			return Connection.SendGetAsync<IList<MDCObjectNoteInfo>>("/database/code({database})/dcobject/code({dcobject})/note", new string[]{ "dcobject" }, new IMessage[]{ pDcobject }, new string[0], new IMessage[0]);
		}
		
		/// <inheritdoc/>
		public MDCObjectNoteInfo LoadNoteInfo(MCode pDcobject, MCode pNoteId)
		{
			// A GET to a single note's URL using both path values.
			return Connection.SendGet<MDCObjectNoteInfo>("/database/code({database})/dcobject/code({dcobject})/note/code({noteId})", new string[]{ "dcobject", "noteId" }, new IMessage[]{ pDcobject, pNoteId }, new string[0], new IMessage[0]);
		}
		
		/// <inheritdoc/>
		public Task<MDCObjectNoteInfo> LoadNoteInfoAsync(MCode pDcobject, MCode pNoteId)
		{
			// Async twin of LoadNoteInfo.
			return Connection.SendGetAsync<MDCObjectNoteInfo>("/database/code({database})/dcobject/code({dcobject})/note/code({noteId})", new string[]{ "dcobject", "noteId" }, new IMessage[]{ pDcobject, pNoteId }, new string[0], new IMessage[0]);
		}
		
		/// <inheritdoc/>
		public BinaryData DownloadNote(MCode pDcobject, MCode pNoteId)
		{
			// Adds /file to the note URL and decodes BinaryData. A caller that keeps the result
			// owns it; the file helpers dispose it as soon as the copy finishes.
			return Connection.SendGet<BinaryData>("/database/code({database})/dcobject/code({dcobject})/note/code({noteId})/file", new string[]{ "dcobject", "noteId" }, new IMessage[]{ pDcobject, pNoteId }, new string[0], new IMessage[0]);
		}
		
		/// <inheritdoc/>
		public void DownloadNoteToFile(MCode pDcobject, MCode pNoteId, string pDestinationFile)
		{
			// The destination is checked before any request. A null, empty or whitespace name
			// throws ArgumentException and nothing is downloaded.
			if (string.IsNullOrWhiteSpace(pDestinationFile))
				throw new ArgumentException("Destination file name is null or empty", "pDestinationFile");
			
			// The using block disposes the downloaded data even when directory creation or the
			// copy throws.
			using (var data = DownloadNote(pDcobject, pNoteId))
			{
				// For a bare file name such as "note.pdf" this returns an empty string, meaning
				// the working directory. For a root path it returns null. In both cases no
				// directory is created.
				string directory = Path.GetDirectoryName(pDestinationFile);
				// CreateDirectory also builds missing intermediate levels. For example,
				// "out/a/b/note.pdf" creates out, out/a and out/a/b when none of them exist.
				if (!string.IsNullOrWhiteSpace(directory) && !Directory.Exists(directory))
					Directory.CreateDirectory(directory);
				
				// The target directory exists at this point, so this call only writes the file.
				data.CopyToUnmanagedFile(pDestinationFile);
			}
		}
		
		/// <inheritdoc/>
		public Task<BinaryData> DownloadNoteAsync(MCode pDcobject, MCode pNoteId)
		{
			// Async twin of DownloadNote, returning the connection's task for the same /file URL.
			return Connection.SendGetAsync<BinaryData>("/database/code({database})/dcobject/code({dcobject})/note/code({noteId})/file", new string[]{ "dcobject", "noteId" }, new IMessage[]{ pDcobject, pNoteId }, new string[0], new IMessage[0]);
		}
		
		/// <inheritdoc/>
		public async Task DownloadNoteToFileAsync(MCode pDcobject, MCode pNoteId, string pDestinationFile)
		{
			// Because this method is async, the ArgumentException is stored in the returned task
			// and surfaces when the task is awaited. The blocking version throws at the call
			// itself.
			if (string.IsNullOrWhiteSpace(pDestinationFile))
				throw new ArgumentException("Destination file name is null or empty", "pDestinationFile");
			
			// The using block spans the await, so the data is disposed after the copy finishes, on
			// the continuation.
			using (var data = await DownloadNoteAsync(pDcobject, pNoteId))
			{
				string directory = Path.GetDirectoryName(pDestinationFile);
				if (!string.IsNullOrWhiteSpace(directory) && !Directory.Exists(directory))
					Directory.CreateDirectory(directory);
				
				// The copy is a blocking call made after the await, so the thread running the
				// continuation is held until the file is written.
				data.CopyToUnmanagedFile(pDestinationFile);
			}
		}
		
		/// <inheritdoc/>
		public void DeleteNote(MCode pDcobject, MCode pNoteId)
		{
			// Sends a DELETE to the note's URL using the same two path values as LoadNoteInfo.
			Connection.SendDelete<object>("/database/code({database})/dcobject/code({dcobject})/note/code({noteId})", new string[]{ "dcobject", "noteId" }, new IMessage[]{ pDcobject, pNoteId });
		}
		
		/// <inheritdoc/>
		public Task DeleteNoteAsync(MCode pDcobject, MCode pNoteId)
		{
			// Async twin of DeleteNote.
			return Connection.SendDeleteAsync<object>("/database/code({database})/dcobject/code({dcobject})/note/code({noteId})", new string[]{ "dcobject", "noteId" }, new IMessage[]{ pDcobject, pNoteId });
		}
		#endregion
		#region Links
		/// <inheritdoc/>
		public IList<MDCObjectFullLinkInfo> GetFullLinkInfos(MCode pDcobject)
		{
			// A GET to the object's link collection, decoded as a list of full link infos. AddLink
			// posts to the same URL.
			return Connection.SendGet<IList<MDCObjectFullLinkInfo>>("/database/code({database})/dcobject/code({dcobject})/link", new string[]{ "dcobject" }, new IMessage[]{ pDcobject }, new string[0], new IMessage[0]);
		}
		
		/// <inheritdoc/>
		public Task<IList<MDCObjectFullLinkInfo>> GetFullLinkInfosAsync(MCode pDcobject)
		{
			// Async twin of GetFullLinkInfos.
			return Connection.SendGetAsync<IList<MDCObjectFullLinkInfo>>("/database/code({database})/dcobject/code({dcobject})/link", new string[]{ "dcobject" }, new IMessage[]{ pDcobject }, new string[0], new IMessage[0]);
		}
		
		/// <inheritdoc/>
		public void AddLink(MCode pDcobject, MDCObjectLinkCreateData pLinkData)
		{
			// Posts the link data as the body to the link collection.
			Connection.SendPost<object>("/database/code({database})/dcobject/code({dcobject})/link", new string[]{ "dcobject" }, new IMessage[]{ pDcobject }, pLinkData);
		}
		
		/// <inheritdoc/>
		public Task AddLinkAsync(MCode pDcobject, MDCObjectLinkCreateData pLinkData)
		{
			// Async twin of AddLink.
			return Connection.SendPostAsync<object>("/database/code({database})/dcobject/code({dcobject})/link", new string[]{ "dcobject" }, new IMessage[]{ pDcobject }, pLinkData);
		}
		
		/// <inheritdoc/>
		public void DeleteLink(MCode pDcobject, MDCObjectLinkCreateData pLinkData)
		{
			// Removes a link with a POST to link/delete, not an HTTP DELETE. It takes the same
			// MDCObjectLinkCreateData type as AddLink.
			Connection.SendPost<object>("/database/code({database})/dcobject/code({dcobject})/link/delete", new string[]{ "dcobject" }, new IMessage[]{ pDcobject }, pLinkData);
		}
		
		/// <inheritdoc/>
		public Task DeleteLinkAsync(MCode pDcobject, MDCObjectLinkCreateData pLinkData)
		{
			// Async twin of DeleteLink.
			return Connection.SendPostAsync<object>("/database/code({database})/dcobject/code({dcobject})/link/delete", new string[]{ "dcobject" }, new IMessage[]{ pDcobject }, pLinkData);
		}
		#endregion
		#region Others
		/// <inheritdoc/>
		public void MarkAsRead(MCode pDcobject)
		{
			// Null body; the object code in the path is the only input.
			Connection.SendPost<object>("/database/code({database})/dcobject/code({dcobject})/markasread", new string[]{ "dcobject" }, new IMessage[]{ pDcobject }, null);
		}
		
		/// <inheritdoc/>
		public Task MarkAsReadAsync(MCode pDcobject)
		{
			// Async twin of MarkAsRead.
			return Connection.SendPostAsync<object>("/database/code({database})/dcobject/code({dcobject})/markasread", new string[]{ "dcobject" }, new IMessage[]{ pDcobject }, null);
		}
		
		/// <inheritdoc/>
		public void AskFullTextReindexing(MCode pDcobject)
		{
			// Null-body POST to the reindex suffix. The result is discarded.
			Connection.SendPost<object>("/database/code({database})/dcobject/code({dcobject})/reindex", new string[]{ "dcobject" }, new IMessage[]{ pDcobject }, null);
		}
		
		/// <inheritdoc/>
		public Task AskFullTextReindexingAsync(MCode pDcobject)
		{
			// Async twin of AskFullTextReindexing.
			return Connection.SendPostAsync<object>("/database/code({database})/dcobject/code({dcobject})/reindex", new string[]{ "dcobject" }, new IMessage[]{ pDcobject }, null);
		}
		
		/// <inheritdoc/>
		public void AskRenditionRecomputation(MCode pDcobject)
		{
			// Null-body POST to rendition/recompute.
			Connection.SendPost<object>("/database/code({database})/dcobject/code({dcobject})/rendition/recompute", new string[]{ "dcobject" }, new IMessage[]{ pDcobject }, null);
		}
		
		/// <inheritdoc/>
		public Task AskRenditionRecomputationAsync(MCode pDcobject)
		{
			// Async twin of AskRenditionRecomputation.
			return Connection.SendPostAsync<object>("/database/code({database})/dcobject/code({dcobject})/rendition/recompute", new string[]{ "dcobject" }, new IMessage[]{ pDcobject }, null);
		}
		#endregion
		#region Versions
		/// <inheritdoc/>
		public MDCObjectVersionInfo CreateVersion(MCode pDcobject, MDCObjectVersionCreateData pData)
		{
			// Multipart POST to the version collection, decoding the version info.
			return Connection.SendPostMultipart<MDCObjectVersionInfo>("/database/code({database})/dcobject/code({dcobject})/version", new string[]{ "dcobject" }, new IMessage[]{ pDcobject }, pData);
		}
		
		/// <inheritdoc/>
		public Task<MDCObjectVersionInfo> CreateVersionAsync(MCode pDcobject, MDCObjectVersionCreateData pData)
		{
			// Async twin of CreateVersion.
			return Connection.SendPostMultipartAsync<MDCObjectVersionInfo>("/database/code({database})/dcobject/code({dcobject})/version", new string[]{ "dcobject" }, new IMessage[]{ pDcobject }, pData);
		}
		
		/// <inheritdoc/>
		public MDCObjectVersionInfo UpdateVersion(MCode pDcobject, MCode pVersion, MDCObjectVersionUpdateData pData)
		{
			// Fills the "dcobject" and "version" slots in that order, matching the order of the
			// values array.
			return Connection.SendPostMultipart<MDCObjectVersionInfo>("/database/code({database})/dcobject/code({dcobject})/version/code({version})", new string[]{ "dcobject", "version" }, new IMessage[]{ pDcobject, pVersion }, pData);
		}
		
		/// <inheritdoc/>
		public Task<MDCObjectVersionInfo> UpdateVersionAsync(MCode pDcobject, MCode pVersion, MDCObjectVersionUpdateData pData)
		{
			// Async twin of UpdateVersion.
			return Connection.SendPostMultipartAsync<MDCObjectVersionInfo>("/database/code({database})/dcobject/code({dcobject})/version/code({version})", new string[]{ "dcobject", "version" }, new IMessage[]{ pDcobject, pVersion }, pData);
		}
		
		/// <inheritdoc/>
		public MDCObjectVersionInfo SearchVersionInfo(MCode pDcobject)
		{
			// A GET to the version collection, decoded as a single MDCObjectVersionInfo.
			return Connection.SendGet<MDCObjectVersionInfo>("/database/code({database})/dcobject/code({dcobject})/version", new string[]{ "dcobject" }, new IMessage[]{ pDcobject }, new string[0], new IMessage[0]);
		}
		
		/// <inheritdoc/>
		public Task<MDCObjectVersionInfo> SearchVersionInfoAsync(MCode pDcobject)
		{
			// Async twin of SearchVersionInfo.
			return Connection.SendGetAsync<MDCObjectVersionInfo>("/database/code({database})/dcobject/code({dcobject})/version", new string[]{ "dcobject" }, new IMessage[]{ pDcobject }, new string[0], new IMessage[0]);
		}
		
		/// <inheritdoc/>
		public MDCObjectVersionInfo LoadVersionInfo(MCode pDcobject, MCode pVersion)
		{
			// A GET to one version's URL using both path values.
			return Connection.SendGet<MDCObjectVersionInfo>("/database/code({database})/dcobject/code({dcobject})/version/code({version})", new string[]{ "dcobject", "version" }, new IMessage[]{ pDcobject, pVersion }, new string[0], new IMessage[0]);
		}
		
		/// <inheritdoc/>
		public Task<MDCObjectVersionInfo> LoadVersionInfoAsync(MCode pDcobject, MCode pVersion)
		{
			// Async twin of LoadVersionInfo.
			return Connection.SendGetAsync<MDCObjectVersionInfo>("/database/code({database})/dcobject/code({dcobject})/version/code({version})", new string[]{ "dcobject", "version" }, new IMessage[]{ pDcobject, pVersion }, new string[0], new IMessage[0]);
		}
		
		/// <inheritdoc/>
		public BinaryData DownloadVersion(MCode pDcobject, MCode pVersion)
		{
			// Adds /file to the version URL and decodes BinaryData, which the caller then owns.
			return Connection.SendGet<BinaryData>("/database/code({database})/dcobject/code({dcobject})/version/code({version})/file", new string[]{ "dcobject", "version" }, new IMessage[]{ pDcobject, pVersion }, new string[0], new IMessage[0]);
		}
		
		/// <inheritdoc/>
		public void DownloadVersionToFile(MCode pDcobject, MCode pVersion, string pDestinationFile)
		{
			// Same guard as the note helper: a bad destination fails before any download starts.
			if (string.IsNullOrWhiteSpace(pDestinationFile))
				throw new ArgumentException("Destination file name is null or empty", "pDestinationFile");
			
			// The data is disposed when the block ends, whether or not the directory step or the
			// copy succeeds.
			using (var data = DownloadVersion(pDcobject, pVersion))
			{
				// An empty or null directory means there is nothing to create.
				string directory = Path.GetDirectoryName(pDestinationFile);
				if (!string.IsNullOrWhiteSpace(directory) && !Directory.Exists(directory))
					Directory.CreateDirectory(directory);
				
				// Writes the version bytes to the destination once the directory is ready.
				data.CopyToUnmanagedFile(pDestinationFile);
			}
		}
		
		/// <inheritdoc/>
		public Task<BinaryData> DownloadVersionAsync(MCode pDcobject, MCode pVersion)
		{
			// Async twin of DownloadVersion.
			return Connection.SendGetAsync<BinaryData>("/database/code({database})/dcobject/code({dcobject})/version/code({version})/file", new string[]{ "dcobject", "version" }, new IMessage[]{ pDcobject, pVersion }, new string[0], new IMessage[0]);
		}
		
		/// <inheritdoc/>
		public async Task DownloadVersionToFileAsync(MCode pDcobject, MCode pVersion, string pDestinationFile)
		{
			// In this async method the argument error is delivered through the returned task.
			if (string.IsNullOrWhiteSpace(pDestinationFile))
				throw new ArgumentException("Destination file name is null or empty", "pDestinationFile");
			
			// The downloaded data is awaited and then held in a using block, so it is disposed
			// after the copy.
			using (var data = await DownloadVersionAsync(pDcobject, pVersion))
			{
				string directory = Path.GetDirectoryName(pDestinationFile);
				if (!string.IsNullOrWhiteSpace(directory) && !Directory.Exists(directory))
					Directory.CreateDirectory(directory);
				
				// A blocking copy after the await, as in the note helper.
				data.CopyToUnmanagedFile(pDestinationFile);
			}
		}
		
		/// <inheritdoc/>
		public void DeleteVersion(MCode pDcobject, MCode pVersion)
		{
			// A DELETE to one version's URL.
			Connection.SendDelete<object>("/database/code({database})/dcobject/code({dcobject})/version/code({version})", new string[]{ "dcobject", "version" }, new IMessage[]{ pDcobject, pVersion });
		}
		
		/// <inheritdoc/>
		public Task DeleteVersionAsync(MCode pDcobject, MCode pVersion)
		{
			// Async twin of DeleteVersion.
			return Connection.SendDeleteAsync<object>("/database/code({database})/dcobject/code({dcobject})/version/code({version})", new string[]{ "dcobject", "version" }, new IMessage[]{ pDcobject, pVersion });
		}
		#endregion
		#region Renditions
		/// <inheritdoc/>
		public MDCObjectRenditionInfo CreateRendition(MCode pDcobject, MDCObjectRenditionCreateData pData)
		{
			// Multipart POST to the rendition collection, decoding the rendition info.
			return Connection.SendPostMultipart<MDCObjectRenditionInfo>("/database/code({database})/dcobject/code({dcobject})/rendition", new string[]{ "dcobject" }, new IMessage[]{ pDcobject }, pData);
		}
		
		/// <inheritdoc/>
		public Task<MDCObjectRenditionInfo> CreateRenditionAsync(MCode pDcobject, MDCObjectRenditionCreateData pData)
		{
			// Async twin of CreateRendition.
			return Connection.SendPostMultipartAsync<MDCObjectRenditionInfo>("/database/code({database})/dcobject/code({dcobject})/rendition", new string[]{ "dcobject" }, new IMessage[]{ pDcobject }, pData);
		}
		
		/// <inheritdoc/>
		public MDCObjectRenditionInfo UpdateRendition(MCode pDcobject, MCode pRendition, MDCObjectRenditionUpdateData pData)
		{
			// The "dcobject" and "rendition" path pairs are matched by position.
			return Connection.SendPostMultipart<MDCObjectRenditionInfo>("/database/code({database})/dcobject/code({dcobject})/rendition/code({rendition})", new string[]{ "dcobject", "rendition" }, new IMessage[]{ pDcobject, pRendition }, pData);
		}
		
		/// <inheritdoc/>
		public Task<MDCObjectRenditionInfo> UpdateRenditionAsync(MCode pDcobject, MCode pRendition, MDCObjectRenditionUpdateData pData)
		{
			// Async twin of UpdateRendition.
			return Connection.SendPostMultipartAsync<MDCObjectRenditionInfo>("/database/code({database})/dcobject/code({dcobject})/rendition/code({rendition})", new string[]{ "dcobject", "rendition" }, new IMessage[]{ pDcobject, pRendition }, pData);
		}
		
		/// <inheritdoc/>
		public IList<MDCObjectRenditionInfo> SearchRenditionInfo(MCode pDcobject)
		{
			// A GET to the rendition collection, decoded as a list.
			return Connection.SendGet<IList<MDCObjectRenditionInfo>>("/database/code({database})/dcobject/code({dcobject})/rendition", new string[]{ "dcobject" }, new IMessage[]{ pDcobject }, new string[0], new IMessage[0]);
		}
		
		/// <inheritdoc/>
		public Task<IList<MDCObjectRenditionInfo>> SearchRenditionInfoAsync(MCode pDcobject)
		{
			// Async twin of SearchRenditionInfo.
			return Connection.SendGetAsync<IList<MDCObjectRenditionInfo>>("/database/code({database})/dcobject/code({dcobject})/rendition", new string[]{ "dcobject" }, new IMessage[]{ pDcobject }, new string[0], new IMessage[0]);
		}
		
		/// <inheritdoc/>
		public MDCObjectRenditionInfo LoadRenditionInfo(MCode pDcobject, MCode pRendition)
		{
			// A GET to one rendition's URL.
			return Connection.SendGet<MDCObjectRenditionInfo>("/database/code({database})/dcobject/code({dcobject})/rendition/code({rendition})", new string[]{ "dcobject", "rendition" }, new IMessage[]{ pDcobject, pRendition }, new string[0], new IMessage[0]);
		}
		
		/// <inheritdoc/>
		public Task<MDCObjectRenditionInfo> LoadRenditionInfoAsync(MCode pDcobject, MCode pRendition)
		{
			// Async twin of LoadRenditionInfo.
			return Connection.SendGetAsync<MDCObjectRenditionInfo>("/database/code({database})/dcobject/code({dcobject})/rendition/code({rendition})", new string[]{ "dcobject", "rendition" }, new IMessage[]{ pDcobject, pRendition }, new string[0], new IMessage[0]);
		}
		
		/// <inheritdoc/>
		public BinaryData DownloadRendition(MCode pDcobject, MCode pRendition)
		{
			// Adds /file to the rendition URL and decodes BinaryData.
			return Connection.SendGet<BinaryData>("/database/code({database})/dcobject/code({dcobject})/rendition/code({rendition})/file", new string[]{ "dcobject", "rendition" }, new IMessage[]{ pDcobject, pRendition }, new string[0], new IMessage[0]);
		}
		
		/// <inheritdoc/>
		public void DownloadRenditionToFile(MCode pDcobject, MCode pRendition, string pDestinationFile)
		{
			// Checks the destination first; the same guard is used by all six file helpers.
			if (string.IsNullOrWhiteSpace(pDestinationFile))
				throw new ArgumentException("Destination file name is null or empty", "pDestinationFile");
			
			// The using block ties the data's lifetime to the copy.
			using (var data = DownloadRendition(pDcobject, pRendition))
			{
				// A bare file name gives an empty directory, so the working directory is used as
				// it is.
				string directory = Path.GetDirectoryName(pDestinationFile);
				if (!string.IsNullOrWhiteSpace(directory) && !Directory.Exists(directory))
					Directory.CreateDirectory(directory);
				
				// The rendition bytes are written once the directory exists.
				data.CopyToUnmanagedFile(pDestinationFile);
			}
		}
		
		/// <inheritdoc/>
		public Task<BinaryData> DownloadRenditionAsync(MCode pDcobject, MCode pRendition)
		{
			// Async twin of DownloadRendition.
			return Connection.SendGetAsync<BinaryData>("/database/code({database})/dcobject/code({dcobject})/rendition/code({rendition})/file", new string[]{ "dcobject", "rendition" }, new IMessage[]{ pDcobject, pRendition }, new string[0], new IMessage[0]);
		}
		
		/// <inheritdoc/>
		public async Task DownloadRenditionToFileAsync(MCode pDcobject, MCode pRendition, string pDestinationFile)
		{
			// Invalid input ends up in the returned task, not thrown at the call.
			if (string.IsNullOrWhiteSpace(pDestinationFile))
				throw new ArgumentException("Destination file name is null or empty", "pDestinationFile");
			
			// The rendition data is awaited and disposed at the end of the block.
			using (var data = await DownloadRenditionAsync(pDcobject, pRendition))
			{
				string directory = Path.GetDirectoryName(pDestinationFile);
				if (!string.IsNullOrWhiteSpace(directory) && !Directory.Exists(directory))
					Directory.CreateDirectory(directory);
				
				// A blocking copy inside the async helper.
				data.CopyToUnmanagedFile(pDestinationFile);
			}
		}
		
		/// <inheritdoc/>
		public void DeleteRendition(MCode pDcobject, MCode pRendition)
		{
			// A DELETE to one rendition's URL.
			Connection.SendDelete<object>("/database/code({database})/dcobject/code({dcobject})/rendition/code({rendition})", new string[]{ "dcobject", "rendition" }, new IMessage[]{ pDcobject, pRendition });
		}
		
		/// <inheritdoc/>
		public Task DeleteRenditionAsync(MCode pDcobject, MCode pRendition)
		{
			// Async twin of DeleteRendition.
			return Connection.SendDeleteAsync<object>("/database/code({database})/dcobject/code({dcobject})/rendition/code({rendition})", new string[]{ "dcobject", "rendition" }, new IMessage[]{ pDcobject, pRendition });
		}
		#endregion
		#region Subscriptions
		/// <inheritdoc/>
		public void Subscribe(MCode pDcobject, MCode pUser)
		{
			// The user code fills the second path slot and the body is null. Unsubscribe and
			// IsSubscriber use this same URL with DELETE and GET.
			Connection.SendPost<object>("/database/code({database})/dcobject/code({dcobject})/subscription/code({user})", new string[]{ "dcobject", "user" }, new IMessage[]{ pDcobject, pUser }, null);
		}
		
		/// <inheritdoc/>
		public Task SubscribeAsync(MCode pDcobject, MCode pUser)
		{
			// Async twin of Subscribe.
			return Connection.SendPostAsync<object>("/database/code({database})/dcobject/code({dcobject})/subscription/code({user})", new string[]{ "dcobject", "user" }, new IMessage[]{ pDcobject, pUser }, null);
		}
		
		/// <inheritdoc/>
		public void Unsubscribe(MCode pDcobject, MCode pUser)
		{
			// A DELETE on the subscription URL that Subscribe posts to.
			Connection.SendDelete<object>("/database/code({database})/dcobject/code({dcobject})/subscription/code({user})", new string[]{ "dcobject", "user" }, new IMessage[]{ pDcobject, pUser });
		}
		
		/// <inheritdoc/>
		public Task UnsubscribeAsync(MCode pDcobject, MCode pUser)
		{
			// Async twin of Unsubscribe.
			return Connection.SendDeleteAsync<object>("/database/code({database})/dcobject/code({dcobject})/subscription/code({user})", new string[]{ "dcobject", "user" }, new IMessage[]{ pDcobject, pUser });
		}
		
		/// <inheritdoc/>
		public MBool IsSubscriber(MCode pDcobject, MCode pUser)
		{
			// A GET on the same subscription URL, decoded as an MBool.
			return Connection.SendGet<MBool>("/database/code({database})/dcobject/code({dcobject})/subscription/code({user})", new string[]{ "dcobject", "user" }, new IMessage[]{ pDcobject, pUser }, new string[0], new IMessage[0]);
		}
		
		/// <inheritdoc/>
		public Task<MBool> IsSubscriberAsync(MCode pDcobject, MCode pUser)
		{
			// Async twin of IsSubscriber.
			return Connection.SendGetAsync<MBool>("/database/code({database})/dcobject/code({dcobject})/subscription/code({user})", new string[]{ "dcobject", "user" }, new IMessage[]{ pDcobject, pUser }, new string[0], new IMessage[0]);
		}
		#endregion
		#region LTA
		/// <inheritdoc/>
		public void AskLTATransfer(MCode pDcobject)
		{
			// Null-body POST to the lta suffix. The result is discarded.
			Connection.SendPost<object>("/database/code({database})/dcobject/code({dcobject})/lta", new string[]{ "dcobject" }, new IMessage[]{ pDcobject }, null);
		}
		
		/// <inheritdoc/>
		public Task AskLTATransferAsync(MCode pDcobject)
		{
			// Async twin of AskLTATransfer.
			return Connection.SendPostAsync<object>("/database/code({database})/dcobject/code({dcobject})/lta", new string[]{ "dcobject" }, new IMessage[]{ pDcobject }, null);
		}
		
		/// <inheritdoc/>
		public void AskLTACheck(MCode pDcobject)
		{
			// Null-body POST to lta/check, a sub-path of the transfer URL.
			Connection.SendPost<object>("/database/code({database})/dcobject/code({dcobject})/lta/check", new string[]{ "dcobject" }, new IMessage[]{ pDcobject }, null);
		}
		
		/// <inheritdoc/>
		public Task AskLTACheckAsync(MCode pDcobject)
		{
			// Async twin of AskLTACheck, the last operation in the class.
			return Connection.SendPostAsync<object>("/database/code({database})/dcobject/code({dcobject})/lta/check", new string[]{ "dcobject" }, new IMessage[]{ pDcobject }, null);
		}
		#endregion
		#endregion
		
		#endregion
	}
}
