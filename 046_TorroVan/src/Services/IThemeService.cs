/*
 * The theme configuration is loaded and saved here. Logos come as binary data, either the default
 * one or per database code, and theme and icon set names are listed.
 */
using System.Collections.Generic;
using System.ServiceModel;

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
    }
}
