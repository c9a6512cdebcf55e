/*
 * A plain coordinate pair with an accuracy value, all held as doubles.
 */
namespace BRIRALIX.Drayage.TallaVio.Mobile.Model
{
    public class GeofencePoint
    {
        public double Latitude { get; set; }
        public double Longitude { get; set; }
        public double Accuracy { get; set; }
    }
}
