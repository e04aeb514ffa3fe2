/*
 * Forwards every load and save of database-level configuration, plus extension settings, scan
 * applet files and the license-type setting, to the wrapped IConfigurationService with arguments
 * and results unchanged. No value is held between calls, so a save followed by a load goes to the
 * backend both times. For the same reason, the pairs need no particular calling order here.
 */
using TorroVan.Messages;
using TorroVan.Types;

namespace TorroVan.Services.Cache
{
	/// <summary>
	/// With no access modifier the class is internal, so only code in the same assembly can
	/// construct it.
	/// </summary>
	class PresentationConfigurationService : IConfigurationService
	{
		/// <summary>
		/// This is the only field. The constructor stores it without a check, so a null service
		/// fails at the first forwarded call.
		/// </summary>
		private IConfigurationService configurationService;

		public PresentationConfigurationService(IConfigurationService configurationService)
		{
			this.configurationService = configurationService;
		}

		public MDatabaseMailOutOptions LoadMailOutConfiguration()
		{
			return configurationService.LoadMailOutConfiguration();
		}

		public void SaveMailOutConfiguration(MDatabaseMailOutOptions tmpparammailOutConfiguration)
		{
			configurationService.SaveMailOutConfiguration(tmpparammailOutConfiguration);
		}

		public MDatabaseTasksOptions LoadTasksConfiguration()
		{
			return configurationService.LoadTasksConfiguration();
		}

		public void SaveTasksConfiguration(MDatabaseTasksOptions tasksOptions)
		{
			configurationService.SaveTasksConfiguration(tasksOptions);
		}

		public MDatabaseOfficeIntegrationOptions LoadOfficeIntegrationConfiguration()
		{
			return configurationService.LoadOfficeIntegrationConfiguration();
		}

		public void SaveOfficeIntegrationConfiguration(MDatabaseOfficeIntegrationOptions tmpparamofficeIntegrationConfiguration)
		{
			configurationService.SaveOfficeIntegrationConfiguration(tmpparamofficeIntegrationConfiguration);
		}

		public MDatabaseQuickSearchOptions LoadQuickSearchConfiguration()
		{
			return configurationService.LoadQuickSearchConfiguration();
		}

		public void SaveQuickSearchConfiguration(MDatabaseQuickSearchOptions tmpparamquickSearchConfiguration)
		{
			configurationService.SaveQuickSearchConfiguration(tmpparamquickSearchConfiguration);
		}

		public MDatabaseViewerOptions LoadViewerConfiguration()
		{
			return configurationService.LoadViewerConfiguration();
		}

		public void SaveViewerConfiguration(MDatabaseViewerOptions tmpparamviewerConfiguration)
		{
			configurationService.SaveViewerConfiguration(tmpparamviewerConfiguration);
		}

		public MDatabaseWelcomePageConfiguration LoadWelcomePageConfiguration()
		{
			return configurationService.LoadWelcomePageConfiguration();
		}

		public void SaveWelcomePageConfiguration(MDatabaseWelcomePageConfiguration tmpparamwelcomePageConfiguration)
		{
			configurationService.SaveWelcomePageConfiguration(tmpparamwelcomePageConfiguration);
		}

		/// <summary>
		/// No state here is reset: the mail-out settings are cleared only in the wrapped service,
		/// and the next LoadMailOutConfiguration returns whatever that service then gives.
		/// </summary>
		public void ClearMailOutConfiguration()
		{
			configurationService.ClearMailOutConfiguration();
		}

		public MDatabaseStartupPageOptions LoadStartupPageConfiguration()
		{
			return configurationService.LoadStartupPageConfiguration();
		}

		public void SaveStartupPageConfiguration(MDatabaseStartupPageOptions startupPageConfiguration)
		{
			configurationService.SaveStartupPageConfiguration(startupPageConfiguration);
		}

		public MDatabaseLabelSearchOptions LoadLabelSearchConfiguration()
		{
			return configurationService.LoadLabelSearchConfiguration();
		}

		public void SaveLabelSearchConfiguration(MDatabaseLabelSearchOptions labelSearchConfiguration)
		{
			configurationService.SaveLabelSearchConfiguration(labelSearchConfiguration);
		}

		/// <summary>
		/// Extension settings are keyed by extension code, so each extension's configuration is
		/// saved and loaded separately through the same pair.
		/// </summary>
		public void SaveExtensionConfiguration(MCode extensionCode, MExtensionConfiguration extensionConfiguration)
		{
			configurationService.SaveExtensionConfiguration(extensionCode, extensionConfiguration);
		}

		public MExtensionConfiguration LoadExtensionConfiguration(MCode extensionCode)
		{
			return configurationService.LoadExtensionConfiguration(extensionCode);
		}

		public void SaveScanAppletConfiguration(MDatabaseScanAppletOptions scanAppletConfiguration)
		{
			configurationService.SaveScanAppletConfiguration(scanAppletConfiguration);
		}

		public MDatabaseScanAppletOptions LoadScanAppletConfiguration()
		{
			return configurationService.LoadScanAppletConfiguration();
		}

		/// <summary>
		/// The uploaded file is forwarded as raw BinaryData, and its load returns BinaryData rather
		/// than a typed options object like the scan applet options above.
		/// </summary>
		public void SaveRemoteScanAppletConfiguration(BinaryData uploadedFile)
		{
			configurationService.SaveRemoteScanAppletConfiguration(uploadedFile);
		}

		public BinaryData LoadRemoteScanAppletConfiguration()
		{
			return configurationService.LoadRemoteScanAppletConfiguration();
		}

		public void SaveSignatureConfiguration(MDatabaseSignatureOptions options)
		{
			configurationService.SaveSignatureConfiguration(options);
		}

		public MDatabaseSignatureOptions LoadSignatureConfiguration()
		{
			return configurationService.LoadSignatureConfiguration();
		}

		public MDatabaseDashboardConfiguration LoadDashboardPageConfiguration()
		{
			return configurationService.LoadDashboardPageConfiguration();
		}

		/// <summary>
		/// This saves what LoadDashboardPageConfiguration reads; the two names differ, but both use
		/// the same MDatabaseDashboardConfiguration type.
		/// </summary>
		public void SaveDashboardConfiguration(MDatabaseDashboardConfiguration dashbaordPageConfiguration)
		{
			configurationService.SaveDashboardConfiguration(dashbaordPageConfiguration);
		}

		public void SaveLDAPUserLicenseConfiguration(MLDAPUserLicenseTypeConfiguration ldapUserConfiguration)
		{
			configurationService.SaveLDAPUserLicenseConfiguration(ldapUserConfiguration);
		}

		public MLDAPUserLicenseTypeConfiguration LoadLDAPUserLicenseConfiguration()
		{
			return configurationService.LoadLDAPUserLicenseConfiguration();
		}

		/// <summary>
		/// Only a load exists for this setting here; no matching save is offered.
		/// </summary>
		public BinaryData LoadIRISViewerConfiguration()
		{
			return configurationService.LoadIRISViewerConfiguration();
		}

                /// <summary>
                /// These scan options are distinct from the scan applet options above: they use
                /// MDatabaseScanOptions with their own load and save pair.
                /// </summary>
                public MDatabaseScanOptions LoadScanConfiguration()
		{
                    return configurationService.LoadScanConfiguration();
                }

                public void SaveScanConfiguration(MDatabaseScanOptions scanConfiguration_)
		{
                    configurationService.SaveScanConfiguration(scanConfiguration_);
                }
    }
}
