/*
 * Reads and writes authentication-method settings for the current database through the shared
 * ConnectionWeb. Both the main configuration and each method's configuration are written with PUT,
 * while reads use GET and removal uses DELETE.
 */
using TorroVan.LowLevel;
using TorroVan.Messages;
using TorroVan.Services;
using System.Collections.Generic;

namespace TorroVan.Services.Proprietary
{
	sealed class AuthenticationMethodProprietaryService : IAuthenticationMethodService
	{
		public AuthenticationMethodProprietaryService(ConnectionWeb pConnection)
		{
			Connection = pConnection;
		}

		/// <summary>
		/// Assigned once by the constructor and used for every request.
		/// </summary>
		public ConnectionWeb Connection { get; private set; }

		public MAuthenticationMethodConfigurationMain LoadMainConfiguration()
		{
			return Connection.SendGet<MAuthenticationMethodConfigurationMain>("/database/code({database})/authenticationmethod/configuration",new string[]{}, new IMessage[]{}, new string[]{}, new IMessage[]{});
		}

		public void SaveMainConfiguration(MAuthenticationMethodConfigurationMain pConfiguration)
		{
			Connection.SendPut<object>("/database/code({database})/authenticationmethod/configuration",new string[]{}, new IMessage[]{}, pConfiguration);
		}

		public IList<MCode> Search()
		{
			// Returns only the codes of the methods; Load fetches the configuration entries of one
			// of them.
			return Connection.SendGet<IList<MCode>>("/database/code({database})/authenticationmethod",new string[]{}, new IMessage[]{}, new string[]{}, new IMessage[]{});
		}

		public IList<MAuthenticationMethodConfigurationBase> Load(MCode pAuthenticationmethod)
		{
			// The result is a list, so one method code can come back with several configuration
			// entries.
			return Connection.SendGet<IList<MAuthenticationMethodConfigurationBase>>("/database/code({database})/authenticationmethod/code({authenticationmethod})", new string[]{"authenticationmethod"}, new IMessage[]{pAuthenticationmethod}, new string[]{}, new IMessage[]{});
		}

		public void Update(MCode pAuthenticationmethod, MAuthenticationMethodConfigurationBase pAuthenticationMethod)
		{
			// Sends pAuthenticationMethod as the PUT body. It differs from the path code
			// pAuthenticationmethod only in letter case, so keep the two apart when editing.
			Connection.SendPut<object>("/database/code({database})/authenticationmethod/code({authenticationmethod})", new string[]{"authenticationmethod"}, new IMessage[]{pAuthenticationmethod}, pAuthenticationMethod);
		}

		public void Delete(MCode pAuthenticationmethod)
		{
			Connection.SendDelete<object>("/database/code({database})/authenticationmethod/code({authenticationmethod})", new string[]{"authenticationmethod"}, new IMessage[]{pAuthenticationmethod});
		}
	}
}
