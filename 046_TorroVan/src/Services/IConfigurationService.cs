using System.Collections.Generic;
using TorroVan.Messages;
using TorroVan.Types;

namespace TorroVan.Services
{
    /// <summary>
    /// Contract for the database options and configuration pages (viewer, scan, mail, themes, startup...).
    /// </summary>
    public interface IConfigurationService : IService
    {
        MDatabaseTasksOptions LoadTasksConfiguration();
        void SaveTasksConfiguration(MDatabaseTasksOptions pTaskConfiguration);
        MDatabaseScanAppletOptions LoadScanAppletConfiguration();
        void SaveScanAppletConfiguration(MDatabaseScanAppletOptions pScanAppletConfiguration);
        MDatabaseMailOutOptions LoadMailOutConfiguration();
        void SaveMailOutConfiguration(MDatabaseMailOutOptions pMailOutConfiguration);
        void ClearMailOutConfiguration();
        MDatabaseOfficeIntegrationOptions LoadOfficeIntegrationConfiguration();
        void SaveOfficeIntegrationConfiguration(MDatabaseOfficeIntegrationOptions pOfficeIntegrationConfiguration);
        MDatabaseQuickSearchOptions LoadQuickSearchConfiguration();
        void SaveQuickSearchConfiguration(MDatabaseQuickSearchOptions pQuickSearchConfiguration);
        MDatabaseLabelSearchOptions LoadLabelSearchConfiguration();
        void SaveLabelSearchConfiguration(MDatabaseLabelSearchOptions pLabelSearchConfiguration);
        MDatabaseViewerOptions LoadViewerConfiguration();
        void SaveViewerConfiguration(MDatabaseViewerOptions pViewerConfiguration);
        MDatabaseWelcomePageConfiguration LoadWelcomePageConfiguration();
        void SaveWelcomePageConfiguration(MDatabaseWelcomePageConfiguration pWelcomePageConfiguration);
        MDatabaseDashboardConfiguration LoadDashboardPageConfiguration();
        void SaveDashboardConfiguration(MDatabaseDashboardConfiguration pDashbaordPageConfiguration);
        MDatabaseStartupPageOptions LoadStartupPageConfiguration();
        void SaveStartupPageConfiguration(MDatabaseStartupPageOptions pStartupPageConfiguration);
        BinaryData LoadRemoteScanAppletConfiguration();
        void SaveRemoteScanAppletConfiguration(BinaryData pDataToUpload);
        MDatabaseSignatureOptions LoadSignatureConfiguration();
        void SaveSignatureConfiguration(MDatabaseSignatureOptions pSignatureConfiguration);
        MDatabaseScanOptions LoadScanConfiguration();
        void SaveScanConfiguration(MDatabaseScanOptions pScanConfiguration);
        MLDAPUserLicenseTypeConfiguration LoadLDAPUserLicenseConfiguration();
        void SaveLDAPUserLicenseConfiguration(MLDAPUserLicenseTypeConfiguration pLdapUserConfiguration);
    }
}

