using System.Collections.Generic;
using TorroVan.Messages;
using TorroVan.Types;
using TorroVan;
using TorroVan.Constants;

namespace TorroVan.Services
{
/**
*  \ingroup Service
*  \brief Service enabling to sign documents and maintain their signatures
*  \note Build on 08/03/2017 from version 9.0.120 of the specifications
**/
	public interface IDigitalSignatureService : IService
  {


    /**
    *  \brief Prepares signature
    *  \see MSignatureData for more infos
    *  \exception OCCURENCE_NOT_FOUND
    **/
    MSignatureData PrepareSign(MSignatureData definition_);

    /**
    *  \brief Signs a document
    *  \see MSignatureCreateData for more infos
    *  \exception OCCURENCE_NOT_FOUND
    **/
    MCode Sign(MSignatureCreateData signData_);
    
    /**
    *  \brief Prepares batch signature
    *  \see MSignatureBatchData for more infos
    *  \exception OCCURENCE_NOT_FOUND
    **/
    MSignatureBatchData PrepareSignBatch(MSignatureBatchData batchData_);
    
    /**
    *  \brief Signs a batch of document
    *  \see MSignatureBatchCreateData for more infos
    *  \exception OCCURENCE_NOT_FOUND
    **/
    IList<MCode> SignBatch(MSignatureBatchCreateData signBatchData_);

    /**
    *  \brief Signs a document
    *  \see MSignatureAddData for more infos
    *  \exception OCCURENCE_NOT_FOUND
    **/
    MCode AddSignature(MSignatureAddData signData_);



    /**
    *  \brief Computes the number of elements corresponding to search criteria
    *  \see MSignatureSearchCriteria for more infos
    **/
  	MInteger Count(MSignatureSearchCriteria criteria_);
		
		
    /**
    *  \brief Searches elements codes corresponding to search criteria
    *  \note the computed result is limited to LanguageManager::MaxResultsCount. It is the caller responsibility to check for the actual result count.
    *  \see MSignatureSearchCriteria for more infos
    **/
  	IList<MCode> SearchIds(MSignatureSearchCriteria criteria_);

    
    /**
    *  \brief Searches elements infos corresponding to search criteria
    *  \note the computed result is limited to LanguageManager::MaxResultsCount. It is the caller responsibility to check for the actual result count.
    *  \see MSignatureSearchCriteria for more infos
    **/
  	IList<MSignatureInfo> Search(MSignatureSearchCriteria criteria_);


    /**
    *  \brief Loads signature infos
    *  \see MSignatureInfo for more infos
    *  \exception OCCURENCE_NOT_FOUND
    **/
    MSignatureInfo Load(MCode digitalsignature_);


    /**
		*  \brief Validates document signatures for a list of digital signature codes
    *  \see MDocumentSignatureValidationRequest for more infos
    *  \exception REMOTE_SERVER_NOT_AVAILABLE
    *  \exception REMOTE_SERVER_ID_NOT_AVAILABLE
    *  \exception REMOTE_SERVER_COMMUNICATION_ERROR
    *  \exception LOT_SERVICE_NOT_FOUND
    *  \exception NO_INFORMATION_AVAILABLE_FOR_EVIDENCE_ON_REMOTE_STORAGE_SERVICE
    *  \exception BATCH_SIGNATURE_VALUES_DON_T_MATCH
    *  \exception BATCH_SIGNER_NOT_TRUSTED
    *  \exception HASH_CALCULATION_ERROR
    *  \exception NOT_ENOUGH_TIME_ELAPSED
    *  \exception TOO_MUCH_TIME_ELAPSED
    *  \exception DEGRADED_MODE
    **/
    MDocumentSignatureValidationInfo ValidateDocument(MDocumentSignatureValidationRequest validationRequest_);
    
    		
    /**
		*  \brief Checks all signature consistency for a given list of digital signature codes
    *  \see MDocumentSignatureSynchronizationRequest for more infos
    *  \exception REMOTE_SERVER_NOT_AVAILABLE
    *  \exception REMOTE_SERVER_ID_NOT_AVAILABLE
    *  \exception REMOTE_SERVER_COMMUNICATION_ERROR
    *  \exception LOT_SERVICE_NOT_FOUND
    *  \exception NO_INFORMATION_AVAILABLE_FOR_EVIDENCE_ON_REMOTE_STORAGE_SERVICE
    *  \exception BATCH_SIGNATURE_VALUES_DON_T_MATCH
    *  \exception HASH_CALCULATION_ERROR
    *  \exception BAD_SEALING_FILE_ARCHIVE_FORMAT
    *  \exception DEGRADED_MODE
    *  \exception SEALING_FILE_INTEGRITY_HASH_MISMATCH
    *  \exception SEALING_FILE_RETENTION_SYSTEM_HASH_MISMATCH
    *  \details Must be called on root document
    **/
    void SynchronizeSignatures(MDocumentSignatureSynchronizationRequest synchronizationRequest_);
    
		/**
		*  \brief Downloads visible signature image file
    *  \exception FILE_NOT_FOUND
		*  \details this method is used for a custom signature appearance
		**/
		BinaryData DownloadVisibleSignature(MString visiblesignature_);

		/**
		*  \brief Validates single sealed signature descriptor
		*  \exception REMOTE_SERVER_NOT_AVAILABLE
		*  \exception REMOTE_SERVER_ID_NOT_AVAILABLE
		*  \exception REMOTE_SERVER_COMMUNICATION_ERROR
		*  \exception LOT_SERVICE_NOT_FOUND
		*  \exception NO_INFORMATION_AVAILABLE_FOR_EVIDENCE_ON_REMOTE_STORAGE_SERVICE
		*  \exception BATCH_SIGNATURE_VALUES_DON_T_MATCH
		*  \exception BATCH_SIGNER_NOT_TRUSTED
		*  \exception HASH_CALCULATION_ERROR
		*  \exception NOT_ENOUGH_TIME_ELAPSED
		*  \exception TOO_MUCH_TIME_ELAPSED
		*  \exception DEGRADED_MODE
		**/
    MSignatureValidationInfo Validate(MCode tmpthisinstance);



		/**
		*  \brief Download signed document file
		*  \exception OCCURENCE_NOT_FOUND
		*  \exception FILE_NOT_FOUND
		**/
		BinaryData Download(MCode tmpthisinstance);



  } // end of interface TorroVan.Services.IDigitalSignatureService

} // end of namespace TorroVan.Services
