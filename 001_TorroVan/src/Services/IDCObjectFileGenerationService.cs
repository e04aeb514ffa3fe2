using TorroVan.Messages;
using TorroVan.Types;
using TorroVan;

namespace TorroVan.Services
{
/**
*  \ingroup Service
*  \brief Service enabling to generate user friendly files
*  \note Build on 10/04/2017 from version 9.0.130 of the specifications
**/
	public interface IDCObjectFileGenerationService : IService
  {


    /**
    *  \brief Generates overview report file
    *  \details This method allows to persist generation parameters for later recall
    *  \see MOverviewCreateData
    **/
    MCode SubmitOverviewReport(MOverviewCreateData createData_);
	
    /**
    *  \brief Generates overview report file
    *  the file is send via mail
    *  \exception OBJECT_HAS_NO_BASIC_DOCUMENT if the object does not contain a Document
    *  \exception OCCURENCE_NOT_FOUND
    **/
    void SendMail(MDCObjectMail mail_);


    /**
    *  \brief Checks the validity of a link
    *  \exception OCCURENCE_NOT_FOUND
    **/
    void CheckLinkValidity(MString link_);



    /**
    *  \brief Generates overview report file
    *  the file is available for download
    *  \exception OBJECT_HAS_NO_BASIC_DOCUMENT if the object does not contain a Document
    *  \exception OCCURENCE_NOT_FOUND
    **/
    BinaryData GenerateOverviewDirectly(MOverviewCreateData createData_);


    /**
    *  \brief Generates hierarchical tree report
    *  \exception OCCURENCE_NOT_FOUND
    **/
    MCode GenerateHierarchicalTreeReport(MCodeList roots_);
    
    
    /**
    *  \brief Generates thesaurus report
    *  \exception OCCURENCE_NOT_FOUND
    **/
    MCode GenerateHierarchicalThesaurusReport(MCode code_);
    
    
    /**
    *  \brief Generates thesaurus report
    *  \exception OCCURENCE_NOT_FOUND
    **/
    MCode GenerateAlphabeticalThesaurusReport(MCode code_);
    
    
    /**
    *  \brief Generates thesaurus report
    *  \exception OCCURENCE_NOT_FOUND
    **/
    MCode GenerateInvAlphabeticalThesaurusReport(MCode code_);
    
    
    /**
    *  \brief Loads configuration of PDF generation
    *  \exception OCCURENCE_NOT_FOUND
    **/
    MDatabasePdfGenerationOptions LoadConfiguration();

    /**
    *  \brief Save configuration of PDF generation
    *  \exception OCCURENCE_NOT_FOUND
    **/
    void SaveConfiguration(MDatabasePdfGenerationOptions pdfGenerationConfiguration_);




  } // end of interface TorroVan.Services.IDCObjectFileGenerationService

} // end of namespace TorroVan.Services
