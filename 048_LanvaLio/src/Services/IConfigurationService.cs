/*
 * Declares a configuration contract split into sections: tasks, scan applet, mail out, office
 * integration, quick search, label search, viewer, welcome page, dashboard, startup page, remote
 * scan applet, signature, scan, LDAP and extension. Each section has a load and a save, and the
 * save takes the same type the load returns, so a load, edit and save round trip needs no
 * conversion. Every operation has a synchronous form and a Task-returning async twin with the same
 * parameters. The remote scan applet section works with raw BinaryData or a local file path
 * instead of a typed options object, and extension settings are addressed by an MCode.
 */
using System.Threading.Tasks;
using LanvaLio.Messages;
using TorroVan.Types;

namespace LanvaLio.Services
{
    /// <summary>
    /// Extends IService, so any implementation can also be used wherever an IService is expected.
    /// </summary>
    public interface IConfigurationService : IService
    {

        //******************** Tasks ********************
        
        MDatabaseTasksOptions LoadTasksConfiguration();

        /// <summary>
        /// Async twin of LoadTasksConfiguration; awaiting it yields the same MDatabaseTasksOptions
        /// type that the synchronous call returns.
        /// </summary>
        Task<MDatabaseTasksOptions> LoadTasksConfigurationAsync();
        

        /// <summary>
        /// Takes the whole MDatabaseTasksOptions object, the same type LoadTasksConfiguration
        /// returns, so a loaded object can be edited and passed straight back.
        /// </summary>
        void SaveTasksConfiguration(MDatabaseTasksOptions pTaskConfiguration);

        /// <summary>
        /// Async twin of SaveTasksConfiguration with the same parameter.
        /// </summary>
        Task SaveTasksConfigurationAsync(MDatabaseTasksOptions pTaskConfiguration);
        

        //******************** Scan Applet ********************
        
        MDatabaseScanAppletOptions LoadScanAppletConfiguration();

        Task<MDatabaseScanAppletOptions> LoadScanAppletConfigurationAsync();
        

        void SaveScanAppletConfiguration(MDatabaseScanAppletOptions pScanAppletConfiguration);

        Task SaveScanAppletConfigurationAsync(MDatabaseScanAppletOptions pScanAppletConfiguration);
        

        //******************** Mail Out ********************

        MDatabaseMailOutOptions LoadMailOutConfiguration();

        Task<MDatabaseMailOutOptions> LoadMailOutConfigurationAsync();
        

        void SaveMailOutConfiguration(MDatabaseMailOutOptions pMailOutConfiguration);

        Task SaveMailOutConfigurationAsync(MDatabaseMailOutOptions pMailOutConfiguration);
        

        /// <summary>
        /// Mail out is the only section with a clear operation, and it takes no argument, so the
        /// caller cannot pick which part of the configuration is cleared.
        /// </summary>
        void ClearMailOutConfiguration();

        /// <summary>
        /// Async twin of ClearMailOutConfiguration; the returned Task carries no result.
        /// </summary>
        Task ClearMailOutConfigurationAsync();
        

        //******************** Office Integration ********************
        
        MDatabaseOfficeIntegrationOptions LoadOfficeIntegrationConfiguration();

        Task<MDatabaseOfficeIntegrationOptions> LoadOfficeIntegrationConfigurationAsync();
        

        void SaveOfficeIntegrationConfiguration(MDatabaseOfficeIntegrationOptions pOfficeIntegrationConfiguration);

        Task SaveOfficeIntegrationConfigurationAsync(MDatabaseOfficeIntegrationOptions pOfficeIntegrationConfiguration);
        


        //******************** Quick Search ********************

        MDatabaseQuickSearchOptions LoadQuickSearchConfiguration();

        Task<MDatabaseQuickSearchOptions> LoadQuickSearchConfigurationAsync();
        

        void SaveQuickSearchConfiguration(MDatabaseQuickSearchOptions pQuickSearchConfiguration);

        Task SaveQuickSearchConfigurationAsync(MDatabaseQuickSearchOptions pQuickSearchConfiguration);
        

        //******************** Label Search ********************
        
        MDatabaseLabelSearchOptions LoadLabelSearchConfiguration();

        Task<MDatabaseLabelSearchOptions> LoadLabelSearchConfigurationAsync();
        

        void SaveLabelSearchConfiguration(MDatabaseLabelSearchOptions pLabelSearchConfiguration);

        Task SaveLabelSearchConfigurationAsync(MDatabaseLabelSearchOptions pLabelSearchConfiguration);

        //******************** Viewer ********************
        MDatabaseViewerOptions LoadViewerConfiguration();

        Task<MDatabaseViewerOptions> LoadViewerConfigurationAsync();
        
        void SaveViewerConfiguration(MDatabaseViewerOptions pViewerConfiguration);

        Task SaveViewerConfigurationAsync(MDatabaseViewerOptions pViewerConfiguration);
        

        //******************** Welcome Page ********************
        
        MDatabaseWelcomePageConfiguration LoadWelcomePageConfiguration();

        Task<MDatabaseWelcomePageConfiguration> LoadWelcomePageConfigurationAsync();
        

        void SaveWelcomePageConfiguration(MDatabaseWelcomePageConfiguration pWelcomePageConfiguration);

        Task SaveWelcomePageConfigurationAsync(MDatabaseWelcomePageConfiguration pWelcomePageConfiguration);
        

        //******************** Dashboard Page ********************
        
        MDatabaseDashboardConfiguration LoadDashboardPageConfiguration();

        /// <summary>
        /// The loads are named DashboardPage, but the saves below are named
        /// SaveDashboardConfiguration; both sides use MDatabaseDashboardConfiguration, so they
        /// still pair up.
        /// </summary>
        Task<MDatabaseDashboardConfiguration> LoadDashboardPageConfigurationAsync();

        /// <summary>
        /// Takes the MDatabaseDashboardConfiguration that LoadDashboardPageConfiguration returns.
        /// </summary>
        void SaveDashboardConfiguration(MDatabaseDashboardConfiguration pDashbaordPageConfiguration);
        
        Task SaveDashboardConfigurationAsync(MDatabaseDashboardConfiguration pDashbaordPageConfiguration);


        //******************** Startup Page ********************
                
        MDatabaseStartupPageOptions LoadStartupPageConfiguration();

        Task<MDatabaseStartupPageOptions> LoadStartupPageConfigurationAsync();

        void SaveStartupPageConfiguration(MDatabaseStartupPageOptions pStartupPageConfiguration);

        Task SaveStartupPageConfigurationAsync(MDatabaseStartupPageOptions pStartupPageConfiguration);
        


        //******************** Remote Scan Applet ********************

        BinaryData LoadRemoteScanAppletConfiguration();

        /// <summary>
        /// Returns BinaryData rather than a typed options object, so this interface gives the bytes
        /// no structure and the caller must interpret them.
        /// </summary>
        Task<BinaryData> LoadRemoteScanAppletConfigurationAsync();
        

        /// <summary>
        /// Takes only a destination path and returns nothing, so the loaded data reach the caller
        /// only through that file.
        /// </summary>
        void LoadRemoteScanAppletConfigurationToFile(string pDestinationFile);

        Task LoadRemoteScanAppletConfigurationToFileAsync(string pDestinationFile);
        

        /// <summary>
        /// Upload counterpart of the BinaryData load; pDataToUpload is the raw payload, passed in
        /// the same form that LoadRemoteScanAppletConfiguration returns.
        /// </summary>
        void SaveRemoteScanAppletConfiguration(BinaryData pDataToUpload);

        Task SaveRemoteScanAppletConfigurationAsync(BinaryData pDataToUpload);
        

        /// <summary>
        /// The caller passes a path instead of a payload, which matches
        /// LoadRemoteScanAppletConfigurationToFile on the reading side.
        /// </summary>
        void SaveRemoteScanAppletConfigurationFromFile(string pFileToUpload);

        Task SaveRemoteScanAppletConfigurationFromFileAsync(string pFileToUpload);
        


        //******************** Signature ********************
        
        MDatabaseSignatureOptions LoadSignatureConfiguration();

        Task<MDatabaseSignatureOptions> LoadSignatureConfigurationAsync();
        

        void SaveSignatureConfiguration(MDatabaseSignatureOptions pSignatureConfiguration);

        Task SaveSignatureConfigurationAsync(MDatabaseSignatureOptions pSignatureConfiguration);
        

        //******************** Scan ********************

        MDatabaseScanOptions LoadScanConfiguration();

        Task<MDatabaseScanOptions> LoadScanConfigurationAsync();
        

        void SaveScanConfiguration(MDatabaseScanOptions pScanConfiguration);

        Task SaveScanConfigurationAsync(MDatabaseScanOptions pScanConfiguration);


        //******************** Ldap ********************
        
        MLDAPUserLicenseTypeConfiguration LoadLDAPUserLicenseConfiguration();

        /// <summary>
        /// The LDAP section uses MLDAPUserLicenseTypeConfiguration rather than one of the MDatabase
        /// option types used by the other sections.
        /// </summary>
        Task<MLDAPUserLicenseTypeConfiguration> LoadLDAPUserLicenseConfigurationAsync();
        
        void SaveLDAPUserLicenseConfiguration(MLDAPUserLicenseTypeConfiguration pLdapUserConfiguration);

        Task SaveLDAPUserLicenseConfigurationAsync(MLDAPUserLicenseTypeConfiguration pLdapUserConfiguration);
        


        //******************** Extension ********************

        MExtensionConfiguration LoadExtensionConfiguration(MCode pExtensioncode);

        /// <summary>
        /// Extension settings are loaded one extension at a time, and the MCode argument picks
        /// which one.
        /// </summary>
        Task<MExtensionConfiguration> LoadExtensionConfigurationAsync(MCode pExtensioncode);
        

        /// <summary>
        /// The MCode names the extension these settings belong to, so it should be the code that
        /// was given to LoadExtensionConfiguration for the same extension.
        /// </summary>
        void SaveExtensionConfiguration(MCode pExtensioncode, MExtensionConfiguration pExtensionConfiguration);

        /// <summary>
        /// Async twin of SaveExtensionConfiguration, taking the same code and settings in the same
        /// order.
        /// </summary>
        Task SaveExtensionConfigurationAsync(MCode pExtensioncode, MExtensionConfiguration pExtensionConfiguration);
        
    }
}
