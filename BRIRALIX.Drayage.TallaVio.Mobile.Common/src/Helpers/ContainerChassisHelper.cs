/*
 * Checks and splits the container and chassis identifiers a driver enters. The two format checks
 * test length bounds and the positions of letters and digits. GetContainerChassisValues cuts one
 * entered string into a leading-letters part and the rest, and IsContainerChassisEqual compares a
 * container with a chassis after dropping the last character of an 11-character container.
 */
using System;
using System.Linq;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Common.Helpers
{
    public class ContainerChassisHelper
    {
        public static readonly int CONTAINER_MAX_LENGTH = 11;
        public static readonly int CHASSIS_MAX_LENGTH = 10;
        /// <summary>
        /// Stands for "no check digit known"; it is sent as an empty check digit.
        /// </summary>
        public static readonly string DEFAULT_CHECKDIGIT_VALUE = "X";

        /// <summary>
        /// Needs 4 to 11 characters, four letters followed only by digits, e.g. "ABCU1234567"
        /// passes and "ABC1234" fails; "ABCD" alone passes because its empty tail holds no
        /// non-digit. Null throws.
        /// </summary>
        public static bool ValidFormatContainer(String Container) {
            if (Container.Length > CONTAINER_MAX_LENGTH || Container.Length < 4)
                return false;
            if ((Container.Substring(0, 4).ToCharArray().All(char.IsLetter)) && (Container.Substring(4).ToCharArray().All(char.IsNumber)))
                return true;
            return false;
        }

        /// <summary>
        /// Needs 4 to 10 characters: three letters, then a letter or a digit, then only digits, so
        /// "ABCD123" and "ABC1234" pass but "ABC-123" fails.
        /// </summary>
        public static bool ValidFormatChassis(String Chassis) {
            if (Chassis.Length > CHASSIS_MAX_LENGTH || Chassis.Length < 4)
                return false;

            if ((Chassis.Substring(0, 3).ToCharArray().All(char.IsLetter)) && (Chassis.Substring(4).ToCharArray().All(char.IsNumber)))
            {
                String ch = Chassis.Substring(3, 1);

                if (ch.ToCharArray().All(char.IsLetter))
                    return true;
                else if (ch.ToCharArray().All(char.IsNumber))
                    return true;
            }

            return false;
        }

        public static String[] GetContainerChassisValues(String sContainer)
        {
            String sNewContainer = sContainer.Trim().ToUpper();
            String[] containerAndChassis = new String[2];
            String valContainer = "";
            String valChassis = "";
            Boolean IsString = true;

            // Letters A to Z, by character code 65 to 90, extend the container part until the
            // first other character; from there every character, letters included, goes to the
            // chassis, e.g. " abcu1234xy " gives "ABCU" and "1234XY".
            for (int i = 0; i < sNewContainer.Length; i++)
            {
                String interChar = sNewContainer.Substring(i, 1);
                int validChar = (Int32)interChar.ToCharArray()[0];

                if ((65 <= validChar && validChar <= 90) && IsString)
                    valContainer += interChar;
                else
                    IsString = false;

                if (!IsString)
                    valChassis += interChar;
            }

            containerAndChassis[0] = valContainer;
            containerAndChassis[1] = valChassis;

            return containerAndChassis;
        }

        public static Boolean IsContainerChassisEqual(String ContainerVal, string ChassisVal) {
            if (string.IsNullOrEmpty(ContainerVal) || string.IsNullOrEmpty(ChassisVal)) {
                return false;
            }

            // An 11-character container loses its last character before the comparison, so
            // "ABCU1234567" equals "abcu123456".
            if (ContainerVal?.Length == 11) {
                ContainerVal = ContainerVal.Substring(0, 10);
            }

            if (String.Equals(ContainerVal, ChassisVal, StringComparison.CurrentCultureIgnoreCase)) {
                return true;
            }

            return false;
        }
    }
}
