using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using TorroVan.Types;
using TorroVan.Messages;

namespace TorroVan.Services
{
    /// <summary>
    /// Contract for DC objects of the current database: tree navigation, creation, search,
    /// versions, renditions, notes, links and subscriptions. Members taking tmpthisinstance act on
    /// the DC object it identifies. Rights are named per member in the existing summaries; members
    /// without a stated right give no such guarantee. The search family comes in two parallel sets,
    /// one taking MDCObjectUnifiedSearchCriteria and one taking MDCObjectPathSearchCriteria, each
    /// offering Id, ShortInfo, IndexCardInfo, Info and FullInfo levels of detail. Any change to one
    /// level should be mirrored across the others so that callers switching detail level keep the
    /// same filtering. Only the unified set states that results are further limited to objects the
    /// user can reach, so the path set should not be assumed to filter the same way. PrepareCreate
    /// is meant to be called before Create, CreateBasedOnCut and CreateBasedOnMerge with the same
    /// kind of definition, and the criteria it reports must be filled in order before creating.
    /// </summary>
    public interface IDCObjectService: IService
    {
        /// <summary>
        /// Return the DC object root node for the current database.
        /// The root node is the main entry point of database's structure.
        /// The is a read-only convenience method : actual database structure is altered by creation and deletion of DC objects, DC object path.
        /// This service requires no rights.
        /// </summary>
        /// <returns>A MCode object containing the ID of the Root object.</returns>
        ///
        MCode GetRoot();

        /// <summary>
        /// Return the home DC object for the current database.
        /// This service requires no rights.
        /// </summary>
        /// <returns>A MCode object containing the ID of the home object.</returns>
        ///
        MCode GetHome();

        /// <summary>
        /// Return the DC object holding the predefined saved queries for the current database.
        /// This service requires no rights.
        /// </summary>
        /// <returns>A MCode object containing the ID of the predefined saved queries object.</returns>
        ///
        MCode GetPredefinedSavedQueries();

        /// <summary>
        /// Used to get information about alloted criteria for on Object creation.
        ///
        /// This allow someone (typically a client) to create a new object with "Create"
        /// step by step. It's mandatory to fill each criteria in order. If not, then create will crash.
        ///
        /// This service requires no rights. It's used by every "create" service.
        /// 
        /// This service is compatible with v6.5.x.
        /// </summary>
        MDCObjectBaseCreateData PrepareCreate(MDCObjectCreateData definition_);

        /// <summary>
        /// Creation of a DC Object
        ///
        /// Depending of the type selected, different class of object can be created. Use PrepareCreat to guide us!
        ///
        /// This service requires right : "DC Object Creation"
        /// 
        /// This service is compatible with v6.5.x.
        /// </summary>
        /// <returns>The ID of the created DC Object.</returns>
        /// 
        MCode Create(MDCObjectCreateData definition_);

        /// <summary>
        /// Cut a DC Object and all its children to a new location in the tree.
        /// 
        /// This service requires right : "DC Objects Cut or Merge"
        /// 
        /// Note : use Create to copy an existing object. This service is used to construct a new branch during indexing.
        /// Please, note that all allowed actions on a DC Object are not available on a cut one : only data can be modified.
        /// 
        /// This service is compatible with v6.5.x.
        /// </summary>
        /// <returns>The ID of the root DC Object that has been cut (or the newly created DC Object if one has been specified)</returns>
        /// 
        MCode CreateBasedOnCut(MDCObjectCreateData definition_);

        /// <summary>
        /// Merge a DC Object and all its children with another DC Object and all its children.
        /// 
        /// This service requires right : "DC Objects Cut or Merge"
        /// 
        /// Note : use Create to copy an existing object. This service is used to construct a new branch during indexing.
        /// Please, note that all allowed actions on a DC Object are not available on a cut one : only data can be modified.
        ///
        /// This service is compatible with v6.5.x.
        /// </summary>
        /// <returns>The ID of the DC Object that has been merged</returns>
        /// 
        MCode CreateBasedOnMerge(MDCObjectCreateData definition_);

        /// <summary>
        /// Number of DC objects matching the supplied criteria.
        ///
        /// The criteria described in supplied filter are additionnaly checked according to users reachables objects.
        ///
        /// This service requires no right.
        /// 
        /// This service is compatible with v6.5.x.
        /// </summary>
        /// <returns>The number of DC objects</returns>
        MInteger Count(MDCObjectUnifiedSearchCriteria criteria_);

        /// <summary>
        /// List Id of DC objects matching supplied criteria.
        ///
        /// The criteria described in supplied filter are additionnaly checked according to users reachables objects.
        ///
        /// This service requires no right.
        /// 
        /// This service is compatible with v6.5.x.
        /// </summary>
        /// <returns>A list of {item count, paginated informations, items Id}</returns>
        MDCObjectSearchResultsId SearchId(MDCObjectUnifiedSearchCriteria criteria_);

        /// <summary>
        /// List Short Reminder of DC objects matching supplied criteria.
        ///
        /// The criteria described in supplied filter are additionnaly checked according to users reachables objects.
        ///
        /// This service requires no right.
        /// 
        /// This service is compatible with v6.5.x.
        /// </summary>
        /// <returns>A list of {item count, paginated informations, items Short Reminder}</returns>
        MDCObjectSearchResultsShortInfo SearchShortInfo(MDCObjectUnifiedSearchCriteria criteria_);

        /// <summary>
        /// List Index card of DC objects matching supplied criteria.
        ///
        /// The criteria described in supplied filter are additionnaly checked according to users reachables objects.
        ///
        /// This service requires no right.
        /// 
        /// This service is compatible with v6.5.x.
        /// </summary>
        /// <returns>A list of {item count, paginated informations, items Index card}</returns>
        MDCObjectSearchResultsIndexCardInfo SearchIndexCardInfo(MDCObjectUnifiedSearchCriteria criteria_);

        /// <summary>
        /// List Info of DC objects matching supplied criteria.
        ///
        /// The criteria described in supplied filter are additionnaly checked according to users reachables objects.
        ///
        /// This service requires no right.
        /// 
        /// This service is compatible with v6.5.x.
        /// </summary>
        /// <returns>A list of {item count, paginated informations, items Info}</returns>
        MDCObjectSearchResultsInfo Search(MDCObjectUnifiedSearchCriteria criteria_);

        /// <summary>
        /// List Full Info of DC objects matching supplied criteria.
        ///
        /// The criteria described in supplied filter are additionnaly checked according to users reachables objects.
        ///
        /// This service requires no right.
        /// 
        /// This service is compatible with v6.5.x.
        /// </summary>
        /// <returns>A list of {item count, paginated informations, items Full Info}</returns>
        MDCObjectSearchResultsFullInfo SearchFullInfo(MDCObjectUnifiedSearchCriteria criteria_);

        /// <summary>
        /// List Id of DC objects matching supplied criteria.
        ///
        /// This service requires no right.
        /// 
        /// This service is compatible with v6.5.x.
        /// </summary>
        /// <returns>A list of {item count, paginated informations, items Id}</returns>
        MDCObjectSearchResultsId SearchPathId(MDCObjectPathSearchCriteria criteria_);

        /// <summary>
        /// List Short Reminder of DC objects matching supplied criteria.
        ///
        /// This service requires no right.
        /// 
        /// This service is compatible with v6.5.x.
        /// </summary>
        /// <returns>A list of {item count, paginated informations, items Short Reminder}</returns>
        MDCObjectSearchResultsShortInfo SearchPathShortInfo(MDCObjectPathSearchCriteria criteria_);

        /// <summary>
        /// List Index card of DC objects matching supplied criteria.
        ///
        /// This service requires no right.
        /// 
        /// This service is compatible with v6.5.x.
        /// </summary>
        /// <returns>A list of {item count, paginated informations, items Index card}</returns>
        MDCObjectSearchResultsIndexCardInfo SearchPathIndexCardInfo(MDCObjectPathSearchCriteria criteria_);

        /// <summary>
        /// List Info of DC objects matching supplied criteria.
        ///
        /// This service requires no right.
        /// 
        /// This service is compatible with v6.5.x.
        /// </summary>
        /// <returns>A list of {item count, paginated informations, items Info}</returns>
        MDCObjectSearchResultsInfo SearchPathInfo(MDCObjectPathSearchCriteria criteria_);

        /// <summary>
        /// List Full Info of DC objects matching supplied criteria.
        ///
        /// This service requires no right.
        /// 
        /// This service is compatible with v6.5.x.
        /// </summary>
        /// <returns>A list of {item count, paginated informations, items Full Info}</returns>
        MDCObjectSearchResultsFullInfo SearchPathFullInfo(MDCObjectPathSearchCriteria criteria_);

        /// <summary>
        /// List Short Reminder of all ascendants of provided object.
        ///
        /// This service requires no right.
        /// 
        /// This service is compatible with v6.5.x.
        /// </summary>
        /// <returns>A list of items Short Reminder</returns>
        IList<MDCObjectShortInfo> SearchShortInfoOfAncestors(MCode child_);

        /// <summary>
        /// List Short Reminder of objects matching supplied criteria.
        ///
        /// This service requires no right.
        /// 
        /// This service is compatible with v6.5.x.
        /// </summary>
        /// <returns>A list of items Short Reminder</returns>
        IList<MDCObjectShortInfo> SearchShortInfoFromString(MString text_);

        /// <summary>
        /// List Full Info of objects matching supplied criteria.
        ///
        /// This service requires no right.
        /// 
        /// This service is compatible with v6.5.x.
        /// </summary>
        /// <returns>A list of items Full Info</returns>
        IList<MDCObjectFullInfo> SearchFullInfoFromString(MString text_);

        /// <summary>
        /// List possible values for grouping in user interface grid.
        /// This service requires no right.
        /// You will only get the list of values and associated count, no further full text search possibility, no other filters.
        ///
        /// This service is compatible with v6.5.x.
        /// </summary>
        /// <returns>List possible values for grouping in user interface grid given a particular grouping field name.</returns>
        IList<MString> SearchPossibleGroupValues(MDCObjectGroupValuesSearchCriteria criteria_);

        /// <summary>
        /// List possible values for grouping in user interface tree view.
        /// This service requires no right.
        /// You will only get the list of values, no further full text search possibility, no other filters.
        ///
        /// This service is compatible with v6.5.x.
        /// </summary>
        /// <returns>List possible values for grouping in user interface tree view given a particular grouping field name.</returns>
        IList<MGroupTreeNode> SearchGroupTree(MDCObjectGroupTreeValuesSearchCriteria criteria_);

        /// <summary>
        /// Returns the replacement list id of a DC object.
        ///
        /// This service requires no right.
        /// 
        /// This service is compatible with v6.5.x.
        /// </summary>
        /// <returns>The replacement list of the DC object</returns>
        IList<MCode> SearchIdOfReplacements(MCode dcobject_);

        /// <summary>
        /// Returns the ShortInfo information (Title) from the ID.
        ///
        /// This service requires no right.
        /// 
        /// This service is compatible with v6.5.x.
        /// </summary>
        /// <returns>The ShortInfo information of the DC Object</returns>
        MDCObjectShortInfo LoadShortInfo(MCode dcobject_);

        /// <summary>
        /// Returns the Info information from the ID.
        ///
        /// This service requires no right.
        /// 
        /// This service is compatible with v6.5.x.
        /// </summary>
        /// <returns>The Info information of the DC Object</returns>
        MDCObjectInfo Load(MCode dcobject_);

        /// <summary>
        /// Returns the IndexCardInfo information from the ID.
        ///
        /// This service requires no right.
        /// 
        /// This service is compatible with v6.5.x.
        /// </summary>
        /// <returns>The IndexCardInfo information of the DC Object</returns>
        MDCObjectIndexCardInfo LoadIndexCardInfo(MCode dcobject_);

        /// <summary>
        /// Returns the FullInfo information from the ID.
        ///
        /// This service requires no right.
        /// 
        /// This service is compatible with v6.5.x.
        /// </summary>
        /// <returns>The FullInfo information of the DC Object</returns>
        MDCObjectFullInfo LoadFullInfo(MCode dcobject_);

        /// <summary>
        /// Resolve a DC Object path.
        ///
        /// This service requires no right.
        /// 
        /// This service is compatible with v6.5.x.
        /// </summary>
        /// <returns>A list of id's of resolved DC Objects</returns>
        IList<MCode> ResolvePath(MDCObjectPath path_);

        /// <summary>
        /// Create a DC Object path.
        /// If path alreay exists, only missing DC Objects will be created.
        /// Existing and created DC Objects will be locked, then unlocked during the process.
        ///
        /// This service requires no right.
        /// 
        /// This service is compatible with v6.5.x.
        /// </summary>
        /// <returns>A list of id's of newly created DC Objects (if path's end is a leaf of the tree, it will be the returned Id)</returns>
        IList<MCode> CreatePath(MDCObjectPathCreateData pathToCreate_);

        /// <summary>
        /// Updates the associated indexmodels for a DC Object
        ///
        /// This service requires right : "Update index context"
        /// 
        /// This service is compatible with v6.5.x.
        /// </summary>
        /// <returns>The list of updated indexmodels</returns>
        IList<MIndexModelInfo> UpdateIndexModelsBasedOnContext(MDCObjectContextUpdateIndexModelData data_);

        /// <summary>
        /// Ask LTA restore of a DC Object
        ///
        /// This service is compatible with v6.5.x.
        /// </summary>
        void AskLTARestore(MLTARestoreData restoreData_);
        #region Evaluation - CPP script
        /// <summary>
        /// Evaluates a IVL expression using a selected DC Object as context
        /// </summary>
        /// <returns>The string value of the the expression</returns>
        MString EvaluateExpression(MDCObjectExpressionEvaluationData data_);

        /// <summary>
        /// Evaluates if a viewer script is defined and apply it to the given object
        ///
        /// This service requires right : "Read"
        ///
        /// This service is compatible with v6.5.x.
        /// </summary>
        MViewerScriptResult CallViewerScript(MDCObjectInfo objectInfo_);
        #endregion
        #region Actions on DCObject
        /// <summary>
        /// Reserve the object for the user
        ///
        /// This service requires right : "DC object lock"
        ///
        /// This service is compatible with v6.5.x.
        /// </summary>
        void Reserve(MCode tmpthisinstance);
        /// <summary>
        /// Unreserve the object
        ///
        /// This service requires right : "DC object lock"
        ///
        /// This service is compatible with v6.5.x.
        /// </summary>
        void Unreserve(MCode tmpthisinstance);

        /// <summary>
        /// Copy the DC Object at the specified location
        ///
        /// This service requires right : "DC Objects copy or move"
        ///
        /// This service is compatible with v6.5.x.
        /// </summary>
        /// <returns>Id of the newly created DC Object</returns>
        MCode Copy(MCode tmpthisinstance, MDCObjectPosition position_);
        /// <summary>
        /// Move the DC Object at the specified location
        ///
        /// This service requires right : "DC Objects copy or move"
        ///
        /// This service is compatible with v6.5.x.
        /// </summary>
        void Move(MCode tmpthisinstance, MDCObjectPosition position_);
        /// <summary>
        /// Logicaly delete the DC Object
        ///
        /// This service requires right : "DC Objects logical delete"
        ///
        /// This service is compatible with v6.5.x.
        /// </summary>
        void LogicalDelete(MCode tmpthisinstance);
        /// <summary>
        /// Logicaly undelete the DC Object
        ///
        /// This service requires right : "DC Objects logical delete"
        ///
        /// This service is compatible with v6.5.x.
        /// </summary>
        void LogicalUndelete(MCode tmpthisinstance);
        /// <summary>
        /// Permanently delete the DC Object
        ///
        /// This service requires right : "DC Objects definitive delete"
        ///
        /// This service is compatible with v6.5.x.
        /// </summary>
        void Delete(MCode tmpthisinstance);
        /// <param name="reason_">The reason of the deletion</param>
        void PrivilegeDelete(MCode tmpthisinstance, MDCObjectPrivilegeDeleteData reason_);
        /// <summary>
        /// Apply a workflow actor on a DC Object using the ID of the event applicable to the DC Object.
        ///
        /// This service is compatible with v6.5.x.
        /// </summary>
        void ApplyEvent(MCode tmpthisinstance, MFSMEventInstance eventInstance_);
        /// <summary>
        /// List all workflow events that could be applied to the DC Object with the operator.
        ///
        /// This service is compatible with v6.5.x.
        /// </summary>
        /// <returns>List of workflow events id</returns>
        IList<MCode> ListAvailableEvents(MCode tmpthisinstance);
        /// <summary>
        /// Change the order of a list of children of a DC Object.
        ///
        /// This service is compatible with v6.5.x.
        /// </summary>
        void ReorderChildren(MCode tmpthisinstance, MCodeList ids_);
        /// <summary>
        /// Updates DC Object data in the database.
        ///
        /// This service requires right "DCObject modification"
        ///
        /// This service is compatible with v6.5.x.
        /// </summary>
        void Update(MCode tmpthisinstance, MDCObjectUpdateData updateData_);
        /// <summary>
        /// Applies a transformation on a DC Object (accepts by default all recognized types of transformation).
        /// </summary>
        void Transform(MCode tmpthisinstance, MDCObjectTransformationData definition_);
        /// <summary>
        /// Update base properties of a DC Object (TO BE REMOVED BECAUSE SUBSUMED BY TRANSFORM).
        ///
        /// This service requires right : "DC Objects modification"
        /// 
        /// This service is compatible with v6.5.x.
        /// </summary>
        void UpdateBaseProperties(MCode tmpthisinstance, MDCObjectBaseProperties props_);
        /// <summary>
        /// Update retention data of a DC Object
        ///
        /// This service requires right : "DC Objects retention modification"
        ///
        /// This service is compatible with v6.5.x.
        /// </summary>
        void UpdateRetention(MCode tmpthisinstance, MDCObjectRetentionDataUpdate retentionData_);
        /// <summary>
        /// Equivalent to DC Object update (TO BE REMOVED).
        ///
        /// This service requires right : "DC Objects index update"
        /// 
        /// This service is compatible with v6.5.x.
        /// </summary>
        void UpdateIndexCard(MCode tmpthisinstance, MIndexCard card_);
        /// <summary>
        /// Equivalent to DC Object update (TO BE REMOVED).
        ///
        /// This service requires right : "DC Objects index part update"
        /// 
        /// This service is compatible with v6.5.x.
        /// </summary>
        void UpdateIndexCardPart(MCode tmpthisinstance, MIndexCard card_);
        /// <summary>
        /// Update security properties of a DC Object (TO BE REMOVED BECAUSE SUBSUMED BY UPDATE).
        ///
        /// This service requires right : "DC Objects security modification"
        /// 
        /// This service is compatible with v6.5.x.
        /// </summary>
        void UpdateSecurity(MCode tmpthisinstance, MDCObjectSecurityDataUpdate securityUpdate_);
        /// <summary>
        /// Replaces a DC Object by another one. The method does nothing if the new replacement DC Object is the same as the Current replacement DC Object.
        ///
        /// This service requires no rights.
        ///
        /// This service is compatible with v6.5.x.
        /// </summary>
        void Replace(MCode tmpthisinstance, MCode replacement_);
        #endregion
        #region Notes management
        /// <summary>
        /// Create a note attached to a DC Object.
        ///
        /// This service requires right : "DC Object Notes creation"
        ///
        /// This service is compatible with v6.5.x.
        /// </summary>
        /// <returns>A DC Object note</returns>
        MDCObjectNoteInfo CreateNote(MCode tmpthisinstance, MDCObjectNoteCreateData data_);
        /// <summary>
        /// Update a note attached to a DC Object.
        ///
        /// This service requires right : "DC Object Notes modification"
        ///
        /// This service is compatible with v6.5.x.
        /// </summary>
        /// <returns>A DC Object note</returns>
        MDCObjectNoteInfo UpdateNote(MCode tmpthisinstance, MCode noteId_, MDCObjectNoteUpdateData data_);
        /// <summary>
        /// List the DC Object notes
        ///
        /// This service requires right : "DC Object Notes list"
        ///
        /// This service is compatible with v6.5.x.
        /// </summary>
        /// <returns>List of DC Object notes</returns>
        IList<MDCObjectNoteInfo> SearchNoteInfo(MCode tmpthisinstance);
        /// <summary>
        /// Get the DC object note infos.
        ///
        /// This service requires right : "DC Object Notes list"
        ///
        /// This service is compatible with v6.5.x.
        /// </summary>
        /// <returns>DC Object note</returns>
        MDCObjectNoteInfo LoadNoteInfo(MCode tmpthisinstance, MCode noteId_);
        /// <summary>
        /// Gets the content of the note.
        ///
        /// This service requires right : "DC Object Notes content download"
        ///
        /// This service is compatible with v6.5.x.
        /// </summary>
        /// <returns>The content of the note</returns>
        BinaryData DownloadNote(MCode tmpthisinstance, MCode noteId_);
        /// <summary>
        /// Delete the note.
        ///
        /// This service requires right : "DC Object Notes deletion"
        ///
        /// This service is compatible with v6.5.x.
        /// </summary>
        void DeleteNote(MCode tmpthisinstance, MCode noteId_);
        #endregion

        #region Links

        /// <summary>
        /// Link members act on links of the object given by tmpthisinstance. AddLink and DeleteLink
        /// both take the same create-data type, so a link is removed by describing it again rather
        /// than by an id. MarkAsRead takes no data beyond the object id.
        /// </summary>
        IList<MDCObjectFullLinkInfo> GetFullLinkInfos(MCode tmpthisinstance);
        void AddLink(MCode tmpthisinstance, MDCObjectLinkCreateData linkData_);
        void DeleteLink(MCode tmpthisinstance, MDCObjectLinkCreateData linkData_);
        void MarkAsRead(MCode tmpthisinstance);

        #endregion

        /// <summary>
        /// Ask the full text engines for a reindexation of the DC Object.
        ///
        /// This service requires no right.
        ///
        /// This service is compatible with v6.6.x.
        /// </summary>
        void AskFullTextReindexing(MCode tmpthisinstance);

        /// <summary>
        /// Ask the preview engines for a recomputation of its own attached rendition.
        ///
        /// This service requires "Modify" right.
        ///
        /// This service is compatible with v6.6.3 or more.
        /// </summary>
        void AskRenditionRecomputation(MCode tmpthisinstance);

        /// <summary>
        /// Create a new version of the DC Object
        ///
        /// This service requires no particular permission at time
        /// 
        /// This service is compatible with v6.5.x.
        /// </summary>
        /// <returns>The info of the version. Identifier will be the version full identifier.</returns>
        MDCObjectVersionInfo CreateVersion(MCode tmpthisinstance, MDCObjectVersionCreateData data_);
        /// <summary>
        /// Update a version of a DC Object. Can be used, for instance, to change variant or edition with input isXXXVariant flags.
        ///
        /// This service requires no particular permission at time
        /// 
        /// This service is compatible with v6.5.x.
        /// </summary>
        /// <returns>The info of the version. Identifier will be the version full identifier.</returns>
        MDCObjectVersionInfo UpdateVersion(MCode tmpthisinstance, MCode version_, MDCObjectVersionUpdateData data_);
        /// <summary>
        /// Returns the version info of the DC Object.
        ///
        /// This service requires no particular permission at time
        /// 
        /// This service is compatible with v6.5.x.
        /// </summary>
        /// <returns>The info of the version</returns>
        MDCObjectVersionInfo SearchVersionInfo(MCode tmpthisinstance);
        /// <summary>
        /// Loads one version of the object, addressed by version_, as opposed to SearchVersionInfo
        /// above, which takes only the object. The version code is the full version identifier
        /// returned by CreateVersion and UpdateVersion.
        /// </summary>
        MDCObjectVersionInfo LoadVersionInfo(MCode tmpthisinstance, MCode version_);
        /// <summary>
        /// Download the version content.
        ///
        /// This service requires no particular permission at time
        /// 
        /// This service is compatible with v6.5.x.
        /// </summary>
        /// <returns>The raw binary content of a converted document</returns>
        BinaryData DownloadVersion(MCode tmpthisinstance, MCode version_);
        /// <summary>
        ///
        /// This service requires no particular permission at time
        /// 
        /// This service is compatible with v6.5.x.
        /// </summary>
        MBool CheckVersionDigest(MCode tmpthisinstance, MCode version_);
        /// <summary>
        /// Delete a version given by its name. Don't forget to specify a possible ambiguous extension.
        /// After such an operation, the digest of the DC object is recomputed.
        ///
        /// This service requires no particular permission at time
        /// 
        /// This service is compatible with v6.5.x.
        /// </summary>
        void DeleteVersion(MCode tmpthisinstance, MCode version_);

        /// <summary>
        /// Create a new rendition of the DC Object.
        ///
        /// This service requires "Modify" right.
        /// </summary>
        /// <returns>The new created rendition.</returns>
        MDCObjectRenditionInfo CreateRendition(MCode tmpthisinstance, MDCObjectRenditionCreateData data_);
        /// <summary>
        /// Lists the known renditions of a DC Object.
        ///
        /// This service requires "Read" right.
        /// </summary>
        /// <returns>The list of renditions.</returns>
        IList<MDCObjectRenditionInfo> SearchRenditionInfo(MCode tmpthisinstance);
        /// <summary>
        /// Retrieves the info of a known rendition of a DC Object given the rendition ref.
        ///
        /// This service requires "Read" right.
        /// </summary>
        /// <returns>The info of the rendition</returns>
        MDCObjectRenditionInfo LoadRenditionInfo(MCode tmpthisinstance, MCode rendition_);
        /// <summary>
        /// Downloads the content of a known rendition of a DC Object given the rendition ref.
        ///
        /// This service requires "Download" right.
        /// </summary>
        /// <returns>The binary data of the rendition</returns>
        BinaryData DownloadRendition(MCode tmpthisinstance, MCode rendition_);
        /// <summary>
        /// Check validity of the rendition of a DC Object given the rendition ref.
        ///
        /// This service requires "Read" right.
        /// </summary>
        /// <returns>True if valid</returns>
        MBool CheckRenditionDigest(MCode tmpthisinstance, MCode rendition_);
        /// <summary>
        /// Delete a known rendition of a DC Object given the rendition ref.
        ///
        /// This service requires "Change" right.
        /// </summary>
        void DeleteRendition(MCode tmpthisinstance, MCode rendition_);

        #region Collaboration
        /// <summary>
        /// Allows the operator to subscribe to a DC Object
        /// Calls ApplyEvent recursively and tries to find a matching Event generating an -1006 IR if not found
        ///
        /// This service is compatible with v6.5.x.
        /// </summary>
        void Subscribe(MCode tmpthisinstance, MCode user_);

        /// <summary>
        /// Allows the operator to unsubscribe from a DC Object
        /// Calls ApplyEvent recursively and tries to find a matching Event generating an -1006 IR if not found
        ///
        /// This service is compatible with v6.5.x.
        /// </summary>
        void Unsubscribe(MCode tmpthisinstance, MCode user_);

        /// <summary>
        /// Tells whether the user is a subscriber of a DC Object
        ///
        /// This service is compatible with v6.5.x.
        /// </summary>
        MBool IsSubscriber(MCode tmpthisinstance, MCode user_);

        #endregion
        /// <summary>
        /// Allow access to LTA Transfer Service
        /// </summary>
        void AskLTATransfer(MCode tmpthisinstance);
        
        /// <summary>
        /// Allow access to LTA Check Service
        /// </summary>
        void AskLTACheck(MCode tmpthisinstance);
        }
}
