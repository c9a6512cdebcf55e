/*
 * Runs one HTTP call for the derived clients. GetAsync and PostAsync both go through SendAsync,
 * which first awaits CheckTokenExpiration. It then builds a fresh HttpClient for each call,
 * prepares it, and sends the request with the caller's cancellation token. The response goes to
 * ProcessResponse before its body is read and decoded. Query builds escaped query strings, and
 * ShortTimeout supplies a token that cancels after Constants.ShortTimeoutInSeconds.
 */
using Newtonsoft.Json;

using System;
using System.Globalization;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.WebServices.REST.Clients
{
    /// <summary>
    /// The request round trip shared by the clients that derive from RestClient: token check,
    /// prepared HttpClient, JSON body and JSON answer, SwaggerException on any status but 200/204.
    /// </summary>
    public partial class RestClient
    {
        /// <summary>
        /// The timer starts when this method is called, not when a request is sent, so time spent
        /// before sending counts against it.
        /// </summary>
        protected static CancellationToken ShortTimeout()
        {
            return new CancellationTokenSource(TimeSpan.FromSeconds(Constants.ShortTimeoutInSeconds)).Token;
        }

        /// <summary>
        /// "name=value&amp;…" in invariant culture, escaped; null values are left out.
        /// </summary>
        protected static string Query(params (string Name, object Value)[] values)
        {
            // Only values are escaped, not names. For example, (("id", 5), ("note", null), ("x",
            // 1.5)) gives "id=5&x=1.5"; if every value is null the result is an empty string.
            return string.Join("&", values.Where(v => v.Value != null).Select(v =>
                v.Name + "=" + Uri.EscapeDataString(Convert.ToString(v.Value, CultureInfo.InvariantCulture))));
        }

        protected Task<T> GetAsync<T>(string path, CancellationToken cancellationToken)
        {
            return SendAsync<T>(HttpMethod.Get, path, null, cancellationToken);
        }

        protected Task<T> PostAsync<T>(string path, object body, CancellationToken cancellationToken)
        {
            return SendAsync<T>(HttpMethod.Post, path, body, cancellationToken);
        }

        private async Task<T> SendAsync<T>(HttpMethod method, string path, object body, CancellationToken cancellationToken)
        {
            await CheckTokenExpiration();

            var client_ = new HttpClient();
            // The client is passed by ref, so PrepareRequest may replace the instance; the using
            // below disposes whichever one it leaves.
            PrepareRequest(ref client_);

            using (client_)
            using (var request_ = new HttpRequestMessage(method, new Uri(BaseUrl.TrimEnd('/') + "/" + path, UriKind.RelativeOrAbsolute)))
            {
                if (body != null)
                    request_.Content = new StringContent(JsonConvert.SerializeObject(body), Encoding.UTF8, Constants.MediaType);

                // ResponseContentRead buffers the whole body before returning, so the cancellation
                // token also covers the download.
                var response_ = await client_.SendAsync(request_, HttpCompletionOption.ResponseContentRead, cancellationToken).ConfigureAwait(false);
                ProcessResponse(client_, response_);

                var responseData_ = await response_.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
                var status_ = ((int)response_.StatusCode).ToString();
                // The status is compared as text, so any other code, such as 201, falls through to
                // the exception below.
                if (status_ == "200")
                {
                    try
                    {
                        // A 200 with an empty body yields default(T), which is null for reference
                        // types.
                        return responseData_.Length > 0
                            ? JsonConvert.DeserializeObject<T>(Encoding.UTF8.GetString(responseData_, 0, responseData_.Length))
                            : default(T);
                    }
                    catch (Exception exception_)
                    {
                        throw new SwaggerException("Could not deserialize the response body.", status_, responseData_, exception_);
                    }
                }
                if (status_ != "204")
                    throw new SwaggerException("The HTTP status code of the response was not expected (" + status_ + ").", status_, responseData_, null);

                // Only a 204 reaches this line, and it returns default(T) whatever body came with
                // it.
                return default(T);
            }
        }
    }
}
