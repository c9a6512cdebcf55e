using System.CodeDom.Compiler;
using System.ComponentModel;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Entity
{
	using System.Diagnostics;
	using System.Xml.Serialization;

	/// <remarks/>
	[GeneratedCodeAttribute("SlSvcUtil", "5.0.61118.0")]
	[DebuggerStepThrough()]
	[XmlTypeAttribute(Namespace="http://BRIRALIX.Drayage.MobileService/")]
	public class BEAdditionalInformation : object, INotifyPropertyChanged {
		
		private string _chassisNumberComplete;

		private string _containerNumber;
		
		private string bolNumberField;
		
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
		
		private string externalMoveIdField;
		
		private string hazardousMaterialFlagField;
		
		private int moveIdField;
		
		private string parkingLocationField;
		
		private int pieceCountField;
		
		private string pieceCountUnitsField;
		
		private string pieceTypeCodeField;
		
		private string sealNumbersField;
		
		private string shipmentIdField;
		
		private int shipmentProIdField;
		
		private string shipmentValueCurrencyField;
		
		private string shipmentValueField;
		
		private string unitNumberField;
		
		private string unitPrefixField;
		
		private int weightField;
		
		private System.Nullable<bool> container_DamagedField;
		
		private System.Nullable<bool> chassis_DamagedField;

		private string _appVersion;

		private string _mobileOS;

		public string ContainerNumber
		{
			get
			{
				return _containerNumber;
			}
			set
			{
				_containerNumber = value;
				RaisePropertyChanged("ContainerNumber");
			}
		}

		public string ChassisNumberComplete
		{
			get
			{
				return _chassisNumberComplete;
			}
			set
			{
				_chassisNumberComplete = value;
				RaisePropertyChanged("ChassisNumberComplete");
			}
		}
		public void ParseContainerChassisNumber(string containerType)
		{
			if (!string.IsNullOrEmpty(_containerNumber))
			{
				if (containerType == "TRL")
				{
					UnitPrefix = "";
					UnitNumber = _containerNumber;
					CheckDigit = "";
				}
				else
				{
					UnitPrefix = _containerNumber?.Substring(0, System.Math.Min(4, _containerNumber.Length));
					UnitNumber = _containerNumber.Length > 4 ? _containerNumber.Substring(4, System.Math.Min(6, _containerNumber.Length - 4)) : "";

					if (_containerNumber?.Length == 11)
					{
						CheckDigit = _containerNumber?.Substring(10, 1);

					}
					else
					{
						UnitNumber = _containerNumber.Length > 4 ? _containerNumber.Substring(4, System.Math.Min(6, _containerNumber.Length - 4)) : "";
						CheckDigit = "";
					}
				}

			}
			else
			{
				//raising onm property changed for trailer intransit
				UnitPrefix = "";
				UnitNumber = "";
				CheckDigit = "";
			}

			if (!string.IsNullOrEmpty(_chassisNumberComplete))
				if (_chassisNumberComplete?.Length > 4)
				{
					ChassisPrefix = _chassisNumberComplete.Substring(0, 4);
					ChassisNumber = _chassisNumberComplete.Substring(4);
				}
				else
				{
					ChassisPrefix = "";
					ChassisNumber = "";
				}
			else
			{
				//raising onm property changed for trailer intransit
				ChassisPrefix = "";
				ChassisNumber = "";

			}
		}

		[XmlElementAttribute(Order=0)]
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
		[XmlElementAttribute(Order=1)]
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
		[XmlElementAttribute(Order=2)]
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
		[XmlElementAttribute(Order=3)]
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
		[XmlElementAttribute(Order=4)]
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
		[XmlElementAttribute(Order=5)]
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
		[XmlElementAttribute(Order=6)]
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
		[XmlElementAttribute(Order=7)]
		public int ShipmentProId {
			get {
				return this.shipmentProIdField;
			}
			set {
				this.shipmentProIdField = value;
				this.RaisePropertyChanged("ShipmentProId");
			}
		}
		
		/// <remarks/>
		[XmlElementAttribute(Order=8)]
		public int PieceCount {
			get {
				return this.pieceCountField;
			}
			set {
				this.pieceCountField = value;
				this.RaisePropertyChanged("PieceCount");
			}
		}
		
		/// <remarks/>
		[XmlElementAttribute(Order=9)]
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
		[XmlElementAttribute(Order=10)]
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
		[XmlElementAttribute(Order=11)]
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
		[XmlElementAttribute(Order=12)]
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
		[XmlElementAttribute(Order=13)]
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
		[XmlElementAttribute(Order=14)]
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
		[XmlElementAttribute(Order=15)]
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
		[XmlElementAttribute(Order=16)]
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
        [XmlElementAttribute(Order=17)]
		public string HazardousMaterialFlag {
			get {
				return this.hazardousMaterialFlagField;
			}
			set {
				this.hazardousMaterialFlagField = value;
				this.RaisePropertyChanged("HazardousMaterialFlag");
			}
		}
		
		/// <remarks/>
		[XmlElementAttribute(Order=18)]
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
		[XmlElementAttribute(Order=19)]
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
		[XmlElementAttribute(Order=20)]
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
		[XmlElementAttribute(Order=21)]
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
		[XmlElementAttribute(Order=22)]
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
		[XmlElementAttribute(Order=23)]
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
		[XmlElementAttribute(Order=24)]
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
		[XmlElementAttribute(Order=25)]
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
		[XmlElementAttribute(Order=26)]
		public string BolNumber {
			get {
				return this.bolNumberField;
			}
			set {
				this.bolNumberField = value;
				this.RaisePropertyChanged("BolNumber");
			}
		}
		
		/// <remarks/>
		[XmlElementAttribute(Order=27)]
		public string Container_Temp {
			get {
				return this.container_Temp;
			}
			set {
				this.container_Temp = value;
				this.RaisePropertyChanged("Container_Temp");
			}
		}

		/// <remarks/>
		[XmlElementAttribute(Order=28)]
		public string Container_Temp_Unit {
			get {
				return this.container_Temp_Unit;
			}
			set {
				this.container_Temp_Unit = value;
				this.RaisePropertyChanged("Container_Temp_Unit");
			}
		}
        
        /// <remarks/>
        [XmlElementAttribute(IsNullable=true, Order=29)]
		public System.Nullable<bool> Container_Damaged {
			get {
				return this.container_DamagedField;
			}
			set {
				this.container_DamagedField = value;
				this.RaisePropertyChanged("Container_Damaged");
			}
		}

		/// <remarks/>
		[XmlElementAttribute(IsNullable = true, Order = 30)]
		public System.Nullable<bool> Chassis_Damaged
		{
			get
			{
				return this.chassis_DamagedField;
			}
			set
			{
				this.chassis_DamagedField = value;
				this.RaisePropertyChanged("Chassis_Damaged");
			}
		}

		/// <remarks/>
		[XmlElementAttribute(Order=31)]
		public string AppVersion {
			get {
				return this._appVersion;
			}
			set {
				if ((this._appVersion != value)) {
					this._appVersion = value;
					this.RaisePropertyChanged("AppVersion");
				}
			}
		}
		
		/// <remarks/>
		[XmlElementAttribute(Order=32)]
		public string DeviceOS {
			get {
				return this._mobileOS;
			}
			set {
				if ((this._mobileOS != value)) {
					this._mobileOS = value;
					this.RaisePropertyChanged("DeviceOS");
				}
			}
		}
        
		/// <summary>
		/// Rail billing details of read-only users, sent with the container update; not part of
		/// the service contract.
		/// </summary>
		[XmlIgnore]
		public string Length { get; set; }

		[XmlIgnore]
		public string WeightUnit { get; set; }

		[XmlIgnore]
		public string CargoDescription { get; set; }

		[XmlIgnore]
		public string AdditionalReferenceIdentifier { get; set; }

		[XmlIgnore]
		public string VesselId { get; set; }

				public event PropertyChangedEventHandler PropertyChanged;
				
		protected void RaisePropertyChanged(string propertyName) {
			PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
			if ((propertyChanged != null)) {
				propertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
