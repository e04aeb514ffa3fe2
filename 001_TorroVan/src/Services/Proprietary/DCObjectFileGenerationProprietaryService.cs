/*
 * Exposes IDCObjectFileGenerationService over one connection by forwarding each call to the static
 * DCObjectFileGeneration API method of the same name. The same MOverviewCreateData can request an
 * overview in two ways: as an MCode or as BinaryData returned at once. The tree and thesaurus
 * report methods return an MCode, not file content.
 */
using Newtonsoft.Json.Linq;
using TorroVan.Types;
using TorroVan.Messages;

namespace TorroVan.Services.Proprietary
{
	/// <summary>
	/// Implements IDCObjectFileGenerationService by forwarding to the static
	/// TorroVan.Services.API.DCObjectFileGeneration methods over the stored connection.
	/// </summary>
	internal class DCObjectFileGenerationProprietaryService : IDCObjectFileGenerationService
	{
		/// <summary>
		/// Stored once at construction and appended as the last argument of each API call.
		/// </summary>
		private LowLevel.Connection dcc;
		public DCObjectFileGenerationProprietaryService(LowLevel.Connection dcc)
		{
			this.dcc = dcc;
		}
		
		/// <summary>
		/// Returns an MCode from the API, whereas GenerateOverviewDirectly takes the same input
		/// type and returns BinaryData.
		/// </summary>
		public MCode SubmitOverviewReport(MOverviewCreateData createData_)
		{
			return TorroVan.Services.API.DCObjectFileGeneration.SubmitOverviewReport(createData_, dcc);	
		}
		
		public void SendMail(MDCObjectMail mail_)
		{
			TorroVan.Services.API.DCObjectFileGeneration.SendMail(mail_, dcc);
		}
		
		/// <summary>
		/// There is no return value, and this method catches nothing, so any exception raised by
		/// the API reaches the caller.
		/// </summary>
		public void CheckLinkValidity(MString link_)
		{
			TorroVan.Services.API.DCObjectFileGeneration.CheckLinkValidity(link_, dcc);
		}
		
		public BinaryData GenerateOverviewDirectly(MOverviewCreateData createData_)
		{
			return TorroVan.Services.API.DCObjectFileGeneration.GenerateOverviewDirectly(createData_, dcc);
		}

		/// <summary>
		/// Takes a list of root codes, while each of the three thesaurus reports takes a single
		/// code.
		/// </summary>
		public MCode GenerateHierarchicalTreeReport(MCodeList roots_)
		{
			return TorroVan.Services.API.DCObjectFileGeneration.GenerateHierarchicalTreeReport(roots_, dcc);
		}

		public MCode GenerateHierarchicalThesaurusReport(MCode code_)
		{
			return TorroVan.Services.API.DCObjectFileGeneration.GenerateHierarchicalThesaurusReport(code_, dcc);
		}

		public MCode GenerateAlphabeticalThesaurusReport(MCode code_)
		{
			return TorroVan.Services.API.DCObjectFileGeneration.GenerateAlphabeticalThesaurusReport(code_, dcc);
		}

		public MCode GenerateInvAlphabeticalThesaurusReport(MCode code_)
		{
			return TorroVan.Services.API.DCObjectFileGeneration.GenerateInvAlphabeticalThesaurusReport(code_, dcc);
		}

		/// <summary>
		/// PDF generation options are loaded and saved through this service; the configuration
		/// service has no method for MDatabasePdfGenerationOptions.
		/// </summary>
		public MDatabasePdfGenerationOptions LoadConfiguration()
		{
			return TorroVan.Services.API.DCObjectFileGeneration.LoadConfiguration(dcc);
		}

		public void SaveConfiguration(MDatabasePdfGenerationOptions pdfGenerationConfiguration_)
		{
			TorroVan.Services.API.DCObjectFileGeneration.SaveConfiguration(pdfGenerationConfiguration_, dcc);
		}
	}
}
