/*
 * Declares theme and logo access: a database theme configuration that is loaded and saved as a
 * whole, the default and per-database logos, and lists of available theme and icon set names.
 * Every call has an Async counterpart.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

using LanvaLio.Messages;
using TorroVan.Types;

namespace LanvaLio.Services
{
    public interface IThemeService : IService
    {
        MDatabaseThemeConfiguration LoadThemeConfiguration();
        Task<MDatabaseThemeConfiguration> LoadThemeConfigurationAsync();
        void SaveThemeConfiguration(MDatabaseThemeConfiguration pThemeConfiguration);
        Task SaveThemeConfigurationAsync(MDatabaseThemeConfiguration pThemeConfiguration);
        /// <summary>
        /// Logos come back as BinaryData.
        /// </summary>
        BinaryData GetDefaultLogo();
        Task<BinaryData> GetDefaultLogoAsync();
        /// <summary>
        /// The ToFile variants take a destination file path and return nothing instead of returning
        /// BinaryData.
        /// </summary>
        void GetDefaultLogoToFile(string pDestinationFile);
        Task GetDefaultLogoToFileAsync(string pDestinationFile);
        /// <summary>
        /// Database logos are selected by the database's MCode.
        /// </summary>
        BinaryData GetDatabaseLogo(MCode pDatabase);
        Task<BinaryData> GetDatabaseLogoAsync(MCode pDatabase);
        void GetDatabaseLogoToFile(MCode pDatabase, string pDestinationFile);
        Task GetDatabaseLogoToFileAsync(MCode pDatabase, string pDestinationFile);
        IList<MString> ListAvailableThemes();
        Task<IList<MString>> ListAvailableThemesAsync();
        IList<MString> ListAvailableIconSets();
        Task<IList<MString>> ListAvailableIconSetsAsync();
    }
}
