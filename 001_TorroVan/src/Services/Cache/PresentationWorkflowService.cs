/*
 * Wraps a workflow service and keeps the graph details returned by LoadGraph in a per-instance
 * cache keyed by graph code, forwarding every other call unchanged. UpdateGraph, Desactivate,
 * Reactivate and DeleteGraph call the inner service first and then drop the entry for that code,
 * so the next LoadGraph fetches fresh data. Lookups by id, short-info loads, creation and searches
 * never consult or change the cache.
 */
using System.Collections.Generic;
using TorroVan.Services.API;
using TorroVan.Messages;
using TorroVan.BusinessLogic;
using TorroVan.Types.Structures;
using TorroVan.Data.Util;
using TorroVan.DataCache;



namespace TorroVan.Services.Cache
{
	/// <summary>
	/// Implementation of service interface 'Workflow'
	/// </summary>
	public class PresentationWorkflowService : IWorkflowService 
	{
		private IWorkflowService workflowService;
		/// <summary>
		/// Holds one MWFGraphInfo per graph code and belongs to this instance only, so two wrappers
		/// over the same service keep separate copies.
		/// </summary>
		private Cache<MCode, MWFGraphInfo> cache;
		
		public PresentationWorkflowService(IWorkflowService workflowService)
		{
			this.workflowService = workflowService;
			this.cache = new Cache<MCode, MWFGraphInfo>();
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
			// A miss shows up as null. A null reply from the inner service is still handed to Put,
			// but this check never returns it, so such a code is fetched from the inner service
			// again on each call.
			var result = cache.Get(tmpparamcode);
			if(result != null) { return result; }
			result = workflowService.LoadGraph(tmpparamcode);
			cache.Put(tmpparamcode, result);
			return result;
		}
		
		
		public MWFGraphShortInfo LoadGraphShortInfo(MCode tmpparamcode)
		{			
			return workflowService.LoadGraphShortInfo(tmpparamcode);
		}
		
		
		public MWFGraphShortInfo LoadGraphShortInfoFromId(MCode tmpparamcode)
		{			
			return workflowService.LoadGraphShortInfoFromId(tmpparamcode);
		}
		
		
		/// <summary>
		/// Not cached: the cache is keyed by code, so a graph loaded by id is fetched every time
		/// and does not fill the entry that LoadGraph uses.
		/// </summary>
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

			workflowService.UpdateGraph(tmpthisinstance, tmpparamdata);
			// Removal runs after the inner call, so if UpdateGraph throws, the cached entry for
			// this code stays in place; the same order holds in Desactivate, Reactivate and
			// DeleteGraph.
			this.cache.Remove(tmpthisinstance);
		}
		
		
		public void Desactivate(MCode tmpthisinstance)
		{						

			workflowService.Desactivate(tmpthisinstance);
			this.cache.Remove(tmpthisinstance);
		}
		
		
		public void Reactivate(MCode tmpthisinstance)
		{						

			workflowService.Reactivate(tmpthisinstance);
			this.cache.Remove(tmpthisinstance);
		}
		
		
		public void DeleteGraph(MCode tmpthisinstance)
		{						

			workflowService.DeleteGraph(tmpthisinstance);
			this.cache.Remove(tmpthisinstance);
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
