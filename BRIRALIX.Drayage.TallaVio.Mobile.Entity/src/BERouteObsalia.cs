using System;
namespace BRIRALIX.Drayage.TallaVio.Mobile.Entity
{
    /// <summary>
    /// BUSINESSENTITY FOR OBSALIA ROUTE.
    /// <para> version 1.0.0</para>
    /// </summary>
    public class BERouteObsalia : BERouteDetails
    {
        /// <summary>
        /// The short group route.
        /// </summary>
        public static int SHORT_GROUP = 0;
        /// <summary>
        /// The long group route.
        /// </summary>
        public static int LONG_GROUP = 1;

        /// <summary>
        /// id
        /// </summary>
        public string id { get; set; }
        /// <summary>
        /// Pro
        /// </summary>
        public string Pro { get; set; }
        /// <summary>
        /// RouteName
        /// </summary>
        public string RouteName { get; set; }
        /// <summary>
        /// RouteDescription
        /// </summary>
        public string RouteDescription { get; set; }
        /// <summary>
        /// RouteLastUpdate
        /// </summary>
        public DateTime RouteLastUpdate { get; set; }

        /// <summary>
        /// point list of the route
        /// </summary>
        public BERouteDetails[] BeRouteDetailsList { get; set; }
    }
}
