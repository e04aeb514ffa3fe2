/*
 * Reads and writes the theme configuration of the current database, fetches the default and
 * database logos as BinaryData, and lists the available themes and icon sets. The two ToFile
 * methods build on the plain getters: they check the target path, fetch the logo, create the
 * target directory if needed, copy the bytes out and then dispose the BinaryData. The
 * configuration is loaded with GET and saved with PUT on the same path.
 */
using TorroVan.LowLevel;
using TorroVan.Messages;
using TorroVan.Types;
using System;
using System.Collections.Generic;
using System.IO;

namespace TorroVan.Services.Proprietary
{
    internal sealed class ThemeProprietaryService : IThemeService, IService
    {
        public ThemeProprietaryService(ConnectionWeb pConnection)
        {
            Connection = pConnection;
        }

        public ConnectionWeb Connection { get; }

        public MDatabaseThemeConfiguration LoadThemeConfiguration()
        {
            return Connection.SendGet<MDatabaseThemeConfiguration>("/database/code({database})/theme/configuration", new string[0], new IMessage[0], new string[0], new IMessage[0]);
        }

        public void SaveThemeConfiguration(MDatabaseThemeConfiguration pThemeConfiguration)
        {
            Connection.SendPut<object>("/database/code({database})/theme/configuration", new string[0], new IMessage[0], pThemeConfiguration);
        }

        public BinaryData GetDefaultLogo()
        {
            return Connection.SendGet<BinaryData>("/database/code({database})/theme/defaultlogo", new string[0], new IMessage[0], new string[0], new IMessage[0]);
        }

        public void GetDefaultLogoToFile(string pDestinationFile)
        {
            // The name is checked before any request, so a null or blank path fails without a call
            // to the server.
            if(string.IsNullOrWhiteSpace(pDestinationFile))
            {
                throw new ArgumentException("Destination file name is null or empty", nameof(pDestinationFile));
            }
            // The using block disposes the downloaded data after the copy, and also when directory
            // creation or the copy throws.
            using (BinaryData wBinaryData = GetDefaultLogo())
            {
                string wDirectoryName = Path.GetDirectoryName(pDestinationFile);
                // A bare name such as logo.png has an empty directory part, so no directory is
                // created and the path is resolved against the current directory.
                if (!string.IsNullOrWhiteSpace(wDirectoryName) && !Directory.Exists(wDirectoryName))
                {
                    Directory.CreateDirectory(wDirectoryName);
                }
                wBinaryData.CopyToUnmanagedFile(pDestinationFile);
            }
        }

        public BinaryData GetDatabaseLogo(MCode pDatabase)
        {
            // Unlike the other paths here, {database} is bound explicitly from pDatabase through
            // the name and value arrays.
            return Connection.SendGet<BinaryData>("/database/code({database})/theme/databaselogo", new string[]{"database"}, new IMessage[]{pDatabase}, new string[0], new IMessage[0]);
        }

        public void GetDatabaseLogoToFile(MCode pDatabase, string pDestinationFile)
        {
            if (string.IsNullOrWhiteSpace(pDestinationFile))
            {
                throw new ArgumentException("Destination file name is null or empty", nameof(pDestinationFile));
            }
            using (BinaryData wBinaryData = GetDatabaseLogo(pDatabase))
            {
                string wDirectoryName = Path.GetDirectoryName(pDestinationFile);
                if (!string.IsNullOrWhiteSpace(wDirectoryName) && !Directory.Exists(wDirectoryName))
                {
                    Directory.CreateDirectory(wDirectoryName);
                }
                wBinaryData.CopyToUnmanagedFile(pDestinationFile);
            }
        }

        public IList<MString> ListAvailableThemes()
        {
            return Connection.SendGet<IList<MString>>("/database/code({database})/theme/theme", new string[0], new IMessage[0], new string[0], new IMessage[0]);
        }

        public IList<MString> ListAvailableIconSets()
        {
            return Connection.SendGet<IList<MString>>("/database/code({database})/theme/iconset", new string[0], new IMessage[0], new string[0], new IMessage[0]);
        }
    }
}
