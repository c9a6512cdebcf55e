/*
 * Builds HttpClient instances on the platform-native message handler, pointed at the configured
 * service address and carrying a JSON Accept header and a bearer token read from sensitive
 * storage.
 */
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Settings;
using TELDEVIA.Xamarin.Forms.Persistence.Storage;
using ModernHttpClient;
namespace BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.WebServices
{
    public class HttpClientFactory : IHttpClientFactory
    {
        protected const string AuthenticationSchema = "bearer";
        protected const string MediaType = "application/json";
        private readonly IConfigurationManager _configurationManager;
        private readonly IPersistentStorageManager _persistentStorageManager;
        private readonly string _oAuthToken;

        public HttpClientFactory(IConfigurationManager configurationManager, IPersistentStorageManager persistentStorageManager)
        {
            _configurationManager = configurationManager;
            _persistentStorageManager = persistentStorageManager;
            // The token is read once here, so every client this instance builds uses that value
            // even if storage changes later; a new factory is needed to pick up a fresh token.
            _oAuthToken = _persistentStorageManager.ReadSensitiveValue<string>("Security.Token");
        }

        public HttpClient Build()
        {
            // Each call creates a new client with its own handler and headers, so the caller owns
            // it and is responsible for disposing it.
            var httpClient = new HttpClient(new NativeMessageHandler())
            {
                BaseAddress = new Uri(_configurationManager.GetString("Service.Url")),
                Timeout = TimeSpan.FromSeconds(_configurationManager.GetDouble("Service.TimeoutInMs"))
            };

            httpClient.DefaultRequestHeaders
                .Accept.Add(new MediaTypeWithQualityHeaderValue(MediaType));
            httpClient.DefaultRequestHeaders.Authorization
                = new AuthenticationHeaderValue(AuthenticationSchema, _oAuthToken);
            return httpClient;
        }
    }
}
