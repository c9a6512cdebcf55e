/*
 * Contract with one method that builds and returns an HttpClient.
 */
using System.Net.Http;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.WebServices
{
    public interface IHttpClientFactory
    {
        HttpClient Build();
    }
}
