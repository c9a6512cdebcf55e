// Stand-in for Xamarin.Forms.Maps' MapSpan: the region a map shows, a centre and its extent in degrees.
using System;

namespace Xamarin.Forms.Maps
{
    public class MapSpan
    {
        private const double EarthRadiusMeters = 6371000;

        public MapSpan(Position center, double latitudeDegrees, double longitudeDegrees)
        {
            Center = center;
            LatitudeDegrees = latitudeDegrees;
            LongitudeDegrees = longitudeDegrees;
        }

        public Position Center { get; }
        public double LatitudeDegrees { get; }
        public double LongitudeDegrees { get; }

        /// <summary>
        /// The region reaching radius from the centre each way; a degree of longitude shrinks with the cosine of the latitude.
        /// </summary>
        public static MapSpan FromCenterAndRadius(Position center, Distance radius)
        {
            var latitudeDegrees = radius.Meters / EarthRadiusMeters * 180 / Math.PI;
            var longitudeDegrees = latitudeDegrees / Math.Max(Math.Cos(center.Latitude * Math.PI / 180), 1e-6);
            return new MapSpan(center, 2 * latitudeDegrees, 2 * Math.Min(longitudeDegrees, 180));
        }
    }
}
