using LanvaLio.Messages;
using TorroVan.Types;
using System.Threading.Tasks;

namespace LanvaLio.Services
{
    /// <summary>
    /// A class managing all exposed services that are not business related but that are rather about general purpose
    /// </summary>
    public interface IServerService : IService
    {

        /// <summary>
        /// Provide authentication results based on full user account credentials
        /// </summary>
        /// <param name="pLogin">Login to process authentication</param>
        /// <returns>The JSON Web Token</returns>
        MToken LoginWithFullCredentials(MLogin pLogin);

        /// <summary>
        /// Provide authentication results based on full user account credentials
        /// </summary>
        /// <param name="pLogin">Login to process authentication</param>
        /// <returns>The JSON Web Token</returns>
        Task<MToken> LoginWithFullCredentialsAsync(MLogin pLogin);

        /// <summary>
        /// Provide authentication simulation result for a specific user, without password inherited from trustee
        /// </summary>
        /// <param name="pLogin">Login to process authentication</param>
        /// <returns>The JSON Web Token</returns>
        MToken LoginFromTrustee(MLogin pLogin);

        /// <summary>
        /// Provide authentication simulation result for a specific user, without password inherited from trustee
        /// </summary>
        /// <param name="pLogin">Login to process authentication</param>
        /// <returns>The JSON Web token</returns>
        Task<MToken> LoginFromTrusteeAsync(MLogin pLogin);

        /// <summary>
        /// Providse authentication using a long-lived ticket for the current user
        /// </summary>
        /// <param name="pTicket">Ticket</param>
        /// <returns>The JSON Web Token</returns>
        MToken LoginWithTicket(MLogin pTicket);

        /// <summary>
        /// Providse authentication using a long-lived ticket for the current user
        /// </summary>
        /// <param name="pTicket">Ticket</param>
        /// <returns>The JSON Web Token</returns>
        Task<MToken> LoginWithTicketAsync(MLogin pTicket);

        /// <summary>
        /// Provide authentication using long-lived token for the current user
        /// </summary>
        /// <param name="pRefreshtoken">Refresh token</param>
        /// <returns>JSON Web Token</returns>
        MToken LoginWithRefreshToken(MLogin pRefreshtoken);

        /// <summary>
        /// Provide authentication using long-lived token for the current user
        /// </summary>
        /// <param name="pRefreshtoken">Refresh token</param>
        /// <returns>The JSON Web Token</returns>
        Task<MToken> LoginWithRefreshTokenAsync(MLogin pRefreshtoken);

        /// <summary>
        /// Provide authentication using an external token for the current user
        /// </summary>
        /// <param name="pExternaltoken">External Token</param>
        /// <returns>The JSON Web Token</returns>
        MToken LoginWithExternalToken(MLogin pExternaltoken);

        /// <summary>
        /// Provide authentication using an external token for the current user
        /// </summary>
        /// <param name="pExternaltoken">External Token</param>
        /// <returns>The JSON Web Token</returns>
        Task<MToken> LoginWithExternalTokenAsync(MLogin pExternaltoken);

        /// <summary>
        /// Provide authentication for databases administration operations
        /// </summary>
        /// <param name="pLogin">Login</param>
        /// <returns>The JSON Web Token</returns>
        MToken LoginAsDatabasesAdministrator(MLogin pLogin);

        /// <summary>
        /// Provide authentication for databases administration operations
        /// </summary>
        /// <param name="pLogin">Login</param>
        /// <returns>The JSON Web Token</returns>
        Task<MToken> LoginAsDatabasesAdministratorAsync(MLogin pLogin);

        /// <summary>
        /// Revokes the current authentication token
        /// </summary>
        void Logout();

        /// <summary>
        /// Revokes the current authentication token
        /// </summary>
        Task LogoutAsync();

        /// <summary>
        /// Reset current password account and send an e-mail with a new one
        /// </summary>
        void ResetAndSendPassword(MPasswordReset pReset);

        /// <summary>
        /// Reset current password account and send an e-mail with a new one
        /// </summary>
        Task ResetAndSendPasswordAsync(MPasswordReset pReset);

        /// <summary>
        /// Creates a long-lived ticket for the current session
        /// </summary>
        MString CreateTicket(MTicketCreateData pCreateDate);

        /// <summary>
        /// Creates a long-lived ticket for the current session
        /// </summary>
        Task<MString> CreateTicketAsync(MTicketCreateData pCreateDate);

        /// <summary>
        /// Tests authentication given the full account credentials.
        /// </summary>
        /// <param name="pData">Login</param>
        void TestLoginWithFullCredentials(MServerLoginData pData);

        /// <summary>
        /// Tests authentication given the full account credentials.
        /// </summary>
        /// <param name="pData">Login</param>
        Task TestLoginWithFullCredentialsAsync(MServerLoginData pData);

        /// <summary>
        /// Provides server information
        /// </summary>
        MServerInformation GetServerInformation();

        /// <summary>
        /// Provides server information
        /// </summary>
        Task<MServerInformation> GetServerInformationAsync();

        /// <summary>
        /// Provides server current time
        /// </summary>
        /// <returns>Server time in MDate format</returns>
        MDate GetServerTime();

        /// <summary>
        /// Provides server current time
        /// </summary>
        /// <returns>Server time in MDate format</returns>
        Task<MDate> GetServerTimeAsync();

        /// <summary>
        /// Checks that the server is alive
        /// </summary>
        /// <returns>A specific value</returns>
        MString Liveness();

        /// <summary>
        /// Checks that the server is alive
        /// </summary>
        /// <returns>A specific value</returns>
        Task<MString> LivenessAsync();
    }
}
