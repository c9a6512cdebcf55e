#pragma warning disable 1591

namespace BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.WebServices.REST.Clients
{
    using System = global::System;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NSwag", "8.1.6192.40777")]
    public class WaybillClient : BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.WebServices.REST.Clients.Abstract.IWaybillClient
    {
        private readonly BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Settings.IConfigurationManager _configurationManager;
        private readonly BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Security.Abstract.ISecurityService _securityService;
        private readonly TELDEVIA.Xamarin.Forms.Persistence.Storage.IPersistentStorageManager _storageManager;

        public string BaseUrl { get; set; } = "http://localhost:8735";        
        public WaybillClient(
            TELDEVIA.Xamarin.Forms.Persistence.Storage.IPersistentStorageManager storageManager,
            BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Settings.IConfigurationManager configurationManager,
            BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Security.Abstract.ISecurityService securityService)
        {
            this._storageManager = storageManager;
            this._configurationManager = configurationManager;
            this._securityService = securityService;
        }

        private async System.Threading.Tasks.Task CheckTokenExpiration()
        {
            // Check for token expiration

            var expiration = this._storageManager.ReadValue<System.DateTime>("Security.Expiration");
            if (System.DateTime.UtcNow > expiration)
            {
                var refreshToken = this._storageManager.ReadSensitiveValue<string>("Security.RefreshToken");

                this.PersisNewToken(await this._securityService.RefreshToken(refreshToken));
            }
        }

        private void PersisNewToken(BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Security.Common.AuthenticationResponse resp)
        {
            #region Persist authentication token.

            if (!resp.Success)
            {
                BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Infrastructure.Logger.Current.LogWarning(resp.Message);
                this._storageManager.AddValue<bool>("SESSION_EXPIRATION_KEY", true);
                return;
            }

            if (!string.IsNullOrWhiteSpace(resp.Token))
                this._storageManager.AddSensitiveValue<string>("Security.Token", resp.Token);

            if (!string.IsNullOrWhiteSpace(resp.RefreshToken))
                this._storageManager.AddSensitiveValue<string>("Security.RefreshToken", resp.RefreshToken);

            this._storageManager.AddValue<System.DateTime>("Security.Expiration", resp.Expiration);

            #endregion                
        }

        private void CheckForAppStoreLogin()
        {
            // CHECK IF IS APPSTORE USER

            var driver = this._storageManager.ReadSensitiveValue<string>("CurrentDriverID");
            if ((driver == null) || (driver == string.Empty)) return;

            if (Xamarin.Forms.Device.RuntimePlatform.Equals("iOS"))
                if (string.Equals(driver, BRIRALIX.Drayage.TallaVio.Mobile.Entity.Constant.ViewConstants.APPSTORE_USER,
                    System.StringComparison.OrdinalIgnoreCase))
                {
                    this.BaseUrl = BRIRALIX.Drayage.TallaVio.Mobile.Entity.Constant.ViewConstants.APPSTORE_USER_SERVICE_URL;
                } 

            // ELSE USE ONLINE SERVICE
        }

        /// <returns>
        /// A task representing the asynchronous operation.
        /// </returns>
        /// <exception cref="SwaggerException">A server side error occurred.</exception> 
        public System.Threading.Tasks.Task<BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEResult> AutoImportRailBillInformationAsync(AutoImportRailBillRequest request)
        {
            var cts = new System.Threading.CancellationTokenSource();
            cts.CancelAfter(System.TimeSpan.FromSeconds(30));
            return AutoImportRailBillInformationAsync(request, cts.Token);
        }

        /// <returns>
        /// A task representing the asynchronous operation.
        /// </returns>
        /// <exception cref="SwaggerException">A server side error occurred.</exception> 
        /// <param name="cancellationToken">A cancellation token that can be used by other objects or threads to receive notice of cancellation.</param>
        public async System.Threading.Tasks.Task<BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEResult> AutoImportRailBillInformationAsync(AutoImportRailBillRequest request, System.Threading.CancellationToken cancellationToken)
        {
            await CheckTokenExpiration();

            var client_ = new System.Net.Http.HttpClient();
            var request_ = new System.Net.Http.HttpRequestMessage();
            PrepareRequest(ref client_);

            var content_ = new System.Net.Http.StringContent(Newtonsoft.Json.JsonConvert.SerializeObject(request));
            content_.Headers.ContentType.MediaType = "application/json";
            request_.Content = content_;
            request_.Method = new System.Net.Http.HttpMethod("POST");

            var url_ = BaseUrl + "/" + "api/Waybill/AutoImportRailBillInformation";
            request_.RequestUri = new System.Uri(url_, System.UriKind.RelativeOrAbsolute);

            var response_ = await client_.SendAsync(request_, System.Net.Http.HttpCompletionOption.ResponseContentRead, cancellationToken).ConfigureAwait(false);
            
            ProcessResponse(client_, response_);

            byte[] responseData;
            responseData = await response_.Content.ReadAsByteArrayAsync().ConfigureAwait(false);

            var status_ = ((int)response_.StatusCode).ToString();
            if (status_ == "200")
            {
                BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEResult result_ = null;
                try
                {
                    if (responseData != null && responseData.Length > 0)
                        result_ = Newtonsoft.Json.JsonConvert.DeserializeObject<BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEResult>(System.Text.Encoding.UTF8.GetString(responseData, 0, responseData.Length));
                    return result_;
                }
                catch (System.Exception exception)
                {
                    throw new SwaggerException("Could not deserialize the response body.", status_, responseData, exception);
                }
            }
            else
                if (status_ != "200" && status_ != "204")
                throw new SwaggerException("The HTTP status code of the response was not expected (" + (int)response_.StatusCode + ").", status_, responseData, null);

            return default(BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEResult);
        }

        /// <returns>
        /// A task representing the asynchronous operation.
        /// </returns>
        /// <exception cref="SwaggerException">A server side error occurred.</exception> 
        public System.Threading.Tasks.Task<BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEWayBill> GetRailBillConfirmationAsync(string externalMoveId, string shipmentId, string loadType, string containerNo)
        {
            var cts = new System.Threading.CancellationTokenSource();
            cts.CancelAfter(System.TimeSpan.FromSeconds(30));
            return GetRailBillConfirmationAsync(externalMoveId, shipmentId, loadType, containerNo, cts.Token);
        }

        /// <returns>
        /// A task representing the asynchronous operation.
        /// </returns>
        /// <exception cref="SwaggerException">A server side error occurred.</exception> 
        /// <param name="cancellationToken">A cancellation token that can be used by other objects or threads to receive notice of cancellation.</param>
        public async System.Threading.Tasks.Task<BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEWayBill> GetRailBillConfirmationAsync(string externalMoveId, string shipmentId, string loadType, string containerNo, System.Threading.CancellationToken cancellationToken)
        {
            await CheckTokenExpiration();

            var client_ = new System.Net.Http.HttpClient();
            var request_ = new System.Net.Http.HttpRequestMessage();
            PrepareRequest(ref client_);

            var url_ = BaseUrl + "/" + "api/Waybill/GetRailBillConfirmation" + "?";
            if (externalMoveId == null)
                throw new System.ArgumentNullException("externalMoveId");
            else
                url_ += "externalMoveId=" + System.Uri.EscapeDataString(externalMoveId) + "&";
            if (shipmentId == null)
                throw new System.ArgumentNullException("shipmentId");
            else
                url_ += "shipmentId=" + System.Uri.EscapeDataString(shipmentId) + "&";
            if (loadType == null)
                throw new System.ArgumentNullException("loadType");
            else
                url_ += "loadType=" + System.Uri.EscapeDataString(loadType) + "&";
            if (containerNo == null)
                throw new System.ArgumentNullException("containerNo");
            else
                url_ += "containerNo=" + System.Uri.EscapeDataString(containerNo) + "&";

            request_.Method = new System.Net.Http.HttpMethod("GET");
            request_.RequestUri = new System.Uri(url_, System.UriKind.RelativeOrAbsolute);

            var response_ = await client_.SendAsync(request_, System.Net.Http.HttpCompletionOption.ResponseContentRead, cancellationToken).ConfigureAwait(false);
            
            ProcessResponse(client_, response_);

            byte[] responseData;
            responseData = await response_.Content.ReadAsByteArrayAsync().ConfigureAwait(false);

            var status_ = ((int)response_.StatusCode).ToString();
            if (status_ == "200")
            {
                BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEWayBill result_ = null;
                try
                {
                    if (responseData != null && responseData.Length > 0)
                        result_ = Newtonsoft.Json.JsonConvert.DeserializeObject<BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEWayBill>(System.Text.Encoding.UTF8.GetString(responseData, 0, responseData.Length));
                    return result_;
                }
                catch (System.Exception exception)
                {
                    throw new SwaggerException("Could not deserialize the response body.", status_, responseData, exception);
                }
            }
            else
                if (status_ != "200" && status_ != "204")
                throw new SwaggerException("The HTTP status code of the response was not expected (" + (int)response_.StatusCode + ").", status_, responseData, null);

            return default(BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEWayBill);
        }

        private void PrepareRequest(ref System.Net.Http.HttpClient request)
        {
            // PREPARE CONNECTION FORCING (LIVE OR OFFLINE)

            this.BaseUrl = this._configurationManager.GetString("Service.Url");
            this.CheckForAppStoreLogin();

            request = new System.Net.Http.HttpClient(new ModernHttpClient.NativeMessageHandler())
            {
                BaseAddress = new System.Uri(this.BaseUrl),
                Timeout = System.TimeSpan.FromSeconds(int.Parse(BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Settings.InstanceConfigurationManager.Current.GetString("Service.TimeoutInMs")))
            };

            var token = this._storageManager.ReadSensitiveValue<string>("Security.Token");

            // PREPARE HEADERS

            request.DefaultRequestHeaders.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue("application/json"));
            request.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("bearer", token);
        }

        private void ProcessResponse(System.Net.Http.HttpClient request, System.Net.Http.HttpResponseMessage response)
        {
            var status = response.StatusCode;
        }
    }
}

#pragma warning restore 1591
