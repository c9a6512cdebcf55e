/*
 * Builds an HTTP client for each service call and keeps the stored session tokens current.
 * PrepareRequest starts from the configured service URL, lets CheckForAppStoreLogin override it,
 * and attaches a JSON accept header and a bearer token read from sensitive storage.
 * CheckTokenExpiration refreshes tokens once the stored expiration has passed, and PersisNewToken
 * writes the result back to storage. It should run before PrepareRequest so the header carries the
 * refreshed token.
 */
#pragma warning disable


using Newtonsoft.Json;

using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Security.Abstract;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Settings;

using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.WebServices.REST.Clients
{
    using System = global::System;

    public partial class RestClient
    {        
        private readonly IConfigurationManager _configurationManager;
        private readonly ISecurityService _securityService;
        private readonly TELDEVIA.Xamarin.Forms.Persistence.Storage.IPersistentStorageManager _storageManager;        

        #region Properties

        /// <summary>
        /// Replaced on every PrepareRequest call, so this default only applies before the first
        /// request.
        /// </summary>
        public string BaseUrl { get; set; } = "http://localhost:8735";
        
        #endregion                            

        #region Constructor

        public RestClient(
            TELDEVIA.Xamarin.Forms.Persistence.Storage.IPersistentStorageManager storageManager,
            IConfigurationManager configurationManager,
            ISecurityService securityService)
        {
            this._storageManager = storageManager;
            this._configurationManager = configurationManager;
            this._securityService = securityService;
        }

        #endregion                        

        #region Methods

        /// <summary>
        /// Through the ref parameter, the caller's client is replaced by a new instance; whatever
        /// client was passed in is not used.
        /// </summary>
        public void PrepareRequest(ref HttpClient request)
        {            
            // PREPARE CONNECTION FORCING (LIVE OR OFFLINE)

            this.BaseUrl = this._configurationManager.GetString("Service.Url");
            // Must follow the configuration read, because it may overwrite BaseUrl with the
            // app-store URL.
            CheckForAppStoreLogin();

            // The timeout setting is parsed with int.Parse and passed to FromSeconds, so "30"
            // gives 30 seconds. A missing or non-numeric value throws here.
            request = new HttpClient(new ModernHttpClient.NativeMessageHandler())
            {
                BaseAddress = new Uri(this.BaseUrl),
                Timeout = TimeSpan.FromSeconds(int.Parse(InstanceConfigurationManager.Current.GetString("Service.TimeoutInMs")))
            };

            // Read after any refresh, so it picks up whatever PersisNewToken stored last.
            var token = this._storageManager.ReadSensitiveValue<string>("Security.Token");
            
            // PREPARE HEADERS

            request.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
            request.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("bearer", token);            
        }
        
        public void ProcessResponse(HttpClient request, HttpResponseMessage response)
        {
            var status = response.StatusCode;
        }
        

        public async Task CheckTokenExpiration()
        {
            // Check for token expiration

            var expiration = this._storageManager.ReadValue<DateTime>("Security.Expiration");
            // Compared against UTC now; any stored expiration earlier than now triggers a refresh
            // with the stored refresh token.
            if (DateTime.UtcNow > expiration)
            {
                var refreshToken = this._storageManager.ReadSensitiveValue<string>("Security.RefreshToken");

                PersisNewToken(await this._securityService.RefreshToken(refreshToken));
            }
        }

        public void PersisNewToken(global::BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Security.Common.AuthenticationResponse resp)
        {
            #region Persist authentication token.

            // On failure, the old tokens and expiration stay untouched; only a warning is logged
            // and the session-expiration flag is set.
            if (!resp.Success)
            {
                global::BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Infrastructure.Logger.Current.LogWarning(resp.Message);
                this._storageManager.AddValue<bool>("SESSION_EXPIRATION_KEY", true);
                return;
            }

            // A blank token or refresh token keeps the previously stored one, but the expiration
            // is always overwritten on success.
            if (!string.IsNullOrWhiteSpace(resp.Token))
                this._storageManager.AddSensitiveValue<string>("Security.Token", resp.Token);

            if (!string.IsNullOrWhiteSpace(resp.RefreshToken))
                this._storageManager.AddSensitiveValue<string>("Security.RefreshToken", resp.RefreshToken);

            this._storageManager.AddValue<DateTime>("Security.Expiration", resp.Expiration);

            #endregion                
        }

        public void CheckForAppStoreLogin()
        {
            // CHECK IF IS APPSTORE USER

            var driver = this._storageManager.ReadSensitiveValue<string>("CurrentDriverID");
            // With no stored driver, the configured service URL stays in effect.
            if ((driver == null) || (driver == string.Empty)) return;

            // The override applies only on iOS when the driver matches the app-store user,
            // compared case-insensitively.
            if (Xamarin.Forms.Device.RuntimePlatform.Equals("iOS"))
                if (string.Equals(driver, BRIRALIX.Drayage.TallaVio.Mobile.Entity.Constant.ViewConstants.APPSTORE_USER,
                    StringComparison.OrdinalIgnoreCase))
                {
                    this.BaseUrl = BRIRALIX.Drayage.TallaVio.Mobile.Entity.Constant.ViewConstants.APPSTORE_USER_SERVICE_URL;
                } 

            // ELSE USE ONLINE SERVICE
        }


        #endregion
    }
}
