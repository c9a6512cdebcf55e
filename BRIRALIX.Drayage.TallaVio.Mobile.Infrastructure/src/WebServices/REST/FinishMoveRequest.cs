namespace BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.WebServices.REST
{
    using System = global::System;
    using Newtonsoft.Json;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "6.6.6192.39835")]
    [JsonObject(MemberSerialization.OptIn)]
    public class FinishMoveRequest
    {
        [JsonProperty("PMoveId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int? PMoveId { get; set; }

        [JsonProperty("PExternalMoveId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string PExternalMoveId { get; set; }

        [JsonProperty("PFecha", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string PFecha { get; set; }

        [JsonProperty("Latitude", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public double? Latitude { get; set; }

        [JsonProperty("Longitude", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public double? Longitude { get; set; }

        [JsonProperty("VAccuracy", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string VAccuracy { get; set; }

        [JsonProperty("VProvider", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string VProvider { get; set; }

        [JsonProperty("Timezone", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Timezone { get; set; }
    }
}
