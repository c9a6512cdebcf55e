/*
 * Carries a move id, an external move id and an empty container number split into prefix, number
 * and check digit, as a JSON request body. Setters raise PropertyChanged only on a real change,
 * and ToJson and FromJson convert with Json.NET. SendEmptyContainer embeds this object whole, so
 * the attributes here also decide the nested JSON shape there.
 */
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Newtonsoft.Json;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.WebServices.REST.Requests
{
    public class EmptyContainerRequest : INotifyPropertyChanged
    {
        /// <summary>
        /// The three container parts are stored as separate strings. Nothing in this class joins
        /// them or checks the check digit against the prefix and number.
        /// </summary>
        private string _vEmptyContainerCheckDigit;
        private string _vEmptyContainerNumber;
        private string _vEmptyContainerPrefix;
        private string _vExternalMoveId;
        private int _vMoveId;

        /// <summary>
        /// An int is never null, so an unset MoveId is still written as 0, whereas an unset
        /// ExternalMoveId, being a null string, is left out of the JSON.
        /// </summary>
        [JsonPropertyAttribute("MoveId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int MoveId
        {
            get { return _vMoveId; }
            set
            {
                if (_vMoveId != value)
                {
                    _vMoveId = value;
                    RaisePropertyChanged("MoveId");
                }
            }
        }

        [JsonPropertyAttribute("EmptyContainerPrefix", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string EmptyContainerPrefix
        {
            get { return _vEmptyContainerPrefix; }
            set
            {
                if (_vEmptyContainerPrefix != value)
                {
                    _vEmptyContainerPrefix = value;
                    RaisePropertyChanged("EmptyContainerPrefix");
                }
            }
        }

        [JsonPropertyAttribute("EmptyContainerCheckDigit", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string EmptyContainerCheckDigit
        {
            get { return _vEmptyContainerCheckDigit; }
            set
            {
                if (_vEmptyContainerCheckDigit != value)
                {
                    _vEmptyContainerCheckDigit = value;
                    RaisePropertyChanged("EmptyContainerCheckDigit");
                }
            }
        }

        /// <summary>
        /// Strings compare by value, so setting "1234567" twice raises EmptyContainerNumber once.
        /// An empty string is sent as "", unlike null, which is omitted.
        /// </summary>
        [JsonPropertyAttribute("EmptyContainerNumber", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string EmptyContainerNumber
        {
            get { return _vEmptyContainerNumber; }
            set
            {
                if (_vEmptyContainerNumber != value)
                {
                    _vEmptyContainerNumber = value;
                    RaisePropertyChanged("EmptyContainerNumber");
                }
            }
        }

        [JsonPropertyAttribute("ExternalMoveId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string ExternalMoveId
        {
            get { return _vExternalMoveId; }
            set
            {
                if (_vExternalMoveId != value)
                {
                    _vExternalMoveId = value;
                    RaisePropertyChanged("ExternalMoveId");
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public string ToJson()
        {
            return JsonConvert.SerializeObject(this);
        }

        public static EmptyContainerRequest FromJson(string data)
        {
            return JsonConvert.DeserializeObject<EmptyContainerRequest>(data);
        }

        /// <summary>
        /// Reads the handler into a local before the null check, so a concurrent unsubscribe cannot
        /// leave a null delegate to invoke.
        /// </summary>
        protected virtual void RaisePropertyChanged([CallerMemberName] string propertyName = null)
        {
            var handler = PropertyChanged;
            if (handler != null)
                handler(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
