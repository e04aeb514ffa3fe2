/*
 * Passes index-model calls through to another IIndexModelService and keeps two in-memory caches:
 * the unfiltered list from Search() under one fixed key, and each model by code. Search() fills
 * both on first use. Load, GetIndexModelDefiningField and GetFieldDefinition call Search() first,
 * and the two field lookups work only over that cached list. Update, Desactivate, Reactivate and
 * Delete drop only the per-code entry after forwarding, so the list Search() returns, and the
 * field lookups with it, stay as first read.
 */
using System;
using System.Collections.Generic;

using TorroVan.DataCache;
using TorroVan.Messages;
using TorroVan.Services;
using TorroVan.Types;

namespace TorroVan.Services.Cache
{
	public class PresentationIndexModelService : IIndexModelService, IService
	{
		private IIndexModelService indexModelService;
		private Cache<MCode, MIndexModelInfo> cache;

		/// <summary>
		/// Holds at most one entry, the list from the parameterless Search, stored under a fixed
		/// key.
		/// </summary>
		private Cache<string, IList<MIndexModelInfo>> cacheFull;

		public PresentationIndexModelService(IIndexModelService indexModelService)
			: base()
		{
			this.indexModelService = indexModelService;

			cache = new Cache<MCode, MIndexModelInfo>();
			cacheFull = new Cache<string, IList<MIndexModelInfo>>();
		}

		/// <summary>
		/// Walks models, then their groups, then their fields, in list order, and returns the first
		/// model that owns a field whose Code.Code equals the requested one. For example, if two
		/// models list a field with the same code, the one earlier in the list wins. A null code,
		/// or a code found in no model, raises ArgumentException.
		/// </summary>
		public MIndexModelInfo GetIndexModelDefiningField(MCode fieldCode)
		{
			if (fieldCode is null || fieldCode.Code is null)
			{
				throw new ArgumentException("Invalid fieldCode received");
			}

			IList<MIndexModelInfo> models = Search();
			foreach (MIndexModelInfo model in models)
			{
				foreach (MIndexModelFieldGroupInfo group in model.Groups)
				{
					foreach (MIndexModelFieldInfo field in group.Fields)
					{
						if (field.Code.Code.Equals(fieldCode.Code))
						{
							return model;
						}
					}
				}
			}

			throw new ArgumentException("Field '" + fieldCode.Code + "' is unknown !");
		}

		/// <summary>
		/// Same walk as GetIndexModelDefiningField over the cached list, but it returns the
		/// matching field itself rather than its model.
		/// </summary>
		public MIndexModelFieldInfo GetFieldDefinition(MCode fieldCode)
		{
			if (fieldCode is null || fieldCode.Code is null)
			{
				throw new ArgumentException("Invalid fieldCode received");
			}

			IList<MIndexModelInfo> models = Search();
			foreach (MIndexModelInfo model in models)
			{
				foreach (MIndexModelFieldGroupInfo group in model.Groups)
				{
					foreach (MIndexModelFieldInfo field in group.Fields)
					{
						if (field.Code.Code.Equals(fieldCode.Code))
						{
							return field;
						}
					}
				}
			}

			throw new ArgumentException("Field '" + fieldCode.Code + "' is unknown !");
		}

		public MCode Create(MIndexModelCreateData tmpparamdefinition)
		{
			return this.indexModelService.Create(tmpparamdefinition);
		}

		/// <summary>
		/// Calling Search first fills the per-code cache from the full list, so a code present
		/// there is answered without a backend call; otherwise the model is loaded and stored.
		/// </summary>
		public MIndexModelInfo Load(MCode tmpparaminstance)
		{
			Search();

			MIndexModelInfo data = cache.Get(tmpparaminstance);
			if (data != null)
			{
				return data;
			}
			data = this.indexModelService.Load(tmpparaminstance);
			cache.Put(tmpparaminstance, data);
			return data;
		}

		public MInteger Count(MIndexModelSearchCriteria tmpparamcriteria)
		{
			return this.indexModelService.Count(tmpparamcriteria);
		}

		/// <summary>
		/// After the first call, the stored list is returned as is. On that first fill, every model
		/// in the list is also put into the per-code cache by its Code.
		/// </summary>
		public IList<MIndexModelInfo> Search()
		{
			IList<MIndexModelInfo> list = cacheFull.Get(string.Empty);
			if(list != null)
			{
				return list;
			}

			list = this.indexModelService.Search();
			cacheFull.Put(string.Empty, list);

			foreach (MIndexModelInfo d in list)
			{
				cache.Put(d.Code, d);
			}

			return list;
		}

		public IList<MCode> SearchId(MIndexModelSearchCriteria tmpparamcriteria)
		{
			return this.indexModelService.SearchId(tmpparamcriteria);
		}

		/// <summary>
		/// Filtered searches always go to the wrapped service and are not cached.
		/// </summary>
		public IList<MIndexModelInfo> SearchWithCriteria(MIndexModelSearchCriteria tmpparamcriteria)
		{
			return this.indexModelService.SearchWithCriteria(tmpparamcriteria);
		}

		public void Update(MCode tmpthisinstance, MIndexModelData tmpparammodel)
		{
			this.indexModelService.Update(tmpthisinstance, tmpparammodel);
			// Removal follows the forwarded call, so if that call throws, the old entry stays; the
			// cached full list is not touched either way.
			cache.Remove(tmpthisinstance);
		}

		public void Desactivate(MCode tmpthisinstance)
		{
			this.indexModelService.Desactivate(tmpthisinstance);
			cache.Remove(tmpthisinstance);
		}

		public void Reactivate(MCode tmpthisinstance)
		{
			this.indexModelService.Reactivate(tmpthisinstance);
			cache.Remove(tmpthisinstance);
		}

		public void Delete(MCode tmpthisinstance)
		{
			this.indexModelService.Delete(tmpthisinstance);
			cache.Remove(tmpthisinstance);
		}
	}
}
