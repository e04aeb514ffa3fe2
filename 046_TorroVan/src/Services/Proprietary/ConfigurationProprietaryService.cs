using System;
using System.IO;
using TorroVan.LowLevel;
using TorroVan.Messages;
using TorroVan.Types;

namespace TorroVan.Services.Proprietary
{
    /// <summary>
    /// Proprietary implementation of <see cref="IConfigurationService"/>
    /// </summary>
    internal sealed class ConfigurationProprietaryService : IConfigurationService
    {
        /// <summary>
        /// Constructor of <see cref="ConfigurationProprietaryService"/>
        /// </summary>
        /// <param name="pConnection">Connection exclusively used by this service</param>
        public ConfigurationProprietaryService(ConnectionWeb pConnection)
        {
            // Every configuration section below lives under "/configuration" of the database that
            // this connection resolves.
            Connection = pConnection;
        }

        /// <summary>
        /// Connection exclusively used by this service
        /// </summary>
        public ConnectionWeb Connection { get; }

        #region IConfigurationService Members

        /// <summary>
        /// Load configuration of tasks for database
        /// </summary>
        /// <returns>Task configuration</returns>
        public MDatabaseTasksOptions LoadTasksConfiguration()
        {
            // Each section is loaded with a GET and saved with a PUT on the same sub-route, so
            // renaming a route means changing both calls.
            return Connection.SendGet<MDatabaseTasksOptions>("/database/code({database})/configuration/task", new string[0], new IMessage[0], new string[0], new IMessage[0]);
        }

        /// <summary>
        /// Save task configuration of database
        /// </summary>
        /// <param name="pTaskConfiguration">Configuration to save</param>
        public void SaveTasksConfiguration(MDatabaseTasksOptions pTaskConfiguration)
        {
            // Saving with PUT sends the whole options object, so it is safest to load, change and
            // then save it.
            Connection.SendPut<object>("/database/code({database})/configuration/task", new string[0], new IMessage[0], pTaskConfiguration);
        }

        /// <summary>
        /// Load scan application configuration for database
        /// </summary>
        /// <returns>Scan application configuration</returns>
        public MDatabaseScanAppletOptions LoadScanAppletConfiguration()
        {
            // The method name says ScanApplet but the route says "scanapplication", and the route
            // string is what the server sees.
            return Connection.SendGet<MDatabaseScanAppletOptions>("/database/code({database})/configuration/scanapplication", new string[0], new IMessage[0], new string[0], new IMessage[0]);
        }

        /// <summary>
        /// Save scan application configuration of database
        /// </summary>
        /// <param name="pScanAppletConfiguration">Configuration to save</param>
        public void SaveScanAppletConfiguration(MDatabaseScanAppletOptions pScanAppletConfiguration)
        {
            // Saved with PUT on the same "scanapplication" route that the load uses.
            Connection.SendPut<object>("/database/code({database})/configuration/scanapplication", new string[0], new IMessage[0], pScanAppletConfiguration);
        }

        /// <summary>
        /// Load mail out configuration for database
        /// </summary>
        /// <returns>Mail out configuration</returns>
        public MDatabaseMailOutOptions LoadMailOutConfiguration()
        {
            // The mail out section can be loaded, saved and cleared, and Clear below uses the same
            // route.
            return Connection.SendGet<MDatabaseMailOutOptions>("/database/code({database})/configuration/mailout", new string[0], new IMessage[0], new string[0], new IMessage[0]);
        }

        /// <summary>
        /// Save mail out configuration of database
        /// </summary>
        /// <param name="pMailOutConfiguration">Configuration to save</param>
        public void SaveMailOutConfiguration(MDatabaseMailOutOptions pMailOutConfiguration)
        {
            // Saved with PUT, while ClearMailOutConfiguration sends a DELETE to this same route.
            Connection.SendPut<object>("/database/code({database})/configuration/mailout", new string[0], new IMessage[0], pMailOutConfiguration);
        }

        /// <summary>
        /// clear all mail out configuration
        /// </summary>
        public void ClearMailOutConfiguration()
        {
            // Mail out is the only configuration section here with a DELETE, which clears the
            // whole section rather than single fields.
            Connection.SendDelete<object>("/database/code({database})/configuration/mailout", new string[0], new IMessage[0]);
        }

        /// <summary>
        /// Load office integration configuration for database
        /// </summary>
        /// <returns>Office integration configuration</returns>
        public MDatabaseOfficeIntegrationOptions LoadOfficeIntegrationConfiguration()
        {
            // The office integration section uses the same GET and PUT route pattern as the other
            // sections.
            return Connection.SendGet<MDatabaseOfficeIntegrationOptions>("/database/code({database})/configuration/officeintegration", new string[0], new IMessage[0], new string[0], new IMessage[0]);
        }

        /// <summary>
        /// Save office integration configuration of database
        /// </summary>
        /// <param name="pOfficeIntegrationConfiguration">Configuration to save</param>
        public void SaveOfficeIntegrationConfiguration(MDatabaseOfficeIntegrationOptions pOfficeIntegrationConfiguration)
        {
            Connection.SendPut<object>("/database/code({database})/configuration/officeintegration", new string[0], new IMessage[0], pOfficeIntegrationConfiguration);
        }

        /// <summary>
        /// Load quick search configuration for database
        /// </summary>
        /// <returns>Quick search configuration</returns>
        public MDatabaseQuickSearchOptions LoadQuickSearchConfiguration()
        {
            // Quick search and label search are separate sections with their own routes and
            // message types.
            return Connection.SendGet<MDatabaseQuickSearchOptions>("/database/code({database})/configuration/quicksearch", new string[0], new IMessage[0], new string[0], new IMessage[0]);
        }

        /// <summary>
        /// Save quick search configuration of database
        /// </summary>
        /// <param name="pQuickSearchConfiguration">Configuration to save</param>
        public void SaveQuickSearchConfiguration(MDatabaseQuickSearchOptions pQuickSearchConfiguration)
        {
            Connection.SendPut<object>("/database/code({database})/configuration/quicksearch", new string[0], new IMessage[0], pQuickSearchConfiguration);
        }

        /// <summary>
        /// Load label search configuration for database
        /// </summary>
        /// <returns>Label search configuration</returns>
        public MDatabaseLabelSearchOptions LoadLabelSearchConfiguration()
        {
            // The label search section is loaded from its own "labelsearch" route.
            return Connection.SendGet<MDatabaseLabelSearchOptions>("/database/code({database})/configuration/labelsearch", new string[0], new IMessage[0], new string[0], new IMessage[0]);
        }

        /// <summary>
        /// Save label search configuration of database
        /// </summary>
        /// <param name="pLabelSearchConfiguration">Configuration to save</param>
        public void SaveLabelSearchConfiguration(MDatabaseLabelSearchOptions pLabelSearchConfiguration)
        {
            Connection.SendPut<object>("/database/code({database})/configuration/labelsearch", new string[0], new IMessage[0], pLabelSearchConfiguration);
        }

        /// <summary>
        /// Load viewer configuration for database
        /// </summary>
        /// <returns>Viewer configuration</returns>
        public MDatabaseViewerOptions LoadViewerConfiguration()
        {
            // The viewer section uses the same GET and PUT route pattern.
            return Connection.SendGet<MDatabaseViewerOptions>("/database/code({database})/configuration/viewer", new string[0], new IMessage[0], new string[0], new IMessage[0]);
        }

        /// <summary>
        /// Save viewer configuration of database
        /// </summary>
        /// <param name="pViewerConfiguration">Configuration to save</param>
        public void SaveViewerConfiguration(MDatabaseViewerOptions pViewerConfiguration)
        {
            Connection.SendPut<object>("/database/code({database})/configuration/viewer", new string[0], new IMessage[0], pViewerConfiguration);
        }

        /// <summary>
        /// Load welcome page configuration of database
        /// </summary>
        /// <returns>Welcome page configuration</returns>
        public MDatabaseWelcomePageConfiguration LoadWelcomePageConfiguration()
        {
            // The welcome page section uses its own "welcomepage" route.
            return Connection.SendGet<MDatabaseWelcomePageConfiguration>("/database/code({database})/configuration/welcomepage", new string[0], new IMessage[0], new string[0], new IMessage[0]);
        }

        /// <summary>
        /// Save welcome page configuration of database
        /// </summary>
        /// <param name="pWelcomePageConfiguration">Configuration to save</param>
        public void SaveWelcomePageConfiguration(MDatabaseWelcomePageConfiguration pWelcomePageConfiguration)
        {
            Connection.SendPut<object>("/database/code({database})/configuration/welcomepage", new string[0], new IMessage[0], pWelcomePageConfiguration);
        }

        /// <summary>
        /// Load dashboard page configuration of database
        /// </summary>
        /// <returns>Dashboard page configuration</returns>
        public MDatabaseDashboardConfiguration LoadDashboardPageConfiguration()
        {
            // The method name says DashboardPage, and the route "dashboardpage" is shared with
            // SaveDashboardConfiguration.
            return Connection.SendGet<MDatabaseDashboardConfiguration>("/database/code({database})/configuration/dashboardpage", new string[0], new IMessage[0], new string[0], new IMessage[0]);
        }

        /// <summary>
        /// Save dashboard configuration of database
        /// </summary>
        /// <param name="pDashbaordPageConfiguration">Configuration to save</param>
        public void SaveDashboardConfiguration(MDatabaseDashboardConfiguration pDashbaordPageConfiguration)
        {
            // The save method drops "Page" from its name but writes to the same "dashboardpage"
            // route that the load reads.
            Connection.SendPut<object>("/database/code({database})/configuration/dashboardpage", new string[0], new IMessage[0], pDashbaordPageConfiguration);
        }

        /// <summary>
        /// Load startup page configuration of database
        /// </summary>
        /// <returns>Startup page configuration</returns>
        public MDatabaseStartupPageOptions LoadStartupPageConfiguration()
        {
            // This section differs from DatabaseService.GetStartupPage, which reads
            // "/database/startuppage" outside any single database.
            return Connection.SendGet<MDatabaseStartupPageOptions>("/database/code({database})/configuration/startuppage", new string[0], new IMessage[0], new string[0], new IMessage[0]);
        }

        /// <summary>
        /// Save startup configuration of database
        /// </summary>
        /// <param name="pStartupPageConfiguration">Configuration to save</param>
        public void SaveStartupPageConfiguration(MDatabaseStartupPageOptions pStartupPageConfiguration)
        {
            Connection.SendPut<object>("/database/code({database})/configuration/startuppage", new string[0], new IMessage[0], pStartupPageConfiguration);
        }

        /// <summary>
        /// Load remote scan applet configuration for database
        /// </summary>
        /// <returns>Remote scan applet configuration</returns>
        public BinaryData LoadRemoteScanAppletConfiguration()
        {
            // The remote scan section comes back as raw BinaryData rather than as a JSON message,
            // so the caller must dispose of it.
            return Connection.SendGet<BinaryData>("/database/code({database})/configuration/remotescanapplication", new string[0], new IMessage[0], new string[0], new IMessage[0]);
        }

        /// <summary>
        /// save configuration of remote scan applet in file
        /// </summary>
        /// <param name="pDestinationFile">Full path of file to save</param>
        public void LoadRemoteScanAppletConfigurationToFile(string pDestinationFile)
        {
            // Rejects a null, empty or whitespace path before any request is sent, so a bad path
            // costs no download.
            if (string.IsNullOrWhiteSpace(pDestinationFile))
                throw new ArgumentException("Destination file name is null or empty", nameof(pDestinationFile));
            // The load is called through the interface so that it goes through the same method as
            // outside callers, and the using block disposes of the downloaded data even if the
            // file write fails.
            using (BinaryData data = this.LoadRemoteScanAppletConfiguration())
            {
                // GetDirectoryName gives null or empty for a bare file name, and in that case the
                // file goes to the working directory with no directory created.
                string directoryName = Path.GetDirectoryName(pDestinationFile);
                // Missing parent directories are created, because the copy would otherwise fail on
                // a path whose folder does not exist yet.
                if (!string.IsNullOrWhiteSpace(directoryName))
                    if (!Directory.Exists(directoryName))
                        Directory.CreateDirectory(directoryName);

                // This writes the downloaded bytes to the destination path, which runs only after
                // the target folder exists.
                data.CopyToUnmanagedFile(pDestinationFile);
            }
        }

        /// <summary>
        /// Save remote scan applet configuration of database
        /// </summary>
        /// <param name="pDataToUpload">Configuration to save</param>
        public void SaveRemoteScanAppletConfiguration(BinaryData pDataToUpload)
        {
            // Uploading uses the file PUT variant, so the binary data is sent as file content
            // rather than serialized as a message.
            Connection.SendPutFile<object>("/database/code({database})/configuration/remotescanapplication", new string[0], new IMessage[0], pDataToUpload);
        }

        /// <summary>
        /// Save remote scan applet configuration from file
        /// </summary>
        /// <param name="pFileToUpload">Full path of file to upload</param>
        public void SaveRemoteScanAppletConfigurationFromFile(string pFileToUpload)
        {
            // Rejects an empty path before checking whether the file exists.
            if (string.IsNullOrWhiteSpace(pFileToUpload))
                throw new ArgumentException("File name to upload is null or empty", nameof(pFileToUpload));
            // Checks that the file exists first, so a missing file throws FileNotFoundException
            // with the path instead of failing inside BinaryData.
            if (!File.Exists(pFileToUpload))
                throw new FileNotFoundException("File to upload not found", pFileToUpload);
            // The data is built from the file path with false as the second argument, is disposed
            // of after the upload, and goes through the interface method above.
            using (BinaryData data = new BinaryData(pFileToUpload, false))
            {
                this.SaveRemoteScanAppletConfiguration(data);
            }
        }

        /// <summary>
        /// Load signature configuration for database
        /// </summary>
        /// <returns>Signature configuration</returns>
        public MDatabaseSignatureOptions LoadSignatureConfiguration()
        {
            // The signature section uses the same GET and PUT pattern on "signature".
            return Connection.SendGet<MDatabaseSignatureOptions>("/database/code({database})/configuration/signature", new string[0], new IMessage[0], new string[0], new IMessage[0]);
        }

        /// <summary>
        /// Save signature configuration of database
        /// </summary>
        /// <param name="pSignatureConfiguration">Configuration to save</param>
        public void SaveSignatureConfiguration(MDatabaseSignatureOptions pSignatureConfiguration)
        {
            Connection.SendPut<object>("/database/code({database})/configuration/signature", new string[0], new IMessage[0], pSignatureConfiguration);
        }

        /// <summary>
        /// Load scan configuration for database
        /// </summary>
        /// <returns>Scan configuration</returns>
        public MDatabaseScanOptions LoadScanConfiguration()
        {
            // The "scan" section is separate from "scanapplication" and has its own options type.
            return Connection.SendGet<MDatabaseScanOptions>("/database/code({database})/configuration/scan", new string[0], new IMessage[0], new string[0], new IMessage[0]);
        }

        /// <summary>
        /// Save scan configuration of database
        /// </summary>
        /// <param name="pScanConfiguration">Configuration to save</param>
        public void SaveScanConfiguration(MDatabaseScanOptions pScanConfiguration)
        {
            Connection.SendPut<object>("/database/code({database})/configuration/scan", new string[0], new IMessage[0], pScanConfiguration);
        }

        /// <summary>
        /// Load LDAP User License Configuration for current database
        /// </summary>
        /// <returns>LDAP User License Configuration</returns>
        public MLDAPUserLicenseTypeConfiguration LoadLDAPUserLicenseConfiguration()
        {
            // The method name says LDAP user license, but the route is "ldaplicensemapping".
            return Connection.SendGet<MLDAPUserLicenseTypeConfiguration>("/database/code({database})/configuration/ldaplicensemapping", new string[0], new IMessage[0], new string[0], new IMessage[0]);
        }

        /// <summary>
        /// Save LDAP Configuration of database
        /// </summary>
        /// <param name="pLdapUserConfiguration">Configuration to save</param>
        public void SaveLDAPUserLicenseConfiguration(MLDAPUserLicenseTypeConfiguration pLdapUserConfiguration)
        {
            // Saved with PUT on the same "ldaplicensemapping" route that the load reads.
            Connection.SendPut<object>("/database/code({database})/configuration/ldaplicensemapping", new string[0], new IMessage[0], pLdapUserConfiguration);
        }
        #endregion
    }
}
