/*
 * Passes configuration reads and writes through to a wrapped configuration service, one method per
 * setting group: mail out, tasks, office integration, quick search, viewer, welcome page, startup
 * page, label search, scan applet, remote scan applet, signature, dashboard, LDAP user license and
 * scan. Each Load returns the inner service's object as it is, and each Save hands the given
 * object over and returns nothing. No cache is kept, so a Load right after a Save reads through
 * the inner service.
 */
using TorroVan.Types;
using TorroVan.Messages;

namespace TorroVan.Services.Cache
{
    /// <summary>
    /// Having no access modifier, the class is internal and can only be built from within its own
    /// assembly; callers elsewhere see only IConfigurationService.
    /// </summary>
    class PresentationConfigurationService : IConfigurationService
    {
        /// <summary>
        /// Set once in the constructor and used by every method.
        /// </summary>
        private IConfigurationService configurationService;
        public PresentationConfigurationService(IConfigurationService configurationService)
        {
            this.configurationService = configurationService;
        }
        /// <summary>
        /// Each Load and Save pair in this class uses the same type in both directions, so a loaded
        /// object can, type-wise, be changed and handed back to the matching Save.
        /// </summary>
        public MDatabaseMailOutOptions LoadMailOutConfiguration()
        {
            return this.configurationService.LoadMailOutConfiguration();
        }
        public void SaveMailOutConfiguration(MDatabaseMailOutOptions tmpparammailOutConfiguration)
        {
            this.configurationService.SaveMailOutConfiguration(tmpparammailOutConfiguration);
        }
        public MDatabaseTasksOptions LoadTasksConfiguration()
        {
            return this.configurationService.LoadTasksConfiguration();
        }
        public void SaveTasksConfiguration(MDatabaseTasksOptions tasksOptions)
        {
            this.configurationService.SaveTasksConfiguration(tasksOptions);
        }
        public MDatabaseOfficeIntegrationOptions LoadOfficeIntegrationConfiguration()
        {
            return this.configurationService.LoadOfficeIntegrationConfiguration();
        }
        public void SaveOfficeIntegrationConfiguration(MDatabaseOfficeIntegrationOptions tmpparamofficeIntegrationConfiguration)
        {
            this.configurationService.SaveOfficeIntegrationConfiguration(tmpparamofficeIntegrationConfiguration);
        }
        public MDatabaseQuickSearchOptions LoadQuickSearchConfiguration()
        {
            return this.configurationService.LoadQuickSearchConfiguration();
        }
        public void SaveQuickSearchConfiguration(MDatabaseQuickSearchOptions tmpparamquickSearchConfiguration)
        {
            this.configurationService.SaveQuickSearchConfiguration(tmpparamquickSearchConfiguration);
        }
        public MDatabaseViewerOptions LoadViewerConfiguration()
        {
            return this.configurationService.LoadViewerConfiguration();
        }
        public void SaveViewerConfiguration(MDatabaseViewerOptions tmpparamviewerConfiguration)
        {
            this.configurationService.SaveViewerConfiguration(tmpparamviewerConfiguration);
        }
        public MDatabaseWelcomePageConfiguration LoadWelcomePageConfiguration()
        {
            return this.configurationService.LoadWelcomePageConfiguration();
        }
        public void SaveWelcomePageConfiguration(MDatabaseWelcomePageConfiguration tmpparamwelcomePageConfiguration)
        {
            this.configurationService.SaveWelcomePageConfiguration(tmpparamwelcomePageConfiguration);
        }        
        /// <summary>
        /// Mail out is the only group with a Clear call; it takes no argument and forwards without
        /// any prior load.
        /// </summary>
        public void ClearMailOutConfiguration()
        {
            this.configurationService.ClearMailOutConfiguration();
        }
        public MDatabaseStartupPageOptions LoadStartupPageConfiguration()
        {
            return this.configurationService.LoadStartupPageConfiguration();
        }
        public void SaveStartupPageConfiguration(MDatabaseStartupPageOptions startupPageConfiguration)
        {
            this.configurationService.SaveStartupPageConfiguration(startupPageConfiguration);
        }
        public MDatabaseLabelSearchOptions LoadLabelSearchConfiguration()
        {
            return this.configurationService.LoadLabelSearchConfiguration();
        }
        public void SaveLabelSearchConfiguration(MDatabaseLabelSearchOptions labelSearchConfiguration)
        {
            this.configurationService.SaveLabelSearchConfiguration(labelSearchConfiguration);
        }
        public void SaveScanAppletConfiguration(MDatabaseScanAppletOptions scanAppletConfiguration)
        {
            this.configurationService.SaveScanAppletConfiguration(scanAppletConfiguration);
        }
        public MDatabaseScanAppletOptions LoadScanAppletConfiguration()
        {
            return this.configurationService.LoadScanAppletConfiguration();
        }
        /// <summary>
        /// Unlike the other groups, the remote scan applet configuration travels as raw BinaryData,
        /// such as an uploaded file, rather than as an options object.
        /// </summary>
        public void SaveRemoteScanAppletConfiguration(BinaryData uploadedFile)
        {
            this.configurationService.SaveRemoteScanAppletConfiguration(uploadedFile);
        }
        /// <summary>
        /// Returns the BinaryData as the inner service gives it, with no parsing here.
        /// </summary>
        public BinaryData LoadRemoteScanAppletConfiguration()
        {
            return this.configurationService.LoadRemoteScanAppletConfiguration();
        }
        public void SaveSignatureConfiguration(MDatabaseSignatureOptions options)
        {
            this.configurationService.SaveSignatureConfiguration(options);
        }
        public MDatabaseSignatureOptions LoadSignatureConfiguration()
        {
            return this.configurationService.LoadSignatureConfiguration();
        }
        public MDatabaseDashboardConfiguration LoadDashboardPageConfiguration()
        {
            return this.configurationService.LoadDashboardPageConfiguration();
        }
        /// <summary>
        /// The dashboard save is named SaveDashboardConfiguration while its load is
        /// LoadDashboardPageConfiguration; both use MDatabaseDashboardConfiguration.
        /// </summary>
        public void SaveDashboardConfiguration(MDatabaseDashboardConfiguration dashbaordPageConfiguration)
        {
            this.configurationService.SaveDashboardConfiguration(dashbaordPageConfiguration);
        }
        /// <summary>
        /// The LDAP user license group uses MLDAPUserLicenseTypeConfiguration rather than an
        /// MDatabase options type.
        /// </summary>
        public void SaveLDAPUserLicenseConfiguration(MLDAPUserLicenseTypeConfiguration ldapUserConfiguration)
        {
            this.configurationService.SaveLDAPUserLicenseConfiguration(ldapUserConfiguration);
        }
        public MLDAPUserLicenseTypeConfiguration LoadLDAPUserLicenseConfiguration()
        {
            return this.configurationService.LoadLDAPUserLicenseConfiguration();
        }
        public MDatabaseScanOptions LoadScanConfiguration()
        {
            return this.configurationService.LoadScanConfiguration();
        }
        public void SaveScanConfiguration(MDatabaseScanOptions scanConfiguration_)
        {
            this.configurationService.SaveScanConfiguration(scanConfiguration_);
        }
    }
}
