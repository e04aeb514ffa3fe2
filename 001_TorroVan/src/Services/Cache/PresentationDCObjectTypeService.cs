/*
 * Passes calls through to another IDCObjectTypeService and answers some reads from two in-memory
 * caches. cacheFull holds the unfiltered SearchInfo result under one fixed key, and cache maps
 * each code to its info. FillCacheIfRequired fills both caches on first use, and Load and
 * SearchInfo(null) call it before anything else. Update, Desactivate, Reactivate and Delete
 * forward the call first and then drop only the per-code entry, so the next Load for that code
 * goes back to the wrapped service while the list in cacheFull stays as it is.
 */
using System;
using System.Collections.Generic;

using TorroVan.DataCache;
using TorroVan.Messages;
using TorroVan.Services;
using TorroVan.Types;

namespace TorroVan.Services.Cache
{
	public class PresentationDCObjectTypeService : IDCObjectTypeService, IService
	{
		/// <summary>
		/// Wrapped service that does the real work; each method here calls it unless a cache
		/// answers first.
		/// </summary>
		private IDCObjectTypeService dcobjectTypeService;
		/// <summary>
		/// Per-code info, filled in bulk by FillCacheIfRequired and one code at a time by Load; a
		/// null from Get is treated as a miss.
		/// </summary>
		private Cache<MCode, MDCObjectTypeInfo> cache;

		/// <summary>
		/// Holds at most one entry: the list returned for empty search criteria, stored under a
		/// fixed key.
		/// </summary>
		private Cache<string, IList<MDCObjectTypeInfo>> cacheFull;

		public PresentationDCObjectTypeService(IDCObjectTypeService dcobjectTypeService)
			: base()
		{
			this.dcobjectTypeService = dcobjectTypeService;

			cache = new Cache<MCode, MDCObjectTypeInfo>();
			cacheFull = new Cache<string, IList<MDCObjectTypeInfo>>();
		}

		public MCode Create(MDCObjectTypeCreateData tmpparamdata)
		{
			return this.dcobjectTypeService.Create(tmpparamdata);
		}

		public IList<MCode> SearchCode(MDCObjectTypeSearchCriteria tmpparamcriteria)
		{
			return this.dcobjectTypeService.SearchCode(tmpparamcriteria);
		}

		/// <summary>
		/// A null criteria is served from the cached full list, which is fetched with new empty
		/// criteria on first use. Any other criteria always go to the wrapped service, and the
		/// result is not cached.
		/// </summary>
		public IList<MDCObjectTypeInfo> SearchInfo(MDCObjectTypeSearchCriteria criteria)
		{
			if (criteria == null)
			{
				return FillCacheIfRequired();
			}
			else
			{
				return this.dcobjectTypeService.SearchInfo(criteria);
			}
		}


		public MCode SearchCommonIndexModel(MDCObjectTypeSearchCriteria tmpparamcriteria)
		{
			return this.dcobjectTypeService.SearchCommonIndexModel(tmpparamcriteria);
		}

		public IList<MCodeList> ComputeTypePaths(MCode tmpparaminstance)
		{
			return this.dcobjectTypeService.ComputeTypePaths(tmpparaminstance);
		}

		public MInteger Count(MDCObjectTypeSearchCriteria tmpparamcriteria)
		{
			return this.dcobjectTypeService.Count(tmpparamcriteria);
		}

		/// <summary>
		/// The fill step runs first so that a code present in the full list is answered without a
		/// backend call. A code missing from that list, or removed by Update or one of the calls
		/// below, is loaded from the wrapped service and stored for later calls.
		/// </summary>
		public MDCObjectTypeInfo Load(MCode tmpparaminstance)
		{
			FillCacheIfRequired();
			MDCObjectTypeInfo data = cache.Get(tmpparaminstance);
			if (data != null)
			{
				return data;
			}
			data = this.dcobjectTypeService.Load(tmpparaminstance);
			cache.Put(tmpparaminstance, data);
			return data;
		}

		public MIndexModelInfo UpdateIndexModelBasedOnContext(MDCObjectTypeContextUpdateIndexModelData updateData)
		{
			return this.dcobjectTypeService.UpdateIndexModelBasedOnContext(updateData);
		}

		public void Update(MCode tmpthisinstance, MDCObjectTypeData tmpparamdata)
		{
			this.dcobjectTypeService.Update(tmpthisinstance, tmpparamdata);
			// Removal comes after the forwarded call, so if that call throws, the old entry stays
			// cached.
			cache.Remove(tmpthisinstance);

		}

		public void Desactivate(MCode tmpthisinstance)
		{
			dcobjectTypeService.Desactivate(tmpthisinstance);
			cache.Remove(tmpthisinstance);
		}

		public void Reactivate(MCode tmpthisinstance)
		{
			dcobjectTypeService.Reactivate(tmpthisinstance);
			cache.Remove(tmpthisinstance);
		}

		public void Delete(MCode tmpthisinstance)
		{
			dcobjectTypeService.Delete(tmpthisinstance);
			cache.Remove(tmpthisinstance);
		}

		public BinaryData DownloadBinaryContentTemplate(MCode tmpthisinstance, MCode templateCode)
		{
			return this.dcobjectTypeService.DownloadBinaryContentTemplate(tmpthisinstance, templateCode);
		}

		public MDCObjectTypeBCTemplateBaseInfo AddBinaryContentTemplate(MCode tmpthisinstance, MDCObjectTypeBCTemplateCreateData template)
		{
			return this.dcobjectTypeService.AddBinaryContentTemplate(tmpthisinstance, template);

		}

		public void RemoveBinaryContentTemplate(MCode tmpthisinstance, MCode templateCode)
		{
			this.dcobjectTypeService.RemoveBinaryContentTemplate(tmpthisinstance, templateCode);
		}

		public MDCObjectTypeSigningCertificateBaseInfo AddSigningCertificate(MCode tmpthisinstance, MDCObjectTypeSigningCertificateCreateData certificateData)
		{
			return dcobjectTypeService.AddSigningCertificate(tmpthisinstance, certificateData);
		}

		public void RemoveSigningCertificate(MCode tmpthisinstance, MCode certificateCode)
		{
			dcobjectTypeService.RemoveSigningCertificate(tmpthisinstance, certificateCode);
		}

		public BinaryData DownloadSigningCertificate(MCode instance, MCode certificate)
		{
			return dcobjectTypeService.DownloadSigningCertificate(instance, certificate);
		}

		/// <summary>
		/// On first use the list is fetched once, and each item is also put into the per-code cache
		/// by its Code so that later Loads hit. Once cacheFull holds a list, nothing in this class
		/// removes or replaces it, so Update or Delete do not change what SearchInfo(null) returns.
		/// </summary>
		private IList<MDCObjectTypeInfo> FillCacheIfRequired()
		{
			IList<MDCObjectTypeInfo> list = cacheFull.Get(string.Empty);
			if (list is null)
			{
				list = dcobjectTypeService.SearchInfo(new MDCObjectTypeSearchCriteria());
				cacheFull.Put(string.Empty, list);

				foreach (MDCObjectTypeInfo d in list)
				{
					cache.Put(d.Code, d);
				}
			}

			return list;
		}
	}
}
