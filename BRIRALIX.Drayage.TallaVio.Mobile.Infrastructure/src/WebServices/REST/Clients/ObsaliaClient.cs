using Newtonsoft.Json;
using System;
using System.Linq;
using System.Text;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using System.Globalization;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.WebServices.REST.Clients.Abstract;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity;
using ModernHttpClient;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Settings;
using System.Threading;
using TELDEVIA.Xamarin.Forms.Persistence.Storage;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Security.Abstract;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Security.Common;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Infrastructure;
using Xamarin.Forms;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity.Constant;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.WebServices.REST.Clients
{
		[System.CodeDom.Compiler.GeneratedCodeAttribute("NSwag", "8.1.6192.40777")]
    public class ObsaliaClient : IObsaliaClient
		{
			private readonly IConfigurationManager _configurationManager;
			private readonly ISecurityService _securityService;
			private readonly IPersistentStorageManager _storageManager;
				public string BaseUrl { get; set; } = "http://localhost:8735";

				public ObsaliaClient(IPersistentStorageManager storageManager, IConfigurationManager configurationManager, ISecurityService securityService)
				{
						this._storageManager = storageManager;
						this._configurationManager = configurationManager;
						this._securityService = securityService;
			}
			private async Task CheckTokenExpiration()
			{
					//verify token expiration
					var expiration = _storageManager.ReadValue<DateTime>("Security.Expiration");
					if (DateTime.UtcNow > expiration)
					{
							var refreshToken = _storageManager.ReadSensitiveValue<string>("Security.RefreshToken");
							PersisNewToken(await _securityService.RefreshToken(refreshToken));
					}
			}

				private void PersisNewToken(AuthenticationResponse resp)
				{
						if (!resp.Success)
						{
								Logger.Current.LogWarning(resp.Message);
								_storageManager.AddValue<bool>("SESSION_EXPIRATION_KEY", true);
								return;
						}

						if (!string.IsNullOrWhiteSpace(resp.Token))
						{
								_storageManager.AddSensitiveValue<string>("Security.Token", resp.Token);
						}
						if (!string.IsNullOrWhiteSpace(resp.RefreshToken))
						{
								_storageManager.AddSensitiveValue<string>("Security.RefreshToken", resp.RefreshToken);
						}
						_storageManager.AddValue<DateTime>("Security.Expiration", resp.Expiration);
				}

				private void CheckForAppStoreLogin()
				{
						var driverID = _storageManager.ReadSensitiveValue<string>("CurrentDriverID");

						if (driverID == null || driverID == string.Empty)
						{
								return;
						}

						if (Device.RuntimePlatform.Equals("iOS") && string.Equals(driverID, ViewConstants.APPSTORE_USER, StringComparison.OrdinalIgnoreCase))
						{
								BaseUrl = ViewConstants.APPSTORE_USER_SERVICE_URL;
						}
				}

				/// <returns>Success</returns>
				/// <exception cref="SwaggerException">A server side error occured.</exception>
				public System.Threading.Tasks.Task<BEObsalia> GetListDetailsRoutesAsync(double latitude, double longitude, string routeId)
				{
						var cancellationTokenSource = new CancellationTokenSource();
						cancellationTokenSource.CancelAfter(TimeSpan.FromSeconds(30));

						return GetListDetailsRoutesAsync(latitude, longitude, routeId, cancellationTokenSource.Token);
				}

				/// <returns>Success</returns>
				/// <exception cref="SwaggerException">A server side error occured.</exception>
				public async System.Threading.Tasks.Task<BEObsalia> GetListDetailsRoutesAsync(double latitude, double longitude, string routeId, System.Threading.CancellationToken cancellationToken)
				{
					await CheckTokenExpiration();
					var client_ = new System.Net.Http.HttpClient();
						var request_ = new System.Net.Http.HttpRequestMessage();
						{
							PrepareRequest(ref client_);
							var urlBuilder_ = new System.Text.StringBuilder();
							urlBuilder_.Append(string.Format("{0}/{1}?", BaseUrl, "api/Obsalia/GetListDetailsRoutes"));
							urlBuilder_.Append(string.Format("latitude={0}&", latitude.ToString(System.Globalization.CultureInfo.InvariantCulture)));
							urlBuilder_.Append(string.Format("longitude={0}&", longitude.ToString(System.Globalization.CultureInfo.InvariantCulture)));
							if (routeId == null)
								throw new System.ArgumentNullException("routeId");
							else
								urlBuilder_.Append(string.Format("routeId={0}&", System.Uri.EscapeDataString(routeId)));

							request_.Method = new System.Net.Http.HttpMethod("GET");
							request_.RequestUri = new System.Uri(urlBuilder_.ToString(), System.UriKind.RelativeOrAbsolute);
							var response_ = await client_.SendAsync(request_, System.Net.Http.HttpCompletionOption.ResponseContentRead, cancellationToken).ConfigureAwait(false);
					ProcessResponse(client_, response_);
							{
								var responseData_ = await response_.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
						var status_ = ((int)response_.StatusCode).ToString();
						if (status_ == "200")
						{
									BEObsalia result_ = null;
									try
									{
										if (responseData_ != null && responseData_.Length > 0)
											result_ = JsonConvert.DeserializeObject<BEObsalia>(System.Text.Encoding.UTF8.GetString(responseData_, 0, responseData_.Length));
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
						else
        			return null;
					}
				}
			}

			/// <returns>Success</returns>
			/// <exception cref="SwaggerException">A server side error occured.</exception>
			public System.Threading.Tasks.Task<BEObsalia> GetListRoutesAsync(double latitude, double longitude, string pOriginID, string pDestinationID,  string vAccuracy, string vProvider)
			{
					var cancellationTokenSource = new CancellationTokenSource();
					cancellationTokenSource.CancelAfter(TimeSpan.FromSeconds(30));

					return GetListRoutesAsync(latitude, longitude, pOriginID, pDestinationID, vAccuracy, vProvider, cancellationTokenSource.Token);
			}

			/// <returns>Success</returns>
			/// <exception cref="SwaggerException">A server side error occured.</exception>
			public async System.Threading.Tasks.Task<BEObsalia> GetListRoutesAsync(double latitude, double longitude, string pOriginID, string pDestinationID, string vAccuracy, string vProvider, System.Threading.CancellationToken cancellationToken)
			{
				await CheckTokenExpiration();
				var client_ = new System.Net.Http.HttpClient();
					var request_ = new System.Net.Http.HttpRequestMessage();
					{
						PrepareRequest(ref client_);
						var urlBuilder_ = new System.Text.StringBuilder();
						urlBuilder_.Append(string.Format("{0}/{1}?", BaseUrl, "api/Obsalia/GetListRoutes"));
						urlBuilder_.Append(string.Format("latitude={0}&", latitude.ToString(System.Globalization.CultureInfo.InvariantCulture)));
						urlBuilder_.Append(string.Format("longitude={0}&", longitude.ToString(System.Globalization.CultureInfo.InvariantCulture)));
						if (pOriginID == null)
							throw new System.ArgumentNullException("pOriginID");
						else
							urlBuilder_.Append(string.Format("pOriginID={0}&", System.Uri.EscapeDataString(pOriginID)));
						if (pDestinationID == null)
							throw new System.ArgumentNullException("pDestinationID");
						else
							urlBuilder_.Append(string.Format("pDestinationID={0}&", System.Uri.EscapeDataString(pDestinationID)));
						if (vAccuracy == null)
							throw new System.ArgumentNullException("vAccuracy");
						else
							urlBuilder_.Append(string.Format("vAccuracy={0}&", System.Uri.EscapeDataString(vAccuracy)));
						if (vProvider == null)
							throw new System.ArgumentNullException("vProvider");
						else
							urlBuilder_.Append(string.Format("vProvider={0}&", System.Uri.EscapeDataString(vProvider)));

						request_.Method = new System.Net.Http.HttpMethod("GET");
						request_.RequestUri = new System.Uri(urlBuilder_.ToString(), System.UriKind.RelativeOrAbsolute);
						var response_ = await client_.SendAsync(request_, System.Net.Http.HttpCompletionOption.ResponseContentRead, cancellationToken).ConfigureAwait(false);
				ProcessResponse(client_, response_);
						{
							var responseData_ = await response_.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
					var status_ = ((int)response_.StatusCode).ToString();
					if (status_ == "200")
					{
								BEObsalia result_ = null;
								try
								{
									if (responseData_ != null && responseData_.Length > 0)
										result_ = JsonConvert.DeserializeObject<BEObsalia>(System.Text.Encoding.UTF8.GetString(responseData_, 0, responseData_.Length));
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
					else
						return null;
				}
			}
		}

			/// <returns>Success</returns>
			/// <exception cref="SwaggerException">A server side error occured.</exception>
			public System.Threading.Tasks.Task<BEResult> ReceiveDeviationDriverAsync(RecieveDeviationRequest request)
			{
					var cancellationTokenSource = new CancellationTokenSource();
					cancellationTokenSource.CancelAfter(TimeSpan.FromSeconds(30));

					return ReceiveDeviationDriverAsync(request, cancellationTokenSource.Token);
			}

			/// <returns>Success</returns>
			/// <exception cref="SwaggerException">A server side error occured.</exception>
			public async System.Threading.Tasks.Task<BEResult> ReceiveDeviationDriverAsync(RecieveDeviationRequest request, System.Threading.CancellationToken cancellationToken)
			{
				await CheckTokenExpiration();
				var client_ = new System.Net.Http.HttpClient();
					var request_ = new System.Net.Http.HttpRequestMessage();
					{
						PrepareRequest(ref client_);
						var urlBuilder_ = new System.Text.StringBuilder();
						urlBuilder_.Append(string.Format("{0}/{1}", BaseUrl, "api/Obsalia/ReceiveDeviationDriver"));

						var content_ = new System.Net.Http.StringContent(Newtonsoft.Json.JsonConvert.SerializeObject(request));
						content_.Headers.ContentType.MediaType = "application/json";
						request_.Content = content_;
						request_.Method = new System.Net.Http.HttpMethod("POST");
						request_.RequestUri = new System.Uri(urlBuilder_.ToString(), System.UriKind.RelativeOrAbsolute);
						var response_ = await client_.SendAsync(request_, System.Net.Http.HttpCompletionOption.ResponseContentRead, cancellationToken).ConfigureAwait(false);
				ProcessResponse(client_, response_);
						{
							var responseData_ = await response_.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
					var status_ = ((int)response_.StatusCode).ToString();
					if (status_ == "200")
					{
								BEResult result_ = null;
								try
								{
									if (responseData_ != null && responseData_.Length > 0)
										result_ = JsonConvert.DeserializeObject<BEResult>(System.Text.Encoding.UTF8.GetString(responseData_, 0, responseData_.Length));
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
					else
						return null;
				}
			}
		}

			/// <returns>Success</returns>
			/// <exception cref="SwaggerException">A server side error occured.</exception>
			public System.Threading.Tasks.Task<BEResult> SendDeviationAlertEmailAsync(SendDeviationAlertRequest request)
			{
					var cancellationTokenSource = new CancellationTokenSource();
					cancellationTokenSource.CancelAfter(TimeSpan.FromSeconds(30));

					return SendDeviationAlertEmailAsync(request, cancellationTokenSource.Token);
			}

			/// <returns>Success</returns>
			/// <exception cref="SwaggerException">A server side error occured.</exception>
			public async System.Threading.Tasks.Task<BEResult> SendDeviationAlertEmailAsync(SendDeviationAlertRequest request, System.Threading.CancellationToken cancellationToken)
			{
				await CheckTokenExpiration();
				var client_ = new System.Net.Http.HttpClient();
					var request_ = new System.Net.Http.HttpRequestMessage();
					{
						PrepareRequest(ref client_);
						var urlBuilder_ = new System.Text.StringBuilder();
						urlBuilder_.Append(string.Format("{0}/{1}", BaseUrl, "api/Obsalia/SendDeviationAlertEmail"));

						var content_ = new System.Net.Http.StringContent(Newtonsoft.Json.JsonConvert.SerializeObject(request));
						content_.Headers.ContentType.MediaType = "application/json";
						request_.Content = content_;
						request_.Method = new System.Net.Http.HttpMethod("POST");
						request_.RequestUri = new System.Uri(urlBuilder_.ToString(), System.UriKind.RelativeOrAbsolute);
						var response_ = await client_.SendAsync(request_, System.Net.Http.HttpCompletionOption.ResponseContentRead, cancellationToken).ConfigureAwait(false);
				ProcessResponse(client_, response_);
						{
							var responseData_ = await response_.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
					var status_ = ((int)response_.StatusCode).ToString();
					if (status_ == "200")
					{
								BEResult result_ = null;
								try
								{
									if (responseData_ != null && responseData_.Length > 0)
										result_ = JsonConvert.DeserializeObject<BEResult>(System.Text.Encoding.UTF8.GetString(responseData_, 0, responseData_.Length));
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
					else
						return null;
				}
			}
		}

			/// <returns>Success</returns>
			/// <exception cref="SwaggerException">A server side error occured.</exception>
			public System.Threading.Tasks.Task<BEResult> SetRouteAsync(SetRouteRequest request)
			{
					var cancellationTokenSource = new CancellationTokenSource();
					cancellationTokenSource.CancelAfter(TimeSpan.FromSeconds(30));

					return SetRouteAsync(request, cancellationTokenSource.Token);
			}

			/// <returns>Success</returns>
			/// <exception cref="SwaggerException">A server side error occured.</exception>
			public async System.Threading.Tasks.Task<BEResult> SetRouteAsync(SetRouteRequest request, System.Threading.CancellationToken cancellationToken)
			{
				await CheckTokenExpiration();
				var client_ = new System.Net.Http.HttpClient();
					var request_ = new System.Net.Http.HttpRequestMessage();
					{
						PrepareRequest(ref client_);
						var urlBuilder_ = new System.Text.StringBuilder();
						urlBuilder_.Append(string.Format("{0}/{1}", BaseUrl, "api/Obsalia/SetRoute"));

						var content_ = new System.Net.Http.StringContent(Newtonsoft.Json.JsonConvert.SerializeObject(request));
						content_.Headers.ContentType.MediaType = "application/json";
						request_.Content = content_;
						request_.Method = new System.Net.Http.HttpMethod("POST");
						request_.RequestUri = new System.Uri(urlBuilder_.ToString(), System.UriKind.RelativeOrAbsolute);
						var response_ = await client_.SendAsync(request_, System.Net.Http.HttpCompletionOption.ResponseContentRead, cancellationToken).ConfigureAwait(false);
				ProcessResponse(client_, response_);
						{
							var responseData_ = await response_.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
					var status_ = ((int)response_.StatusCode).ToString();
					if (status_ == "200")
					{
								BEResult result_ = null;
								try
								{
									if (responseData_ != null && responseData_.Length > 0)
										result_ = JsonConvert.DeserializeObject<BEResult>(System.Text.Encoding.UTF8.GetString(responseData_, 0, responseData_.Length));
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
					else
						return null;
				}
			}
		}

			/// <returns>Success</returns>
			/// <exception cref="SwaggerException">A server side error occured.</exception>
			public System.Threading.Tasks.Task<BEResult> VerifyDriverTimeOutAsync(int pDifferenceTime, string pTypeTime)
			{
					var cancellationTokenSource = new CancellationTokenSource();
					cancellationTokenSource.CancelAfter(TimeSpan.FromSeconds(30));

					return VerifyDriverTimeOutAsync(pDifferenceTime, pTypeTime, cancellationTokenSource.Token);
			}

			/// <returns>Success</returns>
			/// <exception cref="SwaggerException">A server side error occured.</exception>
			public async System.Threading.Tasks.Task<BEResult> VerifyDriverTimeOutAsync(int pDifferenceTime, string pTypeTime, System.Threading.CancellationToken cancellationToken)
			{
					await CheckTokenExpiration();

					var client_ = new System.Net.Http.HttpClient();
						var request_ = new System.Net.Http.HttpRequestMessage();
						{
							PrepareRequest(ref client_);
							var urlBuilder_ = new System.Text.StringBuilder();
							urlBuilder_.Append(string.Format("{0}/{1}?", BaseUrl, "api/Obsalia/VerifyDriverTimeOut"));
							urlBuilder_.Append(string.Format("pDifferenceTime={0}&", System.Uri.EscapeDataString(pDifferenceTime.ToString())));
							if (pTypeTime == null)
								throw new System.ArgumentNullException("pTypeTime");
							else
								urlBuilder_.Append(string.Format("pTypeTime={0}&", System.Uri.EscapeDataString(pTypeTime)));

							var content_ = new System.Net.Http.StringContent(string.Empty);
							request_.Content = content_;
							request_.Method = new System.Net.Http.HttpMethod("POST");
							request_.RequestUri = new System.Uri(urlBuilder_.ToString(), System.UriKind.RelativeOrAbsolute);
							var response_ = await client_.SendAsync(request_, System.Net.Http.HttpCompletionOption.ResponseContentRead, cancellationToken).ConfigureAwait(false);
					ProcessResponse(client_, response_);
							{
								var responseData_ = await response_.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
						var status_ = ((int)response_.StatusCode).ToString();
						if (status_ == "200")
						{
									BEResult result_ = null;
									try
									{
										if (responseData_ != null && responseData_.Length > 0)
											result_ = JsonConvert.DeserializeObject<BEResult>(System.Text.Encoding.UTF8.GetString(responseData_, 0, responseData_.Length));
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
						else
							return null;
					}
				}
		}

		private void PrepareRequest(ref HttpClient request)
		{
				BaseUrl = _configurationManager.GetString("Service.Url");

				CheckForAppStoreLogin();

				request = new System.Net.Http.HttpClient(new NativeMessageHandler())
				{
						BaseAddress = new Uri(BaseUrl),
						Timeout = TimeSpan.FromSeconds(int.Parse(InstanceConfigurationManager.Current.GetString("Service.TimeoutInMs")))
				};
						var token = _storageManager.ReadSensitiveValue<string>("Security.Token");
						request.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
						request.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("bearer", token);
		}

			private void ProcessResponse(HttpClient request, HttpResponseMessage response)
			{
				var status = response.StatusCode;
			}
	}
}
