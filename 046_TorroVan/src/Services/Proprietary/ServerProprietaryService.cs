/*
 * Sends server-level requests over a shared ConnectionWeb: logins, logout, password reset,
 * sessions, tickets, a credential test, server information and an account-lock query. Each method
 * posts or gets one route template and returns the decoded reply, or discards it when the method
 * returns void.
 */
using TorroVan.LowLevel;
using TorroVan.Messages;
using System.Collections.Generic;

namespace TorroVan.Services.Proprietary
{
	/// <summary>
	/// Holds no state besides the connection it was given, and no order between login calls and
	/// other calls is enforced here.
	/// </summary>
	internal sealed class ServerProprietaryService : IServerService, IService
	{
		public ServerProprietaryService(ConnectionWeb pConnection)
		{
			Connection = pConnection;
		}
		public ConnectionWeb Connection { get; }

		#region IServerService Members

		public void LoginWithFullCredentials(MLogin pLogin)
		{
			// The empty name and value arrays mean the route has no placeholders to fill, and the
			// reply is read as object and dropped.
			Connection.SendPost<object>("/server/loginwithfullcredentials", new string[0], new IMessage[0], pLogin);
		}

		public void LoginFromTrustee(MLogin pLogin)
		{
			Connection.SendPost<object>("/server/loginfromtrustee", new string[0], new IMessage[0], pLogin);
		}

		public void LoginWithTicket(MLogin pTicket)
		{
			Connection.SendPost<object>("/server/loginwithticket", new string[0], new IMessage[0], pTicket);
		}

		public MLogin LoginWithToken(MLogin pToken)
		{
			// Unlike the other login calls, this one decodes the reply as an MLogin and hands it
			// back to the caller.
			return Connection.SendPost<MLogin>("/server/loginwithtoken", new string[0], new IMessage[0], pToken);
		}

		public void LoginAsDatabasesAdministrator(MLogin pLogin)
		{
			Connection.SendPost<object>("/server/loginasdatabaseadministrator", new string[0], new IMessage[0], pLogin);
		}

		public void Logout()
		{
			// Logout sends no body, hence the null payload.
			Connection.SendPost<object>("/server/logout", new string[0], new IMessage[0], null);
		}

		public void ResetAndSendPassword(MPasswordReset pReset)
		{
			Connection.SendPost<object>("/server/resetpassword", new string[0], new IMessage[0], pReset);
		}

		public IList<MSessionInfo> GetSessions()
		{
			return Connection.SendGet<IList<MSessionInfo>>("/server/sessions", new string[0], new IMessage[0], new string[0], new IMessage[0]);
		}

		public MString CreateTicket(MTicketCreateData pCreateDate)
		{
			return Connection.SendPost<MString>("/server/ticket", new string[0], new IMessage[0], pCreateDate);
		}

		public void TestLoginWithFullCredentials(MServerLoginData pData)
		{
			Connection.SendPost<object>("/server/test", new string[0], new IMessage[0], pData);
		}

		public MServerInformation GetServerInformation()
		{
			return Connection.SendGet<MServerInformation>("/server/info", new string[0], new IMessage[0], new string[0], new IMessage[0]);
		}

		public MBool IsUserAccountLocked(MCode pUser)
		{
			// The single name "user" matches the {user} placeholder and pUser supplies its value;
			// no query parameters are sent.
			return Connection.SendGet<MBool>("/server/user/code({user})/locked", new string[] { "user" }, new IMessage[] { pUser }, new string[0], new IMessage[0]);
		}

		#endregion
	}
}
