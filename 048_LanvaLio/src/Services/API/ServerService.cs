/*
 * Wraps server-level endpoints under /server. None of these paths has placeholders, so every call
 * passes empty name and value arrays. Every login variant posts an MLogin body and returns an
 * MToken, and only the path selects which login method the server applies. Logout, password reset
 * and the test call post and discard the response, while the information calls are GETs with no
 * parameters. Each operation has a blocking form and a Task form with identical arguments.
 */
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;
using LanvaLio.Connection;
using LanvaLio.Messages;

namespace LanvaLio.Services.API
{
    internal sealed class ServerService : IServerService
    {
        public ServerService(IConnection pConnection)
        {
            Connection   = pConnection;
        }

        #region IServerService

        /// <summary>
        /// No path in this class has a {database} placeholder, so these calls do not address any
        /// particular database.
        /// </summary>
        public IConnection Connection { get; }

        #region Authenticated connections
        /// <summary>
        /// Posts the login message as the body and returns the token read from the response.
        /// </summary>
        public MToken LoginWithFullCredentials(MLogin pLogin)
        {
            return Connection.SendPost<MToken>("/server/loginwithfullcredentials", new string[0], new IMessage[0], pLogin);
        }

        public Task<MToken> LoginWithFullCredentialsAsync(MLogin pLogin)
        {
            return Connection.SendPostAsync<MToken>("/server/loginwithfullcredentials", new string[0], new IMessage[0], pLogin);
        }

        public MToken LoginFromTrustee(MLogin pLogin)
        {
            return Connection.SendPost<MToken>("/server/loginfromtrustee", new string[0], new IMessage[0], pLogin);
        }

        public Task<MToken> LoginFromTrusteeAsync(MLogin pLogin)
        {
            return Connection.SendPostAsync<MToken>("/server/loginfromtrustee", new string[0], new IMessage[0], pLogin);
        }

        /// <summary>
        /// The login message is passed in a parameter named pTicket, but its type and the flow are
        /// the same as the other login calls.
        /// </summary>
        public MToken LoginWithTicket(MLogin pTicket)
        {
            return Connection.SendPost<MToken>("/server/loginwithticket", new string[0], new IMessage[0], pTicket);
        }

        public Task<MToken> LoginWithTicketAsync(MLogin pTicket)
        {
            return Connection.SendPostAsync<MToken>("/server/loginwithticket", new string[0], new IMessage[0], pTicket);
        }

        /// <summary>
        /// Same MLogin body type as the other logins, sent to the refresh-token path.
        /// </summary>
        public MToken LoginWithRefreshToken(MLogin pRefreshtoken)
        {
            return Connection.SendPost<MToken>("/server/loginwithrefreshtoken", new string[0], new IMessage[0], pRefreshtoken);
        }

        public Task<MToken> LoginWithRefreshTokenAsync(MLogin pRefreshtoken)
        {
            return Connection.SendPostAsync<MToken>("/server/loginwithrefreshtoken", new string[0], new IMessage[0], pRefreshtoken);
        }

        public MToken LoginWithExternalToken(MLogin pExternaltoken)
        {
            return Connection.SendPost<MToken>("/server/loginwithexternaltoken", new string[0], new IMessage[0], pExternaltoken);
        }

        public Task<MToken> LoginWithExternalTokenAsync(MLogin pExternaltoken)
        {
            return Connection.SendPostAsync<MToken>("/server/loginwithexternaltoken", new string[0], new IMessage[0], pExternaltoken);
        }

        /// <summary>
        /// The method name says "Databases", while the path segment is
        /// "loginasdatabaseadministrator".
        /// </summary>
        public MToken LoginAsDatabasesAdministrator(MLogin pLogin)
        {
            return Connection.SendPost<MToken>("/server/loginasdatabaseadministrator", new string[0], new IMessage[0], pLogin);
        }

        public Task<MToken> LoginAsDatabasesAdministratorAsync(MLogin pLogin)
        {
            return Connection.SendPostAsync<MToken>("/server/loginasdatabaseadministrator", new string[0], new IMessage[0], pLogin);
        }

        /// <summary>
        /// Posts a null body and discards the response, and it takes no token argument, so the
        /// connection alone determines which session the request carries.
        /// </summary>
        public void Logout()
        {
            Connection.SendPost<object>("/server/logout", new string[0], new IMessage[0], null);
        }

        public Task LogoutAsync()
        {
            return Connection.SendPostAsync<object>("/server/logout", new string[0], new IMessage[0], null);
        }
        #endregion  //  Authenticated connections


        #region Resetting password
        /// <summary>
        /// Posts the reset message and discards the response, so success is only signalled by the
        /// absence of an exception.
        /// </summary>
        public void ResetAndSendPassword(MPasswordReset pReset)
        {
            Connection.SendPost<object>("/server/resetpassword", new string[0], new IMessage[0], pReset);
        }

        public Task ResetAndSendPasswordAsync(MPasswordReset pReset)
        {
            return Connection.SendPostAsync<object>("/server/resetpassword", new string[0], new IMessage[0], pReset);
        }
        #endregion  //  Resetting password


        #region Ticket
        /// <summary>
        /// Returns the created value as an MString read from the response.
        /// </summary>
        public MString CreateTicket(MTicketCreateData pCreateDate)
        {
            return Connection.SendPost<MString>("/server/ticket", new string[0], new IMessage[0], pCreateDate);
        }

        public Task<MString> CreateTicketAsync(MTicketCreateData pCreateDate)
        {
            return Connection.SendPostAsync<MString>("/server/ticket", new string[0], new IMessage[0], pCreateDate);
        }
        #endregion


        #region Tests
        /// <summary>
        /// Posts the login data to /server/test and discards the response, so only an exception
        /// from the connection reports a failed test.
        /// </summary>
        public void TestLoginWithFullCredentials(MServerLoginData pData)
        {
            Connection.SendPost<object>("/server/test", new string[0], new IMessage[0], pData);
        }

        public Task TestLoginWithFullCredentialsAsync(MServerLoginData pData)
        {
            return Connection.SendPostAsync<object>("/server/test", new string[0], new IMessage[0], pData);
        }
        #endregion  //  Tests


        #region Server Information
        /// <summary>
        /// A parameterless GET, so both placeholder arrays and both query arrays are empty.
        /// </summary>
        public MServerInformation GetServerInformation()
        {
            return Connection.SendGet<MServerInformation>("/server/info", new string[0], new IMessage[0], new string[0], new IMessage[0]);
        }

        public Task<MServerInformation> GetServerInformationAsync()
        {
            return Connection.SendGetAsync<MServerInformation>("/server/info", new string[0], new IMessage[0], new string[0], new IMessage[0]);
        }

        /// <summary>
        /// Reads the server's current time as an MDate.
        /// </summary>
        public MDate GetServerTime()
        {
            return Connection.SendGet<MDate>("/server/servertime", new string[0], new IMessage[0], new string[0], new IMessage[0]);
        }

        public Task<MDate> GetServerTimeAsync()
        {
            return Connection.SendGetAsync<MDate>("/server/servertime", new string[0], new IMessage[0], new string[0], new IMessage[0]);
        }
        
        /// <summary>
        /// A parameterless GET to /server/liveness whose response body is returned as an MString.
        /// </summary>
        public MString Liveness()
        {
            return Connection.SendGet<MString>("/server/liveness", new string[0], new IMessage[0], new string[0], new IMessage[0]);
        }

        public Task<MString> LivenessAsync()
        {
            return Connection.SendGetAsync<MString>("/server/liveness", new string[0], new IMessage[0], new string[0], new IMessage[0]);
        }
        #endregion  //  Server Information

        #endregion  //  IServerService
    }
}
