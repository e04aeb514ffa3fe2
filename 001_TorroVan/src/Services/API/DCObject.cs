/*
 * Static wrappers that turn each DCObject operation into one call on a Connection. Each method
 * builds a fixed route template and pairs placeholder names with MCode values. Some add named
 * parameters such as "format". The request, with any body, goes to SendGet, SendPost,
 * SendPostMultipart or SendDelete, and the method returns the typed result the Connection gives
 * back. No state is kept between calls, so the methods can run in any order and share only the
 * Connection passed in. No method fills the "{database}" placeholder, so it is left in every
 * template for the Connection to resolve.
 */
using System.Collections.Generic;
using TorroVan.LowLevel;
using TorroVan.Messages;
using TorroVan.Types;

namespace TorroVan.Services.API
{
    /// <summary>
    /// Gathers all of the methods related to DCObjects
    /// </summary>
    public class DCObject
    {
        /// <summary>
        /// The private constructor prevents instances; every member is static and is reached
        /// through the class name.
        /// </summary>
        private DCObject()
        { }


        // METHODS OF THE DCOBJECT COLLECTION

        public static MCode GetRoot(Connection connection_)
        {
            // Root, home and predefined-query lookups need no value beyond the database, which is
            // why all four name and value arrays passed below are empty.
            string service_ = "/database/code({database})/dcobject/root";
            // Unused name and value slots are passed as zero-length arrays rather than null, a
            // convention every method in this class follows.
            return connection_.SendGet<MCode>(
                service_,
                new string[0], new IMessage[0],
                new string[0], new IMessage[0]);
        }

        /// <summary>
        /// GetHome has the same shape as GetRoot and differs only in the last route segment, "home"
        /// instead of "root".
        /// </summary>
        public static MCode GetHome(Connection connection_)
        {
            string service_ = "/database/code({database})/dcobject/home";
            return connection_.SendGet<MCode>(
                service_,
                new string[0], new IMessage[0],
                new string[0], new IMessage[0]);
        }

        public static MCode GetPredefinedSavedQueries(Connection connection_)
        {
            // The route segment is "predefinedqueriesroot", worded differently from the method
            // name, which matters when matching this call against server routes.
            string service_ = "/database/code({database})/dcobject/predefinedqueriesroot";
            return connection_.SendGet<MCode>(
                service_,
                new string[0], new IMessage[0],
                new string[0], new IMessage[0]);
        }

        /// <summary>
        /// PrepareCreate posts the same MDCObjectCreateData that Create takes, but to
        /// "prepareCreate". It returns an MDCObjectBaseCreateData instead of the MCode that Create
        /// returns.
        /// </summary>
        public static MDCObjectBaseCreateData PrepareCreate(MDCObjectCreateData definition_, Connection connection_)
        {
            string service_ = "/database/code({database})/dcobject/prepareCreate";
            // The definition goes through SendPostMultipart, the sender shared by the create
            // calls, Update, Transform, UpdateIndexModelBasedOnContext and the note, version and
            // rendition create and update calls. Switching to SendPost would route the body
            // through a different Connection method.
            return connection_.SendPostMultipart<MDCObjectBaseCreateData>(service_, new string[0], new IMessage[0], definition_);
        }

        /// <summary>
        /// Create posts to the bare collection route "/dcobject", the same template that Count and
        /// the unified search methods read from. Only the sender (post versus get) separates
        /// creating from searching here.
        /// </summary>
        public static MCode Create(MDCObjectCreateData definition_, Connection connection_)
        {
            string service_ = "/database/code({database})/dcobject";
            return connection_.SendPostMultipart<MCode>(service_, new string[0], new IMessage[0], definition_);
        }

        /// <summary>
        /// CreateBasedOnCut and CreateBasedOnMerge take the same MDCObjectCreateData as Create;
        /// only the final route segment selects the kind of creation.
        /// </summary>
        public static MCode CreateBasedOnCut(MDCObjectCreateData definition_, Connection connection_)
        {
            string service_ = "/database/code({database})/dcobject/createbasedoncut";
            return connection_.SendPostMultipart<MCode>(service_, new string[0], new IMessage[0], definition_);
        }

        public static MCode CreateBasedOnMerge(MDCObjectCreateData definition_, Connection connection_)
        {
            string service_ = "/database/code({database})/dcobject/createbasedonmerge";
            return connection_.SendPostMultipart<MCode>(service_, new string[0], new IMessage[0], definition_);
        }

        /// <summary>
        /// Count and the five unified searches below share one route and one criteria type. The
        /// "format" code is the only request difference, and it must agree with the type parameter
        /// given to SendGet. For example, Count sends "count" and expects MInteger, while
        /// SearchFullInfo sends "fullinfo" and expects MDCObjectSearchResultsFullInfo.
        /// </summary>
        public static MInteger Count(MDCObjectUnifiedSearchCriteria criteria_, Connection connection_)
        {
            string service_ = "/database/code({database})/dcobject";
            // Names and values line up by position: "format" pairs with the new MCode and
            // "criteria" with criteria_. Reordering one array without the other would attach each
            // value to the wrong name.
            return connection_.SendGet<MInteger>(
                service_,
                new string[0], new IMessage[0],
                new string[] { "format", "criteria" },
                new IMessage[] { new MCode("count"), criteria_ });
        }

        /// <summary>
        /// The format code sent is "code", not "id", even though the method and its result type say
        /// Id.
        /// </summary>
        public static MDCObjectSearchResultsId SearchId(MDCObjectUnifiedSearchCriteria criteria_, Connection connection_)
        {
            string service_ = "/database/code({database})/dcobject";
            return connection_.SendGet<MDCObjectSearchResultsId>(
                service_,
                new string[0], new IMessage[0],
                new string[] { "format", "criteria" },
                new IMessage[] { new MCode("code"), criteria_ });
        }

        /// <summary>
        /// Same route and criteria as Count, with format "shortinfo" returning
        /// MDCObjectSearchResultsShortInfo.
        /// </summary>
        public static MDCObjectSearchResultsShortInfo SearchShortInfo(MDCObjectUnifiedSearchCriteria criteria_, Connection connection_)
        {
            string service_ = "/database/code({database})/dcobject";
            return connection_.SendGet<MDCObjectSearchResultsShortInfo>(
                service_,
                new string[0], new IMessage[0],
                new string[] { "format", "criteria" },
                new IMessage[] { new MCode("shortinfo"), criteria_ });
        }

        /// <summary>
        /// Uses format "indexcard", the same code LoadIndexCardInfo uses for a single object.
        /// </summary>
        public static MDCObjectSearchResultsIndexCardInfo SearchIndexCardInfo(MDCObjectUnifiedSearchCriteria criteria_, Connection connection_)
        {
            string service_ = "/database/code({database})/dcobject";
            return connection_.SendGet<MDCObjectSearchResultsIndexCardInfo>(
                service_,
                new string[0], new IMessage[0],
                new string[] { "format", "criteria" },
                new IMessage[] { new MCode("indexcard"), criteria_ });
        }

        /// <summary>
        /// Search has no suffix in its name but sends format "info". Load uses the same code and
        /// returns the matching single-object type, MDCObjectInfo.
        /// </summary>
        public static MDCObjectSearchResultsInfo Search(MDCObjectUnifiedSearchCriteria criteria_, Connection connection_)
        {
            string service_ = "/database/code({database})/dcobject";
            return connection_.SendGet<MDCObjectSearchResultsInfo>(
                service_,
                new string[0], new IMessage[0],
                new string[] { "format", "criteria" },
                new IMessage[] { new MCode("info"), criteria_ });
        }

        /// <summary>
        /// Format "fullinfo" asks for the most detailed result type in this unified search family.
        /// </summary>
        public static MDCObjectSearchResultsFullInfo SearchFullInfo(MDCObjectUnifiedSearchCriteria criteria_, Connection connection_)
        {
            string service_ = "/database/code({database})/dcobject";
            return connection_.SendGet<MDCObjectSearchResultsFullInfo>(
                service_,
                new string[0], new IMessage[0],
                new string[] { "format", "criteria" },
                new IMessage[] { new MCode("fullinfo"), criteria_ });
        }

        /// <summary>
        /// The path searches mirror the unified searches but use the "/dcobject/path" route and
        /// MDCObjectPathSearchCriteria. The set is Id, ShortInfo, IndexCardInfo, Info and FullInfo,
        /// with no path counterpart to Count.
        /// </summary>
        public static MDCObjectSearchResultsId SearchPathId(MDCObjectPathSearchCriteria criteria_, Connection connection_)
        {
            string service_ = "/database/code({database})/dcobject/path";
            return connection_.SendGet<MDCObjectSearchResultsId>(
                service_,
                new string[0], new IMessage[0],
                new string[] { "format", "criteria" },
                new IMessage[] { new MCode("code"), criteria_ });
        }

        /// <summary>
        /// Differs from SearchPathId only in the format code "shortinfo" and the result type.
        /// </summary>
        public static MDCObjectSearchResultsShortInfo SearchPathShortInfo(MDCObjectPathSearchCriteria criteria_, Connection connection_)
        {
            string service_ = "/database/code({database})/dcobject/path";
            return connection_.SendGet<MDCObjectSearchResultsShortInfo>(
                service_,
                new string[0], new IMessage[0],
                new string[] { "format", "criteria" },
                new IMessage[] { new MCode("shortinfo"), criteria_ });
        }

        /// <summary>
        /// Format "indexcard" with path criteria, returning MDCObjectSearchResultsIndexCardInfo.
        /// </summary>
        public static MDCObjectSearchResultsIndexCardInfo SearchPathIndexCardInfo(MDCObjectPathSearchCriteria criteria_, Connection connection_)
        {
            string service_ = "/database/code({database})/dcobject/path";
            return connection_.SendGet<MDCObjectSearchResultsIndexCardInfo>(
                service_,
                new string[0], new IMessage[0],
                new string[] { "format", "criteria" },
                new IMessage[] { new MCode("indexcard"), criteria_ });
        }

        /// <summary>
        /// The path form of Search, named SearchPathInfo here, still sends format "info".
        /// </summary>
        public static MDCObjectSearchResultsInfo SearchPathInfo(MDCObjectPathSearchCriteria criteria_, Connection connection_)
        {
            string service_ = "/database/code({database})/dcobject/path";
            return connection_.SendGet<MDCObjectSearchResultsInfo>(
                service_,
                new string[0], new IMessage[0],
                new string[] { "format", "criteria" },
                new IMessage[] { new MCode("info"), criteria_ });
        }

        /// <summary>
        /// Format "fullinfo" with path criteria; the route is the same one CreatePath posts to.
        /// </summary>
        public static MDCObjectSearchResultsFullInfo SearchPathFullInfo(MDCObjectPathSearchCriteria criteria_, Connection connection_)
        {
            string service_ = "/database/code({database})/dcobject/path";
            return connection_.SendGet<MDCObjectSearchResultsFullInfo>(
                service_,
                new string[0], new IMessage[0],
                new string[] { "format", "criteria" },
                new IMessage[] { new MCode("fullinfo"), criteria_ });
        }

        /// <summary>
        /// child_ travels as the named parameter "child" together with format "shortinfo". The
        /// result is a plain list of MDCObjectShortInfo rather than a search-results wrapper.
        /// </summary>
        public static IList<MDCObjectShortInfo> SearchShortInfoOfAncestors(MCode child_, Connection connection_)
        {
            string service_ = "/database/code({database})/dcobject/ancestor";
            return connection_.SendGet<IList<MDCObjectShortInfo>>(
                service_,
                new string[0], new IMessage[0],
                new string[] { "format", "child" },
                new IMessage[] { new MCode("shortinfo"), child_ });
        }

        /// <summary>
        /// The two string searches post nothing; text_ is passed as the named parameter "text".
        /// Only the format code and the list element type tell them apart.
        /// </summary>
        public static IList<MDCObjectShortInfo> SearchShortInfoFromString(MString text_, Connection connection_)
        {
            string service_ = "/database/code({database})/dcobject/string";
            return connection_.SendGet<IList<MDCObjectShortInfo>>(
                service_,
                new string[0], new IMessage[0],
                new string[] { "format", "text" },
                new IMessage[] { new MCode("shortinfo"), text_ });
        }

        /// <summary>
        /// Same route and "text" parameter as SearchShortInfoFromString, but format "fullinfo" with
        /// MDCObjectFullInfo elements.
        /// </summary>
        public static IList<MDCObjectFullInfo> SearchFullInfoFromString(MString text_, Connection connection_)
        {
            string service_ = "/database/code({database})/dcobject/string";
            return connection_.SendGet<IList<MDCObjectFullInfo>>(
                service_,
                new string[0], new IMessage[0],
                new string[] { "format", "text" },
                new IMessage[] { new MCode("fullinfo"), text_ });
        }

        /// <summary>
        /// The group value and group tree lookups send only "criteria", with no format code, and
        /// return lists.
        /// </summary>
        public static IList<MString> SearchPossibleGroupValues(MDCObjectGroupValuesSearchCriteria criteria_, Connection connection_)
        {
            string service_ = "/database/code({database})/dcobject/group/values";
            return connection_.SendGet<IList<MString>>(
                service_,
                new string[0], new IMessage[0],
                new string[] { "criteria" },
                new IMessage[] { criteria_ });
        }

        /// <summary>
        /// Uses the "group/tree" route with its own criteria type and returns MGroupTreeNode
        /// elements.
        /// </summary>
        public static IList<MGroupTreeNode> SearchGroupTree(MDCObjectGroupTreeValuesSearchCriteria criteria_, Connection connection_)
        {
            string service_ = "/database/code({database})/dcobject/group/tree";
            return connection_.SendGet<IList<MGroupTreeNode>>(
                service_,
                new string[0], new IMessage[0],
                new string[] { "criteria" },
                new IMessage[] { criteria_ });
        }

        /// <summary>
        /// The object code is sent as the named parameter "dcobject" rather than substituted into
        /// the route. Methods from LoadShortInfo on place the same code into the "{dcobject}"
        /// placeholder instead.
        /// </summary>
        public static IList<MCode> SearchIdOfReplacements(MCode dcobject_, Connection connection_)
        {
            string service_ = "/database/code({database})/dcobject/replacement";
            return connection_.SendGet<IList<MCode>>(
                service_,
                new string[0], new IMessage[0],
                new string[] { "dcobject" },
                new IMessage[] { dcobject_ });
        }

        /// <summary>
        /// From here on, dcobject_ fills the route placeholder "{dcobject}" through the first name
        /// and value pair. The "format" named parameter then selects the level of detail.
        /// </summary>
        public static MDCObjectShortInfo LoadShortInfo(MCode dcobject_, Connection connection_)
        {
            // All four Load methods share this template and differ only in the format code:
            // "shortinfo", "info", "indexcard" or "fullinfo".
            string service_ = "/database/code({database})/dcobject/code({dcobject})";
            return connection_.SendGet<MDCObjectShortInfo>(
                 service_,
                 new string[] { "dcobject" }, new IMessage[] { dcobject_ },
                 new string[] { "format" }, new IMessage[] { new MCode("shortinfo") });
        }

        /// <summary>
        /// Load sends format "info" and returns MDCObjectInfo; CallViewerScript takes that same
        /// type as its body.
        /// </summary>
        public static MDCObjectInfo Load(MCode dcobject_, Connection connection_)
        {
            string service_ = "/database/code({database})/dcobject/code({dcobject})";
            return connection_.SendGet<MDCObjectInfo>(
                service_,
                new string[] { "dcobject" }, new IMessage[] { dcobject_ },
                new string[] { "format" }, new IMessage[] { new MCode("info") });
        }

        /// <summary>
        /// Format "indexcard" returns MDCObjectIndexCardInfo for one object.
        /// </summary>
        public static MDCObjectIndexCardInfo LoadIndexCardInfo(MCode dcobject_, Connection connection_)
        {
            string service_ = "/database/code({database})/dcobject/code({dcobject})";
            return connection_.SendGet<MDCObjectIndexCardInfo>(
                service_,
                new string[] { "dcobject" }, new IMessage[] { dcobject_ },
                new string[] { "format" }, new IMessage[] { new MCode("indexcard") });
        }

        /// <summary>
        /// Format "fullinfo" returns MDCObjectFullInfo, the same element type
        /// SearchFullInfoFromString yields.
        /// </summary>
        public static MDCObjectFullInfo LoadFullInfo(MCode dcobject_, Connection connection_)
        {
            string service_ = "/database/code({database})/dcobject/code({dcobject})";
            return connection_.SendGet<MDCObjectFullInfo>(
                service_,
                new string[] { "dcobject" }, new IMessage[] { dcobject_ },
                new string[] { "format" }, new IMessage[] { new MCode("fullinfo") });
        }

        /// <summary>
        /// The path is posted as the body rather than sent as a named parameter, and the result is
        /// a list of MCode.
        /// </summary>
        public static IList<MCode> ResolvePath(MDCObjectPath path_, Connection connection_)
        {
            string service_ = "/database/code({database})/dcobject/path/resolve";
            return connection_.SendPost<IList<MCode>>(service_, new string[0], new IMessage[0], path_);
        }

        /// <summary>
        /// CreatePath posts to "/dcobject/path", the route the SearchPath methods read with
        /// SendGet. It returns a list of MCode, like ResolvePath.
        /// </summary>
        public static IList<MCode> CreatePath(MDCObjectPathCreateData pathToCreate_, Connection connection_)
        {
            string service_ = "/database/code({database})/dcobject/path";
            return connection_.SendPost<IList<MCode>>(service_, new string[0], new IMessage[0], pathToCreate_);
        }

        /// <summary>
        /// The context data is sent multipart, and the returned MIndexModelInfo comes straight from
        /// the Connection.
        /// </summary>
        public static MIndexModelInfo UpdateIndexModelBasedOnContext(MDCObjectContextUpdateIndexModelData data_, Connection connection_)
        {
            string service_ = "/database/code({database})/dcobject/indexmodel";
            return connection_.SendPostMultipart<MIndexModelInfo>(service_, new string[0], new IMessage[0], data_);
        }

        /// <summary>
        /// Void methods still call SendPost&lt;object&gt; and discard whatever the Connection
        /// returns.
        /// </summary>
        public static void AskLTARestore(MLTARestoreData restoreData_, Connection connection_)
        {
            string service_ = "/database/code({database})/dcobject/restore";
            connection_.SendPost<object>(service_, new string[0], new IMessage[0], restoreData_);
        }

        /// <summary>
        /// The expression data is posted as the body, and the result comes back as a single
        /// MString.
        /// </summary>
        public static MString EvaluateExpression(MDCObjectExpressionEvaluationData data_, Connection connection_)
        {
            string service_ = "/database/code({database})/dcobject/eval";
            return connection_.SendPost<MString>(service_, new string[0], new IMessage[0], data_);
        }

        /// <summary>
        /// The whole MDCObjectInfo is posted as the body; a value returned by Load has this type.
        /// </summary>
        public static MViewerScriptResult CallViewerScript(MDCObjectInfo objectInfo_, Connection connection_)
        {
            string service_ = "/database/code({database})/dcobject/viewerscript";
            return connection_.SendPost<MViewerScriptResult>(service_, new string[0], new IMessage[0], objectInfo_);
        }

        /// <summary>
        /// Reserve and Unreserve post a null body, so only the "{dcobject}" placeholder identifies
        /// the target.
        /// </summary>
        public static void Reserve(MCode dcobject_, Connection connection_)
        {
            string service_ = "/database/code({database})/dcobject/code({dcobject})/reserve";
            connection_.SendPost<object>(service_, new string[] { "dcobject" }, new IMessage[] { dcobject_ }, null);
        }


        /// <summary>
        /// Mirrors Reserve on the "unreserve" route, again with a null body.
        /// </summary>
        public static void Unreserve(MCode dcobject_, Connection connection_)
        {
            string service_ = "/database/code({database})/dcobject/code({dcobject})/unreserve";
            connection_.SendPost<object>(service_, new string[] { "dcobject" }, new IMessage[] { dcobject_ }, null);
        }

        /// <summary>
        /// Copy and Move both post position_ as the body. Copy returns an MCode, while Move returns
        /// nothing.
        /// </summary>
        public static MCode Copy(MCode dcobject_, MDCObjectPosition position_, Connection connection_)
        {
            string service_ = "/database/code({database})/dcobject/code({dcobject})/copy";
            return connection_.SendPost<MCode>(service_, new string[] { "dcobject" }, new IMessage[] { dcobject_ }, position_);
        }

        /// <summary>
        /// Move discards the Connection's result, unlike Copy, which returns one.
        /// </summary>
        public static void Move(MCode dcobject_, MDCObjectPosition position_, Connection connection_)
        {
            string service_ = "/database/code({database})/dcobject/code({dcobject})/move";
            connection_.SendPost<object>(service_, new string[] { "dcobject" }, new IMessage[] { dcobject_ }, position_);
        }

        /// <summary>
        /// LogicalDelete and LogicalUndelete are bodyless posts to sibling routes, separate from
        /// Delete and PrivilegeDelete.
        /// </summary>
        public static void LogicalDelete(MCode dcobject_, Connection connection_)
        {
            string service_ = "/database/code({database})/dcobject/code({dcobject})/logicaldelete";
            connection_.SendPost<object>(service_, new string[] { "dcobject" }, new IMessage[] { dcobject_ }, null);
        }

        /// <summary>
        /// The counterpart of LogicalDelete on the "logicalundelete" route.
        /// </summary>
        public static void LogicalUndelete(MCode dcobject_, Connection connection_)
        {
            string service_ = "/database/code({database})/dcobject/code({dcobject})/logicalundelete";
            connection_.SendPost<object>(service_, new string[] { "dcobject" }, new IMessage[] { dcobject_ }, null);
        }

        /// <summary>
        /// Delete uses SendDelete with no body and no named parameters. Its template is the one
        /// Load reads and Update posts to.
        /// </summary>
        public static void Delete(MCode dcobject_, Connection connection_)
        {
            string service_ = "/database/code({database})/dcobject/code({dcobject})";
            connection_.SendDelete<object>(service_, new string[] { "dcobject" }, new IMessage[] { dcobject_ });
        }

        /// <summary>
        /// PrivilegeDelete posts its reason data to its own route instead of using SendDelete.
        /// </summary>
        public static void PrivilegeDelete(MCode dcobject_, MDCObjectPrivilegeDeleteData reason_, Connection connection_)
        {
            string service_ = "/database/code({database})/dcobject/code({dcobject})/privilegedelete";
            connection_.SendPost<object>(service_, new string[] { "dcobject" }, new IMessage[] { dcobject_ }, reason_);
        }

        /// <summary>
        /// ApplyEvent and ListAvailableEvents share the "/event" route; posting an event instance
        /// applies it, and reading returns event codes.
        /// </summary>
        public static void ApplyEvent(MCode dcobject_, MFSMEventInstance eventInstance_, Connection connection_)
        {
            string service_ = "/database/code({database})/dcobject/code({dcobject})/event";
            connection_.SendPost<object>(service_, new string[] { "dcobject" }, new IMessage[] { dcobject_ }, eventInstance_);
        }

        /// <summary>
        /// This GET passes the placeholder pair and empty named-parameter arrays.
        /// </summary>
        public static IList<MCode> ListAvailableEvents(MCode dcobject_, Connection connection_)
        {
            string service_ = "/database/code({database})/dcobject/code({dcobject})/event";
            return connection_.SendGet<IList<MCode>>(service_, new string[] { "dcobject" }, new IMessage[] { dcobject_ }, new string[0], new IMessage[0]);
        }

        /// <summary>
        /// The new child order is posted as an MCodeList.
        /// </summary>
        public static void ReorderChildren(MCode dcobject_, MCodeList ids_, Connection connection_)
        {
            string service_ = "/database/code({database})/dcobject/code({dcobject})/reorderchildren";
            connection_.SendPost<object>(service_, new string[] { "dcobject" }, new IMessage[] { dcobject_ }, ids_);
        }

        /// <summary>
        /// Update posts multipart to the object's own route, the same template that Load and Delete
        /// use with other senders.
        /// </summary>
        public static void Update(MCode dcobject_, MDCObjectUpdateData updateData_, Connection connection_)
        {
            string service_ = "/database/code({database})/dcobject/code({dcobject})";
            connection_.SendPostMultipart<object>(service_, new string[] { "dcobject" }, new IMessage[] { dcobject_ }, updateData_);
        }

        /// <summary>
        /// The transformation data goes multipart to the "transform" route.
        /// </summary>
        public static void Transform(MCode dcobject_, MDCObjectTransformationData definition_, Connection connection_)
        {
            string service_ = "/database/code({database})/dcobject/code({dcobject})/transform";
            connection_.SendPostMultipart<object>(service_, new string[] { "dcobject" }, new IMessage[] { dcobject_ }, definition_);
        }

        /// <summary>
        /// The base properties, retention, index card and security updates that follow all use
        /// SendPost, not SendPostMultipart.
        /// </summary>
        public static void UpdateBaseProperties(MCode dcobject_, MDCObjectBaseProperties props_, Connection connection_)
        {
            string service_ = "/database/code({database})/dcobject/code({dcobject})/updatebaseproperties";
            connection_.SendPost<object>(service_, new string[] { "dcobject" }, new IMessage[] { dcobject_ }, props_);
        }

        /// <summary>
        /// The retention update data is the body for the "updateretention" route.
        /// </summary>
        public static void UpdateRetention(MCode dcobject_, MDCObjectRetentionDataUpdate retentionData_, Connection connection_)
        {
            string service_ = "/database/code({database})/dcobject/code({dcobject})/updateretention";
            connection_.SendPost<object>(service_, new string[] { "dcobject" }, new IMessage[] { dcobject_ }, retentionData_);
        }

        /// <summary>
        /// UpdateIndexCard and UpdateIndexCardPart take the same MIndexCard type; only the route
        /// segment differs.
        /// </summary>
        public static void UpdateIndexCard(MCode dcobject_, MIndexCard card_, Connection connection_)
        {
            string service_ = "/database/code({database})/dcobject/code({dcobject})/updateindexcard";
            connection_.SendPost<object>(service_, new string[] { "dcobject" }, new IMessage[] { dcobject_ }, card_);
        }

        /// <summary>
        /// Same body type as UpdateIndexCard, sent to "updateindexcardpart".
        /// </summary>
        public static void UpdateIndexCardPart(MCode dcobject_, MIndexCard card_, Connection connection_)
        {
            string service_ = "/database/code({database})/dcobject/code({dcobject})/updateindexcardpart";
            connection_.SendPost<object>(service_, new string[] { "dcobject" }, new IMessage[] { dcobject_ }, card_);
        }

        /// <summary>
        /// The security update data is posted to the "updatesecurity" route.
        /// </summary>
        public static void UpdateSecurity(MCode dcobject_, MDCObjectSecurityDataUpdate securityUpdate_, Connection connection_)
        {
            string service_ = "/database/code({database})/dcobject/code({dcobject})/updatesecurity";
            connection_.SendPost<object>(service_, new string[] { "dcobject" }, new IMessage[] { dcobject_ }, securityUpdate_);
        }

        /// <summary>
        /// The replacement's MCode is posted as the body. SearchIdOfReplacements lists codes
        /// through a separate route.
        /// </summary>
        public static void Replace(MCode dcobject_, MCode replacement_, Connection connection_)
        {
            string service_ = "/database/code({database})/dcobject/code({dcobject})/replace";
            connection_.SendPost<object>(service_, new string[] { "dcobject" }, new IMessage[] { dcobject_ }, replacement_);
        }

        /// <summary>
        /// The note methods add a second placeholder "{noteId}" on item routes. Each name array's
        /// order must match its value array.
        /// </summary>
        public static MDCObjectNoteInfo CreateNote(MCode dcobject_, MDCObjectNoteCreateData data_, Connection connection_)
        {
            string service_ = "/database/code({database})/dcobject/code({dcobject})/note";
            return connection_.SendPostMultipart<MDCObjectNoteInfo>(service_, new string[] { "dcobject" }, new IMessage[] { dcobject_ }, data_);
        }

        /// <summary>
        /// "dcobject" pairs with dcobject_ and "noteId" with noteId_, filling both placeholders in
        /// the template.
        /// </summary>
        public static MDCObjectNoteInfo UpdateNote(MCode dcobject_, MCode noteId_, MDCObjectNoteUpdateData data_, Connection connection_)
        {
            string service_ = "/database/code({database})/dcobject/code({dcobject})/note/code({noteId})";
            return connection_.SendPostMultipart<MDCObjectNoteInfo>(service_, new string[] { "dcobject", "noteId" }, new IMessage[] { dcobject_, noteId_ }, data_);
        }

        /// <summary>
        /// Lists notes for one object through SendGet with no named parameters.
        /// </summary>
        public static IList<MDCObjectNoteInfo> SearchNoteInfo(MCode dcobject_, Connection connection_)
        {
            string service_ = "/database/code({database})/dcobject/code({dcobject})/note";
            return connection_.SendGet<IList<MDCObjectNoteInfo>>(service_, new string[] { "dcobject" }, new IMessage[] { dcobject_ }, new string[0], new IMessage[0]);
        }

        /// <summary>
        /// Reads one note through its two-placeholder route.
        /// </summary>
        public static MDCObjectNoteInfo LoadNoteInfo(MCode dcobject_, MCode noteId_, Connection connection_)
        {
            string service_ = "/database/code({database})/dcobject/code({dcobject})/note/code({noteId})";
            return connection_.SendGet<MDCObjectNoteInfo>(service_, new string[] { "dcobject", "noteId" }, new IMessage[] { dcobject_, noteId_ }, new string[0], new IMessage[0]);
        }

        /// <summary>
        /// Appending "/file" to the note route and asking SendGet for BinaryData returns the note's
        /// file contents rather than its info.
        /// </summary>
        public static BinaryData DownloadNote(MCode dcobject_, MCode noteId_, Connection connection_)
        {
            string service_ = "/database/code({database})/dcobject/code({dcobject})/note/code({noteId})/file";
            return connection_.SendGet<BinaryData>(service_, new string[] { "dcobject", "noteId" }, new IMessage[] { dcobject_, noteId_ }, new string[0], new IMessage[0]);
        }

        /// <summary>
        /// DeleteNote sends no body, only the two placeholder values.
        /// </summary>
        public static void DeleteNote(MCode dcobject_, MCode noteId_, Connection connection_)
        {
            string service_ = "/database/code({database})/dcobject/code({dcobject})/note/code({noteId})";
            connection_.SendDelete<object>(service_, new string[] { "dcobject", "noteId" }, new IMessage[] { dcobject_, noteId_ });
        }

        /// <summary>
        /// GetFullLinkInfos reads the "/link" route; AddLink posts to the same route.
        /// </summary>
        public static IList<MDCObjectFullLinkInfo> GetFullLinkInfos(MCode dcobject_, Connection connection_)
        {
            string service_ = "/database/code({database})/dcobject/code({dcobject})/link";
            return connection_.SendGet<IList<MDCObjectFullLinkInfo>>(service_, new string[] { "dcobject" }, new IMessage[] { dcobject_ }, new string[0], new IMessage[0]);
        }

        /// <summary>
        /// Adds a link by posting MDCObjectLinkCreateData.
        /// </summary>
        public static void AddLink(MCode dcobject_, MDCObjectLinkCreateData linkData_, Connection connection_)
        {
            string service_ = "/database/code({database})/dcobject/code({dcobject})/link";
            connection_.SendPost<object>(service_, new string[] { "dcobject" }, new IMessage[] { dcobject_ }, linkData_);
        }

        /// <summary>
        /// DeleteLink posts the same MDCObjectLinkCreateData type to "link/delete" rather than
        /// using SendDelete.
        /// </summary>
        public static void DeleteLink(MCode dcobject_, MDCObjectLinkCreateData linkData_, Connection connection_)
        {
            string service_ = "/database/code({database})/dcobject/code({dcobject})/link/delete";
            connection_.SendPost<object>(service_, new string[] { "dcobject" }, new IMessage[] { dcobject_ }, linkData_);
        }

        /// <summary>
        /// MarkAsRead, AskFullTextReindexing and AskRenditionRecomputation are bodyless posts
        /// identified only by the placeholder.
        /// </summary>
        public static void MarkAsRead(MCode dcobject_, Connection connection_)
        {
            string service_ = "/database/code({database})/dcobject/code({dcobject})/markasread";
            connection_.SendPost<object>(service_, new string[] { "dcobject" }, new IMessage[] { dcobject_ }, null);
        }

        /// <summary>
        /// Posts to "reindex" with a null body.
        /// </summary>
        public static void AskFullTextReindexing(MCode dcobject_, Connection connection_)
        {
            string service_ = "/database/code({database})/dcobject/code({dcobject})/reindex";
            connection_.SendPost<object>(service_, new string[] { "dcobject" }, new IMessage[] { dcobject_ }, null);
        }

        /// <summary>
        /// Posts to "rendition/recompute" with a null body.
        /// </summary>
        public static void AskRenditionRecomputation(MCode dcobject_, Connection connection_)
        {
            string service_ = "/database/code({database})/dcobject/code({dcobject})/rendition/recompute";
            connection_.SendPost<object>(service_, new string[] { "dcobject" }, new IMessage[] { dcobject_ }, null);
        }

        /// <summary>
        /// The version methods follow the note pattern: multipart create and update, then reads, a
        /// file download and delete, with "{version}" as the second placeholder.
        /// </summary>
        public static MDCObjectVersionInfo CreateVersion(MCode dcobject_, MDCObjectVersionCreateData data_, Connection connection_)
        {
            string service_ = "/database/code({database})/dcobject/code({dcobject})/version";
            return connection_.SendPostMultipart<MDCObjectVersionInfo>(service_, new string[] { "dcobject" }, new IMessage[] { dcobject_ }, data_);
        }

        /// <summary>
        /// "dcobject" and "version" fill the two placeholders in that order.
        /// </summary>
        public static MDCObjectVersionInfo UpdateVersion(MCode dcobject_, MCode version_, MDCObjectVersionUpdateData data_, Connection connection_)
        {
            string service_ = "/database/code({database})/dcobject/code({dcobject})/version/code({version})";
            return connection_.SendPostMultipart<MDCObjectVersionInfo>(service_, new string[] { "dcobject", "version" }, new IMessage[] { dcobject_, version_ }, data_);
        }

        /// <summary>
        /// Asks SendGet for a single MDCObjectVersionInfo, whereas SearchNoteInfo and
        /// SearchRenditionInfo ask for lists.
        /// </summary>
        public static MDCObjectVersionInfo SearchVersionInfo(MCode dcobject_, Connection connection_)
        {
            string service_ = "/database/code({database})/dcobject/code({dcobject})/version";
            return connection_.SendGet<MDCObjectVersionInfo>(service_, new string[] { "dcobject" }, new IMessage[] { dcobject_ }, new string[0], new IMessage[0]);
        }

        /// <summary>
        /// Reads one version by both codes.
        /// </summary>
        public static MDCObjectVersionInfo LoadVersionInfo(MCode dcobject_, MCode version_, Connection connection_)
        {
            string service_ = "/database/code({database})/dcobject/code({dcobject})/version/code({version})";
            return connection_.SendGet<MDCObjectVersionInfo>(service_, new string[] { "dcobject", "version" }, new IMessage[] { dcobject_, version_ }, new string[0], new IMessage[0]);
        }

        /// <summary>
        /// The "/file" suffix with BinaryData returns the version's file contents.
        /// </summary>
        public static BinaryData DownloadVersion(MCode dcobject_, MCode version_, Connection connection_)
        {
            string service_ = "/database/code({database})/dcobject/code({dcobject})/version/code({version})/file";
            return connection_.SendGet<BinaryData>(service_, new string[] { "dcobject", "version" }, new IMessage[] { dcobject_, version_ }, new string[0], new IMessage[0]);
        }

        /// <summary>
        /// Deletes one version through SendDelete with no body.
        /// </summary>
        public static void DeleteVersion(MCode dcobject_, MCode version_, Connection connection_)
        {

            string service_ = "/database/code({database})/dcobject/code({dcobject})/version/code({version})";
            connection_.SendDelete<object>(service_, new string[] { "dcobject", "version" }, new IMessage[] { dcobject_, version_ });
        }

        /// <summary>
        /// The rendition methods repeat the version pattern, with "{rendition}" as the second
        /// placeholder.
        /// </summary>
        public static MDCObjectRenditionInfo CreateRendition(MCode dcobject_, MDCObjectRenditionCreateData data_, Connection connection_)
        {
            string service_ = "/database/code({database})/dcobject/code({dcobject})/rendition";
            return connection_.SendPostMultipart<MDCObjectRenditionInfo>(service_, new string[] { "dcobject" }, new IMessage[] { dcobject_ }, data_);
        }

        /// <summary>
        /// Updates one rendition with a multipart body.
        /// </summary>
        public static MDCObjectRenditionInfo UpdateRendition(MCode dcobject_, MCode rendition_, MDCObjectRenditionUpdateData data_, Connection connection_)
        {
            string service_ = "/database/code({database})/dcobject/code({dcobject})/rendition/code({rendition})";
            return connection_.SendPostMultipart<MDCObjectRenditionInfo>(service_, new string[] { "dcobject", "rendition" }, new IMessage[] { dcobject_, rendition_ }, data_);
        }

        /// <summary>
        /// Returns a list of MDCObjectRenditionInfo for the object.
        /// </summary>
        public static IList<MDCObjectRenditionInfo> SearchRenditionInfo(MCode dcobject_, Connection connection_)
        {
            string service_ = "/database/code({database})/dcobject/code({dcobject})/rendition";
            return connection_.SendGet<IList<MDCObjectRenditionInfo>>(service_, new string[] { "dcobject" }, new IMessage[] { dcobject_ }, new string[0], new IMessage[0]);
        }

        /// <summary>
        /// Reads one rendition's info.
        /// </summary>
        public static MDCObjectRenditionInfo LoadRenditionInfo(MCode dcobject_, MCode rendition_, Connection connection_)
        {
            string service_ = "/database/code({database})/dcobject/code({dcobject})/rendition/code({rendition})";
            return connection_.SendGet<MDCObjectRenditionInfo>(service_, new string[] { "dcobject", "rendition" }, new IMessage[] { dcobject_, rendition_ }, new string[0], new IMessage[0]);
        }

        /// <summary>
        /// The "/file" suffix with BinaryData returns the rendition's file contents.
        /// </summary>
        public static BinaryData DownloadRendition(MCode dcobject_, MCode rendition_, Connection connection_)
        {
            string service_ = "/database/code({database})/dcobject/code({dcobject})/rendition/code({rendition})/file";
            return connection_.SendGet<BinaryData>(service_, new string[] { "dcobject", "rendition" }, new IMessage[] { dcobject_, rendition_ }, new string[0], new IMessage[0]);
        }

        /// <summary>
        /// Removes one rendition through SendDelete.
        /// </summary>
        public static void DeleteRendition(MCode dcobject_, MCode rendition_, Connection connection_)
        {
            string service_ = "/database/code({database})/dcobject/code({dcobject})/rendition/code({rendition})";
            connection_.SendDelete<object>(service_, new string[] { "dcobject", "rendition" }, new IMessage[] { dcobject_, rendition_ });
        }

        /// <summary>
        /// Subscribe, Unsubscribe and IsSubscriber share one route with a "{user}" placeholder and
        /// differ only in the sender: post, delete or get.
        /// </summary>
        public static void Subscribe(MCode dcobject_, MCode user_, Connection connection_)
        {
            string service_ = "/database/code({database})/dcobject/code({dcobject})/subscription/code({user})";
            connection_.SendPost<object>(service_, new string[] { "dcobject", "user" }, new IMessage[] { dcobject_, user_ }, null);
        }

        /// <summary>
        /// Uses SendDelete on the subscription route.
        /// </summary>
        public static void Unsubscribe(MCode dcobject_, MCode user_, Connection connection_)
        {
            string service_ = "/database/code({database})/dcobject/code({dcobject})/subscription/code({user})";
            connection_.SendDelete<object>(service_, new string[] { "dcobject", "user" }, new IMessage[] { dcobject_, user_ });
        }

        /// <summary>
        /// Returns an MBool read from the same subscription route.
        /// </summary>
        public static MBool IsSubscriber(MCode dcobject_, MCode user_, Connection connection_)
        {
            string service_ = "/database/code({database})/dcobject/code({dcobject})/subscription/code({user})";
            return connection_.SendGet<MBool>(service_, new string[] { "dcobject", "user" }, new IMessage[] { dcobject_, user_ }, new string[0], new IMessage[0]);
        }

        /// <summary>
        /// AskLTATransfer and AskLTACheck are bodyless posts to "lta" and "lta/check", separate
        /// from AskLTARestore, which posts restore data to the collection route.
        /// </summary>
        public static void AskLTATransfer(MCode dcobject_, Connection connection_)
        {
            string service_ = "/database/code({database})/dcobject/code({dcobject})/lta";
            connection_.SendPost<object>(service_, new string[] { "dcobject" }, new IMessage[] { dcobject_ }, null);
        }

        /// <summary>
        /// The check request carries only the placeholder value.
        /// </summary>
        public static void AskLTACheck(MCode dcobject_, Connection connection_)
        {
            string service_ = "/database/code({database})/dcobject/code({dcobject})/lta/check";
            connection_.SendPost<object>(service_, new string[] { "dcobject" }, new IMessage[] { dcobject_ }, null);
        }
        
    }

}
