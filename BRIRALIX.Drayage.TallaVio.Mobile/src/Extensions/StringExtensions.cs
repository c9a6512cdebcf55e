using System.Globalization;
using BRIRALIX.Drayage.TallaVio.Mobile.Common.Util;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Extensions
{
    public static class StringExtensions
    {
        /// <summary>
        /// Text stored encrypted with Crypto.Encrypt, in clear; empty when it cannot be decrypted.
        /// </summary>
        public static string Decrypt(this string encrypted)
        {
            return Crypto.Decrypt(encrypted);
        }

        /// <summary>
        /// Each word capitalised and the rest lower case, in the current culture ("JOHN SMITH"
        /// gives "John Smith").
        /// </summary>
        public static string ToTitleCase(this string text)
        {
            return CultureInfo.CurrentCulture.TextInfo.ToTitleCase(text.ToLower(CultureInfo.CurrentCulture));
        }
    }
}
