// Stand-in for Xamarin.Essentials' Geocoding, Location and Placemark. Reverse geocoding needs the
// platform's geocoder service, which is not here: it finds no placemark, as a device does offline.
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public class Location
    {
        public Location(double latitude, double longitude)
        {
            Latitude = latitude;
            Longitude = longitude;
        }

        public double Latitude { get; set; }

        public double Longitude { get; set; }
    }

    public class Placemark
    {
        public string AdminArea { get; set; }

        public string Locality { get; set; }

        public string PostalCode { get; set; }
    }

    public static class Geocoding
    {
        public static Task<IEnumerable<Placemark>> GetPlacemarksAsync(Location location)
        {
            return Task.FromResult(Enumerable.Empty<Placemark>());
        }
    }
}
