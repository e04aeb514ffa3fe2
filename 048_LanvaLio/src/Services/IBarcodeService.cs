/*
 * Declares the contract for barcode records: searching and counting with shared criteria, loading
 * one record by its MCode, reconciliation that yields an MCode, database barcode options, and
 * deletion. Each member has a Task-returning twin with the same arguments.
 */
namespace LanvaLio.Services
{
	using System.Collections.Generic;
	using System.Threading.Tasks;
	using LanvaLio.Messages;

	public interface IBarcodeService : IService
	{
		IList<MBarcodeInfo> Search(MBarcodeSearchCriteria pCriteria);
		Task<IList<MBarcodeInfo>> SearchAsync(MBarcodeSearchCriteria pCriteria);

		MInteger Count(MBarcodeSearchCriteria pCriteria);
		Task<MInteger> CountAsync(MBarcodeSearchCriteria pCriteria);

		MBarcodeInfo Load(MCode pBarcode);
		Task<MBarcodeInfo> LoadAsync(MCode pBarcode);

		MCode Reconciliate(MBarcodeReconciliationData pData);
		Task<MCode> ReconciliateAsync(MBarcodeReconciliationData pData);

		MCode ReconciliateFromImage(MBarcodeReconciliationDataWithRecognition pData);
		Task<MCode> ReconciliateFromImageAsync(MBarcodeReconciliationDataWithRecognition pData);

		/// <summary>
		/// The configuration pair takes no barcode code, and SaveConfiguration accepts the same
		/// MDatabaseBarcodeOptions type that LoadConfiguration returns, so a loaded value can be
		/// changed and saved back.
		/// </summary>
		MDatabaseBarcodeOptions LoadConfiguration();
		Task<MDatabaseBarcodeOptions> LoadConfigurationAsync();

		void SaveConfiguration(MDatabaseBarcodeOptions pBarcodeConfiguration);
		Task SaveConfigurationAsync(MDatabaseBarcodeOptions pBarcodeConfiguration);

		void Delete(MCode pInstance);
		Task DeleteAsync(MCode pInstance);
	}
}
