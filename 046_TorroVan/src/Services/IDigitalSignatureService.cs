using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using TorroVan.Types;
using TorroVan.Messages;

namespace TorroVan.Services
{
    /// <summary>
    /// Service to manage digital signatures.
    /// </summary>
    public interface IDigitalSignatureService : IService
    {
        /// <summary>
        /// Prepare a signature for the supplied document or signature.
        ///
        /// This service requires right "DC Object Signature"
        /// 
        /// This service is compatible with v6.5.x.
        /// </summary>
        /// <returns>Definition of the prepared signature.</returns>
        MSignatureData PrepareSign(MSignatureData definition_);

        /// <summary>
        /// Sign a supplied document or signature.
        ///
        /// This service requires right "DC Object Signature"
        /// 
        /// This service is compatible with v6.5.x.
        /// </summary>
        MCode Sign(MSignatureCreateData signData_);

        /// <summary>
        /// Prepare multiple signatures for the supplied documents or signatures.
        ///
        /// This service requires right "DC Object Signature"
        /// 
        /// This service is compatible with v6.5.x.
        /// </summary>
        /// <returns>Definition of the prepared signature.</returns>
        MSignatureBatchData PrepareSignBatch(MSignatureBatchData batchData_);

        /// <summary>
        /// Sign multiple supplied documents or signatures.
        ///
        /// This service requires right "DC Object Signature"
        /// 
        /// This service is compatible with v6.5.x.
        /// </summary>
        IList<MCode> SignBatch(MSignatureBatchCreateData signBatchData_);

        /// <summary>
        /// Adds an external signature to a supplied document or signature.
        ///
        /// This service requires right "DC Object Signature"
        /// 
        /// This service is compatible with v6.5.x.
        /// </summary>
        /// <returns>The new created signature id.</returns>
        MCode AddSignature(MSignatureAddData signData_);

        /// <summary>
        /// Returns the number of total signatures matching the filter.
        ///
        /// This service requires right "DC Object Signature Search"
        /// 
        /// This service is compatible with v6.5.x.
        /// </summary>
        MInteger Count(MSignatureSearchCriteria criteria_);

        /// <summary>
        /// Returns list of signatures ids matching the filter.
        ///
        /// This service requires right "DC Object Signature Search"
        /// 
        /// This service is compatible with v6.5.x.
        /// </summary>
        IList<MCode> SearchIds(MSignatureSearchCriteria criteria_);

        /// <summary>
        /// Returns list of signature infos matching the filter.
        ///
        /// This service requires right "DC Object Signature Search"
        /// 
        /// This service is compatible with v6.5.x.
        /// </summary>
        IList<MSignatureInfo> Search(MSignatureSearchCriteria criteria_);

        /// <summary>
        /// Returns signature infos of given signature id.
        ///
        /// This service requires right "DC Object Signature Search"
        /// 
        /// This service is compatible with v6.5.x.
        /// </summary>
        MSignatureInfo Load(MCode digitalsignature_);

        /// <summary>
        /// Verify the last signature against the whole document.
        /// 
        /// This service is compatible with v6.5.x.
        /// </summary>
        MDocumentSignatureValidationInfo ValidateDocument(MDocumentSignatureValidationRequest validationRequest_);

        /// <summary>
        /// Validates the single signature identified by tmpthisinstance, while ValidateDocument
        /// checks the last signature against the whole document.
        /// </summary>
        MSignatureValidationInfo Validate(MCode tmpthisinstance);
        /// <summary>
        /// Synchronize, if any, new, modified, or deleted signatures.
        /// 
        /// </summary>
        void SynchronizeSignatures(MDocumentSignatureSynchronizationRequest synchronizationRequest_);
        
        /// <summary>
        /// Downloads the content of the signature identified by tmpthisinstance. A visible
        /// signature is addressed separately, by string rather than by code.
        /// </summary>
        BinaryData Download(MCode tmpthisinstance);
        BinaryData DownloadVisibleSignature(MString visiblesignature_);
    }
}
