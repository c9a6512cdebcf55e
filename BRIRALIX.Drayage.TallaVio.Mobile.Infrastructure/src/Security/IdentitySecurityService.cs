/*
 * Login and RefreshToken only assemble the OAuth2 form fields for their grant; both hand them to
 * RequestToken, which makes the HTTP call and reads the JSON reply into an AuthenticationResponse.
 * A server refusal or an unreadable reply comes back as Success = false with a message rather than
 * as an exception, but transport errors and HttpClient timeouts are not caught and reach the
 * caller.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

using Newtonsoft.Json.Linq;

using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Security.Abstract;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Security.Common;

using TELDEVIA.Xamarin.Forms.Persistence.Storage;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Security
{
    /// <summary>
    /// Asks the identity server (OAuth2 token endpoint &lt;Identity.BaseUrl&gt;/connect/token) for a
    /// token with the driver's password, or for a new one with the refresh token. It stores
    /// nothing: the log-in runner and the REST clients persist the answer.
    /// </summary>
    public class IdentitySecurityService : ISecurityService
    {
        private readonly string _baseUrl;
        private readonly string _clientId;
        private readonly string _secret;
        private readonly string _scope;
        private readonly IPersistentStorageManager _storageManager;

        /// <summary>
        /// Endpoint and client credentials are captured once; later changes to the settings they
        /// came from are not seen by this instance.
        /// </summary>
        public IdentitySecurityService(string baseUrl, string clientId, string secret, string scope, IPersistentStorageManager storageManager)
        {
            _baseUrl = baseUrl;
            _clientId = clientId;
            _secret = secret;
            _scope = scope;
            _storageManager = storageManager;
        }

        /// <summary>
        /// Only the password grant sends scope, so the requested scope is set at log-in.
        /// </summary>
        public Task<AuthenticationResponse> Login(string user, string password)
        {
            return RequestToken(new Dictionary<string, string>
            {
                { "grant_type", "password" },
                { "username", user },
                { "password", password },
                { "client_id", _clientId },
                { "client_secret", _secret },
                { "scope", _scope }
            });
        }

        /// <summary>
        /// Scope is left out; under OAuth2 an omitted scope on refresh means the one originally
        /// granted.
        /// </summary>
        public Task<AuthenticationResponse> RefreshToken(string refreshToken)
        {
            return RequestToken(new Dictionary<string, string>
            {
                { "grant_type", "refresh_token" },
                { "refresh_token", refreshToken },
                { "client_id", _clientId },
                { "client_secret", _secret }
            });
        }

        /// <summary>
        /// A 200 answer carries access_token, refresh_token and expires_in (seconds); any other
        /// answer is a failure whose message is the server's error_description (or error).
        /// </summary>
        private async Task<AuthenticationResponse> RequestToken(Dictionary<string, string> form)
        {
            // A new HttpClient with the native handler is made and disposed per call, with the
            // short timeout constant; a timeout surfaces as TaskCanceledException. TrimEnd avoids
            // a double slash when the base URL ends in '/'.
            using (var client = new HttpClient(new ModernHttpClient.NativeMessageHandler()) { Timeout = TimeSpan.FromSeconds(WebServices.Constants.ShortTimeoutInSeconds) })
            using (var response = await client.PostAsync(_baseUrl.TrimEnd('/') + "/connect/token", new FormUrlEncodedContent(form)).ConfigureAwait(false))
            {
                // The body is read on failure too, because the server's error fields are in it.
                var body = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                JObject json = null;
                // A body that is not JSON, such as an HTML error page, leaves json null and falls
                // to the failure branch instead of throwing.
                try { json = JObject.Parse(body); } catch (Newtonsoft.Json.JsonException) { }

                // A success status without access_token is also treated as a failure.
                if (!response.IsSuccessStatusCode || json?["access_token"] == null)
                {
                    // error_description wins over error; with neither, the message names the
                    // status, e.g. a 502 reply gives "The identity server answered 502.".
                    var message = (string)json?["error_description"] ?? (string)json?["error"];
                    return new AuthenticationResponse
                    {
                        Success = false,
                        Message = string.IsNullOrEmpty(message) ? "The identity server answered " + (int)response.StatusCode + "." : message
                    };
                }

                // Expiration counts from when the reply is read: expires_in 3600 gives one hour
                // after now in UTC, a missing expires_in gives now, and a missing refresh_token
                // leaves RefreshToken null.
                return new AuthenticationResponse
                {
                    Success = true,
                    Token = (string)json["access_token"],
                    RefreshToken = (string)json["refresh_token"],
                    Expiration = DateTime.UtcNow.AddSeconds((double?)json["expires_in"] ?? 0)
                };
            }
        }
    }
}
