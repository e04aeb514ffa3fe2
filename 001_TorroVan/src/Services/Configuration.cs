/*
 * Reads and writes database option sets for many areas, such as tasks, scanning, mail-out, office
 * integration, search, viewer, welcome, dashboard and startup pages, signatures and LDAP licence
 * mapping, each under its own /configuration sub-route. Most areas come as a pair on one route: a
 * Load that sends GET and reads back the option type, and a Save that sends the same type back
 * with PUT, so a caller can load, change and save. Remote scan application settings travel as
 * BinaryData, extension settings are addressed by an extension code, mail-out options can also be
 * sent a DELETE, and the IRIS viewer settings are only read.
 */
using TorroVan.LowLevel;
using TorroVan.Messages;
using TorroVan.Types;


namespace TorroVan.Services
{
    namespace API
    {
        public class Configuration
        {
            /// <summary>
            /// The private constructor stops instances from being created, so every option set is
            /// reached through the static members.
            /// </summary>
            private Configuration() { }

            public static MDatabaseTasksOptions LoadTasksConfiguration( Connection connection_ )
            {
                // No path or query values are passed, so {database} is the route's only
                // placeholder; this holds for every option set here except the extension one.
                return connection_.SendGet<MDatabaseTasksOptions>( "/database/code({database})/configuration/task", new string[0], new IMessage[0], new string[0], new IMessage[0] );
            }

            public static void SaveTasksConfiguration(MDatabaseTasksOptions taskConfiguration_, Connection connection_)
            {
                // The type argument object only fills the generic call; Save methods return
                // nothing, so any reply content is dropped.
                connection_.SendPut<object>("/database/code({database})/configuration/task", new string[0], new IMessage[0], taskConfiguration_);
            }
            // Application configuration

            public static MDatabaseScanAppletOptions LoadScanAppletConfiguration( Connection connection_ )
            {
                // The scan application options sit on the scanapplication segment, which this GET
                // shares with the PUT in SaveScanAppletConfiguration.
                return connection_.SendGet< MDatabaseScanAppletOptions>( "/database/code({database})/configuration/scanapplication", new string[0], new IMessage[0], new string[0], new IMessage[0] );
            }

            public static void SaveScanAppletConfiguration(MDatabaseScanAppletOptions scanAppletConfiguration_, Connection connection_)
            {
                connection_.SendPut<object>("/database/code({database})/configuration/scanapplication", new string[0], new IMessage[0], scanAppletConfiguration_);
            }
            public static MDatabaseMailOutOptions LoadMailOutConfiguration( Connection connection_ )
            {
                return connection_.SendGet<MDatabaseMailOutOptions>( "/database/code({database})/configuration/mailout", new string[0], new IMessage[0], new string[0], new IMessage[0] );
            }

            public static void SaveMailOutConfiguration(MDatabaseMailOutOptions mailOutConfiguration_, Connection connection_)
            {
                connection_.SendPut<object>("/database/code({database})/configuration/mailout", new string[0], new IMessage[0], mailOutConfiguration_);
            }

            public static void ClearMailOutConfiguration(Connection connection_)
            {
                // Sends DELETE with no body to the same mail-out route that
                // LoadMailOutConfiguration and SaveMailOutConfiguration use.
                connection_.SendDelete<object>("/database/code({database})/configuration/mailout", new string[0], new IMessage[0]);
            }

            public static MDatabaseOfficeIntegrationOptions LoadOfficeIntegrationConfiguration( Connection connection_ )
            {
                return connection_.SendGet<MDatabaseOfficeIntegrationOptions>( "/database/code({database})/configuration/officeintegration", new string[0], new IMessage[0], new string[0], new IMessage[0] );
            }

            public static void SaveOfficeIntegrationConfiguration(MDatabaseOfficeIntegrationOptions officeIntegrationConfiguration_, Connection connection_)
            {
                connection_.SendPut<object>("/database/code({database})/configuration/officeintegration", new string[0], new IMessage[0], officeIntegrationConfiguration_);
            }

            public static MDatabaseQuickSearchOptions LoadQuickSearchConfiguration( Connection connection_ )
            {
                // Quick search options have their own type and route, apart from the label search
                // options that follow, so each is loaded and saved on its own.
                return connection_.SendGet<MDatabaseQuickSearchOptions>( "/database/code({database})/configuration/quicksearch", new string[0], new IMessage[0], new string[0], new IMessage[0] );
            }

            public static void SaveQuickSearchConfiguration(MDatabaseQuickSearchOptions quickSearchConfiguration_, Connection connection_)
            {
                connection_.SendPut<object>("/database/code({database})/configuration/quicksearch", new string[0], new IMessage[0], quickSearchConfiguration_);
            }

            public static MDatabaseLabelSearchOptions LoadLabelSearchConfiguration( Connection connection_ )
            {
                return connection_.SendGet<MDatabaseLabelSearchOptions>( "/database/code({database})/configuration/labelsearch", new string[0], new IMessage[0], new string[0], new IMessage[0] );
            }

            public static void SaveLabelSearchConfiguration(MDatabaseLabelSearchOptions labelSearchConfiguration_, Connection connection_)
            {
                connection_.SendPut<object>("/database/code({database})/configuration/labelsearch", new string[0], new IMessage[0], labelSearchConfiguration_);
            }

            public static MDatabaseViewerOptions LoadViewerConfiguration( Connection connection_ )
            {
                return connection_.SendGet<MDatabaseViewerOptions>( "/database/code({database})/configuration/viewer", new string[0], new IMessage[0], new string[0], new IMessage[0] );
            }

            public static void SaveViewerConfiguration(MDatabaseViewerOptions viewerConfiguration_, Connection connection_)
            {
                connection_.SendPut<object>("/database/code({database})/configuration/viewer", new string[0], new IMessage[0], viewerConfiguration_);
            }

            public static MDatabaseWelcomePageConfiguration LoadWelcomePageConfiguration( Connection connection_ )
            {
                return connection_.SendGet<MDatabaseWelcomePageConfiguration>( "/database/code({database})/configuration/welcomepage", new string[0], new IMessage[0], new string[0], new IMessage[0] );
            }

            public static void SaveWelcomePageConfiguration(MDatabaseWelcomePageConfiguration welcomePageConfiguration_, Connection connection_)
            {
                connection_.SendPut<object>("/database/code({database})/configuration/welcomepage", new string[0], new IMessage[0], welcomePageConfiguration_);
            }

            public static MDatabaseDashboardConfiguration LoadDashboardPageConfiguration( Connection connection_ )
            {
                // Loading here and saving in SaveDashboardConfiguration both use the dashboardpage
                // route, even though the method names differ.
                return connection_.SendGet<MDatabaseDashboardConfiguration>( "/database/code({database})/configuration/dashboardpage", new string[0], new IMessage[0], new string[0], new IMessage[0] );
            }

            public static void SaveDashboardConfiguration(MDatabaseDashboardConfiguration dashbaordPageConfiguration_, Connection connection_)
            {
                connection_.SendPut<object>("/database/code({database})/configuration/dashboardpage", new string[0], new IMessage[0], dashbaordPageConfiguration_);
            }

            public static MDatabaseStartupPageOptions LoadStartupPageConfiguration( Connection connection_ )
            {
                return connection_.SendGet<MDatabaseStartupPageOptions>( "/database/code({database})/configuration/startuppage", new string[0], new IMessage[0], new string[0], new IMessage[0] );
            }

            public static void SaveStartupPageConfiguration(MDatabaseStartupPageOptions startupPageConfiguration_, Connection connection_)
            {
                connection_.SendPut<object>("/database/code({database})/configuration/startuppage", new string[0], new IMessage[0], startupPageConfiguration_);
            }

            public static BinaryData LoadRemoteScanAppletConfiguration( Connection connection_ )
            {
                // Remote scan application settings come back as BinaryData rather than an options
                // message, so the caller gets raw content to store or pass on.
                return connection_.SendGet<BinaryData>( "/database/code({database})/configuration/remotescanapplication", new string[0], new IMessage[0], new string[0], new IMessage[0] );
            }

            public static void SaveRemoteScanAppletConfiguration(BinaryData inputFile_, Connection connection_)
            {
                // Writes go through SendPutFile with the BinaryData as payload, unlike the
                // message-body PUT of the other Save methods; data loaded by
                // LoadRemoteScanAppletConfiguration fits this parameter as is.
                connection_.SendPutFile<object>("/database/code({database})/configuration/remotescanapplication", new string[0], new IMessage[0], inputFile_);
            }

            public static MDatabaseSignatureOptions LoadSignatureConfiguration( Connection connection_ )
            {
                return connection_.SendGet<MDatabaseSignatureOptions>( "/database/code({database})/configuration/signature", new string[0], new IMessage[0], new string[0], new IMessage[0] );
            }

            public static void SaveSignatureConfiguration(MDatabaseSignatureOptions signatureConfiguration_, Connection connection_)
            {
                connection_.SendPut<object>("/database/code({database})/configuration/signature", new string[0], new IMessage[0], signatureConfiguration_);
            }

            public static MDatabaseScanOptions LoadScanConfiguration( Connection connection_ )
            {
                // These scan options, on configuration/scan, have a different type and route from
                // the scan application options on configuration/scanapplication.
                return connection_.SendGet<MDatabaseScanOptions>( "/database/code({database})/configuration/scan", new string[0], new IMessage[0], new string[0], new IMessage[0] );
            }

            public static void SaveScanConfiguration(MDatabaseScanOptions scanConfiguration_, Connection connection_)
            {
                connection_.SendPut<object>("/database/code({database})/configuration/scan", new string[0], new IMessage[0], scanConfiguration_);
            }

            public static MLDAPUserLicenseTypeConfiguration LoadLDAPUserLicenseConfiguration( Connection connection_ )
            {
                return connection_.SendGet<MLDAPUserLicenseTypeConfiguration>( "/database/code({database})/configuration/ldaplicensemapping", new string[0], new IMessage[0], new string[0], new IMessage[0] );
            }

            public static void SaveLDAPUserLicenseConfiguration(MLDAPUserLicenseTypeConfiguration ldapUserConfiguration_, Connection connection_)
            {
                connection_.SendPut<object>("/database/code({database})/configuration/ldaplicensemapping", new string[0], new IMessage[0], ldapUserConfiguration_);
            }

            public static MExtensionConfiguration LoadExtensionConfiguration(MCode extensioncode_, Connection connection_)
            {
                // The extension code fills the {extensioncode} placeholder, so each extension
                // keeps its settings on its own route; the same code must go to
                // SaveExtensionConfiguration to write those settings back.
                return connection_.SendGet<MExtensionConfiguration>( "/database/code({database})/configuration/extension/code({extensioncode})", new string[] { "extensioncode" }, new IMessage[] { extensioncode_ }, new string[0], new IMessage[0] );
            }

            public static void SaveExtensionConfiguration(MCode extensioncode_, MExtensionConfiguration extensionConfiguration_, Connection connection_)
            {
                connection_.SendPut<object>("/database/code({database})/configuration/extension/code({extensioncode})", new string[] { "extensioncode" }, new IMessage[] { extensioncode_ }, extensionConfiguration_);
            }

            public static BinaryData LoadIRISViewerConfiguration( Connection connection_ )
            {
                // The IRIS viewer settings come back as BinaryData, and this class has no matching
                // save method for them.
                return connection_.SendGet<BinaryData>( "/database/code({database})/configuration/irisviewer", new string[0], new IMessage[0], new string[0], new IMessage[0] );
            }
        }
    }
}
