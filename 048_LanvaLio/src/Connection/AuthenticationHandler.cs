using System;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading;
using System.Threading.Tasks;
using LanvaLio.Exceptions;
using NLog;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace LanvaLio.Connection
{
	/// <summary>
	/// This holds the sign-in state of one Connection. It fills connection.Context with tokens and
	/// credentials and renews the access token on demand when a header is requested.
	/// </summary>
	internal sealed class AuthenticationHandler : System.IDisposable
    {
        #region Constants

        private const string SigninServiceUrlFragment = "signin/service";
		private const string SigninUserUrlFragment = "signin/user";
		private const string SigninAuthorizationCodeUrlFragment = "signin/authorization";
		private const string RefreshTokenUrlFragment = "refresh";
		private const string SignoutUrlFragment = "signout";

		private const string JsonMediaType = "application/json";

        #endregion

        #region Fields

        private readonly Connection connection;

		private System.Net.Http.HttpClient httpClient;

		private bool disposed;

		private static readonly NLog.ILogger Logger = LogManager.GetCurrentClassLogger();

		/// <summary>
		/// This holds a single slot, so only one async sign-in, sign-out, token read or Lock holder
		/// runs at a time.
		/// </summary>
		private readonly System.Threading.SemaphoreSlim tokenSemaphore = new SemaphoreSlim(1, 1);

		#endregion

		#region Properties

		/// <summary>
		/// This guards the synchronous methods; the asynchronous methods wait on tokenSemaphore
		/// instead.
		/// </summary>
		public object TokenSync { get; } = new object();

		#endregion

		#region Constructors

		public AuthenticationHandler(Connection connection)
        {
            // The connection is required, because every method reads its Context, URL, encoding
            // and timeout.
            this.connection = connection ?? throw new System.ArgumentNullException(nameof(connection));

            InitializeSyncConnection();
            InitializeAsyncConnection();
        }

		#endregion

		#region Methods

		/// <summary>
		/// Applies the user authentication header to the specified HTTP request message asynchronously.
		/// </summary>
		/// <param name="requestMessage">The HTTP request message to apply the authentication header to.</param>
		/// <param name="cancellation">A cancellation token that can be used to cancel the async task.</param>
		public async Task SetAuthorizationHeaderAsync(HttpRequestMessage requestMessage, CancellationToken cancellation)
        {
			var token = await GetAccessTokenAsync(cancellation);
            SetAuthorizationHeaderAux(requestMessage, token);
        }

		/// <summary>
		/// Applies the user authentication header to the specified HTTP request message asynchronously.
		/// </summary>
		/// <param name="requestMessage">The HTTP request message to apply the authentication header to.</param>
		public async Task SetAuthorizationHeaderAsync(HttpRequestMessage requestMessage)
        {
			var token = await GetAccessTokenAsync();
			SetAuthorizationHeaderAux(requestMessage, token);
        }

        /// <summary>
        /// Signs in the connection using an authorization code asynchronously.
        /// </summary>
        /// <param name="authorizationCode">An authorization code.</param>
        /// <param name="cancellation">A cancellation token that can be used to cancel the async task.</param>
        public async Task SignInAuthorizationCodeAsync(string authorizationCode, CancellationToken cancellation)
		{
			// The wait sits outside the try, so a cancelled wait does not release the semaphore.
			await tokenSemaphore.WaitAsync(cancellation);

			try
			{
				await SignInAuthorizationCodeAsyncAux(authorizationCode, cancellation);
			}
			finally
			{
				tokenSemaphore.Release();
			}
		}

		/// <summary>
		/// Signs in the connection using an authorization code asynchronously.
		/// </summary>
		/// <param name="authorizationCode">An authorization code.</param>
		public async Task SignInAuthorizationCodeAsync(string authorizationCode)
		{
			await tokenSemaphore.WaitAsync();

			try
			{
				await SignInAuthorizationCodeAsyncAux(authorizationCode);
			}
			finally
			{
				tokenSemaphore.Release();
			}
		}

		/// <summary>
		/// Signs in the connection as a service asynchronously using an OAuth client-id/client-secret pair.
		/// </summary>
		/// <param name="clientId">The client identifier.</param>
		/// <param name="clientSecret">The client secret.</param>
		/// <param name="cancellation">A cancellation token that can be used to cancel the async task.</param>
		public async Task SignInServiceAsync(string clientId, string clientSecret, CancellationToken cancellation)
		{
			await tokenSemaphore.WaitAsync(cancellation);

			try
			{
				await SignInServiceAsyncAux(clientId, clientSecret, cancellation);
			}
			finally
			{
				tokenSemaphore.Release();
			}
		}

		/// <summary>
		/// Signs in the connection as a service asynchronously using an OAuth client-id/client-secret pair.
		/// </summary>
		/// <param name="clientId">The client identifier.</param>
		/// <param name="clientSecret">The client secret.</param>
		public async Task SignInServiceAsync(string clientId, string clientSecret)
		{
			await tokenSemaphore.WaitAsync();

			try
			{
				await SignInServiceAsyncAux(clientId, clientSecret);
			}
			finally
			{
				tokenSemaphore.Release();
			}
		}

		/// <summary>
		/// Signs in the connection as a user asynchronously using username/password pair.
		/// </summary>
		/// <param name="clientId">The client identifier.</param>
		/// <param name="clientSecret">The client secret.</param>
		/// <param name="username">The username.</param>
		/// <param name="password">The password.</param>
		/// <param name="cancellation">A cancellation token that can be used to cancel the async task.</param>
		public async Task SignInUserAsync(string clientId, string clientSecret, string username, string password, CancellationToken cancellation)
		{
			await tokenSemaphore.WaitAsync(cancellation);

			try
			{
				await SignInUserAsyncAux(clientId, clientSecret, username, password, cancellation);
			}
			finally
			{
				tokenSemaphore.Release();
			}
		}

		/// <summary>
		/// Signs in the connection as a user asynchronously using username/password pair.
		/// </summary>
		/// <param name="clientId">The client identifier.</param>
		/// <param name="clientSecret">The client secret.</param>
		/// <param name="username">The username.</param>
		/// <param name="password">The password.</param>
		public async Task SignInUserAsync(string clientId, string clientSecret, string username, string password)
		{
			await tokenSemaphore.WaitAsync();

			try
			{
				await SignInUserAsyncAux(clientId, clientSecret, username, password);
			}
			finally
			{
				tokenSemaphore.Release();
			}
		}

		/// <summary>
		/// Signs out from the connection asynchronously.
		/// </summary>
		public async Task SignOutAsync()
		{
			// The release in finally happens only after the wait has succeeded, keeping the count
			// at one.
			await tokenSemaphore.WaitAsync();
			try
			{
				await SignOutAsyncAux();
			}
			finally
			{
				tokenSemaphore.Release();
			}
		}

		/// <summary>
		/// Signs out from the connection asynchronously.
		/// </summary>
		/// <param name="cancellation">A cancellation token that can be used to cancel the async task.</param>
		public async Task SignOutAsync(CancellationToken cancellation)
		{
			await tokenSemaphore.WaitAsync(cancellation);
			try
			{
				await SignOutAsyncAux(cancellation);
			}
			finally
			{
				tokenSemaphore.Release();
			}
		}

		/// <summary>
		/// Locks the authorization tokens so no other threads might be able to refresh the access token unless the current thread unlocks the tokens.
		/// </summary>
		public Task Lock() => tokenSemaphore.WaitAsync();

		/// <summary>
		/// Unlocks the authorization tokens to let other threads to refresh them.
		/// </summary>
		public void Unlock() => tokenSemaphore.Release();
		#endregion

		#region Asynchronous methods

		private static void EnsureSuccessResponse(System.Net.Http.HttpResponseMessage response)
        {
            // This check comes before EnsureSuccessStatusCode, so a 401 surfaces as
            // InvalidTokenException rather than as HttpRequestException.
            if (response.StatusCode == System.Net.HttpStatusCode.Unauthorized)
                throw new InvalidTokenException();

            response.EnsureSuccessStatusCode();
        }

		private void InitializeAsyncConnection()
		{
			// The timeout is read once, at construction. The synchronous Send reads
			// connection.Timeout again on every request.
			httpClient = new System.Net.Http.HttpClient { Timeout = connection.Timeout };
		}

		private void DisposeAsyncConnection()
		{
			httpClient?.Dispose();
			httpClient = null;
		}

		#region Auxiliary Functions

		private async Task SignInAuthorizationCodeAsyncAux(string authorizationCode, CancellationToken? cancellation = null)
        {
            // The context is cleared before the request, so a failed sign-in leaves the connection
            // signed out rather than holding the previous tokens.
            connection.Context.Clear();

            var content = GetSignInAuthorizationCodeContent(authorizationCode);
			var response = await
                       (
                            cancellation.HasValue
                            ? SendAsync(SigninAuthorizationCodeUrlFragment, HttpMethod.Post, new StringContent(content.ToString(), connection.Encoding, JsonMediaType), cancellation.Value)
                            : SendAsync(SigninAuthorizationCodeUrlFragment, HttpMethod.Post, new StringContent(content.ToString(), connection.Encoding, JsonMediaType))
                        );
			// This path stores no client id or secret. GetRefreshContent leaves out blank values,
			// so a later refresh sends only what the context still holds.
			connection.Context.Tokens = await PerformResponseAsync(response);
        }

		private async Task SignInServiceAsyncAux(string clientId, string clientSecret, CancellationToken? cancellation = null)
		{
			connection.Context.Clear();

			var content = GetSignInServiceContent(clientId, clientSecret);
			var response = await
						(
							cancellation.HasValue
							? SendAsync(SigninServiceUrlFragment, HttpMethod.Post, new StringContent(content.ToString(), connection.Encoding, JsonMediaType), cancellation.Value)
							: SendAsync(SigninServiceUrlFragment, HttpMethod.Post, new StringContent(content.ToString(), connection.Encoding, JsonMediaType))
						);
			connection.Context.Tokens = await PerformResponseAsync(response);

			// These are stored only after the tokens parse, so a failed sign-in records no
			// credentials. ServiceConnection makes expiry trigger a fresh sign-in instead of a
			// refresh.
			connection.Context.ClientId = clientId;
			connection.Context.ClientSecret = clientSecret;
			connection.Context.ServiceConnection = true;
		}

		private async Task SignInUserAsyncAux(string clientId, string clientSecret, string username, string password, CancellationToken? cancellation = null)
		{
			connection.Context.Clear();

			var content = GetSignInUserContent(clientId, clientSecret, username, password);
            var response = await
                       (
                            cancellation.HasValue
                            ? SendAsync(SigninUserUrlFragment, HttpMethod.Post, new StringContent(content.ToString(), connection.Encoding, JsonMediaType), cancellation.Value)
                            : SendAsync(SigninUserUrlFragment, HttpMethod.Post, new StringContent(content.ToString(), connection.Encoding, JsonMediaType))
                       );
			connection.Context.Tokens = await PerformResponseAsync(response);

			// Unlike service sign-in, ServiceConnection is not set here, so expiry goes through
			// the refresh endpoint.
			connection.Context.ClientId = clientId;
			connection.Context.ClientSecret = clientSecret;
		}

		private async Task SignOutAsyncAux(CancellationToken? cancellation = null)
		{
			// A service connection has no server session to end. It returns without sending a
			// request and without clearing the context.
			if (connection.Context.ServiceConnection)
				return;

			if (connection.Context.Tokens == null)
			{
				connection.Context.Clear();
				return;
			}

			var content = GetSignOutContent(connection.Context.Tokens.RefreshToken, connection.Context.ClientId, connection.Context.ClientSecret);

			try
			{
                var response = await
                            (
                                cancellation.HasValue
                                ? SendAsync(SignoutUrlFragment, HttpMethod.Post, new StringContent(content.ToString(), connection.Encoding, JsonMediaType), cancellation.Value)
                                : SendAsync(SignoutUrlFragment, HttpMethod.Post, new StringContent(content.ToString(), connection.Encoding, JsonMediaType))
                            );
                EnsureSuccessResponse(response);
				return;
			}
			catch (Exception e)
			{
				Logger.Error(e, "An error occured on signout.");
				throw;
			}
			finally
			{
				// This runs on success and on failure alike, so the local tokens are gone even
				// when the server call fails and the error is rethrown.
				connection.Context.Clear();
			}
		}

		private Task<HttpResponseMessage> SendAsync(string endpoint, HttpMethod method, HttpContent content)
		{
			// The fragment is resolved by Uri's relative rules. A base path ending in a slash
			// keeps its last segment; without the slash, the fragment replaces that segment.
			var request = new System.Net.Http.HttpRequestMessage(method, new Uri(connection.AuthenticationServiceUrl, endpoint)) { Content = content };

			return httpClient.SendAsync(request);
		}

		private Task<HttpResponseMessage> SendAsync(string endpoint, HttpMethod method, HttpContent content, CancellationToken token)
        {
			var request = new System.Net.Http.HttpRequestMessage(method, new Uri(connection.AuthenticationServiceUrl, endpoint)) { Content = content };

            return httpClient.SendAsync(request, token);
        }


		private async Task<string> GetAccessTokenAsync(CancellationToken? cancellationToken = null)
		{
			// The wait stays outside the try, so a cancelled wait never releases a slot it did not
			// take. SemaphoreSlim is not reentrant: while it is held here, only the Aux methods
			// may be called, never a public method that waits on it again.
			await (cancellationToken.HasValue ? tokenSemaphore.WaitAsync(cancellationToken.Value) : tokenSemaphore.WaitAsync());
            
            try
			{
				if (connection.Context.Tokens != null)
				{
					if (!connection.Context.Tokens.IsAccessTokenExpired)
					{
						return connection.Context.Tokens.AccessToken;
					}

					// A service connection renews by signing in again with the stored client id
					// and secret, so an expired refresh token does not stop it. A user connection
					// with an expired refresh token falls through to null.
					if (connection.Context.ServiceConnection || !connection.Context.Tokens.IsRefreshTokenExpired)
					{
						await RefreshTokenAsync(cancellationToken);
						return connection.Context.Tokens?.AccessToken;
					}
				}

				return null;
			}
			finally
			{
				tokenSemaphore.Release();
			}
		}

		private async Task RefreshTokenAsync(CancellationToken? cancellationToken = null)
		{
			// After any failure here Tokens is null, so later token reads return null without
			// sending a request until a new sign-in succeeds.
			try
			{
				if (connection.Context.ServiceConnection)
				{
					// The Aux form is required because GetAccessTokenAsync already holds the
					// semaphore; calling the public SignInServiceAsync here would wait on itself
					// and never return.
					await SignInServiceAsyncAux(connection.Context.ClientId, connection.Context.ClientSecret, cancellationToken);
					return;
				}

				var content = GetRefreshContent(connection.Context.Tokens.RefreshToken, connection.Context.ClientId, connection.Context.ClientSecret);

				var response = await
                      (
                            cancellationToken.HasValue
                            ? SendAsync(RefreshTokenUrlFragment, HttpMethod.Post, new StringContent(content.ToString(), connection.Encoding, JsonMediaType), cancellationToken.Value)
                            : SendAsync(RefreshTokenUrlFragment, HttpMethod.Post, new StringContent(content.ToString(), connection.Encoding, JsonMediaType))
                       );
				connection.Context.Tokens = await PerformResponseAsync(response);
			}
			catch (Exception e)
			{
				Logger.Error(e, "An error occured on token refresh.");

				connection.Context.Tokens = null; // Removes the authorization tokens to avoid trying to refresh with the same invalid refresh token.
				throw;
			}
		}

		/// <summary>
		/// A non-success status throws before the body is read, so callers never assign tokens from
		/// a failed response.
		/// </summary>
		private async Task<AuthorizationTokens> PerformResponseAsync(HttpResponseMessage response)
        {
            EnsureSuccessResponse(response);
			var token = JObject.Parse(await response.Content.ReadAsStringAsync()).ToObject<OAuthToken>();
            // Expiry is computed in local time from the moment the response is read. For example,
            // ExpiresIn 300 read at 10:00 gives 10:05. A missing field deserializes as 0, which
            // makes the token expire at once.
            var expiration = DateTime.Now.AddSeconds(token.ExpiresIn);
			// A zero refresh lifetime maps to DateTime.MinValue rather than to the current time.
			var refreshExpiration = token.RefreshExpiresIn == 0 ? DateTime.MinValue : DateTime.Now.AddSeconds(token.RefreshExpiresIn);
			return new AuthorizationTokens(token.AccessToken, expiration, token.RefreshToken, refreshExpiration);
        }

        private void SetAuthorizationHeaderAux(HttpRequestMessage requestMessage, string token)
        {
            // A null or empty token leaves the request's existing Authorization header untouched,
            // which happens when not signed in or when a user's refresh token has expired.
            if (!string.IsNullOrEmpty(token))
                requestMessage.Headers.Authorization = new AuthenticationHeaderValue("Bearer", token);
		}

        #endregion

		#endregion

		#region JSON

		private static JObject GetSignInAuthorizationCodeContent(string authorizationCode) => new JObject { ["code"] = authorizationCode };

		private static JObject GetSignInUserContent(string clientId, string clientSecret, string username, string password) => new JObject { ["clientId"] = clientId, ["clientSecret"] = clientSecret, ["userName"] = username, ["password"] = password };

		private static JObject GetSignInServiceContent(string clientId, string clientSecret) => new JObject { ["clientId"] = clientId, ["clientSecret"] = clientSecret };

		private static JObject GetSignOutContent(string refreshToken, string clientId, string clientSecret)
		{
			var content = new JObject { ["refreshToken"] = refreshToken };
			// Blank or whitespace values are left out of the body entirely rather than sent as
			// empty strings.
			if (!string.IsNullOrWhiteSpace(clientId))
				content["clientId"] = clientId;
			if (!string.IsNullOrWhiteSpace(clientSecret))
				content["clientSecret"] = clientSecret;

			return content;
		}

		private static JObject GetRefreshContent(string refreshToken, string clientId, string clientSecret)
		{
			var content = new JObject { ["refreshToken"] = refreshToken };
			// Blank values are omitted here, the same way as in the sign-out body.
			if (!string.IsNullOrWhiteSpace(clientId))
				content["clientId"] = clientId;
			if (!string.IsNullOrWhiteSpace(clientSecret))
				content["clientSecret"] = clientSecret;

			return content;
		}

		#endregion

		#region IDisposable

		private void Dispose(bool disposing)
		{
			// After the first call, repeat calls do nothing.
			if (!disposed)
			{
				if (disposing)
				{
					DisposeAsyncConnection();
					DisposeSyncConnection();
				}

				disposed = true;
			}
		}

		public void Dispose()
		{
			Dispose(true);
			System.GC.SuppressFinalize(this);
		}
		#endregion
		#region Synchronous methods


		/// <summary>
		/// Applies the user authentication header to the specified HTTP request.
		/// </summary>
		/// <param name="headers">The HTTP headers to apply the authentication header to.</param>
		public void SetAuthorizationHeader(WebHeaderCollection headers)
        {
            var token = GetAccessToken();
            // No header is set without a token; with one, Set replaces any Authorization value
            // already present.
            if (!string.IsNullOrEmpty(token))
                headers.Set("Authorization", "Bearer " + token);
        }

        /// <summary>
        /// Signs in the connection using an authorization code.
        /// </summary>
        /// <param name="authorizationCode">An authorization code.</param>
        public void SignInAuthorizationCode(string authorizationCode)
        {
            lock (TokenSync)
            {
                connection.Context.Clear();

                var content = GetSignInAuthorizationCodeContent(authorizationCode);
                using (var response = Send(SigninAuthorizationCodeUrlFragment, HttpMethod.Post, content))
                    connection.Context.Tokens = PerformResponse(response);
            }
        }

		/// <summary>
		/// Signs in the connection as a service using an OAuth client-id/client-secret pair.
		/// </summary>
		/// <param name="clientId">The client identifier.</param>
		/// <param name="clientSecret">The client secret.</param>
		public void SignInService(string clientId, string clientSecret)
		{
			lock (TokenSync)
			{
				connection.Context.Clear();

				var content = GetSignInServiceContent(clientId, clientSecret);
				using (var response = Send(SigninServiceUrlFragment, HttpMethod.Post, content))
					connection.Context.Tokens = PerformResponse(response);

				connection.Context.ClientId = clientId;
				connection.Context.ClientSecret = clientSecret;
				connection.Context.ServiceConnection = true;
			}
		}

		/// <summary>
		/// Signs in the connection as a user using username/password pair.
		/// </summary>
		/// <param name="clientId">The client identifier.</param>
		/// <param name="clientSecret">The client secret.</param>
		/// <param name="username">The username.</param>
		/// <param name="password">The password.</param>
		public void SignInUser(string clientId, string clientSecret, string username, string password)
		{
			lock (TokenSync)
			{
				connection.Context.Clear();

				var content = GetSignInUserContent(clientId, clientSecret, username, password);
				using (var response = Send(SigninUserUrlFragment, HttpMethod.Post, content))
					connection.Context.Tokens = PerformResponse(response);

				connection.Context.ClientId = clientId;
				connection.Context.ClientSecret = clientSecret;
			}
		}

		public void SignOut()
		{
			lock (TokenSync)
			{
				if (connection.Context.ServiceConnection)
					return;

				if (connection.Context.Tokens == null)
				{
					connection.Context.Clear();
					return;
				}

				var content = GetSignOutContent(connection.Context.Tokens.RefreshToken, connection.Context.ClientId, connection.Context.ClientSecret);

				try
				{
					// The response is opened only so it can be disposed; a non-success status has
					// already thrown inside Send.
					using (Send(SignoutUrlFragment, HttpMethod.Post, content))
					{
					}
				}
				catch (Exception e)
				{
					Logger.Error(e, "An error occured on signout.");
					throw;
				}
				finally
				{
					// The context is cleared even when the sign-out request throws.
					connection.Context.Clear();
				}
			}
		}

		#region Auxiliary Functions

		private void InitializeSyncConnection()
		{
			// Nothing needed yet, but lets reserve for the future..
		}

		private void DisposeSyncConnection()
		{
			// Nothing needed yet, but lets reserve for the future..
		}

		private HttpWebResponse Send(string endpoint, HttpMethod method, JObject content)
		{
			try
			{
				var request = (HttpWebRequest) WebRequest.Create(new Uri(connection.AuthenticationServiceUrl, endpoint));
				request.Method = method.Method;
				// HttpWebRequest takes an int of milliseconds, so the value is capped. A 30-day
				// timeout is 2,592,000,000 ms, which exceeds int.MaxValue (2,147,483,647) and is
				// clamped to it.
				request.Timeout = connection.Timeout.TotalMilliseconds > int.MaxValue ? int.MaxValue : (int)connection.Timeout.TotalMilliseconds;
				// ContentType and the body are written only when content is given; a null content
				// sends a bodyless request.
				if (content != null)
				{
					request.ContentType = JsonMediaType;

					using (var stream = request.GetRequestStream())
					using (var writer = new StreamWriter(stream))
						writer.Write(content.ToString());
				}

				return (HttpWebResponse) request.GetResponse();
			}
			catch (WebException e)
			{
				// Only a 401 becomes InvalidTokenException. Other status codes and transport
				// failures leave as the WebException, so Send never returns a non-success
				// response.
				var response = e.Response as HttpWebResponse;
				if (response != null && response.StatusCode == HttpStatusCode.Unauthorized)
					throw new InvalidTokenException();

				throw e;
			}
		}

		private string GetAccessToken()
		{
			lock (TokenSync)
			{
				if (connection.Context.Tokens != null)
				{
					if (!connection.Context.Tokens.IsAccessTokenExpired)
					{
						return connection.Context.Tokens.AccessToken;
					}

					// A service connection signs in again even when its refresh token has expired;
					// a user connection with an expired refresh token returns null.
					if (connection.Context.ServiceConnection || !connection.Context.Tokens.IsRefreshTokenExpired)
					{
						RefreshToken();
						return connection.Context.Tokens?.AccessToken;
					}
				}

				return null;
			}
		}

		private void RefreshToken()
		{
			try
			{
				if (connection.Context.ServiceConnection)
				{
					// The public SignInService is usable here because lock is reentrant on the
					// same thread, and GetAccessToken already holds TokenSync.
					SignInService(connection.Context.ClientId, connection.Context.ClientSecret);
                    return;
				}

				var content = GetRefreshContent(connection.Context.Tokens.RefreshToken, connection.Context.ClientId, connection.Context.ClientSecret);

				using (var response = Send(RefreshTokenUrlFragment, HttpMethod.Post, content))
					connection.Context.Tokens = PerformResponse(response);
			}
			catch (Exception e)
			{
				Logger.Error(e, "An error occured on token refresh.");

				connection.Context.Tokens = null; // Removes the authorization tokens to avoid trying to refresh with the same invalid refresh token.
				throw;
			}
		}

		private AuthorizationTokens PerformResponse(HttpWebResponse response)
		{
			using (var stream = response.GetResponseStream())
			using (var reader = new StreamReader(stream))
			{
				var token = JObject.Parse(reader.ReadToEnd()).ToObject<OAuthToken>();
				var expiration = DateTime.Now.AddSeconds(token.ExpiresIn);
				// This applies the same expiry rules as PerformResponseAsync: local time, and
				// DateTime.MinValue when the refresh lifetime is zero.
				var refreshExpiration = token.RefreshExpiresIn == 0 ? DateTime.MinValue : DateTime.Now.AddSeconds(token.RefreshExpiresIn);
                return new AuthorizationTokens(token.AccessToken, expiration, token.RefreshToken, refreshExpiration);
			}
		}

		private sealed class OAuthToken
		{
			#region Constructors

			public OAuthToken()
			{
				// Nothing needed yet, but lets reserve for the future..
			}
			#endregion

			#region Properties

			public string AccessToken { get; set; }

			public long ExpiresIn { get; set; }

			public long RefreshExpiresIn { get; set; }

			public string RefreshToken { get; set; }

			public string TokenType { get; set; }

			public string NotBeforePolicy { get; set; }

			public string SessionState { get; set; }

			public string Scope { get; set; }

			#endregion
		}
		#endregion

		#endregion
	}
}
