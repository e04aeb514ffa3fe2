/*
 * Calls a REST API over HTTP(S) with WebRequest and turns each response into a typed result or a
 * TorroVanRestApiException. URLs are built from path templates and query arguments, and message
 * bodies are sent as JSON. Login methods post credentials, load database info, then replace the
 * shared SessionInformation, keeping the bearer token that RetrieveAuthorization read from the
 * TORROVANJWT response header. Each Send method creates and disposes its own RestWebClient and
 * adds the bearer header through AddAuthorization. A WebException is passed to OnWebException,
 * which either throws or runs the same call again. Files go up as multipart/form-data or as
 * chunked PATCH uploads, and downloads are buffered in memory, moving to a temp file once they
 * pass MaxMemoryStreamSize.
 */
using TorroVan.API.TorroVan.Extensions;
using TorroVan.API.TorroVan.LowLevel;
using TorroVan.JsonConverters;
using TorroVan.Messages;
using TorroVan.Tools;
using TorroVan.Types;
using log4net;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.IO;
using System.Security.Cryptography;
using System.Web;

namespace TorroVan.LowLevel
{
    /// <summary>
    /// The login methods lock on this instance while they swap sessionInformation. The Send methods
    /// and Logout read and write the same session without taking that lock.
    /// </summary>
    public class ConnectionWeb : ConnectionBase, Connection
    {
        /// <summary>
        /// Built by OnWebException and passed to OnCallError. It carries the certificate that
        /// failed validation on the last request, so a handler can ask for it to be trusted before
        /// a retry.
        /// </summary>
        public class WebConnectionErrorEventArgs : ConnectionErrorEventArgs
        {
            public WebConnectionErrorEventArgs(Exception CurrentException, X509Certificate2 invalidCertificate) : base(CurrentException)
            {
                InvalidCertificate = invalidCertificate;
            }

            /// <summary>
            /// Read only when Retry is set. If InvalidCertificate is also non-null, its thumbprint
            /// is added to informations.TrustedCertificates before the call runs again.
            /// </summary>
            public bool TrustInvalidCertificate { get; set; }
            /// <summary>
            /// When Retry is false and this is true, OnWebException returns without throwing, and
            /// the Send method returns default(T).
            /// </summary>
            public bool ExceptionCatched { get; set; }

            public X509Certificate2 InvalidCertificate { get; private set; }
        }

        /// <summary>
        /// Holds the server URL plus "api/rest", with no trailing slash, so every REST path passed
        /// to ComputeRestPath must begin with "/".
        /// </summary>
        private string TorroVanRestAddress { get; set; } = "";
        private string TorroVanAddress { get; set; } = "";
        /// <summary>
        /// Passed to every GetWebRequest call made by this instance. Only the constructors change
        /// it, and the default is 100000.
        /// </summary>
        public int Timeout { get; private set; } = 100000;
        protected readonly TorroVanMessageSerializer messageSerializer = new TorroVanMessageSerializer();
        /// <summary>
        /// Read size in bytes for GenerateLocalStream and CopyStreamToStream.
        /// </summary>
        public uint StreamReadingChunkSize { get; set; } = 4096;
        /// <summary>
        /// 2 * 1024 * 1024 = 2097152 bytes. A download that grows past this is moved from memory to
        /// a temp file by GenerateLocalStream.
        /// </summary>
        public uint MaxMemoryStreamSize { get; set; } = 2 * 1024 * 1024 /* 2 Mb */;
        public Encoding Encoding { get; set; } = Encoding.UTF8;
        /// <summary>
        /// Sets the length of the buffer array allocated in the constructor.
        /// </summary>
        private static int MAX_CHUNK_SIZE { get; set; } = 4096;
        /// <summary>
        /// 3 * 256 * 1024 = 786432 bytes per PATCH request. A read shorter than this marks the
        /// final chunk of a large upload.
        /// </summary>
        private static int LARGE_UPLOAD_CHUNK_SIZE { get; set; } = 3 * 256 * 1024;
        private const string jsonContentType = "application/json; charset=utf-8";
        /// <summary>
        /// Header names masked by FormatHeaderValue in every request, response and error log.
        /// </summary>
        private static readonly string[] sensitiveHeaders = { "Authorization", "TORROVANJWT" };

        public ConnectionWeb(ConnectionInformations informations)
        {
            buffer = new byte[MAX_CHUNK_SIZE];
            this.informations = informations;
            sessionInformation = new SessionInformation();

            string server = informations.Server;
            if (!server.EndsWith("/"))
            {
                server += "/";
            }
            TorroVanAddress = server;
            TorroVanRestAddress = server + "api/rest";
        }

        /// <summary>
        /// Chains to the single-argument constructor first, so the addresses, buffer and empty
        /// session are always set before SSO is applied.
        /// </summary>
        public ConnectionWeb(ConnectionInformations informations, bool sso) : this(informations)
        {
            SSO = sso;
        }

        /// <summary>
        /// Chains to the base constructor, then overrides the default Timeout.
        /// </summary>
        public ConnectionWeb(ConnectionInformations informations, int newTimeout) : this(informations)
        {
            this.Timeout = newTimeout;
        }

        /// <summary>
        /// Chains to the base constructor, then sets both Timeout and SSO. The ordering matches the
        /// two overloads above.
        /// </summary>
        public ConnectionWeb(ConnectionInformations informations, int newTimeout, bool sso) : this(informations)
        {
            this.Timeout = newTimeout;
            this.SSO = sso;
        }

        private byte[] buffer { get; set; }

        private ConnectionInformations informations { get; set; }

        /// <summary>
        /// The current session, shared by every call. Logins and Logout replace it. ComputeRestPath
        /// reads its database name, and AddAuthorization and RetrieveAuthorization read and write
        /// its Tokens.
        /// </summary>
        private SessionInformation sessionInformation { get; set; }
        private log4net.ILog logger { get; set; }
        /// <summary>
        /// Created on first use. OnWebException reads the backing field directly, which works
        /// because each Send method logs through this property before it can reach OnWebException.
        /// </summary>
        protected log4net.ILog Logger
        {
            get
            {
                if (logger == null)
                {
                    logger = log4net.LogManager.GetLogger(typeof(ConnectionWeb));
                }
                return logger;
            }
        }

        /// <summary>
        /// When true, OnWebException treats a 403 as recoverable: it requests a ticket, stores it
        /// in the session and retries the call.
        /// </summary>
        private bool SSO { get; set; }


        /// <summary>
        /// When true, SendPutFile and SendPostMultipart send file content as sequences of PATCH
        /// requests instead of one PUT or multipart POST.
        /// </summary>
        public bool UseLargeFileUploadProtocol { get; set; } = false;

        /// <summary>
        /// Each non-null value is appended as name=serialized value, with '?' before the first one
        /// and '&amp;' between later ones. Null values are skipped along with their names. For
        /// names {a,b,c} and values {x,null,z}, the URL gains "?a=X&amp;c=Z". Names are appended
        /// without encoding. The values array must be at least as long as the names array. A null
        /// names array returns the URL unchanged.
        /// </summary>
        public string AddQueryArgs(string url, string[] queryArgsNames, IMessage[] queryArgsValues)
        {
            if (queryArgsNames != null)
            {
                StringBuilder URLBuilder = new StringBuilder(url);
                bool first = true;
                for (int i = 0; i < queryArgsNames.Length; i++)
                {
                    if (queryArgsValues[i] != null)
                    {
                        if (first)
                        {
                            URLBuilder.Append('?');
                            first = false;
                        }
                        else
                        {
                            URLBuilder.Append('&');
                        }
                        URLBuilder.Append(queryArgsNames[i] + "=" + messageSerializer.SerializeUrlParameter(queryArgsValues[i], true, Encoding).ToString());
                    }
                }
                url = URLBuilder.ToString();
            }
            return url;
        }

        /// <summary>
        /// The 2xx range: 200 through 299, with 300 excluded.
        /// </summary>
        private static bool IsSuccessStatus(int statusCode)
        {
            return statusCode >= 200 && statusCode < 300;
        }

        /// <summary>
        /// Authorization and the TORROVANJWT token header are masked as "***" in the logs, with the
        /// name matched case-insensitively.
        /// </summary>
        private static string FormatHeaderValue(WebHeaderCollection headers, string key)
        {
            return sensitiveHeaders.Contains(key, StringComparer.OrdinalIgnoreCase) ? "***" : headers[key];
        }

        /// <summary>
        /// Formats headers as [ "name" = "value",... ] with sensitive values masked. The body is
        /// logged as the caller passes it, so SendPost masks login bodies before this call. A null
        /// request throws ArgumentNullException.
        /// </summary>
        private void LogRequest(WebRequest request, string requestBody)
        {
            if (request == null)
            {
                throw new ArgumentNullException("request");
            }

            string requestHeaders = string.Empty;
            if (request != null && request.Headers != null)
            {
                requestHeaders = "[ " + string.Join(",", request.Headers.AllKeys.Select(k => "\"" + k + "\" = \"" + FormatHeaderValue(request.Headers, k) + "\"").ToArray()) + " ]";
            }

            Logger.Debug("Request to send to the Rest API:\nHeaders: " + requestHeaders + "\nBody: " + requestBody);
        }

        private void LogRequest(WebRequest request)
        {
            LogRequest(request, string.Empty);
        }

        /// <summary>
        /// Reads the whole response stream to log it and disposes that stream, so the body cannot
        /// be read again afterwards. ExecuteRequest reads the body itself and uses the two-argument
        /// overload instead.
        /// </summary>
        private void LogResponse(WebResponse response)
        {
            if (response == null)
            {
                throw new ArgumentNullException("response");
            }

            string responseBody = string.Empty;
            using (System.IO.Stream stream = response.GetResponseStream())
            using (System.IO.StreamReader reader = new System.IO.StreamReader(stream, Encoding))
            {
                responseBody = reader.ReadToEnd();
            }
            LogResponse(response, responseBody);
        }

        /// <summary>
        /// Same header formatting and masking as LogRequest, with the body text supplied by the
        /// caller.
        /// </summary>
        private void LogResponse(WebResponse response, string responseBody)
        {
            if (response == null)
            {
                throw new ArgumentNullException("response");
            }

            string responseHeaders = string.Empty;
            if (response != null && response.Headers != null)
            {
                responseHeaders = "[ " + string.Join(",", response.Headers.AllKeys.Select(k => "\"" + k + "\" = \"" + FormatHeaderValue(response.Headers, k) + "\"").ToArray()) + " ]";
            }

            Logger.Debug("Response of the request sent to the Rest API:\nHeaders: " + responseHeaders + "\nBody: " + responseBody);
        }

        /// <summary>
        /// Reads the body of the WebException's response and parses it as MServerError. If the
        /// response or its body is empty, it returns null. A body that fails JSON parsing is logged
        /// and replaced by a plain WebException, which then leaves OnWebException uncaught. Every
        /// call logs the status, masked headers and raw body at Error level.
        /// </summary>
        private MServerError GetServerError(WebException we)
        {
            MServerError nextError = null;
            if (we == null)
            {
                throw new ArgumentNullException("e");
            }

            string strError = string.Empty, response_Headers = string.Empty;

            if (we.Response != null)
            {
                using (System.IO.Stream s = we.Response.GetResponseStream())
                {
                    using (System.IO.StreamReader sr = new System.IO.StreamReader(s, Encoding))
                    {
                        strError = sr.ReadToEnd();
                        if (!string.IsNullOrEmpty(strError))
                        {
                            try
                            {
                                nextError = messageSerializer.DeserializeObject<MServerError>(strError);
                            }
                            catch (JsonSerializationException e)
                            {
                                Logger.Error("Unable to interpret the error sent by server:\n " + strError, e);
                                throw new System.Net.WebException("Unable to interpret the error sent by server");
                            }
                        }
                    }
                }

                if (we.Response.Headers != null)
                {
                    response_Headers = "[ " + string.Join(",", we.Response.Headers.AllKeys.Select(k => "\"" + k + "\" = \"" + FormatHeaderValue(we.Response.Headers, k) + "\"").ToArray()) + " ]";
                }
            }

            Logger.Error(
                $"A web exception occured durring the calling to the Rest API." +
                $"\nResponse status code {we.Status}." +
                $"\nResponse headers: {response_Headers}." +
                $"\nResponse body: {strError}"
                , we);
            return nextError;
        }

        /// <summary>
        /// The login POST goes first so that RetrieveAuthorization can store the returned token on
        /// the current session; LoadDB then sends that token. The tokens are copied off the old
        /// session object before it is replaced, because the new SessionInformation is built
        /// without them.
        /// </summary>
        public void LoginWithFullCredentials(string database, string username, string password, string onBehalfOf, string language)
        {
            lock (this)
            {
                MLogin login = LoginTools.PrepareLoginInf(database, username, onBehalfOf, language);
                login.Password = password;
                // The path begins with "/server/login", so SendPost sends no Authorization header
                // and masks the body in its logs.
                this.SendPost<object>("/server/loginwithfullcredentials", new string[] { }, new IMessage[] { }, login);
                MDatabaseInfo dbInfo = LoadDB(new MCode(database));
                SessionTokens tokens = sessionInformation.Tokens;
                sessionInformation = new SessionInformation(SessionInformation.NORMAL_LOGIN, dbInfo, username, login.Password, onBehalfOf, language);
                sessionInformation.Tokens = tokens;
            }
        }

        /// <summary>
        /// No database is involved, so LoadDB is not called and the new session has null database
        /// info. RenewAuthorization later re-logs this mode with the stored login and password.
        /// </summary>
        public void LoginAsDatabasesAdministrator(string username, string password, string language)
        {
            lock (this)
            {
                MLogin login = new MLogin();
                login.Language = language;
                login.User = new MCode(username);
                login.Password = password;
                this.SendPost<object>("/server/loginasdatabaseadministrator", new string[] { }, new IMessage[] { }, login);
                SessionTokens tokens = sessionInformation.Tokens;
                sessionInformation = new SessionInformation(SessionInformation.DBSA_LOGIN, null, username, password, null, language);
                sessionInformation.Tokens = tokens;
            }
        }

        /// <summary>
        /// Same sequence as LoginWithFullCredentials, but with the shared password and the trustee
        /// endpoint. The session is stored in TRUST_LOGIN mode.
        /// </summary>
        public void LoginFromTrustee(string database, string username, string sharedPassword, string onBehalfOf, string language)
        {
            lock (this)
            {
                MLogin login = LoginTools.PrepareLoginInf(database, username, onBehalfOf, language);
                login.Password = sharedPassword;
                this.SendPost<object>("/server/loginfromtrustee", new string[] { }, new IMessage[] { }, login);
                MDatabaseInfo dbInfo = LoadDB(new MCode(database));
                SessionTokens tokens = sessionInformation.Tokens;
                sessionInformation = new SessionInformation(SessionInformation.TRUST_LOGIN, dbInfo, username, login.Password, onBehalfOf, language);
                sessionInformation.Tokens = tokens;
            }
        }

        /// <summary>
        /// Unlike the other logins, this one uses the MLogin returned by the server. The session's
        /// user, password, on-behalf-of and language come from that reply rather than from the
        /// arguments, and the reply is returned to the caller.
        /// </summary>
        public MLogin LoginFromToken(string database, string username, string token, string onBelhalfOf, string language)
        {
            lock (this)
            {
                MLogin login = LoginTools.PrepareLoginInf(database, username, onBelhalfOf, language);
                login.Password = token;
                login = this.SendPost<MLogin>("/server/loginwithtoken", new string[] { }, new IMessage[] { }, login);
                MDatabaseInfo dbInfo = LoadDB(new MCode(database));
                SessionTokens tokens = sessionInformation.Tokens;
                sessionInformation = new SessionInformation(SessionInformation.TOKEN_LOGIN, dbInfo, login.User?.Code, login.Password, login.OnBehalfOf?.Code, login.Language);
                sessionInformation.Tokens = tokens;
                return login;
            }
        }

        /// <summary>
        /// Same sequence as the other logins, with the ticket sent as the password. The session is
        /// stored in TICKET_LOGIN mode, so RenewAuthorization resends the same ticket.
        /// </summary>
        public void LoginFromTicket(string database, string username, string ticket, string onBelhalfOf, string language)
        {
            lock (this)
            {
                MLogin login = LoginTools.PrepareLoginInf(database, username, onBelhalfOf, language);
                login.Password = ticket;
                this.SendPost<object>("/server/loginwithticket", new string[] { }, new IMessage[] { }, login);
                MDatabaseInfo dbInfo = LoadDB(new MCode(database));
                SessionTokens tokens = sessionInformation.Tokens;
                sessionInformation = new SessionInformation(SessionInformation.TICKET_LOGIN, dbInfo, username, login.Password, onBelhalfOf, language);
                sessionInformation.Tokens = tokens;
            }
        }

        /// <summary>
        /// Rebuilds an MLogin from a stored session and chooses the endpoint from its mode.
        /// NORMAL_LOGIN and any unlisted mode use full credentials. LoadDB is not called. The given
        /// si object itself becomes the current session, with the current tokens moved onto it. For
        /// TOKEN_LOGIN the server's MLogin is returned; otherwise the request object is returned.
        /// </summary>
        public MLogin LoginFromSessionInformation(SessionInformation si)
        {
            lock (this)
            {
                MLogin login = new MLogin();
                login.Database = new MCode();
                login.Database.Code = si.getDatabaseName();
                login.User = new MCode();
                login.User.Code = si.getLogin();
                login.Language = si.getUILanguage();
                login.Password = si.getPasswordRSA();
                login.OnBehalfOf = new MCode();
                login.OnBehalfOf.Code = si.getOnBehalfOf();
                if (si.getMode() == SessionInformation.TRUST_LOGIN)
                {
                    this.SendPost<object>("/server/loginfromtrustee", new string[] { }, new IMessage[] { }, login);
                }
                else if (si.getMode() == SessionInformation.TICKET_LOGIN)
                {
                    this.SendPost<object>("/server/loginwithticket", new string[] { }, new IMessage[] { }, login);
                }
                else if (si.getMode() == SessionInformation.TOKEN_LOGIN)
                {
                    login = this.SendPost<MLogin>("/server/loginwithtoken", new string[] { }, new IMessage[] { }, login);
                }
                else if (si.getMode() == SessionInformation.DBSA_LOGIN)
                {
                    this.SendPost<object>("/server/loginasdatabaseadministrator", new string[] { }, new IMessage[] { }, login);
                }
                else
                {
                    this.SendPost<object>("/server/loginwithfullcredentials", new string[] { }, new IMessage[] { }, login);
                }
                SessionTokens tokens = sessionInformation.Tokens;

                sessionInformation = si;
                sessionInformation.Tokens = tokens;
                return login;
            }
        }

        /// <summary>
        /// Clears the local session only, and sends nothing to the server. With the tokens gone,
        /// later calls carry no Authorization header and ComputeRestPath stops filling
        /// "{database}".
        /// </summary>
        public void Logout()
        {
            sessionInformation = new SessionInformation();
        }

        public void Close()
        {
            Logout();
        }

        /// <summary>
        /// Always returns true.
        /// </summary>
        public bool IsActive()
        {
            return true;
        }

        public SessionInformation GetSessionInformation()
        {
            return sessionInformation;
        }

        /// <summary>
        /// The database code fills the "{database}" placeholder as a path argument before
        /// ComputeRestPath looks at the session. This matters during login, when the session still
        /// holds the previous database or none.
        /// </summary>
        private MDatabaseInfo LoadDB(MCode db)
        {
            return SendGet<MDatabaseInfo>("/database/code({database})", new string[] { "database" }, new IMessage[] { db }, new string[] { }, new IMessage[] { });
        }

        /// <summary>
        /// A FileStream, such as the temp file from GenerateLocalStream, is closed and handed over
        /// by file name through SetFromFile. Any other stream is passed to SetFromStream directly.
        /// Closing the handle first means this method no longer holds the file open when
        /// SetFromFile reads it.
        /// </summary>
        private BinaryData CreateBinaryDataFromStream(Stream s, string binaryDataName)
        {
            if (s == null)
            {
                throw new ArgumentNullException("s");
            }

            BinaryData data = new BinaryData();
            if (s is FileStream fs)
            {
                fs.Close();
                data.SetFromFile(fs.Name, true, binaryDataName);
                fs.Dispose();
            }
            else
            {
                data.SetFromStream(s, true, binaryDataName);
            }

            return data;
        }

        /// <summary>
        /// Forwards to the static RestWebClient.StoreCertificate.
        /// </summary>
        public static void StoreCertificate(X509Certificate2 cert)
        {
            RestWebClient.StoreCertificate(cert);
        }

        /// <summary>
        /// Uses the Encoding property, UTF-8 by default. For example, "a.txt" becomes "YS50eHQ=".
        /// Its output becomes the Upload-Metadata values.
        /// </summary>
        private string Base64Encode(string inputString)
        {
            byte[] bytes = Encoding.GetBytes(inputString);
            return Convert.ToBase64String(bytes);
        }

        #region Http Utils
        /// <summary>
        /// Reads the whole response as text and logs it. A 2xx status is deserialized into T. For
        /// any other status the body is parsed as MServerError and thrown as
        /// TorroVanRestApiException. An empty error body, or one that cannot be parsed, throws a
        /// WebException instead. An empty body on success returns default(T). BinaryData responses
        /// skip all of this and are streamed through GetBinaryData.
        /// </summary>
        private T ExecuteRequest<T>(WebRequest request, Dictionary<string, string[]> responseHeaders = default)
        {
            T result = default;
            // The type check comes before GetResponse because GetBinaryData sends the request
            // itself. That path does not read the TORROVANJWT header or check the status code.
            if (typeof(T) == typeof(BinaryData))
            {
                return (T)Convert.ChangeType(GetBinaryData(request), typeof(T));
            }
            using (WebResponse response = request.GetResponse())
            {
                // Tokens are taken from the headers before the body is read, so a login POST with
                // T = object still updates the session.
                RetrieveAuthorization(response);
                using (System.IO.Stream s = response.GetResponseStream())
                using (System.IO.StreamReader readerServerSent = new System.IO.StreamReader(s, Encoding))
                {
                    string stringServerSent = readerServerSent.ReadToEnd();
                    LogResponse(response, stringServerSent);
                    int statusCode = response.GetResponseStatusCode();

                    // An empty body on a 2xx response leaves result as default(T), which is how
                    // the logins with T = object finish.
                    if (!string.IsNullOrEmpty(stringServerSent))
                    {
                        if (IsSuccessStatus(statusCode))
                            result = messageSerializer.DeserializeObject<T>(stringServerSent);
                        else
                        {
                            MServerError nextError = null;
                            try
                            {
                                nextError = messageSerializer.DeserializeObject<MServerError>(stringServerSent);
                            }
                            catch (JsonSerializationException)
                            {
                                throw new WebException(string.Format(
                                    "The server returned an HTTP error code: {0}. The error message could not be interpreted, here is the full dump of the server response:\n---start---\n{1}\n---end---",
                                    statusCode, stringServerSent));
                            }
                            throw new TorroVanRestApiException(statusCode, nextError);
                        }
                    }
                    else
                    {
                        if (!IsSuccessStatus(statusCode))
                        {
                            throw new WebException(string.Format("The server returned an HTTP error code: {0}. The error message could not be interpreted because the server response was empty.", statusCode));
                        }
                    }
                }

                // Filled only when no exception was thrown above. Callers pass a fresh dictionary
                // because LoadHeadersFromResponse uses Add.
                if (responseHeaders != null)
                {
                    LoadHeadersFromResponse(response, responseHeaders);
                }
            }
            return result;
        }

        /// <summary>
        /// The file name comes from Content-Disposition and falls back to "file". The body is
        /// copied whole into a local stream before the response is disposed. With
        /// stopOnMaxMemoryStreamSize false, anything over MaxMemoryStreamSize moves to a temp file
        /// instead of being cut off.
        /// </summary>
        private BinaryData GetBinaryData(WebRequest request) {
            BinaryData data = null;
            using (WebResponse response = request.GetResponse()) {
                string fileName = string.Empty;
                string contentDisposition = response.Headers.Get("Content-Disposition");
                if (!string.IsNullOrEmpty(contentDisposition))
                {
                    fileName = HttpTools.ExtractFilenameFromContentDisposition(contentDisposition);
                }
                if (string.IsNullOrEmpty(fileName))
                {
                    Logger.Debug("No content-disposition header or no file name in content-disposition header found for binary data.");
                    fileName = "file";
                }
                
                Stream result = null;
                using (System.IO.Stream s = response.GetResponseStream()) {
                    result = GenerateLocalStream(s, false);
                }
                data = CreateBinaryDataFromStream(result, fileName);
                Logger.Debug("Binary file downloaded. Original name: " + data.OriginalFileName);
            }
            return data;
        }

        /// <summary>
        /// Copies every header with all its values. Dictionary.Add throws on a key that is already
        /// present, so the target must start empty.
        /// </summary>
        private static void LoadHeadersFromResponse(WebResponse response, Dictionary<string, string[]> result)
        {
            foreach (string key in response.Headers.AllKeys)
            {
                result.Add(key, response.Headers.GetValues(key));
            }
        }
        #endregion

        #region HTTP wrappers
        /// <summary>
        /// Path and query values are serialized here only for the debug log; ComputeRestPath and
        /// AddQueryArgs serialize them again. This serialization runs before the try block, so an
        /// exception raised here is not logged by the catch clauses below.
        /// </summary>
        public T SendGet<T>(string path, string[] pathArgsNames, IMessage[] pathArgsValues, string[] queryArgsNames, IMessage[] queryArgsValues)
        {
            var serializedPathArgsValues = pathArgsValues.Select(v => messageSerializer.SerializeUrlParameter(v, false, Encoding)).ToArray();
            var serializedQueryArgsValues = queryArgsValues.Select(v => messageSerializer.SerializeUrlParameter(v, true, Encoding)).ToArray();

            Logger.Debug(
                $"SendGet<{typeof(T)}>:\n" +
                $"Path: {path}\n" +
                $"pathArgsNames: [{string.Join(",", pathArgsNames)}]\n" +
            $"pathArgsValues: [{string.Join(",", serializedPathArgsValues)}]\n" +
            $"queryArgsNames: [{string.Join(",", queryArgsNames)}]\n" +
            $"queryArgsValues: [{string.Join(",", serializedQueryArgsValues)}]\n");

            T result = default;

            RestWebClient webClient = null;
            try
            {
                string url = ComputeRestPath(path, pathArgsNames, pathArgsValues);

                webClient = GetWebClient();
                // This may trigger a full re-login through RenewAuthorization before the bearer
                // header is added.
                AddAuthorization(webClient);

                if (queryArgsNames != null && queryArgsValues != null)
                {
                    url = AddQueryArgs(url, queryArgsNames, queryArgsValues);
                }

                // The query arguments are added to the full URL after the path placeholders are
                // filled, so AddQueryArgs sees the final path.
                WebRequest request = webClient.GetWebRequest(new Uri(url), "GET", Timeout);
                LogRequest(request);
                result = ExecuteRequest<T>(request);
            }
            catch (WebException we)
            {
                Logger.Debug("An web exception occured durring a GET to the REST Api.\n", we);
                // OnWebException either throws or calls this lambda, which runs SendGet again from
                // the start with a new web client and writes into result through the closure. If
                // it returns without retrying, result stays default(T).
                OnWebException(we, webClient?.LastInvalidCertificate, () => {
                    result = SendGet<T>(path, pathArgsNames, pathArgsValues, queryArgsNames, queryArgsValues);
                });
            }
            catch (Exception e)
            {
                Logger.Error("An exception occured durring a GET to the REST Api.", e);
                throw e;
            } finally
            {
                // Each call owns and disposes its client, including when the retry lambda runs a
                // nested call with its own client.
                if (webClient != null)
                {
                    webClient.Dispose();
                    webClient = null;
                }
            }

            return result;
        }

        public T SendPost<T>(string path, string[] pathArgsNames, IMessage[] pathArgsValues, IMessage body)
        {
            T result = default;
            RestWebClient webClient = null;
            try
            {
                // Login bodies carry the password, ticket or shared password, so for any path
                // beginning with "/server/login" the body is replaced by "***" in both log lines.
                bool isLogin = path.StartsWith("/server/login");
                var serializedPathArgsValues = pathArgsValues.Select(v => messageSerializer.SerializeUrlParameter(v, false, Encoding)).ToArray();
                Logger.Debug(
                    $"SendPost<{typeof(T)}>:\n" +
                    $"Path: {path}\n" +
                    $"pathArgsNames: [{string.Join(",", pathArgsNames)}]\n" +
                    $"pathArgsValues: [{string.Join(",", serializedPathArgsValues)}]\n" +
                    $"Body: {((body != null ? (isLogin ? "***" : messageSerializer.SerializeObject(body)) : null))}");

                webClient = GetWebClient();
                webClient.Headers.Add(HttpRequestHeader.ContentType, jsonContentType);

                // Login and logout requests are sent without a bearer header. A login started by
                // RenewAuthorization therefore does not enter AddAuthorization again.
                if (!path.StartsWith("/server/login") && !path.StartsWith("/server/logout"))
                {
                    AddAuthorization(webClient);
                }

                string url = ComputeRestPath(path, pathArgsNames, pathArgsValues);
                WebRequest request = webClient.GetWebRequest(new Uri(url), "POST", Timeout);
                // A null body writes nothing to the request stream, so the POST goes out with an
                // empty body.
                if (body != null)
                {
                    var serializedBody = messageSerializer.SerializeObject(body);
                    LogRequest(request, isLogin ? "***" : serializedBody);

                    using (System.IO.Stream requestStream = request.GetRequestStream())
                    {
                        // The JSON string is written as bytes in the Encoding property, matching
                        // the charset=utf-8 in the Content-Type only while Encoding stays UTF-8.
                        byte[] byteArray = Encoding.GetBytes(serializedBody);
                        requestStream.Write(byteArray, 0, byteArray.Length);
                    }
                }
                else
                {
                    LogRequest(request);
                }

                result = ExecuteRequest<T>(request);
            }
            catch (WebException we)
            {
                Logger.Debug("An web exception occured durring a POST to the REST Api.\n", we);
                OnWebException(we, webClient?.LastInvalidCertificate, () => {
                    result = SendPost<T>(path, pathArgsNames, pathArgsValues, body);
                });
            }
            catch (Exception e)
            {
                Logger.Error("An exception occured durring a POST to the REST Api.", e);
                throw e;
            } finally
            {
                if (webClient != null)
                {
                    webClient.Dispose();
                    webClient = null;
                }
            }

            return result;
        }

        /// <summary>
        /// Follows the SendPost flow but always adds the Authorization header and logs the
        /// serialized body without masking.
        /// </summary>
        public T SendPut<T>(string path, string[] pathArgsNames, IMessage[] pathArgsValues, IMessage body)
        {
            T result = default;
            RestWebClient webClient = null;
            try
            {
                var serializedPathArgsValues = pathArgsValues.Select(v => messageSerializer.SerializeUrlParameter(v, false, Encoding)).ToArray();
                Logger.Debug(
                    $"SendPut<{typeof(T)}>:\n" +
                    $"Path: {path}\n" +
                    $"pathArgsNames: [{string.Join(",", pathArgsNames)}]\n" +
                    $"pathArgsValues: [{string.Join(",", serializedPathArgsValues)}]\n" +
                    $"Body: {((body != null ? messageSerializer.SerializeObject(body) : null))}");

                webClient = GetWebClient();
                webClient.Headers.Add(HttpRequestHeader.ContentType, jsonContentType);
                AddAuthorization(webClient);

                string url = ComputeRestPath(path, pathArgsNames, pathArgsValues);
                WebRequest request = webClient.GetWebRequest(new Uri(url), "PUT", Timeout);
                if (body != null)
                {
                    var serializedBody = messageSerializer.SerializeObject(body);
                    LogRequest(request, serializedBody);
                    using (System.IO.Stream requestStream = request.GetRequestStream())
                    {
                        byte[] byteArray = Encoding.GetBytes(serializedBody);
                        requestStream.Write(byteArray, 0, byteArray.Length);
                    }
                }
                else
                {
                    LogRequest(request);
                }

                result = ExecuteRequest<T>(request);
            }
            catch (WebException we)
            {
                Logger.Debug("An web exception occured durring a PUT to the REST Api.\n", we);
                OnWebException(we, webClient?.LastInvalidCertificate, () => {
                    result = SendPut<T>(path, pathArgsNames, pathArgsValues, body);
                });
            }
            catch (Exception e)
            {
                Logger.Error("An exception occured durring a PUT to the REST Api.", e);
                throw e;
            }
            finally
            {
                if (webClient != null)
                {
                    webClient.Dispose();
                    webClient = null;
                }
            }

            return result;
        }

        /// <summary>
        /// With the large-file protocol on, the content is PATCHed in chunks straight to the target
        /// URL, with forceNew true so the first chunk carries Upload-Metadata. Otherwise the whole
        /// stream is copied into one PUT. Either way the response of the last request becomes the
        /// result.
        /// </summary>
        public T SendPutFile<T>(string path, string[] pathArgsNames, IMessage[] pathArgsValues, BinaryData file)
        {
            T result = default;
            RestWebClient webClient = null;
            try
            {
                var serializedPathArgsValues = pathArgsValues.Select(v => messageSerializer.SerializeUrlParameter(v, false, Encoding)).ToArray();
                Logger.Debug(
                    $"SendPutFile<{typeof(T)}>:\n" +
                    $"Path: {path}\n" +
                    $"pathArgsNames: [{string.Join(",", pathArgsNames)}]\n" +
                    $"pathArgsValues: [{string.Join(",", serializedPathArgsValues)}]\n");

                webClient = GetWebClient();
                AddAuthorization(webClient);

                string url = ComputeRestPath(path, pathArgsNames, pathArgsValues);

                Stream stream = file.GetReadingStream();

                if (UseLargeFileUploadProtocol)
                {
                    result = UploadLargeFileChunks<T>(webClient, file, new Uri(url), file.GetReadingStream(), true);
                } 
                else
                {
                    webClient.Headers.Add(HttpRequestHeader.ContentType, jsonContentType);
                    WebRequest request = webClient.GetWebRequest(new Uri(url), "PUT", Timeout);
                    LogRequest(request);
                    using (System.IO.Stream requestStream = request.GetRequestStream())
                    {
                        // The reading stream is rewound so the copy always starts at its first
                        // byte.
                        stream.Position = 0;
                        CopyStreamToStream(stream, requestStream);
                    }

                    result = ExecuteRequest<T>(request);
                }
            }
            catch (WebException we)
            {
                Logger.Debug("An web exception occured durring a POST Multipart to the REST Api.\n", we);
                OnWebException(we, webClient?.LastInvalidCertificate, () =>
                {
                    result = SendPutFile<T>(path, pathArgsNames, pathArgsValues, file);
                });
            }
            catch (Exception e)
            {
                Logger.Error("An exception occured durring a PUT to the REST Api.", e);
                throw e;
            }
            finally
            {
                if (webClient != null)
                {
                    webClient.Dispose();
                    webClient = null;
                }
            }

            return result;
        }

        /// <summary>
        /// Auth headers are added once, then the body goes either to a multipart POST or to the
        /// large-file flow, where each file is uploaded separately and the JSON is posted
        /// afterwards.
        /// </summary>
        public T SendPostMultipart<T>(string path, string[] pathArgsNames, IMessage[] pathArgsValues, IMessage body)
        {
            T result = default;
            RestWebClient webClient = null;
            try
            {
                var serializedPathArgsValues = pathArgsValues.Select(v => messageSerializer.SerializeUrlParameter(v, false, Encoding)).ToArray();
                Logger.Debug(
                    $"SendPostMultipart<{typeof(T)}>:\n" +
                    $"Path: {path}\n" +
                    $"pathArgsNames: [{string.Join(",", pathArgsNames)}]\n" +
                    $"pathArgsValues: [{string.Join(",", serializedPathArgsValues)}]\n" +
                    $"Body: {((body != null ? messageSerializer.SerializeObject(body) : null))}");

                webClient = GetWebClient();
                AddAuthorization(webClient);

                if (UseLargeFileUploadProtocol) {
                    result = UploadWithLargeFileProtocol<T>(webClient, path, pathArgsNames, pathArgsValues, body);
                } else {
                    result = UploadWithMultipart<T>(webClient, path, pathArgsNames, pathArgsValues, body);
                }
            } 
            catch (WebException we) {
                Logger.Debug("An web exception occured durring a POST Multipart to the REST Api.\n", we);
                OnWebException(we, webClient?.LastInvalidCertificate, () => {
                    result = SendPostMultipart<T>(path, pathArgsNames, pathArgsValues, body);
                });
            }
            catch (Exception e) {
                Logger.Error("An exception occured durring a POST Multipart to the REST Api.", e);
                throw e;
            } finally {
                if (webClient != null)
                {
                    webClient.Dispose();
                    webClient = null;
                }
            }
            return result;
        }

        private T UploadWithMultipart<T>(RestWebClient webClient, string path, string[] pathArgsNames, IMessage[] pathArgsValues, IMessage body) {
            // The "N" format gives 32 hex digits with no dashes, so the boundary is ten dashes
            // followed by those digits. It cannot collide with the JSON text, which never holds a
            // new GUID.
            string boundary = string.Format("----------{0:N}", Guid.NewGuid());
            webClient.Headers.Add(HttpRequestHeader.ContentType, "multipart/form-data; boundary=" + boundary);

            string url = ComputeRestPath(path, pathArgsNames, pathArgsValues);
            List<PostMultiPartItem> parts = new List<PostMultiPartItem>();
            {
                // The first part, named "message", holds the JSON body; its content is filled in
                // once serialization has produced it.
                PostMultiPartItem item = new PostMultiPartItem("message");
                parts.Add(item);
                item.ContentType = jsonContentType;
            }

            WebRequest request = webClient.GetWebRequest(new Uri(url), "POST", Timeout);
            if (body != null)
            {
                var multiPartConverter = new BinaryDataConverter(Encoding);
                // BinaryDataConverter collects the binary parts while the body is serialized, so
                // those parts exist only after this call and are appended after the message part.
                var serializedBody = messageSerializer.SerializeObject(body, multiPartConverter);
                parts.AddRange(multiPartConverter.Parts);
                LogRequest(request, serializedBody);

                parts[0].Content = new MemoryStream(Encoding.GetBytes(serializedBody));
                using (System.IO.Stream requestStream = request.GetRequestStream())
                {
                    SendMultipartFormData(boundary, parts.ToArray(), requestStream);
                }
            }
            else
            {
                LogRequest(request);
            }
            // The parts were already disposed while they were written, and clearing the list drops
            // the references before the response is read.
            parts.Clear();
            return ExecuteRequest<T>(request);
        }
        
        /// <summary>
        /// UploadOneLargeFile is passed to the converter as a callback that uploads one BinaryData
        /// and returns its file id. Any uploads it performs happen inside SerializeObject, before
        /// the JSON POST is written.
        /// </summary>
        private T UploadWithLargeFileProtocol<T>(RestWebClient webClient, string path, string[] pathArgsNames, IMessage[] pathArgsValues, IMessage body) {
            string url = ComputeRestPath(path, pathArgsNames, pathArgsValues);

            WebRequest request = webClient.GetWebRequest(new Uri(url), "POST", Timeout);
            // The Content-Type is set on the request object itself rather than on
            // webClient.Headers, which the other methods use before creating the request.
            request.ContentType = jsonContentType;
            
            if (body != null)
            {
                var multiPartConverter = new BinaryDataConverterLargeFileProtocol(UploadOneLargeFile);
                var serializedBody = messageSerializer.SerializeObject(body, multiPartConverter);
                LogRequest(request, serializedBody);

                using (System.IO.Stream requestStream = request.GetRequestStream())
                {
                    byte[] byteArray = Encoding.GetBytes(serializedBody);
                    requestStream.Write(byteArray, 0, byteArray.Length);
                }
            }
            else
            {
                LogRequest(request);
            }
            return ExecuteRequest<T>(request);
        }

        /// <summary>
        /// Writes, for each part, its headers and then its content, with CRLF between parts, and
        /// ends with "\r\n--boundary--\r\n". For parts A and B the output is headersA contentA CRLF
        /// headersB contentB CRLF --boundary-- CRLF. The flag becomes true after the first part, so
        /// no separator precedes the first one.
        /// </summary>
        private void SendMultipartFormData(string boundary, PostMultiPartItem[] multiParts, System.IO.Stream outputStream)
        {
            bool first = false;
            foreach (PostMultiPartItem part in multiParts)
            {
                // The boundary is set on each part before SerializeHeaders runs.
                part.Boundary = boundary;
                if (first)
                {
                    outputStream.Write(Encoding.GetBytes("\r\n"), 0, Encoding.GetByteCount("\r\n"));
                }
                first = true;
                string serialized = part.SerializeHeaders();
                outputStream.Write(Encoding.GetBytes(serialized), 0, Encoding.GetByteCount(serialized));
                CopyStreamToStream(part.Content, outputStream);
                // Each part is disposed right after its content is copied, so a part's content
                // stream cannot be read a second time.
                part.Dispose();
            }
            string footer = "\r\n--" + boundary + "--\r\n";
            outputStream.Write(Encoding.GetBytes(footer), 0, Encoding.GetByteCount(footer));
        }

        /// <summary>
        /// Sends no body. The path arguments and the session database fill the URL exactly as in
        /// the other methods.
        /// </summary>
        public T SendDelete<T>(string path, string[] pathArgsNames, IMessage[] pathArgsValues)
        {
            T result = default;
            RestWebClient webClient = null;
            try
            {
                var serializedPathArgsValues = pathArgsValues.Select(v => messageSerializer.SerializeUrlParameter(v, false, Encoding)).ToArray();
                Logger.Debug(
                    $"SendDelete<{typeof(T)}>:\n" +
                    $"Path: {path}\n" +
                    $"pathArgsNames: [{string.Join(",", pathArgsNames)}]\n" +
                    $"pathArgsValues: [{string.Join(",", serializedPathArgsValues)}]");

                webClient = GetWebClient();
                AddAuthorization(webClient);

                string url = ComputeRestPath(path, pathArgsNames, pathArgsValues);
                WebRequest request = webClient.GetWebRequest(new Uri(url), "DELETE", Timeout);
                LogRequest(request);

                result = ExecuteRequest<T>(request);
            }
            catch (WebException we)
            {
                Logger.Debug("An web exception occured durring a DELETE to the REST Api.\n", we);
                OnWebException(we, webClient?.LastInvalidCertificate, () => {
                    result = SendDelete<T>(path, pathArgsNames, pathArgsValues);
                });
            }
            catch (Exception e)
            {
                Logger.Error("An exception occured durring a DELETE to the REST Api.", e);
                throw e;
            }
            finally
            {
                if (webClient != null)
                {
                    webClient.Dispose();
                    webClient = null;
                }
            }
            return result;
        }
        #endregion

        #region Utils
        /// <summary>
        /// Without tokens, for example before any login or after Logout, no Authorization header is
        /// added. For example, if the time now is 1000 and AccessTokenExpiration is 1050, then 1060
        /// &gt; 1050 triggers renewal. An expiration of 1061 does not, because 1060 &gt; 1061 is
        /// false.
        /// </summary>
        private void AddAuthorization(RestWebClient webClient)
        {
            SessionInformation si = GetSessionInformation();

            SessionTokens tokens = si.Tokens;
            if (tokens != null)
            {
                // The JWT "exp" is in Unix seconds. When the token expires within the next 60
                // seconds, the session is logged in again before the header is built.
                if (DateTimeOffset.UtcNow.ToUnixTimeSeconds() + 60L > tokens.AccessTokenExpiration)
                {
                    RenewAuthorization();
                    // si is the session that was current during the renewal login, so
                    // RetrieveAuthorization stored the new tokens on it before the login copied
                    // them to the replacement session. Reading si.Tokens therefore gives the fresh
                    // token.
                    tokens = si.Tokens;
                }
                webClient.Headers.Add("Authorization", "Bearer " + tokens.AccessToken);
            }
        }
        /// <summary>
        /// Logs in again in the stored mode, with the stored login, getPasswordRSA value, database
        /// and on-behalf-of user, using getDataLanguage as the language. Modes other than DBSA,
        /// NORMAL, TICKET and TRUST, including TOKEN_LOGIN, throw.
        /// </summary>
        private void RenewAuthorization()
        {
            SessionInformation si = GetSessionInformation();
            // The login request goes out without the expired token, so it does not renew again.
            si.Tokens = null;
            if (si.getMode() == SessionInformation.DBSA_LOGIN)
            {
                LoginAsDatabasesAdministrator(si.getLogin(), si.getPasswordRSA(), si.getDataLanguage());
            }
            else if (si.getMode() == SessionInformation.NORMAL_LOGIN)
            {
                LoginWithFullCredentials(si.getDatabaseName(), si.getLogin(), si.getPasswordRSA(), si.getOnBehalfOf(), si.getDataLanguage());
            }
            else if (si.getMode() == SessionInformation.TICKET_LOGIN)
            {
                LoginFromTicket(si.getDatabaseName(), si.getLogin(), si.getPasswordRSA(), si.getOnBehalfOf(), si.getDataLanguage());
            }
            else if (si.getMode() == SessionInformation.TRUST_LOGIN)
            {
                LoginFromTrustee(si.getDatabaseName(), si.getLogin(), si.getPasswordRSA(), si.getOnBehalfOf(), si.getDataLanguage());
            }
            else
            {
                throw new Exception("Unable to renew authorization: unknown session mode");
            }
        }
        /// <summary>
        /// The server hands back a JWT in the TORROVANJWT response header. Only its payload segment
        /// (index 1) is decoded, to read "exp" as a long. The raw header value is then kept as the
        /// bearer token on the current session. A value with no '.' throws
        /// IndexOutOfRangeException. A missing or non-numeric "exp" also throws.
        /// </summary>
        private void RetrieveAuthorization(WebResponse response)
        {
            string bearer = response.Headers.Get("TORROVANJWT");
            if (bearer != null)
            {
                // Splits the token on '.' into its dot-separated segments, so index 1 is the
                // payload.
                string[] partsToken = bearer.Split('.');

                var partialTokenContent = JwtBase64DecodeToString(partsToken[1]);
                var tokenContent = Newtonsoft.Json.JsonConvert.DeserializeObject<System.Collections.Generic.Dictionary<string, string>>(partialTokenContent);
                // The payload is read as string values and then parsed, so a numeric "exp" such as
                // 1700 becomes the long 1700.
                long tokenExpiration = long.Parse(tokenContent["exp"]);
                GetSessionInformation().Tokens = new SessionTokens(bearer, tokenExpiration);
            }
        }
        /// <summary>
        /// Converts base64url to standard base64 by mapping '-' to '+' and '_' to '/', then pads to
        /// a multiple of four. A length of 10 (10 % 4 = 2) gains "==", 11 gains "=", and a
        /// remainder of 1, such as 5, throws. The bytes are always decoded as UTF-8, whatever the
        /// Encoding property is set to.
        /// </summary>
        private string JwtBase64DecodeToString(string ToDecode)
        {
            string incoming = ToDecode.Replace("-", "+").Replace("_", "/");
            switch (incoming.Length % 4) {
                case 0:
                    {
                        break;
                    }

                case 2:
                    {
                        incoming += "==";
                        break;
                    }

                case 3:
                    {
                        incoming += "=";
                        break;
                    }

                default:
                    {
                        throw new Exception("Not a legal base64 string!");
                    }
            }
            byte[] decodedBytes = System.Convert.FromBase64String(incoming);
            return System.Text.Encoding.UTF8.GetString(decodedBytes);
        }
        #endregion

        #region Exceptions
        private void OnWebException(WebException we, X509Certificate2 invalidCertificate, Action onRetry)
        {
            // Stays 0 when there is no HTTP response, which is the case for connection failures,
            // timeouts and TLS trust failures.
            int statusCode = 0;
            MServerError nextError = null;
            if (we.Response != null)
            {
                statusCode = we.Response.GetResponseStatusCode();
                // This can throw a WebException of its own when the error body is not valid
                // MServerError JSON, and that exception propagates unhandled from here.
                nextError = GetServerError(we);

                if (nextError != null)
                {
                    logger.Debug(string.Format("A web exception occured during calling Rest API.\nStatus code: {0}.\nError returned by the server:\n\tNature: {1}\n\tMessage:{2}\n\tDetail:{3}",
                        statusCode,
                        nextError.Nature,
                        nextError.Message,
                        nextError.Details));
                }
                else
                {
                    logger.Debug(string.Format("A web exception occured during calling Rest API.\nStatus code: {0}.\nNo error returned by the server.",
                    statusCode));
                }

                // Only 408, 503 and, with SSO on, 403 fall through to the retry handling below.
                switch (statusCode)
                {
                    case 403 when SSO:
                    case 408:
                    case 503:
                        break;
                    // For all other statuses, a parsed server error becomes a
                    // TorroVanRestApiException; otherwise the original WebException is rethrown.
                    default:
                        if(nextError != null)
                        {
                            throw new TorroVanRestApiException(statusCode, nextError);
                        }
                        else
                        {
                            throw we;
                        }
                }
            }
            else
            {
                // With no response at all, only ConnectFailure, Timeout and TrustFailure reach the
                // handler below. Every other status is rethrown immediately.
                if (we.Status != WebExceptionStatus.ConnectFailure && we.Status != WebExceptionStatus.Timeout && we.Status != WebExceptionStatus.TrustFailure)
                {
                    throw we;
                }
            }

            if (we.Response != null && (statusCode == 403) && SSO)
            {
                string baseURL = informations.Server.EndsWith("/") ? informations.Server.Remove(informations.Server.Length - 1, 1) : informations.Server;
                Ticket ticketResult = SSOTools.GetTicketInformation(
                    string.Format("{0}/idx/{1}/{2}/api/url/ticket/create.dcw",
                    baseURL,
                    informations.DataBase,
                    informations.Language));

                // When no ticket comes back, the 403 goes through the same OnCallError handling as
                // the other recoverable errors.
                if (ticketResult is null)
                {
                    var args = new WebConnectionErrorEventArgs(we, invalidCertificate);
                    OnCallError(args);

                    if (args.Retry)
                    {
                        if (informations != null && args.TrustInvalidCertificate && args.InvalidCertificate != null)
                        {
                            // Thumbprints added here reach the next RestWebClient, because
                            // GetWebClient reads TrustedCertificates each time, so the retry can
                            // accept that certificate.
                            informations.TrustedCertificates.Add(args.InvalidCertificate.Thumbprint);
                        }
                        // The retry runs the whole Send method again, which can reach this handler
                        // once more if the call fails again.
                        onRetry.Invoke();
                    }
                    else
                    {
                        if (!args.ExceptionCatched)
                        {
                            throw new TorroVanRestApiException(statusCode, nextError);
                        }
                    }
                }
                else
                {
                    // The ticket value is stored on the session before the call runs again.
                    this.sessionInformation.setTicket(ticketResult.value);
                    onRetry.Invoke();
                }
            }
            else
            {
                var args = new WebConnectionErrorEventArgs(we, invalidCertificate);
                OnCallError(args);

                if (args.Retry)
                {
                    if (informations != null && args.TrustInvalidCertificate && args.InvalidCertificate != null)
                    {
                        informations.TrustedCertificates.Add(args.InvalidCertificate.Thumbprint);
                    }
                    onRetry.Invoke();
                }
                else
                {
                    if (!args.ExceptionCatched)
                    {
                        // With a response, the parsed server error, which may be null, is wrapped
                        // with the status code. Without one, the original exception is rethrown.
                        if (we.Response != null)
                        {
                            throw new TorroVanRestApiException(statusCode, nextError);
                        }
                        else
                        {
                            throw we;
                        }
                    }
                }
            }
        }


        #endregion

        #region Large file upload
        /// <summary>
        /// Each "{name}" placeholder is replaced everywhere it appears by the serialized and
        /// path-encoded value. A null or empty value passes null to Replace, which removes the
        /// placeholder. Any remaining "{database}" is then filled with the session's encoded
        /// database name, if there is one and addDatabaseName is true. The path is appended to
        /// TorroVanRestAddress.
        /// </summary>
        private string ComputeRestPath(string path, string[] pathArgNames, IMessage[] pathArgValues, bool addDatabaseName = true)
        {
            if (pathArgNames != null)
            {
                for (int i = 0; i < pathArgNames.Length; i++)
                {
                    string toEncode = null;
                    if (pathArgValues[i] != null)
                    {
                        toEncode = messageSerializer.SerializeUrlParameter(pathArgValues[i], false, null).ToString();
                    }
                    path = path.Replace("{" + pathArgNames[i] + "}", !string.IsNullOrEmpty(toEncode) ? TorroVanPathParameterCodec.EncodePathParameter(toEncode, Encoding) : toEncode);
                }
            }

            StringBuilder URLBuilder = new StringBuilder();
            URLBuilder.Append(TorroVanRestAddress);
            if (!string.IsNullOrEmpty(sessionInformation.getDatabaseName()) && addDatabaseName)
            {
                string valueToAdd = "{database}";
                string dbValue = TorroVanPathParameterCodec.EncodePathParameter(sessionInformation.getDatabaseName(), Encoding);
                if (path.Contains(valueToAdd))
                {
                    path = path.Replace(valueToAdd, dbValue);
                }
            }
            URLBuilder.Append(path);
            string url = URLBuilder.ToString();
            Logger.Debug("Computed path to call REST API: " + url);
            return url;
        }

        /// <summary>
        /// Uses its own web client and authorization. It creates the upload, then PATCHes the data
        /// with forceNew false, since the upload already exists. The file id is the text after the
        /// last '/' of the upload URI, so ".../largeupload/abc" gives "abc".
        /// </summary>
        private string UploadOneLargeFile(BinaryData binaryData) {
            string fileId;
            using (var webClient = GetWebClient())
            {
                AddAuthorization(webClient);
                var uploadURI = CreateLargeFileUpload(webClient, binaryData);

                // read the file and upload chunks
                using (var sendStream = binaryData.GetReadingStream()) {
                    UploadLargeFileChunks<object>(webClient, binaryData, uploadURI, sendStream, false);
                }

                // return file Id (last segment of the URI)
                var calculatedFileId = uploadURI.ToString();
                fileId = calculatedFileId.Substring(calculatedFileId.LastIndexOf('/') + 1);
            }
            return fileId;
        }

        /// <summary>
        /// Builds a comma-separated list of "key base64value" pairs, skipping blank values. For
        /// name "a.txt" and type "text/plain" the result is "OriginalFileName YS50eHQ=,ContentType
        /// dGV4dC9wbGFpbg==". If both values are blank, the result is an empty string.
        /// </summary>
        private string ComputeUploadMetadataHeaderValue(BinaryData binaryData)
        {
            var sbUploadMetadata = new StringBuilder();
            // use tus protocol metadata "OriginalFileName"
            if (!string.IsNullOrWhiteSpace(binaryData.OriginalFileName))
            {
                sbUploadMetadata.Append("OriginalFileName ");
                sbUploadMetadata.Append(Base64Encode(binaryData.OriginalFileName));
            }

            // add also standard metadata "ContentType"
            if (!string.IsNullOrWhiteSpace(binaryData.ContentType))
            {
                if (sbUploadMetadata.Length > 0)
                {
                    sbUploadMetadata.Append(",");
                }
                sbUploadMetadata.Append("ContentType ");
                sbUploadMetadata.Append(Base64Encode(binaryData.ContentType));
            }
            return sbUploadMetadata.ToString();
        }

        private Uri CreateLargeFileUpload(RestWebClient webClient, BinaryData binaryData)
        {
            // create upload URL
            Uri uri = new Uri(TorroVanRestAddress + "/largeupload");
            string uploadMetadata = ComputeUploadMetadataHeaderValue(binaryData);

            // add necessary headers (for creation and size)
            WebRequest request = webClient.GetWebRequest(uri, "POST", Timeout);
            if (!string.IsNullOrWhiteSpace(uploadMetadata))
            {
                request.Headers.Add("Upload-Metadata", uploadMetadata);
            }
            if (binaryData.SizeKnown)
            {
                request.Headers.Add("Upload-Length", binaryData.GetSize().ToString());
            }
            else
            {
                request.Headers.Add("Upload-Defer-Length", "1");
            }
            LogRequest(request);

            Dictionary<string, string[]> headers = new Dictionary<string, string[]>();
            ExecuteRequest<object>(request, headers);

            // The header key is compared case-sensitively, so the Location header is found only
            // when the response names it exactly "Location".
            var locationHeader = headers.FirstOrDefault(h => string.Equals("Location", h.Key)).Value;
            if (locationHeader == null || string.IsNullOrWhiteSpace(locationHeader.FirstOrDefault()))
            {
                throw new IOException("No location header returned while creating large file upload");
            }

            return new Uri(uri, locationHeader.First());
        }

        /// <summary>
        /// Each pass reads up to 786432 bytes and PATCHes them with Upload-Offset set to the bytes
        /// sent so far. A 2000000-byte file goes out as 786432 bytes at offset 0, 786432 at 786432,
        /// and 427136 at 1572864. A size that is an exact multiple of the chunk ends with a
        /// zero-byte PATCH, and an empty stream sends one zero-byte PATCH. The last response
        /// becomes the result.
        /// </summary>
        private T UploadLargeFileChunks<T>(RestWebClient webClient, BinaryData binaryData, Uri uploadURI, Stream inputStream, bool forceNew)
        {
            long offset = 0;
            int reallyRead;
            byte[] byteChunk = new byte[LARGE_UPLOAD_CHUNK_SIZE];
            T result = default;

            do
            {
                HttpWebRequest request = null;
                // read stream (upload all chunks)
                reallyRead = inputStream.Read(byteChunk, 0, LARGE_UPLOAD_CHUNK_SIZE);

                request = (HttpWebRequest)webClient.GetWebRequest(uploadURI, "PATCH", Timeout);
                request.Headers.Add("Upload-Offset", offset.ToString());
                request.ContentType = "application/offset+octet-stream";
#pragma warning disable SYSLIB0014
                // With Expect100Continue set, the client sends the headers with "Expect:
                // 100-continue" and waits for the server's reply before sending the chunk body.
                request.ServicePoint.Expect100Continue = true;
#pragma warning restore SYSLIB0014
                // Only the first chunk of an upload that SendPutFile starts carries metadata;
                // "Create 1" is sent when there is none.
                if (forceNew && offset == 0)
                {
                    var uploadMetadata = ComputeUploadMetadataHeaderValue(binaryData);
                    request.Headers.Add("Upload-Metadata", string.IsNullOrWhiteSpace(uploadMetadata) ? "Create 1" : uploadMetadata);
                }

                using (System.IO.Stream requestStream = request.GetRequestStream()) {
                    requestStream.Write(byteChunk, 0, reallyRead);
                }
                offset += reallyRead;

                // if chunk is not full, it is the end of the file, declare it to the server
                if (reallyRead < LARGE_UPLOAD_CHUNK_SIZE)
                {
                    // When the size is known, the total sent on the final chunk must equal it, or
                    // the upload stops with an IOException.
                    if (binaryData.SizeKnown && offset != binaryData.GetSize())
                    {
                        throw new IOException("Issue with uploaded file size");
                    }
                    request.Headers.Add("Upload-Length", offset.ToString());
                }

                var responseHeaders = new Dictionary<string, string[]>();
                result = ExecuteRequest<T>(request, responseHeaders);

                // After every chunk, the server must report an Upload-Offset equal to the local
                // offset. A missing or mismatched value stops the upload with an IOException.
                var offsetHeader = responseHeaders.FirstOrDefault(h => string.Equals("Upload-Offset", h.Key)).Value;
                if (offsetHeader == null || string.IsNullOrWhiteSpace(offsetHeader.FirstOrDefault()))
                {
                    throw new IOException("Invalid answer from the server while uploading large file chunk: upload offset not returned");
                }
                long serverOffset = long.Parse(offsetHeader.First());
                if (offset != serverOffset)
                {
                    throw new IOException("Invalid answer from the server while uploading large file chunk: upload offset mismatch");
                }
            } while (reallyRead >= LARGE_UPLOAD_CHUNK_SIZE);

            return result;
        }
        #endregion

        #region Local fileup management
        /// <summary>
        /// Copies the input in StreamReadingChunkSize blocks into memory. With the defaults, the
        /// 513th read brings the total to 2101248, which exceeds 2097152, and the data moves to a
        /// temp file. With stopOnMaxMemoryStreamSize true, the copy stops there and the rest of the
        /// input is dropped. The stream is returned at position 0, and the caller owns it.
        /// </summary>
        private Stream GenerateLocalStream(Stream inputStream, bool stopOnMaxMemoryStreamSize = false)
        {
            Stream result = new MemoryStream();
            bool keepInMemory = true;
            byte[] buffer = new byte[StreamReadingChunkSize];
            int read = 0;
            int totalRead = 0;
            while ((read = inputStream.Read(buffer, 0, buffer.Length)) != 0)
            {
                result.Write(buffer, 0, read);
                totalRead += read;
                if (keepInMemory && totalRead > MaxMemoryStreamSize)
                {
                    if (stopOnMaxMemoryStreamSize)
                    {
                        break;
                    }
                    // From here on, writes go to the file stream, which the flush leaves
                    // positioned at its end, so later blocks are appended after the data already
                    // copied.
                    result = FlushMemoryStreamToFile((MemoryStream)result);
                    keepInMemory = false;
                }
            }
            if (keepInMemory)
            {
                ((MemoryStream)result).Position = 0;
            }
            else
            {
                FileStream fs = (FileStream)result;
                fs.Flush();
                fs.Position = 0;
            }
            return result;
        }

        /// <summary>
        /// Creates a new GUID-named file in the temp directory, copies the memory stream into it
        /// from the start, and disposes the memory stream. The file stream is returned still open
        /// at its end.
        /// </summary>
        private FileStream FlushMemoryStreamToFile(MemoryStream ms)
        {
            ms.Position = 0;
            FileStream fs = new FileStream(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString()), FileMode.Create, FileAccess.ReadWrite);
            CopyStreamToStream(ms, fs);
            ms.Close();
            ms.Dispose();
            return fs;
        }

        /// <summary>
        /// Copies from the input's current position to its end. It neither rewinds nor flushes
        /// either stream, so callers set positions themselves.
        /// </summary>
        private void CopyStreamToStream(Stream input, Stream output)
        {
            byte[] buffer = new byte[StreamReadingChunkSize];
            int read;
            while ((read = input.Read(buffer, 0, buffer.Length)) != 0)
            {
                output.Write(buffer, 0, read);
            }
        }
        #endregion

        private RestWebClient GetWebClient()
        {
            // Each client gets the current list of trusted thumbprints, so certificates trusted in
            // OnWebException apply from the next request.
            RestWebClient webClient = new RestWebClient(informations == null ? new string[] { } : informations.TrustedCertificates.ToArray());
            webClient.Encoding = Encoding;
            // ServicePointManager is process-wide, so this OR adds TLS 1.1, 1.2 and 1.3 for every
            // connection in the process while keeping any protocols already enabled.
            ServicePointManager.SecurityProtocol |=
                SecurityProtocolType.Tls13 |
                SecurityProtocolType.Tls12 |
                SecurityProtocolType.Tls11;
            return webClient;
        }
    }
}
