/*
 * Adds a Json.NET serialization extension to any value.
 */
using System;
using Xamarin.Forms;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity;
using Newtonsoft.Json;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Helpers.Converter
{
    public static class ObjectToStringConverter
    {
        public static string SerializeObject<T>(this T toSerialize)
        {
            try
            {
                // A null reference or an empty nullable gives an empty string rather than the JSON
                // text null. Other exceptions from serialization propagate to the caller.
                if(toSerialize == null)
                {
                    return string.Empty;
                }
                return JsonConvert.SerializeObject(toSerialize);
            }
            catch (Exception exception)
            {
                throw exception;
            }

        }
    }
}
