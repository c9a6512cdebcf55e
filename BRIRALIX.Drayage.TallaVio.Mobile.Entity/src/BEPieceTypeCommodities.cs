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
	public class BEPieceTypeCommodities : object, INotifyPropertyChanged {
		
		private BECommodities[] commoditiesListField;
		
		private BEPieceType[] pieceTypeListField;
		
        public int PieceTypeCommoditiesId
        {
            get
            {
                return 1;
            }
            set
            {
            }
        }
        
        /// <remarks/>
        [XmlArrayAttribute(Order=0)]
		public BEPieceType[] PieceTypeList {
			get {
				return this.pieceTypeListField;
			}
			set {
				this.pieceTypeListField = value;
				this.RaisePropertyChanged("PieceTypeList");
			}
		}
		
		/// <remarks/>
		[XmlArrayAttribute(Order=1)]
		public BECommodities[] CommoditiesList {
			get {
				return this.commoditiesListField;
			}
			set {
				this.commoditiesListField = value;
				this.RaisePropertyChanged("CommoditiesList");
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
