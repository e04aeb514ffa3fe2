using TorroVan.Messages;
using TorroVan.Types;

namespace TorroVan.LowLevel
{
    /// <summary>
    /// A connection to the REST API of a server: the session (login, logout, session information)
    /// and the HTTP calls the services send through it. Path placeholders "{name}" are filled from
    /// the argument names and values matched by position, and so are the query names and values.
    /// </summary>
    public interface Connection
    {
        T SendGet<T>(string path, string[] pathArgsNames, IMessage[] pathArgsValues, string[] queryArgsNames, IMessage[] queryArgsValues);
        T SendPost<T>(string path, string[] pathArgsNames, IMessage[] pathArgsValues, IMessage body);
        T SendPut<T>(string path, string[] pathArgsNames, IMessage[] pathArgsValues, IMessage body);
        /// <summary>
        /// Sends the file's bytes as the request body instead of a serialized message.
        /// </summary>
        T SendPutFile<T>(string path, string[] pathArgsNames, IMessage[] pathArgsValues, BinaryData file);
        /// <summary>
        /// Sends the body as a multipart request: the message as JSON, then one part per file it holds.
        /// </summary>
        T SendPostMultipart<T>(string path, string[] pathArgsNames, IMessage[] pathArgsValues, IMessage body);
        T SendDelete<T>(string path, string[] pathArgsNames, IMessage[] pathArgsValues);

        void LoginWithFullCredentials(string database, string username, string password, string onBehalfOf, string language);
        void LoginAsDatabasesAdministrator(string username, string password, string language);
        void LoginFromTrustee(string database, string username, string sharedPassword, string onBehalfOf, string language);
        MLogin LoginFromToken(string database, string username, string token, string onBelhalfOf, string language);
        void LoginFromTicket(string database, string username, string ticket, string onBelhalfOf, string language);
        MLogin LoginFromSessionInformation(SessionInformation si);
        void Logout();
        void Close();
        bool IsActive();
        SessionInformation GetSessionInformation();
    }
}
