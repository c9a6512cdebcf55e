/*
 * Tuning values for GPS tracking, route deviation and movement detection, plus two settings key
 * names. GpsHelper reads TRACTOR_MOVEMENT_DETECT_SPEED_MPH_IOS and GPS_VALID_TIMESTAMP_MINUTES.
 */
namespace BRIRALIX.Drayage.TallaVio.Mobile.Common.Constants
{
    public class GpsConstants
    {
        public const int OBSALIA_TIMES = 6; //obligatorio = 6
        public const double ROAD_DISTANCE = 30.0;
        public const double RADIO_DISTANCE = 40.0;
        public const double DELTA_DIRECTION = 90.0;
        public const double ACC_UMBRAL = 100.0;
        public const int WAYPOINTS_GROUP = 100;
        public const double ROUND_NUMBER = 10000.0;
        public const double IN_GRADOS_PARAM = 111195.0;
        public const double DIVIDER = 2.0;
        public const double CHANGE_POSITION_THRESHOLD = 0.0002;

        //minimum movement to save in ipad:
        public const decimal SHORT_DISTANCE = 5m;

        public const string SHARE_SAVE_ROUTE_FAR_ROUTE_TIMES = "FarRouteTimes";
        public const string SHARE_SAVE_ROUTE_FAR_NOTIFICATION = "FarRouteNotification";

        /// <summary>
        /// Unlike the const values, this field and the two speed thresholds below are mutable
        /// statics, so any code can change them at runtime and every reader then sees the new
        /// value.
        /// </summary>
        public static int OBSALIA_INTERVAL = 6000;

        public const double LAT_LNG_THRESHOLD = 0.06;

        public const int PAGE_CLOSE_TIMER_MS = 10000;
        public static double TRACTOR_MOVEMENT_DETECT_SPEED_MPH = 2;
        public static double TRACTOR_MOVEMENT_DETECT_SPEED_MPH_IOS = 10;
        public const int GPS_VALID_TIMESTAMP_MINUTES = 1;
    }
}
