using System.Collections.Generic;
using TorroVan.Messages;
using TorroVan.Types;
using TorroVan;
using TorroVan.Constants;

namespace TorroVan.Services
{
/**
*  \ingroup Service
*  \brief Service enabling to read, create and maintain document types
*  \note Build on 08/03/2017 from version 9.0.120 of the specifications
**/
	public interface IDCObjectTypeService : IService
  {
    
		/**
		*  \brief Adds new document type
		*  \see MDCObjectTypeCreateData for more infos
		*  \exception NONE_TEMPLATE_SIGNING_CERTIFICATE_BAD_BINARYCONTENT_TEMPLATE
		**/
		MCode Create(MDCObjectTypeCreateData data_);


    
    /**
    *  \brief Computes the number of elements corresponding to search criteria
    *  \see MDCObjectTypeSearchCriteria for more infos
    **/
  	MInteger Count(MDCObjectTypeSearchCriteria criteria_);
		
		
    /**
    *  \brief Searches elements codes corresponding to search criteria
    *  \note the computed result is limited to LanguageManager::MaxResultsCount. It is the caller responsibility to check for the actual result count.
    *  \see MDCObjectTypeSearchCriteria for more infos
    **/
  	IList<MCode> SearchCode(MDCObjectTypeSearchCriteria criteria_);

    
    /**
    *  \brief Searches elements infos corresponding to search criteria
    *  \note the computed result is limited to LanguageManager::MaxResultsCount. It is the caller responsibility to check for the actual result count.
    *  \see MDCObjectTypeSearchCriteria for more infos
    **/
  	IList<MDCObjectTypeInfo> SearchInfo(MDCObjectTypeSearchCriteria criteria_);


		/**
		*  \details return null if none document type use defined data model
		**/
		MCode SearchCommonIndexModel(MDCObjectTypeSearchCriteria criteria_);


    /**
    *  \brief Loads document type infos
    *  \see MDCObjectTypeInfo for more infos
    *  \exception OCCURENCE_NOT_FOUND
    **/
    MDCObjectTypeInfo Load(MCode dcobjecttype_);


		/**
		*  \brief Updates the object type index model based on the context
		**/
		MIndexModelInfo UpdateIndexModelBasedOnContext(MDCObjectTypeContextUpdateIndexModelData updateData_);
		
    /**
    *  \brief ComputePath
    *  \exception OCCURENCE_NOT_FOUND
    **/
    IList<MCodeList> ComputeTypePaths(MCode tmpthisinstance);


    
    /**
    *  \brief Updates the document type instance    
    *  \see MDCObjectTypeData for more infos
    *  \exception NONE_TEMPLATE_SIGNING_CERTIFICATE_BAD_BINARYCONTENT_TEMPLATE
    *  \exception OCCURENCE_NOT_FOUND
    **/
			void Update(MCode tmpthisinstance, MDCObjectTypeData data_);



		/**
		*  \brief Deactivates the document type for use
		*  \exception DOCUMENT_TYPE_RESERVED
		*  \exception OCCURENCE_NOT_FOUND
		**/
		void Desactivate(MCode tmpthisinstance);
		
		/**
		*  \brief Reactivates the document type for use
		*  \exception DOCUMENT_TYPE_RESERVED
		*  \exception OCCURENCE_NOT_FOUND
		**/
		void Reactivate(MCode tmpthisinstance);
		
		/**
		*  \brief Deletes the document type
		*  \exception DOCUMENT_TYPE_RESERVED
		*  \exception OCCURENCE_NOT_FOUND
		*  \details Only empty document types can be deleted
		*  \warning Only document type with empty label can be deleted
		**/
		void Delete(MCode tmpthisinstance);




    /**
    *  \brief Appends a new document type binary content template
    *  \see MDCObjectTypeBCTemplateCreateData for more infos
    *  \exception BC_TEMPLATE_FILE_ALREADY_EXIST
    *  \exception OCCURENCE_NOT_FOUND
    *  \exception FILE_COULD_NOT_BE_WRITTEN
    **/
		MDCObjectTypeBCTemplateBaseInfo AddBinaryContentTemplate(MCode tmpthisinstance, MDCObjectTypeBCTemplateCreateData template_);

    /**
    *  \brief Downloads document type binary content template
    *  \exception OCCURENCE_NOT_FOUND
    **/
		BinaryData DownloadBinaryContentTemplate(MCode tmpthisinstance, MCode templateCode_);

    
    /**
    *  \brief Removes a document type binary content template
    *  \exception OCCURENCE_NOT_FOUND
    *  \exception FILE_COULD_NOT_BE_DELETED
    **/
		void RemoveBinaryContentTemplate(MCode tmpthisinstance, MCode templateCode_);



  	

		/// <summary>
		/// Signing certificates follow the same add, download and remove pattern as binary content
		/// templates, keyed by the document type plus a certificate code.
		/// </summary>
		MDCObjectTypeSigningCertificateBaseInfo AddSigningCertificate(MCode tmpthisinstance, MDCObjectTypeSigningCertificateCreateData certificate_);
		BinaryData DownloadSigningCertificate(MCode tmpthisinstance, MCode certificateCode_);
		void RemoveSigningCertificate(MCode tmpthisinstance, MCode certificateCode_);



  } // end of interface TorroVan.Services.IDCObjectTypeService

} // end of namespace TorroVan.Services
