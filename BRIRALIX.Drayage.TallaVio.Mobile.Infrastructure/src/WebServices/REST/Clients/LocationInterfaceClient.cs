using System;
using System.Net.Http;
using System.Text;
using System.Net.Http.Headers;
using System.Linq;
using Newtonsoft.Json;
using System.Threading;
using System.Threading.Tasks;
using System.Runtime.CompilerServices;
using Newtonsoft.Json.Converters;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Settings;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.WebServices.REST.Clients.Abstract;
using TELDEVIA.Xamarin.Forms.Persistence.Storage;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Security.Abstract;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.WebServices.REST.Clients
{
    using BRIRALIX.Drayage.TallaVio.Mobile.Entity;
    using TELDEVIA.Xamarin.Forms.Persistence.Storage;
    using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Settings;
    using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.WebServices.REST.Clients.Abstract;
    
    
    /// <summary>
    /// ILocationInterfaceClient
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NSwag", "8.1.6192.40777")]
    public class LocationInterfaceClient : ILocationInterfaceClient
    {
        private readonly IConfigurationManager _configurationManager;
        private readonly BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Security.Abstract.ISecurityService _securityService;
        private readonly IPersistentStorageManager _storageManager;

        /// <summary>
        /// LocationInterfaceClient
        /// </summary>
        /// <param name="storageManager"></param>
        /// <param name="configurationManager"></param>
        /// <param name="securityService"></param>
        public LocationInterfaceClient(IPersistentStorageManager storageManager, IConfigurationManager configurationManager, BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Security.Abstract.ISecurityService securityService)
        {
            _storageManager = storageManager;
            _configurationManager = configurationManager;
            _securityService = securityService;
        }

       

        /// <summary>
        /// FacilityDataMigrationProcess
        /// </summary>
        /// <param name="pFecha"></param>
        /// <param name="pCodigoInicio"></param>
        /// <returns>OK</returns>
        /// <exception cref="SwaggerException">A server side error occurred.</exception>
        public System.Threading.Tasks.Task<BEResult> FacilityDataMigrationProcessAsync(System.DateTime pFecha, int pCodigoInicio)
        {
            var cancellationTokenSource = new System.Threading.CancellationTokenSource();
            cancellationTokenSource.CancelAfter(System.TimeSpan.FromSeconds(30));
            return FacilityDataMigrationProcessAsync(pFecha, pCodigoInicio, cancellationTokenSource.Token);
        }

        /// <summary>
        /// FacilityDataMigrationProcess
        /// </summary>
        /// <param name="pFecha"></param>
        /// <param name="pCodigoInicio"></param>
        /// <param name="cancellationToken">A cancellation token that can be used by other objects or threads to receive notice of cancellation.</param>
        /// <returns>OK</returns>
        /// <exception cref="SwaggerException">A server side error occurred.</exception>
        public async System.Threading.Tasks.Task<BEResult> FacilityDataMigrationProcessAsync(System.DateTime pFecha, int pCodigoInicio, System.Threading.CancellationToken cancellationToken)
        {
            await CheckTokenExpiration();

            var client_ = new System.Net.Http.HttpClient();
            var request_ = new HttpRequestMessage();
            PrepareRequest(ref client_);

            var urlBuilder_ = new System.Text.StringBuilder();
            urlBuilder_.Append(BaseUrl).Append("/api/LocationInterface/FacilityDataMigrationProcess?");
            urlBuilder_.Append("pFecha=").Append(System.Uri.EscapeDataString(pFecha.ToString("s", System.Globalization.CultureInfo.InvariantCulture))).Append("&");
            urlBuilder_.Append("pCodigoInicio=").Append(System.Uri.EscapeDataString(pCodigoInicio.ToString())).Append("&");

            var content_ = new System.Net.Http.StringContent(string.Empty);
            request_.Content = content_;
            request_.Method = new HttpMethod("POST");
            request_.RequestUri = new System.Uri(urlBuilder_.ToString(), System.UriKind.RelativeOrAbsolute);

            var response_ = await client_.SendAsync(request_, System.Net.Http.HttpCompletionOption.ResponseContentRead, cancellationToken).ConfigureAwait(false);
            ProcessResponse(client_, response_);

            var responseData_ = await response_.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
            var status_ = ((int)response_.StatusCode).ToString();
            if (status_ == "200")
            {
                BEResult result_ = null;
                try
                {
                    if (responseData_ != null && responseData_.Length > 0)
                    {
                        result_ = JsonConvert.DeserializeObject<BEResult>(Encoding.UTF8.GetString(responseData_, 0, responseData_.Length));
                    }
                    return result_;
                }
                catch (System.Exception exception_)
                {
                    throw new SwaggerException("Could not deserialize the response body.", status_, responseData_, exception_);
                }
            }
            else
                if (status_ != "200" && status_ != "204")
            {
                throw new SwaggerException("The HTTP status code of the response was not expected (" + (int)response_.StatusCode + ").", status_, responseData_, null);
            }

            return default(BEResult);
        }

        /// <summary>
        /// GetFacilities
        /// </summary>
        /// <param name="pFecha"></param>
        /// <returns>OK</returns>
        /// <exception cref="SwaggerException">A server side error occurred.</exception>
        public System.Threading.Tasks.Task<BEResult> GetFacilitiesAsync(System.DateTime pFecha)
        {
            var cancellationTokenSource = new System.Threading.CancellationTokenSource();
            cancellationTokenSource.CancelAfter(System.TimeSpan.FromSeconds(30));
            return GetFacilitiesAsync(pFecha, cancellationTokenSource.Token);
        }

        /// <summary>
        /// GetFacilities
        /// </summary>
        /// <param name="pFecha"></param>
        /// <param name="cancellationToken">A cancellation token that can be used by other objects or threads to receive notice of cancellation.</param>
        /// <returns>OK</returns>
        /// <exception cref="SwaggerException">A server side error occurred.</exception>
        public async System.Threading.Tasks.Task<BEResult> GetFacilitiesAsync(System.DateTime pFecha, System.Threading.CancellationToken cancellationToken)
        {
            await CheckTokenExpiration();

            var client_ = new System.Net.Http.HttpClient();
            var request_ = new HttpRequestMessage();
            PrepareRequest(ref client_);

            var urlBuilder_ = new System.Text.StringBuilder();
            urlBuilder_.Append(BaseUrl).Append("/api/LocationInterface/GetFacilities?");
            urlBuilder_.Append("pFecha=").Append(System.Uri.EscapeDataString(pFecha.ToString("s", System.Globalization.CultureInfo.InvariantCulture))).Append("&");

            request_.Method = new HttpMethod("GET");
            request_.RequestUri = new System.Uri(urlBuilder_.ToString(), System.UriKind.RelativeOrAbsolute);

            var response_ = await client_.SendAsync(request_, System.Net.Http.HttpCompletionOption.ResponseContentRead, cancellationToken).ConfigureAwait(false);
            ProcessResponse(client_, response_);

            var responseData_ = await response_.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
            var status_ = ((int)response_.StatusCode).ToString();
            if (status_ == "200")
            {
                BEResult result_ = null;
                try
                {
                    if (responseData_ != null && responseData_.Length > 0)
                    {
                        result_ = JsonConvert.DeserializeObject<BEResult>(Encoding.UTF8.GetString(responseData_, 0, responseData_.Length));
                    }
                    return result_;
                }
                catch (System.Exception exception_)
                {
                    throw new SwaggerException("Could not deserialize the response body.", status_, responseData_, exception_);
                }
            }
            else
                if (status_ != "200" && status_ != "204")
            {
                throw new SwaggerException("The HTTP status code of the response was not expected (" + (int)response_.StatusCode + ").", status_, responseData_, null);
            }

            return default(BEResult);
        }

        #region Internal Methods

        /// <summary>
        /// Prepare request
        /// </summary>
        /// <param name="request"></param>
        private void PrepareRequest(ref HttpClient request)
        {
            BaseUrl = _configurationManager.GetString("Service.Url");

            CheckForAppStoreLogin();

            request = new HttpClient(new ModernHttpClient.NativeMessageHandler())
            {
                BaseAddress = new Uri(BaseUrl),
                Timeout = TimeSpan.FromSeconds(int.Parse(InstanceConfigurationManager.Current.GetString("Service.TimeoutInMs"))),
            };

            string _jwt = _storageManager.ReadSensitiveValue<string>("Security.Token");

            request.DefaultRequestHeaders.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue("application/json"));
            request.DefaultRequestHeaders.Authorization =
                new AuthenticationHeaderValue("bearer", _jwt);
        }

        private void ProcessResponse(System.Net.Http.HttpClient request, System.Net.Http.HttpResponseMessage response)
        {
        }
        #endregion

        #region Request Helper

        /// <summary>
        /// If token has expired, refresh token
        /// </summary>
        private async Task CheckTokenExpiration()
        {
            var expirationToken = _storageManager.ReadValue<DateTime>("Security.Expiration");
            if (DateTime.UtcNow > expirationToken)
            {
                var refToken = _storageManager.ReadSensitiveValue<string>("Security.RefreshToken");
                PersisNewToken(await _securityService.RefreshToken(refToken));
            }
        }

        /// <summary>
        /// Token persistence
        /// </summary>
        /// <param name="response"></param>
        private void PersisNewToken(BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Security.Common.AuthenticationResponse response)
        {
            if (!response.Success)
            {
                BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Infrastructure.Logger.Current.LogWarning(response.Message);
                _storageManager.AddValue("SESSION_EXPIRATION_KEY", true);
                return;
            }

            if (!string.IsNullOrWhiteSpace(response.Token))
            {
                _storageManager.AddSensitiveValue("Security.Token", response.Token);
            }

            if (!string.IsNullOrWhiteSpace(response.RefreshToken))
            {
                _storageManager.AddSensitiveValue("Security.RefreshToken", response.RefreshToken);
            }

            _storageManager.AddValue("Security.Expiration", response.Expiration);
        }

        private void CheckForAppStoreLogin()
        {
            var driverId = _storageManager.ReadSensitiveValue<string>("CurrentDriverID");
            if (driverId == null || driverId == string.Empty) return;
            if ((Xamarin.Forms.Device.RuntimePlatform).Equals("iOS") && String.Equals(driverId, Entity.Constant.ViewConstants.APPSTORE_USER, StringComparison.OrdinalIgnoreCase))
            {
                BaseUrl = Entity.Constant.ViewConstants.APPSTORE_USER_SERVICE_URL;
            }
        }

        #endregion

        #region Uri helper

        public string BaseUrl { get; set; } = "http://localhost:8735";

        #endregion
    }
}
