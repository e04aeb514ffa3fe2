using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using TorroVan.Types;
using TorroVan.Messages;

namespace TorroVan.Services
{
    /// <summary>
    /// Contract for DC object types: creation, search, activation state and per-type binary content
    /// templates and signing certificates. Desactivate only applies to an activated type,
    /// Reactivate only to a desactivated one, and Delete only to a validated one.
    /// AddBinaryContentTemplate and AddSigningCertificate only create an entry; the file must be
    /// uploaded right afterwards using the returned identifier. The Count, SearchCode and
    /// SearchInfo rights depend on ignoreRestrictedResults_ in the criteria.
    /// </summary>
    public interface IDCObjectTypeService: IService
    {
        /// <summary>
        /// Create a DC Object Type.
        /// This methods is available in the following state(s) : Experimental, Productive, Standby, Pre_Delete, DB_Deletion.
        ///
        /// This service requires right " Create DC Object Type"
        /// 
        /// This service is compatible with v6.5.x.
        /// </summary>
        /// <returns>ID of the created DC Object Type</returns>
        MCode Create(MDCObjectTypeCreateData data_);
        /// <summary>
        /// Count DC object types matching the supplied filter.
        ///
        /// This service requires right "Search" plus "Search all objects" right(if "ignoreRestrictedResults_" is false)
        /// 
        /// This service is compatible with v6.5.x.
        /// </summary>
        /// <returns>The number of DC object types</returns>
        MInteger Count(MDCObjectTypeSearchCriteria criteria_);
        /// <summary>
        /// List the Id of the DC object types matching the supplied filter.
        /// This service requires right "Search" plus "Search all objects" right if "ignoreRestrictedResults_" is false.
        /// 
        /// This service is compatible with v6.5.x.
        /// </summary>
        /// <returns>A list of DC object types</returns>
        IList<MCode> SearchCode(MDCObjectTypeSearchCriteria criteria_);
        /// <summary>
        /// List the DC object types matching the supplied filter.
        /// This service requires right "Search" plus "Search all objects" right if "ignoreRestrictedResults_" is false.
        /// 
        /// This service is compatible with v6.5.x.
        /// </summary>
        /// <returns>A list of DC object types</returns>
        IList<MDCObjectTypeInfo> SearchInfo(MDCObjectTypeSearchCriteria criteria_);
        /// <summary>
        /// List the Id of the IndexModel common to all types given by filter.
        /// This service requires no right.
        /// 
        /// This service is compatible with v6.5.x.
        /// </summary>
        /// <returns>List most accurate update context for a set of objtypes</returns>
        IList<MCode> SearchCommonIndexModels(MDCObjectTypeSearchCriteria criteria_);
        /// <summary>
        /// Load the DC object type given its Id.
        /// This service requires right "Read".
        /// 2 access rights : DCOBJECTTYPE_EDIT and DCOBJECTTYPE_LIST
        /// 
        /// This service is compatible with v6.5.x.
        /// </summary>
        MDCObjectTypeInfo Load(MCode dcobjecttype_);
        /// <summary>
        /// Updates the associated indexmodels for a DC Object Type
        ///
        /// This service requires right : "Update index context"
        /// 
        /// This service is compatible with v6.5.x.
        /// </summary>
        /// <returns>The list of updated indexmodels</returns>
        MIndexModelInfo UpdateIndexModelBasedOnContext(MDCObjectTypeContextUpdateIndexModelData updateData_);

        /// <summary>
        /// Computes the Upath of all DC Object types of database.
        /// This service requires rights "Change Password of Relations and Instances of DCType"
        /// 
        /// This service is compatible with v6.5.x.
        /// </summary>
        /// <returns>List of list of {Upath} </returns>
        IList<MCodeList> ComputeTypePaths(MCode tmpthisinstance);
        /// <summary>
        /// Updates the DC Object type.
        /// This service requires right "Update DC Object Type".
        /// 
        /// This service is compatible with v6.5.x.
        /// </summary>
        void Update(MCode tmpthisinstance, MDCObjectTypeData data_);
        /// <summary>
        /// Desactivate a DC Object Type.
        /// Can only be applied on activated DC Object Type.
        /// This service requires right " Deactivate DC Object Type "
        /// 
        /// This service is compatible with v6.5.x.
        /// </summary>
        void Desactivate(MCode tmpthisinstance);
        /// <summary>
        /// Reactivate a DC Object Type.
        /// Can only be applied on desactivated DC Object Type.
        /// This service requires right " Activate DC Object Type "
        /// 
        /// This service is compatible with v6.5.x.
        /// </summary>
        void Reactivate(MCode tmpthisinstance);
        /// <summary>
        /// Delete a DC Object Type.
        /// Can only be applied on validated DC object type.
        /// This service requires right "Delete DC Object Type"
        /// 
        /// This service is compatible with v6.5.x.
        /// </summary>
        void Delete(MCode tmpthisinstance);

        /// <summary>
        /// Creates a new binary content template in the current DC Object Type.
        /// You need to upload the file juste after the call to create using the returned identifier.
        ///
        /// This service requires right : "DC Object Type Edition"
        /// 
        /// This service is compatible with v6.5.x.
        /// </summary>
        /// <returns>The new content identifier</returns>
        MCode AddBinaryContentTemplate(MCode tmpthisinstance, MDCObjectTypeBCTemplateCreateData template_);
        /// <summary>
        /// Download the corresponding template in the DC object type.
        ///
        /// This service requires right : "DC Object Type Edition"
        /// 
        /// This service is compatible with v6.5.x.
        /// </summary>
        /// <returns>A BinaryData instance of the designated binary content template.</returns>
        BinaryData DownloadBinaryContentTemplate(MCode tmpthisinstance, MCode templateCode_);
        /// <summary>
        /// Upload the binary data for the designated Binary Content Template.
        ///
        /// This service requires right : "DC Object Type Edition"
        /// 
        /// This service is compatible with v6.5.x.
        /// </summary>
        void UploadBinaryContentTemplate(MCode tmpthisinstance, MCode templateCode_, BinaryData uploadedFile_);
        /// <summary>
        /// Updates the designated Binary Content Template.
        ///
        /// This service requires right : "DC Object Type Edition"
        /// 
        /// This service is compatible with v6.5.x.
        /// </summary>
        void UpdateBinaryContentTemplate(MCode tmpthisinstance, MCode templateCode_, MDCObjectTypeBCTemplateUpdateData updateData_);
        /// <summary>
        /// Removes the designated Binary Content Template
        /// 
        /// This service requires right : "DC Object Type Edition"
        /// 
        /// This service is compatible with v6.5.x.
        /// </summary>
        void RemoveBinaryContentTemplate(MCode tmpthisinstance, MCode templateCode_);

        /// <summary>
        /// Creates a new signing certificate in the current DC Object Type.
        /// You need to upload the file juste after the call to create using the returned identifier.
        ///
        /// This service requires right : "DC Object Type Edition"
        /// 
        /// This service is compatible with v6.5.x.
        /// </summary>
        /// <returns>The new certificate identifier</returns>
        MDCObjectTypeSigningCertificateBaseInfo AddSigningCertificate(MCode tmpthisinstance, MDCObjectTypeSigningCertificateCreateData certificate_);
        /// <summary>
        /// Download the corresponding signing certificate in the DC object type.
        ///
        /// This service requires right : "DC Object Type Edition"
        /// 
        /// This service is compatible with v6.5.x.
        /// </summary>
        /// <returns>A BinaryData instance of the designated signing certificate.</returns>
        BinaryData DownloadSigningCertificate(MCode tmpthisinstance, MCode certificateCode_);
        /// <summary>
        /// Removes the designated signing certificate
        /// 
        /// This service requires right : "DC Object Type Edition"
        /// 
        /// This service is compatible with v6.5.x.
        /// </summary>
        void RemoveSigningCertificate(MCode tmpthisinstance, MCode certificateCode_);
    }
}
