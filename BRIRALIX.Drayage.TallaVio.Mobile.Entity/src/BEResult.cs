using System.ComponentModel;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity.Constant;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Entity
{
	using System.Diagnostics;
	using System.Xml.Serialization;

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("SlSvcUtil", "5.0.61118.0")]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(BEPlan))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(BEObsalia))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(BEPayoutResult))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(BEDocument))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(BEDocumentTypeList))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(BEMoveDetail))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(BEWayBill))]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://BRIRALIX.Drayage.MobileService/")]
	public class BEResult : object, INotifyPropertyChanged {
		
		private bool executeInOrder;

		private bool isDriverScannerField;

		private bool manualAcceptReject;
		
		private System.Nullable<bool> isROUser;

		private int resultField;
		
		private string resultMessageField;
		
		private string resultMessageSpanishField;
		
		private bool viewRatesField;

        public bool IsCorrect
        {
            get
            {
                return this.Result == 0;
            }
        }
		
		public string activityCode { get; set; }

		/// <summary>
		/// What a call hands back beside the result code; not part of the service answer.
		/// </summary>
		public object ResultObject { get; set; }

		/// <summary>
		/// Result codes to compare with Result. Success is the code IsCorrect checks for.
		/// </summary>
		public static class ResultType {
			public const int Success = 0;
		}

		/// <summary>
		/// Result codes of the route-deviation (Obsalia) call; every code but Ok is an error.
		/// </summary>
		public enum ObsaliaResults {
			Ok = 0,
			Error_Email = 1,
			Error_DoExpor = 2,
			Error_ObsaliaSystem = 3,
			Error_ObsaliaCall = 4
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(Order=0)]
		public int Result {
			get {
				return this.resultField;
			}
			set {
				this.resultField = value;
				this.RaisePropertyChanged("Result");
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(Order=1)]
		public string ResultMessage {
			get {
				return this.resultMessageField;
			}
			set {
				this.resultMessageField = value;
				this.RaisePropertyChanged("ResultMessage");
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(Order=2)]
		public string ResultMessageSpanish {
			get {
				return this.resultMessageSpanishField;
			}
			set {
				this.resultMessageSpanishField = value;
				this.RaisePropertyChanged("ResultMessageSpanish");
			}
		}

		/// <remarks/>
		[XmlElementAttribute(Order=3)]
		public bool IsDriverScanner {
			get {
				return this.isDriverScannerField;
			}
			set {
				this.isDriverScannerField = value;
				this.RaisePropertyChanged("IsDriverScanner");
			}
		}

		/// <remarks/>
		[XmlElementAttribute(Order=4)]
		public bool ViewRates {
			get {
				return this.viewRatesField;
			}
			set {
				this.viewRatesField = value;
				this.RaisePropertyChanged("ViewRates");
			}
		}

        /// <remarks/>
        [XmlElementAttribute(Order= 5)]
		public bool ManualAcceptReject
		{
			get
			{
				return this.manualAcceptReject;
			}
			set
			{
				this.manualAcceptReject = value;
				this.RaisePropertyChanged("ManualAcceptReject");
			}
		}

        /// <remarks/>
        [XmlElementAttribute(Order=6)]
		public bool ExecuteInOrder {
			get {
				return this.executeInOrder;
			}
			set {
				this.executeInOrder = value;
				this.RaisePropertyChanged("ExecuteInOrder");
			}
		}

		/// <remarks/>
		[XmlElementAttribute(Order=7)]
		public System.Nullable<bool> IsROUser {
			get {
				return this.isROUser;
			}
			set {
				this.isROUser = value;
				this.RaisePropertyChanged("IsROUser");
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
