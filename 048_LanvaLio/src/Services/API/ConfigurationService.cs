/*
 * Reads and writes database configuration sections over an injected connection, one section per
 * route under /database/code({database})/configuration. Most sections follow the same pattern: a
 * GET that decodes an options message and a PUT that sends the whole message back to the same
 * route. Each operation has a blocking form and a Task form. The mail-out section can also be
 * cleared with a DELETE. The remote scan application section moves raw binary data, and its file
 * helpers check the path, create a missing target folder, and keep the data alive until the copy
 * or upload ends. Extension settings are addressed by an extension code in the route.
 */
using System;
using System.IO;
using System.Threading.Tasks;

using LanvaLio.Connection;
using LanvaLio.Messages;
using TorroVan.Types;



namespace LanvaLio.Services.API
{
    /// <summary>
    /// Holds no state besides the connection, so each call is an independent request and load and
    /// save calls can be made in any order.
    /// </summary>
    internal sealed class ConfigurationService : IConfigurationService
    {
        /// <summary>
        /// The connection is stored as given; a null connection fails only when a request is first
        /// sent.
        /// </summary>
        public ConfigurationService(IConnection pConnection)
        {
            Connection = pConnection;
        }


        public IConnection Connection { get; }




        /// <summary>
        /// The route holds only the {database} placeholder, which is why the path and query name
        /// and value arrays are all empty.
        /// </summary>
        public MDatabaseTasksOptions LoadTasksConfiguration()
        {
            return Connection.SendGet<MDatabaseTasksOptions>("/database/code({database})/configuration/task", new string[0], new IMessage[0], new string[0], new IMessage[0]);
        }


        public Task<MDatabaseTasksOptions> LoadTasksConfigurationAsync()
        {
            return Connection.SendGetAsync<MDatabaseTasksOptions>("/database/code({database})/configuration/task", new string[0], new IMessage[0], new string[0], new IMessage[0]);
        }



        /// <summary>
        /// Sends the whole options message as the PUT body; the blocking form discards the reply
        /// typed as object.
        /// </summary>
        public void SaveTasksConfiguration(MDatabaseTasksOptions pTaskConfiguration)
        {
            Connection.SendPut<object>("/database/code({database})/configuration/task", new string[0], new IMessage[0], pTaskConfiguration);
        }


        /// <summary>
        /// Returns the connection's task as a plain Task, so the reply value is not exposed to
        /// callers.
        /// </summary>
        public Task SaveTasksConfigurationAsync(MDatabaseTasksOptions pTaskConfiguration)
        {
            return Connection.SendPutAsync<object>("/database/code({database})/configuration/task", new string[0], new IMessage[0], pTaskConfiguration);
        }



        /// <summary>
        /// The scan applet section uses the "scanapplication" route segment for both its load and
        /// its save.
        /// </summary>
        public MDatabaseScanAppletOptions LoadScanAppletConfiguration()
        {
            return Connection.SendGet<MDatabaseScanAppletOptions>("/database/code({database})/configuration/scanapplication", new string[0], new IMessage[0], new string[0], new IMessage[0]);
        }


        public Task<MDatabaseScanAppletOptions> LoadScanAppletConfigurationAsync()
        {
            return Connection.SendGetAsync<MDatabaseScanAppletOptions>("/database/code({database})/configuration/scanapplication", new string[0], new IMessage[0], new string[0], new IMessage[0]);
        }



        public void SaveScanAppletConfiguration(MDatabaseScanAppletOptions pScanAppletConfiguration)
        {
            Connection.SendPut<object>("/database/code({database})/configuration/scanapplication", new string[0], new IMessage[0], pScanAppletConfiguration);
        }


        public Task SaveScanAppletConfigurationAsync(MDatabaseScanAppletOptions pScanAppletConfiguration)
        {
            return Connection.SendPutAsync<object>("/database/code({database})/configuration/scanapplication", new string[0], new IMessage[0], pScanAppletConfiguration);
        }



        /// <summary>
        /// Mail-out settings use the same GET and PUT pattern on their route, and they can also be
        /// cleared with the delete methods below.
        /// </summary>
        public MDatabaseMailOutOptions LoadMailOutConfiguration()
        {
            return Connection.SendGet<MDatabaseMailOutOptions>("/database/code({database})/configuration/mailout", new string[0], new IMessage[0], new string[0], new IMessage[0]);
        }


        public Task<MDatabaseMailOutOptions> LoadMailOutConfigurationAsync()
        {
            return Connection.SendGetAsync<MDatabaseMailOutOptions>("/database/code({database})/configuration/mailout", new string[0], new IMessage[0], new string[0], new IMessage[0]);
        }



        public void SaveMailOutConfiguration(MDatabaseMailOutOptions pMailOutConfiguration)
        {
            Connection.SendPut<object>("/database/code({database})/configuration/mailout", new string[0], new IMessage[0], pMailOutConfiguration);
        }


        public Task SaveMailOutConfigurationAsync(MDatabaseMailOutOptions pMailOutConfiguration)
        {
            return Connection.SendPutAsync<object>("/database/code({database})/configuration/mailout", new string[0], new IMessage[0], pMailOutConfiguration);
        }



        /// <summary>
        /// Mail-out is the only section in this class with a DELETE, sent to the same route that
        /// load and save use and with no body.
        /// </summary>
        public void ClearMailOutConfiguration()
        {
            Connection.SendDelete<object>("/database/code({database})/configuration/mailout", new string[0], new IMessage[0]);
        }


        public Task ClearMailOutConfigurationAsync()
        {
            return Connection.SendDeleteAsync<object>("/database/code({database})/configuration/mailout", new string[0], new IMessage[0]);
        }



        /// <summary>
        /// Office integration settings follow the same load and save pattern on their own route
        /// segment.
        /// </summary>
        public MDatabaseOfficeIntegrationOptions LoadOfficeIntegrationConfiguration()
        {
            return Connection.SendGet<MDatabaseOfficeIntegrationOptions>("/database/code({database})/configuration/officeintegration", new string[0], new IMessage[0], new string[0], new IMessage[0]);
        }


        public Task<MDatabaseOfficeIntegrationOptions> LoadOfficeIntegrationConfigurationAsync()
        {
            return Connection.SendGetAsync<MDatabaseOfficeIntegrationOptions>("/database/code({database})/configuration/officeintegration", new string[0], new IMessage[0], new string[0], new IMessage[0]);
        }



        public void SaveOfficeIntegrationConfiguration(MDatabaseOfficeIntegrationOptions pOfficeIntegrationConfiguration)
        {
            Connection.SendPut<object>("/database/code({database})/configuration/officeintegration", new string[0], new IMessage[0], pOfficeIntegrationConfiguration);
        }


        public Task SaveOfficeIntegrationConfigurationAsync(MDatabaseOfficeIntegrationOptions pOfficeIntegrationConfiguration)
        {
            return Connection.SendPutAsync<object>("/database/code({database})/configuration/officeintegration", new string[0], new IMessage[0], pOfficeIntegrationConfiguration);
        }



        /// <summary>
        /// Quick search and label search each have a separate route and options type, so saving one
        /// does not send the other.
        /// </summary>
        public MDatabaseQuickSearchOptions LoadQuickSearchConfiguration()
        {
            return Connection.SendGet<MDatabaseQuickSearchOptions>("/database/code({database})/configuration/quicksearch", new string[0], new IMessage[0], new string[0], new IMessage[0]);
        }


        public Task<MDatabaseQuickSearchOptions> LoadQuickSearchConfigurationAsync()
        {
            return Connection.SendGetAsync<MDatabaseQuickSearchOptions>("/database/code({database})/configuration/quicksearch", new string[0], new IMessage[0], new string[0], new IMessage[0]);
        }



        public void SaveQuickSearchConfiguration(MDatabaseQuickSearchOptions pQuickSearchConfiguration)
        {
            Connection.SendPut<object>("/database/code({database})/configuration/quicksearch", new string[0], new IMessage[0], pQuickSearchConfiguration);
        }


        public Task SaveQuickSearchConfigurationAsync(MDatabaseQuickSearchOptions pQuickSearchConfiguration)
        {
            return Connection.SendPutAsync<object>("/database/code({database})/configuration/quicksearch", new string[0], new IMessage[0], pQuickSearchConfiguration);
        }



        public MDatabaseLabelSearchOptions LoadLabelSearchConfiguration()
        {
            return Connection.SendGet<MDatabaseLabelSearchOptions>("/database/code({database})/configuration/labelsearch", new string[0], new IMessage[0], new string[0], new IMessage[0]);
        }


        public Task<MDatabaseLabelSearchOptions> LoadLabelSearchConfigurationAsync()
        {
            return Connection.SendGetAsync<MDatabaseLabelSearchOptions>("/database/code({database})/configuration/labelsearch", new string[0], new IMessage[0], new string[0], new IMessage[0]);
        }



        public void SaveLabelSearchConfiguration(MDatabaseLabelSearchOptions pLabelSearchConfiguration)
        {
            Connection.SendPut<object>("/database/code({database})/configuration/labelsearch", new string[0], new IMessage[0], pLabelSearchConfiguration);
        }


        public Task SaveLabelSearchConfigurationAsync(MDatabaseLabelSearchOptions pLabelSearchConfiguration)
        {
            return Connection.SendPutAsync<object>("/database/code({database})/configuration/labelsearch", new string[0], new IMessage[0], pLabelSearchConfiguration);
        }



        /// <summary>
        /// The viewer options load and save in the same way as the sections above.
        /// </summary>
        public MDatabaseViewerOptions LoadViewerConfiguration()
        {
            return Connection.SendGet<MDatabaseViewerOptions>("/database/code({database})/configuration/viewer", new string[0], new IMessage[0], new string[0], new IMessage[0]);
        }


        public Task<MDatabaseViewerOptions> LoadViewerConfigurationAsync()
        {
            return Connection.SendGetAsync<MDatabaseViewerOptions>("/database/code({database})/configuration/viewer", new string[0], new IMessage[0], new string[0], new IMessage[0]);
        }



		public void SaveViewerConfiguration(MDatabaseViewerOptions pViewerConfiguration)
		{
			Connection.SendPut<object>("/database/code({database})/configuration/viewer", new string[0], new IMessage[0], pViewerConfiguration);
		}

		
        public Task SaveViewerConfigurationAsync(MDatabaseViewerOptions pViewerConfiguration)
		{
			return Connection.SendPutAsync<object>("/database/code({database})/configuration/viewer", new string[0], new IMessage[0], pViewerConfiguration);
		}



		/// <summary>
		/// Welcome page settings use a configuration type rather than an options type, but the GET
		/// and PUT pattern is the same.
		/// </summary>
		public MDatabaseWelcomePageConfiguration LoadWelcomePageConfiguration()
		{
			return Connection.SendGet<MDatabaseWelcomePageConfiguration>("/database/code({database})/configuration/welcomepage", new string[0], new IMessage[0], new string[0], new IMessage[0]);
		}


		public Task<MDatabaseWelcomePageConfiguration> LoadWelcomePageConfigurationAsync()
		{
			return Connection.SendGetAsync<MDatabaseWelcomePageConfiguration>("/database/code({database})/configuration/welcomepage", new string[0], new IMessage[0], new string[0], new IMessage[0]);
		}



		public void SaveWelcomePageConfiguration(MDatabaseWelcomePageConfiguration pWelcomePageConfiguration)
		{
			Connection.SendPut<object>("/database/code({database})/configuration/welcomepage", new string[0], new IMessage[0], pWelcomePageConfiguration);
		}


		public Task SaveWelcomePageConfigurationAsync(MDatabaseWelcomePageConfiguration pWelcomePageConfiguration)
		{
			return Connection.SendPutAsync<object>("/database/code({database})/configuration/welcomepage", new string[0], new IMessage[0], pWelcomePageConfiguration);
		}



		/// <summary>
		/// The load method carries "Page" in its name and the save method does not, yet both use
		/// the "dashboardpage" route and the same message type.
		/// </summary>
		public MDatabaseDashboardConfiguration LoadDashboardPageConfiguration()
		{
			return Connection.SendGet<MDatabaseDashboardConfiguration>("/database/code({database})/configuration/dashboardpage", new string[0], new IMessage[0], new string[0], new IMessage[0]);
		}


		public Task<MDatabaseDashboardConfiguration> LoadDashboardPageConfigurationAsync()
		{
			return Connection.SendGetAsync<MDatabaseDashboardConfiguration>("/database/code({database})/configuration/dashboardpage", new string[0], new IMessage[0], new string[0], new IMessage[0]);
		}



		public void SaveDashboardConfiguration(MDatabaseDashboardConfiguration pDashbaordPageConfiguration)
		{
			Connection.SendPut<object>("/database/code({database})/configuration/dashboardpage", new string[0], new IMessage[0], pDashbaordPageConfiguration);
		}


		public Task SaveDashboardConfigurationAsync(MDatabaseDashboardConfiguration pDashbaordPageConfiguration)
		{
			return Connection.SendPutAsync<object>("/database/code({database})/configuration/dashboardpage", new string[0], new IMessage[0], pDashbaordPageConfiguration);
		}



		/// <summary>
		/// Startup page settings follow the same load and save pattern on their route.
		/// </summary>
		public MDatabaseStartupPageOptions LoadStartupPageConfiguration()
        {
            return Connection.SendGet<MDatabaseStartupPageOptions>("/database/code({database})/configuration/startuppage", new string[0], new IMessage[0], new string[0], new IMessage[0]);
        }


        public Task<MDatabaseStartupPageOptions> LoadStartupPageConfigurationAsync()
        {
            return Connection.SendGetAsync<MDatabaseStartupPageOptions>("/database/code({database})/configuration/startuppage", new string[0], new IMessage[0], new string[0], new IMessage[0]);
        }



        public void SaveStartupPageConfiguration(MDatabaseStartupPageOptions pStartupPageConfiguration)
        {
            Connection.SendPut<object>("/database/code({database})/configuration/startuppage", new string[0], new IMessage[0], pStartupPageConfiguration);
        }


        public Task SaveStartupPageConfigurationAsync(MDatabaseStartupPageOptions pStartupPageConfiguration)
        {
            return Connection.SendPutAsync<object>("/database/code({database})/configuration/startuppage", new string[0], new IMessage[0], pStartupPageConfiguration);
        }



        /// <summary>
        /// Returns the raw BinaryData for the remote scan application section without disposing it,
        /// so the caller owns it and should dispose it, as the file helper below does.
        /// </summary>
        public BinaryData LoadRemoteScanAppletConfiguration()
        {
            return Connection.SendGet<BinaryData>("/database/code({database})/configuration/remotescanapplication", new string[0], new IMessage[0], new string[0], new IMessage[0]);
        }


        /// <summary>
        /// Validates the path before any request, so a null, empty or whitespace name throws
        /// ArgumentException and no download is made.
        /// </summary>
        public void LoadRemoteScanAppletConfigurationToFile(string pDestinationFile)
        {
            if (String.IsNullOrWhiteSpace(pDestinationFile))
            {
                throw new ArgumentException("Destination file name is null or empty", nameof(pDestinationFile));
            }

            // The using block disposes the downloaded data after the copy, and also when directory
            // creation or the copy throws.
            using (var data = LoadRemoteScanAppletConfiguration())
            {
                // For a path such as C:\out\cfg.bin this yields C:\out; for a bare name such as
                // cfg.bin it yields an empty string, so no folder is created and the file lands in
                // the current directory.
                var dir = Path.GetDirectoryName(pDestinationFile);
                // Directory.CreateDirectory also builds any missing parent folders, so a nested
                // target path works in one call.
                if (!String.IsNullOrWhiteSpace(dir) && !Directory.Exists(dir))
                {
                    Directory.CreateDirectory(dir);
                }

                // Writes the downloaded content to the destination path; this happens after the
                // folder check, so the write does not fail on a missing directory.
                data.CopyToUnmanagedFile(pDestinationFile);
            }
        }


        /// <summary>
        /// Task form of the binary load; the returned data must still be disposed by whoever awaits
        /// it.
        /// </summary>
        public Task<BinaryData> LoadRemoteScanAppletConfigurationAsync()
        {
            return Connection.SendGetAsync<BinaryData>("/database/code({database})/configuration/remotescanapplication", new string[0], new IMessage[0], new string[0], new IMessage[0]);
        }


        /// <summary>
        /// Because the method is async, an invalid path does not throw at the call site; the
        /// ArgumentException faults the returned Task and surfaces when it is awaited.
        /// </summary>
        public async Task LoadRemoteScanAppletConfigurationToFileAsync(string pDestinationFile)
        {
            if (String.IsNullOrWhiteSpace(pDestinationFile))
            {
                throw new ArgumentException("Destination file name is null or empty", nameof(pDestinationFile));
            }

            // The await finishes the download before the using block begins, so the data is
            // disposed only after the file copy inside it.
            using (var data = await LoadRemoteScanAppletConfigurationAsync())
            {
                var dir = Path.GetDirectoryName(pDestinationFile);
                if (!String.IsNullOrWhiteSpace(dir) && !Directory.Exists(dir))
                {
                    Directory.CreateDirectory(dir);
                }

                data.CopyToUnmanagedFile(pDestinationFile);
            }
        }



        /// <summary>
        /// Uses the file variant of PUT, which sends the BinaryData as the body instead of a
        /// serialized options message.
        /// </summary>
        public void SaveRemoteScanAppletConfiguration(BinaryData pDataToUpload)
        {
            Connection.SendPutFile<object>("/database/code({database})/configuration/remotescanapplication", new string[0], new IMessage[0], pDataToUpload);
        }


        /// <summary>
        /// The checks run in order: a blank name gives ArgumentException, then a missing file gives
        /// FileNotFoundException carrying the path, both before any data is opened or sent.
        /// </summary>
        public void SaveRemoteScanAppletConfigurationFromFile(string pFileToUpload)
        {
            if (String.IsNullOrWhiteSpace(pFileToUpload))
            {
                throw new ArgumentException("File name to upload is null or empty", nameof(pFileToUpload));
            }

            if (!File.Exists(pFileToUpload))
            {
                throw new FileNotFoundException("File to upload not found", pFileToUpload);
            }

            // The BinaryData built from the file is disposed only after the blocking upload
            // returns.
            using (var bd = new BinaryData(pFileToUpload, false))
            {
                SaveRemoteScanAppletConfiguration(bd);
            }
        }


        /// <summary>
        /// The caller keeps ownership of pDataToUpload and must not dispose it until the returned
        /// task completes.
        /// </summary>
        public Task SaveRemoteScanAppletConfigurationAsync(BinaryData pDataToUpload)
        {
            return Connection.SendPutFileAsync<object>("/database/code({database})/configuration/remotescanapplication", new string[0], new IMessage[0], pDataToUpload);
        }


        /// <summary>
        /// As with the other async helpers, validation failures fault the returned Task instead of
        /// throwing at the call.
        /// </summary>
        public async Task SaveRemoteScanAppletConfigurationFromFileAsync(string pFileToUpload)
        {
            if (String.IsNullOrWhiteSpace(pFileToUpload))
            {
                throw new ArgumentException("File name to upload is null or empty", nameof(pFileToUpload));
            }

            if (!File.Exists(pFileToUpload))
            {
                throw new FileNotFoundException("File to upload not found", pFileToUpload);
            }

            // The upload is awaited inside the using block; returning the task without awaiting
            // would dispose the data while the upload could still be reading it.
            using (var bd = new BinaryData(pFileToUpload, false))
            {
                await SaveRemoteScanAppletConfigurationAsync(bd);
            }
        }



        /// <summary>
        /// Signature settings follow the standard load and save pattern on their route.
        /// </summary>
        public MDatabaseSignatureOptions LoadSignatureConfiguration()
        {
            return Connection.SendGet<MDatabaseSignatureOptions>("/database/code({database})/configuration/signature", new string[0], new IMessage[0], new string[0], new IMessage[0]);
        }


        public Task<MDatabaseSignatureOptions> LoadSignatureConfigurationAsync()
        {
            return Connection.SendGetAsync<MDatabaseSignatureOptions>("/database/code({database})/configuration/signature", new string[0], new IMessage[0], new string[0], new IMessage[0]);
        }



        public void SaveSignatureConfiguration(MDatabaseSignatureOptions pSignatureConfiguration)
        {
            Connection.SendPut<object>("/database/code({database})/configuration/signature", new string[0], new IMessage[0], pSignatureConfiguration);
        }


        public Task SaveSignatureConfigurationAsync(MDatabaseSignatureOptions pSignatureConfiguration)
        {
            return Connection.SendPutAsync<object>("/database/code({database})/configuration/signature", new string[0], new IMessage[0], pSignatureConfiguration);
        }



        /// <summary>
        /// The scan options use the "scan" route, which is separate from the "scanapplication"
        /// route used by the applet sections above.
        /// </summary>
        public MDatabaseScanOptions LoadScanConfiguration()
        {
            return Connection.SendGet<MDatabaseScanOptions>("/database/code({database})/configuration/scan", new string[0], new IMessage[0], new string[0], new IMessage[0]);
        }


        public Task<MDatabaseScanOptions> LoadScanConfigurationAsync()
        {
            return Connection.SendGetAsync<MDatabaseScanOptions>("/database/code({database})/configuration/scan", new string[0], new IMessage[0], new string[0], new IMessage[0]);
        }



        public void SaveScanConfiguration(MDatabaseScanOptions pScanConfiguration)
        {
            Connection.SendPut<object>("/database/code({database})/configuration/scan", new string[0], new IMessage[0], pScanConfiguration);
        }


        public Task SaveScanConfigurationAsync(MDatabaseScanOptions pScanConfiguration)
        {
            return Connection.SendPutAsync<object>("/database/code({database})/configuration/scan", new string[0], new IMessage[0], pScanConfiguration);
        }



        /// <summary>
        /// The LDAP user license settings are stored under the "ldaplicensemapping" route segment
        /// for both load and save.
        /// </summary>
        public MLDAPUserLicenseTypeConfiguration LoadLDAPUserLicenseConfiguration()
        {
            return Connection.SendGet<MLDAPUserLicenseTypeConfiguration>("/database/code({database})/configuration/ldaplicensemapping", new string[0], new IMessage[0], new string[0], new IMessage[0]);
        }


        public Task<MLDAPUserLicenseTypeConfiguration> LoadLDAPUserLicenseConfigurationAsync()
        {
            return Connection.SendGetAsync<MLDAPUserLicenseTypeConfiguration>("/database/code({database})/configuration/ldaplicensemapping", new string[0], new IMessage[0], new string[0], new IMessage[0]);
        }



        public void SaveLDAPUserLicenseConfiguration(MLDAPUserLicenseTypeConfiguration pLdapUserConfiguration)
        {
            Connection.SendPut<object>("/database/code({database})/configuration/ldaplicensemapping", new string[0], new IMessage[0], pLdapUserConfiguration);
        }


        public Task SaveLDAPUserLicenseConfigurationAsync(MLDAPUserLicenseTypeConfiguration pLdapUserConfiguration)
        {
            return Connection.SendPutAsync<object>("/database/code({database})/configuration/ldaplicensemapping", new string[0], new IMessage[0], pLdapUserConfiguration);
        }



        /// <summary>
        /// The "extensioncode" name pairs with pExtensioncode to fill {extensioncode}, so each
        /// extension's settings are read from their own route.
        /// </summary>
        public MExtensionConfiguration LoadExtensionConfiguration(MCode pExtensioncode)
        {
            return Connection.SendGet<MExtensionConfiguration>("/database/code({database})/configuration/extension/code({extensioncode})",
                                                               new string[] { "extensioncode" }, new IMessage[] { pExtensioncode },
                                                               new string[0], new IMessage[0]);
        }


        public Task<MExtensionConfiguration> LoadExtensionConfigurationAsync(MCode pExtensioncode)
        {
            return Connection.SendGetAsync<MExtensionConfiguration>("/database/code({database})/configuration/extension/code({extensioncode})",
                                                                    new string[] { "extensioncode" }, new IMessage[] { pExtensioncode },
                                                                    new string[0], new IMessage[0]);
        }



        /// <summary>
        /// Writes the settings for one extension by PUT to the route for its code, so the code
        /// given here decides which extension is overwritten.
        /// </summary>
        public void SaveExtensionConfiguration(MCode pExtensioncode, MExtensionConfiguration pExtensionConfiguration)
        {
            Connection.SendPut<object>("/database/code({database})/configuration/extension/code({extensioncode})",
                                       new string[] { "extensioncode" }, new IMessage[] { pExtensioncode },
                                       pExtensionConfiguration);
        }


        public Task SaveExtensionConfigurationAsync(MCode pExtensioncode, MExtensionConfiguration pExtensionConfiguration)
        {
            return Connection.SendPutAsync<object>("/database/code({database})/configuration/extension/code({extensioncode})",
                                                   new string[] { "extensioncode" }, new IMessage[] { pExtensioncode },
                                                   pExtensionConfiguration);
        }
    }
}
