using System.Threading.Tasks;
using LanvaLio.Messages;
using TorroVan.Types;

namespace LanvaLio.Services
{
    /// <summary>
    /// Report and mail operations fall into two kinds. Submit and Generate...Report calls only
    /// return a code for a file that is produced and stored elsewhere. The GenerateOverviewDirectly
    /// calls hand back the PDF bytes or write them to a local path.
    /// </summary>
    public interface IDCObjectFileGenerationService : IService
    {

        /// <summary>
        /// Submit an asyncronous request to generate a overview report and sotre the resulting PDF in the repository
        /// </summary>
        MCode SubmitOverviewReport(MOverviewCreateData pCreateData);
        
        /// <summary>
        /// Submit an asyncronous request to generate a overview report and sotre the resulting PDF in the repository
        /// </summary>
        Task<MCode> SubmitOverviewReportAsync(MOverviewCreateData pCreateData);


        /// <summary>
        /// Submit a request to send an email that contains:
        ///  - An optional PDF file (is attached to the email)
        ///  - An optional ZBOX file (is attached to the email)
        ///  - Custom web links
        /// </summary>
        void SendMail(MDCObjectMail pMail);

        /// <summary>
        /// Submit a request to send an email that contains:
        ///  - An optional PDF file (is attached to the email)
        ///  - An optional ZBOX file (is attached to the email)
        ///  - Custom web links
        /// </summary>
        Task SendMailAsync(MDCObjectMail pMail);

        /// <summary>
        /// Check whether a specified link is still active or not
        /// </summary>
        void CheckLinkValidity(MString pLink);
        
        /// <summary>
        /// Check whether a specified link is still active or not
        /// </summary>
        Task CheckLinkValidityAsync(MString pLink);

        /// <summary>
        /// Generate an overview PDF report from the specified create data, and return the raw data.
        ///  
        ///  THIS DOES NOT SAVE THE RESULTING FILE INTO THE REPOSITORY, IT JUST RETURNS THE BYTES OF THE GENERATED FILE
        /// </summary>
        BinaryData GenerateOverviewDirectly(MOverviewCreateData pCreateData);

        /// <summary>
        /// Generate an overview PDF report from the specified create data, and return the raw data.
        ///  
        ///  THIS DOES NOT SAVE THE RESULTING FILE INTO THE REPOSITORY, IT JUST RETURNS THE BYTES OF THE GENERATED FILE
        /// </summary>
        Task<BinaryData> GenerateOverviewDirectlyAsync(MOverviewCreateData pCreateData);

        /// <summary>
        /// Generate an overview PDF report from the specified create data, and store into a file.
        ///  
        ///  THIS DOES NOT SAVE THE RESULTING FILE INTO THE REPOSITORY, IT JUST SAVES IT INTO A LOCAL FILE
        /// </summary>
        void GenerateOverviewDirectlyToFile(MOverviewCreateData pCreateData, string pDestinationFile);

        /// <summary>
        /// Generate an overview PDF from the specified create data, and store into a file.
        ///  
        ///  THIS DOES NOT SAVE THE RESULTING FILE INTO THE REPOSITORY, IT JUST SAVES IT INTO A LOCAL FILE
        /// </summary>
        Task GenerateOverviewDirectlyToFileAsync(MOverviewCreateData pCreateData, string pDestinationFile);

        /// <summary>
        /// Submit an asynchronous request to generate a PDF that contains a full tree hierarchy
        /// </summary>
        MCode GenerateHierarchicalTreeReport(MCodeList pRoots);

        /// <summary>
        /// Submit an asynchronous request to generate a PDF that contains a full tree hierarchy. This method does not expose the
        /// resulting data, data only returned the code of the report file is stored in the specified report repository
        /// </summary>
        Task<MCode> GenerateHierarchicalTreeReportAsync(MCodeList pRoots);
        

        /// <summary>
        /// Submit an asynchronous request to generate a PDF that contains the hierarchical thesaurus report for the
        /// given tree. The resulting data are stored in a temporary file inside the temporary report repository. Data 
        /// resulting data are NOT saved as the return value.
        /// </summary>
        MCode GenerateHierarchicalThesaurusReport(MCode pCode);

        /// <summary>
        /// Submit an asynchronous request to generate a PDF that contains the hierarchical thesaurus report for the
        /// given tree. The resulting data are stored in a temporary file inside the temporary report repository. Data 
        /// resulting data are NOT saved as the return value.
        /// </summary>
        Task<MCode> GenerateHierarchicalThesaurusReportAsync(MCode pCode);

        
        /// <summary>
        /// Submit an asynchronous request to generate a PDF that contains the alphabetical thesaurus report for the
        /// given tree. The resulting data are stored in a temporary file inside the temporary report repository. Data 
        /// resulting data are NOT saved as the return value.
        /// </summary>
        MCode GenerateAlphabeticalThesaurusReport(MCode pCode);

        /// <summary>
        /// Submit an asynchronous request to generate a PDF that contains the alphabetical thesaurus report for the
        /// given tree. The resulting data are stored in a temporary file inside the temporary report repository. Data 
        /// resulting data are NOT saved as the return value.
        /// </summary>
        Task<MCode> GenerateAlphabeticalThesaurusReportAsync(MCode pCode);
        

        /// <summary>
        /// Submit an asynchronous request to generate a PDF that contains the inverted alphabetical thesaurus report for the
        /// given tree. The resulting data are stored in a temporary file inside the temporary report repository. Data 
        /// resulting data are NOT saved as the return value.
        /// </summary>
        MCode GenerateInvAlphabeticalThesaurusReport(MCode pCode);

        /// <summary>
        /// Submit an asynchronous request to generate a PDF that contains the inverted alphabetical thesaurus report for the
        /// given tree. The resulting data are stored in a temporary file inside the temporary report repository. Data 
        /// resulting data are NOT saved as the return value.
        /// </summary>
        Task<MCode> GenerateInvAlphabeticalThesaurusReportAsync(MCode pCode);

        //GET CONFIGURATION
        MDatabasePdfGenerationOptions LoadConfiguration();
        
        /// <summary>
        /// The PDF generation settings are loaded here, not through the configuration service.
        /// </summary>
        Task<MDatabasePdfGenerationOptions> LoadConfigurationAsync();
        

        //SAVE CONFIGURATION
        void SaveConfiguration(MDatabasePdfGenerationOptions pPdfGenerationConfiguration);
        
        /// <summary>
        /// Takes the same options type that LoadConfiguration returns.
        /// </summary>
        Task SaveConfigurationAsync(MDatabasePdfGenerationOptions pPdfGenerationConfiguration);
        
    }
}
