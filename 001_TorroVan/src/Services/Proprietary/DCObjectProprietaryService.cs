/*
 * Exposes the object operations of IDCObjectService over one Connection by forwarding each
 * interface call to the static method of the same name on DCObject. Each method passes its own
 * arguments unchanged and in the same order, appends the stored connection as the final argument,
 * and returns whatever that call returns. The connection given to the constructor is the only
 * state, and every call shares it. No method adds checks, caching, retries or exception handling,
 * and no call order is enforced here, so behaviour and failures come from DCObject alone.
 */
using System;
using System.Collections.Generic;

using TorroVan.Exceptions;
using TorroVan.LowLevel;
using TorroVan.Messages;
using TorroVan.Services;
using TorroVan.Services.API;
using TorroVan.Types;

namespace TorroVan.Services.Proprietary {
    internal class DCObjectProprietaryService : IDCObjectService {
        /// <summary>
        /// The connection every forwarded call runs on. Only the constructor assigns it and nothing
        /// in this class replaces it, so all calls on one instance share it.
        /// </summary>
        private Connection dcc;

        /// <summary>
        /// Stores the connection without checking it, so a null value is accepted here and is
        /// simply passed on to each later DCObject call.
        /// </summary>
        public DCObjectProprietaryService(Connection dcc) {
            this.dcc = dcc;
        }
        /// <summary>
        /// The only argument sent is the connection, so the result can vary by connection but never
        /// by caller input.
        /// </summary>
        public MCode GetRoot()
        {
            return DCObject.GetRoot(dcc);
        }

        public MCode GetHome()
        {
            return DCObject.GetHome(dcc);
        }

        public MCode GetPredefinedSavedQueries() {
            return DCObject.GetPredefinedSavedQueries(dcc);
        }
  
        /// <summary>
        /// Takes the same definition type as Create but returns base create data instead of a code,
        /// and hands the definition to DCObject.PrepareCreate untouched.
        /// </summary>
        public MDCObjectBaseCreateData PrepareCreate(MDCObjectCreateData definition_)
        {
            return DCObject.PrepareCreate(definition_, dcc);
        }

        public MCode Create(MDCObjectCreateData definition_)
        {
            return DCObject.Create(definition_, dcc);
        }

        /// <summary>
        /// CreateBasedOnCut and CreateBasedOnMerge share Create's input type. The variant is chosen
        /// only by which DCObject method is called, not by any field set here.
        /// </summary>
        public MCode CreateBasedOnCut(MDCObjectCreateData definition_)
        {
            return DCObject.CreateBasedOnCut(definition_, dcc);
        }

        public MCode CreateBasedOnMerge(MDCObjectCreateData definition_)
        {
            return DCObject.CreateBasedOnMerge(definition_, dcc);
        }

        /// <summary>
        /// Count and the five Search methods below take the same unified criteria and differ only
        /// in the DCObject method they reach, and so in their result type. The criteria object is
        /// passed on as it is, with no defaults filled in here.
        /// </summary>
        public MInteger Count(MDCObjectUnifiedSearchCriteria criteria_)
        {
            return DCObject.Count(criteria_, dcc);
        }

        public MDCObjectSearchResultsId SearchId(MDCObjectUnifiedSearchCriteria criteria_)
        {
            return DCObject.SearchId(criteria_, dcc);
        }

        public MDCObjectSearchResultsShortInfo SearchShortInfo(MDCObjectUnifiedSearchCriteria criteria_)
        {
            return DCObject.SearchShortInfo(criteria_, dcc);
        }

        public MDCObjectSearchResultsIndexCardInfo SearchIndexCardInfo(MDCObjectUnifiedSearchCriteria criteria_)
        {
            return DCObject.SearchIndexCardInfo(criteria_, dcc);
        }

        public MDCObjectSearchResultsInfo Search(MDCObjectUnifiedSearchCriteria criteria_)
        {
            return DCObject.Search(criteria_, dcc);
        }

        public MDCObjectSearchResultsFullInfo SearchFullInfo(MDCObjectUnifiedSearchCriteria criteria_)
        {
            return DCObject.SearchFullInfo(criteria_, dcc);
        }

        /// <summary>
        /// These path searches mirror the unified searches above but take path criteria. For
        /// example, SearchPathInfo(c) runs DCObject.SearchPathInfo(c, dcc) and returns its result
        /// directly.
        /// </summary>
        public MDCObjectSearchResultsId SearchPathId(MDCObjectPathSearchCriteria criteria_)
        {
            return DCObject.SearchPathId(criteria_, dcc);
        }

        public MDCObjectSearchResultsShortInfo SearchPathShortInfo(MDCObjectPathSearchCriteria criteria_)
        {
            return DCObject.SearchPathShortInfo(criteria_, dcc);
        }

        public MDCObjectSearchResultsIndexCardInfo SearchPathIndexCardInfo(MDCObjectPathSearchCriteria criteria_)
        {
            return DCObject.SearchPathIndexCardInfo(criteria_, dcc);
        }

        public MDCObjectSearchResultsInfo SearchPathInfo(MDCObjectPathSearchCriteria criteria_)
        {
            return DCObject.SearchPathInfo(criteria_, dcc);
        }

        public MDCObjectSearchResultsFullInfo SearchPathFullInfo(MDCObjectPathSearchCriteria criteria_)
        {
            return DCObject.SearchPathFullInfo(criteria_, dcc);
        }

        /// <summary>
        /// Lists come back exactly as DCObject returns them. This wrapper neither copies nor wraps
        /// them, and a null or empty list passes through in the same way.
        /// </summary>
        public IList<MDCObjectShortInfo> SearchShortInfoOfAncestors(MCode child_)
        {
            return DCObject.SearchShortInfoOfAncestors(child_, dcc);
        }

        /// <summary>
        /// The text is forwarded without trimming or validation, so an empty or null MString
        /// reaches DCObject as given.
        /// </summary>
        public IList<MDCObjectShortInfo> SearchShortInfoFromString(MString text_)
        {
            return DCObject.SearchShortInfoFromString(text_, dcc);
        }

        public IList<MDCObjectFullInfo> SearchFullInfoFromString(MString text_)
        {
            return DCObject.SearchFullInfoFromString(text_, dcc);
        }

        public IList<MString> SearchPossibleGroupValues(MDCObjectGroupValuesSearchCriteria criteria_)
        {
            return DCObject.SearchPossibleGroupValues(criteria_, dcc);
        }

        public IList<MGroupTreeNode> SearchGroupTree(MDCObjectGroupTreeValuesSearchCriteria criteria_)
        {
            return DCObject.SearchGroupTree(criteria_, dcc);
        }

        public IList<MCode> SearchIdOfReplacements(MCode dcobject_)
        {
            return DCObject.SearchIdOfReplacements(dcobject_, dcc);
        }

        public MDCObjectShortInfo LoadShortInfo(MCode dcobject_)
        {
            return DCObject.LoadShortInfo(dcobject_, dcc);
        }

        public MDCObjectInfo Load(MCode dcobject_)
        {
            return DCObject.Load(dcobject_, dcc);
        }

        public MDCObjectIndexCardInfo LoadIndexCardInfo(MCode dcobject_)
        {
            return DCObject.LoadIndexCardInfo(dcobject_, dcc);
        }

        public MDCObjectFullInfo LoadFullInfo(MCode dcobject_)
        {
            return DCObject.LoadFullInfo(dcobject_, dcc);
        }

        /// <summary>
        /// Both path methods forward their single argument and return DCObject's code list
        /// unchanged.
        /// </summary>
        public IList<MCode> ResolvePath(MDCObjectPath path_)
        {
            return DCObject.ResolvePath(path_, dcc);
        }

        public IList<MCode> CreatePath(MDCObjectPathCreateData pathToCreate_)
        {
            return DCObject.CreatePath(pathToCreate_, dcc);
        }

        public MIndexModelInfo UpdateIndexModelBasedOnContext(MDCObjectContextUpdateIndexModelData data_)
        {
            return DCObject.UpdateIndexModelBasedOnContext(data_, dcc);
        }

        /// <summary>
        /// Nothing is returned. Because nothing here catches exceptions, a failure inside
        /// DCObject.AskLTARestore reaches the caller directly.
        /// </summary>
        public void AskLTARestore(MLTARestoreData restoreData_)
        {
            DCObject.AskLTARestore(restoreData_, dcc);
        }

        public MString EvaluateExpression(MDCObjectExpressionEvaluationData data_)
        {
            return DCObject.EvaluateExpression(data_, dcc);
        }

        public MViewerScriptResult CallViewerScript(MDCObjectInfo objectInfo_)
        {
            return DCObject.CallViewerScript(objectInfo_, dcc);
        }

        /// <summary>
        /// From here on, each method acts on the object named by tmpthisinstance. That code goes
        /// first, then any further arguments, then the connection; for example, Copy(x, p) runs
        /// DCObject.Copy(x, p, dcc).
        /// </summary>
        public void Reserve(MCode tmpthisinstance)
        {
            DCObject.Reserve(tmpthisinstance, dcc);
        }

        /// <summary>
        /// Reserve and Unreserve are independent forwards. This class keeps no record of reserved
        /// objects, so pairing the two calls is left to the caller.
        /// </summary>
        public void Unreserve(MCode tmpthisinstance)
        {
            DCObject.Unreserve(tmpthisinstance, dcc);
        }

        public MCode Copy(MCode tmpthisinstance, MDCObjectPosition position_)
        {
            return DCObject.Copy(tmpthisinstance, position_, dcc);
        }

        public void Move(MCode tmpthisinstance, MDCObjectPosition position_)
        {
            DCObject.Move(tmpthisinstance, position_, dcc);
        }

        /// <summary>
        /// LogicalDelete, LogicalUndelete, Delete and PrivilegeDelete each reach their own DCObject
        /// method. None is routed through another; for example, Delete does not call LogicalDelete
        /// first.
        /// </summary>
        public void LogicalDelete(MCode tmpthisinstance)
        {
            DCObject.LogicalDelete(tmpthisinstance, dcc);
        }

        public void LogicalUndelete(MCode tmpthisinstance)
        {
            DCObject.LogicalUndelete(tmpthisinstance, dcc);
        }

        public void Delete(MCode tmpthisinstance)
        {
            DCObject.Delete(tmpthisinstance, dcc);
        }

        public void PrivilegeDelete(MCode tmpthisinstance, MDCObjectPrivilegeDeleteData reason_)
        {
            DCObject.PrivilegeDelete(tmpthisinstance, reason_, dcc);
        }

        public void ApplyEvent(MCode tmpthisinstance, MFSMEventInstance eventInstance_)
        {
            DCObject.ApplyEvent(tmpthisinstance, eventInstance_, dcc);
        }

        /// <summary>
        /// This is separate from ApplyEvent, and nothing here checks that an event applied there
        /// was in this list.
        /// </summary>
        public IList<MCode> ListAvailableEvents(MCode tmpthisinstance)
        {
            return DCObject.ListAvailableEvents(tmpthisinstance, dcc);
        }

        /// <summary>
        /// ids_ is forwarded as one whole MCodeList, with no duplicate or ordering check here.
        /// </summary>
        public void ReorderChildren(MCode tmpthisinstance, MCodeList ids_)
        {
            DCObject.ReorderChildren(tmpthisinstance, ids_, dcc);
        }

        public void Update(MCode tmpthisinstance, MDCObjectUpdateData updateData_)
        {
            DCObject.Update(tmpthisinstance, updateData_, dcc);
        }

        public void Transform(MCode tmpthisinstance, MDCObjectTransformationData definition_)
        {
            DCObject.Transform(tmpthisinstance, definition_, dcc);
        }

        public void UpdateBaseProperties(MCode tmpthisinstance, MDCObjectBaseProperties props_)
        {
            DCObject.UpdateBaseProperties(tmpthisinstance, props_, dcc);
        }

        public void UpdateRetention(MCode tmpthisinstance, MDCObjectRetentionDataUpdate retentionData_)
        {
            DCObject.UpdateRetention(tmpthisinstance, retentionData_, dcc);
        }

        /// <summary>
        /// UpdateIndexCard and UpdateIndexCardPart take the same MIndexCard type. At this level
        /// they differ only in the DCObject method they reach.
        /// </summary>
        public void UpdateIndexCard(MCode tmpthisinstance, MIndexCard card_)
        {
            DCObject.UpdateIndexCard(tmpthisinstance, card_, dcc);
        }

        public void UpdateIndexCardPart(MCode tmpthisinstance, MIndexCard card_)
        {
            DCObject.UpdateIndexCardPart(tmpthisinstance, card_, dcc);
        }

        public void UpdateSecurity(MCode tmpthisinstance, MDCObjectSecurityDataUpdate securityUpdate_)
        {
            DCObject.UpdateSecurity(tmpthisinstance, securityUpdate_, dcc);
        }

        public void Replace(MCode tmpthisinstance, MCode replacement_)
        {
            DCObject.Replace(tmpthisinstance, replacement_, dcc);
        }

        /// <summary>
        /// The note methods take the object code first, and all except CreateNote and
        /// SearchNoteInfo take a note code second. For example, UpdateNote(x, n, d) becomes
        /// DCObject.UpdateNote(x, n, d, dcc).
        /// </summary>
        public MDCObjectNoteInfo CreateNote(MCode tmpthisinstance, MDCObjectNoteCreateData data_)
        {
            return DCObject.CreateNote(tmpthisinstance, data_, dcc);
        }

        public MDCObjectNoteInfo UpdateNote(MCode tmpthisinstance, MCode noteId_, MDCObjectNoteUpdateData data_)
        {
            return DCObject.UpdateNote(tmpthisinstance, noteId_, data_, dcc);
        }

        public IList<MDCObjectNoteInfo> SearchNoteInfo(MCode tmpthisinstance)
        {
            return DCObject.SearchNoteInfo(tmpthisinstance, dcc);
        }

        public MDCObjectNoteInfo LoadNoteInfo(MCode tmpthisinstance, MCode noteId_)
        {
            return DCObject.LoadNoteInfo(tmpthisinstance, noteId_, dcc);
        }

        /// <summary>
        /// Returns DCObject's BinaryData as it is; nothing here reads, buffers or disposes it.
        /// </summary>
        public BinaryData DownloadNote(MCode tmpthisinstance, MCode noteId_)
        {
            return DCObject.DownloadNote(tmpthisinstance, noteId_, dcc);
        }

        public void DeleteNote(MCode tmpthisinstance, MCode noteId_)
        {
            DCObject.DeleteNote(tmpthisinstance, noteId_, dcc);
        }

        public IList<MDCObjectFullLinkInfo> GetFullLinkInfos(MCode tmpthisinstance)
        {
            return DCObject.GetFullLinkInfos(tmpthisinstance, dcc);
        }

        public void AddLink(MCode tmpthisinstance, MDCObjectLinkCreateData linkData_)
        {
            DCObject.AddLink(tmpthisinstance, linkData_, dcc);
        }

        public void DeleteLink(MCode tmpthisinstance, MDCObjectLinkCreateData linkData_)
        {
            DCObject.DeleteLink(tmpthisinstance, linkData_, dcc);
        }

        public void MarkAsRead(MCode tmpthisinstance)
        {
            DCObject.MarkAsRead(tmpthisinstance, dcc);
        }

        public void AskFullTextReindexing(MCode tmpthisinstance)
        {
            DCObject.AskFullTextReindexing(tmpthisinstance, dcc);
        }

        public void AskRenditionRecomputation(MCode tmpthisinstance)
        {
            DCObject.AskRenditionRecomputation(tmpthisinstance, dcc);
        }

        /// <summary>
        /// The version methods follow the note pattern, with a version code as the second argument.
        /// SearchVersionInfo returns a single MDCObjectVersionInfo, while SearchNoteInfo and
        /// SearchRenditionInfo return lists.
        /// </summary>
        public MDCObjectVersionInfo CreateVersion(MCode tmpthisinstance, MDCObjectVersionCreateData data_)
        {
            return DCObject.CreateVersion(tmpthisinstance, data_, dcc);
        }

        public MDCObjectVersionInfo UpdateVersion(MCode tmpthisinstance, MCode version_, MDCObjectVersionUpdateData data_)
        {
            return DCObject.UpdateVersion(tmpthisinstance, version_, data_, dcc);
        }

        public MDCObjectVersionInfo SearchVersionInfo(MCode tmpthisinstance)
        {
            return DCObject.SearchVersionInfo(tmpthisinstance, dcc);
        }

        public MDCObjectVersionInfo LoadVersionInfo(MCode tmpthisinstance, MCode version_)
        {
            return DCObject.LoadVersionInfo(tmpthisinstance, version_, dcc);
        }

        public BinaryData DownloadVersion(MCode tmpthisinstance, MCode version_)
        {
            return DCObject.DownloadVersion(tmpthisinstance, version_, dcc);
        }

        public void DeleteVersion(MCode tmpthisinstance, MCode version_)
        {
            DCObject.DeleteVersion(tmpthisinstance, version_, dcc);
        }

        /// <summary>
        /// The rendition methods repeat the same shape, using a rendition code as the second
        /// argument.
        /// </summary>
        public MDCObjectRenditionInfo CreateRendition(MCode tmpthisinstance, MDCObjectRenditionCreateData data_)
        {
            return DCObject.CreateRendition(tmpthisinstance, data_, dcc);
        }

        public MDCObjectRenditionInfo UpdateRendition(MCode tmpthisinstance, MCode rendition_, MDCObjectRenditionUpdateData data_)
        {
            return DCObject.UpdateRendition(tmpthisinstance, rendition_, data_, dcc);
        }

        public IList<MDCObjectRenditionInfo> SearchRenditionInfo(MCode tmpthisinstance)
        {
            return DCObject.SearchRenditionInfo(tmpthisinstance, dcc);
        }

        public MDCObjectRenditionInfo LoadRenditionInfo(MCode tmpthisinstance, MCode rendition_)
        {
            return DCObject.LoadRenditionInfo(tmpthisinstance, rendition_, dcc);
        }

        public BinaryData DownloadRendition(MCode tmpthisinstance, MCode rendition_)
        {
            return DCObject.DownloadRendition(tmpthisinstance, rendition_, dcc);
        }

        public void DeleteRendition(MCode tmpthisinstance, MCode rendition_)
        {
            DCObject.DeleteRendition(tmpthisinstance, rendition_, dcc);
        }

        /// <summary>
        /// Subscription calls pass the object code and the user code in that order. IsSubscriber
        /// returns DCObject's MBool directly, with no local cache, so each check is a new DCObject
        /// call.
        /// </summary>
        public void Subscribe(MCode tmpthisinstance, MCode user_)
        {
            DCObject.Subscribe(tmpthisinstance, user_, dcc);
        }

        public void Unsubscribe(MCode tmpthisinstance, MCode user_)
        {
            DCObject.Unsubscribe(tmpthisinstance, user_, dcc);
        }

        public MBool IsSubscriber(MCode tmpthisinstance, MCode user_)
        {
            return DCObject.IsSubscriber(tmpthisinstance, user_, dcc);
        }

        /// <summary>
        /// The two LTA requests forward only the object code and return nothing.
        /// </summary>
        public void AskLTATransfer(MCode tmpthisinstance)
        {
              DCObject.AskLTATransfer(tmpthisinstance, dcc);
        }

        public void AskLTACheck(MCode tmpthisinstance)
        {
             DCObject.AskLTACheck(tmpthisinstance, dcc);
        }
    }
}
