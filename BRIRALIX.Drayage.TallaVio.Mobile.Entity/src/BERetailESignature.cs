using System.CodeDom.Compiler;
using System.ComponentModel;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Entity
{
	using System.Diagnostics;
	using System.Xml.Serialization;

	/// <summary>
	/// <para> BUSINESS ENTITY FOR A RetailESign </para>
	/// <para> version 1.0.0</para>
	/// </summary>
	[GeneratedCodeAttribute("SlSvcUtil", "5.0.61118.0")]
	[DebuggerStepThrough()]
	[XmlTypeAttribute(Namespace="http://BRIRALIX.Drayage.MobileService/")]
	public class BERetailESignature : object, INotifyPropertyChanged {
		
		private bool _isDetentionSigned;
		
		private bool _isDetentionButtonVisible;

		private string _moveId;

		public int RetailESignatureId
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
        [XmlElementAttribute(Order= 0)]
		public string MoveId
		{
			get
			{
				return this._moveId;
			}
			set
			{
				this._moveId = value;
				this.RaisePropertyChanged("MoveId");
			}
		}


        /// <remarks/>
        [XmlElementAttribute(Order= 1)]
		public bool IsDetentionSigned {
			get {
				return this._isDetentionSigned;
			}
			set {
				this._isDetentionSigned = value;
				this.RaisePropertyChanged("IsDetentionSigned");
			}
		}

        /// <remarks/>
        [XmlElementAttribute(Order= 2)]
		public bool IsDetentionButtonVisible {
			get {
				return this._isDetentionButtonVisible;
			}
			set {
				this._isDetentionButtonVisible = value;
				this.RaisePropertyChanged("IsDetentionButtonVisible");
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
