/*
 * Carries a move id, an index and a unit number as one JSON request body, with change notification
 * on every property for binding. Values come in through the setters, each of which raises
 * PropertyChanged only on an actual change, and go out through ToJson. FromJson builds a new
 * instance from a JSON string.
 */
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Newtonsoft.Json;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.WebServices.REST.Requests
{
    public class BEAcceptReject : INotifyPropertyChanged
    {
        private int _vIndex;
        private int _vMoveId;
        private string _vUnitNumber;

        /// <summary>
        /// Because int can never be null, NullValueHandling.Ignore has no effect here. An unset
        /// MoveId is still written as "MoveId":0, and a JSON body without the key leaves it at 0;
        /// Index behaves the same way.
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

        [JsonPropertyAttribute("Index", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int Index
        {
            get { return _vIndex; }
            set
            {
                if (_vIndex != value)
                {
                    _vIndex = value;
                    RaisePropertyChanged("Index");
                }
            }
        }

        /// <summary>
        /// Strings compare by value, so setting the same text again raises nothing. Null is left
        /// out of the output, while an empty string is sent as "".
        /// </summary>
        [JsonPropertyAttribute("UnitNumber", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string UnitNumber
        {
            get { return _vUnitNumber; }
            set
            {
                if (_vUnitNumber != value)
                {
                    _vUnitNumber = value;
                    RaisePropertyChanged("UnitNumber");
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public string ToJson()
        {
            return JsonConvert.SerializeObject(this);
        }

        public static BEAcceptReject FromJson(string data)
        {
            return JsonConvert.DeserializeObject<BEAcceptReject>(data);
        }

        protected virtual void RaisePropertyChanged([CallerMemberName] string propertyName = null)
        {
            var handler = PropertyChanged;
            if (handler != null)
                handler(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
