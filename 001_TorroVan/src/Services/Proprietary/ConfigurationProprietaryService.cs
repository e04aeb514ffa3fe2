/*
 * Gives callers an IConfigurationService whose methods each delegate to the matching static
 * Configuration API method, so callers never pass the connection chosen at construction. Most
 * configuration areas are a Load that returns a typed options object and a Save that takes the
 * same type back. Mail-out also has a Clear, the remote scan applet and IRIS viewer settings
 * travel as BinaryData, and extension settings are addressed by an MCode. No state besides the
 * connection is kept and nothing is cached between calls. API results and exceptions reach the
 * caller unchanged.
 */
using Newtonsoft.Json.Linq;
using TorroVan.Types;
using TorroVan.Messages;

namespace TorroVan.Services.Proprietary
{
	/// <summary>
	/// Implements IConfigurationService by forwarding every call to the static
	/// TorroVan.Services.API.Configuration methods, adding the connection given at construction as
	/// the last argument.
	/// </summary>
	internal class ConfigurationProprietaryService : IConfigurationService
	{
		/// <summary>
		/// Set only in the constructor and never reassigned in this class, so an instance always
		/// uses the same connection; to use another connection, build another instance.
		/// </summary>
		private LowLevel.Connection dcc;
		/// <summary>
		/// No null check is done here, so whatever connection is given is handed on as is to each
		/// later API call.
		/// </summary>
		public ConfigurationProprietaryService(LowLevel.Connection dcc)
		{
			this.dcc = dcc;
		}
		
		/// <summary>
		/// Returns the API result directly without storing it, so two calls make two separate API
		/// calls.
		/// </summary>
		public MDatabaseTasksOptions LoadTasksConfiguration()
		{
			return TorroVan.Services.API.Configuration.LoadTasksConfiguration(dcc);
		}
		
		/// <summary>
		/// The caller's options object is handed on without checks; this method does no validation
		/// of its own.
		/// </summary>
		public void SaveTasksConfiguration(MDatabaseTasksOptions taskConfiguration_)
		{
			TorroVan.Services.API.Configuration.SaveTasksConfiguration(taskConfiguration_, dcc);
		}
		
		public MDatabaseScanAppletOptions LoadScanAppletConfiguration()
		{
			return TorroVan.Services.API.Configuration.LoadScanAppletConfiguration(dcc);
		}
		
		public void SaveScanAppletConfiguration(MDatabaseScanAppletOptions scanAppletConfiguration_)
		{
			TorroVan.Services.API.Configuration.SaveScanAppletConfiguration(scanAppletConfiguration_, dcc);
		}
		
		public MDatabaseMailOutOptions LoadMailOutConfiguration()
		{
			return TorroVan.Services.API.Configuration.LoadMailOutConfiguration(dcc);
		}
		
		public void SaveMailOutConfiguration(MDatabaseMailOutOptions mailOutConfiguration_)
		{
			TorroVan.Services.API.Configuration.SaveMailOutConfiguration(mailOutConfiguration_, dcc);
		}
		
		/// <summary>
		/// Mail-out is the only area here with a Clear, and the call takes no options object, only
		/// the connection.
		/// </summary>
		public void ClearMailOutConfiguration()
		{
			TorroVan.Services.API.Configuration.ClearMailOutConfiguration(dcc);
		}

		
		public MDatabaseOfficeIntegrationOptions LoadOfficeIntegrationConfiguration()
		{
			return TorroVan.Services.API.Configuration.LoadOfficeIntegrationConfiguration(dcc);
		}
		
		public void SaveOfficeIntegrationConfiguration(MDatabaseOfficeIntegrationOptions officeIntegrationConfiguration_)
		{
			TorroVan.Services.API.Configuration.SaveOfficeIntegrationConfiguration(officeIntegrationConfiguration_, dcc);
		}
		
		public MDatabaseQuickSearchOptions LoadQuickSearchConfiguration()
		{
			return TorroVan.Services.API.Configuration.LoadQuickSearchConfiguration(dcc);
		}
		
		public void SaveQuickSearchConfiguration(MDatabaseQuickSearchOptions quickSearchConfiguration_)
		{
			TorroVan.Services.API.Configuration.SaveQuickSearchConfiguration(quickSearchConfiguration_, dcc);
		}
		
		public MDatabaseLabelSearchOptions LoadLabelSearchConfiguration()
		{
			return TorroVan.Services.API.Configuration.LoadLabelSearchConfiguration(dcc);
		}
		
		public void SaveLabelSearchConfiguration(MDatabaseLabelSearchOptions labelSearchConfiguration_)
		{
			TorroVan.Services.API.Configuration.SaveLabelSearchConfiguration(labelSearchConfiguration_, dcc);
		}
		
		public MDatabaseViewerOptions LoadViewerConfiguration()
		{
			return TorroVan.Services.API.Configuration.LoadViewerConfiguration(dcc);
		}
		
		public void SaveViewerConfiguration(MDatabaseViewerOptions viewerConfiguration_)
		{
			TorroVan.Services.API.Configuration.SaveViewerConfiguration(viewerConfiguration_, dcc);
		}
		
		public MDatabaseWelcomePageConfiguration LoadWelcomePageConfiguration()
		{
			return TorroVan.Services.API.Configuration.LoadWelcomePageConfiguration(dcc);
		}
		
		public void SaveWelcomePageConfiguration(MDatabaseWelcomePageConfiguration welcomePageConfiguration_)
		{
			TorroVan.Services.API.Configuration.SaveWelcomePageConfiguration(welcomePageConfiguration_, dcc);
		}
		
		/// <summary>
		/// The load is named LoadDashboardPageConfiguration and the save
		/// SaveDashboardConfiguration, but both move MDatabaseDashboardConfiguration and act as one
		/// load/save pair.
		/// </summary>
		public MDatabaseDashboardConfiguration LoadDashboardPageConfiguration()
		{
			return TorroVan.Services.API.Configuration.LoadDashboardPageConfiguration(dcc);
		}
		
		public void SaveDashboardConfiguration(MDatabaseDashboardConfiguration dashbaordPageConfiguration_)
		{
			TorroVan.Services.API.Configuration.SaveDashboardConfiguration(dashbaordPageConfiguration_, dcc);
		}
		
		public MDatabaseStartupPageOptions LoadStartupPageConfiguration()
		{
			return TorroVan.Services.API.Configuration.LoadStartupPageConfiguration(dcc);
		}
		
		public void SaveStartupPageConfiguration(MDatabaseStartupPageOptions startupPageConfiguration_)
		{
			TorroVan.Services.API.Configuration.SaveStartupPageConfiguration(startupPageConfiguration_, dcc);
		}

		/// <summary>
		/// Remote scan applet settings come back as BinaryData rather than a typed options object,
		/// and this class does not inspect its content.
		/// </summary>
		public BinaryData LoadRemoteScanAppletConfiguration()
		{
			return TorroVan.Services.API.Configuration.LoadRemoteScanAppletConfiguration(dcc);
		}

		/// <summary>
		/// The uploaded BinaryData goes to the API unchanged, with no size or format check here.
		/// </summary>
		public void SaveRemoteScanAppletConfiguration(BinaryData uploadedFile_)
		{
			TorroVan.Services.API.Configuration.SaveRemoteScanAppletConfiguration(uploadedFile_, dcc);
		}

		public MDatabaseSignatureOptions LoadSignatureConfiguration()
		{
			return TorroVan.Services.API.Configuration.LoadSignatureConfiguration(dcc);
		}

		public void SaveSignatureConfiguration(MDatabaseSignatureOptions signatureConfiguration_)
		{
			TorroVan.Services.API.Configuration.SaveSignatureConfiguration(signatureConfiguration_, dcc);
		}

		public MDatabaseScanOptions LoadScanConfiguration()
		{
			return TorroVan.Services.API.Configuration.LoadScanConfiguration(dcc);
		}

		public void SaveScanConfiguration(MDatabaseScanOptions scanConfiguration_)
		{
			TorroVan.Services.API.Configuration.SaveScanConfiguration(scanConfiguration_, dcc);
		}

		public MLDAPUserLicenseTypeConfiguration LoadLDAPUserLicenseConfiguration()
		{
			return TorroVan.Services.API.Configuration.LoadLDAPUserLicenseConfiguration(dcc);
		}

		public void SaveLDAPUserLicenseConfiguration(MLDAPUserLicenseTypeConfiguration ldapUserConfiguration_)
		{
			TorroVan.Services.API.Configuration.SaveLDAPUserLicenseConfiguration(ldapUserConfiguration_, dcc);
		}

		/// <summary>
		/// The MCode selects which extension's configuration is requested.
		/// </summary>
		public MExtensionConfiguration LoadExtensionConfiguration(MCode extensioncode_)
		{
			return TorroVan.Services.API.Configuration.LoadExtensionConfiguration(extensioncode_,dcc);
		}

		/// <summary>
		/// The extension code comes first and the configuration second, followed by the connection.
		/// </summary>
		public void SaveExtensionConfiguration(MCode extensioncode_, MExtensionConfiguration extensionConfiguration_)
		{
			TorroVan.Services.API.Configuration.SaveExtensionConfiguration(extensioncode_, extensionConfiguration_, dcc);
		}

		/// <summary>
		/// This class only loads IRIS viewer settings and offers no save for them; like the remote
		/// scan applet, they arrive as BinaryData.
		/// </summary>
		public BinaryData LoadIRISViewerConfiguration()
		{
			return TorroVan.Services.API.Configuration.LoadIRISViewerConfiguration(dcc);
		}
	}
}
