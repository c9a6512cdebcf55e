/*
 * Converts raw coordinate arrays and geolocator positions into map positions.
 */
using System.Collections.Generic;
using Xamarin.Forms.Maps;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Helpers.Extensions
{
    public static class ValuePositionExtensions
    {
        /// <summary>
        /// Reads the array as consecutive latitude and longitude pairs. For example, {1, 2, 3, 4}
        /// yields (1, 2) and then (3, 4). A null array yields an empty sequence, and positions are
        /// produced lazily as the caller enumerates.
        /// </summary>
        public static IEnumerable<Position> ToPositionList(this double[] rawData)
        {
            if (rawData == null)
                yield break;

            var total = rawData.Length;
            for (var i = 0; i < total; i += 2)
            {
                var x = rawData[i];
                var y = rawData[i + 1];
                var position = new Position(x, y);
                yield return position;
            }
        }

        public static Position ToMapPosition(this Plugin.Geolocator.Abstractions.Position position)
        {
            return new Position(position.Latitude, position.Longitude);
        }
    }
}
