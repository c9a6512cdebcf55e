/*
 * Looks up equipment size-type records in three ways. It converts a combined size-type code to its
 * size or type code, and converts a size and type pair back to its code or description. It also
 * filters chassis records by container size. Each lookup takes the first matching record.
 */
using System.Linq;
using System.Collections.Generic;
using System;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Helpers
{
    public static class EquipmentSTHelper
    {
        public static string GetSizeCodeFromSTCode(List<BEEquipmentSizeType> stList, string STCode)
        {
            string sizeCode = string.Empty;

            // A null or empty code returns an empty string. A code with no match returns null,
            // because the null-conditional yields null.
            if (!string.IsNullOrEmpty(STCode))
            {
                sizeCode = stList.Where(st => st.EqpSizeTypeCode == STCode).Select(st => st).FirstOrDefault()?.EqpSizecode;
            }
            return sizeCode;
        }

        public static string GetTypeCodeFromSTCode(List<BEEquipmentSizeType> stList, string STCode)
        {
            string typeCode = string.Empty;

            if (!string.IsNullOrEmpty(STCode))
            {
                typeCode = stList.Where(st => st.EqpSizeTypeCode == STCode).Select(st => st).FirstOrDefault()?.EqpTypecode;
            }

            return typeCode;
        }

        public static string GetSTCodeFromST(List<BEEquipmentSizeType> stList, string size, string type)
        {
            string sTCode = "99"; //99 = null

            if (!string.IsNullOrEmpty(size) && !string.IsNullOrEmpty(type))
            {
                // The lookup only runs for a list with more than one entry. With fewer entries, or
                // with a blank size or type, the result stays the 99 marker, while a failed match
                // returns null.
                if (stList != null && stList.Count > 1)
                {
                    sTCode = stList.Where(st => st.EqpSizecode == size && st.EqpTypecode == type).Select(st => st).FirstOrDefault()?.EqpSizeTypeCode;
                }
            }

            return sTCode;
        }


        public static List<BEEquipmentSizeType> GetChassisListFromContainerSize(List<BEEquipmentSizeType> chassisList, string containerSize)
        {
            List<BEEquipmentSizeType> returnChassisList = new List<BEEquipmentSizeType>();

            // Keeps chassis of size 0 or of at least the container size. For example, with
            // container size 40, chassis sizes 0, 20, 40 and 45 leave 0, 40 and 45.
            // Convert.ToInt32 turns a null code into 0 and throws on non-numeric text.
            return chassisList.Where(st => Convert.ToInt32(st.EqpSizecode) == 0 || Convert.ToInt32(st.EqpSizecode) >= Convert.ToInt32(containerSize)).Select(st => st).ToList();
        }

        public static string GetSTDescriptionFromST(List<BEEquipmentSizeType> stList, string size, string type)
        {
            string sTDescription = "99"; //99 = null

            if (!string.IsNullOrEmpty(size) && !string.IsNullOrEmpty(type))
            {
                // Follows the same rules as GetSTCodeFromST but returns the description instead of
                // the code.
                if (stList != null && stList.Count > 1)
                {
                    sTDescription = stList.Where(st => st.EqpSizecode == size && st.EqpTypecode == type).Select(st => st).FirstOrDefault()?.EqpSizeTypeDescription;
                }
            }

            return sTDescription;
        }
    }
}
