namespace BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.WebServices.REST
{
    using System = global::System;
    using Newtonsoft.Json;

    /// <summary>
    /// The fields of the SOAP operation AutoImportRailBillInformation.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "6.6.6192.39835")]
    [JsonObject(MemberSerialization.OptIn)]
    public class AutoImportRailBillRequest
    {
        [JsonProperty("WorkOrder", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string WorkOrder { get; set; }

        [JsonProperty("WayBill", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string WayBill { get; set; }

        [JsonProperty("waybillDate", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public System.DateTime? WaybillDate { get; set; }

        [JsonProperty("Reference", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Reference { get; set; }
    }
}
