using System.Collections.Generic;
using System.Threading.Tasks;
using LanvaLio.Messages;
using TorroVan.Types;

namespace LanvaLio.Services
{
	/// <summary>
	/// Services of digital object type
	/// </summary>
	public interface IDCObjectTypeService : IService
	{
		#region "Creation"

		/// <summary>
		/// Creates a digital object type
		/// </summary>
		/// <param name="pData">digital object data</param>
		/// <returns>digital object type identifier</returns>
		MCode Create(MDCObjectTypeCreateData pData);

		/// <summary>
		/// A syncronous method to create a digital object type
		/// </summary>
		/// <param name="pData">digital object data</param>
		/// <returns>task of digital object type identifier</returns>
		Task<MCode> CreateAsync(MDCObjectTypeCreateData pData);

		#endregion

		#region "Search & Load"

		/// <summary>
		/// Counts the number of digital types
		/// </summary>
		/// <param name="pCriteria">search criteria</param>
		/// <returns>count</returns>
		MInteger Count(MDCObjectTypeSearchCriteria pCriteria);

		/// <summary>
		/// Counts the number of digital types asynchonously
		/// </summary>
		/// <param name="pCriteria">search criteria</param>
		/// <returns>Task of count</returns>
		Task<MInteger> CountAsync(MDCObjectTypeSearchCriteria pCriteria);

		/// <summary>
		/// Retrieves a list of digital object type identifier
		/// </summary>
		/// <param name="pCriteria">search criteria</param>
		/// <returns>list of digital object type identifier</returns>
		IList<MCode> SearchCode(MDCObjectTypeSearchCriteria pCriteria);

		/// <summary>
		/// Retrieves asynchonously a list of digital object type identifier
		/// </summary>
		/// <param name="pCriteria">search criteria</param>
		/// <returns>Task of list of digital object type identifier</returns>
		Task<IList<MCode>> SearchCodeAsync(MDCObjectTypeSearchCriteria pCriteria);

		/// <summary>
		/// Returns the digital object types according to the search criteria
		/// </summary>
		/// <param name="pCriteria">Search criteria</param>
		/// <returns>The digital objects types</returns>
		IList<MDCObjectTypeInfo> SearchInfo(MDCObjectTypeSearchCriteria pCriteria);

		/// <summary>
		/// An asynchonous method to return the digital object types according to the search criteria
		/// </summary>
		/// <param name="pCriteria">Search criteria</param>
		/// <returns>Task of list of digital object type informations</returns>
		Task<IList<MDCObjectTypeInfo>> SearchInfoAsync(MDCObjectTypeSearchCriteria pCriteria);

		/// <summary>
		/// Retrieves all objects of the type Image common multi-level
		/// </summary>
		/// <param name="pCriteria">Search criteria</param>
		/// <returns>Common individual level digital object type</returns>
		MCode SearchCommonIndexModel(MDCObjectTypeSearchCriteria pCriteria);

		/// <summary>
		/// Retrieves asynchonously all objects of the type Image common multi-level
		/// </summary>
		/// <param name="pCriteria">Search criteria</param>
		/// <returns>Common individual level digital object type</returns>
		Task<MCode> SearchCommonIndexModelAsync(MDCObjectTypeSearchCriteria pCriteria);

		/// <summary>
		/// Loads a digital object type
		/// </summary>
		/// <param name="pDcobjecttype">Object Type Identifier</param>
		/// <returns>Digital Object Type</returns>
		MDCObjectTypeInfo Load(MCode pDcobjecttype);

		/// <summary>
		/// An asynchonous method to loads a digital object type
		/// </summary>
		/// <param name="pDcobjecttype">Object Type Identifier</param>
		/// <returns>Task of Digital Object Type</returns>
		Task<MDCObjectTypeInfo> LoadAsync(MCode pDcobjecttype);

		#endregion

		#region "Index model updates"
		/// <summary>
		/// Updates the individual index model with a context
		/// </summary>
		/// <param name="pUpdateData">Update data</param>
		/// <returns>The index model of the output in case of computed replacement out of range</returns>
		MIndexModelInfo UpdateIndexModelBasedOnContext(MDCObjectTypeContextUpdateIndexModelData pUpdateData);
		
		/// <summary>
		/// An asynchonous method to update the individual index model with a context
		/// </summary>
		/// <param name="pUpdateData">Update data</param>
		/// <returns>Task of the index model of the output in case of computed replacement out of range</returns>
		Task<MIndexModelInfo> UpdateIndexModelBasedOnContextAsync(MDCObjectTypeContextUpdateIndexModelData pUpdateData);
		#endregion

		#region "Typed paths"

		/// <summary>
		/// Computes paths that contain the digital object type to a root type.
		/// </summary>
		/// <param name="pInstance">digital object type</param>
		/// <returns>Paths</returns>
		IList<MCodeList> ComputeTypePaths(MCode pInstance);

		/// <summary>
		/// Asynchonously computes paths that contain the digital object type to a root type.
		/// </summary>
		/// <param name="pInstance">digital object type</param>
		/// <returns>Task of Paths</returns>
		Task<IList<MCodeList>> ComputeTypePathsAsync(MCode pInstance);

		#endregion
		#region "Managements" 
		/// <summary>
		/// Updates a digital object type
		/// </summary>
		/// <param name="pInstance">Identifier of digital object type</param>
		/// <param name="pData">New data for digital object type</param>
		void Update(MCode pInstance, MDCObjectTypeData pData);

		/// <summary>
		/// Asynchronous method to update a digital object type
		/// </summary>
		/// <param name="pInstance">Identifier of digital object type</param>
		/// <param name="pData">New data for digital object type</param>
		/// <returns>Task</returns>
		Task UpdateAsync(MCode pInstance, MDCObjectTypeData pData);

		/// <summary>
		/// Desactivates a digital object type
		/// </summary>
		/// <param name="pInstance">Identifier of digital object type</param>
		void Desactivate(MCode pInstance);

		/// <summary>
		/// Asynchronous method to desactivate a digital object type
		/// </summary>
		/// <param name="pInstance">Identifier of digital object type</param>
		/// <returns>Task</returns>
		Task DesactivateAsync(MCode pInstance);

		/// <summary>
		/// reactivates a digital object type
		/// </summary>
		/// <param name="pInstance">Identifier of digital object type</param>
		void Reactivate (MCode pInstance);

		/// <summary>
		/// Asynchronous method to reactivate a digital object type
		/// </summary>
		/// <param name="pInstance">Identifier of digital object type</param>
		/// <returns>Task</returns>
		Task ReactivateAsync(MCode pInstance);

		/// <summary>
		/// Deletes a digital object type
		/// </summary>
		/// <param name="pInstance">Identifier of digital object type</param>
		void Delete(MCode pInstance);

		/// <summary>
		/// Asynchronous method to delete a digital object type
		/// </summary>
		/// <param name="pInstance">Identifier of digital object type</param>
		/// <returns>Task</returns>
		Task DeleteAsync(MCode pInstance);
		#endregion

		#region "Binary content gestion"
		#region "Binary content templates"
		/// <summary>
		/// Add a binary content template to a digital object type
		/// </summary>
		/// <param name="pInstance">Identifier of a digital object type</param>
		/// <param name="pTemplate">binary content template data</param>
		/// <returns>Binaary content template created</returns>
		MDCObjectTypeBCTemplateBaseInfo AddBinaryContentTemplate (MCode pInstance, MDCObjectTypeBCTemplateCreateData pTemplate);
		
		/// <summary>
		/// Add asynchronouly a binary content template to a digital object type
		/// </summary>
		/// <param name="pInstance">Identifier of a digital object type</param>
		/// <param name="pTemplate">binary content template data</param>
		/// <returns>Task of binaary content template created</returns>		
		Task<MDCObjectTypeBCTemplateBaseInfo> AddBinaryContentTemplateAsync (MCode pInstance, MDCObjectTypeBCTemplateCreateData pTemplate);
		
		/// <summary>
		/// Downloads the content of the binary content template sample of a digital object type.
		/// </summary>
		/// <param name="pInstance">Digital object type identifier</param>
		/// <param name="pTemplateCode">Binary content template identifier</param>
		/// <returns>The downloaded data</returns>
		BinaryData DownloadBinaryContentTemplate(MCode pInstance, MCode pTemplateCode);
		
		
		/// <summary>
		/// Downloads the content of the binary content template sample of a digital object type.
		/// </summary>
		/// <param name="pInstance">Digital object type identifier</param>
		/// <param name="pTemplateCode">Binary content template identifier</param>
		/// <returns>Task data</returns>
		Task<BinaryData> DownloadBinaryContentTemplateAsync(MCode pInstance, MCode pTemplateCode);
		
		
		/// <summary>
		/// Downloads to a file the content of a binary content template of a digital object type
		/// </summary>
		/// <param name="pInstance">Identifier of digital object type</param>
		/// <param name="pTemplateCode">binary content template identifier</param>
		/// <param name="pDestinationFile">Output file where to download to</param>
		void DownloadBinaryContentTemplateToFile (MCode pInstance, MCode pTemplateCode, string pDestinationFile);
		
		/// <summary>
		/// Asynchronous method to downloads to a file the content of a binary content template of a digital object type
		/// </summary>
		/// <param name="pInstance">Identifier of digital object type</param>
		/// <param name="pTemplateCode">binary content template identifier</param>
		/// <param name="pDestinationFile">Output file where to download to</param>
		/// <returns>Task</returns>
		Task DownloadBinaryContentTemplateToFileAsync (MCode pInstance, MCode pTemplateCode, string pDestinationFile);
		
		
			
		/// <summary>
		/// Removes a binary content template from a digital object type
		/// </summary>
		/// <param name="pInstance">Identifier of a digital object type</param>
		/// <param name="pTemplateCode">binary content template identifier</param>
		void RemoveBinaryContentTemplate (MCode pInstance, MCode pTemplateCode);
		
		/// <summary>
		/// Asynchronously removes a binary content template from a digital object type
		/// </summary>
		/// <param name="pInstance">Identifier of a digital object type</param>
		/// <param name="pTemplateCode">binary content template identifier</param>
		/// <returns>Task</returns>
		Task RemoveBinaryContentTemplateAsync (MCode pInstance, MCode pTemplateCode);

		#endregion
		#region "Digital Signature"
		/// <summary>
		/// Adds a digital signature form
		/// </summary>
		/// <param name="pInstance">Identifier of a digital object type</param>
		/// <param name="pCertificate">certificate data</param>
		/// <returns>Binaary content template created</returns>
		MDCObjectTypeSigningCertificateBaseInfo AddSigningCertificate (MCode pInstance, MDCObjectTypeSigningCertificateCreateData pCertificate);
		
		/// <summary>
		/// Adds a digital signature form asynchronouly
		/// </summary>
		/// <param name="pInstance">Identifier of a digital object type</param>
		/// <param name="pCertificate">certificate data</param>
		/// <returns>Task of binaary content template created</returns>		
		Task<MDCObjectTypeSigningCertificateBaseInfo> AddSigningCertificateAsync (MCode pInstance, MDCObjectTypeSigningCertificateCreateData pCertificate);
		
		/// <summary>
		/// Downloads the content of the signing certificate of a digital object type.
		/// </summary>
		/// <param name="pInstance">Digital object type identifier</param>
		/// <param name="pCertificateCode">Signing certificat identifier</param>
		/// <returns>The downloaded data</returns>
		BinaryData DownloadSigningCertificate(MCode pInstance, MCode pCertificateCode);
		
		
		/// <summary>
		/// Downloads the content of the signing certificate of a digital object type asynchronouly
		/// </summary>
		/// <param name="pInstance">Digital object type identifier</param>
		/// <param name="pCertificateCode">Signing certificat identifier</param>
		/// <returns>Task data</returns>
		Task<BinaryData> DownloadSigningCertificateAsync(MCode pInstance, MCode pCertificateCode);
		
		
		/// <summary>
		/// Downloads to a file the content of a signing certificat of a digital object type
		/// </summary>
		/// <param name="pInstance">Identifier of digital object type</param>
		/// <param name="pCertificateCode">Signing certificate identifier</param>
		/// <param name="pDestinationFile">Output file where to download to</param>
		void DownloadSigningCertificateToFile (MCode pInstance, MCode pCertificateCode, string pDestinationFile);
		
		/// <summary>
		/// Downloads asynchronously to a file the content of a signing certificat of a digital object type
		/// </summary>
		/// <param name="pInstance">Identifier of digital object type</param>
		/// <param name="pCertificateCode">Signing certificate identifier</param>
		/// <param name="pDestinationFile">Output file where to download to</param>
		/// <returns>Task</returns>
		Task DownloadSigningCertificateToFileAsync (MCode pInstance, MCode pCertificateCode, string pDestinationFile);
				
		/// <summary>
		/// Removes a signing certificate from a digital object type
		/// </summary>
		/// <param name="pInstance">Identifier of a digital object type</param>
		/// <param name="pCertificateCode">binary content template identifier</param>
		void RemoveSigningCertificate (MCode pInstance, MCode pCertificateCode);
		
		/// <summary>
		/// Removes asynchronouly a signing certificate from a digital object type
		/// </summary>
		/// <param name="pInstance">Identifier of a digital object type</param>
		/// <param name="pCertificateCode">binary content template identifier</param>
		/// <returns>Task</returns>
		Task RemoveSigningCertificateAsync (MCode pInstance, MCode pCertificateCode);

		#endregion
		#endregion
	}
}
