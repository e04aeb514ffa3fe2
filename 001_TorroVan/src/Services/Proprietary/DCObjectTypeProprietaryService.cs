/*
 * Exposes the object type operations of IDCObjectTypeService over one Connection by forwarding
 * each call to the like-named static method on DCObjectType. Arguments keep their order, with the
 * type code named tmpthisinstance first where present, and the stored connection is appended last.
 * Results come back unchanged, and exceptions pass straight through. The connection set in the
 * constructor is the only shared state.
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
    internal class DCObjectTypeProprietaryService : IDCObjectTypeService {
        /// <summary>
        /// Assigned only in the constructor and used by every forwarded call.
        /// </summary>
        private Connection dcc;

        /// <summary>
        /// No null check is made; whatever connection is given is handed to each DCObjectType call.
        /// </summary>
        public DCObjectTypeProprietaryService(Connection dcc) {
            this.dcc = dcc;
        }
        public MCode Create(MDCObjectTypeCreateData data_)
        {
            return DCObjectType.Create(data_, dcc);
        }

        /// <summary>
        /// Count, SearchCode, SearchInfo and SearchCommonIndexModel take the same criteria type.
        /// They differ only in the DCObjectType method they reach and the shape of the result.
        /// </summary>
        public MInteger Count(MDCObjectTypeSearchCriteria criteria_)
        {
            return DCObjectType.Count(criteria_, dcc);
        }

        public IList<MCode> SearchCode(MDCObjectTypeSearchCriteria criteria_)
        {
            return DCObjectType.SearchCode(criteria_, dcc);
        }

        public IList<MDCObjectTypeInfo> SearchInfo(MDCObjectTypeSearchCriteria criteria_)
        {
            return DCObjectType.SearchInfo(criteria_, dcc);
        }

        public MCode SearchCommonIndexModel(MDCObjectTypeSearchCriteria criteria_)
        {
            return DCObjectType.SearchCommonIndexModel(criteria_, dcc);
        }

        public MDCObjectTypeInfo Load(MCode dcobjecttype_)
        {
            return DCObjectType.Load(dcobjecttype_, dcc);
        }

        public MIndexModelInfo UpdateIndexModelBasedOnContext(MDCObjectTypeContextUpdateIndexModelData updateData_)
        {
            return DCObjectType.UpdateIndexModelBasedOnContext(updateData_, dcc);
        }


        /// <summary>
        /// Returns the list of MCodeList values exactly as DCObjectType.ComputeTypePaths gives it,
        /// without sorting or filtering.
        /// </summary>
        public IList<MCodeList> ComputeTypePaths(MCode tmpthisinstance)
        {
            return DCObjectType.ComputeTypePaths(tmpthisinstance, dcc);
        }

        public void Update(MCode tmpthisinstance, MDCObjectTypeData data_)
        {
            DCObjectType.Update(tmpthisinstance, data_, dcc);
        }

        /// <summary>
        /// Desactivate and Reactivate are separate forwards. This class tracks no active state, so
        /// calling either one twice reaches DCObjectType twice.
        /// </summary>
        public void Desactivate(MCode tmpthisinstance)
        {
            DCObjectType.Desactivate(tmpthisinstance, dcc);
        }

        public void Reactivate(MCode tmpthisinstance)
        {
            DCObjectType.Reactivate(tmpthisinstance, dcc);
        }

        public void Delete(MCode tmpthisinstance)
        {
            DCObjectType.Delete(tmpthisinstance, dcc);
        }

        /// <summary>
        /// Templates and certificates each have add, download and remove forwards. This class
        /// records nothing from an add, so the code needed to download or remove must come from the
        /// caller.
        /// </summary>
        public MDCObjectTypeBCTemplateBaseInfo AddBinaryContentTemplate(MCode tmpthisinstance, MDCObjectTypeBCTemplateCreateData template_)
        {
            return DCObjectType.AddBinaryContentTemplate(tmpthisinstance, template_, dcc);
        }

        public BinaryData DownloadBinaryContentTemplate(MCode tmpthisinstance, MCode templateCode_)
        {
            return DCObjectType.DownloadBinaryContentTemplate(tmpthisinstance, templateCode_, dcc);
        }

        public void RemoveBinaryContentTemplate(MCode tmpthisinstance, MCode templateCode_)
        {
            DCObjectType.RemoveBinaryContentTemplate(tmpthisinstance, templateCode_, dcc);
        }

        public MDCObjectTypeSigningCertificateBaseInfo AddSigningCertificate(MCode tmpthisinstance, MDCObjectTypeSigningCertificateCreateData certificate_)
        {
            return DCObjectType.AddSigningCertificate(tmpthisinstance, certificate_, dcc);
        }

        /// <summary>
        /// The BinaryData is returned as received, with nothing read or disposed here.
        /// </summary>
        public BinaryData DownloadSigningCertificate(MCode tmpthisinstance, MCode certificateCode_)
        {
            return DCObjectType.DownloadSigningCertificate(tmpthisinstance, certificateCode_, dcc);
        }

        public void RemoveSigningCertificate(MCode tmpthisinstance, MCode certificateCode_)
        {
            DCObjectType.RemoveSigningCertificate(tmpthisinstance, certificateCode_, dcc);
        }
    }
}
