/*
 * Forwards authentication method calls to the wrapped service without caching. Nothing held here
 * can go stale after SaveMainConfiguration, Update or Delete, so each load reads through to that
 * service.
 */
using System.Collections.Generic;
using TorroVan.Messages;
using TorroVan.Tools;

namespace TorroVan.Services.Cache {
    public class PresentationAuthenticationMethodService : IAuthenticationMethodService, IService {

        /// <summary>
        /// Set once in the constructor and never null-checked. Each call reaches it with its
        /// arguments unchanged.
        /// </summary>
        private IAuthenticationMethodService authenticationMethodService;

        public PresentationAuthenticationMethodService(IAuthenticationMethodService authenticationMethodService)
        {
            this.authenticationMethodService = authenticationMethodService;
        }

        #region  TorroVan.Interfaces.IAuthenticationMethodService implementations

        public MAuthenticationMethodConfigurationMain LoadMainConfiguration()
        {
            return authenticationMethodService.LoadMainConfiguration();
        }

        public void SaveMainConfiguration(MAuthenticationMethodConfigurationMain configuration)
        {
            authenticationMethodService.SaveMainConfiguration(configuration);
        }

        public IList<MCode> Search()
        {
            return authenticationMethodService.Search();
        }

        public IList<MAuthenticationMethodConfigurationBase> Load(MCode method)
        {
            return authenticationMethodService.Load(method);
        }

        public void Update(MCode method, MAuthenticationMethodConfigurationBase authenticationMethod)
        {
            authenticationMethodService.Update(method, authenticationMethod);
        }

        public void Delete(MCode method)
        {
            authenticationMethodService.Delete(method);
        }

        #endregion
    }
}
