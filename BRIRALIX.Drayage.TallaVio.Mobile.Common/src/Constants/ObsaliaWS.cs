/*
 * Numbers four Obsalia web service calls from 0 to 3 and gives several of them extra names.
 */
namespace BRIRALIX.Drayage.TallaVio.Mobile.Common.Constants
{
    public class ObsaliaWS   {

        public enum ObsaliaWSType  {
            GetListRoutes = 0,
            SetRoute = 1,
            GetListDetails = 2,
            ReceiveDeviationDriver = 3,
            /// <summary>
            /// Aliases share their target's value, so either name compares equal, and ToString may
            /// print either name.
            /// </summary>
            GetListDetailsRoutes = GetListDetails,
            ReceiveDeviation = ReceiveDeviationDriver,
            LST_ROUTE_EXT = GetListRoutes,
            SEL_ROUTE_EXT = SetRoute,
            DEA_ROUTE_EXT = GetListDetails,
            SendDeviationNotification = ReceiveDeviationDriver,
        };
    }
}
