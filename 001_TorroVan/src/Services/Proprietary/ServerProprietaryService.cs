/*
 * Forwards IServerService calls, mostly login and session operations, to the static
 * TorroVan.Services.API.Server methods with the Connection stored in dcc added last. Every login
 * variant takes an MLogin. Only LoginWithToken returns one; the other login variants return
 * nothing.
 */
using System.Collections.Generic;
using TorroVan.LowLevel;
using TorroVan.Messages;
using TorroVan.Types;

namespace TorroVan.Services.Proprietary
{
	internal class ServerProprietaryService : IServerService
	{
		private Connection dcc;

		public ServerProprietaryService(Connection dcc)
		{
			this.dcc = dcc;
		}

		public void LoginWithFullCredentials(MLogin login_)
		{
			TorroVan.Services.API.Server.LoginWithFullCredentials(login_, this.dcc);
		}

		public void LoginFromTrustee(MLogin login_)
		{
			TorroVan.Services.API.Server.LoginFromTrustee(login_, this.dcc);
		}

		/// <summary>
		/// The parameter is named ticket_ but has the same MLogin type as the other login calls.
		/// </summary>
		public void LoginWithTicket(MLogin ticket_)
		{
			TorroVan.Services.API.Server.LoginWithTicket(ticket_, this.dcc);
		}

		public MLogin LoginWithToken(MLogin token_)
		{
			return TorroVan.Services.API.Server.LoginWithToken(token_, this.dcc);
		}

		public void LoginAsDatabasesAdministrator(MLogin login_)
		{
			TorroVan.Services.API.Server.LoginAsDatabasesAdministrator(login_, this.dcc);
		}

		public void Logout()
		{
			TorroVan.Services.API.Server.Logout(this.dcc);
		}

		public void ResetAndSendPassword(MPasswordReset reset_)
		{
			TorroVan.Services.API.Server.ResetAndSendPassword(reset_, this.dcc);
		}

		public IList<MSessionInfo> GetSessions()
		{
			return TorroVan.Services.API.Server.GetSessions(this.dcc);
		}

		/// <summary>
		/// Returns the ticket as an MString built from an MTicketCreateData value.
		/// </summary>
		public MString CreateTicket(MTicketCreateData createDate_)
		{
			return TorroVan.Services.API.Server.CreateTicket(createDate_, this.dcc);
		}

		/// <summary>
		/// Takes MServerLoginData rather than the MLogin that the Login methods take.
		/// </summary>
		public void TestLoginWithFullCredentials(MServerLoginData data_)
		{
			TorroVan.Services.API.Server.TestLoginWithFullCredentials(data_, this.dcc);
		}

		public MServerInformation GetServerInformation()
		{
			return TorroVan.Services.API.Server.GetServerInformation(this.dcc);
		}

		public MBool IsUserAccountLocked(MCode user_)
		{
			return TorroVan.Services.API.Server.IsUserAccountLocked(user_, this.dcc);
		}
	}
}
