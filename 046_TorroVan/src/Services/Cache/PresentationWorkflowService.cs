/*
 * Wraps a workflow-graph service, forwards all calls to it, and keeps the results of LoadGraph in
 * a per-instance cache keyed by the graph code. UpdateGraph, Desactivate, Reactivate and
 * DeleteGraph each call the wrapped service first and then drop the entry for the same code, so
 * the next LoadGraph fetches fresh data. LoadGraphFromId, LoadGraphShortInfo and the search and
 * count methods always go to the wrapped service. The cache lives only as long as this instance,
 * which HttpServiceFactory discards in ClearCacheService and ClearAllCacheService.
 */
namespace TorroVan.Services.Cache
{
	using TorroVan.DataCache;
	using TorroVan.Messages;
	using TorroVan.Services;
	using System.Collections.Generic;

	public class PresentationWorkflowService : IWorkflowService
    {
		private IWorkflowService workflowService;
		/// <summary>
		/// Filled only by LoadGraph; a fresh factory-built instance starts with it empty.
		/// </summary>
		private Cache<MCode, MWFGraphInfo> cache;

		public PresentationWorkflowService(IWorkflowService workflowService)
        {
			this.workflowService = workflowService;
			cache = new Cache<MCode, MWFGraphInfo> ();
		}

		public void CreateGraph(MWFGraphCreateData tmpparamgraph)
        {
			workflowService.CreateGraph(tmpparamgraph);
		}

		public MInteger CountGraphs(MWFGraphSearchCriteria tmpparamcriteria)
        {
			return workflowService.CountGraphs(tmpparamcriteria);
		}

		public IList<MWFGraphInfo> SearchGraph(MWFGraphSearchCriteria tmpparamcriteria)
        {
			return workflowService.SearchGraph(tmpparamcriteria);
		}

		public IList<MWFGraphShortInfo> SearchGraphShortInfo(MWFGraphSearchCriteria tmpparamcriteria)
        {
			return workflowService.SearchGraphShortInfo(tmpparamcriteria);
		}

		public IList<MCode> SearchGraphCodes(MWFGraphSearchCriteria tmpparamcriteria)
        {
			return workflowService.SearchGraphCodes(tmpparamcriteria);
		}

		public IList<MCode> SearchGraphIds(MWFGraphSearchCriteria tmpparamcriteria)
        {
			return workflowService.SearchGraphIds(tmpparamcriteria);
		}

		public MWFGraphInfo LoadGraph(MCode tmpparamcode)
        {
			// Any null from Get counts as a miss and leads to a fetch from the wrapped service.
			MWFGraphInfo info = cache.Get (tmpparamcode);
			if (info != null) 
				return info;
			
			info = workflowService.LoadGraph(tmpparamcode);
			cache.Put (tmpparamcode, info);
			return info;
		}

		public MWFGraphShortInfo LoadGraphShortInfo(MCode tmpparamcode)
        {
			return workflowService.LoadGraphShortInfo(tmpparamcode);
		}

		public MWFGraphShortInfo LoadGraphShortInfoFromId(MCode tmpparamcode)
        {
			return workflowService.LoadGraphShortInfoFromId(tmpparamcode);
		}

		public MWFGraphInfo LoadGraphFromId(MCode tmpparamcode)
        {
			return workflowService.LoadGraphFromId(tmpparamcode);
		}

		public MWFNode LoadNodeFromId(MCode tmpparamcode)
        {
			return workflowService.LoadNodeFromId(tmpparamcode);
		}

		public void UpdateGraph(MCode tmpthisinstance, MWFGraphData tmpparamdata)
        {
			// The entry is removed only after the wrapped call returns; if that call throws, the
			// cached graph stays in place. Only the entry stored under this exact code is dropped,
			// the same pattern the three methods below follow.
			workflowService.UpdateGraph(tmpthisinstance, tmpparamdata);
			cache.Remove (tmpthisinstance);
		}

		public void Desactivate(MCode tmpthisinstance)
        {
			workflowService.Desactivate(tmpthisinstance);
			cache.Remove (tmpthisinstance);
		}

		public void Reactivate(MCode tmpthisinstance)
        {
			workflowService.Reactivate(tmpthisinstance);
			cache.Remove (tmpthisinstance);
		}

		public void DeleteGraph(MCode tmpthisinstance)
        {
			workflowService.DeleteGraph(tmpthisinstance);
			cache.Remove (tmpthisinstance);
		}

		public IList<MCode> SearchWorkflowsToSupervise(MWFSearchBaseData data)
        {
			return workflowService.SearchWorkflowsToSupervise(data);
		}

		public IList<MCode> SearchNodesToSupervise(MWFSearchData data)
        {
			return workflowService.SearchNodesToSupervise(data);
		}

		public MInteger CountWorkflowsToSupervise(MWFSearchBaseData data)
        {
			return workflowService.CountWorkflowsToSupervise(data);
		}
    }
}
