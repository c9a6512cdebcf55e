/*
 * Base address and path pieces for the orders web API, which callers join into request URLs.
 */
namespace BRIRALIX.Drayage.TallaVio.Mobile.Common.Constants
{
    public class WebServiceMethod
    {
        public const string Url = "http://orders-api.example:7079/";
        
        public const string _api = "api/";

        /// <summary>
        /// These are plain ints rather than an enum, so any int is accepted where they are
        /// expected.
        /// </summary>
        public const int Post = 0;
        public const int Get = 1;

        public class RefreshMoves
        {
            public const string Api = "api/";
            public const string Service = "orders/";
            public const string Retrieve = "RetrieveTheOrdersInformation";
        }
    }
}
