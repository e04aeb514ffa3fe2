using LanvaLio.Messages;
using TorroVan.Types;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace LanvaLio.Services
{
	/// <summary>
	/// Digital signature service
	/// </summary>
	public interface IDigitalSignatureService : IService
	{
		#region "Synchronous methods"

		#region "Preparation"

		/// <summary>
		/// Prepares a signature
		/// </summary>
		/// <param name="pDefinition">definition of signature to be prepared</param>
		/// <returns>The prepared definition</returns>
		MSignatureData PrepareSign(MSignatureData pDefinition);
		/// <summary>
		/// Prepares a signature batch
		/// </summary>
		/// <param name="pBatchData">batch definition to be prepared</param>
		/// <returns>The prepared definition</returns>
		MSignatureBatchData PrepareSignBatch(MSignatureBatchData pBatchData);
		#endregion

		#region "Creation"

		/// <summary>
		/// Creates a signature on digital object
		/// </summary>
		/// <param name="pSignData">The signature data</param>
		/// <returns>Identifier of the created signature</returns>
		MCode Sign(MSignatureCreateData pSignData);
		/// <summary>
		/// Creates a signature batch on digital object
		/// </summary>
		/// <param name="pSignBatchData">The signature data</param>
		/// <returns>List of identifier of the created signatures</returns>
		IList<MCode> SignBatch(MSignatureBatchCreateData pSignBatchData);
		/// <summary>
		/// Creates a manual signature on digital object
		/// </summary>
		/// <param name="pSignData">The manual signature data</param>
		/// <returns>identifier of the created signature</returns>
		MCode AddSignature(MSignatureAddData pSignData);
		#endregion

		#region "Searches"

		/// <summary>
		/// returns a count of signature matching a search criteria
		/// </summary>
		/// <param name="pCriteria">Search criteria</param>
		/// <returns>The count of signature</returns>
		MInteger Count(MSignatureSearchCriteria pCriteria);
		/// <summary>
		/// Returns a list of identifier of signature matching a search criteria
		/// </summary>
		/// <param name="pCriteria">Search criteria</param>
		/// <returns>The list of identifier of signature</returns>
		IList<MCode> SearchIds(MSignatureSearchCriteria pCriteria);
		/// <summary>
		/// Returns a list signature information matching a search criteria
		/// </summary>
		/// <param name="pCriteria">Search criteria</param>
		/// <returns>The list of signatures information</returns>
		IList<MSignatureInfo> Search(MSignatureSearchCriteria pCriteria);
		#endregion

		#region "Loading"

		/// <summary>
		/// Retrieves detail information of a signature
		/// </summary>
		/// <param name="pDigitalsignature">Identifier of the signature to be retrieved</param>
		/// <returns>Detail Information of the signature</returns>
		MSignatureInfo Load(MCode pDigitalsignature);
		/// <summary>
		/// Retrieves signature detail of a multiple signed document
		/// </summary>
		/// <param name="pValidationRequest">validation request</param>
		/// <returns>validation result</returns>
		MDocumentSignatureValidationInfo ValidateDocument(MDocumentSignatureValidationRequest pValidationRequest);
		#endregion

		#region "Miscelleaneous"

		/// <summary>
		/// Synchronizes the signatures attached to a document thanks to linking information
		/// </summary>
		/// <param name="pSynchronizationRequest">synchronization request</param>
		void SynchronizeSignatures(MDocumentSignatureSynchronizationRequest pSynchronizationRequest);
		#endregion

		#region "downloads"
		/// <summary>
		/// Downloads the visible signature image
		/// </summary>
		/// <param name="pVisiblesignature">Identifier of the visible signature</param>
		/// <returns>The downloaded image</returns>
		BinaryData DownloadVisibleSignature(MString pVisiblesignature);
		
		/// <summary>
		/// Downloads to a file the visible signature image
		/// </summary>
		/// <param name="pVisiblesignature">Identifier of the visible signature</param>
		/// <param name="pDestinationFile">Output file</param>
		void DownloadVisibleSignatureToFile(MString pVisiblesignature, string pDestinationFile);
		#endregion

		#endregion
		#region "Asynchronous methods"

		#region "Preparation"

		/// <summary>
		/// Prepares a signature
		/// </summary>
		/// <param name="pDefinition">definition of signature to be prepared</param>
		/// <returns>The prepared definition</returns>
		Task<MSignatureData> PrepareSignAsync(MSignatureData pDefinition);
		/// <summary>
		/// Prepares a signature batch
		/// </summary>
		/// <param name="pBatchData">batch definition to be prepared</param>
		/// <returns>The prepared definition</returns>
		Task<MSignatureBatchData> PrepareSignBatchAsync(MSignatureBatchData pBatchData);
		#endregion

		#region "Creation"

		/// <summary>
		/// Creates a signature on digital object
		/// </summary>
		/// <param name="pSignData">The signature data</param>
		/// <returns>Identifier of the created signature</returns>
		Task<MCode> SignAsync(MSignatureCreateData pSignData);
		/// <summary>
		/// Creates a signature batch on digital object
		/// </summary>
		/// <param name="pSignBatchData">The signature data</param>
		/// <returns>List of identifier of the created signatures</returns>
		Task<IList<MCode>> SignBatchAsync(MSignatureBatchCreateData pSignBatchData);
		/// <summary>
		/// Creates a manual signature on digital object
		/// </summary>
		/// <param name="pSignData">The manual signature data</param>
		/// <returns>identifier of the created signature</returns>
		Task<MCode> AddSignatureAsync(MSignatureAddData pSignData);
		#endregion

		#region "Searches"

		/// <summary>
		/// returns a count of signature matching a search criteria
		/// </summary>
		/// <param name="pCriteria">Search criteria</param>
		/// <returns>The count of signature</returns>
		Task<MInteger> CountAsync(MSignatureSearchCriteria pCriteria);
		/// <summary>
		/// Returns a list of identifier of signature matching a search criteria
		/// </summary>
		/// <param name="pCriteria">Search criteria</param>
		/// <returns>The list of identifier of signature</returns>
		Task<IList<MCode>> SearchIdsAsync(MSignatureSearchCriteria pCriteria);
		/// <summary>
		/// Returns a list signature information matching a search criteria
		/// </summary>
		/// <param name="pCriteria">Search criteria</param>
		/// <returns>The list of signatures information</returns>
		Task<IList<MSignatureInfo>> SearchAsync(MSignatureSearchCriteria pCriteria);
		#endregion

		#region "Loading"

		/// <summary>
		/// Retrieves detail information of a signature
		/// </summary>
		/// <param name="pDigitalsignature">Identifier of the signature to be retrieved</param>
		/// <returns>Detail Information of the signature</returns>
		Task<MSignatureInfo> LoadAsync(MCode pDigitalsignature);
		/// <summary>
		/// Retrieves signature detail of a multiple signed document
		/// </summary>
		/// <param name="pValidationRequest">validation request</param>
		/// <returns>validation result</returns>
		Task<MDocumentSignatureValidationInfo> ValidateDocumentAsync(MDocumentSignatureValidationRequest pValidationRequest);
		#endregion

		#region "Miscelleaneous"

		/// <summary>
		/// Synchronizes the signatures attached to a document thanks to linking information
		/// </summary>
		/// <param name="pSynchronizationRequest">synchronization request</param>
		Task SynchronizeSignaturesAsync(MDocumentSignatureSynchronizationRequest pSynchronizationRequest);
		#endregion

		#region "downloads"
		/// <summary>
		/// Downloads the visible signature image
		/// </summary>
		/// <param name="pVisiblesignature">Identifier of the visible signature</param>
		/// <returns>The downloaded image</returns>
		Task<BinaryData> DownloadVisibleSignatureAsync(MString pVisiblesignature);

		/// <summary>
		/// Downloads to a file the visible signature image
		/// </summary>
		/// <param name="pVisiblesignature">Identifier of the visible signature</param>
		/// <param name="pDestinationFile">Output file</param>
		Task DownloadVisibleSignatureToFileAsync(MString pVisiblesignature, string pDestinationFile);
		#endregion

		#endregion

		#region "Digital signature instance methods"

		#region "Synchronous methods"
		
		/// <summary>
		/// Validates a signature
		/// </summary>
		/// <param name="pInstance">Identifier of the signature to be validated</param>
		/// <returns>Signature validation result</returns>
		MSignatureValidationInfo Validate(MCode pInstance);
		
		/// <summary>
		/// Downloads the content of a signature.
		/// </summary>
		/// <param name="pInstance">Identifier of the signature</param>
		/// <returns>The downloaded content</returns>
		BinaryData Download(MCode pInstance);
		
		/// <summary>
		/// Downloads the content of the signature and writes it into specified file 
		/// </summary>
		/// <param name="pInstance">Identifier of the signature</param>
		/// <param name="pDestinationFile">Output file</param>
		void DownloadToFile(MCode pInstance, string pDestinationFile);

		#endregion

		#region "Asynchronous methods"

		/// <summary>
		/// Asynchronously validates a signature
		/// </summary>
		/// <param name="pInstance">Identifier of the signature to be validated</param>
		/// <returns>Signature validation result</returns>
		Task<MSignatureValidationInfo> ValidateAsync(MCode pInstance);
		
		/// <summary>
		/// Asynchronously downloads the content of a signature.
		/// </summary>
		/// <param name="pInstance">Identifier of the signature</param>
		/// <returns>The downloaded content</returns>
		Task<BinaryData> DownloadAsync(MCode pInstance);
		
		/// <summary>
		/// Asynchronously downloads the content of the signature and writes it into specified file 
		/// </summary>
		/// <param name="pInstance">Identifier of the signature</param>
		/// <param name="pDestinationFile">Output file</param>
		Task DownloadToFileAsync(MCode pInstance, string pDestinationFile);

		#endregion
		#endregion
	}
}
