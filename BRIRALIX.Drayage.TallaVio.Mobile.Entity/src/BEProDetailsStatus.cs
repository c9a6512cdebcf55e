using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Entity
{
 
    [GeneratedCodeAttribute("SlSvcUtil", "5.0.61118.0")]
    [DebuggerStepThroughAttribute()]
    [XmlTypeAttribute(Namespace="http://BRIRALIX.Drayage.MobileService/")]
    public class BEProDetailsStatus : INotifyPropertyChanged 
    {

        
        private int movedIdField;

        private string proNumberField;

        private string unitNumberField;

        private string arrivePickupField;

        private string actualPickupField;

        private string departPickupField;

        private string arriveDeliveryField;

        private string actualDeliveryField;

        private string departDeliveryField;

        private bool currentMoveField;

        private string moveStatusField;
        
        [XmlElementAttribute(Order=0)]
        public int MovedId
        {
            get
            {
                return this.movedIdField;
            }
            set
            {
                this.movedIdField = value;
                this.RaisePropertyChanged("MovedId");
            }
        }
        
        [XmlElementAttribute(Order=1)]
        public string ProNumber
        {
            get
            {
                return this.proNumberField;
            }
            set
            {
                this.proNumberField = value;
                this.RaisePropertyChanged("ProNumber");
            }
        }
        
        [XmlElementAttribute(Order=2)]
        public string UnitNumber
        {
            get
            {
                return this.unitNumberField;
            }
            set
            {
                this.unitNumberField = value;
                this.RaisePropertyChanged("UnitNumber");
            }
        }
        
        [XmlElementAttribute(Order=3)]
        public string ArrivePickup
        {
            get
            {
                return this.arrivePickupField;
            }
            set
            {
                this.arrivePickupField = value;
                this.RaisePropertyChanged("ArrivePickup");
            }
        }
        
        [XmlElementAttribute(Order=4)]
        public string ActualPickup
        {
            get
            {
                return this.actualPickupField;
            }
            set
            {
                this.actualPickupField = value;
                this.RaisePropertyChanged("ActualPickup");
            }
        }
        
        [XmlElementAttribute(Order=5)]
        public string DepartPickup
        {
            get
            {
                return this.departPickupField;
            }
            set
            {
                this.departPickupField = value;
                this.RaisePropertyChanged("DepartPickup");
            }
        }
        
        [XmlElementAttribute(Order=6)]
        public string ArriveDelivery
        {
            get
            {
                return this.arriveDeliveryField;
            }
            set
            {
                this.arriveDeliveryField = value;
                this.RaisePropertyChanged("ArriveDelivery");
            }
        }
        
        [XmlElementAttribute(Order=7)]
        public string ActualDelivery
        {
            get
            {
                return this.actualDeliveryField;
            }
            set
            {
                this.actualDeliveryField = value;
                this.RaisePropertyChanged("ActualDelivery");
            }
        }
        
        [XmlElementAttribute(Order=8)]
        public string DepartDelivery
        {
            get
            {
                return this.departDeliveryField;
            }
            set
            {
                this.departDeliveryField = value;
                this.RaisePropertyChanged("DepartDelivery");
            }
        }
        
        [XmlElementAttribute(Order=9)]
        public bool CurrentMove
        {
            get
            {
                return this.currentMoveField;
            }
            set
            {
                this.currentMoveField = value;
                this.RaisePropertyChanged("CurrentMove");
            }
        }
        
        [XmlElementAttribute(Order=10)]
        public string MoveStatus
        {
            get
            {
                return this.moveStatusField;
            }
            set
            {
                this.moveStatusField = value;
                this.RaisePropertyChanged("MoveStatus");
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if (propertyChanged != null)
            {
                propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
     

}
