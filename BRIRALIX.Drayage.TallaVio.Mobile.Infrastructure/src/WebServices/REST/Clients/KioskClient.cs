using Newtonsoft.Json;
using System;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Net.Http;
using System.Net.Http.Headers;
using Newtonsoft.Json.Converters;
using System.Threading;
using ModernHttpClient;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.WebServices.REST.Clients.Abstract;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity.Kiosk;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Settings;
using TELDEVIA.Xamarin.Forms.Persistence.Storage;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Infrastructure;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Security.Common;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Security.Abstract;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity.Constant;
using Xamarin.Forms;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.WebServices.REST.Clients
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NSwag", "8.1.6192.40777")]
    public class KioskClient : IKioskClient
    {
        private readonly BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Settings.IConfigurationManager _configurationManager;
        private readonly BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Security.Abstract.ISecurityService _securityService;
        private readonly IPersistentStorageManager _storageManager;

        public string BaseUrl { get; set; } = "http://localhost:8735";

        public KioskClient(IPersistentStorageManager storageManager,
            BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Settings.IConfigurationManager configurationManager,
            BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Security.Abstract.ISecurityService securityService)
        {
            _storageManager = storageManager;
            _configurationManager = configurationManager;
            _securityService = securityService;
        }

        /// <summary>
        /// If the token has expired, refresh it
        /// </summary>
        /// <returns></returns>
        private async Task CheckTokenExpiration()
        {
            DateTime currentExpiration = _storageManager.ReadValue<DateTime>("Security.Expiration");
            if (DateTime.UtcNow > currentExpiration)
            {
                var refreshToken = _storageManager.ReadSensitiveValue<string>("Security.RefreshToken");

                var resp = await _securityService.RefreshToken(refreshToken);

                PersisNewToken(resp);
            }
        }

        /// <summary>
        /// Persist the new token received from Pwebservcies
        /// </summary>
        /// <param name="resp"></param>
        private void PersisNewToken(AuthenticationResponse resp)
        {
            if (!resp.Success)
            {
                Logger.Current.LogWarning(resp.Message);

                _storageManager.AddValue("SESSION_EXPIRATION_KEY", true);
                return;
            }

            if (!string.IsNullOrWhiteSpace(resp.Token))
            {
                _storageManager.AddSensitiveValue("Security.Token", resp.Token);
            }

            if (!string.IsNullOrWhiteSpace(resp.RefreshToken))
            {
                _storageManager.AddSensitiveValue("Security.RefreshToken", resp.RefreshToken);
            }

            _storageManager.AddValue("Security.Expiration", resp.Expiration);
        }

        private void CheckForAppStoreLogin()
        {
            var driverID = _storageManager.ReadSensitiveValue<string>("CurrentDriverID");

            if (driverID == null || driverID == string.Empty)
                return;

            if (Device.RuntimePlatform.Equals("iOS") && driverID.Equals(ViewConstants.APPSTORE_USER, StringComparison.OrdinalIgnoreCase))
            {                
                    BaseUrl = ViewConstants.APPSTORE_USER_SERVICE_URL;
            }
        }

        /// <param name="shipment"></param>
        /// <returns>Success</returns>
        public System.Threading.Tasks.Task<BEGetBillOfLadingResult> BillOfLadingAsync(string shipment)
        {
            var cancellationTokenSource = new CancellationTokenSource();
            cancellationTokenSource.CancelAfter(TimeSpan.FromSeconds(30));

            return BillOfLadingAsync(shipment, cancellationTokenSource.Token);
        }

        /// <summary>
        /// Get Bill of Landing pdf
        /// </summary>
        /// <param name="shipment"></param>
        /// <param name="cancellationToken">A cancellation token that can be used by other objects or threads to receive notice of cancellation</param>
        /// <returns>Success</returns>
        /// <exception cref="SwaggerException">A server side error occurred.</exception>
        public async System.Threading.Tasks.Task<BEGetBillOfLadingResult> BillOfLadingAsync(string shipment, System.Threading.CancellationToken cancellationToken)
        {
            await CheckTokenExpiration();

            var client_ = new System.Net.Http.HttpClient();
            var request_ = new System.Net.Http.HttpRequestMessage();
            PrepareRequest(ref client_);                   

            var urlBuilder_ = new System.Text.StringBuilder();
            urlBuilder_.Append(string.Format("{0}/{1}?", BaseUrl, "api/kiosk/BillofLading"));
            if (shipment == null)
                throw new System.ArgumentNullException("shipment");
            else
                urlBuilder_.Append("shipment=" + System.Uri.EscapeDataString(shipment) + "&");

            request_.Method = new System.Net.Http.HttpMethod("GET");
            request_.RequestUri = new System.Uri(urlBuilder_.ToString(), System.UriKind.RelativeOrAbsolute);

            var response_ = await client_.SendAsync(request_, System.Net.Http.HttpCompletionOption.ResponseContentRead, cancellationToken).ConfigureAwait(false);

            ProcessResponse(client_, response_);

            var responseData_ = await response_.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
            var status_ = ((int)response_.StatusCode).ToString();
            if (status_ == "200")
            {
                BEGetBillOfLadingResult result_ = default(BEGetBillOfLadingResult);
                try
                {
                    if (responseData_.Length != 0)
                    {
                        result_ = Newtonsoft.Json.JsonConvert.DeserializeObject<BEGetBillOfLadingResult>(System.Text.Encoding.UTF8.GetString(responseData_, 0, responseData_.Length));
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

            return default(BEGetBillOfLadingResult);
        }

        /// <summary>
        /// Get Pegasus Document Types
        /// </summary>
        /// <returns>Success</returns>
        public System.Threading.Tasks.Task<BEGetPegasusDocumentTypesResult> GetDocumentTypesAsync()
        {
            var cancellationTokenSource = new CancellationTokenSource();
            cancellationTokenSource.CancelAfter(TimeSpan.FromSeconds(30));

            return GetDocumentTypesAsync(cancellationTokenSource.Token);
        }

        /// <summary>
        /// Get Pegasus Document Types
        /// </summary>
        /// <param name="cancellationToken">A cancellation token that can be used by other objects or threads to receive notice of cancellation</param>
        /// <returns>Success</returns>
        /// <exception cref="SwaggerException">A server side error occurred.</exception>
        public async System.Threading.Tasks.Task<BEGetPegasusDocumentTypesResult> GetDocumentTypesAsync(System.Threading.CancellationToken cancellationToken)
        {
            await CheckTokenExpiration();

            var client_ = new System.Net.Http.HttpClient();
            var request_ = new System.Net.Http.HttpRequestMessage();
            PrepareRequest(ref client_);

            var urlBuilder_ = new System.Text.StringBuilder();
            urlBuilder_.Append(string.Format("{0}/{1}", BaseUrl, "api/Kiosk/GetDocumentTypes"));

            request_.Method = new System.Net.Http.HttpMethod("GET");
            request_.RequestUri = new System.Uri(urlBuilder_.ToString(), System.UriKind.RelativeOrAbsolute);

            var response_ = await client_.SendAsync(request_, System.Net.Http.HttpCompletionOption.ResponseContentRead, cancellationToken).ConfigureAwait(false);

            ProcessResponse(client_, response_);

            var responseData_ = await response_.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
            var status_ = ((int)response_.StatusCode).ToString();
            if (status_ == "200")
            {
                BEGetPegasusDocumentTypesResult result_ = default(BEGetPegasusDocumentTypesResult);
                try
                {
                    if (responseData_.Length != 0)
                    {
                        result_ = Newtonsoft.Json.JsonConvert.DeserializeObject<BEGetPegasusDocumentTypesResult>(System.Text.Encoding.UTF8.GetString(responseData_, 0, responseData_.Length));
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

            return default(BEGetPegasusDocumentTypesResult);
        }

        /// <param name="externalMoveId"></param>
        /// <returns>Success</returns>
        public System.Threading.Tasks.Task<BEGetMoveDetailResult> GetMoveDetailAsync(string externalMoveId)
        {
            var cancellationTokenSource = new CancellationTokenSource();
            cancellationTokenSource.CancelAfter(TimeSpan.FromSeconds(30));

            return GetMoveDetailAsync(externalMoveId, cancellationTokenSource.Token);
        }

        /// <summary>
        /// Gets a specific move based off an External Move ID
        /// </summary>
        /// <param name="externalMoveId"></param>
        /// <param name="cancellationToken">A cancellation token that can be used by other objects or threads to receive notice of cancellation</param>
        /// <returns>Success</returns>
        /// <exception cref="SwaggerException">A server side error occurred.</exception>
        public async System.Threading.Tasks.Task<BEGetMoveDetailResult> GetMoveDetailAsync(string externalMoveId, System.Threading.CancellationToken cancellationToken)
        {
            await CheckTokenExpiration();

            var client_ = new System.Net.Http.HttpClient();            
            var request_ = new System.Net.Http.HttpRequestMessage();
            PrepareRequest(ref client_);

            var urlBuilder_ = new System.Text.StringBuilder();
            urlBuilder_.Append(string.Format("{0}/{1}?", BaseUrl, "api/Kiosk/GetMoveDetail"));
            if (externalMoveId == null)
                throw new System.ArgumentNullException("externalMoveId");
            else
                urlBuilder_.Append("externalMoveId=" + System.Uri.EscapeDataString(externalMoveId) + "&");

            request_.Method = new System.Net.Http.HttpMethod("GET");
            request_.RequestUri = new System.Uri(urlBuilder_.ToString(), System.UriKind.RelativeOrAbsolute);

            var response_ = await client_.SendAsync(request_, System.Net.Http.HttpCompletionOption.ResponseContentRead, cancellationToken).ConfigureAwait(false);

            ProcessResponse(client_, response_);

            var responseData_ = await response_.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
            var status_ = ((int)response_.StatusCode).ToString();
            if (status_ == "200")
            {
                BEGetMoveDetailResult result_ = default(BEGetMoveDetailResult);
                try
                {
                    if (responseData_.Length != 0)
                    {
                        result_ = Newtonsoft.Json.JsonConvert.DeserializeObject<BEGetMoveDetailResult>(System.Text.Encoding.UTF8.GetString(responseData_, 0, responseData_.Length));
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

            return default(BEGetMoveDetailResult);
        }

        /// <summary>
        /// Gets all moves based off provided criteria. Only Driver Context is allowed to use this service.
        /// </summary>
        /// <param name="externalMoveId"></param>
        /// <param name="originLocation"></param>
        /// <param name="destLocation"></param>
        /// <param name="appointmentDateStart"></param>
        /// <param name="appointmentDateEnd"></param>
        /// <param name="completionDateStart"></param>
        /// <param name="completionDateEnd"></param>
        /// <param name="moveDateStart"></param>
        /// <param name="moveDateEnd"></param>
        /// <returns>Success</returns>
        public System.Threading.Tasks.Task<BEGetMovesByDriverResult> GetMovesByDriverAsync(string externalMoveId, string originLocation, string destLocation, string appointmentDateStart, string appointmentDateEnd, string completionDateStart, string completionDateEnd, string moveDateStart, string moveDateEnd)
        {
            var cancellationTokenSource = new CancellationTokenSource();
            cancellationTokenSource.CancelAfter(TimeSpan.FromSeconds(30));

            return GetMovesByDriverAsync(externalMoveId, originLocation, destLocation, appointmentDateStart, appointmentDateEnd, completionDateStart, completionDateEnd, moveDateStart, moveDateEnd, cancellationTokenSource.Token);
        }

        /// <summary>
        /// Gets all moves based off provided criteria. Only Driver Context is allowed to use this service.
        /// </summary>
        /// <param name="externalMoveId"></param>
        /// <param name="originLocation"></param>
        /// <param name="destLocation"></param>
        /// <param name="appointmentDateStart"></param>
        /// <param name="appointmentDateEnd"></param>
        /// <param name="completionDateStart"></param>
        /// <param name="completionDateEnd"></param>
        /// <param name="moveDateStart"></param>
        /// <param name="moveDateEnd"></param>
        /// <param name="cancellationToken">A cancellation token that can be used by other objects or threads to receive notice of cancellation</param>
        /// <returns>Success</returns>
        /// <exception cref="SwaggerException">A server side error occurred.</exception>
        public async System.Threading.Tasks.Task<BEGetMovesByDriverResult> GetMovesByDriverAsync(string externalMoveId, string originLocation, string destLocation, string appointmentDateStart, string appointmentDateEnd, string completionDateStart, string completionDateEnd, string moveDateStart, string moveDateEnd, System.Threading.CancellationToken cancellationToken)
        {
            await CheckTokenExpiration();

            var client_ = new System.Net.Http.HttpClient();            
            var request_ = new System.Net.Http.HttpRequestMessage();
            PrepareRequest(ref client_);

            var urlBuilder_ = new System.Text.StringBuilder();
            urlBuilder_.Append(string.Format("{0}/{1}?", BaseUrl, "api/Kiosk/GetMovesByDriver"));
            if (externalMoveId == null)
                throw new System.ArgumentNullException("externalMoveId");
            else
                urlBuilder_.Append("externalMoveId=" + System.Uri.EscapeDataString(externalMoveId) + "&");
            if (originLocation == null)
                throw new System.ArgumentNullException("originLocation");
            else
                urlBuilder_.Append("originLocation=" + System.Uri.EscapeDataString(originLocation) + "&");
            if (destLocation == null)
                throw new System.ArgumentNullException("destLocation");
            else
                urlBuilder_.Append("DestLocation=" + System.Uri.EscapeDataString(destLocation) + "&");
            if (appointmentDateStart == null)
                throw new System.ArgumentNullException("appointmentDateStart");
            else
                urlBuilder_.Append("appointmentDateStart=" + System.Uri.EscapeDataString(appointmentDateStart) + "&");
            if (appointmentDateEnd == null)
                throw new System.ArgumentNullException("appointmentDateEnd");
            else
                urlBuilder_.Append("appointmentDateEnd=" + System.Uri.EscapeDataString(appointmentDateEnd) + "&");
            if (completionDateStart == null)
                throw new System.ArgumentNullException("completionDateStart");
            else
                urlBuilder_.Append("completionDateStart=" + System.Uri.EscapeDataString(completionDateStart) + "&");
            if (completionDateEnd == null)
                throw new System.ArgumentNullException("completionDateEnd");
            else
                urlBuilder_.Append("completionDateEnd=" + System.Uri.EscapeDataString(completionDateEnd) + "&");
            if (moveDateStart == null)
                throw new System.ArgumentNullException("moveDateStart");
            else
                urlBuilder_.Append("moveDateStart=" + System.Uri.EscapeDataString(moveDateStart) + "&");
            if (moveDateEnd == null)
                throw new System.ArgumentNullException("moveDateEnd");
            else
                urlBuilder_.Append("moveDateEnd=" + System.Uri.EscapeDataString(moveDateEnd) + "&");

            request_.Method = new System.Net.Http.HttpMethod("GET");
            request_.RequestUri = new System.Uri(urlBuilder_.ToString(), System.UriKind.RelativeOrAbsolute);

            var response_ = await client_.SendAsync(request_, System.Net.Http.HttpCompletionOption.ResponseContentRead, cancellationToken).ConfigureAwait(false);

            ProcessResponse(client_, response_);

            var responseData_ = await response_.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
            var status_ = ((int)response_.StatusCode).ToString();
            if (status_ == "200")
            {
                BEGetMovesByDriverResult result_ = default(BEGetMovesByDriverResult);
                try
                {
                    if (responseData_.Length != 0)
                    {
                        result_ = Newtonsoft.Json.JsonConvert.DeserializeObject<BEGetMovesByDriverResult>(System.Text.Encoding.UTF8.GetString(responseData_, 0, responseData_.Length));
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

            return default(BEGetMovesByDriverResult);
        }

        /// <param name="request"></param>
        /// <returns>Success</returns>
        public System.Threading.Tasks.Task<BEIndexDocumentResult> IndexDocumentAsync(IndexKioskDocumentRequest request)
        {
            var cancellationTokenSource = new CancellationTokenSource();
            cancellationTokenSource.CancelAfter(TimeSpan.FromSeconds(30));

            return IndexDocumentAsync(request, cancellationTokenSource.Token);
        }

        /// <summary>
        /// Index Document
        /// </summary>
        /// <param name="request"></param>
        /// <param name="cancellationToken">A cancellation token that can be used by other objects or threads to receive notice of cancellation</param>
        /// <returns>Success</returns>
        /// <exception cref="SwaggerException">A server side error occurred.</exception>
        public async System.Threading.Tasks.Task<BEIndexDocumentResult> IndexDocumentAsync(IndexKioskDocumentRequest request, System.Threading.CancellationToken cancellationToken)
        {
            await CheckTokenExpiration();

            var client_ = new System.Net.Http.HttpClient();            
            var request_ = new System.Net.Http.HttpRequestMessage();
            PrepareRequest(ref client_);

            var urlBuilder_ = new System.Text.StringBuilder();
            urlBuilder_.Append(string.Format("{0}/{1}", BaseUrl, "api/Kiosk/IndexDocument"));

            var content_ = new System.Net.Http.StringContent(Newtonsoft.Json.JsonConvert.SerializeObject(request));
            content_.Headers.ContentType.MediaType = "application/json";
            request_.Content = content_;
            request_.Method = new System.Net.Http.HttpMethod("POST");
            request_.RequestUri = new System.Uri(urlBuilder_.ToString(), System.UriKind.RelativeOrAbsolute);

            var response_ = await client_.SendAsync(request_, System.Net.Http.HttpCompletionOption.ResponseContentRead, cancellationToken).ConfigureAwait(false);

            ProcessResponse(client_, response_);

            var responseData_ = await response_.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
            var status_ = ((int)response_.StatusCode).ToString();
            if (status_ == "200")
            {
                BEIndexDocumentResult result_ = default(BEIndexDocumentResult);
                try
                {
                    if (responseData_.Length != 0)
                    {
                        result_ = Newtonsoft.Json.JsonConvert.DeserializeObject<BEIndexDocumentResult>(System.Text.Encoding.UTF8.GetString(responseData_, 0, responseData_.Length));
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

            return default(BEIndexDocumentResult);
        }
        
        /// <summary>
        /// Save Notes and Initial Inspection data from the Circle Check app to Tallavio
        /// </summary>
        /// <param name="request"></param>
        /// <returns>Success</returns>
        public System.Threading.Tasks.Task<BEOnSendDocumentUpdateTallavio> SubmitAuditDataAsync(SubmitAuditDataRequest request)
        {
            var cancellationTokenSource = new CancellationTokenSource();
            cancellationTokenSource.CancelAfter(TimeSpan.FromSeconds(30));

            return SubmitAuditDataAsync(request, cancellationTokenSource.Token);
        }

        /// <summary>
        /// Save Notes and Initial Inspection data from the Circle Check app to Tallavio
        /// </summary>
        /// <param name="request"></param>
        /// <param name="cancellationToken">A cancellation token that can be used by other objects or threads to receive notice of cancellation</param>
        /// <returns>Success</returns>
        /// <exception cref="SwaggerException">A server side error occurred.</exception>
        public async System.Threading.Tasks.Task<BEOnSendDocumentUpdateTallavio> SubmitAuditDataAsync(SubmitAuditDataRequest request, System.Threading.CancellationToken cancellationToken)
        {
            await CheckTokenExpiration();

            var client_ = new System.Net.Http.HttpClient();            
            var request_ = new System.Net.Http.HttpRequestMessage();
            PrepareRequest(ref client_);

            var urlBuilder_ = new System.Text.StringBuilder();
            urlBuilder_.Append(string.Format("{0}/{1}", BaseUrl, "api/Kiosk/SubmitAuditData"));

            var content_ = new System.Net.Http.StringContent(Newtonsoft.Json.JsonConvert.SerializeObject(request));
            content_.Headers.ContentType.MediaType = "application/json";
            request_.Content = content_;
            request_.Method = new System.Net.Http.HttpMethod("POST");
            request_.RequestUri = new System.Uri(urlBuilder_.ToString(), System.UriKind.RelativeOrAbsolute);

            var response_ = await client_.SendAsync(request_, System.Net.Http.HttpCompletionOption.ResponseContentRead, cancellationToken).ConfigureAwait(false);

            ProcessResponse(client_, response_);

            var responseData_ = await response_.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
            var status_ = ((int)response_.StatusCode).ToString();
            if (status_ == "200")
            {
                BEOnSendDocumentUpdateTallavio result_ = default(BEOnSendDocumentUpdateTallavio);
                try
                {
                    if (responseData_.Length != 0)
                    {
                        result_ = Newtonsoft.Json.JsonConvert.DeserializeObject<BEOnSendDocumentUpdateTallavio>(System.Text.Encoding.UTF8.GetString(responseData_, 0, responseData_.Length));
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

            return default(BEOnSendDocumentUpdateTallavio);
        }

        /// <returns>Success</returns>
        public System.Threading.Tasks.Task<BEVerifyTheDriversAuthenticationFromKioskResult> VerifyTheDriversAuthenticationFromKioskAsync()
        {
            var cancellationTokenSource = new CancellationTokenSource();
            cancellationTokenSource.CancelAfter(TimeSpan.FromSeconds(30));

            return VerifyTheDriversAuthenticationFromKioskAsync(cancellationTokenSource.Token);
        }

        /// <summary>
        /// Verifies the driver's authentication credentials from Kiosk Driver Mode
        /// </summary>
        /// <param name="cancellationToken">A cancellation token that can be used by other objects or threads to receive notice of cancellation</param>
        /// <returns>Success</returns>
        /// <exception cref="SwaggerException">A server side error occurred.</exception>
        public async System.Threading.Tasks.Task<BEVerifyTheDriversAuthenticationFromKioskResult> VerifyTheDriversAuthenticationFromKioskAsync(System.Threading.CancellationToken cancellationToken)
        {
            await CheckTokenExpiration();

            var client_ = new System.Net.Http.HttpClient();            
            var request_ = new System.Net.Http.HttpRequestMessage();
            PrepareRequest(ref client_);

            var urlBuilder_ = new System.Text.StringBuilder();
            urlBuilder_.Append(string.Format("{0}/{1}", BaseUrl, "api/Kiosk/VerifyTheDriversAuthenticationFromKiosk"));

            var content_ = new System.Net.Http.StringContent(string.Empty);
            request_.Content = content_;
            request_.Method = new System.Net.Http.HttpMethod("POST");
            request_.RequestUri = new System.Uri(urlBuilder_.ToString(), System.UriKind.RelativeOrAbsolute);

            var response_ = await client_.SendAsync(request_, System.Net.Http.HttpCompletionOption.ResponseContentRead, cancellationToken).ConfigureAwait(false);

            ProcessResponse(client_, response_);

            var responseData_ = await response_.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
            var status_ = ((int)response_.StatusCode).ToString();
            if (status_ == "200")
            {
                BEVerifyTheDriversAuthenticationFromKioskResult result_ = default(BEVerifyTheDriversAuthenticationFromKioskResult);
                try
                {
                    if (responseData_.Length != 0)
                    {
                        result_ = Newtonsoft.Json.JsonConvert.DeserializeObject<BEVerifyTheDriversAuthenticationFromKioskResult>(System.Text.Encoding.UTF8.GetString(responseData_, 0, responseData_.Length));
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

            return default(BEVerifyTheDriversAuthenticationFromKioskResult);
        }        

        private void PrepareRequest(ref HttpClient request)
        {
            BaseUrl = _configurationManager.GetString("Service.Url");
            CheckForAppStoreLogin();

            var handler = new NativeMessageHandler();
            request = new HttpClient(handler);
            request.BaseAddress = new Uri(BaseUrl);
            request.Timeout = TimeSpan.FromSeconds((double)int.Parse(InstanceConfigurationManager.Current.GetString("Service.TimeoutInMs")));

            var token = _storageManager.ReadSensitiveValue<string>("Security.Token");

            request.DefaultRequestHeaders.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue("application/json"));
            request.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("bearer", token);
        }

        private void ProcessResponse(HttpClient request, HttpResponseMessage response)
        {
            var status = response.StatusCode;
        }
    }
}
