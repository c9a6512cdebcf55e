/*
 * Renders any value as JSON text for logging, giving back a string rather than throwing.
 */
using System;
using Newtonsoft.Json;
namespace BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure
{
    public static class LoggerUtility
    {
        public static string SerializeObject<T>(this T toSerialize)
        {
            string result;
            try
            {
                if (toSerialize == null)
                {
                    result = string.Empty;
                }
                else
                {
                    result = JsonConvert.SerializeObject(toSerialize);
                }
            }
            catch (Exception ex)
            {
                // Json.NET errors, such as a self-referencing object graph, are swallowed and
                // their message is returned in place of JSON.
                result = ex.Message;
            }
            return result;
        }
    }
}
