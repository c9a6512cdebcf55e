/*
 * Holds the fixed list of temperature units, built once by the static constructor from a code-name
 * string.
 */
using System.Collections.Generic;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity.MoveDetail;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Model
{
    public static class TemperatureData
    {
        const string temperatureArray = "C-Celsius|F-Fahrenheit";

        public static IList<Temperature> Temperatures { get; private set; }

        static TemperatureData()
        {
            // Splitting on '|' and then on '-' gives, for the first entry, Code "C" and Name
            // "Celsius"; only the first two entries are read.
            var temperatures = temperatureArray.Split('|');

            Temperatures = new List<Temperature>
            {
                new Temperature { Code = temperatures[0].Split('-')[0], Name = temperatures[0].Split('-')[1] },
                new Temperature { Code = temperatures[1].Split('-')[0], Name = temperatures[1].Split('-')[1] }
            };
        }
    }
}
