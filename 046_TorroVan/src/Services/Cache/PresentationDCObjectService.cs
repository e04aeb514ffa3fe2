/*
 * Wraps another IDCObjectService and passes calls on to it. Two methods instead return fixed codes
 * they build themselves. The four Load methods each check their own per-code cache first and call
 * the wrapped service only on a miss, then store the answer. The home code is fetched once and
 * then kept. Calls that change objects empty all four caches, some before and some after the
 * forwarded call. Searches, counts, downloads and most other lookups go straight through and
 * neither read nor fill a cache. Clearing is total, so a write to any object drops the cached
 * entries for every code.
 */
using System;
using System.Collections.Generic;
using TorroVan.Messages;
using TorroVan.Types;
using TorroVan.DataCache;
using log4net;

namespace TorroVan.Services.Cache
{
	public class PresentationDCObjectService : IDCObjectService, IService
	{
		/// <summary>
		/// The inner service that does the real work: every forwarded call and every cache miss
		/// lands here. It is set once, in the constructor.
		/// </summary>
		private IDCObjectService dcobjectService;

		/// <summary>
		/// Home code from the first GetHome call, reused after that. ClearCaches never touches it,
		/// so it lasts as long as this instance.
		/// </summary>
		private TorroVan.Messages.MCode homeCache;

		/// <summary>
		/// One cache per Load variant, each keyed by object code. The same code can sit in several
		/// of them at once, each holding a different level of detail. ClearCaches empties all four
		/// together, so none of them can outlive a write that the others have dropped.
		/// </summary>
		private Cache<TorroVan.Messages.MCode, TorroVan.Messages.MDCObjectFullInfo> cacheFullInfo;

		private Cache<TorroVan.Messages.MCode, TorroVan.Messages.MDCObjectInfo> cacheInfo;

		private Cache<TorroVan.Messages.MCode, TorroVan.Messages.MDCObjectShortInfo> cacheShortInfo;

		private Cache<TorroVan.Messages.MCode, TorroVan.Messages.MDCObjectIndexCardInfo> cacheIndexCardInfo;

		public PresentationDCObjectService(IDCObjectService dcobjectService)
		{
			this.dcobjectService = dcobjectService;
			// Starting at null makes the first GetHome call ask the wrapped service.
			homeCache           = null;
			// All four caches get the same constructor argument, 60. Changing it for one but not
			// the others makes the Load variants cache differently.
			cacheFullInfo       = new Cache<TorroVan.Messages.MCode, TorroVan.Messages.MDCObjectFullInfo>(60);
			cacheInfo           = new Cache<TorroVan.Messages.MCode, TorroVan.Messages.MDCObjectInfo>(60);
			cacheShortInfo      = new Cache<TorroVan.Messages.MCode, TorroVan.Messages.MDCObjectShortInfo>(60);
			cacheIndexCardInfo  = new Cache<TorroVan.Messages.MCode, TorroVan.Messages.MDCObjectIndexCardInfo>(60);
		}

		/// <summary>
		/// Unlike Create below, this does not clear the caches.
		/// </summary>
		public MDCObjectBaseCreateData PrepareCreate(MDCObjectCreateData definition)
		{
			return this.dcobjectService.PrepareCreate(definition);
		}

		/// <summary>
		/// Clearing happens before forwarding, so if the wrapped Create throws, the caches are
		/// already empty and later Loads simply fetch again.
		/// </summary>
		public MCode Create(MDCObjectCreateData definition)
		{
			ClearCaches();
			return this.dcobjectService.Create(definition);
		}

		public MCode CreateBasedOnCut(MDCObjectCreateData definition)
		{
			ClearCaches();
			return this.dcobjectService.CreateBasedOnCut(definition);
		}

		public MDCObjectRenditionInfo CreateRendition(MCode tmpthisinstance, MDCObjectRenditionCreateData data)
		{
			ClearCaches();
			return this.dcobjectService.CreateRendition(tmpthisinstance, data);
		}

		public MDCObjectVersionInfo CreateVersion(MCode tmpthisinstance, MDCObjectVersionCreateData data)
		{
			ClearCaches();
			return this.dcobjectService.CreateVersion(tmpthisinstance, data);
		}

		public MDCObjectNoteInfo CreateNote(MCode tmpthisinstance, MDCObjectNoteCreateData data)
		{
			ClearCaches();
			return this.dcobjectService.CreateNote(tmpthisinstance, data);
		}

		public IList<MCode> CreatePath(MDCObjectPathCreateData tmpparampath)
		{
			ClearCaches();
			return this.dcobjectService.CreatePath(tmpparampath);
		}

		public MCode Copy(MCode tmpthisinstance, TorroVan.Messages.MDCObjectPosition tmpparamposition)
		{
			ClearCaches();
			return this.dcobjectService.Copy(tmpthisinstance, tmpparamposition);
		}

		public MCode CreateBasedOnMerge(MDCObjectCreateData definition)
		{
			ClearCaches();
			return this.dcobjectService.CreateBasedOnMerge(definition);
		}

		/// <summary>
		/// Builds a fixed code on every call without asking the wrapped service, so each call
		/// returns a new MCode instance.
		/// </summary>
		public MCode GetRoot()
		{
			return new MCode("1");
		}

		/// <summary>
		/// Lazy one-time fetch: the first call asks the wrapped service and keeps the code, and
		/// later calls return it even after writes. If the wrapped service returns null, nothing is
		/// kept and the next call asks again.
		/// </summary>
		public MCode GetHome()
		{
			if (this.homeCache == null)
			{
				this.homeCache = this.dcobjectService.GetHome();
			}
			return this.homeCache;
		}

		/// <summary>
		/// Like GetRoot, this is a fixed code built here and never forwarded.
		/// </summary>
		public MCode GetPredefinedSavedQueries()
		{
			return new MCode("-2");
		}

		/// <summary>
		/// Counts and searches reach the wrapped service on every call. Their results never fill
		/// the per-code caches that the Load methods use.
		/// </summary>
		public MInteger Count(TorroVan.Messages.MDCObjectUnifiedSearchCriteria tmpparamcriteria)
		{
			return this.dcobjectService.Count(tmpparamcriteria);
		}

		public MDCObjectSearchResultsInfo Search(TorroVan.Messages.MDCObjectUnifiedSearchCriteria tmpparamcriteria)
		{
			return this.dcobjectService.Search(tmpparamcriteria);
		}

		public MDCObjectSearchResultsId SearchId(TorroVan.Messages.MDCObjectUnifiedSearchCriteria tmpparamcriteria)
		{
			return this.dcobjectService.SearchId(tmpparamcriteria);
		}

		public MDCObjectSearchResultsShortInfo SearchShortInfo(TorroVan.Messages.MDCObjectUnifiedSearchCriteria tmpparamcriteria)
		{
			return this.dcobjectService.SearchShortInfo(tmpparamcriteria);
		}

		public MDCObjectSearchResultsIndexCardInfo SearchIndexCardInfo(TorroVan.Messages.MDCObjectUnifiedSearchCriteria tmpparamcriteria)
		{
			return this.dcobjectService.SearchIndexCardInfo(tmpparamcriteria);
		}

		public MDCObjectSearchResultsFullInfo SearchFullInfo(TorroVan.Messages.MDCObjectUnifiedSearchCriteria tmpparamcriteria)
		{
			return this.dcobjectService.SearchFullInfo(tmpparamcriteria);
		}

		public MDCObjectSearchResultsId SearchPathId(TorroVan.Messages.MDCObjectPathSearchCriteria tmpparamcriteria)
		{
			return this.dcobjectService.SearchPathId(tmpparamcriteria);
		}

		public MDCObjectSearchResultsShortInfo SearchPathShortInfo(TorroVan.Messages.MDCObjectPathSearchCriteria tmpparamcriteria)
		{
			return this.dcobjectService.SearchPathShortInfo(tmpparamcriteria);
		}

		public MDCObjectSearchResultsIndexCardInfo SearchPathIndexCardInfo(TorroVan.Messages.MDCObjectPathSearchCriteria tmpparamcriteria)
		{
			return this.dcobjectService.SearchPathIndexCardInfo(tmpparamcriteria);
		}

		public MDCObjectSearchResultsInfo SearchPathInfo(TorroVan.Messages.MDCObjectPathSearchCriteria tmpparamcriteria)
		{
			return this.dcobjectService.SearchPathInfo(tmpparamcriteria);
		}

		public MDCObjectSearchResultsFullInfo SearchPathFullInfo(TorroVan.Messages.MDCObjectPathSearchCriteria tmpparamcriteria)
		{
			return this.dcobjectService.SearchPathFullInfo(tmpparamcriteria);
		}

		public IList<MDCObjectShortInfo> SearchShortInfoOfAncestors(MCode tmpparamstartChild)
		{
			return this.dcobjectService.SearchShortInfoOfAncestors(tmpparamstartChild);
		}

		public IList<MDCObjectShortInfo> SearchShortInfoFromString(MString tmpparamtext)
		{
			return this.dcobjectService.SearchShortInfoFromString(tmpparamtext);
		}

		public IList<MDCObjectFullInfo> SearchFullInfoFromString(MString text)
		{
			return this.dcobjectService.SearchFullInfoFromString(text);
		}

		/// <summary>
		/// Cache-aside read: a non-null hit returns at once; otherwise the wrapped service loads
		/// the value and it is stored under the same code. Example: two LoadShortInfo calls for one
		/// code with no write in between reach the wrapped service once. A write in between makes
		/// the second call load again. A null result is stored but reads as a miss, so it is
		/// fetched again on the next call.
		/// </summary>
		public MDCObjectShortInfo LoadShortInfo(MCode tmpparamcode)
		{
			MDCObjectShortInfo mDCObjectShortInfo = this.cacheShortInfo.Get(tmpparamcode);
			if (mDCObjectShortInfo != null)
			{
				return mDCObjectShortInfo;
			}
			mDCObjectShortInfo = this.dcobjectService.LoadShortInfo(tmpparamcode);
			this.cacheShortInfo.Put(tmpparamcode, mDCObjectShortInfo);
			return mDCObjectShortInfo;
		}

		/// <summary>
		/// Same pattern as LoadShortInfo, against the index-card cache.
		/// </summary>
		public MDCObjectIndexCardInfo LoadIndexCardInfo(MCode tmpparamcode)
		{
			MDCObjectIndexCardInfo mDCObjectIndexCardInfo = this.cacheIndexCardInfo.Get(tmpparamcode);
			if (mDCObjectIndexCardInfo != null)
			{
				return mDCObjectIndexCardInfo;
			}
			mDCObjectIndexCardInfo = this.dcobjectService.LoadIndexCardInfo(tmpparamcode);
			this.cacheIndexCardInfo.Put(tmpparamcode, mDCObjectIndexCardInfo);
			return mDCObjectIndexCardInfo;
		}

		/// <summary>
		/// Same pattern, against cacheInfo. It is independent of LoadFullInfo, so loading one level
		/// of detail does not fill the other.
		/// </summary>
		public MDCObjectInfo Load(MCode tmpparamcode)
		{
			MDCObjectInfo mDCObjectInfo = this.cacheInfo.Get(tmpparamcode);
			if (mDCObjectInfo != null)
			{
				return mDCObjectInfo;
			}
			mDCObjectInfo = this.dcobjectService.Load(tmpparamcode);
			this.cacheInfo.Put(tmpparamcode, mDCObjectInfo);
			return mDCObjectInfo;
		}

		/// <summary>
		/// Same pattern, against cacheFullInfo.
		/// </summary>
		public MDCObjectFullInfo LoadFullInfo(MCode tmpparamcode)
		{
			MDCObjectFullInfo mDCObjectFullInfo = this.cacheFullInfo.Get(tmpparamcode);
			if (mDCObjectFullInfo != null)
			{
				return mDCObjectFullInfo;
			}
			mDCObjectFullInfo = this.dcobjectService.LoadFullInfo(tmpparamcode);
			this.cacheFullInfo.Put(tmpparamcode, mDCObjectFullInfo);
			return mDCObjectFullInfo;
		}

		/// <summary>
		/// The rendition, version and note lookups and the downloads below are forwarded without
		/// any caching, so each call reaches the wrapped service.
		/// </summary>
		public IList<MDCObjectRenditionInfo> SearchRenditionInfo(MCode tmpthisinstance)
		{
			return this.dcobjectService.SearchRenditionInfo(tmpthisinstance);
		}

		public MDCObjectRenditionInfo LoadRenditionInfo(MCode tmpthisinstance, MCode renditionId)
		{
			return this.dcobjectService.LoadRenditionInfo(tmpthisinstance, renditionId);
		}

		public MDCObjectVersionInfo SearchVersionInfo(MCode tmpthisinstance)
		{
			return this.dcobjectService.SearchVersionInfo(tmpthisinstance);
		}

		public MDCObjectVersionInfo LoadVersionInfo(MCode tmpthisinstance, MCode versionId)
		{
			return this.dcobjectService.LoadVersionInfo(tmpthisinstance, versionId);
		}

		public IList<MDCObjectNoteInfo> SearchNoteInfo(MCode tmpthisinstance)
		{
			return this.dcobjectService.SearchNoteInfo(tmpthisinstance);
		}

		public MDCObjectNoteInfo LoadNoteInfo(MCode tmpthisinstance, MCode noteId)
		{
			return this.dcobjectService.LoadNoteInfo(tmpthisinstance, noteId);
		}

		public IList<MGroupTreeNode> SearchGroupTree(MDCObjectGroupTreeValuesSearchCriteria criteria)
		{
			return this.dcobjectService.SearchGroupTree(criteria);
		}

		public IList<MCode> SearchIdOfReplacements(MCode replacedObject)
		{
			return this.dcobjectService.SearchIdOfReplacements(replacedObject);
		}

		public IList<MString> SearchPossibleGroupValues(MDCObjectGroupValuesSearchCriteria criteria)
		{
			return this.dcobjectService.SearchPossibleGroupValues(criteria);
		}

		public IList<MDCObjectFullLinkInfo> GetFullLinkInfos(MCode tmpthisinstance)
		{
			return this.dcobjectService.GetFullLinkInfos(tmpthisinstance);
		}

		public BinaryData DownloadNote(MCode tmpthisinstance, MCode noteId)
		{
			return this.dcobjectService.DownloadNote(tmpthisinstance, noteId);
		}

		public BinaryData DownloadVersion(MCode tmpthisinstance, MCode versionId)
		{
			return this.dcobjectService.DownloadVersion(tmpthisinstance, versionId);
		}

		public BinaryData DownloadRendition(MCode tmpthisinstance, MCode renditionId)
		{
			return this.dcobjectService.DownloadRendition(tmpthisinstance, renditionId);
		}

		/// <summary>
		/// Version and note updates also clear every cache, not just entries for this code.
		/// </summary>
		public MDCObjectVersionInfo UpdateVersion(MCode tmpthisinstance, MCode versionId, MDCObjectVersionUpdateData data)
		{
			ClearCaches();
			return this.dcobjectService.UpdateVersion(tmpthisinstance, versionId, data);
		}

		public MDCObjectNoteInfo UpdateNote(MCode tmpthisinstance, MCode noteId, MDCObjectNoteUpdateData data)
		{
			ClearCaches();
			return this.dcobjectService.UpdateNote(tmpthisinstance, noteId, data);
		}

		public void Replace(MCode tmpthisinstance, MCode replacement)
		{
			ClearCaches();
			this.dcobjectService.Replace(tmpthisinstance, replacement);
		}

		public IList<MIndexModelInfo> UpdateIndexModelsBasedOnContext(MDCObjectContextUpdateIndexModelData updateData)
		{
			ClearCaches();
			return this.dcobjectService.UpdateIndexModelsBasedOnContext(updateData);
		}

		public void Reserve(MCode tmpthisinstance)
		{
			ClearCaches();
			this.dcobjectService.Reserve(tmpthisinstance);
		}

		public void Unreserve(MCode tmpthisinstance)
		{
			ClearCaches();
			this.dcobjectService.Unreserve(tmpthisinstance);
		}

		public void Move(MCode tmpthisinstance, TorroVan.Messages.MDCObjectPosition tmpparamposition)
		{
			ClearCaches();
			this.dcobjectService.Move(tmpthisinstance, tmpparamposition);
		}

		public void Update(MCode tmpthisinstance, TorroVan.Messages.MDCObjectUpdateData tmpparamdata)
		{
			ClearCaches();
			this.dcobjectService.Update(tmpthisinstance, tmpparamdata);
		}

		public void UpdateBaseProperties(MCode tmpthisinstance, MDCObjectBaseProperties tmpparamprops)
		{
			ClearCaches();
			this.dcobjectService.UpdateBaseProperties(tmpthisinstance, tmpparamprops);
		}

		public void UpdateIndexCard(MCode tmpthisinstance, MIndexCard tmpparamcard)
		{
			ClearCaches();
			this.dcobjectService.UpdateIndexCard(tmpthisinstance, tmpparamcard);
		}

		public void UpdateRetention(MCode tmpthisinstance, TorroVan.Messages.MDCObjectRetentionDataUpdate tmpparamret)
		{
			ClearCaches();
			this.dcobjectService.UpdateRetention(tmpthisinstance, tmpparamret);
		}

		/// <summary>
		/// From here on the order is reversed: the wrapped call runs first, and the caches are
		/// cleared only once it returns. If it throws, the caches keep their entries.
		/// </summary>
		public void UpdateIndexCardPart(MCode tmpthisinstance, MIndexCard tmpparamcard)
		{
			this.dcobjectService.UpdateIndexCardPart(tmpthisinstance, tmpparamcard);
			ClearCaches();
		}

		public void UpdateSecurity(MCode tmpthisinstance, TorroVan.Messages.MDCObjectSecurityDataUpdate tmpparamsecurityUpdate)
		{
			this.dcobjectService.UpdateSecurity(tmpthisinstance, tmpparamsecurityUpdate);
			ClearCaches();
		}

		public void Transform(MCode tmpthisinstance, MDCObjectTransformationData tmpparamdefinition)
		{
			this.dcobjectService.Transform(tmpthisinstance, tmpparamdefinition);
			ClearCaches();
		}

		public void ReorderChildren(MCode tmpthisinstance, MCodeList tmpparamids)
		{
			this.dcobjectService.ReorderChildren(tmpthisinstance, tmpparamids);
			ClearCaches();
		}

		public void MarkAsRead(MCode tmpthisinstance)
		{
			this.dcobjectService.MarkAsRead(tmpthisinstance);
			ClearCaches();
		}

		public void AddLink(MCode tmpthisinstance, MDCObjectLinkCreateData data)
		{
			this.dcobjectService.AddLink(tmpthisinstance, data);
			ClearCaches();
		}

		public void PrivilegeDelete(MCode tmpthisinstance, MDCObjectPrivilegeDeleteData reason)
		{
			this.dcobjectService.PrivilegeDelete(tmpthisinstance, reason);
			ClearCaches();
		}

		public void DeleteRendition(MCode tmpthisinstance, MCode rendition)
		{
			this.dcobjectService.DeleteRendition(tmpthisinstance, rendition);
			ClearCaches();
		}

		public void DeleteVersion(MCode tmpthisinstance, MCode tmpparamversion)
		{
			this.dcobjectService.DeleteVersion(tmpthisinstance, tmpparamversion);
			ClearCaches();
		}

		public void DeleteLink(MCode tmpthisinstance, MDCObjectLinkCreateData data)
		{
			this.dcobjectService.DeleteLink(tmpthisinstance, data);
			ClearCaches();
		}

		public void DeleteNote(MCode tmpthisinstance, MCode tmpparamid)
		{
			this.dcobjectService.DeleteNote(tmpthisinstance, tmpparamid);
			ClearCaches();
		}

		public void LogicalDelete(MCode tmpthisinstance)
		{
			this.dcobjectService.LogicalDelete(tmpthisinstance);
			ClearCaches();
		}

		public void LogicalUndelete(MCode tmpthisinstance)
		{
			this.dcobjectService.LogicalUndelete(tmpthisinstance);
			ClearCaches();
		}

		public void Delete(MCode tmpthisinstance)
		{
			this.dcobjectService.Delete(tmpthisinstance);
			ClearCaches();
		}

		public IList<MCode> ListAvailableEvents(MCode tmpthisinstance)
		{
			return this.dcobjectService.ListAvailableEvents(tmpthisinstance);
		}

		public void ApplyEvent(MCode tmpthisinstance, MFSMEventInstance tmpparameventInstance)
		{
			this.dcobjectService.ApplyEvent(tmpthisinstance, tmpparameventInstance);
			ClearCaches();
		}

		/// <summary>
		/// The three AskLTA requests forward without clearing any cache, unlike the Ask calls
		/// further down.
		/// </summary>
		public void AskLTACheck(MCode tmpthisinstance)
		{
			this.dcobjectService.AskLTACheck(tmpthisinstance);
		}

		public void AskLTARestore(MLTARestoreData restoreData)
		{
			this.dcobjectService.AskLTARestore(restoreData);
		}

		public void AskLTATransfer(MCode tmpthisinstance)
		{
			this.dcobjectService.AskLTATransfer(tmpthisinstance);
		}

		/// <summary>
		/// Subscribing and unsubscribing clear all caches after the call. IsSubscriber below only
		/// reads and clears nothing.
		/// </summary>
		public void Subscribe(MCode tmpthisinstance, MCode tmpparamuser)
		{
			this.dcobjectService.Subscribe(tmpthisinstance, tmpparamuser);
			ClearCaches();
		}

		public void Unsubscribe(MCode tmpthisinstance, MCode tmpparamuser)
		{
			this.dcobjectService.Unsubscribe(tmpthisinstance, tmpparamuser);
			ClearCaches();
		}

		public MBool IsSubscriber(MCode tmpthisinstance, MCode tmpparamuser)
		{
			return this.dcobjectService.IsSubscriber(tmpthisinstance, tmpparamuser);
		}

		public void AskFullTextReindexing(MCode tmpthisinstance)
		{
			this.dcobjectService.AskFullTextReindexing(tmpthisinstance);
			ClearCaches();
		}

		public void AskRenditionRecomputation(MCode tmpthisinstance)
		{
			this.dcobjectService.AskRenditionRecomputation(tmpthisinstance);
			ClearCaches();
		}

		/// <summary>
		/// Expression evaluation, the viewer script and path resolution pass through with no
		/// caching and no clearing.
		/// </summary>
		public MString EvaluateExpression(MDCObjectExpressionEvaluationData evaluationData)
		{
			return this.dcobjectService.EvaluateExpression(evaluationData);
		}

		public MViewerScriptResult CallViewerScript(MDCObjectInfo objectInfo)
		{
			return this.dcobjectService.CallViewerScript(objectInfo);
		}

		public IList<MCode> ResolvePath(MDCObjectPath tmpparampath)
		{
			return this.dcobjectService.ResolvePath(tmpparampath);
		}

		/// <summary>
		/// Empties the four per-code caches in one go and leaves homeCache alone. Every changing
		/// method calls this, so no Load entry for any code survives a write made through this
		/// instance.
		/// </summary>
		private void ClearCaches()
		{
			this.cacheShortInfo.Clear();
			this.cacheIndexCardInfo.Clear();
			this.cacheInfo.Clear();
			this.cacheFullInfo.Clear();
		}

		/// <summary>
		/// The result is held in ret so the caches can be cleared after the check and before
		/// returning. An exception from the check skips the clearing.
		/// </summary>
		public TorroVan.Messages.MBool CheckVersionDigest(MCode tmpthisinstance, MCode version_)
		{
			var ret = this.dcobjectService.CheckVersionDigest(tmpthisinstance, version_);
			ClearCaches();
			return ret;
		}

		/// <summary>
		/// Same order as CheckVersionDigest, applied to a rendition.
		/// </summary>
		public TorroVan.Messages.MBool CheckRenditionDigest(MCode tmpthisinstance, MCode rendition_)
		{
			var ret = this.dcobjectService.CheckRenditionDigest(tmpthisinstance, rendition_);
			ClearCaches();
			return ret;
		}
	}
}
