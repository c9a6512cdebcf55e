/*
 * A password strength check, plus two process-wide login flags that nothing in this class sets.
 */
using System;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Common.Helpers
{
    public class LoginHelper
    {
        public static bool isAutoLoginInProgress = false;
        public static bool isSessionExpiredInBackground = false;

        /// <summary>
        /// Returns true as soon as it has seen two digits and two other characters, in any order:
        /// "ab12" passes, while "abc1" and an empty string fail; symbols count as letters, and null
        /// throws.
        /// </summary>
        public static bool IsPasswordSecure(string password) {
            char[] chars = password.ToCharArray();
            int countLetter = 0;
            int countNumber = 0;
            for (int i = 0; i < chars.Length; i++) {
                string currentLetter = chars[i].ToString();

                if (IsNumber(currentLetter ?? ""))
                    countNumber++;
                else
                    countLetter++;

                if (countNumber >= 2 && countLetter >= 2)
                    return true;
            }
            return false;
        }

        public static bool IsNumber(string value) {
            try {
                int number = Int32.Parse(value);
                return true;
            } catch (Exception) {
                return false;
            }
        }
    }
}
