/*
 * Holds an equipment number and customer-order and work-order ids as a JSON request body, and
 * raises PropertyChanged whenever a setter stores a different value. ToJson and FromJson convert
 * the object to and from JSON with Newtonsoft.Json, using the names given in the JsonProperty
 * attributes.
 */
using Newtonsoft.Json;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.WebServices.REST.Requests
{
    public class ValidateEquipmentForEmptySourcingRequest : INotifyPropertyChanged
    {
        private string equipmentNo;
        private int customerOrderId;
        private int workOrderId;

        /// <summary>
        /// With NullValueHandling.Ignore, a null EquipmentNo is left out of the JSON; an int is
        /// never null, so the two id properties are always written, even when they are 0.
        /// </summary>
        [JsonProperty("EquipmentNo", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string EquipmentNo
        {
            get
            {
                return this.equipmentNo;
            }
            set
            {
                // String != compares text by value, so assigning equal text raises no event.
                if ((this.equipmentNo != value))
                {
                    this.equipmentNo = value;
                    this.RaisePropertyChanged();
                }
            }
        }

        [JsonProperty("CustomerOrderId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int CustomerOrderId
        {
            get
            {
                return this.customerOrderId;
            }
            set
            {
                if ((this.customerOrderId != value))
                {
                    this.customerOrderId = value;
                    this.RaisePropertyChanged();
                }
            }
        }

        [JsonProperty("WorkOrderId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int WorkOrderId
        {
            get
            {
                return this.workOrderId;
            }
            set
            {
                if ((this.workOrderId != value))
                {
                    this.workOrderId = value;
                    this.RaisePropertyChanged();
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public string ToJson()
        {
            return JsonConvert.SerializeObject(this);
        }

        /// <summary>
        /// Any JSON field that is absent leaves its property at its default: null for EquipmentNo
        /// and 0 for the ids.
        /// </summary>
        public static ValidateEquipmentForEmptySourcingRequest FromJson(string data)
        {
            return JsonConvert.DeserializeObject<ValidateEquipmentForEmptySourcingRequest>(data);
        }

        /// <summary>
        /// CallerMemberName fills in the calling property's name, so a call from the WorkOrderId
        /// setter reports "WorkOrderId".
        /// </summary>
        protected virtual void RaisePropertyChanged([CallerMemberName] string propertyName = null)
        {
            // The handler is copied to a local first, so a handler removed on another thread after
            // the null check cannot cause a null call.
            PropertyChangedEventHandler handler = this.PropertyChanged;
            if ((handler != null))
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
