/*
 * Point-in-polygon checks for geofences given as a flat array of alternating latitude and
 * longitude values. IsGeofencing runs an exact even-odd crossing test and logs the hit count.
 * CheckPointInGeoFence only tests the polygon's bounding box, so it can accept points outside a
 * non-rectangular fence. Both convert the array with ToPointArray first.
 */
using Plugin.Geolocator.Abstractions;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Infrastructure;
using System.Linq;
using BRIRALIX.Drayage.TallaVio.Mobile.Model;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Geofence
{
    public static class GeofencingValidator
    {
        /// <summary>
        /// Mỗi cạnh Polygon se co 2 puntos
        /// El poligno tiene n lados donde n es bigger o igual a 3
        /// Arreglo tendra size == numLados * 2
        /// </summary>
        public static bool IsGeofencing(double[] points, Position pointGps)
        {

            // Casts a ray from the fix toward higher latitude and counts the edges it crosses,
            // walking each edge from the previous vertex (starting with the last) to the current
            // one; an odd count means inside. Edges whose ends share a longitude are skipped, and
            // the half-open longitude test counts a shared vertex once. For the unit square [0,0,
            // 0,1, 1,1, 1,0] and a fix at (0.5,0.5), only edge (1,1)-(1,0) is hit, so the count is
            // 1 and the result is true. An empty array throws when reading the last vertex.
            int infTmp = 0;

            var poly = ToPointArray(points);
            int totalPoints = poly.Length;
            double calcLat = poly[totalPoints - 1].Latitude;
            double calcLng = poly[totalPoints - 1].Longitude;

            double lat, lng;
            for (int i = 0; i < totalPoints; calcLat = lat, calcLng = lng, i++)
            {
                lat = poly[i].Latitude;
                lng = poly[i].Longitude;
                if (!lng.Equals(calcLng))
                {
                    double tmp;
                    if (lat < calcLat)
                    {
                        if (pointGps.Latitude >= calcLat)
                        {
                            continue;
                        }
                        tmp = lat;
                    }
                    else /* lat >= calcLat */
                    {
                        if (pointGps.Latitude >= lat)
                        {
                            continue;
                        }
                        tmp = calcLat;
                    }
                    double latDif, lngDif;
                    if (pointGps.Longitude < calcLng)
                    {
                        if (pointGps.Longitude < lng || pointGps.Longitude >= calcLng)
                        {
                            continue;
                        }
                        if (pointGps.Latitude < tmp)
                        {
                            infTmp++;
                            continue;
                        }
                        latDif = pointGps.Latitude - lat;
                        lngDif = pointGps.Longitude - lng;
                    }
                    else
                    {
                        if (pointGps.Longitude < calcLng || pointGps.Longitude >= lng)
                        {
                            continue;
                        }
                        if (pointGps.Latitude < tmp)
                        {
                            infTmp++;
                            continue;
                        }
                        latDif = pointGps.Latitude - calcLat;
                        lngDif = pointGps.Longitude - calcLng;
                    }
                    // Reached when the fix lies within the edge's latitude span: comparing its
                    // offset with the edge's latitude at the fix's longitude tells whether the
                    // edge passes north of it.
                    if (latDif < lngDif / (calcLng - lng) * (calcLat - lat))
                    {
                        infTmp++;
                    }
                }
            }

            Logger.Current.LogInfo(string.Format("Geofence Validator: Polygon Hits count {0}", infTmp));
            return (infTmp & 1) > 0;
        }

        public static bool CheckPointInGeoFence(double[] points, Position pointGps)
        {
            var lat = false;
            var lng = false;
            var poly = ToPointArray(points);
            // Min and Max throw on an empty array. Bounds are inclusive, so a point on the box
            // edge counts as inside.
            var minLat = poly.Select(c => c.Latitude).Min();
            var maxLat = poly.Select(c => c.Latitude).Max();
            var minlng = poly.Select(c => c.Longitude).Min();
            var maxlng = poly.Select(c => c.Longitude).Max();
            if (minLat <= pointGps.Latitude && pointGps.Latitude <= maxLat)
            {
                lat = true;
            }
            if (minlng <= pointGps.Longitude && pointGps.Longitude <= maxlng)
            {
                lng = true;
            }

            return lat && lng;
        }

        private static GeofencePoint[] ToPointArray(double[] fence)
        {
            // Integer division pairs each even index, read as latitude, with the next value as
            // longitude; an odd trailing value is dropped.
            GeofencePoint[] rr = new GeofencePoint[fence.Length / 2];
            for (int i = 0; i < rr.Length; i++)
            {
                rr[i] = new GeofencePoint { Latitude = fence[2 * i], Longitude = fence[2 * i + 1] };
            }
            return rr;
        }
    }
}
