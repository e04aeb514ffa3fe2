/*
 * Passes each call straight to the wrapped file generation service and returns its result
 * unchanged. It keeps no cache or other state beyond that one reference. It catches nothing, so
 * exceptions from the inner service reach the caller as they are.
 */
namespace TorroVan.Services.Cache
{ 
    public class PresentationDCObjectFileGenerationService : IDCObjectFileGenerationService, IService
    {

        /// <summary>
        /// Set once in the constructor and used by every method. It does all the report,
        /// configuration, mail and link work.
        /// </summary>
        private IDCObjectFileGenerationService dcObjectFileGenerationService;

        public PresentationDCObjectFileGenerationService(IDCObjectFileGenerationService dcObjectFileGenerationService)
        {
            this.dcObjectFileGenerationService = dcObjectFileGenerationService;
        }

		public TorroVan.Messages.MCode SubmitOverviewReport(TorroVan.Messages.MOverviewCreateData tmpparamcreateData)
		{
			return dcObjectFileGenerationService.SubmitOverviewReport(tmpparamcreateData);
		}

		/// <summary>
		/// SubmitOverviewReport returns a code, while this method returns the generated binary data
		/// itself from the inner call.
		/// </summary>
		public TorroVan.Types.BinaryData GenerateOverviewDirectly(TorroVan.Messages.MOverviewCreateData tmpparamcreateData)
		{
			return dcObjectFileGenerationService.GenerateOverviewDirectly(tmpparamcreateData);
		}

		public TorroVan.Messages.MCode GenerateHierarchicalTreeReport(TorroVan.Messages.MCodeList tmpparamroots)
		{
			return dcObjectFileGenerationService.GenerateHierarchicalTreeReport(tmpparamroots);
		}

		public TorroVan.Messages.MCode GenerateHierarchicalThesaurusReport(TorroVan.Messages.MCode tmpparamcode)
		{
			return dcObjectFileGenerationService.GenerateHierarchicalThesaurusReport(tmpparamcode);
		}

		public TorroVan.Messages.MCode GenerateAlphabeticalThesaurusReport(TorroVan.Messages.MCode tmpparamcode)
		{
			return dcObjectFileGenerationService.GenerateAlphabeticalThesaurusReport(tmpparamcode);
		}

		public TorroVan.Messages.MCode GenerateInvAlphabeticalThesaurusReport(TorroVan.Messages.MCode tmpparamcode)
		{
			return dcObjectFileGenerationService.GenerateInvAlphabeticalThesaurusReport(tmpparamcode);
		}

		public TorroVan.Messages.MDatabasePdfGenerationOptions LoadConfiguration()
		{
			return dcObjectFileGenerationService.LoadConfiguration();
		}

		/// <summary>
		/// Nothing is cached here, so the next LoadConfiguration reads from the inner service and
		/// sees whatever that service stored.
		/// </summary>
		public void SaveConfiguration(TorroVan.Messages.MDatabasePdfGenerationOptions tmpparampdfGenerationConfiguration)
		{
			dcObjectFileGenerationService.SaveConfiguration(tmpparampdfGenerationConfiguration);
		}

		public void SendMail(TorroVan.Messages.MDCObjectMail mail)
		{
			dcObjectFileGenerationService.SendMail(mail);
		}

		public void CheckLinkValidity(TorroVan.Messages.MString link)
		{
			dcObjectFileGenerationService.CheckLinkValidity(link);
		}
    }
}
