namespace BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.WebServices {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class WSMobileServiceSoapClient : System.ServiceModel.ClientBase<WSMobileServiceSoap>, WSMobileServiceSoap {
        private System.Threading.SendOrPostCallback onVerifyTheDriversAuthenticationCompletedDelegate;
        private System.Threading.SendOrPostCallback onRetrieveTheOrdersInformationCompletedDelegate;
        private System.Threading.SendOrPostCallback onGetMoveDetailCompletedDelegate;
        private System.Threading.SendOrPostCallback onSendTheArrivalDepartureCompletedDelegate;
        private System.Threading.SendOrPostCallback onSaveTheCurrentLatitudeLongitudeCompletedDelegate;
        private System.Threading.SendOrPostCallback onSendTheUpdatedStatusForAnOrderCompletedDelegate;
        private System.Threading.SendOrPostCallback onSendRailBillingCompletedDelegate;
        private System.Threading.SendOrPostCallback onSendAdditionalInformationForAnOrderCompletedDelegate;
        private System.Threading.SendOrPostCallback onGetPayoutCompletedDelegate;
        private System.Threading.SendOrPostCallback onStartMoveCompletedDelegate;
        private System.Threading.SendOrPostCallback onStopMoveCompletedDelegate;
        private System.Threading.SendOrPostCallback onFinishMoveCompletedDelegate;
        private System.Threading.SendOrPostCallback onFacilityDataMigrationProcessCompletedDelegate;
        private System.Threading.SendOrPostCallback onGetFacilitiesCompletedDelegate;
        private System.Threading.SendOrPostCallback onGetPieceTypeAndCommoditiesCompletedDelegate;
        private System.Threading.SendOrPostCallback onGetListRoutesCompletedDelegate;
        private System.Threading.SendOrPostCallback onGetListDetailsRoutesCompletedDelegate;
        private System.Threading.SendOrPostCallback onGetLocationDriverCompletedDelegate;
        private System.Threading.SendOrPostCallback onGetAddressLocationCompletedDelegate;
        private System.Threading.SendOrPostCallback onGetDistanceLocationCompletedDelegate;
        private System.Threading.SendOrPostCallback onAutoImportRailBillInformationCompletedDelegate;
        private System.Threading.SendOrPostCallback onSetRouteCompletedDelegate;
        private System.Threading.SendOrPostCallback onSendDigitalizedDocumentCompletedDelegate;
        private System.Threading.SendOrPostCallback onSendDigitalizedDocumentForIosCompletedDelegate;
        private System.Threading.SendOrPostCallback onIndexDocumentCompletedDelegate;
        private System.Threading.SendOrPostCallback onGetDocumentTypesCompletedDelegate;
        private System.Threading.SendOrPostCallback onSendMergedPDFToCMCompletedDelegate;
        private System.Threading.SendOrPostCallback onGetRequiredDocumentsCompletedDelegate;
        private System.Threading.SendOrPostCallback onGetDocumentFromCMCompletedDelegate;
        private System.Threading.SendOrPostCallback onGetLoadDataCompletedDelegate;
        private System.Threading.SendOrPostCallback onVerifyDriverTimeOutCompletedDelegate;
        private System.Threading.SendOrPostCallback onSendDeviationAlertEmailCompletedDelegate;
        private System.Threading.SendOrPostCallback onRetrieveIndividualMoveAndLogItCompletedDelegate;
        private System.Threading.SendOrPostCallback onReceiveDeviationDriverCompletedDelegate;
        private System.Threading.SendOrPostCallback onGetRailBillConfirmationCompletedDelegate;
        private System.Threading.SendOrPostCallback onGetBillOfLadingCompletedDelegate;
        private System.Threading.SendOrPostCallback onGetBillOfLading_From_UIHS004CompletedDelegate;
        private System.Threading.SendOrPostCallback onCloseCompletedDelegate;
        private System.Threading.SendOrPostCallback onOpenCompletedDelegate;
        private System.ServiceModel.ClientBase<WSMobileServiceSoap>.BeginOperationDelegate onBeginVerifyTheDriversAuthenticationDelegate;
        private System.ServiceModel.ClientBase<WSMobileServiceSoap>.EndOperationDelegate onEndVerifyTheDriversAuthenticationDelegate;
        private System.ServiceModel.ClientBase<WSMobileServiceSoap>.BeginOperationDelegate onBeginRetrieveTheOrdersInformationDelegate;
        private System.ServiceModel.ClientBase<WSMobileServiceSoap>.EndOperationDelegate onEndRetrieveTheOrdersInformationDelegate;
        private System.ServiceModel.ClientBase<WSMobileServiceSoap>.BeginOperationDelegate onBeginGetMoveDetailDelegate;
        private System.ServiceModel.ClientBase<WSMobileServiceSoap>.EndOperationDelegate onEndGetMoveDetailDelegate;
        private System.ServiceModel.ClientBase<WSMobileServiceSoap>.BeginOperationDelegate onBeginSendTheArrivalDepartureDelegate;
        private System.ServiceModel.ClientBase<WSMobileServiceSoap>.EndOperationDelegate onEndSendTheArrivalDepartureDelegate;
        private System.ServiceModel.ClientBase<WSMobileServiceSoap>.BeginOperationDelegate onBeginSaveTheCurrentLatitudeLongitudeDelegate;
        private System.ServiceModel.ClientBase<WSMobileServiceSoap>.EndOperationDelegate onEndSaveTheCurrentLatitudeLongitudeDelegate;
        private System.ServiceModel.ClientBase<WSMobileServiceSoap>.BeginOperationDelegate onBeginSendTheUpdatedStatusForAnOrderDelegate;
        private System.ServiceModel.ClientBase<WSMobileServiceSoap>.EndOperationDelegate onEndSendTheUpdatedStatusForAnOrderDelegate;
        private System.ServiceModel.ClientBase<WSMobileServiceSoap>.BeginOperationDelegate onBeginSendRailBillingDelegate;
        private System.ServiceModel.ClientBase<WSMobileServiceSoap>.EndOperationDelegate onEndSendRailBillingDelegate;
        private System.ServiceModel.ClientBase<WSMobileServiceSoap>.BeginOperationDelegate onBeginSendAdditionalInformationForAnOrderDelegate;
        private System.ServiceModel.ClientBase<WSMobileServiceSoap>.EndOperationDelegate onEndSendAdditionalInformationForAnOrderDelegate;
        private System.ServiceModel.ClientBase<WSMobileServiceSoap>.BeginOperationDelegate onBeginGetPayoutDelegate;
        private System.ServiceModel.ClientBase<WSMobileServiceSoap>.EndOperationDelegate onEndGetPayoutDelegate;
        private System.ServiceModel.ClientBase<WSMobileServiceSoap>.BeginOperationDelegate onBeginStartMoveDelegate;
        private System.ServiceModel.ClientBase<WSMobileServiceSoap>.EndOperationDelegate onEndStartMoveDelegate;
        private System.ServiceModel.ClientBase<WSMobileServiceSoap>.BeginOperationDelegate onBeginStopMoveDelegate;
        private System.ServiceModel.ClientBase<WSMobileServiceSoap>.EndOperationDelegate onEndStopMoveDelegate;
        private System.ServiceModel.ClientBase<WSMobileServiceSoap>.BeginOperationDelegate onBeginFinishMoveDelegate;
        private System.ServiceModel.ClientBase<WSMobileServiceSoap>.EndOperationDelegate onEndFinishMoveDelegate;
        private System.ServiceModel.ClientBase<WSMobileServiceSoap>.BeginOperationDelegate onBeginFacilityDataMigrationProcessDelegate;
        private System.ServiceModel.ClientBase<WSMobileServiceSoap>.EndOperationDelegate onEndFacilityDataMigrationProcessDelegate;
        private System.ServiceModel.ClientBase<WSMobileServiceSoap>.BeginOperationDelegate onBeginGetFacilitiesDelegate;
        private System.ServiceModel.ClientBase<WSMobileServiceSoap>.EndOperationDelegate onEndGetFacilitiesDelegate;
        private System.ServiceModel.ClientBase<WSMobileServiceSoap>.BeginOperationDelegate onBeginGetPieceTypeAndCommoditiesDelegate;
        private System.ServiceModel.ClientBase<WSMobileServiceSoap>.EndOperationDelegate onEndGetPieceTypeAndCommoditiesDelegate;
        private System.ServiceModel.ClientBase<WSMobileServiceSoap>.BeginOperationDelegate onBeginGetListRoutesDelegate;
        private System.ServiceModel.ClientBase<WSMobileServiceSoap>.EndOperationDelegate onEndGetListRoutesDelegate;
        private System.ServiceModel.ClientBase<WSMobileServiceSoap>.BeginOperationDelegate onBeginGetListDetailsRoutesDelegate;
        private System.ServiceModel.ClientBase<WSMobileServiceSoap>.EndOperationDelegate onEndGetListDetailsRoutesDelegate;
        private System.ServiceModel.ClientBase<WSMobileServiceSoap>.BeginOperationDelegate onBeginGetLocationDriverDelegate;
        private System.ServiceModel.ClientBase<WSMobileServiceSoap>.EndOperationDelegate onEndGetLocationDriverDelegate;
        private System.ServiceModel.ClientBase<WSMobileServiceSoap>.BeginOperationDelegate onBeginGetAddressLocationDelegate;
        private System.ServiceModel.ClientBase<WSMobileServiceSoap>.EndOperationDelegate onEndGetAddressLocationDelegate;
        private System.ServiceModel.ClientBase<WSMobileServiceSoap>.BeginOperationDelegate onBeginGetDistanceLocationDelegate;
        private System.ServiceModel.ClientBase<WSMobileServiceSoap>.EndOperationDelegate onEndGetDistanceLocationDelegate;
        private System.ServiceModel.ClientBase<WSMobileServiceSoap>.BeginOperationDelegate onBeginAutoImportRailBillInformationDelegate;
        private System.ServiceModel.ClientBase<WSMobileServiceSoap>.EndOperationDelegate onEndAutoImportRailBillInformationDelegate;
        private System.ServiceModel.ClientBase<WSMobileServiceSoap>.BeginOperationDelegate onBeginSetRouteDelegate;
        private System.ServiceModel.ClientBase<WSMobileServiceSoap>.EndOperationDelegate onEndSetRouteDelegate;
        private System.ServiceModel.ClientBase<WSMobileServiceSoap>.BeginOperationDelegate onBeginSendDigitalizedDocumentDelegate;
        private System.ServiceModel.ClientBase<WSMobileServiceSoap>.EndOperationDelegate onEndSendDigitalizedDocumentDelegate;
        private System.ServiceModel.ClientBase<WSMobileServiceSoap>.BeginOperationDelegate onBeginSendDigitalizedDocumentForIosDelegate;
        private System.ServiceModel.ClientBase<WSMobileServiceSoap>.EndOperationDelegate onEndSendDigitalizedDocumentForIosDelegate;
        private System.ServiceModel.ClientBase<WSMobileServiceSoap>.BeginOperationDelegate onBeginIndexDocumentDelegate;
        private System.ServiceModel.ClientBase<WSMobileServiceSoap>.EndOperationDelegate onEndIndexDocumentDelegate;
        private System.ServiceModel.ClientBase<WSMobileServiceSoap>.BeginOperationDelegate onBeginGetDocumentTypesDelegate;
        private System.ServiceModel.ClientBase<WSMobileServiceSoap>.EndOperationDelegate onEndGetDocumentTypesDelegate;
        private System.ServiceModel.ClientBase<WSMobileServiceSoap>.BeginOperationDelegate onBeginSendMergedPDFToCMDelegate;
        private System.ServiceModel.ClientBase<WSMobileServiceSoap>.EndOperationDelegate onEndSendMergedPDFToCMDelegate;
        private System.ServiceModel.ClientBase<WSMobileServiceSoap>.BeginOperationDelegate onBeginGetRequiredDocumentsDelegate;
        private System.ServiceModel.ClientBase<WSMobileServiceSoap>.EndOperationDelegate onEndGetRequiredDocumentsDelegate;
        private System.ServiceModel.ClientBase<WSMobileServiceSoap>.BeginOperationDelegate onBeginGetDocumentFromCMDelegate;
        private System.ServiceModel.ClientBase<WSMobileServiceSoap>.EndOperationDelegate onEndGetDocumentFromCMDelegate;
        private System.ServiceModel.ClientBase<WSMobileServiceSoap>.BeginOperationDelegate onBeginGetLoadDataDelegate;
        private System.ServiceModel.ClientBase<WSMobileServiceSoap>.EndOperationDelegate onEndGetLoadDataDelegate;
        private System.ServiceModel.ClientBase<WSMobileServiceSoap>.BeginOperationDelegate onBeginVerifyDriverTimeOutDelegate;
        private System.ServiceModel.ClientBase<WSMobileServiceSoap>.EndOperationDelegate onEndVerifyDriverTimeOutDelegate;
        private System.ServiceModel.ClientBase<WSMobileServiceSoap>.BeginOperationDelegate onBeginSendDeviationAlertEmailDelegate;
        private System.ServiceModel.ClientBase<WSMobileServiceSoap>.EndOperationDelegate onEndSendDeviationAlertEmailDelegate;
        private System.ServiceModel.ClientBase<WSMobileServiceSoap>.BeginOperationDelegate onBeginRetrieveIndividualMoveAndLogItDelegate;
        private System.ServiceModel.ClientBase<WSMobileServiceSoap>.EndOperationDelegate onEndRetrieveIndividualMoveAndLogItDelegate;
        private System.ServiceModel.ClientBase<WSMobileServiceSoap>.BeginOperationDelegate onBeginReceiveDeviationDriverDelegate;
        private System.ServiceModel.ClientBase<WSMobileServiceSoap>.EndOperationDelegate onEndReceiveDeviationDriverDelegate;
        private System.ServiceModel.ClientBase<WSMobileServiceSoap>.BeginOperationDelegate onBeginGetRailBillConfirmationDelegate;
        private System.ServiceModel.ClientBase<WSMobileServiceSoap>.EndOperationDelegate onEndGetRailBillConfirmationDelegate;
        private System.ServiceModel.ClientBase<WSMobileServiceSoap>.BeginOperationDelegate onBeginGetBillOfLadingDelegate;
        private System.ServiceModel.ClientBase<WSMobileServiceSoap>.EndOperationDelegate onEndGetBillOfLadingDelegate;
        private System.ServiceModel.ClientBase<WSMobileServiceSoap>.BeginOperationDelegate onBeginGetBillOfLading_From_UIHS004Delegate;
        private System.ServiceModel.ClientBase<WSMobileServiceSoap>.EndOperationDelegate onEndGetBillOfLading_From_UIHS004Delegate;
        private System.ServiceModel.ClientBase<WSMobileServiceSoap>.BeginOperationDelegate onBeginOpenDelegate;
        private System.ServiceModel.ClientBase<WSMobileServiceSoap>.EndOperationDelegate onEndOpenDelegate;
        private System.ServiceModel.ClientBase<WSMobileServiceSoap>.BeginOperationDelegate onBeginCloseDelegate;
        private System.ServiceModel.ClientBase<WSMobileServiceSoap>.EndOperationDelegate onEndCloseDelegate;

        public WSMobileServiceSoapClient() {
        }

        public WSMobileServiceSoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }

        public System.Net.CookieContainer CookieContainer {
            get {
                System.ServiceModel.Channels.IHttpCookieContainerManager httpCookieContainerManager = this.InnerChannel.GetProperty<System.ServiceModel.Channels.IHttpCookieContainerManager>();
                
                if ((httpCookieContainerManager != null)) {
                    return httpCookieContainerManager.CookieContainer;
                }
                else {
                    return null;
                }
            }
            set {
                System.ServiceModel.Channels.IHttpCookieContainerManager httpCookieContainerManager = this.InnerChannel.GetProperty<System.ServiceModel.Channels.IHttpCookieContainerManager>();
                
                if ((httpCookieContainerManager != null)) {
                    httpCookieContainerManager.CookieContainer = value;
                }
                else {
                    throw new System.InvalidOperationException("Unable to set the CookieContainer. Please make sure the binding contains an HttpCookieContainerBindingElement.");
                }
            }
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult WSMobileServiceSoap.BeginVerifyTheDriversAuthentication(string username, string password, string IMEI, string dateTime, string timeZone, double latitude, double longitude, string version, string vAccuracy, string vProvider, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginVerifyTheDriversAuthentication(username, password, IMEI, dateTime, timeZone, latitude, longitude, version, vAccuracy, vProvider, callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEResult WSMobileServiceSoap.EndVerifyTheDriversAuthentication(System.IAsyncResult result) {
            return base.Channel.EndVerifyTheDriversAuthentication(result);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult WSMobileServiceSoap.BeginRetrieveTheOrdersInformation(string username, string password, double latitude, double longitude, string pDate, string Timezone, string vAccuracy, string vProvider, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginRetrieveTheOrdersInformation(username, password, latitude, longitude, pDate, Timezone, vAccuracy, vProvider, callback, asyncState);
        }
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEPlan WSMobileServiceSoap.EndRetrieveTheOrdersInformation(System.IAsyncResult result) {
            return base.Channel.EndRetrieveTheOrdersInformation(result);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult WSMobileServiceSoap.BeginGetMoveDetail(string username, string password, double latitude, double longitude, string pDate, string Timezone, string vAccuracy, string vProvider, string ExternalMoveId, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetMoveDetail(username, password, latitude, longitude, pDate, Timezone, vAccuracy, vProvider, ExternalMoveId, callback, asyncState);
        }
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEMoveDetail WSMobileServiceSoap.EndGetMoveDetail(System.IAsyncResult result) {
            return base.Channel.EndGetMoveDetail(result);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult WSMobileServiceSoap.BeginSendTheArrivalDeparture(string username, string password, BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEArrivalDeparture beArrivalDeparture, double latitude, double longitude, string vAccuracy, string vProvider, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSendTheArrivalDeparture(username, password, beArrivalDeparture, latitude, longitude, vAccuracy, vProvider, callback, asyncState);
        }
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEResult WSMobileServiceSoap.EndSendTheArrivalDeparture(System.IAsyncResult result) {
            return base.Channel.EndSendTheArrivalDeparture(result);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult WSMobileServiceSoap.BeginSaveTheCurrentLatitudeLongitude(string username, string password, double latitude, double longitude, string dateTime, string GMT, string vAccuracy, string vProvider, string proNumber, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSaveTheCurrentLatitudeLongitude(username, password, latitude, longitude, dateTime, GMT, vAccuracy, vProvider, proNumber, callback, asyncState);
        }
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEResult WSMobileServiceSoap.EndSaveTheCurrentLatitudeLongitude(System.IAsyncResult result) {
            return base.Channel.EndSaveTheCurrentLatitudeLongitude(result);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult WSMobileServiceSoap.BeginSendTheUpdatedStatusForAnOrder(string username, string password, BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEOrder beOrder, double latitude, double longitude, string vAccuracy, string vProvider, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSendTheUpdatedStatusForAnOrder(username, password, beOrder, latitude, longitude, vAccuracy, vProvider, callback, asyncState);
        }
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEResult WSMobileServiceSoap.EndSendTheUpdatedStatusForAnOrder(System.IAsyncResult result) {
            return base.Channel.EndSendTheUpdatedStatusForAnOrder(result);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult WSMobileServiceSoap.BeginSendRailBilling(string username, string password, BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEAdditionalInformation beAdditionalInformation, double latitude, double longitude, string pDate, string Timezone, string vAccuracy, string vProvider, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSendRailBilling(username, password, beAdditionalInformation, latitude, longitude, pDate, Timezone, vAccuracy, vProvider, callback, asyncState);
        }
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEResult WSMobileServiceSoap.EndSendRailBilling(System.IAsyncResult result) {
            return base.Channel.EndSendRailBilling(result);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult WSMobileServiceSoap.BeginSendAdditionalInformationForAnOrder(string username, string password, BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEAdditionalInformation beAdditionalInformation, double latitude, double longitude, string pDate, string Timezone, string vAccuracy, string vProvider, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSendAdditionalInformationForAnOrder(username, password, beAdditionalInformation, latitude, longitude, pDate, Timezone, vAccuracy, vProvider, callback, asyncState);
        }
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEResult WSMobileServiceSoap.EndSendAdditionalInformationForAnOrder(System.IAsyncResult result) {
            return base.Channel.EndSendAdditionalInformationForAnOrder(result);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult WSMobileServiceSoap.BeginGetPayout(string username, string password, string ExternalMoveId, double latitude, double longitude, string pDate, string Timezone, string vAccuracy, string vProvider, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetPayout(username, password, ExternalMoveId, latitude, longitude, pDate, Timezone, vAccuracy, vProvider, callback, asyncState);
        }
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEPayoutResult WSMobileServiceSoap.EndGetPayout(System.IAsyncResult result) {
            return base.Channel.EndGetPayout(result);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult WSMobileServiceSoap.BeginStartMove(string pExternalMoveId, string pFecha, string Timezone, string username, string password, double latitude, double longitude, string vAccuracy, string vProvider, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginStartMove(pExternalMoveId, pFecha, Timezone, username, password, latitude, longitude, vAccuracy, vProvider, callback, asyncState);
        }
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEResult WSMobileServiceSoap.EndStartMove(System.IAsyncResult result) {
            return base.Channel.EndStartMove(result);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult WSMobileServiceSoap.BeginStopMove(string pExternalMoveId, int pMoveId, string pFecha, string Timezone, string username, string password, double latitude, double longitude, string vAccuracy, string vProvider, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginStopMove(pExternalMoveId, pMoveId, pFecha, Timezone, username, password, latitude, longitude, vAccuracy, vProvider, callback, asyncState);
        }
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEResult WSMobileServiceSoap.EndStopMove(System.IAsyncResult result) {
            return base.Channel.EndStopMove(result);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult WSMobileServiceSoap.BeginFinishMove(string pExternalMoveId, int pMoveId, string pFecha, string Timezone, string username, string password, double latitude, double longitude, string vAccuracy, string vProvider, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginFinishMove(pExternalMoveId, pMoveId, pFecha, Timezone, username, password, latitude, longitude, vAccuracy, vProvider, callback, asyncState);
        }
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEResult WSMobileServiceSoap.EndFinishMove(System.IAsyncResult result) {
            return base.Channel.EndFinishMove(result);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult WSMobileServiceSoap.BeginFacilityDataMigrationProcess(System.DateTime pFecha, int pCodigoInicio, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginFacilityDataMigrationProcess(pFecha, pCodigoInicio, callback, asyncState);
        }
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEResult WSMobileServiceSoap.EndFacilityDataMigrationProcess(System.IAsyncResult result) {
            return base.Channel.EndFacilityDataMigrationProcess(result);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult WSMobileServiceSoap.BeginGetFacilities(System.DateTime pFecha, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetFacilities(pFecha, callback, asyncState);
        }
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEResult WSMobileServiceSoap.EndGetFacilities(System.IAsyncResult result) {
            return base.Channel.EndGetFacilities(result);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult WSMobileServiceSoap.BeginGetPieceTypeAndCommodities(System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetPieceTypeAndCommodities(callback, asyncState);
        }
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEPieceTypeCommodities WSMobileServiceSoap.EndGetPieceTypeAndCommodities(System.IAsyncResult result) {
            return base.Channel.EndGetPieceTypeAndCommodities(result);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult WSMobileServiceSoap.BeginGetLocationDriver(string Driver, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetLocationDriver(Driver, callback, asyncState);
        }
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        string WSMobileServiceSoap.EndGetLocationDriver(System.IAsyncResult result) {
            return base.Channel.EndGetLocationDriver(result);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult WSMobileServiceSoap.BeginGetAddressLocation(double pLatitude, double pLongitude, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetAddressLocation(pLatitude, pLongitude, callback, asyncState);
        }
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        string WSMobileServiceSoap.EndGetAddressLocation(System.IAsyncResult result) {
            return base.Channel.EndGetAddressLocation(result);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult WSMobileServiceSoap.BeginGetDistanceLocation(string Driver, double pLatitude, double pLongitude, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetDistanceLocation(Driver, pLatitude, pLongitude, callback, asyncState);
        }
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        string WSMobileServiceSoap.EndGetDistanceLocation(System.IAsyncResult result) {
            return base.Channel.EndGetDistanceLocation(result);
        }
    }
}
