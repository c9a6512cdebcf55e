/*
 * Holds the fields of one request body as observable properties and converts them to and from JSON
 * with Newtonsoft.Json. Every setter compares the new value with its backing field. It stores the
 * value and calls RaisePropertyChanged only when the two differ, and that call reports the
 * property's own name to any listeners. ToJson serializes the current property values, and
 * FromJson builds a new instance from a JSON string. Because each property sets
 * NullValueHandling.Ignore, null values are left out of the output instead of being written as
 * null.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Newtonsoft.Json;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.WebServices.REST.Requests
{
    public class SendToKeyStonePeelPileRequest : INotifyPropertyChanged
    {
        /// <summary>
        /// Nullable, so the id can be absent from the body: with NullValueHandling.Ignore, a null
        /// here means no "TerminalId" key is written at all.
        /// </summary>
        private int? terminalId;
        private int? salesCustomerId;
        private string unitNo;
        private string workOrderNo;
        private string customerOrderNo;
        private string eventName;
        private string eventElement;
        private string eventElementID;

        [JsonProperty(PropertyName = "TerminalId", Required = Required.Default,
            NullValueHandling = NullValueHandling.Ignore)]
        public int? TerminalId
        {
            get { return terminalId; }
            set
            {
                // This is a lifted nullable comparison. Going from null to null counts as equal
                // and raises nothing, while null to 5 or 5 to 7 differ and raise exactly one
                // change notification.
                if (terminalId != value)
                {
                    terminalId = value;
                    RaisePropertyChanged();
                }
            }
        }


        [JsonProperty(PropertyName = "SalesCustomerId", Required = Required.Default,
            NullValueHandling = NullValueHandling.Ignore)]
        public int? SalesCustomerId
        {
            get { return salesCustomerId; }
            set
            {
                if (salesCustomerId != value)
                {
                    salesCustomerId = value;
                    RaisePropertyChanged();
                }
            }
        }

        [JsonProperty(PropertyName = "UnitNo", Required = Required.Default,
            NullValueHandling = NullValueHandling.Ignore)]
        public string UnitNo
        {
            get { return unitNo; }
            set
            {
                // String inequality compares contents, so assigning a different string instance
                // with the same text raises no notification.
                if (unitNo != value)
                {
                    unitNo = value;
                    RaisePropertyChanged();
                }
            }
        }

        [JsonProperty(PropertyName = "WorkOrderNo", Required = Required.Default,
            NullValueHandling = NullValueHandling.Ignore)]
        public string WorkOrderNo
        {
            get { return workOrderNo; }
            set
            {
                if (workOrderNo != value)
                {
                    workOrderNo = value;
                    RaisePropertyChanged();
                }
            }
        }

        [JsonProperty(PropertyName = "CustomerOrderNo", Required = Required.Default,
            NullValueHandling = NullValueHandling.Ignore)]
        public string CustomerOrderNo
        {
            get { return customerOrderNo; }
            set
            {
                if (customerOrderNo != value)
                {
                    customerOrderNo = value;
                    RaisePropertyChanged();
                }
            }
        }

        [JsonProperty(PropertyName = "EventName", Required = Required.Default,
            NullValueHandling = NullValueHandling.Ignore)]
        public string EventName
        {
            get { return eventName; }
            set
            {
                if (eventName != value)
                {
                    eventName = value;
                    RaisePropertyChanged();
                }
            }
        }

        [JsonProperty(PropertyName = "EventElement", Required = Required.Default,
            NullValueHandling = NullValueHandling.Ignore)]
        public string EventElement
        {
            get { return eventElement; }
            set
            {
                if (eventElement != value)
                {
                    eventElement = value;
                    RaisePropertyChanged();
                }
            }
        }

        /// <summary>
        /// The JSON key is spelled "EventElementId" rather than the C# name EventElementID, so the
        /// serialized body uses the lower-case d.
        /// </summary>
        [JsonProperty(PropertyName = "EventElementId", Required = Required.Default,
            NullValueHandling = NullValueHandling.Ignore)]
        public string EventElementID
        {
            get { return eventElementID; }
            set
            {
                if (eventElementID != value)
                {
                    eventElementID = value;
                    RaisePropertyChanged();
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        public string ToJson()
        {
            return JsonConvert.SerializeObject(this);
        }

        /// <summary>
        /// Newtonsoft assigns values through the setters, but the new instance has no subscribers
        /// yet, so no PropertyChanged event reaches anyone during deserialization.
        /// </summary>
        public static SendToKeyStonePeelPileRequest FromJson(string data)
        {
            return JsonConvert.DeserializeObject<SendToKeyStonePeelPileRequest>(data);
        }

        /// <summary>
        /// CallerMemberName fills propertyName with the calling setter's property name, such as
        /// "UnitNo", so the setters pass no argument.
        /// </summary>
        protected virtual void RaisePropertyChanged([CallerMemberName] string propertyName = null)
        {
            // The delegate is copied into a local first, so a listener that unsubscribes between
            // the null check and the call cannot leave a null to invoke.
            var handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
