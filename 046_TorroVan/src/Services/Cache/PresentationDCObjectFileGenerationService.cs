/*
 * Forwards report generation, overview PDF creation, link checks and link generation, mail sending
 * and PDF option handling to a wrapped file generation service, with no cache and no changes to
 * arguments or results. The report methods return an MCode from the inner service, while
 * GenerateOverviewDirectly returns the document itself as BinaryData, so the two overview calls
 * differ in what the caller gets back. Configuration load and save work on database-wide PDF
 * generation options.
 */
using System.Collections.Generic;

using TorroVan.Types;
using TorroVan.Messages;

namespace TorroVan.Services.Cache
{
    /// <summary>
    /// Service for managing DCObjectGeneration
    /// </summary>
    public class PresentationDCObjectFileGenerationService : IDCObjectFileGenerationService
    {
        /// <summary>
        /// The only state; every method calls it exactly once.
        /// </summary>
        private IDCObjectFileGenerationService dcObjectFileGenerationService;
        public PresentationDCObjectFileGenerationService(IDCObjectFileGenerationService dcObjectFileGenerationService)
        {
            this.dcObjectFileGenerationService = dcObjectFileGenerationService;
        }
        /// <summary>
        /// Takes the same MOverviewCreateData as GenerateOverviewDirectly but returns a code rather
        /// than the PDF bytes.
        /// </summary>
        public MCode SubmitOverviewReport(MOverviewCreateData tmpparamcreateData)
        {
            return dcObjectFileGenerationService.SubmitOverviewReport(tmpparamcreateData);
        }

        /// <summary>
        /// Generate directly (not queued in database) overview PDF
        /// </summary>
        /// <param name="tmpparamcreateData">The overview settings</param>
        /// <returns>The PDF document</returns>
        public BinaryData GenerateOverviewDirectly(MOverviewCreateData tmpparamcreateData)
        {
            return dcObjectFileGenerationService.GenerateOverviewDirectly(tmpparamcreateData);
        }

        /// <summary>
        /// Takes a list of root codes, while each of the three thesaurus reports below takes a
        /// single code.
        /// </summary>
        public MCode GenerateHierarchicalTreeReport(MCodeList tmpparamroots)
        {
            return dcObjectFileGenerationService.GenerateHierarchicalTreeReport(tmpparamroots);
        }

        public MCode GenerateHierarchicalThesaurusReport(MCode tmpparamcode)
        {
            return dcObjectFileGenerationService.GenerateHierarchicalThesaurusReport(tmpparamcode);
        }

        public MCode GenerateAlphabeticalThesaurusReport(MCode tmpparamcode)
        {
            return dcObjectFileGenerationService.GenerateAlphabeticalThesaurusReport(tmpparamcode);
        }

        public MCode GenerateInvAlphabeticalThesaurusReport(MCode tmpparamcode)
        {
            return dcObjectFileGenerationService.GenerateInvAlphabeticalThesaurusReport(tmpparamcode);
        }

        public MDatabasePdfGenerationOptions LoadConfiguration()
        {
            return this.dcObjectFileGenerationService.LoadConfiguration();
        }

        public void SaveConfiguration(MDatabasePdfGenerationOptions tmpparampdfGenerationConfiguration)
        {
            this.dcObjectFileGenerationService.SaveConfiguration(tmpparampdfGenerationConfiguration);
        }
        /// <summary>
        /// Returns nothing, so a failure can reach the caller only as an exception from the inner
        /// service.
        /// </summary>
        public void SendMail(MDCObjectMail mail)
        {
            dcObjectFileGenerationService.SendMail(mail);
        }
        /// <summary>
        /// Check the validity of a link (the file must exists)
        /// </summary>
        public void CheckLinkValidity(MString link)
        {
            // Returns nothing, so the caller learns of an invalid link only if the inner service
            // throws.
            dcObjectFileGenerationService.CheckLinkValidity(link);
        }
        

        /// <summary>
        /// Generate multiple links from the specified properties
        /// </summary>
        public IList<MString> GenerateLinks(MDCObjectWebLinksGenerationRequest generationRequest)
        {
            // The list comes back from the inner service as it is; nothing is cached.
            return dcObjectFileGenerationService.GenerateLinks(generationRequest);
        }
    }
}
