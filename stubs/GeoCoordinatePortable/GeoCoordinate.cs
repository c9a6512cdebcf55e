// Stand-in for GeoCoordinatePortable's GeoCoordinate: a latitude and longitude in degrees and the
// great-circle (haversine) distance to another point, in metres on a sphere of radius 6,376,500 m.
using System;

namespace GeoCoordinatePortable
{
    public class GeoCoordinate
    {
        private const double EarthRadiusMeters = 6376500.0;

        public GeoCoordinate(double latitude, double longitude)
        {
            if (latitude < -90 || latitude > 90 || double.IsNaN(latitude))
                throw new ArgumentOutOfRangeException(nameof(latitude), "Latitude must be between -90 and 90.");
            if (longitude < -180 || longitude > 180 || double.IsNaN(longitude))
                throw new ArgumentOutOfRangeException(nameof(longitude), "Longitude must be between -180 and 180.");
            Latitude = latitude;
            Longitude = longitude;
        }

        /// <summary>
        /// Read-only in this stub, unlike GeoCoordinatePortable, whose Latitude and Longitude can
        /// also be set after construction.
        /// </summary>
        public double Latitude { get; }

        public double Longitude { get; }

        public double GetDistanceTo(GeoCoordinate other)
        {
            if (other == null)
                throw new ArgumentNullException(nameof(other));
            var lat1 = ToRadians(Latitude);
            var lat2 = ToRadians(other.Latitude);
            var dLat = lat2 - lat1;
            var dLon = ToRadians(other.Longitude - Longitude);
            var a = Math.Pow(Math.Sin(dLat / 2), 2) + Math.Cos(lat1) * Math.Cos(lat2) * Math.Pow(Math.Sin(dLon / 2), 2);
            return EarthRadiusMeters * 2 * Math.Atan2(Math.Sqrt(a), Math.Sqrt(1 - a));
        }

        private static double ToRadians(double degrees)
        {
            return degrees * Math.PI / 180.0;
        }
    }
}
