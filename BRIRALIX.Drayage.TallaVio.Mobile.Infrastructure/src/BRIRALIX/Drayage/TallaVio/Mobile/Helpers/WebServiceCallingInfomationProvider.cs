/*
 * Stamps an outgoing task with caller context before a web-service call: a decrypted driver id
 * from the stored user record, the last saved GPS fix, the local time-zone name, a formatted local
 * timestamp and the app version. Both entry points end in the same ref method, which only reads
 * the repositories and configuration and writes fields on the task.
 */
using BRIRALIX.Drayage.TallaVio.Mobile.Common.Util;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity.Constant;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity.Tasks.Abstract;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Infrastructure;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Persistence.NoSQL.Abstract;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Settings;
using System;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Helpers
{
    public class WebServiceCallingInfomationProvider : IWebServiceCallingInfomationProvider
    {
        readonly IUserRepository _userRepository;
        readonly IGpsRepository _gpsRepository;
        readonly IConfigurationManager _applicationInfo;

        public WebServiceCallingInfomationProvider(
            IUserRepository userRepository,
            IGpsRepository gpsRepository,
            IConfigurationManager applicationInfo
        )
        {
            _userRepository = userRepository;
            _gpsRepository = gpsRepository;
            _applicationInfo = applicationInfo;
        }


        /// <summary>
        /// Forwards to the ref overload, so both overloads write the same fields.
        /// </summary>
        public void FillTaskDefinition<T>(T task) where T : TaskDefinition => FillTaskDefinition(ref task);

        public void FillTaskDefinition<T>(ref T task) where T : TaskDefinition
        {
            var driverId = String.Empty;
            var password = String.Empty;

            // The record is looked up under the literal key "UserName". When none exists, User is
            // sent as an empty string; Password is empty in every case.
            var beUser = _userRepository.FindByKey("UserName");
            if (beUser != null)
            {
                driverId = Crypto.Decrypt(beUser.driverId);
            }

            var latitude = 0.0;
            var longitude = 0.0;
            var accuracy = 0.0;
            var provider = "gps";

            // Without a stored fix the task gets 0.0 latitude, longitude and accuracy with
            // provider "gps".
            var gps = _gpsRepository.FindByKey(ViewConstants.GPS_NAME);

            if (gps != null)
            {
                latitude = gps.LatitudeGps;
                longitude = gps.LongitudeGps;
                accuracy = gps.AccGps;
                provider = gps.ProviderGps;
            }

            task.User = driverId;
            task.Password = password;
            task.Latitude = latitude;
            task.Longitude = longitude;
            // Converted with the current culture, so the decimal separator follows device
            // settings.
            task.Accuracy = accuracy.ToString();
            task.LocationProvider = provider;

            var dateTimeNow = DateTime.Now;
            // The name follows the DST state at this moment, so one zone yields different names
            // across the year.
            var timezoneName = TimeZoneInfo.Local.IsDaylightSavingTime(dateTimeNow)
                ? TimeZoneInfo.Local.DaylightName
                : TimeZoneInfo.Local.StandardName;

            Logger.Current.LogInfo("Final Timezone to be sent : " + timezoneName);
            task.Timezone = timezoneName;

            // Local 24-hour time with no offset; the zone travels separately in Timezone.
            task.FormattedDate = dateTimeNow.ToString("yyyyMMdd HH:mm:ss");
            task.Version = _applicationInfo.GetString("App.Version");
        }
    }
}
