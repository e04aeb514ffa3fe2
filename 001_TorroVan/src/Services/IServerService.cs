/*
 * Declares session and login calls against a server. Every login variant takes an MLogin, but only
 * LoginWithToken returns one. The other variants return nothing, so any outcome they have does not
 * come back as a value.
 */
using TorroVan.LowLevel;
using TorroVan.Messages;
using System.Collections.Generic;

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
