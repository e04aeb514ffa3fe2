/*
 * Passes each server and session call unchanged to the wrapped server service. This covers the
 * login variants, logout, password reset, session listing, ticket creation, a test login, server
 * information and the account lock check. Nothing is cached, so session lists, lock state and
 * server information are read afresh on every call.
 */
using System.Collections.Generic;
using System.Web;
using System.Web.Security;

using TorroVan;
using TorroVan.Messages;
using TorroVan.Security;
using TorroVan.Services;

namespace TorroVan.Services.Cache
{
    public class PresentationServerService : IServerService, IService
    {
        private IServerService serverService;

        public PresentationServerService(IServerService serverService)
        {
            this.serverService = serverService;
        }

        public void LoginWithFullCredentials(MLogin tmpparamlogin)
        {
            this.serverService.LoginWithFullCredentials(tmpparamlogin);
        }

        public void LoginFromTrustee(MLogin tmpparamlogin)
        {
            this.serverService.LoginFromTrustee(tmpparamlogin);
        }

        /// <summary>
        /// The ticket arrives in an MLogin, the same message type the other login calls take.
        /// </summary>
        public void LoginWithTicket(MLogin tmpparamticket)
        {
            this.serverService.LoginWithTicket(tmpparamticket);
        }

        public void LoginAsDatabasesAdministrator(MLogin tmpparamlogin)
        {
            this.serverService.LoginAsDatabasesAdministrator(tmpparamlogin);
        }

        public void Logout()
        {
            this.serverService.Logout();
        }

        public void ResetAndSendPassword(MPasswordReset tmpparamreset)
        {
            this.serverService.ResetAndSendPassword(tmpparamreset);
        }

        public IList<MSessionInfo> GetSessions()
        {
            return this.serverService.GetSessions();
        }

        /// <summary>
        /// The created ticket comes back as the MString returned by the wrapped service.
        /// </summary>
        public MString CreateTicket(MTicketCreateData tmpparamcreateDate)
        {
            return this.serverService.CreateTicket(tmpparamcreateDate);
        }

        public void TestLoginWithFullCredentials(MServerLoginData data)
        {
            this.serverService.TestLoginWithFullCredentials(data);
        }

        public TorroVan.Messages.MServerInformation GetServerInformation()
        {
            return this.serverService.GetServerInformation();
        }

        /// <summary>
        /// Lock state is not cached, so a change made elsewhere shows on the next call.
        /// </summary>
        public TorroVan.Messages.MBool IsUserAccountLocked(MCode tmpparamuser)
        {
            return this.serverService.IsUserAccountLocked(tmpparamuser);
        }

        /// <summary>
        /// Unlike the other login calls, which return nothing, this one hands back the MLogin that
        /// the wrapped service returns for the token.
        /// </summary>
        public TorroVan.Messages.MLogin LoginWithToken(MLogin token_)
        {
            return this.serverService.LoginWithToken(token_);
        }
    }
}
