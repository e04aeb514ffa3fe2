using System.Collections.Generic;
using TorroVan.Messages;
using TorroVan.Types;

namespace TorroVan.Services
{
    /// <summary>
    /// Contract for generating files, reports, mails and links from dcobjects.
    /// </summary>
    public interface IDCObjectFileGenerationService : IService
    {
        MCode SubmitOverviewReport(MOverviewCreateData pCreateData);
        void SendMail(MDCObjectMail pMail);
        void CheckLinkValidity(MString pLink);
        IList<MString> GenerateLinks(MDCObjectWebLinksGenerationRequest pGenerationRequest);
        BinaryData GenerateOverviewDirectly(MOverviewCreateData pCreateData);
        MCode GenerateHierarchicalTreeReport(MCodeList pRoots);
        MCode GenerateHierarchicalThesaurusReport(MCode pCode);
        MCode GenerateAlphabeticalThesaurusReport(MCode pCode);
        MCode GenerateInvAlphabeticalThesaurusReport(MCode pCode);
        MDatabasePdfGenerationOptions LoadConfiguration();
        void SaveConfiguration(MDatabasePdfGenerationOptions pPdfGenerationConfiguration);
    }
}

