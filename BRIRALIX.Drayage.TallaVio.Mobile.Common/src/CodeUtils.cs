using System.Text.RegularExpressions;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Common
{
    public static class CodeUtils
    {
        /// <summary>
        /// Kind of arrival/departure that names an activity code
        /// </summary>
        public enum ADType
        {
            Manual,
            Auto,
            AD,
            Arrival,
            TRKActivityCode
        }

        /// <summary>
        /// Arrival/departure event: origin arrival, origin departure, destination arrival, destination departure
        /// </summary>
        public enum ADEvent
        {
            OA,
            OD,
            DA,
            DD,
            OrigArrive = OA,
            OrigDepart = OD,
            DestArrive = DA,
            DestDepart = DD
        }

        /// <summary>
        /// Whether the driver's moves must be worked in their sequence, as the last plan said
        /// </summary>
        public static bool IsDriverContiguous { get; set; }

        /// <summary>
        /// ISO 6346 check digit of a container number given by its owner code, category and serial number
        /// (its first ten characters)
        /// </summary>
        public static int CalculateCheckDigit(string containerNumber)
        {
            var sum = 0;
            var weight = 1;
            foreach (var c in containerNumber.ToUpperInvariant())
            {
                sum += CharacterValue(c) * weight;
                weight *= 2;
            }
            return sum % 11 % 10;
        }

        // Letters count from 10 up, skipping the multiples of 11
        private static int CharacterValue(char c)
        {
            if (char.IsDigit(c))
            {
                return c - '0';
            }
            var value = 10 + (c - 'A');
            return value + (value - 1) / 10;
        }

        public static bool IsValidEmailAddress(string email)
        {
            return !string.IsNullOrWhiteSpace(email)
                && Regex.IsMatch(email, @"^[^@\s]+@[^@\s]+\.[^@\s]+$", RegexOptions.IgnoreCase);
        }
    }
}
