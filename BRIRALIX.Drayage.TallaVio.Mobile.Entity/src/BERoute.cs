using System.ComponentModel;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Entity
{
	using System.Xml.Serialization;

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("SlSvcUtil", "5.0.61118.0")]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://BRIRALIX.Drayage.MobileService/")]
	public class BERoute : object, INotifyPropertyChanged {
		
		private System.DateTime dateCreatedField;

		private string descriptionField;
		
		private int destinationIdField;
		
		private string directionsSummaryField;
		
		private System.DateTime lastUpdateRoutePointField;
		
		private int maxHeightField;
		
		private string nameField;
		
		private int originIdField;
		
		private int routeIdField;


		private string rowStatusField;

		public string ExternalMoveId { get; set; }

		public string Downloaded { get; set; }

		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(Order=0)]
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
		[System.Xml.Serialization.XmlElementAttribute(Order=1)]
		public string Name {
			get {
				return this.nameField;
			}
			set {
				this.nameField = value;
				this.RaisePropertyChanged("Name");
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(Order=2)]
		public string Description {
			get {
				return this.descriptionField;
			}
			set {
				this.descriptionField = value;
				this.RaisePropertyChanged("Description");
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(Order=3)]
		public string DirectionsSummary {
			get {
				return this.directionsSummaryField;
			}
			set {
				this.directionsSummaryField = value;
				this.RaisePropertyChanged("DirectionsSummary");
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(Order=4)]
		public int MaxHeight {
			get {
				return this.maxHeightField;
			}
			set {
				this.maxHeightField = value;
				this.RaisePropertyChanged("MaxHeight");
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(Order=5)]
		public int OriginId {
			get {
				return this.originIdField;
			}
			set {
				this.originIdField = value;
				this.RaisePropertyChanged("OriginId");
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(Order=6)]
		public int DestinationId {
			get {
				return this.destinationIdField;
			}
			set {
				this.destinationIdField = value;
				this.RaisePropertyChanged("DestinationId");
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(Order=7)]
		public string RowStatus {
			get {
				return this.rowStatusField;
			}
			set {
				this.rowStatusField = value;
				this.RaisePropertyChanged("RowStatus");
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(Order=8)]
		public System.DateTime DateCreated {
			get {
				return this.dateCreatedField;
			}
			set {
				this.dateCreatedField = value;
				this.RaisePropertyChanged("DateCreated");
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(Order=9)]
		public System.DateTime LastUpdateRoutePoint {
			get {
				return this.lastUpdateRoutePointField;
			}
			set {
				this.lastUpdateRoutePointField = value;
				this.RaisePropertyChanged("LastUpdateRoutePoint");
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
