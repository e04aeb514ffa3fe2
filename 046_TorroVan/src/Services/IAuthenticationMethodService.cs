using System.Collections.Generic;
using TorroVan.Messages;
using TorroVan.Types;

namespace TorroVan.Services
{
    /// <summary>
    /// Contract for the sign-in methods of the connected database and their main configuration.
    /// </summary>
    public interface IAuthenticationMethodService : IService
    {
        MAuthenticationMethodConfigurationMain LoadMainConfiguration();
        void SaveMainConfiguration(MAuthenticationMethodConfigurationMain pConfiguration);
        IList<MCode> Search();
        IList<MAuthenticationMethodConfigurationBase> Load(MCode pAuthenticationmethod);
        void Update(MCode pAuthenticationmethod, MAuthenticationMethodConfigurationBase pAuthenticationMethod);
        void Delete(MCode pAuthenticationmethod);
    }
}

