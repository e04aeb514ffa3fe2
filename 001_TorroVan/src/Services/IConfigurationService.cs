using TorroVan.Messages;
using TorroVan.Types;
using TorroVan;
using TorroVan.Constants;

namespace TorroVan.Services
{
/**
*  \ingroup Service
*  \brief Service enabling to generate the job and export configuration files used by the server
*  \note Build on 02/03/2017 from version 9.0.120 of the specifications
**/
	public interface IConfigurationService : IService
  {
		/**
		*  \brief Loads tasks database configuration
		**/
		MDatabaseTasksOptions LoadTasksConfiguration();

		/**
		*  \brief Save tasks database configuration
		**/
		void SaveTasksConfiguration(MDatabaseTasksOptions taskConfiguration_);

    
    /**
    *  \brief Loads configuration of Scan Applet
    **/
    MDatabaseScanAppletOptions LoadScanAppletConfiguration();

    
    /**
    *  \brief Save configuration of Scan Applet
    **/
    void SaveScanAppletConfiguration(MDatabaseScanAppletOptions scanAppletConfiguration_);

    
    /**
    *  \brief Loads configuration of MailOut
    **/
    MDatabaseMailOutOptions LoadMailOutConfiguration();

    
    /**
    *  \brief Save configuration of MailOut
    **/
    void SaveMailOutConfiguration(MDatabaseMailOutOptions mailOutConfiguration_);
    
    /**
    *  \brief Clears configuration of MailOut
    **/
    void ClearMailOutConfiguration();
    
    
    /**
    *  \brief Loads configuration of Office Integration
    **/
    MDatabaseOfficeIntegrationOptions LoadOfficeIntegrationConfiguration();

    
    /**
    *  \brief Save configuration of Office Integration
    **/
    void SaveOfficeIntegrationConfiguration(MDatabaseOfficeIntegrationOptions officeIntegrationConfiguration_);
    
    
    /**
    *  \brief Loads configuration of Quick Search
    **/
    MDatabaseQuickSearchOptions LoadQuickSearchConfiguration();

    
    /**
    *  \brief Save configuration of Quick Search
    **/
    void SaveQuickSearchConfiguration(MDatabaseQuickSearchOptions quickSearchConfiguration_);
    
    /**
    *  \brief Loads configuration of Label Search
    **/
    MDatabaseLabelSearchOptions LoadLabelSearchConfiguration();

    
    /**
    *  \brief Save configuration of Label Search
    **/
    void SaveLabelSearchConfiguration(MDatabaseLabelSearchOptions labelSearchConfiguration_);
    
 
    /**
    *  \brief Loads configuration of Viewer
    **/
    MDatabaseViewerOptions LoadViewerConfiguration();

    
    /**
    *  \brief Save configuration of Viewer
    **/
    void SaveViewerConfiguration(MDatabaseViewerOptions viewerConfiguration_);



        /**
        *  \brief Loads configuration of WelcomePage
        **/
        MDatabaseWelcomePageConfiguration LoadWelcomePageConfiguration();

        /**
        *  \brief Save configuration of WelcomePage
        **/
        void SaveWelcomePageConfiguration(MDatabaseWelcomePageConfiguration welcomePageConfiguration_);


        /**
        *  \brief Loads configuration of Dashboard
        **/
        MDatabaseDashboardConfiguration LoadDashboardPageConfiguration();

        /**
        *  \brief Save configuration of Dashboard
        **/
        void SaveDashboardConfiguration(MDatabaseDashboardConfiguration dashbaordPageConfiguration_);
        /**
        *  \brief Loads configuration of Startup
        **/
        MDatabaseStartupPageOptions LoadStartupPageConfiguration();

        /**
        *  \brief Save configuration of Startup
        **/
        void SaveStartupPageConfiguration(MDatabaseStartupPageOptions startupPageConfiguration_);



    
    /**
    *  \brief Loads configuration of Remote Scan Applet
    *  \exception REMOTE_SCANAPPLET_CONFIGURATION_DOES_NOT_EXIST
    **/
    BinaryData LoadRemoteScanAppletConfiguration();

    
    /**
    *  \brief Save configuration of Remote Scan Applet
    **/
    void SaveRemoteScanAppletConfiguration(BinaryData uploadedFile_);




    
    /**
    *  \brief Loads configuration of Signature
    **/
    MDatabaseSignatureOptions LoadSignatureConfiguration();

    
    /**
    *  \brief Save configuration of Signature
    **/
    void SaveSignatureConfiguration(MDatabaseSignatureOptions signatureConfiguration_);
    
        
    /**
    *  \brief Loads configuration of Scan
    **/
    MDatabaseScanOptions LoadScanConfiguration();

    
    /**
    *  \brief Save configuration of Scan
    **/
    void SaveScanConfiguration(MDatabaseScanOptions scanConfiguration_);



    
    /**
    *  \brief Loads configuration of LDAP User License from ini file
    **/
    MLDAPUserLicenseTypeConfiguration LoadLDAPUserLicenseConfiguration();
    
    /**
    *  \brief Saves the configuration of LDAP User License
    **/
    void SaveLDAPUserLicenseConfiguration(MLDAPUserLicenseTypeConfiguration ldapUserConfiguration_);
    
    

    /// <summary>
    /// Loads the stored configuration of one extension, selected by its code. The same code must be
    /// passed to SaveExtensionConfiguration so that the saved options replace this entry and not
    /// some other extension's.
    /// </summary>
    MExtensionConfiguration LoadExtensionConfiguration(MCode extensioncode_);
    /**
    *  \brief Saves the configuration of Extension
    **/
    void SaveExtensionConfiguration(MCode extensioncode_, MExtensionConfiguration extensionConfiguration_);

        /**
        *  \brief Loads binary configuration of the viewer
        **/
        BinaryData LoadIRISViewerConfiguration();




  } // end of interface TorroVan.Services.IConfigurationService

} // end of namespace TorroVan.Services
