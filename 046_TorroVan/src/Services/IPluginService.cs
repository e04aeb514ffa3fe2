/*
 * Plugins are counted and listed without criteria and loaded through either an admin or a public
 * variant. Each is configured, enabled or disabled by its MCode.
 */
using System.Collections.Generic;

using TorroVan.Messages;

namespace TorroVan.Services
{
    public interface IPluginService : IService
    {
        MInteger Count();
        IList<MPluginInfo> Search();
        MPluginInfo LoadAdmin(MCode pluginCode_);
        MPluginInfo LoadPublic(MCode pluginCode_);

        void Update(MCode tmpthisinstance, MPluginConfiguration pluginConfiguration_);
        void Enable(MCode tmpthisinstance);
        void Disable(MCode tmpthisinstance);
    }
}
