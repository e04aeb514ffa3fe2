/*
 * Implements IDigitalSignatureService by forwarding every call, plus the stored Connection, to the
 * static DigitalSignature helper and returning its result unchanged. Apart from that connection
 * the class holds no state. Any ordering between the prepare and sign calls is therefore not
 * enforced by this class.
 */
using TorroVan.Messages;
using System.Collections.Generic;
using Newtonsoft.Json;
using TorroVan.LowLevel;
using TorroVan.Services.API;
using TorroVan.Types;

namespace TorroVan.Services.Proprietary
{
    internal class DigitalSignatureProprietaryService : IDigitalSignatureService
    {
        /// <summary>
        /// Connection set once by the constructor and appended as the last argument of every
        /// DigitalSignature call.
        /// </summary>
        private Connection dcc;

        public DigitalSignatureProprietaryService(Connection dcc)
        {
            this.dcc = dcc;
        }
        /// <summary>
        /// Takes and returns an MSignatureData; the returned object is whatever
        /// DigitalSignature.PrepareSign produces, and this wrapper does not alter it.
        /// </summary>
        public MSignatureData PrepareSign(MSignatureData definition_)
        {
            return DigitalSignature.PrepareSign(definition_, this.dcc);
        }

        public MCode Sign(MSignatureCreateData signData_)
        {
            return DigitalSignature.Sign(signData_, this.dcc);
        }

        /// <summary>
        /// Batch counterpart of PrepareSign, with the same in-and-out shape using
        /// MSignatureBatchData instead of MSignatureData.
        /// </summary>
        public MSignatureBatchData PrepareSignBatch(MSignatureBatchData batchData_)
        {
            return DigitalSignature.PrepareSignBatch(batchData_, this.dcc);
        }

        public IList<MCode> SignBatch(MSignatureBatchCreateData signBatchData_)
        {
            return DigitalSignature.SignBatch(signBatchData_, this.dcc);
        }

        public MCode AddSignature(MSignatureAddData signData_)
        {
            return DigitalSignature.AddSignature(signData_, this.dcc);
        }

        public MInteger Count(MSignatureSearchCriteria criteria_)
        {
            return DigitalSignature.Count(criteria_, this.dcc);
        }

        public IList<MCode> SearchIds(MSignatureSearchCriteria criteria_)
        {
            return DigitalSignature.SearchIds(criteria_, this.dcc);
        }

        public IList<MSignatureInfo> Search(MSignatureSearchCriteria criteria_)
        {
            return DigitalSignature.Search(criteria_, this.dcc);
        }

        public MSignatureInfo Load(MCode digitalsignature_)
        {
            return DigitalSignature.Load(digitalsignature_, this.dcc);
        }

        public MDocumentSignatureValidationInfo ValidateDocument(MDocumentSignatureValidationRequest validationRequest_)
        {
            return DigitalSignature.ValidateDocument(validationRequest_, this.dcc);
        }

        public void SynchronizeSignatures(MDocumentSignatureSynchronizationRequest synchronizationRequest_)
        {
            DigitalSignature.SynchronizeSignatures(synchronizationRequest_, this.dcc);
        }

        /// <summary>
        /// Unlike the other lookups, the visible signature is identified by an MString rather than
        /// an MCode.
        /// </summary>
        public BinaryData DownloadVisibleSignature(MString visiblesignature_)
        {
            return DigitalSignature.DownloadVisibleSignature(visiblesignature_, this.dcc);
        }

        /// <summary>
        /// Validate and Download act on the signature whose MCode is passed in tmpthisinstance, and
        /// return the helper's result untouched.
        /// </summary>
        public MSignatureValidationInfo Validate(MCode tmpthisinstance)
        {
            return DigitalSignature.Validate(tmpthisinstance, this.dcc);
        }

        public BinaryData Download(MCode tmpthisinstance)
        {
            return DigitalSignature.Download(tmpthisinstance, this.dcc);
        }
    }
}
