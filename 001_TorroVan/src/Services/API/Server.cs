/*
 * Calls the server-level endpoints, whose paths start at /server rather than at a database, so
 * none of them contain a {database} segment. Most login variants post an MLogin to their own route
 * and discard the reply, while LoginWithToken returns an MLogin from the server. The other calls
 * read sessions, server information or a user's lock state, or post single requests such as a
 * password reset or a credential test.
 */
using System.Collections.Generic;
using TorroVan.LowLevel;
using TorroVan.Messages;

namespace TorroVan.Services.API
{
    public class Server
    {
        /// <summary>
        /// Private, so the class is never instantiated and only its static calls are used.
        /// </summary>
        private Server()
        {
        }

        public static void LoginWithFullCredentials(MLogin login_, Connection connection_)
        {
            connection_.SendPost<object>("/server/loginwithfullcredentials", new string[0], new IMessage[0], login_);
        }

        public static void LoginFromTrustee(MLogin login_, Connection connection_)
        {
            connection_.SendPost<object>("/server/loginfromtrustee", new string[0], new IMessage[0], login_);
        }

        public static void LoginWithTicket(MLogin ticket_, Connection connection_)
        {
            // The ticket is sent wrapped in an MLogin, the same body type the credential logins
            // use.
            connection_.SendPost<object>("/server/loginwithticket", new string[0], new IMessage[0], ticket_);
        }

        public static MLogin LoginWithToken(MLogin token_, Connection connection_)
        {
            // The only login call with a typed reply: the server answers with an MLogin that is
            // handed back to the caller.
            return connection_.SendPost<MLogin>("/server/loginwithtoken", new string[0], new IMessage[0], token_);
        }

        public static void LoginAsDatabasesAdministrator(MLogin login_, Connection connection_)
        {
            connection_.SendPost<object>("/server/loginasdatabaseadministrator", new string[0], new IMessage[0], login_);
        }

        public static void Logout(Connection connection_)
        {
            // A null body is posted; the route alone requests the logout.
            connection_.SendPost<object>("/server/logout", new string[0], new IMessage[0], null);
        }

        public static void ResetAndSendPassword(MPasswordReset reset_, Connection connection_)
        {
            connection_.SendPost<object>("/server/resetpassword", new string[0], new IMessage[0], reset_);
        }

        public static IList<MSessionInfo> GetSessions(Connection connection_)
        {
            return connection_.SendGet<IList<MSessionInfo>>("/server/sessions", new string[0], new IMessage[0], new string[0], new IMessage[0]);
        }

        public static MString CreateTicket(MTicketCreateData createDate_, Connection connection_)
        {
            // Posts the create data and returns the new ticket as an MString.
            return connection_.SendPost<MString>("/server/ticket", new string[0], new IMessage[0], createDate_);
        }

        public static void TestLoginWithFullCredentials(MServerLoginData data_, Connection connection_)
        {
            connection_.SendPost<object>("/server/test", new string[0], new IMessage[0], data_);
        }

        public static MServerInformation GetServerInformation(Connection connection_)
        {
            return connection_.SendGet<MServerInformation>("/server/info", new string[0], new IMessage[0], new string[0], new IMessage[0]);
        }

        public static MBool IsUserAccountLocked(MCode user_, Connection connection_)
        {
            // The user's code fills code({user}), and the answer comes back as an MBool.
            return connection_.SendGet<MBool>("/server/user/code({user})/locked", new []{"user"}, new IMessage[]{user_}, new string[0], new IMessage[0]);
        }
    
    }
}
