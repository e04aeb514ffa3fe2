/*
 * Forwards application import and export, the startup page and license calls unchanged to the
 * wrapped IApplicationService; nothing is cached, so each export or license request reaches the
 * backend.
 */
using TorroVan.Messages;
using TorroVan.Types;

namespace TorroVan.Services.Cache
{
	public class PresentationApplicationService : IApplicationService
	{
		private IApplicationService applicationService;

		public PresentationApplicationService(IApplicationService applicationService)
		{
			this.applicationService = applicationService;
		}

		public void ImportFromZip(MApplicationImport options)
		{
			applicationService.ImportFromZip(options);
		}

		public BinaryData ExportToZip(MApplicationExportOptions tmpparamoptions)
		{
			return applicationService.ExportToZip(tmpparamoptions);
		}

		public MString GetStartupPage()
		{
			return applicationService.GetStartupPage();
		}

		/// <summary>
		/// The license bytes pass straight through, so any validation or failure comes from the
		/// wrapped service.
		/// </summary>
		public void ImportLicense(BinaryData bd)
		{
			applicationService.ImportLicense(bd);
		}

		public BinaryData GetLicenseRequest()
		{
			return applicationService.GetLicenseRequest();
		}

		public BinaryData GetLicense()
		{
			return applicationService.GetLicense();
		}
	}
}
