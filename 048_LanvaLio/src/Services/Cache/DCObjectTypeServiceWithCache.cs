/*
 * Wraps an object type service with a cache for single-type loads, keyed by the connection's
 * current database and the type code. Load and LoadAsync read the cache first and store the
 * wrapped result on a miss. Update, Desactivate, Reactivate, Delete and the adding or removing of
 * binary content templates and signing certificates forward the call and then remove the type's
 * entry, so a later Load refetches the type. Searches, counts, type path computation, index model
 * calls and all downloads are forwarded directly and never read or fill the cache.
 */
using System;
using System.Collections.Generic;
using LanvaLio.Connection;
using LanvaLio.DataCache;
using LanvaLio.Messages;
using TorroVan.Types;
using System.Threading.Tasks;

namespace LanvaLio.Services.Cache
{
	/// <summary>
	/// Implements the same interface as the wrapped service, so it can be used wherever that
	/// service is expected.
	/// </summary>
	internal sealed class DCObjectTypeServiceWithCache : IDCObjectTypeService
	{
		/// <summary>
		/// The wrapped service; every call is forwarded to it, and its Connection provides the
		/// database part of the cache keys.
		/// </summary>
		private readonly IDCObjectTypeService dcobjectTypeService;
        /// <summary>
        /// Named cache for object type info, holding entries under database and type code.
        /// </summary>
        private readonly DatabaseCache<MCode, MDCObjectTypeInfo> cache = DatabaseCacheFactory.GetCache<MCode, MDCObjectTypeInfo>("object_type_info");

		public DCObjectTypeServiceWithCache(IDCObjectTypeService dcobjectTypeService) {
            this.dcobjectTypeService = dcobjectTypeService;
        }


	  /// <summary>
	  /// The connection associated to this Service.
	  /// </summary>
	  public IConnection Connection {
	    get {
	      // Evaluated on each cache access, so a change of current database on the wrapped
	      // connection moves later lookups to other entries.
	      return dcobjectTypeService.Connection;
	    }
	  }
      public MCode Create(MDCObjectTypeCreateData tmpparamdata)
      {
          // Forwarded untouched; the new type's code is not placed in the cache.
          return dcobjectTypeService.Create(tmpparamdata);
      }

      public Task<MCode> CreateAsync(MDCObjectTypeCreateData tmpparamdata)
      {
          return dcobjectTypeService.CreateAsync(tmpparamdata);
      }

      public  System.Collections.Generic.IList<LanvaLio.Messages.MCode> SearchCode(LanvaLio.Messages.MDCObjectTypeSearchCriteria tmpparamcriteria)
      {
          // Code searches go straight to the wrapped service; neither they nor their results touch
          // the cache.
          return dcobjectTypeService.SearchCode(tmpparamcriteria);
      }

      public  System.Threading.Tasks.Task<System.Collections.Generic.IList<LanvaLio.Messages.MCode>> SearchCodeAsync(LanvaLio.Messages.MDCObjectTypeSearchCriteria tmpparamcriteria)
      {
          return dcobjectTypeService.SearchCodeAsync(tmpparamcriteria);
      }

      public IList<MDCObjectTypeInfo> SearchInfo(MDCObjectTypeSearchCriteria criteria)
      {
          // Returns full info objects but does not put them into the cache, so a later Load of one
          // of these codes still misses until it loads it itself.
          return dcobjectTypeService.SearchInfo(criteria);
      }

      public Task<IList<MDCObjectTypeInfo>> SearchInfoAsync(MDCObjectTypeSearchCriteria criteria)
      {
          return dcobjectTypeService.SearchInfoAsync(criteria);
      }

      public MCode SearchCommonIndexModel(MDCObjectTypeSearchCriteria tmpparamcriteria)
      {
          // Forwarded directly; the result is a code computed by the wrapped service and is not
          // cached.
          return dcobjectTypeService.SearchCommonIndexModel(tmpparamcriteria);
      }

      public Task<MCode> SearchCommonIndexModelAsync(MDCObjectTypeSearchCriteria tmpparamcriteria)
      {
          return dcobjectTypeService.SearchCommonIndexModelAsync(tmpparamcriteria);
      }

      public IList<MCodeList> ComputeTypePaths(MCode tmpparaminstance)
      {
          // Type paths are computed by the wrapped service on every call; the cached type info is
          // not consulted.
          return dcobjectTypeService.ComputeTypePaths(tmpparaminstance);
      }

      public Task<IList<MCodeList>> ComputeTypePathsAsync(MCode tmpparaminstance)
      {
          return dcobjectTypeService.ComputeTypePathsAsync(tmpparaminstance);
      }

      public MInteger Count(MDCObjectTypeSearchCriteria tmpparamcriteria)
      {
          // Counting always reaches the wrapped service and does not use the cache.
          return dcobjectTypeService.Count(tmpparamcriteria);
      }

      public Task<MInteger> CountAsync(MDCObjectTypeSearchCriteria tmpparamcriteria)
      {
          return dcobjectTypeService.CountAsync(tmpparamcriteria);
      }

      public  LanvaLio.Messages.MDCObjectTypeInfo Load(LanvaLio.Messages.MCode tmpparaminstance) { 
          // A type loaded under two databases is held as two separate entries.
          var result = cache.Get(Connection.CurrentDatabase, tmpparaminstance);
          // A null from the cache is treated as a miss and falls through to the wrapped Load.
          if (result != null)
          {
              return result;
          }
          result = dcobjectTypeService.Load(tmpparaminstance);
          // Stored only after the wrapped Load returns; if it throws, nothing is stored and the
          // exception propagates.
          cache.Put(Connection.CurrentDatabase, tmpparaminstance, result);
          return result;
      } 

      public  async System.Threading.Tasks.Task<LanvaLio.Messages.MDCObjectTypeInfo> LoadAsync(LanvaLio.Messages.MCode tmpparaminstance) 
      { 
          var result = cache.Get(Connection.CurrentDatabase, tmpparaminstance);
          if (result != null)
          {
              return result;
          }
          // Awaited first, so the stored value is the loaded info and not a pending task.
          result = await dcobjectTypeService.LoadAsync(tmpparaminstance);
          cache.Put(Connection.CurrentDatabase, tmpparaminstance, result);
          return result;
      } 

      public  LanvaLio.Messages.MIndexModelInfo UpdateIndexModelBasedOnContext(LanvaLio.Messages.MDCObjectTypeContextUpdateIndexModelData updateData)
      {
          return dcobjectTypeService.UpdateIndexModelBasedOnContext(updateData);
      }

      public  System.Threading.Tasks.Task<LanvaLio.Messages.MIndexModelInfo> UpdateIndexModelBasedOnContextAsync(LanvaLio.Messages.MDCObjectTypeContextUpdateIndexModelData updateData)
      {
          return dcobjectTypeService.UpdateIndexModelBasedOnContextAsync(updateData);
      }

      public  void Update(LanvaLio.Messages.MCode tmpthisinstance, LanvaLio.Messages.MDCObjectTypeData tmpparamdata)
      {
          dcobjectTypeService.Update(tmpthisinstance, tmpparamdata);
          // The entry is removed only after the wrapped update returns, so a following Load
          // fetches the new data.
          cache.Remove(Connection.CurrentDatabase, tmpthisinstance);
      }

      public  async System.Threading.Tasks.Task UpdateAsync(LanvaLio.Messages.MCode tmpthisinstance, LanvaLio.Messages.MDCObjectTypeData tmpparamdata)
      {
          await dcobjectTypeService.UpdateAsync(tmpthisinstance, tmpparamdata);
          // If the awaited update faults, Remove is not reached and the cached entry is kept.
          cache.Remove(Connection.CurrentDatabase, tmpthisinstance);
      }

      public  void Desactivate(LanvaLio.Messages.MCode tmpthisinstance)
      {
          dcobjectTypeService.Desactivate(tmpthisinstance);
          // Same pattern as Update: forward first, then drop the type's entry.
          cache.Remove(Connection.CurrentDatabase, tmpthisinstance);
      }

      public  async System.Threading.Tasks.Task DesactivateAsync(LanvaLio.Messages.MCode tmpthisinstance)
      {
          await dcobjectTypeService.DesactivateAsync(tmpthisinstance);
          cache.Remove(Connection.CurrentDatabase, tmpthisinstance);
      }

      public  void Reactivate(LanvaLio.Messages.MCode tmpthisinstance)
      {
          dcobjectTypeService.Reactivate(tmpthisinstance);
          cache.Remove(Connection.CurrentDatabase, tmpthisinstance);
      }

      public  async System.Threading.Tasks.Task ReactivateAsync(LanvaLio.Messages.MCode tmpthisinstance)
      {
          await dcobjectTypeService.ReactivateAsync(tmpthisinstance);
          cache.Remove(Connection.CurrentDatabase, tmpthisinstance);
      }

      public  void Delete(LanvaLio.Messages.MCode tmpthisinstance)
      {
          dcobjectTypeService.Delete(tmpthisinstance);
          // Removing after the delete keeps a later Load from returning the deleted type from the
          // cache.
          cache.Remove(Connection.CurrentDatabase, tmpthisinstance);
      }

      public  async System.Threading.Tasks.Task DeleteAsync(LanvaLio.Messages.MCode tmpthisinstance)
      {
          await dcobjectTypeService.DeleteAsync(tmpthisinstance);
          cache.Remove(Connection.CurrentDatabase, tmpthisinstance);
      }

      public BinaryData DownloadBinaryContentTemplate(MCode tmpthisinstance, MCode templateCode)
      {
          // Downloads only read content, so they leave the cache as it is.
          return dcobjectTypeService.DownloadBinaryContentTemplate(tmpthisinstance, templateCode);
      }

      public Task<BinaryData> DownloadBinaryContentTemplateAsync(MCode tmpthisinstance, MCode templateCode)
      {
          return dcobjectTypeService.DownloadBinaryContentTemplateAsync(tmpthisinstance, templateCode);
      }

      public MDCObjectTypeBCTemplateBaseInfo AddBinaryContentTemplate(MCode tmpthisinstance, MDCObjectTypeBCTemplateCreateData template)
      {
          var result = dcobjectTypeService.AddBinaryContentTemplate(tmpthisinstance, template);
          // Removes the type's entry under the type code after the template is added; the returned
          // template info is passed back unchanged.
          cache.Remove(Connection.CurrentDatabase, tmpthisinstance);
          return result;
      }

      public async Task<MDCObjectTypeBCTemplateBaseInfo> AddBinaryContentTemplateAsync(MCode tmpthisinstance, MDCObjectTypeBCTemplateCreateData template)
      {
          // Awaited so the entry is dropped only after the template has been added.
          var result = await dcobjectTypeService.AddBinaryContentTemplateAsync(tmpthisinstance, template);
          cache.Remove(Connection.CurrentDatabase, tmpthisinstance);
          return result;
      }

      public void RemoveBinaryContentTemplate(MCode tmpthisinstance, MCode templateCode)
      {
          dcobjectTypeService.RemoveBinaryContentTemplate(tmpthisinstance, templateCode);
          // Keyed by the type code, not templateCode, so the whole cached type entry is dropped.
          cache.Remove(Connection.CurrentDatabase, tmpthisinstance);
      }

      public async Task RemoveBinaryContentTemplateAsync(MCode tmpthisinstance, MCode templateCode)
      {
          await dcobjectTypeService.RemoveBinaryContentTemplateAsync(tmpthisinstance, templateCode);
          cache.Remove(Connection.CurrentDatabase, tmpthisinstance);
      }

      public MDCObjectTypeSigningCertificateBaseInfo AddSigningCertificate(MCode tmpthisinstance, MDCObjectTypeSigningCertificateCreateData certificateData)
      {
          var result = dcobjectTypeService.AddSigningCertificate(tmpthisinstance, certificateData);
          // Same order as for templates: add through the wrapped service, then remove the type's
          // entry, then return the result.
          cache.Remove(Connection.CurrentDatabase, tmpthisinstance);
          return result;
      }

      public async Task<MDCObjectTypeSigningCertificateBaseInfo> AddSigningCertificateAsync(MCode tmpthisinstance, MDCObjectTypeSigningCertificateCreateData certificateData)
      {
          var result = await dcobjectTypeService.AddSigningCertificateAsync(tmpthisinstance, certificateData);
          cache.Remove(Connection.CurrentDatabase, tmpthisinstance);
          return result;
      }

      public void RemoveSigningCertificate(MCode tmpthisinstance, MCode certificateCode)
      {
          dcobjectTypeService.RemoveSigningCertificate(tmpthisinstance, certificateCode);
          // Cleared under the type code; certificateCode is only forwarded.
          cache.Remove(Connection.CurrentDatabase, tmpthisinstance);
      }

      public async Task RemoveSigningCertificateAsync(MCode tmpthisinstance, MCode certificateCode)
      {
          await dcobjectTypeService.RemoveSigningCertificateAsync(tmpthisinstance, certificateCode);
          cache.Remove(Connection.CurrentDatabase, tmpthisinstance);
      }
      public BinaryData DownloadSigningCertificate(MCode instance, MCode certificate)
      {
          // Forwarded directly with no cache access.
          return dcobjectTypeService.DownloadSigningCertificate(instance, certificate);
      }

      public Task<BinaryData> DownloadSigningCertificateAsync(MCode instance, MCode certificate)
      {
          return dcobjectTypeService.DownloadSigningCertificateAsync(instance, certificate);
      }

      public void DownloadBinaryContentTemplateToFile(MCode tmpthisinstance, MCode templateCode_, string destinationFile_) 
      {
          // Forwarded with the destination path exactly as given; the cache is neither read nor
          // changed.
          dcobjectTypeService.DownloadBinaryContentTemplateToFile(tmpthisinstance, templateCode_, destinationFile_);
      }

      public Task DownloadBinaryContentTemplateToFileAsync(MCode tmpthisinstance, MCode templateCode_, string destinationFile_) 
      {
          return dcobjectTypeService.DownloadBinaryContentTemplateToFileAsync(tmpthisinstance, templateCode_, destinationFile_);
      }

      public void DownloadSigningCertificateToFile(MCode tmpthisinstance, MCode certificateCode_, string destinationFile_) 
      {
          dcobjectTypeService.DownloadSigningCertificateToFile(tmpthisinstance, certificateCode_, destinationFile_);
      }

      public Task DownloadSigningCertificateToFileAsync(MCode tmpthisinstance, MCode certificateCode_, string destinationFile_) 
      {
          // Returns the wrapped task without awaiting, since no cache step follows.
          return dcobjectTypeService.DownloadSigningCertificateToFileAsync(tmpthisinstance, certificateCode_, destinationFile_);
      }
	}
}
