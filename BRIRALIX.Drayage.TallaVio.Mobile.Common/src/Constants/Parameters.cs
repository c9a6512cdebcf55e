/*
 * Serves parameters from a process-wide dictionary that other code fills through All, and derives
 * the store-and-forward timing values from it, with defaults.
 */
using System.Collections.Generic;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Common.Constants
{
    public static class Parameters
    {
        public const string StoreAndFInterval = "StoreAndFInterval";
        public const string StoreForwardDelay = "StoreForwardDelay";

        public static IDictionary<string, string> All { get; set; } = new Dictionary<string, string>();

        public static int SFIntervalInSecons
        {
            get
            {
                int result;
                // A missing key gives null and TryParse fails, as it does for text like "abc", so
                // the default of 60 applies; "30" yields 30, and zero or negative values pass
                // through unchanged.
                if (!int.TryParse(Get(StoreAndFInterval), out result)) {
                    result = 60;
                }
                return result;
            }
        }

        public static int SFDelayBetweenTasks
        {
            get
            {
                int result;
                if (!int.TryParse(Get(StoreForwardDelay), out result)) {
                    result = 50;
                }
                return result;
            }
        }

        public static string Get(string key) {
            if (All.ContainsKey(key)) {
                return All[key];
            }
            return null;
        }
    }
}
