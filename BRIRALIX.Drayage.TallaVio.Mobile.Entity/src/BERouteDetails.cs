using System.ComponentModel;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Entity
{
	using System.Xml.Serialization;

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("SlSvcUtil", "5.0.61118.0")]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://BRIRALIX.Drayage.MobileService/")]
	public class BERouteDetails : object, INotifyPropertyChanged {
		
		public int GroupType {get;set;}

		private decimal angleDirectionField;
		
		private decimal distanceField;
		
		private string isWaypointField;
		
		private decimal latitudeField;
		
		private decimal longitudeField;
		
		private int orderField;
		
		private int routeIdField;

		private int routePointIdField;

		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(Order=0)]
		public int RoutePointId {
			get {
				return this.routePointIdField;
			}
			set {
				this.routePointIdField = value;
				this.RaisePropertyChanged("RoutePointId");
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(Order=1)]
		public decimal Latitude {
			get {
				return this.latitudeField;
			}
			set {
				this.latitudeField = value;
				this.RaisePropertyChanged("Latitude");
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(Order=2)]
		public decimal Longitude {
			get {
				return this.longitudeField;
			}
			set {
				this.longitudeField = value;
				this.RaisePropertyChanged("Longitude");
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(Order=3)]
		public int Order {
			get {
				return this.orderField;
			}
			set {
				this.orderField = value;
				this.RaisePropertyChanged("Order");
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(Order=4)]
		public string IsWaypoint {
			get {
				return this.isWaypointField;
			}
			set {
				this.isWaypointField = value;
				this.RaisePropertyChanged("IsWaypoint");
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(Order=5)]
		public int RouteId {
			get {
				return this.routeIdField;
			}
			set {
				this.routeIdField = value;
				this.RaisePropertyChanged("RouteId");
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(Order=6)]
		public decimal Distance {
			get {
				return this.distanceField;
			}
			set {
				this.distanceField = value;
				this.RaisePropertyChanged("Distance");
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(Order=7)]
		public decimal AngleDirection {
			get {
				return this.angleDirectionField;
			}
			set {
				this.angleDirectionField = value;
				this.RaisePropertyChanged("AngleDirection");
			}
		}

		public event PropertyChangedEventHandler PropertyChanged;
				
		protected void RaisePropertyChanged(string propertyName) {
			PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
			if ((propertyChanged != null)) {
				propertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
