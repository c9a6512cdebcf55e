/*
 * Geometry for deciding whether a GPS fix lies on a planned route. IsNearPathObsalia walks the
 * route's ordered points as segments and applies three tests in turn: a haversine distance to the
 * segment start, a heading check from IsSameDirection, and a point-to-segment distance from
 * DistancePointToRoad. Distances use the haversine formula with a 6371000 m radius and are rounded
 * to millimeters. Headings come from directionBetweenPoints in a -180..180 counter-clockwise
 * convention. DistancePointToRoad measures a triangle area in raw degree coordinates with
 * AreaPolygon and turns the result back into meters through ConvCoordToMetros.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity;
using BRIRALIX.Drayage.TallaVio.Mobile.Model;
using Position = Plugin.Geolocator.Abstractions.Position;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Helpers
{
    public class ObsaliaTruckingHelper
    {
        /// <summary>
        /// Earth radius in meters shared by both haversine computations.
        /// </summary>
        private const int EARTHRADIUS = 6371000;//Metros

        /// <summary>
        /// Returns true at the first segment that passes every test. A null detail list, or fewer
        /// than two points, gives false, since each loop step needs a following point to form a
        /// segment; the last ordered point is only ever a segment end.
        /// </summary>
        public static bool IsNearPathObsalia(double latTemp, double lngTemp, BERouteObsalia beRouteObsaliaTemp)
        {
            List<BERouteDetails> beRouteDetailsList = beRouteObsaliaTemp.BeRouteDetailsList?.ToList();

            if (beRouteDetailsList == null)
                return false;

            Position point = new Position();
            Position temp = new Position();
            Position temp1 = new Position();
            double direction = 0;
            bool isWithinDistance = false;

            point.Latitude = latTemp;
            point.Longitude = lngTemp;

            // OrderBy is stable, so points with equal Order keep their input order.
            var beRouteObject = beRouteDetailsList.OrderBy(x => x.Order);
            for (var j = 0; j < beRouteObject.Count() - 1; j++)
            {
                temp.Latitude = Convert.ToDouble(beRouteObject.ElementAt(j).Latitude);
                temp.Longitude = Convert.ToDouble(beRouteObject.ElementAt(j).Longitude);

                temp1.Latitude = Convert.ToDouble(beRouteObject.ElementAt(j + 1).Latitude);
                temp1.Longitude = Convert.ToDouble(beRouteObject.ElementAt(j + 1).Longitude);

                // Despite its name, direction holds the distance in meters from the segment start
                // to the fix. SHORT_GROUP points use a fixed 40 m radius, others their own
                // Distance value.
                direction = Distance(temp, point);
                if (beRouteObject.ElementAt(j).GroupType == BERouteObsalia.SHORT_GROUP)
                {
                    if (direction <= 40)
                    {
                        isWithinDistance = true;
                    }
                    else
                    {
                        isWithinDistance = false;
                    }
                }
                else
                {
                    if (direction <= Convert.ToDouble(beRouteObject.ElementAt(j).Distance))
                    {
                        isWithinDistance = true;
                    }
                    else
                    {
                        isWithinDistance = false;
                    }
                }

                // Tests run in order, so a fix 50 m from a SHORT_GROUP point fails before any
                // heading check. A fix 25 m away that heads within 90 degrees of AngleDirection
                // and lies 10 m off the segment returns true.
                if (isWithinDistance && IsSameDirection(temp, Convert.ToDouble(beRouteObject.ElementAt(j).AngleDirection), point))
                {
                    if (DistancePointToRoad(temp, temp1, point) < 30)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        public static double DistancePoints(double latOne, double lngOne, double latTwo, double lngTwo)
        {
            Position positionOne = new Position();
            Position positionTwo = new Position();

            positionOne.Latitude = latOne;
            positionOne.Longitude = lngOne;

            positionTwo.Latitude = latTwo;
            positionTwo.Longitude = lngTwo;

            return Distance(positionOne, positionTwo);
        }

        /// <summary>
        /// The triangle area of origin, destination and fix, in squared degrees, is divided by the
        /// segment length in meters times a fixed factor. That quotient is then read as a latitude
        /// span in degrees and converted to meters. When origin and destination coincide the length
        /// is 0, metros stays 0 and the result is 0 m, so such a segment always passes the 30 m
        /// test.
        /// </summary>
        public static double DistancePointToRoad(Position origin, Position destination, Position currentPos)
        {
            GeofencePoint[] points = new GeofencePoint[3];
            GeofencePoint a = new GeofencePoint();
            GeofencePoint b = new GeofencePoint();
            GeofencePoint c = new GeofencePoint();

            double metros = 0;

            a.Latitude = origin.Latitude;
            a.Longitude = origin.Longitude;

            b.Latitude = destination.Latitude;
            b.Longitude = destination.Longitude;

            c.Latitude = currentPos.Latitude;
            c.Longitude = currentPos.Longitude;

            points[0] = a;
            points[1] = b;
            points[2] = c;

            double ar = AreaPolygon(points);

            double distance = Distance(origin, destination);

            double areaSquare = distance * 0.000008993210126354460;

            if (distance != 0)
            {
                metros = ar / areaSquare;
            }

            return ConvCoordToMetros(metros);
        }

        /*  Area de triagulo con las coordenadas
         */
        public static double AreaPolygon(GeofencePoint[] points)
        {
            // Shoelace formula over the polygon closed by repeating the first vertex, with each
            // coordinate rounded to six decimals first; the result is in squared degrees. For
            // (0,0), (0,1), (1,0) as latitude,longitude, sumA is 0 and sumB is 1, so the area is
            // 0.5.
            double sumA = 0;
            double sumB = 0;
            double x = 0;
            double y = 0;
            double multiplier = 1000000;

            var pointsTemp = new GeofencePoint[points.Length + 1];

            for (var i = 0; i < points.Length; i++)
            {
                pointsTemp[i] = points[i];
            }
            pointsTemp[pointsTemp.Length - 1] = points[0];

            for (var i = 0; i < pointsTemp.Length - 1; i++)
            {
                x = Math.Round(pointsTemp[i].Latitude * multiplier) / multiplier;
                y = Math.Round(pointsTemp[i + 1].Longitude * multiplier) / multiplier;
                sumA += (x * y);
            }

            x = y = 0;

            for (var i = 1; i < pointsTemp.Length; i++)
            {
                x = Math.Round(pointsTemp[i].Latitude * multiplier) / multiplier;
                y = Math.Round(pointsTemp[i - 1].Longitude * multiplier) / multiplier;
                sumB += (x * y);
            }

            return Math.Abs(sumA - sumB) * 0.5;
        }

        /// <summary>
        /// A heading matches when the bearing from the path point to the fix lies strictly within
        /// 90 degrees either side of direction. Near ±180 the window crosses the wrap point, so the
        /// bearing is first shifted by 360 onto the window's side: with direction 170 the window is
        /// 80..260, and a bearing of -170 becomes 190, which is inside. direction is expected in
        /// -180..180; other values get no wrap handling.
        /// </summary>
        public static bool IsSameDirection(Position pathPointLoc, double direction, Position currentLoc)
        {
            bool result = false;

            double directionLocal = 0;
            double upperRange = 0;
            double lowerRange = 0;

            directionLocal = directionBetweenPoints(pathPointLoc, currentLoc);

            upperRange = direction + 90;
            lowerRange = direction - 90;

            if (90 <= direction && direction <= 180)
            {
                if (directionLocal < 0)
                {
                    directionLocal = (360 - Math.Abs(directionLocal));
                }
            }
            else if ((-180 <= direction) && (direction <= -90))
            {
                if (directionLocal > 0)
                {
                    directionLocal = directionLocal - 360;
                }
            }
            if ((lowerRange < directionLocal) && (directionLocal < upperRange))
            {
                result = true;
            }
            return result;
        }

        /// <summary>
        /// Haversine great-circle distance in meters, rounded to three decimals; a null position
        /// yields 0 rather than an error.
        /// </summary>
        public static double Distance(Position one, Position two)
        {
            double distance = 0;
            if (one == null || two == null)
                return distance;

            int R = EARTHRADIUS; // Var Globales R
            double dLat = toRad(two.Latitude - one.Latitude);
            double dLon = toRad(two.Longitude - one.Longitude);
            double lat1 = toRad(one.Latitude);
            double lat2 = toRad(two.Latitude);
            double val = Math.Sin(dLat / 2) * Math.Sin(dLat / 2) + Math.Sin(dLon / 2) * Math.Sin(dLon / 2) * Math.Cos(lat1) * Math.Cos(lat2);
            double c = 2 * Math.Atan2(Math.Sqrt(val), Math.Sqrt(1 - val));

            distance = R * c;
            int decimals = 3;
            distance = Math.Round(distance * Math.Pow(10, decimals)) / Math.Pow(10, decimals);

            return distance;
        }

        //loc1 pathpoint position
        //loc2 current position
        private static double directionBetweenPoints(Position loc1, Position loc2)
        {
            // Initial bearing from loc1 to loc2 via atan2. After the folding below, a fix due
            // north gives 0, due east gives -90 and due west gives 90.
            double lat1 = toRad(loc1.Latitude);
            double long1 = toRad(loc1.Longitude);
            double lat2 = toRad(loc2.Latitude);
            double long2 = (toRad(loc2.Longitude) - long1);

            double y = Math.Sin(long2) * Math.Cos(lat2);
            double x = (Math.Cos(lat1) * Math.Sin(lat2)) - (Math.Sin(lat1) * Math.Cos(lat2) * Math.Cos(long2));
            double brng = Math.Atan2(y, x);

            brng = toDeg(brng);
            // Normalizes to 0..360, then mirrors, so the result is measured counter-clockwise,
            // and folds it into -180..180.
            brng = (brng + 360) % 360;
            brng = 360 - brng;
            if (brng > 180)
                brng -= 360;

            return brng;
        }

        public static double toRad(double d)
        {
            return (d * Math.PI) / 180.0;
        }

        public static double toDeg(double d)
        {
            return (d * 180.0) / Math.PI;
        }

        /// <summary>
        /// Treats latLng as a latitude span in degrees and returns the haversine distance from
        /// (0,0) to (latLng,0), which is R times |latLng| in radians, rounded to millimeters: 0.001
        /// gives 111.195 m, and a negative input gives the same positive distance.
        /// </summary>
        private static double ConvCoordToMetros(double latLng)
        {
            int R = EARTHRADIUS; // Var Globales R
            double dLat = toRad(latLng);
            double dLon = toRad(0);
            double lat1 = toRad(0);
            double lat2 = toRad(latLng);
            double val = Math.Sin(dLat / 2) * Math.Sin(dLat / 2) + Math.Sin(dLon / 2) * Math.Sin(dLon / 2) * Math.Cos(lat1) * Math.Cos(lat2);
            double c = 2 * Math.Atan2(Math.Sqrt(val), Math.Sqrt(1 - val));
            double distance = R * c;
            int decimals = 3;
            distance = Math.Round(distance * Math.Pow(10, decimals)) / Math.Pow(10, decimals);

            return distance;
        }
    }
}
