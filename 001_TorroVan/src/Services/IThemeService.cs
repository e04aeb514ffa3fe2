/*
 * Declares theme settings behind IService: one configuration object is loaded and saved as a pair,
 * logos and images come back as BinaryData, and the available theme and icon set names come back
 * as MString lists.
 */
using System.Collections.Generic;
using TorroVan.Messages;
using TorroVan.Types;

namespace TorroVan.Services
{
    public interface IThemeService : IService
    {
        MDatabaseThemeConfiguration LoadThemeConfiguration();
        void SaveThemeConfiguration(MDatabaseThemeConfiguration themeConfiguration_);
        BinaryData GetDefaultLogo();
        BinaryData GetDatabaseLogo(MCode database_);
        IList<MString> ListAvailableThemes();
        IList<MString> ListAvailableIconSets();
        BinaryData DownloadImage(MString image_);
        IList<MImage> SearchImages();
    }
}
