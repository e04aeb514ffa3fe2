using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using LanvaLio.Enums;
using LanvaLio.Events;
using LanvaLio.Exceptions;
using LanvaLio.Extensions;
using LanvaLio.Messages;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using NLog;
using TorroVan.JsonConverters;
using TorroVan.Types;

namespace LanvaLio.Connection
{
    /// <summary>
    /// The HTTP transport the services send through. Path arguments and {database} are escaped
    /// with PathParameterCodec, the bearer header comes from the AuthenticationHandler, and a
    /// non-2xx answer carrying {nature, message, details} is thrown as the matching
    /// ServiceException. The synchronous methods go through HttpWebRequest, the asynchronous
    /// ones through HttpClient.
    /// </summary>
    public class Connection : IConnection
    {
        private const string JsonMediaType = "application/json";

        private static readonly ILogger Logger = LogManager.GetCurrentClassLogger();

        private readonly Uri serverUrl;

        private AuthenticationHandler authentication;

        private HttpClient httpClient;

        private ConnectionContext context;

        public Connection(Uri serverUrl) : this(serverUrl, new ConnectionContext())
        {
        }

        public Connection(Uri serverUrl, ConnectionContext context)
        {
            this.serverUrl = serverUrl ?? throw new ArgumentNullException(nameof(serverUrl));
            this.Context = context ?? new ConnectionContext();
        }

        /// <summary>
        /// Raised when a request fails; a handler that sets Retry has the request sent again once.
        /// </summary>
        public event EventHandler<RequestErrorEventArgs> RequestError;

        public TimeSpan Timeout { get; set; } = TimeSpan.FromMilliseconds(100000);

        public Encoding Encoding { get; set; } = Encoding.UTF8;

        public ConnectionContext Context
        {
            get => context;
            set
            {
                context = value;
                context.Connection = this;
            }
        }

        public Uri AuthenticationServiceUrl => serverUrl.Combine("pulse_auth/");

        public string CurrentDatabase => Context.Database;

        public string CurrentUser => Context.Tokens?.User;

        public bool IsAnonymous => Context.Tokens == null;

        /// <summary>
        /// Made on first use, so that it takes the Timeout set after construction.
        /// </summary>
        private AuthenticationHandler Authentication => authentication ?? (authentication = new AuthenticationHandler(this));

        private HttpClient Client => httpClient ?? (httpClient = new HttpClient { Timeout = Timeout });

        public void SignInUser(string clientId, string clientSecret, string username, string password) => Authentication.SignInUser(clientId, clientSecret, username, password);

        public void SignInAuthorizationCode(string authorizationCode) => Authentication.SignInAuthorizationCode(authorizationCode);

        public void SignOut() => Authentication.SignOut();

        public void Dispose()
        {
            authentication?.Dispose();
            httpClient?.Dispose();
            authentication = null;
            httpClient = null;
        }

        #region Sync

        public T SendGet<T>(string path, string[] pathArgsNames, IMessage[] pathArgsValues, string[] queryArgsNames, IMessage[] queryArgsValues)
            => Send<T>("GET", ComputeUrl(path, pathArgsNames, pathArgsValues, queryArgsNames, queryArgsValues), null);

        public T SendPost<T>(string path, string[] pathArgsNames, IMessage[] pathArgsValues, IMessage body)
            => Send<T>("POST", ComputeUrl(path, pathArgsNames, pathArgsValues), () => JsonContent(body));

        public T SendPut<T>(string path, string[] pathArgsNames, IMessage[] pathArgsValues, IMessage body)
            => Send<T>("PUT", ComputeUrl(path, pathArgsNames, pathArgsValues), () => JsonContent(body));

        public T SendPutFile<T>(string path, string[] pathArgsNames, IMessage[] pathArgsValues, BinaryData file)
            => Send<T>("PUT", ComputeUrl(path, pathArgsNames, pathArgsValues), file.ConvertToHttpContent);

        public T SendPostMultipart<T>(string path, string[] pathArgsNames, IMessage[] pathArgsValues, IMessage body)
            => Send<T>("POST", ComputeUrl(path, pathArgsNames, pathArgsValues), () => MultipartContent(body));

        public T SendDelete<T>(string path, string[] pathArgsNames, IMessage[] pathArgsValues)
            => Send<T>("DELETE", ComputeUrl(path, pathArgsNames, pathArgsValues), null);

        private T Send<T>(string method, Uri url, Func<HttpContent> content, bool retried = false)
        {
            var request = (HttpWebRequest)WebRequest.Create(url);
            request.Method = method;
            request.Timeout = Timeout.TotalMilliseconds > int.MaxValue ? int.MaxValue : (int)Timeout.TotalMilliseconds;
            Authentication.SetAuthorizationHeader(request.Headers);
            Logger.Debug($"{method} {url}");

            HttpWebResponse response;
            try
            {
                if (content != null)
                {
                    using (HttpContent body = content())
                    {
                        request.ContentType = body.Headers.ContentType?.ToString();
                        using (Stream requestStream = request.GetRequestStream())
                        {
                            body.CopyToAsync(requestStream).GetAwaiter().GetResult();
                        }
                    }
                }

                response = (HttpWebResponse)request.GetResponse();
            }
            catch (WebException e) when (e.Response is HttpWebResponse)
            {
                response = (HttpWebResponse)e.Response;
            }
            catch (Exception e) when (!retried && OnRequestError(e))
            {
                return Send<T>(method, url, content, true);
            }

            using (response)
            using (Stream stream = response.GetResponseStream())
            {
                int status = (int)response.StatusCode;
                if (status == 401 && !retried && Context.Tokens != null)
                {
                    Context.Tokens.InvalidateAccessToken();
                    return Send<T>(method, url, content, true);
                }

                if (!response.IsSuccessStatusCode())
                {
                    throw ToServiceException(status, ReadText(stream));
                }

                return Read<T>(stream, response.GetFilenameFromContentDispositionHeader(), response.ContentType);
            }
        }

        #endregion

        #region Async

        public Task<T> SendGetAsync<T>(string path, string[] pathArgsNames, IMessage[] pathArgsValues, string[] queryArgsNames, IMessage[] queryArgsValues)
            => SendAsync<T>(HttpMethod.Get, ComputeUrl(path, pathArgsNames, pathArgsValues, queryArgsNames, queryArgsValues), null);

        public Task<T> SendPostAsync<T>(string path, string[] pathArgsNames, IMessage[] pathArgsValues, IMessage body)
            => SendAsync<T>(HttpMethod.Post, ComputeUrl(path, pathArgsNames, pathArgsValues), () => JsonContent(body));

        public Task<T> SendPutAsync<T>(string path, string[] pathArgsNames, IMessage[] pathArgsValues, IMessage body)
            => SendAsync<T>(HttpMethod.Put, ComputeUrl(path, pathArgsNames, pathArgsValues), () => JsonContent(body));

        public Task<T> SendPutFileAsync<T>(string path, string[] pathArgsNames, IMessage[] pathArgsValues, BinaryData file)
            => SendAsync<T>(HttpMethod.Put, ComputeUrl(path, pathArgsNames, pathArgsValues), file.ConvertToHttpContent);

        public Task<T> SendPostMultipartAsync<T>(string path, string[] pathArgsNames, IMessage[] pathArgsValues, IMessage body)
            => SendAsync<T>(HttpMethod.Post, ComputeUrl(path, pathArgsNames, pathArgsValues), () => MultipartContent(body));

        public Task<T> SendDeleteAsync<T>(string path, string[] pathArgsNames, IMessage[] pathArgsValues)
            => SendAsync<T>(HttpMethod.Delete, ComputeUrl(path, pathArgsNames, pathArgsValues), null);

        private async Task<T> SendAsync<T>(HttpMethod method, Uri url, Func<HttpContent> content, bool retried = false)
        {
            HttpResponseMessage response;
            using (var request = new HttpRequestMessage(method, url) { Content = content?.Invoke() })
            {
                await Authentication.SetAuthorizationHeaderAsync(request).ConfigureAwait(false);
                Logger.Debug($"{method} {url}");
                try
                {
                    response = await Client.SendAsync(request).ConfigureAwait(false);
                }
                catch (Exception e) when (!retried && OnRequestError(e))
                {
                    return await SendAsync<T>(method, url, content, true).ConfigureAwait(false);
                }
            }

            using (response)
            using (Stream stream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
            {
                int status = (int)response.StatusCode;
                if (status == 401 && !retried && Context.Tokens != null)
                {
                    Context.Tokens.InvalidateAccessToken();
                    return await SendAsync<T>(method, url, content, true).ConfigureAwait(false);
                }

                if (!response.IsSuccessStatusCode)
                {
                    throw ToServiceException(status, ReadText(stream));
                }

                return Read<T>(stream, response.GetFilenameFromContentDispositionHeader(), response.Content.Headers.ContentType?.ToString());
            }
        }

        #endregion

        #region Requests and responses

        /// <summary>
        /// Fills {database} and the path arguments, escaped by PathParameterCodec, and appends the
        /// query arguments.
        /// </summary>
        private Uri ComputeUrl(string path, string[] pathArgsNames, IMessage[] pathArgsValues, string[] queryArgsNames = null, IMessage[] queryArgsValues = null)
        {
            if (!string.IsNullOrEmpty(CurrentDatabase))
            {
                path = path.Replace("{database}", PathParameterCodec.EncodePathParameter(CurrentDatabase, Encoding));
            }

            for (int i = 0; i < (pathArgsNames?.Length ?? 0); i++)
            {
                string value = ToUrlValue(pathArgsValues[i]);
                path = path.Replace("{" + pathArgsNames[i] + "}", string.IsNullOrEmpty(value) ? value : PathParameterCodec.EncodePathParameter(value, Encoding));
            }

            var query = new List<string>();
            for (int i = 0; i < (queryArgsNames?.Length ?? 0); i++)
            {
                string value = ToUrlValue(queryArgsValues[i]);
                if (value != null)
                {
                    query.Add(Uri.EscapeDataString(queryArgsNames[i]) + "=" + Uri.EscapeDataString(value));
                }
            }

            return serverUrl.Combine(query.Count == 0 ? path : path + "?" + string.Join("&", query));
        }

        /// <summary>
        /// A message holding a single plain value (MCode, MString, MInteger...) gives that value;
        /// any other message gives its JSON text.
        /// </summary>
        private static string ToUrlValue(IMessage message)
        {
            if (message == null)
            {
                return null;
            }

            JToken token = JToken.FromObject(message);
            if (token is JObject o && o.Count == 1 && o.First is JProperty p && p.Value is JValue v)
            {
                return v.Type == JTokenType.String ? (string)v : v.ToString(Formatting.None).Trim('"');
            }

            return token.ToString(Formatting.None);
        }

        private HttpContent JsonContent(IMessage body)
        {
            return new StringContent(body == null ? "" : JsonConvert.SerializeObject(body), Encoding, JsonMediaType);
        }

        /// <summary>
        /// The message as JSON in the "message" part; each BinaryData it holds is written as the
        /// name of a part of its own, which carries the file.
        /// </summary>
        private HttpContent MultipartContent(IMessage body)
        {
            var converter = new BinaryDataConverter(Encoding);
            var content = new MultipartFormDataContent();
            content.Add(new StringContent(body == null ? "" : JsonConvert.SerializeObject(body, converter), Encoding, JsonMediaType), "message");
            foreach (var part in converter.Parts)
            {
                var file = new StreamContent(part.Content);
                file.Headers.ContentType = System.Net.Http.Headers.MediaTypeHeaderValue.Parse(part.ContentType);
                content.Add(file, part.Name, part.FileName ?? part.Name);
            }

            return content;
        }

        private T Read<T>(Stream stream, string fileName, string contentType)
        {
            if (typeof(T) == typeof(BinaryData))
            {
                var data = new BinaryData { OriginalFileName = fileName, ContentType = contentType };
                using (Stream output = data.GetWritingStream())
                {
                    stream.CopyTo(output);
                }

                return (T)(object)data;
            }

            string text = ReadText(stream);
            return string.IsNullOrWhiteSpace(text) || typeof(T) == typeof(object) ? default : JsonConvert.DeserializeObject<T>(text);
        }

        private string ReadText(Stream stream)
        {
            using (var reader = new StreamReader(stream, Encoding))
            {
                return reader.ReadToEnd();
            }
        }

        private static ServiceException ToServiceException(int status, string body)
        {
            MServerError error;
            try
            {
                error = JsonConvert.DeserializeObject<MServerError>(body);
            }
            catch (JsonException)
            {
                error = null;
            }

            error = error ?? new MServerError { Nature = status == 401 || status == 403 ? EServerErrorNature.Security : EServerErrorNature.Unexpected, Message = body };
            switch (error.Nature)
            {
                case EServerErrorNature.User: return new UserServiceException(status, error);
                case EServerErrorNature.System: return new SystemServiceException(status, error);
                case EServerErrorNature.UnknownInstance: return new UnknownInstanceServiceException(status, error);
                case EServerErrorNature.Security: return new SecurityServiceException(status, error);
                default: return new UnknownServiceException(status, error);
            }
        }

        private bool OnRequestError(Exception error)
        {
            Logger.Error(error, "Request failed.");
            var args = new RequestErrorEventArgs(error);
            RequestError?.Invoke(this, args);
            return args.Retry;
        }

        #endregion
    }
}
