/*
 * Sends REST calls for the mobile client and turns every outcome into a BEResult-derived object
 * instead of throwing. GetAsync and both PostAsync overloads follow the same path: run
 * CheckTokenExpiration, build a client from the factory, send with a 15-second cancellation token,
 * then map the reply. GET stores each response's Last-Modified value under its URL and sends it
 * back as If-Modified-Since, so a 304 reply yields an empty result. POST replies go through
 * ProcessResponse, which resends once on 401 or 403. Failures end in HandleError with Result 99,
 * or in CreateIncorrectResponse carrying the reason phrase.
 */
using System;
using System.Globalization;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json;
using TELDEVIA.Xamarin.Forms.Persistence.Storage;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Infrastructure;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Security.Abstract;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.WebServices
{
    public class RestWsMobileServiceClient
    {

        /// <summary>
        /// Limit in seconds for one request; when it passes the token cancels the call, and the
        /// exception is caught and reported as Result 99.
        /// </summary>
        private const int _timeout = 15;
        private readonly IHttpClientFactory _clientFactory;
        /// <summary>
        /// One store holds two kinds of entry: Last-Modified strings keyed by request URL, and the
        /// Security.* token entries read and written by CheckTokenExpiration and PersisNewToken.
        /// </summary>
        private readonly IPersistentStorageManager _persistentStorageManager;
        private readonly ISecurityService _securityService;

        public RestWsMobileServiceClient(IHttpClientFactory clientFactory, IPersistentStorageManager persistentStorageManager, ISecurityService securityService)
        {
            _clientFactory = clientFactory;
            _persistentStorageManager = persistentStorageManager;
            _securityService = securityService;
        }

        #region Implementation of IWSMobileServiceClient

        public async Task<BEResult> VerifyTheDriversAuthenticationAsync(string username, string password, string IMEI, string dateTime, string timeZone, double latitude, double longitude, string version, string vAccuracy, string vProvider)
        {
            // Values go into the query string URL encoded, and the POST has no body.
            // Doubles are formatted with the invariant culture.
            string url = $"moves/VerifyTheDriversAuthenticationAsync?IMEI={Uri.EscapeDataString(IMEI ?? string.Empty)}&dateTime={Uri.EscapeDataString(dateTime ?? string.Empty)}&timeZone={Uri.EscapeDataString(timeZone ?? string.Empty)}&latitude={latitude.ToString(CultureInfo.InvariantCulture)}&longitude={longitude.ToString(CultureInfo.InvariantCulture)}&version={Uri.EscapeDataString(version ?? string.Empty)}&vAccuracy={Uri.EscapeDataString(vAccuracy ?? string.Empty)}&vProvider={Uri.EscapeDataString(vProvider ?? string.Empty)}";
            // Uses the body-less POST, so the token check, the timeout and the 401/403 resend in
            // ProcessResponse all apply to this call.
            return await PostAsync<BEResult>(url);
        }
        
        #endregion

        /// <summary>
        /// A 304 Not Modified reply yields a fresh T with Result 0 and no data, so callers must
        /// treat that as "keep what you have". A 401 or 403 reply triggers one more attempt; a
        /// second refusal yields an incorrect response.
        /// </summary>
        public async Task<T> GetAsync<T>(string url) where T : BEResult, new()
        {
            // Starting with isRetry false allows exactly one extra attempt after a 401 or 403.
            return await GetAsync<T>(url, false);
        }

        private async Task<T> GetAsync<T>(string url, bool isRetry) where T : BEResult, new()
        {
            try
            {
                // This runs on every attempt, so the retry pass also refreshes the token if the
                // stored expiration has passed by then.
                await CheckTokenExpiration();

                using (var cts = new CancellationTokenSource(TimeSpan.FromSeconds(_timeout)))
                {
                    // ReSharper disable once UseUsingDeclarationsWhenPossible
                    using (var client = _clientFactory.Build())
                    {
                        cts.CancelAfter(TimeSpan.FromSeconds(_timeout));
                        var cancellationToken = cts.Token;

                        // GetLastModified returns null when nothing is stored for this URL; the
                        // header then stays unset and the server sends a full reply.
                        client.DefaultRequestHeaders.IfModifiedSince = GetLastModified<T>(url);

                        HttpResponseMessage response = await client.GetAsync(url, cancellationToken);
                        // IsSuccessStatusCode covers only 200–299, so a 304 reply always falls
                        // through to the next branch.
                        if (response.IsSuccessStatusCode && (int)response.StatusCode != 304)
                        {
                            PersistLastModified(url,response);
                            return JsonConvert.DeserializeObject<T>(await response.Content.ReadAsStringAsync(cancellationToken));
                        } 
                        if ((int)response.StatusCode == 304)
                        {
                            // Storage is left untouched here, so the stored date is sent again on
                            // the next request.
                            return new T { Result = 0 };
                        }
                        switch (response.StatusCode)
                        {
                            case System.Net.HttpStatusCode.Unauthorized:
                            case System.Net.HttpStatusCode.Forbidden:
                                // On the second pass isRetry is true, so control breaks out of the
                                // switch and the refusal comes back as an incorrect response.
                                if (!isRetry) return await GetAsync<T>(url, true);
                                break;
                        }
                        // Result keeps whatever default T gives it, and the reason phrase goes
                        // into both message fields.
                        return CreateIncorrectResponse<T>(response.ReasonPhrase);
                    }
                }
            }
            catch (Exception ex)
            {
                // This catches timeout cancellation, network errors and JSON failures alike.
                return HandleError<T>(ex);
            }
        }

        private static T CreateIncorrectResponse<T>(string response) where T : BEResult, new()
        {
            var  vResultSwR= new T();
            vResultSwR.ResultMessage = response;
            vResultSwR.ResultMessageSpanish = response;
            return vResultSwR as T;
        }

        private DateTimeOffset? GetLastModified<T>(string url) where T : BEResult, new()
        {
            // The key is the URL exactly as passed, so the same path with a different query string
            // gets its own cached date.
            var str = _persistentStorageManager.ReadValue<string>(url);
            // Parse and the ToString in PersistLastModified both use the current culture, so the
            // value round-trips as long as the culture does not change in between.
            return str == null ? (DateTimeOffset?) null :  DateTimeOffset.Parse(str);
        }

        private void PersistLastModified(string url,HttpResponseMessage response)
        {
            if (response?.Content?.Headers?.LastModified!=null)
            {
                _persistentStorageManager.AddValue(url, response.Content.Headers.LastModified.ToString());
            }
            else
            {
                // Removing the key when the reply has no Last-Modified makes the next GET for this
                // URL unconditional.
                _persistentStorageManager.RemoveValue(url);
            }
        }

        public async Task<T> PostAsync<T, TRequest>(string url, TRequest formData) where T : BEResult, new()
        {
            try
            {
                await CheckTokenExpiration();

                using (var cts = new CancellationTokenSource(TimeSpan.FromSeconds(_timeout)))
                {
                    // ReSharper disable once UseUsingDeclarationsWhenPossible
                    using (var client = _clientFactory.Build())
                    {

                        cts.CancelAfter(TimeSpan.FromSeconds(_timeout));
                        var cancellationToken = cts.Token;

                        // The body is formData serialized with Json.NET's default settings and
                        // sent as UTF-8 JSON.
                        var content = new StringContent(JsonConvert.SerializeObject(formData), Encoding.UTF8, "application/json");

                        HttpResponseMessage response = await client.PostAsync(url, content, cancellationToken);
                        return await ProcessResponse<T>(response);
                    }
                }
            }
            catch (Exception ex)
            {
                return HandleError<T>(ex);
            }
        }

        public async Task<T> PostAsync<T>(string url) where T : BEResult, new()
        {
            try
            {
                await CheckTokenExpiration();

                using (var cts = new CancellationTokenSource(TimeSpan.FromSeconds(_timeout)))
                using (var client = _clientFactory.Build())
                {

                    cts.CancelAfter(TimeSpan.FromSeconds(_timeout));
                    var cancellationToken = cts.Token;

                    // The null content makes this a POST with no body.
                    HttpResponseMessage response = await client.PostAsync(url, null, cancellationToken);
                    return await ProcessResponse<T>(response);
                }
            }
            catch (Exception ex)
            {
                return HandleError<T>(ex);
            }
        }
        protected async Task<T> ProcessResponse<T>(HttpResponseMessage response) where T : BEResult, new()
        {
            // Unlike GET, this path does no If-Modified-Since or 304 handling, and any 2xx body is
            // deserialized straight into T.
            if (response.IsSuccessStatusCode)
            {
                return JsonConvert.DeserializeObject<T>(await response.Content.ReadAsStringAsync());
            }
            switch (response.StatusCode)
            {
                case System.Net.HttpStatusCode.Unauthorized:
                case System.Net.HttpStatusCode.Forbidden:
                    return await ReflightRequest<T>(response);
            }
            return CreateIncorrectResponse<T>(response.ReasonPhrase);
        }

        protected async Task<T> ReflightRequest<T>(HttpResponseMessage response) where T : BEResult, new()
        {
            using (var client = _clientFactory.Build())
            {
                // All headers are removed from the original request message before it is sent
                // again through a new client. The new reply goes back through ProcessResponse.
                response.RequestMessage.Headers.Clear();
                var rep = await client.SendAsync(response.RequestMessage);
                return await ProcessResponse<T>(rep);
            }
        }

        /// <summary>
        /// Always builds a new T with Result 99.
        /// </summary>
        protected T HandleError<T>(Exception ex) where T : BEResult
        {
            // Activator needs a parameterless constructor, which the new() constraint on every
            // public caller guarantees.
            var result = (T)Activator.CreateInstance(typeof(T));
            result.Result = 99;
            return result;
        }

        private async Task CheckTokenExpiration()
        {
            var exp = _persistentStorageManager.ReadValue<DateTime>("Security.Expiration");
            // A stored expiration that is earlier than the current UTC time triggers a refresh
            // before the request is sent.
            if (DateTime.UtcNow>exp)
            {
                var refreshToken = _persistentStorageManager.ReadSensitiveValue<string>("Security.RefreshToken");
                // The refresh token is read from sensitive storage, and the service's reply is
                // handed straight to PersisNewToken.
                PersisNewToken(await _securityService.RefreshToken(refreshToken));
            }
        }

        private void PersisNewToken(Security.Common.AuthenticationResponse resp)
        {
            // A failed refresh is only logged. The stored token values stay as they were, and the
            // request goes ahead anyway.
            if (!resp.Success)
            {
                Logger.Current.LogWarning(resp.Message);
                return;
            }
            // A blank Token or RefreshToken leaves the previously stored value in place.
            if (!string.IsNullOrWhiteSpace(resp.Token))
            {
                _persistentStorageManager.AddSensitiveValue("Security.Token", resp.Token);
            }

            if (!string.IsNullOrWhiteSpace(resp.RefreshToken))
            {
                _persistentStorageManager.AddSensitiveValue("Security.RefreshToken", resp.RefreshToken);
            }

            // Expiration is written on every successful refresh, even when both token strings came
            // back blank.
            _persistentStorageManager.AddValue("Security.Expiration", resp.Expiration);
        }
    }
}
