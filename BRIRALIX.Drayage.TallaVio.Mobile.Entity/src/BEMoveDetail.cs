using System;
using System.Collections.Generic;
using System.Linq;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Xml.Serialization;
using System.Globalization;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Entity
{
    using BRIRALIX.Drayage.TallaVio.Mobile.Common;
    using BRIRALIX.Drayage.TallaVio.Mobile.Entity.Constant;
    using System.Collections.Generic;
    using BRIRALIX.Drayage.TallaVio.Mobile.Entity.SendDocument;


    [GeneratedCodeAttribute("SlSvcUtil", "5.0.61118.0")]
    [DebuggerStepThrough()]
    [XmlTypeAttribute(Namespace="http://BRIRALIX.Drayage.MobileService/")]
    public class BEMoveDetail : BEResult
    {
        public const string STATUS_PLANNED = "P";
        public const string STATUS_STARTED = "S";
        public const string STATUS_FINISHED = "F";
        public const string STATUS_COMPLETED = "C";
        public const string STATUS_STOPPED = "T";
        public const string STATUS_ASSIGNED = "A";
        public const string STATUS_REJECTED = "D";
        public const string STATUS_ERROR = "E";

        public const string ARRIVAL_STRING = "Arrival";
        public const string DEPARTURE_STRING = "Departure";

        public const string ORIGIN_STRING = "Origin";
        public const string DESTINATION_STRING = "Destination";

        public const string ARRIVAL_IND = "A";
        public const string DEPARTURE_IND = "D";
        public const string ORIGIN_IND = "O";
        public const string DESTINATION_IND = "D";

        public const int ORIGIN_START = 0;
        public const int ORIGIN_ARRIVAL = 1000;
        public const int ORIGIN_DEPARTURE = 1001;
        public const int DESTINATION_ARRIVAL = 1002;
        public const int DESTINATION_DEPARTURE = 1003;
        public const int END_DEPARTURE = 1004;
        public const int PRE_START = 1005;

        public const int CONFIRMATION_TYPE_MANUAL = 1;
        public const int CONFIRMATION_TYPE_AUTO = 2;

        public const int CONFIRMATION_STATUS_SUCCESSFUL = 1;
        public const int CONFIRMATION_STATUS_PENDING = 2; 
       
        public const string TYPE_EMPTY = "E";
        public const string TYPE_BOBTAIL = "B";
        public const string TYPE_CHASSIS = "C";
        public const string TYPE_LOADED = "L";

        public const string RO_TYPE_EMPTY = "MT";
        public const string RO_TYPE_BOBTAIL = "BT";
        public const string RO_TYPE_CHASSIS = "CHOW";
        public const string RO_TYPE_LOADED = "LD";
        public const string CY_FACILITY_ID = "14";
        public const string CONTAINER_SIZE_20 = "20";
        public const string CONTAINER_SIZE_40 = "40";
        public const string CONTAINER_SIZE_45 = "45";
        public const string ORIGIN_DRAY = "OD";
        public const string DESTINATION_DRAY = "DD";

        private string appointmentNumberField;
        private string beneficialOwnerCustomerIdField;
        private BEShipmentDetail bEShipmentDetailField;
        private int billingInformationRequestedField;
        private string billOfLadingNumber1Field;
        private string billOfLadingNumber2Field;
        private string billOfLadingNumber3Field;
        private string billToCustomerIdField;
        private string bookingNumberField;
        private int chassis_SeqField;
        private string chassis_SizeField;
        private string chassis_TypeField;
        private string chassisNumberField;
        private string chassisPrefixField;
        private string checkDigitField;
        private string commodityCodeField;
        private string commodityDescriptionField;
        private int container_SeqField;
        private string container_SizeField;
        private string container_Temp;
        private string container_Temp_Unit;
        private string container_TypeField;
        private bool currentMoveField;
        private string cutOffDateField;
        private string destinationAddress1Field;
        private string destinationAddress2Field;
        private string destinationAddressField;
        private string destinationAppointmentBeginField;
        private string destinationAppointmentEndField;
        private string destinationArrivalDateField;
        private bool destinationArrivalTimeRequestedField;
        private string destinationCityField;
        private string destinationContactNumberField;
        private string destinationDepartureDateField;
        private bool destinationDvirRequestedField;
        private bool destinationEndTimeRequestedField;
        private long destinationEtaField;
        private string destinationIanaCodeSplcCodeField;
        private string destinationIdField;
        private System.Nullable<double> destinationLatitudeField;
        private System.Nullable<double> destinationLongitudeField;
        private string destinationNameField;
        private int destinationSignatureRequestedField;
        private string destinationStateField;
        private string destinationTimeZoneField;
        private string destinationZipCodeField;
        private string emptyContainerCheckDigit;
        private string emptyContainerNumber;
        private string emptyContainerPrefix;
        private string equipmentProgramRequestedField;
        private string equipmentTypeRequestedField;
        private string externalMoveIdField;
        private string finalDestinationAddress1Field;
        private string finalDestinationAddress2Field;
        private string finalDestinationCityField;
        private string finalDestinationNameField;
        private string finalDestinationStateField;
        private string[] flagCodeNotesField;
        private double[] geofenceDataDestinationXYField;
        private double[] geofenceDataOriginXYField;
        private bool hazardousMaterialField;
        private bool isObsaliaField;
        private bool isRetailMoveField;
        private string loadTypeField;
        private string milesField;
        private int moveIdField;
        private int moveOrderField;
        private string moveStatusField;
        private string originAddress1Field;
        private string originAddress2Field;
        private string originAddressField;
        private string originAppointmentBeginField;
        private string originAppointmentEndField;
        private string originArrivalDateField;
        private bool originArrivalTimeRequestedField;
        private string originCityField;
        private string originContactNumberField;
        private bool originDepartTimeRequestedField;
        private string originDepartureDateField;
        private bool originDvirRequestedField;
        private long originEtaField;
        private string originIanaCodeSplcCodeField;
        private string originIdField;
        private System.Nullable<double> originLatitudeField;
        private System.Nullable<double> originLongitudeField;
        private string originNameField;
        private int originSignatureRequestedField;
        private string originStateField;
        private string originTimezoneField;
        private string originZipCodeField;
        private string parkingLocationField;
        private string pickupNoteField;
        private string pickupNumberField;
        private string pieceCountField;
        private string pieceCountUnitsField;
        private string pieceTypeCodeField;
        private string pool_event;
        private string purchaseOrderNumber1Field;
        private string purchaseOrderNumber2Field;
        private string purchaseOrderNumber3Field;
        private string railBillConfField;
        private string[] referenceTypeCodeNumberField;
        private bool requiresRailBillingField;
        private string sealNumbersField;
        private string shipmentIdField;
        private string shipmentProIdField;
        private string shipmentValueCurrencyField;
        private string shipmentValueField;
        private string ultimateConsigneeField;
        private string unitNumberField;
        private string unitPrefixField;
        private string waybillMoveEmptyField;
        private int weightField;
        private string equipmentReservationNumber;
        private string destinationLocationType;
        private string originLocationType;
        private string poolEvent;
        private string etaDelivery;
        private string etaPickup;
        private System.Nullable<bool> portDetentionFlagOriginField;
        private System.Nullable<bool> portDetentionFlagDestinationField;
        private double[] geofenceSecondaryDataOriginXYField;
        private double[] geofenceSecondaryDataDestinationXYField;
        private System.Nullable<bool> convenienceMoveField;
        private string pUFacilityUseTypeIDField;
        private string pUFacilityUseTypeDescriptionField;
        private string delFacilityUseTypeIDField;
        private string delFacilityUseTypeDescriptionField;
        private string lastFreeDaysField;
        private string delAppFromField;
        private string delAppToField;
        private int seqenceNoField;
        private string tripNoField;
        private int tripSequenceNoField;
        private ReferenceDetail[] referenceDetailsField;
        private string appointmentTourDateField;
        private bool isInternalOrderField;
        private bool isXTownField;
        private string workOrderType;
        private bool isRetailESignatureAvailable;
        private string _originBillOfLadingContentManagerId;
        private bool _isOriginBillOfLadingAvailable;
        private bool isDetentioneSignatureVisible;
        private bool isDetentioneSignatureCaptured;
        private bool isDetentioneSignatureButtonTapped;
        private bool isAddSealButtonVisible;
        private bool checkPeelPile;
        private System.Nullable<int> terminalId;
        private System.Nullable<int> salesCustomerId;
        private string equipmentPricingProgram;
        private System.Nullable<int> customerOrderCompanyId;
        private bool eqpValidationFlag;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string FinalDestinationName {
            get {
                return this.finalDestinationNameField;
            }
            set {
                this.finalDestinationNameField = value;
                this.RaisePropertyChanged("FinalDestinationName");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string FinalDestinationAddress1 {
            get {
                return this.finalDestinationAddress1Field;
            }
            set {
                this.finalDestinationAddress1Field = value;
                this.RaisePropertyChanged("FinalDestinationAddress1");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string FinalDestinationAddress2 {
            get {
                return this.finalDestinationAddress2Field;
            }
            set {
                this.finalDestinationAddress2Field = value;
                this.RaisePropertyChanged("FinalDestinationAddress2");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string FinalDestinationCity {
            get {
                return this.finalDestinationCityField;
            }
            set {
                this.finalDestinationCityField = value;
                this.RaisePropertyChanged("FinalDestinationCity");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string FinalDestinationState {
            get {
                return this.finalDestinationStateField;
            }
            set {
                this.finalDestinationStateField = value;
                this.RaisePropertyChanged("FinalDestinationState");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public int MoveId {
            get {
                return this.moveIdField;
            }
            set {
                this.moveIdField = value;
                this.RaisePropertyChanged("MoveId");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public int MoveOrder {
            get {
                return this.moveOrderField;
            }
            set {
                this.moveOrderField = value;
                this.RaisePropertyChanged("MoveOrder");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public string LoadType {
            get {
                return this.loadTypeField;
            }
            set {
                this.loadTypeField = value;
                this.RaisePropertyChanged("LoadType");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order = 8)]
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
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=9)]
        public string OriginName {
            get {
                return this.originNameField;
            }
            set {
                this.originNameField = value;
                this.RaisePropertyChanged("OriginName");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=10)]
        public string OriginContactNumber {
            get {
                return this.originContactNumberField;
            }
            set {
                this.originContactNumberField = value;
                this.RaisePropertyChanged("OriginContactNumber");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=11)]
        public string OriginAddress {
            get {
                return this.originAddressField;
            }
            set {
                this.originAddressField = value;
                this.RaisePropertyChanged("OriginAddress");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=12)]
        public string OriginAddress1 {
            get {
                return this.originAddress1Field;
            }
            set {
                this.originAddress1Field = value;
                this.RaisePropertyChanged("OriginAddress1");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=13)]
        public string OriginAddress2 {
            get {
                return this.originAddress2Field;
            }
            set {
                this.originAddress2Field = value;
                this.RaisePropertyChanged("OriginAddress2");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=14)]
        public string OriginCity {
            get {
                return this.originCityField;
            }
            set {
                this.originCityField = value;
                this.RaisePropertyChanged("OriginCity");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=15)]
        public string OriginState {
            get {
                return this.originStateField;
            }
            set {
                this.originStateField = value;
                this.RaisePropertyChanged("OriginState");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=16)]
        public string OriginZipCode {
            get {
                return this.originZipCodeField;
            }
            set {
                this.originZipCodeField = value;
                this.RaisePropertyChanged("OriginZipCode");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=17)]
        public long OriginEta {
            get {
                return this.originEtaField;
            }
            set {
                this.originEtaField = value;
                this.RaisePropertyChanged("OriginEta");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=18)]
        public string OriginAppointmentBegin {
            get {
                return this.originAppointmentBeginField;
            }
            set {
                this.originAppointmentBeginField = value;
                this.RaisePropertyChanged("OriginAppointmentBegin");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=19)]
        public string OriginAppointmentEnd {
            get {
                return this.originAppointmentEndField;
            }
            set {
                this.originAppointmentEndField = value;
                this.RaisePropertyChanged("OriginAppointmentEnd");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=20)]
        public string OriginTimezone {
            get {
                return this.originTimezoneField;
            }
            set {
                this.originTimezoneField = value;
                this.RaisePropertyChanged("OriginTimezone");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=21)]
        public string DestinationName {
            get {
                return this.destinationNameField;
            }
            set {
                this.destinationNameField = value;
                this.RaisePropertyChanged("DestinationName");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=22)]
        public string DestinationAddress1 {
            get {
                return this.destinationAddress1Field;
            }
            set {
                this.destinationAddress1Field = value;
                this.RaisePropertyChanged("DestinationAddress1");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=23)]
        public string DestinationAddress {
            get {
                return this.destinationAddressField;
            }
            set {
                this.destinationAddressField = value;
                this.RaisePropertyChanged("DestinationAddress");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=24)]
        public string DestinationAddress2 {
            get {
                return this.destinationAddress2Field;
            }
            set {
                this.destinationAddress2Field = value;
                this.RaisePropertyChanged("DestinationAddress2");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=25)]
        public string DestinationCity {
            get {
                return this.destinationCityField;
            }
            set {
                this.destinationCityField = value;
                this.RaisePropertyChanged("DestinationCity");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=26)]
        public string DestinationTimeZone {
            get {
                return this.destinationTimeZoneField;
            }
            set {
                this.destinationTimeZoneField = value;
                this.RaisePropertyChanged("DestinationTimeZone");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=27)]
        public string DestinationState {
            get {
                return this.destinationStateField;
            }
            set {
                this.destinationStateField = value;
                this.RaisePropertyChanged("DestinationState");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=28)]
        public string DestinationZipCode {
            get {
                return this.destinationZipCodeField;
            }
            set {
                this.destinationZipCodeField = value;
                this.RaisePropertyChanged("DestinationZipCode");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=29)]
        public string DestinationContactNumber {
            get {
                return this.destinationContactNumberField;
            }
            set {
                this.destinationContactNumberField = value;
                this.RaisePropertyChanged("DestinationContactNumber");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=30)]
        public long DestinationEta {
            get {
                return this.destinationEtaField;
            }
            set {
                this.destinationEtaField = value;
                this.RaisePropertyChanged("DestinationEta");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=31)]
        public string DestinationAppointmentBegin {
            get {
                return this.destinationAppointmentBeginField;
            }
            set {
                this.destinationAppointmentBeginField = value;
                this.RaisePropertyChanged("DestinationAppointmentBegin");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=32)]
        public string DestinationAppointmentEnd {
            get {
                return this.destinationAppointmentEndField;
            }
            set {
                this.destinationAppointmentEndField = value;
                this.RaisePropertyChanged("DestinationAppointmentEnd");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=33)]
        public string EquipmentProgramRequested {
            get {
                return this.equipmentProgramRequestedField;
            }
            set {
                this.equipmentProgramRequestedField = value;
                this.RaisePropertyChanged("EquipmentProgramRequested");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=34)]
        public string EquipmentTypeRequested {
            get {
                return this.equipmentTypeRequestedField;
            }
            set {
                this.equipmentTypeRequestedField = value;
                this.RaisePropertyChanged("EquipmentTypeRequested");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=35)]
        public string PickupNumber {
            get {
                return this.pickupNumberField;
            }
            set {
                this.pickupNumberField = value;
                this.RaisePropertyChanged("PickupNumber");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=36)]
        public string PickupNote {
            get {
                return this.pickupNoteField;
            }
            set {
                this.pickupNoteField = value;
                this.RaisePropertyChanged("PickupNote");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=37)]
        public int Weight {
            get {
                return this.weightField;
            }
            set {
                this.weightField = value;
                this.RaisePropertyChanged("Weight");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=38)]
        public string ShipmentId {
            get {
                return this.shipmentIdField;
            }
            set {
                this.shipmentIdField = value;
                this.RaisePropertyChanged("ShipmentId");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=39)]
        public string ShipmentProId {
            get {
                return this.shipmentProIdField;
            }
            set {
                this.shipmentProIdField = value;
                this.RaisePropertyChanged("ShipmentProId");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=40)]
        public string BillOfLadingNumber1 {
            get {
                return this.billOfLadingNumber1Field;
            }
            set {
                this.billOfLadingNumber1Field = value;
                this.RaisePropertyChanged("BillOfLadingNumber1");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=41)]
        public string BillOfLadingNumber2 {
            get {
                return this.billOfLadingNumber2Field;
            }
            set {
                this.billOfLadingNumber2Field = value;
                this.RaisePropertyChanged("BillOfLadingNumber2");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=42)]
        public string BillOfLadingNumber3 {
            get {
                return this.billOfLadingNumber3Field;
            }
            set {
                this.billOfLadingNumber3Field = value;
                this.RaisePropertyChanged("BillOfLadingNumber3");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=43)]
        public bool HazardousMaterial {
            get {
                return this.hazardousMaterialField;
            }
            set {
                this.hazardousMaterialField = value;
                this.RaisePropertyChanged("HazardousMaterial");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=44)]
        public string UnitPrefix {
            get {
                return this.unitPrefixField;
            }
            set {
                this.unitPrefixField = value;
                this.RaisePropertyChanged("UnitPrefix");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=45)]
        public string UnitNumber {
            get {
                return this.unitNumberField;
            }
            set {
                this.unitNumberField = value;
                this.RaisePropertyChanged("UnitNumber");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=46)]
        public string CheckDigit {
            get {
                return this.checkDigitField;
            }
            set {
                this.checkDigitField = value;
                this.RaisePropertyChanged("CheckDigit");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("GeofenceDataOriginXY", Order=47)]
        public double[] GeofenceDataOriginXY {
            get {
                return this.geofenceDataOriginXYField;
            }
            set {
                this.geofenceDataOriginXYField = value;
                this.RaisePropertyChanged("GeofenceDataOriginXY");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("GeofenceDataDestinationXY", Order=48)]
        public double[] GeofenceDataDestinationXY {
            get {
                return this.geofenceDataDestinationXYField;
            }
            set {
                this.geofenceDataDestinationXYField = value;
                this.RaisePropertyChanged("GeofenceDataDestinationXY");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=49)]
        public int OriginSignatureRequested {
            get {
                return this.originSignatureRequestedField;
            }
            set {
                this.originSignatureRequestedField = value;
                this.RaisePropertyChanged("OriginSignatureRequested");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=50)]
        public int DestinationSignatureRequested {
            get {
                return this.destinationSignatureRequestedField;
            }
            set {
                this.destinationSignatureRequestedField = value;
                this.RaisePropertyChanged("DestinationSignatureRequested");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=51)]
        public int BillingInformationRequested {
            get {
                return this.billingInformationRequestedField;
            }
            set {
                this.billingInformationRequestedField = value;
                this.RaisePropertyChanged("BillingInformationRequested");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=52)]
        public bool OriginDvirRequested {
            get {
                return this.originDvirRequestedField;
            }
            set {
                this.originDvirRequestedField = value;
                this.RaisePropertyChanged("OriginDvirRequested");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=53)]
        public bool DestinationDvirRequested {
            get {
                return this.destinationDvirRequestedField;
            }
            set {
                this.destinationDvirRequestedField = value;
                this.RaisePropertyChanged("DestinationDvirRequested");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=54)]
        public string OriginIanaCodeSplcCode {
            get {
                return this.originIanaCodeSplcCodeField;
            }
            set {
                this.originIanaCodeSplcCodeField = value;
                this.RaisePropertyChanged("OriginIanaCodeSplcCode");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=55)]
        public string DestinationIanaCodeSplcCode {
            get {
                return this.destinationIanaCodeSplcCodeField;
            }
            set {
                this.destinationIanaCodeSplcCodeField = value;
                this.RaisePropertyChanged("DestinationIanaCodeSplcCode");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=56)]
        public string ChassisPrefix {
            get {
                return this.chassisPrefixField;
            }
            set {
                this.chassisPrefixField = value;
                this.RaisePropertyChanged("ChassisPrefix");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=57)]
        public string ChassisNumber {
            get {
                return this.chassisNumberField;
            }
            set {
                this.chassisNumberField = value;
                this.RaisePropertyChanged("ChassisNumber");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=58)]
        public int Chassis_Seq {
            get {
                return this.chassis_SeqField;
            }
            set {
                this.chassis_SeqField = value;
                this.RaisePropertyChanged("Chassis_Seq");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=59)]
        public string Chassis_Size {
            get {
                return this.chassis_SizeField;
            }
            set {
                this.chassis_SizeField = value;
                this.RaisePropertyChanged("Chassis_Size");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=60)]
        public string Chassis_Type {
            get {
                return this.chassis_TypeField;
            }
            set {
                this.chassis_TypeField = value;
                this.RaisePropertyChanged("Chassis_Type");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=61)]
        public bool OriginArrivalTimeRequested {
            get {
                return this.originArrivalTimeRequestedField;
            }
            set {
                this.originArrivalTimeRequestedField = value;
                this.RaisePropertyChanged("OriginArrivalTimeRequested");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=62)]
        public bool OriginDepartTimeRequested {
            get {
                return this.originDepartTimeRequestedField;
            }
            set {
                this.originDepartTimeRequestedField = value;
                this.RaisePropertyChanged("OriginDepartTimeRequested");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=63)]
        public bool DestinationArrivalTimeRequested {
            get {
                return this.destinationArrivalTimeRequestedField;
            }
            set {
                this.destinationArrivalTimeRequestedField = value;
                this.RaisePropertyChanged("DestinationArrivalTimeRequested");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=64)]
        public bool DestinationEndTimeRequested {
            get {
                return this.destinationEndTimeRequestedField;
            }
            set {
                this.destinationEndTimeRequestedField = value;
                this.RaisePropertyChanged("DestinationEndTimeRequested");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=65)]
        public string OriginId {
            get {
                return this.originIdField;
            }
            set {
                this.originIdField = value;
                this.RaisePropertyChanged("OriginId");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=66)]
        public string DestinationId {
            get {
                return this.destinationIdField;
            }
            set {
                this.destinationIdField = value;
                this.RaisePropertyChanged("DestinationId");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=67)]
        public string PieceCount {
            get {
                return this.pieceCountField;
            }
            set {
                this.pieceCountField = value;
                this.RaisePropertyChanged("PieceCount");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=68)]
        public string PieceTypeCode {
            get {
                return this.pieceTypeCodeField;
            }
            set {
                this.pieceTypeCodeField = value;
                this.RaisePropertyChanged("PieceTypeCode");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=69)]
        public string PieceCountUnits {
            get {
                return this.pieceCountUnitsField;
            }
            set {
                this.pieceCountUnitsField = value;
                this.RaisePropertyChanged("PieceCountUnits");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=70)]
        public string SealNumbers {
            get {
                return this.sealNumbersField;
            }
            set {
                this.sealNumbersField = value;
                this.RaisePropertyChanged("SealNumbers");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=71)]
        public int Container_Seq {
            get {
                return this.container_SeqField;
            }
            set {
                this.container_SeqField = value;
                this.RaisePropertyChanged("Container_Seq");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=72)]
        public string Container_Size {
            get {
                return this.container_SizeField;
            }
            set {
                this.container_SizeField = value;
                this.RaisePropertyChanged("Container_Size");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=73)]
        public string Container_Type {
            get {
                return this.container_TypeField;
            }
            set {
                this.container_TypeField = value;
                this.RaisePropertyChanged("Container_Type");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=74)]
        public string CommodityCode {
            get {
                return this.commodityCodeField;
            }
            set {
                this.commodityCodeField = value;
                this.RaisePropertyChanged("CommodityCode");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=75)]
        public string CommodityDescription {
            get {
                return this.commodityDescriptionField;
            }
            set {
                this.commodityDescriptionField = value;
                this.RaisePropertyChanged("CommodityDescription");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=76)]
        public string ShipmentValue {
            get {
                return this.shipmentValueField;
            }
            set {
                this.shipmentValueField = value;
                this.RaisePropertyChanged("ShipmentValue");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=77)]
        public string ShipmentValueCurrency {
            get {
                return this.shipmentValueCurrencyField;
            }
            set {
                this.shipmentValueCurrencyField = value;
                this.RaisePropertyChanged("ShipmentValueCurrency");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=78)]
        public string ParkingLocation {
            get {
                return this.parkingLocationField;
            }
            set {
                this.parkingLocationField = value;
                this.RaisePropertyChanged("ParkingLocation");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=79)]
        public string BillToCustomerId {
            get {
                return this.billToCustomerIdField;
            }
            set {
                this.billToCustomerIdField = value;
                this.RaisePropertyChanged("BillToCustomerId");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=80)]
        public string BeneficialOwnerCustomerId {
            get {
                return this.beneficialOwnerCustomerIdField;
            }
            set {
                this.beneficialOwnerCustomerIdField = value;
                this.RaisePropertyChanged("BeneficialOwnerCustomerId");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=81)]
        public string ExternalMoveId {
            get {
                return this.externalMoveIdField;
            }
            set {
                this.externalMoveIdField = value;
                this.RaisePropertyChanged("ExternalMoveId");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=82)]
        public string RailBillConf {
            get {
                return this.railBillConfField;
            }
            set {
                this.railBillConfField = value;
                this.RaisePropertyChanged("RailBillConf");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=83)]
        public string WaybillMoveEmpty {
            get {
                return this.waybillMoveEmptyField;
            }
            set {
                this.waybillMoveEmptyField = value;
                this.RaisePropertyChanged("WaybillMoveEmpty");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("FlagCodeNotes", Order=84)]
        public string[] FlagCodeNotes {
            get {
                return this.flagCodeNotesField;
            }
            set {
                this.flagCodeNotesField = value;
                this.RaisePropertyChanged("FlagCodeNotes");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ReferenceTypeCodeNumber", Order=85)]
        public string[] ReferenceTypeCodeNumber {
            get {
                return this.referenceTypeCodeNumberField;
            }
            set {
                this.referenceTypeCodeNumberField = value;
                this.RaisePropertyChanged("ReferenceTypeCodeNumber");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=86)]
        public string Miles {
            get {
                return this.milesField;
            }
            set {
                this.milesField = value;
                this.RaisePropertyChanged("Miles");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=87)]
        public string OriginArrivalDate {
            get {
                return this.originArrivalDateField;
            }
            set {
                this.originArrivalDateField = value;
                this.RaisePropertyChanged("OriginArrivalDate");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=88)]
        public string OriginDepartureDate {
            get {
                return this.originDepartureDateField;
            }
            set {
                this.originDepartureDateField = value;
                this.RaisePropertyChanged("OriginDepartureDate");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=89)]
        public string DestinationArrivalDate {
            get {
                return this.destinationArrivalDateField;
            }
            set {
                this.destinationArrivalDateField = value;
                this.RaisePropertyChanged("DestinationArrivalDate");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=90)]
        public string DestinationDepartureDate {
            get {
                return this.destinationDepartureDateField;
            }
            set {
                this.destinationDepartureDateField = value;
                this.RaisePropertyChanged("DestinationDepartureDate");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=91)]
        public bool CurrentMove {
            get {
                return this.currentMoveField;
            }
            set {
                this.currentMoveField = value;
                this.RaisePropertyChanged("CurrentMove");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=92)]
        public bool IsObsalia {
            get {
                return this.isObsaliaField;
            }
            set {
                this.isObsaliaField = value;
                this.RaisePropertyChanged("IsObsalia");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=93)]
        public BEShipmentDetail BEShipmentDetail {
            get {
                return this.bEShipmentDetailField;
            }
            set {
                this.bEShipmentDetailField = value;
                this.RaisePropertyChanged("BEShipmentDetail");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=94)]
        public string AppointmentNumber {
            get {
                return this.appointmentNumberField;
            }
            set {
                this.appointmentNumberField = value;
                this.RaisePropertyChanged("AppointmentNumber");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=95)]
        public string PurchaseOrderNumber1 {
            get {
                return this.purchaseOrderNumber1Field;
            }
            set {
                this.purchaseOrderNumber1Field = value;
                this.RaisePropertyChanged("PurchaseOrderNumber1");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=96)]
        public string PurchaseOrderNumber2 {
            get {
                return this.purchaseOrderNumber2Field;
            }
            set {
                this.purchaseOrderNumber2Field = value;
                this.RaisePropertyChanged("PurchaseOrderNumber2");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=97)]
        public string PurchaseOrderNumber3 {
            get {
                return this.purchaseOrderNumber3Field;
            }
            set {
                this.purchaseOrderNumber3Field = value;
                this.RaisePropertyChanged("PurchaseOrderNumber3");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=98)]
        public string UltimateConsignee {
            get {
                return this.ultimateConsigneeField;
            }
            set {
                this.ultimateConsigneeField = value;
                this.RaisePropertyChanged("UltimateConsignee");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=99)]
        public string BookingNumber {
            get {
                return this.bookingNumberField;
            }
            set {
                this.bookingNumberField = value;
                this.RaisePropertyChanged("BookingNumber");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=100)]
        public bool IsRetailMove {
            get {
                return this.isRetailMoveField;
            }
            set {
                this.isRetailMoveField = value;
                this.RaisePropertyChanged("IsRetailMove");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=101)]
        public string CutOffDate {
            get {
                return this.cutOffDateField;
            }
            set {
                this.cutOffDateField = value;
                this.RaisePropertyChanged("CutOffDate");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=102)]
        public System.Nullable<double> OriginLatitude {
            get {
                return this.originLatitudeField;
            }
            set {
                this.originLatitudeField = value;
                this.RaisePropertyChanged("OriginLatitude");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=103)]
        public System.Nullable<double> OriginLongitude {
            get {
                return this.originLongitudeField;
            }
            set {
                this.originLongitudeField = value;
                this.RaisePropertyChanged("OriginLongitude");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=104)]
        public System.Nullable<double> DestinationLatitude {
            get {
                return this.destinationLatitudeField;
            }
            set {
                this.destinationLatitudeField = value;
                this.RaisePropertyChanged("DestinationLatitude");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=105)]
        public System.Nullable<double> DestinationLongitude {
            get {
                return this.destinationLongitudeField;
            }
            set {
                this.destinationLongitudeField = value;
                this.RaisePropertyChanged("DestinationLongitude");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=106)]
        public bool RequiresRailBilling
        {
            get { return requiresRailBillingField; }
            set { 
                requiresRailBillingField = value;
                this.RaisePropertyChanged("RequiresRailBilling");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order = 109)]
        public string EmptyContainerPrefix
        {
            get { return emptyContainerPrefix; }
            set
            {
                emptyContainerPrefix = value;
                this.RaisePropertyChanged("EmptyContainerPrefix");

            }
        }
       
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order = 110)]
        public string EmptyContainerNumber
        {
            get { return emptyContainerNumber; }
            set
            {
                emptyContainerNumber = value;
                this.RaisePropertyChanged("EmptyContainerNumber");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order = 111)]
        public string EmptyContainerCheckDigit
        {
            get { return emptyContainerCheckDigit; }
            set
            {
                emptyContainerCheckDigit = value;
                this.RaisePropertyChanged("EmptyContainerCheckDigit");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order = 112)]
        public string Container_Temp
        {
            get { return container_Temp; }
            set
            {
                container_Temp = value;
                this.RaisePropertyChanged("Container_Temp");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order = 113)]
        public string Container_Temp_Unit
        {
            get { return container_Temp_Unit; }
            set
            {
                container_Temp_Unit = value;
                this.RaisePropertyChanged("Container_Temp_Unit");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order = 114)]
        public string Pool_event
        {
            get { return pool_event; }
            set
            {
                pool_event = value;
                this.RaisePropertyChanged("Pool_event");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order = 115)]
        public string ETAPickup
        {
            get { return etaPickup; }
            set
            {
                etaPickup = value;
                this.RaisePropertyChanged("ETAPickup");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order = 116)]
        public string ETADelivery
        {
            get { return etaDelivery; }
            set
            {
                etaDelivery = value;
                this.RaisePropertyChanged("ETADelivery");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order = 117)]
        public string PoolEvent
        {
            get { return poolEvent; }
            set
            {
                poolEvent = value;
                this.RaisePropertyChanged("PoolEvent");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order = 118)]
        public string OriginLocationType
        {
            get { return originLocationType; }
            set
            {
                originLocationType = value;
                this.RaisePropertyChanged("OriginLocationType");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order = 119)]
        public string DestinationLocationType
        {
            get { return destinationLocationType; }
            set
            {
                destinationLocationType = value;
                this.RaisePropertyChanged("DestinationLocationType");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order = 120)]
        public string EquipmentReservationNumber
        {
            get { return equipmentReservationNumber; }
            set
            {
                equipmentReservationNumber = value;
                this.RaisePropertyChanged("EquipmentReservationNumber");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true, Order = 121)]
        public System.Nullable<bool> PortDetentionFlagOrigin
        {
            get { return portDetentionFlagOriginField; }
            set
            {
                portDetentionFlagOriginField = value;
                this.RaisePropertyChanged("PortDetentionFlagOrigin");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true, Order = 122)]
        public System.Nullable<bool> PortDetentionFlagDestination
        {
            get { return portDetentionFlagDestinationField; }
            set
            {
                portDetentionFlagDestinationField = value;
                this.RaisePropertyChanged("PortDetentionFlagDestination");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("GeofenceSecondaryDataOriginXY", Order = 123)]
        public double[] GeofenceSecondaryDataOriginXY
        {
            get { return geofenceSecondaryDataOriginXYField; }
            set
            {
                geofenceSecondaryDataOriginXYField = value;
                this.RaisePropertyChanged("GeofenceSecondaryDataOriginXY");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("GeofenceSecondaryDataDestinationXY", Order = 124)]
        public double[] GeofenceSecondaryDataDestinationXY
        {
            get { return geofenceSecondaryDataDestinationXYField; }
            set
            {
                geofenceSecondaryDataDestinationXYField = value;
                this.RaisePropertyChanged("GeofenceSecondaryDataDestinationXY");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true, Order = 125)]
        public System.Nullable<bool> ConvenienceMove
        {
            get { return convenienceMoveField; }
            set
            {
                convenienceMoveField = value;
                this.RaisePropertyChanged("ConvenienceMove");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order = 126)]
        public string PUFacilityUseTypeID
        {
            get { return pUFacilityUseTypeIDField; }
            set
            {
                pUFacilityUseTypeIDField = value;
                this.RaisePropertyChanged("PUFacilityUseTypeID");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order = 127)]
        public string PUFacilityUseTypeDescription
        {
            get { return pUFacilityUseTypeDescriptionField; }
            set
            {
                pUFacilityUseTypeDescriptionField = value;
                this.RaisePropertyChanged("PUFacilityUseTypeDescription");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order = 128)]
        public string DelFacilityUseTypeID
        {
            get { return delFacilityUseTypeIDField; }
            set
            {
                delFacilityUseTypeIDField = value;
                this.RaisePropertyChanged("DelFacilityUseTypeID");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order = 129)]
        public string DelFacilityUseTypeDescription
        {
            get { return delFacilityUseTypeDescriptionField; }
            set
            {
                delFacilityUseTypeDescriptionField = value;
                this.RaisePropertyChanged("DelFacilityUseTypeDescription");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order = 130)]
        public string LastFreeDays
        {
            get { return lastFreeDaysField; }
            set
            {
                lastFreeDaysField = value;
                this.RaisePropertyChanged("LastFreeDays");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order = 131)]
        public string DelAppFrom
        {
            get { return delAppFromField; }
            set
            {
                delAppFromField = value;
                this.RaisePropertyChanged("DelAppFrom");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order = 132)]
        public string DelAppTo
        {
            get { return delAppToField; }
            set
            {
                delAppToField = value;
                this.RaisePropertyChanged("DelAppTo");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order = 133)]
        public int SequenceNo
        {
            get { return this.seqenceNoField; }
            set
            {
                this.seqenceNoField = value;
                this.RaisePropertyChanged("SeqNo");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order = 134)]
        public string TripNo
        {
            get { return this.tripNoField; }
            set
            {
                this.tripNoField = value;
                this.RaisePropertyChanged("TripNo");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order = 135)]
        public int TripSequenceNo
        {
            get { return this.tripSequenceNoField; }
            set
            {
                this.tripSequenceNoField = value;
                this.RaisePropertyChanged("TripSeqNo");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order = 136)]
        public ReferenceDetail[] ReferenceDetails
        {
            get { return referenceDetailsField; }
            set
            {
                referenceDetailsField = value;
                this.RaisePropertyChanged("ReferenceDetails");
            }
        }

        public string AppointmentTourDate
        {
            get { return this.appointmentTourDateField; }
            set
            {
                appointmentTourDateField = value;
                RaisePropertyChanged("AppointmentTourDate");
            }
        }

        public bool IsInternalOrder
        {
            get { return this.isInternalOrderField; }
            set
            {
                isInternalOrderField = value;
                RaisePropertyChanged("IsInternalOrder");
            }
        }

        public bool IsXTown
        {
            get { return this.isXTownField; }
            set
            {
                this.isXTownField = value;
                this.RaisePropertyChanged("IsXTown");
            }
        }

        private string customerOrderNo;
        public String CustomerOrderNo
        {
            get
            {
                return this.customerOrderNo;
            }
            set
            {
                if (this.customerOrderNo != value)
                {
                    this.customerOrderNo = value;
                    this.RaisePropertyChanged("CustomerOrderNo");
                }
            }
        }

        private int customerOrderId;
        public int CustomerOrderId
        {
            get
            {
                return this.customerOrderId;
            }
            set
            {
                if (this.customerOrderId != value)
                {
                    this.customerOrderId = value;
                    this.RaisePropertyChanged("CustomerOrderId");
                }
            }
        }

        private bool isCustomerOnBoardedInConnect;
        public bool IsCustomerOnBoardedInConnect
        {
            get
            {
                return this.isCustomerOnBoardedInConnect;
            }
            set
            {
                if (this.isCustomerOnBoardedInConnect != value)
                {
                    this.isCustomerOnBoardedInConnect = value;
                    this.RaisePropertyChanged("IsCustomerOnBoardedInConnect");
                }
            }
        }

        public string WorkOrderType
        {
            get { return this.workOrderType; }
            set
            {
                this.workOrderType = value;
                this.RaisePropertyChanged("WorkOrderType");
            }
        }

        public bool IsRetailESignatureAvailable
        {
            get { return this.isRetailESignatureAvailable; }
            set
            {
                this.isRetailESignatureAvailable = value;
                this.RaisePropertyChanged("IsRetailESignatureAvailable");
            }
        }

        public string OriginBillOfLadingContentManagerId
        {
            get { return this._originBillOfLadingContentManagerId; }
            set
            {
                this._originBillOfLadingContentManagerId = value;
                this.RaisePropertyChanged("OriginBillOfLadingContentManagerId");
            }
        }

        public bool IsOriginBillOfLadingAvailable
        {
            get { return this._isOriginBillOfLadingAvailable; }
            set
            {
                this._isOriginBillOfLadingAvailable = value;
                this.RaisePropertyChanged("IsOriginBillOfLadingAvailable");
            }
        }

        public bool IsDetentioneSignatureVisible
        {
            get
            {
                return this.isDetentioneSignatureVisible;
            }
            set
            {
                if (this.isDetentioneSignatureVisible != value)
                {
                    this.isDetentioneSignatureVisible = value;
                    this.RaisePropertyChanged("IsDetentioneSignatureVisible");
                }
            }
        }

        public bool IsDetentioneSignatureCaptured
        {
            get
            {
                return this.isDetentioneSignatureCaptured;
            }
            set
            {
                if (this.isDetentioneSignatureCaptured != value)
                {
                    this.isDetentioneSignatureCaptured = value;
                    this.RaisePropertyChanged("IsDetentioneSignatureCaptured");
                }
            }
        }

        public bool IsDetentioneSignatureButtonTapped
        {
            get
            {
                return this.isDetentioneSignatureButtonTapped;
            }
            set
            {
                if (this.isDetentioneSignatureButtonTapped != value)
                {
                    this.isDetentioneSignatureButtonTapped = value;
                    this.RaisePropertyChanged("IsDetentioneSignatureButtonTapped");
                }
            }
        }

        public bool IsAddSealButtonVisible
        {
            get
            {
                return this.isAddSealButtonVisible;
            }
            set
            {
                if (this.isAddSealButtonVisible != value)
                {
                    this.isAddSealButtonVisible = value;
                    this.RaisePropertyChanged("IsAddSealButtonVisible");
                }
            }
        }

        public bool CheckPeelPile
        {
            get
            {
                return this.checkPeelPile;
            }
            set
            {
                if (this.checkPeelPile != value)
                {
                    this.checkPeelPile = value;
                    this.RaisePropertyChanged("CheckPeelPile");
                }
            }
        }

        public int? TerminalId
        {
            get
            {
                return this.terminalId;
            }
            set
            {
                if (this.terminalId != value)
                {
                    this.terminalId = value;
                    this.RaisePropertyChanged("TerminalId");
                }
            }
        }

        public int? SalesCustomerId
        {
            get
            {
                return this.salesCustomerId;
            }
            set
            {
                if (this.salesCustomerId != value)
                {
                    this.salesCustomerId = value;
                    this.RaisePropertyChanged("SalesCustomerId");
                }
            }
        }

        public string EquipmentPricingProgram
        {
            get
            {
                return this.equipmentPricingProgram;
            }
            set
            {
                if (this.equipmentPricingProgram != value)
                {
                    this.equipmentPricingProgram = value;
                    this.RaisePropertyChanged("EquipmentPricingProgram");
                }
            }
        }

        public int? CustomerOrderCompanyId
        {
            get
            {
                return this.customerOrderCompanyId;
            }
            set
            {
                if (this.customerOrderCompanyId != value)
                {
                    this.customerOrderCompanyId = value;
                    this.RaisePropertyChanged("CustomerOrderCompanyId");
                }
            }
        }

        public bool EqpValidationFlag
        {
            get { return this.eqpValidationFlag; }
            set
            {
                this.eqpValidationFlag = value;
                this.RaisePropertyChanged("EqpValidationFlag");
            }
        }
        
        public int InternalId { get; set; } // No service

        public bool ShowHeaderMoveDetail { get; set; } // No service

        public string MoveBackground { get; set; } // No service

        public bool IsPaused { get; set; } // No service

        public bool LastMove { get; set; } // No service

        public bool OnGoing { get; set; } // No service

        public int BillingInformationNeeded { get; set; } // No service

        public bool Linked { get; set; } // No service

        public BEMoveDetail NextMove { get; set; } // No service

        public BEMoveDetail PreviousMove { get; set; } // No service

        public int CurrentEvent { get; set; } // No service

        public bool RetailMove { get; set; } // No service

        public string FinishMove { get; set; } // No service

        public string Provider { get; set; } // No service

        public string LabelOrigin // No service
        {
            get
            {
                return OriginCity + ", " + OriginState;
            }
        }

        public string LabelDestination // No service
        {
            get
            {
                return DestinationCity + ", " + DestinationState;
            }
        }

        public bool IsRouteMoveSelected { get; set; }  // No service

        public int IdRouteMoveSelected { get; set; } // No service

        public bool IsOptionalRoute { get; set; } // No service

        public string LastUpdateRoutePoint { get; set; } // No service

        public string RouteMoveName { get; set; } // No service

        public string RouteMoveDescription { get; set; } // No service

        public string RouteMoveDirectionsSummary { get; set; } // No service

        public bool QuantityInformation { get; set; } // No service

        public int MoveIndex { get; set; } // No service

        public bool Locked { get; set; } // No service

        public bool ArrivalOrigConfirmed { get; set; } // No service

        public bool DepartureOrigConfirmed { get; set; } // No service

        public bool ArrivalDestConfirmed { get; set; } // No service

        public bool DepartureDestConfirmed { get; set; } // No service

        public string TimeArrivalOrig { get; set; } // No service

        public string TimeDepartureOrig { get; set; } // No service

        public string TimeArrivalDest { get; set; } // No service

        public string TimeDepartureDest { get; set; } // No service

        public int ArrivalOrigType { get; set; } = -1; // No service

        public int DepartureOrigType { get; set; } = -1; // No service

        public int ArrivalDestType { get; set; } = -1; // No service

        public int DepartureDestType { get; set; } = -1; // No service

        public string OriginArrivalDateCopy { get; set; } // No service

        public string OriginDepartureDateCopy { get; set; } // No service

        public string DestinationArrivalDateCopy { get; set; } // No service

        public string DestinationDepartureDateCopy { get; set; } // No service

        public string TimeFinishMove { get; set; } // No service

        public int ContainerChassisRequested { get; set; } // No service

        public int EnterRailBillingSaved { get; set; } // No service

        public int EmptyContainerRequested { get; set; } // No service

        public string ContainerNumber { get; set; } // No service

        public string AppointmentText // No service
        {
            get
            {
                return OriginDepartureDate + "-" + DestinationArrivalDate;
            }
        }

        public int StatusEventOA { get; set; } // No service

        public int StatusEventOD { get; set; } // No service

        public int StatusEventDA { get; set; } // No service

        public int StatusEventDD { get; set; } // No service

        public bool PresentInOriginGeofence { get; set; } // No service

        public bool PresentInDestinationGeofence { get; set; } // No service

        public string EmptyContainerName { get; set; } // No service

        public string ContainerChassisData // No service
        {
            get
            {
                return GetDataContainerChassis();
            }
        }

        public string AppointmentData //No service
        {
            get
            {
                return GetDataAppointment();
            }
        }

        public string PickUpAppointmentDate //No service
        {
            get
            {
                return GetPickupDataAppointment();
            }
        }

        public string OriginNameCityState // No service
        {
            get
            {
                return OriginName2();
            }
        }

        public string DestinationNameCityState // No service
        {
            get
            {
                return DestinationName2();
            }
        }

        public bool IsUnreadNotesVisible //No service
        {
            get
            {
                return ((FlagCodeNotes != null) && (FlagCodeNotes.Length > 0) && (!this.IsNotesReadX));
            }
        }

        public int FlagCodeNotesLength { get; set; } // No service

        public bool IsNotesReadX //No service
        {
            get
            {
                return FlagCodeNotes.Length == FlagCodeNotesLength;
            }
        }

        public bool IsNotesRead { get; set; }

        public int StatusEventOAI_Auto { get; set; } // No service

        public int StatusEventDAI_Auto { get; set; } // No service

        public int StatusEventOAI_Manual { get; set; } // No service

        public int StatusEventDAI_Manual { get; set; } // No service

        public int ContainerChassisDamageRequested { get; set; } // No service

        public bool? ContainerDamaged { get; set; } // No service

        public bool? ChassisDamaged { get; set; } // No service

        public bool IsDamageStatusMandatory // No service
        {
            get
            {
                return GetDataDamageStatus();
            }
        }

        public bool IsTrippedIdVisible
        {
            get
            {
                return CheckTrippedIdVisibility();
            }
        }

        public bool IsOngoingLabelVisible
        {
            get
            {
                return IsOnGoingWithoutPreStart();
            }
        }

        public string TrippedMoveID { get; set; }

        public bool ShowStartButtonInAssigned { get; set; }

        public bool IsRODateVisible { get; set; }

        public bool IsTRKDateVisible { get; set; }

        public bool SignatureCaptured { get; set; }

        public bool ShouldPickUpETAVisible
        {
            get
            {
                return !string.IsNullOrEmpty(ETAPickup) && IsRODateVisible;
            }
        }

        public bool ShouldDeliveryETAVisible
        {
            get
            {
                return !string.IsNullOrEmpty(ETADelivery) && IsRODateVisible;
            }
        }

        public string LocalContainerNumber { get; set; }

        public string LocalContainerSize { get; set; }

        public string LocalContainerType { get; set; }

        public string LocalChassisSize { get; set; }

        public string LocalChassisType { get; set; }

        public string LocalChassisNumber { get; set; }

        public string LocalEmptyContainer { get; set; }

        public string LocalWeight { get; set; }

        public string LocalSealNumber { get; set; }

        public string LocalTemperature { get; set; }

        public string LocalTemperatureUnit { get; set; }

        public string LocalBOL { get; set; }

        public string Error { get; set; }

        public ViewConstants.DocRequirementStatus DocStatus { get; set; }

        public string DocStatusTextColor
        {
            get
            {
                return DocStatus == ViewConstants.DocRequirementStatus.Completed ?
                ViewConstants.DOC_STATUS_COLOR_GREEN
                : ViewConstants.DOC_STATUS_COLOR_RED;
            }
        }

        public bool ScanNowVisible
        {
            get
            {
                return this.IsMoveCompleted && this.DocStatus == ViewConstants.DocRequirementStatus.Pending;
            }
        }

        public bool IsMoveCompleted
        {
            get
            {
                return (this.MoveStatus == STATUS_FINISHED) || (this.MoveStatus == STATUS_COMPLETED);
            }
        }

        public bool IsErrorState
        {
            get
            {
                return (this.MoveStatus == STATUS_ERROR);
            }
        }

        public bool IsMoveStatusConfirmed { get; set; }

        public DateTime GroupHeaderDate
        {
            get { return (IsRODateVisible) ? TourDate() : AppointmentDate(); }
        }

        public string CustomerSignatureNote { get; set; }

        public bool SendCustomerPODCopy { get; set; }

        public bool IsSealNumberSubmitted { get; set; }

        // Read by the move detail; nothing fills them yet. Marks and MarksBitMask are the
        // container markings (ViewConstants.NO_MARKS_INDICATOR, mask codes separated by
        // ViewConstants.MARKINGS_SEPARATOR_CHARACTER), WorkDate is "MM/dd/yyyy HH:mm", and
        // BestLatitude/BestLongitude the best known position of the move.
        public string Marks { get; set; }

        public string MarksBitMask { get; set; }

        public string MoveStatusMessage { get; set; }

        public string WorkDate { get; set; }

        public double BestLatitude { get; set; }

        public double BestLongitude { get; set; }

        public string OriginNameCityStateInfo
        {
            get
            {
                return this.OriginName + " " + OriginName2();
            }
        }

        public string DestinationNameCityStateInfo
        {
            get
            {
                return this.DestinationName + " " + DestinationName2();
            }
        }

        public IList<MoveDocuments> AttachedDocuments
        {
            get;
        } = new List<MoveDocuments>();

        public int CurrentState()
        {
            int state = ORIGIN_ARRIVAL;

            if (this.StatusEventOA == PRE_START)
            {
                state = PRE_START;
            }

            if (!(this.OriginArrivalTimeRequested))
                state = ORIGIN_DEPARTURE;

            if (!(this.OriginDepartTimeRequested))
                state = DESTINATION_ARRIVAL;

            if (!(this.DestinationArrivalTimeRequested))
                state = DESTINATION_DEPARTURE;

            if (!(this.DestinationEndTimeRequested))
                state = END_DEPARTURE;

            return state;
        }

        public CodeUtils.ADEvent GetActivityCode()
        {
            var state = CodeUtils.ADEvent.OrigArrive;
            switch (CurrentState())
            {
                case (ORIGIN_ARRIVAL):
                    {
                        state = CodeUtils.ADEvent.OrigArrive;
                        break;
                    }

                case (ORIGIN_DEPARTURE):
                    {
                        state = CodeUtils.ADEvent.OrigDepart;
                        break;
                    }

                case (DESTINATION_ARRIVAL):
                    {
                        state = CodeUtils.ADEvent.DestArrive;
                        break;
                    }

                case (DESTINATION_DEPARTURE):
                    {
                        state = CodeUtils.ADEvent.DestDepart;
                        break;
                    }
            }

            return state;
        }

        public string GetMoveArrivalDepartureString()
        {
            if (CurrentState() == ORIGIN_ARRIVAL || CurrentState() == DESTINATION_ARRIVAL || CurrentState() == PRE_START)
                return ARRIVAL_STRING;
            else
                return DEPARTURE_STRING;
        }

        public string GetMoveOriginDestinationString()
        {
            if (CurrentState() == ORIGIN_ARRIVAL || CurrentState() == ORIGIN_DEPARTURE || CurrentState() == PRE_START)
                return ORIGIN_STRING;
            else
                return DESTINATION_STRING;
        }

        public string GetMoveArrivalDepartureIndicator()
        {
            if (CurrentState() == ORIGIN_ARRIVAL || CurrentState() == DESTINATION_ARRIVAL || CurrentState() == PRE_START)
                return ARRIVAL_IND;
            else
                return DEPARTURE_IND;
        }

        public string GetMoveOriginDestinationIndicator()
        {
            if (CurrentState() == ORIGIN_ARRIVAL || CurrentState() == ORIGIN_DEPARTURE || CurrentState() == PRE_START)
                return ORIGIN_IND;
            else
                return DESTINATION_IND;
        }

        public string GetContainerNumber()
        {
            var str = "";
            if (!string.IsNullOrEmpty(UnitPrefix))
            {
                str = UnitPrefix;
            }
            if (!string.IsNullOrEmpty(UnitNumber))
            {
                str += UnitNumber;
            }
            if (!string.IsNullOrEmpty(CheckDigit))
            {
                str += CheckDigit;
            }
            return str;
        }

        public string GetLocalContainerNumber()
        {
            var str = "";
            if (!string.IsNullOrEmpty(UnitPrefix))
            {
                str = UnitPrefix;
            }
            if (!string.IsNullOrEmpty(UnitNumber))
            {
                str += UnitNumber;
            }
            if (!string.IsNullOrEmpty(CheckDigit))
            {
                str += CheckDigit;
            }

            if (string.IsNullOrEmpty(str) && !string.IsNullOrEmpty(LocalContainerNumber))
            {
                str = LocalContainerNumber;
            }
            return str;
        }

        public string GetLocalContainerSize()
        {
            var str = string.Empty;
            if (!string.IsNullOrEmpty(Container_Size))
            {
                str = Container_Size;
            }

            if (string.IsNullOrEmpty(str) && !string.IsNullOrEmpty(LocalContainerSize))
            {
                str = LocalContainerSize;
            }

            return str;
        }

        public string GetLocalContainerType()
        {
            var str = string.Empty;
            if (!string.IsNullOrEmpty(Container_Type))
            {
                str = Container_Type;
            }

            if (string.IsNullOrEmpty(str) && !string.IsNullOrEmpty(LocalContainerType))
            {
                str = LocalContainerType;
            }
            return str;
        }

        public string GetLocalChassisSize()
        {
            var str = string.Empty;
            if (!string.IsNullOrEmpty(Chassis_Size))
            {
                str = Chassis_Size;
            }

            if (string.IsNullOrEmpty(str) && !string.IsNullOrEmpty(LocalChassisSize))
            {
                str = LocalChassisSize;
            }
            return str;
        }

        public string GetLocalChassisType()
        {
            var str = string.Empty;
            if (!string.IsNullOrEmpty(Chassis_Type))
            {
                str = Chassis_Type;
            }

            if (string.IsNullOrEmpty(str) && !string.IsNullOrEmpty(LocalChassisType))
            {
                str = LocalChassisType;
            }
            return str;
        }

        public string GetChassisNumber()
        {
            var str = "";
            if (!string.IsNullOrEmpty(ChassisPrefix))
            {
                str = ChassisPrefix;
            }
            if (!string.IsNullOrEmpty(ChassisNumber))
            {
                str += ChassisNumber;
            }
            return str;
        }

        public string GetLocalChassisNumber()
        {
            var str = "";
            if (!string.IsNullOrEmpty(ChassisPrefix))
            {
                str = ChassisPrefix;
            }
            if (!string.IsNullOrEmpty(ChassisNumber))
            {
                str += ChassisNumber;
            }
            if (string.IsNullOrEmpty(str) && !string.IsNullOrEmpty(LocalChassisNumber))
            {
                str = LocalChassisNumber;
            }
            return str;
        }

        public string GetLocalWeight()
        {
            var str = string.Empty;
            if (Weight > 0)
            {
                str = Weight.ToString();
            }

            if (string.IsNullOrEmpty(str) && !string.IsNullOrEmpty(LocalWeight))
            {
                str = LocalWeight;
            }
            return str;
        }

        public string GetLocalBOL()
        {
            var str = string.Empty;
            if (!string.IsNullOrEmpty(BillOfLadingNumber1))
            {
                str = BillOfLadingNumber1;
            }

            if (string.IsNullOrEmpty(str) && !string.IsNullOrEmpty(LocalBOL))
            {
                str = LocalBOL;
            }
            return str;
        }

        public string GetLocalSealNumber()
        {
            var str = string.Empty;
            if (!string.IsNullOrEmpty(SealNumbers))
            {
                str = SealNumbers;
            }

            if (string.IsNullOrEmpty(str) && !string.IsNullOrEmpty(LocalSealNumber))
            {
                str = LocalSealNumber;
            }
            return str;
        }

        public string GetLocalTemperature()
        {
            var str = string.Empty;
            if (!string.IsNullOrEmpty(Container_Temp) && !string.IsNullOrEmpty(Container_Temp_Unit))
            {
                str = Container_Temp + " °" + Container_Temp_Unit;
            }

            if (string.IsNullOrEmpty(str) && !string.IsNullOrEmpty(LocalTemperature) && !string.IsNullOrEmpty(LocalTemperatureUnit))
            {
                str = LocalTemperature + " °" + LocalTemperatureUnit;
            }
            return str;
        }

        public string GetDataContainerChassis()
        {
            var str = string.Empty;
            switch (LoadType)
            {
                case (RO_TYPE_LOADED):
                case (TYPE_LOADED):
                case (RO_TYPE_EMPTY):
                case (TYPE_EMPTY):
                    if (!string.IsNullOrEmpty(GetContainerNumber()))
                    {
                        str = GetContainerNumber();
                    }
                    else if (LoadType.Equals(TYPE_LOADED) || LoadType.Equals(RO_TYPE_LOADED))
                    {
                        str = "LOADED";
                    }
                    else if (LoadType.Equals(TYPE_EMPTY) || LoadType.Equals(RO_TYPE_EMPTY))
                    {
                        str = "EMPTY";
                    }
                    break;
                case (RO_TYPE_BOBTAIL):
                case (TYPE_BOBTAIL):
                case (RO_TYPE_CHASSIS):
                case (TYPE_CHASSIS):
                    if (!string.IsNullOrEmpty(GetChassisNumber()))
                    {
                        str = GetChassisNumber();
                    }
                    else if (LoadType.Equals(TYPE_BOBTAIL) || LoadType.Equals(RO_TYPE_BOBTAIL))
                    {
                        str = "BOBTAIL";
                    }
                    else if (LoadType.Equals(TYPE_CHASSIS) || LoadType.Equals(RO_TYPE_CHASSIS))
                    {
                        str = "CHASSIS";
                    }
                    break;
            }
            return str;
        }

        public string GetDataAppointment()
        {
            var str = string.Empty;
            if (!string.IsNullOrEmpty(DestinationAppointmentBegin))
            {
                str = DestinationAppointmentBegin;
            }

            if (!string.IsNullOrEmpty(DestinationAppointmentEnd))
            {
                str = GetDateRangeForAppoinment(DestinationAppointmentBegin, DestinationAppointmentEnd);
            }

            return str;
        }

        private string GetPickupDataAppointment()
        {
            var str = string.Empty;
            if (!string.IsNullOrEmpty(OriginAppointmentBegin))
            {
                str = this.OriginAppointmentBegin;
            }

            if (!string.IsNullOrEmpty(OriginAppointmentEnd))
            {
                str = GetDateRangeForAppoinment(OriginAppointmentBegin, OriginAppointmentEnd);
            }

            return str;
        }

        public string GetEmptyContainerNumber()
        {
            var str = "";
            if (!string.IsNullOrEmpty(emptyContainerPrefix))
            {
                str = emptyContainerPrefix;
            }
            if (!string.IsNullOrEmpty(emptyContainerNumber))
            {
                str += emptyContainerNumber;
            }
            if (!string.IsNullOrEmpty(emptyContainerCheckDigit))
            {
                str += emptyContainerCheckDigit;
            }
            return str;
        }

        public string GetLocalEmptyContainerNumber()
        {
            var str = "";
            if (!string.IsNullOrEmpty(emptyContainerPrefix))
            {
                str = emptyContainerPrefix;
            }
            if (!string.IsNullOrEmpty(emptyContainerNumber))
            {
                str += emptyContainerNumber;
            }
            if (!string.IsNullOrEmpty(emptyContainerCheckDigit))
            {
                str += emptyContainerCheckDigit;
            }
            if (string.IsNullOrEmpty(str) && !string.IsNullOrEmpty(LocalEmptyContainer))
            {
                str = LocalEmptyContainer;
            }
            return str;
        }

        public bool CheckPoolEvent()
        {
            if (Pool_event == null)
            {
                return false;
            }
            if (Pool_event.Equals(ViewConstants.POOL_EVENT))
            {
                if (LoadType.Equals(TYPE_EMPTY) || LoadType.Equals(RO_TYPE_EMPTY))
                {
                    return true;
                }
            }
            return false;
        }

        public bool IsMoveShipmentIdAS400()
        {
            if (!string.IsNullOrEmpty(ShipmentId) && !ShipmentId.Substring(0, 3).Equals("20W") && !ShipmentId.Substring(0, 3).Equals("10W")
                && !GetContainerNumber().Contains("PACU") && !GetContainerNumber().Contains("PSTU"))
            {
                return true;
            }
            return false;
        }

        public string OriginName2()
        {
            var str = string.Empty;
            if (!string.IsNullOrEmpty(OriginCity))
            {
                str = OriginCity + ",";
            }
            if (!string.IsNullOrEmpty(OriginState))
            {
                str += OriginState;
            }
            return str;
        }

        public string DestinationName2()
        {
            var str = string.Empty;
            if (!string.IsNullOrEmpty(DestinationCity))
            {
                str = DestinationCity + ",";
            }
            if (!string.IsNullOrEmpty(DestinationState))
            {
                str += DestinationState;
            }
            return str;
        }

        static DateTime ParseTime(string param)
        {
            return DateTime.ParseExact(param, "MM/dd/yyyy HH:mm", System.Globalization.CultureInfo.InvariantCulture);
        }

        public DateTime EtaDate()
        {
            if (!string.IsNullOrEmpty(ETAPickup) || !string.IsNullOrEmpty(ETADelivery))
            {
                if (!string.IsNullOrEmpty(ETAPickup) && string.IsNullOrEmpty(ETADelivery))
                {
                    return ParseTime(ETAPickup);
                }
                else if (!string.IsNullOrEmpty(ETADelivery) && string.IsNullOrEmpty(ETAPickup))
                {
                    return ParseTime(ETADelivery);
                }
                else if (!string.IsNullOrEmpty(ETAPickup) && !string.IsNullOrEmpty(ETADelivery))
                {
                    if (!string.IsNullOrEmpty(OriginLocationType) && OriginLocationType == "Customer Location")
                    {
                        return ParseTime(ETAPickup);
                    }
                    else if (!string.IsNullOrEmpty(DestinationLocationType) && DestinationLocationType == "Customer Location")
                    {
                        return ParseTime(ETADelivery);
                    }
                }
                return ParseTime(ETAPickup);
            }
            return DateTime.MaxValue;
        }

        public DateTime AppointmentDate()
        {
            if (!string.IsNullOrEmpty(DestinationAppointmentEnd))
            {
                return ParseTime(DestinationAppointmentEnd);
            }
            else if (!string.IsNullOrEmpty(DestinationAppointmentBegin))
            {
                return ParseTime(DestinationAppointmentBegin);
            }
            return DateTime.MaxValue;
        }

        public DateTime AppointmentDateBegin()
        {
            if (string.IsNullOrEmpty(DestinationAppointmentBegin))
            {
                return DateTime.MaxValue;
            }
            return ParseTime(DestinationAppointmentBegin);
        }

        public DateTime AppointmentDateRO()
        {
            if (!string.IsNullOrEmpty(OriginAppointmentBegin))
            {
                return ParseTime(OriginAppointmentBegin);
            }
            else if (!string.IsNullOrEmpty(DestinationAppointmentBegin))
            {
                return ParseTime(DestinationAppointmentBegin);
            }
            return DateTime.MaxValue;
        }

        public DateTime TourDate()
        {
            if (!string.IsNullOrEmpty(AppointmentTourDate))
            {
                return ParseTime(AppointmentTourDate);
            }
            return DateTime.MaxValue;
        }

        private bool GetDataDamageStatus()
        {
            var str = false;

            if (this.ConvenienceMove.HasValue)
            {
                str = this.ConvenienceMove.Value;
            }

            if (!str && !string.IsNullOrEmpty(DelFacilityUseTypeID) && DelFacilityUseTypeID.Equals(CY_FACILITY_ID))
            {
                return true;
            }
            return false;
        }

        private bool CheckTrippedIdVisibility()
        {
            if (!CodeUtils.IsDriverContiguous && TripNo != null && MoveStatus != STATUS_COMPLETED)
            {
                return true;
            }
            return false;
        }

        public bool IsOnGoingWithoutPreStart()
        {
            if (OnGoing && StatusEventOA != PRE_START && MoveStatus != STATUS_ERROR)
            {
                return true;
            }
            return false;
        }

        public bool IsTrailer(string containerType, string equipment)
        {
            var str = false;
            if (!string.IsNullOrEmpty(containerType))
            {
                str = (containerType == "TRL") && (equipment.Length >= 2);
            }
            return str;
        }

        public static string GetDateRangeForAppoinment(string aDateTime, string bDateTime)
        {
            string dateRangeStr = string.Empty;

            try
            {
                DateTime aDate = ParseTime(aDateTime);
                DateTime bDate = ParseTime(bDateTime);
                if (aDate.CompareTo(bDate) == 0)
                {
                    dateRangeStr = aDateTime;
                }
                else if (aDate.Date.CompareTo(bDate.Date) == 0)
                {
                    dateRangeStr = string.Format("{0} {1} - {2} ", aDate.Date.ToString("MM/dd/yyyy"), aDate.ToString("HH:mm"), bDate.ToString("HH:mm"));
                }
                else
                {
                    dateRangeStr = aDateTime + " - " + Environment.NewLine + bDateTime;
                }

            }
            catch (Exception)
            {
            }

            return dateRangeStr;
        }
    }
}
