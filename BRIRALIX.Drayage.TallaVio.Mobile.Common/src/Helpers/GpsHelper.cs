/*
 * Decides from a GPS fix whether the truck is moving.
 */
using System;
using BRIRALIX.Drayage.TallaVio.Mobile.Common.Constants;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Common.Helpers
{
    public static class GpsHelper
    {

        public static bool IsTruckMovingWithSpeed(double speed, DateTimeOffset timeStamp) {
            // Speed times 2.237 must exceed 10 on a fix less than a minute old: speed 5 gives
            // 11.185 and passes, while 4 gives 8.948 and fails.
            if (IsGpsRecent(timeStamp.UtcDateTime) && (speed * 2.237) > GpsConstants.TRACTOR_MOVEMENT_DETECT_SPEED_MPH_IOS) {
                    return true;
            }
            return false;
        }

        public static bool IsGpsRecent(DateTime timestamp)
        {
            if ((DateTime.UtcNow - timestamp.ToUniversalTime()).TotalMinutes < GpsConstants.GPS_VALID_TIMESTAMP_MINUTES)
            {
                return true;
            }
            return false;
        }
    }
}
