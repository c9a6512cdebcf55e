namespace BRIRALIX.Drayage.TallaVio.Mobile.Entity {
    
    // The wrapped message pair of the SendDigitalizedDocumentForIos operation of WSMobileServiceSoap.
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="SendDigitalizedDocumentForIos", WrapperNamespace="http://BRIRALIX.Drayage.MobileService/", IsWrapped=true)]
    public partial class SendDigitalizedDocumentForIosRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://BRIRALIX.Drayage.MobileService/", Order=0)]
        public string username;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://BRIRALIX.Drayage.MobileService/", Order=1)]
        public string password;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://BRIRALIX.Drayage.MobileService/", Order=2)]
        public string externalMoveId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://BRIRALIX.Drayage.MobileService/", Order=3)]
        public string docType;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://BRIRALIX.Drayage.MobileService/", Order=4)]
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] content;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://BRIRALIX.Drayage.MobileService/", Order=5)]
        public string pageNumber;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://BRIRALIX.Drayage.MobileService/", Order=6)]
        public string fileFormat;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://BRIRALIX.Drayage.MobileService/", Order=7)]
        public double latitude;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://BRIRALIX.Drayage.MobileService/", Order=8)]
        public double longitude;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://BRIRALIX.Drayage.MobileService/", Order=9)]
        public string vAccuracy;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://BRIRALIX.Drayage.MobileService/", Order=10)]
        public string vProvider;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="SendDigitalizedDocumentForIosResponse", WrapperNamespace="http://BRIRALIX.Drayage.MobileService/", IsWrapped=true)]
    public partial class SendDigitalizedDocumentForIosResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://BRIRALIX.Drayage.MobileService/", Order=0)]
        public BEResult SendDigitalizedDocumentForIosResult;
    }
}
