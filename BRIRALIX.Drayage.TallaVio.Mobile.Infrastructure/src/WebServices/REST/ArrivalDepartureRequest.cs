namespace BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.WebServices.REST
{
    using System = global::System;
    using Newtonsoft.Json;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "6.6.6192.39835")]
    [JsonObject(MemberSerialization.OptIn)]
    public class ArrivalDepartureRequest
    {
        [JsonProperty("BeArrivalDeparture", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEArrivalDeparture BeArrivalDeparture { get; set; }

        [JsonProperty("Latitude", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public double? Latitude { get; set; }

        [JsonProperty("Longitude", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public double? Longitude { get; set; }

        [JsonProperty("VAccuracy", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string VAccuracy { get; set; }

        [JsonProperty("VProvider", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string VProvider { get; set; }
    }
}
