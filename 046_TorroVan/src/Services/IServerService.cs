/*
 * Several login variants take an MLogin, and only LoginWithToken returns one. The other calls
 * cover logout, password reset, session listing, ticket creation, a credential test, server
 * information and a lock check on a user code.
 */
using System.Collections.Generic;
using System.ServiceModel;

using TorroVan.Messages;

namespace TorroVan.Services
{
    public interface IServerService : IService
    {
        void LoginWithFullCredentials(MLogin login_);
        void LoginFromTrustee(MLogin login_);
        void LoginWithTicket(MLogin ticket_);
        MLogin LoginWithToken(MLogin token_);
        void LoginAsDatabasesAdministrator(MLogin login_);

        void Logout();
        void ResetAndSendPassword(MPasswordReset reset_);
        IList<MSessionInfo> GetSessions();
        MString CreateTicket(MTicketCreateData createDate_);
        void TestLoginWithFullCredentials(MServerLoginData data_);
        MServerInformation GetServerInformation();
        MBool IsUserAccountLocked(MCode user_);
    }
}
