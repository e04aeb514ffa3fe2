/*
 * Passes authentication-method configuration calls through to the wrapped
 * IAuthenticationMethodService without caching. A SaveMainConfiguration or Update therefore
 * becomes visible to the next load only through the backend.
 */
using System.Collections.Generic;
using TorroVan.Messages;

namespace TorroVan.Services.Cache
{
	public class PresentationAuthenticationMethodService : IAuthenticationMethodService
	{
		private IAuthenticationMethodService authenticationMethodService;

		public PresentationAuthenticationMethodService(IAuthenticationMethodService authenticationMethodService)
		{
			this.authenticationMethodService = authenticationMethodService;
		}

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

		/// <summary>
		/// Returns the list for one method code straight from the wrapped service, handing back an
		/// empty or null result as it is.
		/// </summary>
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
	}
}
