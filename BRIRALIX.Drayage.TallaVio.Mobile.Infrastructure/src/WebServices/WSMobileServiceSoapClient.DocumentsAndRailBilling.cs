/*
 * Runs the mobile service operations on this WCF client as event-based asynchronous calls: driver
 * time-out check, move retrieval with location logging, rail bill lookup and import, document
 * upload and lookup, load data and bill of lading. Each public XxxAsync method creates three
 * delegates on first use and caches them. It then passes them to ClientBase.InvokeAsync, along
 * with its arguments packed into an object array. The begin handler unpacks that array by position
 * and starts the contract's Begin call, and the end handler wraps the typed reply in a one-element
 * array. The completion handler, posted back through the caller's synchronization context, raises
 * the matching Completed event. The array order written in XxxAsync must match the indexes read in
 * OnBeginXxx.
 */
namespace BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.WebServices {
    using System;
    
    
    public partial class WSMobileServiceSoapClient : System.ServiceModel.ClientBase<WSMobileServiceSoap>, WSMobileServiceSoap {
        
        /// <summary>
        /// Passes a null userState, so completion handlers cannot tell overlapping
        /// VerifyDriverTimeOut calls apart by their state.
        /// </summary>
        public void VerifyDriverTimeOutAsync(int pDifferenceTime, string pTypeTime) {
            this.VerifyDriverTimeOutAsync(pDifferenceTime, pTypeTime, null);
        }
        
        /// <summary>
        /// Returns at once without waiting for the reply. The result comes back through
        /// OnVerifyDriverTimeOutCompleted, which InvokeAsync posts on the synchronization context
        /// it captures during this call, usually the UI thread.
        /// </summary>
        public void VerifyDriverTimeOutAsync(int pDifferenceTime, string pTypeTime, object userState) {
            // Each of the three delegates is built only when its field is still null and is then
            // kept on the instance, so every later call reuses the same delegate objects.
            if ((this.onBeginVerifyDriverTimeOutDelegate == null)) {
                this.onBeginVerifyDriverTimeOutDelegate = new BeginOperationDelegate(this.OnBeginVerifyDriverTimeOut);
            }
            if ((this.onEndVerifyDriverTimeOutDelegate == null)) {
                this.onEndVerifyDriverTimeOutDelegate = new EndOperationDelegate(this.OnEndVerifyDriverTimeOut);
            }
            if ((this.onVerifyDriverTimeOutCompletedDelegate == null)) {
                this.onVerifyDriverTimeOutCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnVerifyDriverTimeOutCompleted);
            }
            // The begin delegate receives this array as its inValues, so the element order here is
            // the only link between argument names and positions: pDifferenceTime goes in slot 0
            // as a boxed int and pTypeTime in slot 1.
            base.InvokeAsync(this.onBeginVerifyDriverTimeOutDelegate, new object[] {
                        pDifferenceTime,
                        pTypeTime}, this.onEndVerifyDriverTimeOutDelegate, this.onVerifyDriverTimeOutCompletedDelegate, userState);
        }
        
        /// <summary>
        /// InvokeAsync runs this when the operation starts. It unpacks the argument array by fixed
        /// position and starts the SOAP call, passing InvokeAsync's callback and state through
        /// unchanged so the end handler runs when the reply arrives.
        /// </summary>
        private System.IAsyncResult OnBeginRetrieveIndividualMoveAndLogIt(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // Each cast must match the boxed type stored at that index. Latitude and longitude at
            // 1 and 2 unbox only from a boxed double, which RetrieveIndividualMoveAndLogItAsync
            // guarantees because its parameters are typed double.
            string username = ((string)(inValues[0]));
            double latitude = ((double)(inValues[1]));
            double longitude = ((double)(inValues[2]));
            string pDate = ((string)(inValues[3]));
            string Timezone = ((string)(inValues[4]));
            string vAccuracy = ((string)(inValues[5]));
            string vProvider = ((string)(inValues[6]));
            string externalMoveId = ((string)(inValues[7]));
            // The cast reaches the Begin method through the WSMobileServiceSoap contract this
            // client implements. The callback and asyncState must be passed on so that InvokeAsync
            // later receives the matching IAsyncResult.
            return ((WSMobileServiceSoap)(this)).BeginRetrieveIndividualMoveAndLogIt(username, latitude, longitude, pDate, Timezone, vAccuracy, vProvider, externalMoveId, callback, asyncState);
        }
        
        /// <summary>
        /// Finishes the call with the IAsyncResult from the begin step. A fault or communication
        /// error thrown by the End call is caught by InvokeAsync and delivered as the Error of the
        /// completion arguments, not thrown to the caller of the Async method.
        /// </summary>
        private object[] OnEndRetrieveIndividualMoveAndLogIt(System.IAsyncResult result) {
            BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEResult retVal = ((WSMobileServiceSoap)(this)).EndRetrieveIndividualMoveAndLogIt(result);
            // The BEResult is placed at index 0 of a one-element array, and that array becomes
            // e.Results in the completion handler.
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Posted through the captured synchronization context once the call ends. The state is the
        /// InvokeAsyncCompletedEventArgs that InvokeAsync built from the result array, the error,
        /// the cancellation flag and the user state.
        /// </summary>
        private void OnRetrieveIndividualMoveAndLogItCompleted(object state) {
            // With no subscribers the outcome, including any error, is dropped without notice.
            if ((this.RetrieveIndividualMoveAndLogItCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                // The four values from the generic arguments go into the constructor of the
                // operation-specific args type that subscribers receive.
                this.RetrieveIndividualMoveAndLogItCompleted(this, new BRIRALIX.Drayage.TallaVio.Mobile.Entity.RetrieveIndividualMoveAndLogItCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Uses a null userState and forwards the eight values in the same order.
        /// </summary>
        public void RetrieveIndividualMoveAndLogItAsync(string username, double latitude, double longitude, string pDate, string Timezone, string vAccuracy, string vProvider, string externalMoveId) {
            this.RetrieveIndividualMoveAndLogItAsync(username, latitude, longitude, pDate, Timezone, vAccuracy, vProvider, externalMoveId, null);
        }
        
        /// <summary>
        /// Packs the eight arguments in the order the begin handler reads them: username 0,
        /// latitude 1, longitude 2, pDate 3, Timezone 4, vAccuracy 5, vProvider 6, externalMoveId
        /// 7.
        /// </summary>
        public void RetrieveIndividualMoveAndLogItAsync(string username, double latitude, double longitude, string pDate, string Timezone, string vAccuracy, string vProvider, string externalMoveId, object userState) {
            // These fields are never cleared here, so one client instance keeps the same three
            // delegates for every RetrieveIndividualMoveAndLogIt call.
            if ((this.onBeginRetrieveIndividualMoveAndLogItDelegate == null)) {
                this.onBeginRetrieveIndividualMoveAndLogItDelegate = new BeginOperationDelegate(this.OnBeginRetrieveIndividualMoveAndLogIt);
            }
            if ((this.onEndRetrieveIndividualMoveAndLogItDelegate == null)) {
                this.onEndRetrieveIndividualMoveAndLogItDelegate = new EndOperationDelegate(this.OnEndRetrieveIndividualMoveAndLogIt);
            }
            if ((this.onRetrieveIndividualMoveAndLogItCompletedDelegate == null)) {
                this.onRetrieveIndividualMoveAndLogItCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnRetrieveIndividualMoveAndLogItCompleted);
            }
            // Example: RetrieveIndividualMoveAndLogItAsync("u", 10.5, -66.9, "d", "tz", "5", "p",
            // "m") builds {"u", 10.5, -66.9, "d", "tz", "5", "p", "m"}. The begin handler then
            // unboxes index 1 back to 10.5 and reads index 7 as "m".
            base.InvokeAsync(this.onBeginRetrieveIndividualMoveAndLogItDelegate, new object[] {
                        username,
                        latitude,
                        longitude,
                        pDate,
                        Timezone,
                        vAccuracy,
                        vProvider,
                        externalMoveId}, this.onEndRetrieveIndividualMoveAndLogItDelegate, this.onRetrieveIndividualMoveAndLogItCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Unpacks four strings in fixed order and starts the GetRailBillConfirmation call. Because
        /// every slot is a string, reordering them in GetRailBillConfirmationAsync would cause no
        /// cast failure and would send, for example, the container number as the shipment id.
        /// </summary>
        private System.IAsyncResult OnBeginGetRailBillConfirmation(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string externalMoveId = ((string)(inValues[0]));
            string shipmentId = ((string)(inValues[1]));
            string loadType = ((string)(inValues[2]));
            string containerNo = ((string)(inValues[3]));
            return ((WSMobileServiceSoap)(this)).BeginGetRailBillConfirmation(externalMoveId, shipmentId, loadType, containerNo, callback, asyncState);
        }
        
        /// <summary>
        /// The BEWayBill reply is the only element of the returned array.
        /// </summary>
        private object[] OnEndGetRailBillConfirmation(System.IAsyncResult result) {
            BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEWayBill retVal = ((WSMobileServiceSoap)(this)).EndGetRailBillConfirmation(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// When nothing subscribes to GetRailBillConfirmationCompleted, the waybill result is
        /// discarded.
        /// </summary>
        private void OnGetRailBillConfirmationCompleted(object state) {
            if ((this.GetRailBillConfirmationCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetRailBillConfirmationCompleted(this, new BRIRALIX.Drayage.TallaVio.Mobile.Entity.GetRailBillConfirmationCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Starts the rail bill lookup with a null userState.
        /// </summary>
        public void GetRailBillConfirmationAsync(string externalMoveId, string shipmentId, string loadType, string containerNo) {
            this.GetRailBillConfirmationAsync(externalMoveId, shipmentId, loadType, containerNo, null);
        }
        
        /// <summary>
        /// The order written here (externalMoveId, shipmentId, loadType, containerNo) is the order
        /// OnBeginGetRailBillConfirmation reads at indexes 0 to 3.
        /// </summary>
        public void GetRailBillConfirmationAsync(string externalMoveId, string shipmentId, string loadType, string containerNo, object userState) {
            if ((this.onBeginGetRailBillConfirmationDelegate == null)) {
                this.onBeginGetRailBillConfirmationDelegate = new BeginOperationDelegate(this.OnBeginGetRailBillConfirmation);
            }
            if ((this.onEndGetRailBillConfirmationDelegate == null)) {
                this.onEndGetRailBillConfirmationDelegate = new EndOperationDelegate(this.OnEndGetRailBillConfirmation);
            }
            if ((this.onGetRailBillConfirmationCompletedDelegate == null)) {
                this.onGetRailBillConfirmationCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetRailBillConfirmationCompleted);
            }
            base.InvokeAsync(this.onBeginGetRailBillConfirmationDelegate, new object[] {
                        externalMoveId,
                        shipmentId,
                        loadType,
                        containerNo}, this.onEndGetRailBillConfirmationDelegate, this.onGetRailBillConfirmationCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Index 2 holds a boxed DateTime. The unboxing cast succeeds because
        /// AutoImportRailBillInformationAsync takes waybillDate as System.DateTime, a value type
        /// that cannot arrive as null.
        /// </summary>
        private System.IAsyncResult OnBeginAutoImportRailBillInformation(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string WorkOrder = ((string)(inValues[0]));
            string WayBill = ((string)(inValues[1]));
            System.DateTime waybillDate = ((System.DateTime)(inValues[2]));
            string Reference = ((string)(inValues[3]));
            return ((WSMobileServiceSoap)(this)).BeginAutoImportRailBillInformation(WorkOrder, WayBill, waybillDate, Reference, callback, asyncState);
        }
        
        /// <summary>
        /// Errors from EndAutoImportRailBillInformation reach subscribers as e.Error in
        /// AutoImportRailBillInformationCompleted and never escape from
        /// AutoImportRailBillInformationAsync.
        /// </summary>
        private object[] OnEndAutoImportRailBillInformation(System.IAsyncResult result) {
            BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEResult retVal = ((WSMobileServiceSoap)(this)).EndAutoImportRailBillInformation(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Raises AutoImportRailBillInformationCompleted only when a handler is attached.
        /// </summary>
        private void OnAutoImportRailBillInformationCompleted(object state) {
            if ((this.AutoImportRailBillInformationCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.AutoImportRailBillInformationCompleted(this, new BRIRALIX.Drayage.TallaVio.Mobile.Entity.AutoImportRailBillInformationCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Uses a null userState. waybillDate is a value type, so later changes by the caller do
        /// not affect the request.
        /// </summary>
        public void AutoImportRailBillInformationAsync(string WorkOrder, string WayBill, System.DateTime waybillDate, string Reference) {
            this.AutoImportRailBillInformationAsync(WorkOrder, WayBill, waybillDate, Reference, null);
        }
        
        public void AutoImportRailBillInformationAsync(string WorkOrder, string WayBill, System.DateTime waybillDate, string Reference, object userState) {
            if ((this.onBeginAutoImportRailBillInformationDelegate == null)) {
                this.onBeginAutoImportRailBillInformationDelegate = new BeginOperationDelegate(this.OnBeginAutoImportRailBillInformation);
            }
            if ((this.onEndAutoImportRailBillInformationDelegate == null)) {
                this.onEndAutoImportRailBillInformationDelegate = new EndOperationDelegate(this.OnEndAutoImportRailBillInformation);
            }
            if ((this.onAutoImportRailBillInformationCompletedDelegate == null)) {
                this.onAutoImportRailBillInformationCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnAutoImportRailBillInformationCompleted);
            }
            // WorkOrder, WayBill, waybillDate and Reference go to indexes 0 through 3. The
            // DateTime is boxed into the array here and unboxed in
            // OnBeginAutoImportRailBillInformation.
            base.InvokeAsync(this.onBeginAutoImportRailBillInformationDelegate, new object[] {
                        WorkOrder,
                        WayBill,
                        waybillDate,
                        Reference}, this.onEndAutoImportRailBillInformationDelegate, this.onAutoImportRailBillInformationCompletedDelegate, userState);
        }
        
        /// <summary>
        /// The two doubles sit at indexes 4 and 5, between the four leading strings and the
        /// trailing vAccuracy and vProvider. Inserting a parameter before them shifts every later
        /// index, so the change must be made both here and in SendMergedPDFToCMAsync.
        /// </summary>
        private System.IAsyncResult OnBeginSendMergedPDFToCM(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string username = ((string)(inValues[0]));
            string docType = ((string)(inValues[1]));
            string moveId = ((string)(inValues[2]));
            string source = ((string)(inValues[3]));
            double latitude = ((double)(inValues[4]));
            double longitude = ((double)(inValues[5]));
            string vAccuracy = ((string)(inValues[6]));
            string vProvider = ((string)(inValues[7]));
            return ((WSMobileServiceSoap)(this)).BeginSendMergedPDFToCM(username, docType, moveId, source, latitude, longitude, vAccuracy, vProvider, callback, asyncState);
        }
        
        /// <summary>
        /// Wraps the BEResult reply as the single element of e.Results.
        /// </summary>
        private object[] OnEndSendMergedPDFToCM(System.IAsyncResult result) {
            BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEResult retVal = ((WSMobileServiceSoap)(this)).EndSendMergedPDFToCM(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Raises SendMergedPDFToCMCompleted on the captured context, but only when someone has
        /// subscribed.
        /// </summary>
        private void OnSendMergedPDFToCMCompleted(object state) {
            if ((this.SendMergedPDFToCMCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.SendMergedPDFToCMCompleted(this, new BRIRALIX.Drayage.TallaVio.Mobile.Entity.SendMergedPDFToCMCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Uses a null userState, forwarding the eight values unchanged.
        /// </summary>
        public void SendMergedPDFToCMAsync(string username, string docType, string moveId, string source, double latitude, double longitude, string vAccuracy, string vProvider) {
            this.SendMergedPDFToCMAsync(username, docType, moveId, source, latitude, longitude, vAccuracy, vProvider, null);
        }
        
        /// <summary>
        /// Example: SendMergedPDFToCMAsync("u", "d", "m", "s", 10.5, -66.9, "5", "p") stores 10.5
        /// at index 4 and -66.9 at index 5, which OnBeginSendMergedPDFToCM unboxes as latitude and
        /// longitude.
        /// </summary>
        public void SendMergedPDFToCMAsync(string username, string docType, string moveId, string source, double latitude, double longitude, string vAccuracy, string vProvider, object userState) {
            if ((this.onBeginSendMergedPDFToCMDelegate == null)) {
                this.onBeginSendMergedPDFToCMDelegate = new BeginOperationDelegate(this.OnBeginSendMergedPDFToCM);
            }
            if ((this.onEndSendMergedPDFToCMDelegate == null)) {
                this.onEndSendMergedPDFToCMDelegate = new EndOperationDelegate(this.OnEndSendMergedPDFToCM);
            }
            if ((this.onSendMergedPDFToCMCompletedDelegate == null)) {
                this.onSendMergedPDFToCMCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSendMergedPDFToCMCompleted);
            }
            base.InvokeAsync(this.onBeginSendMergedPDFToCMDelegate, new object[] {
                        username,
                        docType,
                        moveId,
                        source,
                        latitude,
                        longitude,
                        vAccuracy,
                        vProvider}, this.onEndSendMergedPDFToCMDelegate, this.onSendMergedPDFToCMCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Unpacks eleven values: seven strings, two doubles at indexes 7 and 8, then two more
        /// strings. The document body arrives here as the string contentString at index 4, while
        /// the iOS variant below carries it as a byte array.
        /// </summary>
        private System.IAsyncResult OnBeginSendDigitalizedDocument(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string username = ((string)(inValues[0]));
            string password = ((string)(inValues[1]));
            string externalMoveId = ((string)(inValues[2]));
            string docType = ((string)(inValues[3]));
            string contentString = ((string)(inValues[4]));
            string pageNumber = ((string)(inValues[5]));
            string fileFormat = ((string)(inValues[6]));
            double latitude = ((double)(inValues[7]));
            double longitude = ((double)(inValues[8]));
            string vAccuracy = ((string)(inValues[9]));
            string vProvider = ((string)(inValues[10]));
            // The credentials, the document content and the location data are sent together in one
            // SOAP call.
            return ((WSMobileServiceSoap)(this)).BeginSendDigitalizedDocument(username, password, externalMoveId, docType, contentString, pageNumber, fileFormat, latitude, longitude, vAccuracy, vProvider, callback, asyncState);
        }
        
        /// <summary>
        /// The BEResult reply becomes the only element of e.Results.
        /// </summary>
        private object[] OnEndSendDigitalizedDocument(System.IAsyncResult result) {
            BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEResult retVal = ((WSMobileServiceSoap)(this)).EndSendDigitalizedDocument(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Raises SendDigitalizedDocumentCompleted when a handler is attached, and otherwise drops
        /// the result.
        /// </summary>
        private void OnSendDigitalizedDocumentCompleted(object state) {
            if ((this.SendDigitalizedDocumentCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.SendDigitalizedDocumentCompleted(this, new BRIRALIX.Drayage.TallaVio.Mobile.Entity.SendDigitalizedDocumentCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Uses a null userState and forwards all eleven arguments unchanged.
        /// </summary>
        public void SendDigitalizedDocumentAsync(string username, string password, string externalMoveId, string docType, string contentString, string pageNumber, string fileFormat, double latitude, double longitude, string vAccuracy, string vProvider) {
            this.SendDigitalizedDocumentAsync(username, password, externalMoveId, docType, contentString, pageNumber, fileFormat, latitude, longitude, vAccuracy, vProvider, null);
        }
        
        /// <summary>
        /// Packs the eleven values in the same order OnBeginSendDigitalizedDocument reads them,
        /// with contentString at index 4 and the coordinates at 7 and 8.
        /// </summary>
        public void SendDigitalizedDocumentAsync(string username, string password, string externalMoveId, string docType, string contentString, string pageNumber, string fileFormat, double latitude, double longitude, string vAccuracy, string vProvider, object userState) {
            if ((this.onBeginSendDigitalizedDocumentDelegate == null)) {
                this.onBeginSendDigitalizedDocumentDelegate = new BeginOperationDelegate(this.OnBeginSendDigitalizedDocument);
            }
            if ((this.onEndSendDigitalizedDocumentDelegate == null)) {
                this.onEndSendDigitalizedDocumentDelegate = new EndOperationDelegate(this.OnEndSendDigitalizedDocument);
            }
            if ((this.onSendDigitalizedDocumentCompletedDelegate == null)) {
                this.onSendDigitalizedDocumentCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSendDigitalizedDocumentCompleted);
            }
            base.InvokeAsync(this.onBeginSendDigitalizedDocumentDelegate, new object[] {
                        username,
                        password,
                        externalMoveId,
                        docType,
                        contentString,
                        pageNumber,
                        fileFormat,
                        latitude,
                        longitude,
                        vAccuracy,
                        vProvider}, this.onEndSendDigitalizedDocumentDelegate, this.onSendDigitalizedDocumentCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Unlike the other operations, the iOS upload calls the contract with a single request
        /// message. The eleven parameters are assigned to the fields of a
        /// SendDigitalizedDocumentForIosRequest, and that object is passed to the contract's
        /// BeginSendDigitalizedDocumentForIos.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        private System.IAsyncResult BeginSendDigitalizedDocumentForIos(string username, string password, string externalMoveId, string docType, byte[] content, string pageNumber, string fileFormat, double latitude, double longitude, string vAccuracy, string vProvider, System.AsyncCallback callback, object asyncState) {
            BRIRALIX.Drayage.TallaVio.Mobile.Entity.SendDigitalizedDocumentForIosRequest inValue = new BRIRALIX.Drayage.TallaVio.Mobile.Entity.SendDigitalizedDocumentForIosRequest();
            inValue.username = username;
            inValue.password = password;
            inValue.externalMoveId = externalMoveId;
            inValue.docType = docType;
            inValue.content = content;
            inValue.pageNumber = pageNumber;
            inValue.fileFormat = fileFormat;
            inValue.latitude = latitude;
            inValue.longitude = longitude;
            inValue.vAccuracy = vAccuracy;
            inValue.vProvider = vProvider;
            // The cast selects the contract's message-based Begin method, which has the same name
            // as this private helper but a different parameter list.
            return ((WSMobileServiceSoap)(this)).BeginSendDigitalizedDocumentForIos(inValue, callback, asyncState);
        }
        
        /// <summary>
        /// Completes the call and unwraps the response message by reading its
        /// SendDigitalizedDocumentForIosResult property, so callers get the BEResult directly.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        private BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEResult EndSendDigitalizedDocumentForIos(System.IAsyncResult result) {
            return ((WSMobileServiceSoap)(this)).EndSendDigitalizedDocumentForIos(result).SendDigitalizedDocumentForIosResult;
        }
        
        /// <summary>
        /// Calls the private helper above rather than the contract, because the contract expects
        /// the request message the helper builds. content at index 4 is a byte[] and may be null,
        /// since a reference cast of null succeeds.
        /// </summary>
        private System.IAsyncResult OnBeginSendDigitalizedDocumentForIos(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string username = ((string)(inValues[0]));
            string password = ((string)(inValues[1]));
            string externalMoveId = ((string)(inValues[2]));
            string docType = ((string)(inValues[3]));
            byte[] content = ((byte[])(inValues[4]));
            string pageNumber = ((string)(inValues[5]));
            string fileFormat = ((string)(inValues[6]));
            double latitude = ((double)(inValues[7]));
            double longitude = ((double)(inValues[8]));
            string vAccuracy = ((string)(inValues[9]));
            string vProvider = ((string)(inValues[10]));
            return this.BeginSendDigitalizedDocumentForIos(username, password, externalMoveId, docType, content, pageNumber, fileFormat, latitude, longitude, vAccuracy, vProvider, callback, asyncState);
        }
        
        /// <summary>
        /// Uses the private End helper, so e.Results holds the unwrapped BEResult and never the
        /// response message.
        /// </summary>
        private object[] OnEndSendDigitalizedDocumentForIos(System.IAsyncResult result) {
            BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEResult retVal = this.EndSendDigitalizedDocumentForIos(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Raises SendDigitalizedDocumentForIosCompleted with the unwrapped result when a handler
        /// is attached.
        /// </summary>
        private void OnSendDigitalizedDocumentForIosCompleted(object state) {
            if ((this.SendDigitalizedDocumentForIosCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.SendDigitalizedDocumentForIosCompleted(this, new BRIRALIX.Drayage.TallaVio.Mobile.Entity.SendDigitalizedDocumentForIosCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Uses a null userState, forwarding the byte content and the other ten values.
        /// </summary>
        public void SendDigitalizedDocumentForIosAsync(string username, string password, string externalMoveId, string docType, byte[] content, string pageNumber, string fileFormat, double latitude, double longitude, string vAccuracy, string vProvider) {
            this.SendDigitalizedDocumentForIosAsync(username, password, externalMoveId, docType, content, pageNumber, fileFormat, latitude, longitude, vAccuracy, vProvider, null);
        }
        
        /// <summary>
        /// Packs the same eleven positions as the string upload, except that content is a byte[] at
        /// index 4.
        /// </summary>
        public void SendDigitalizedDocumentForIosAsync(string username, string password, string externalMoveId, string docType, byte[] content, string pageNumber, string fileFormat, double latitude, double longitude, string vAccuracy, string vProvider, object userState) {
            if ((this.onBeginSendDigitalizedDocumentForIosDelegate == null)) {
                this.onBeginSendDigitalizedDocumentForIosDelegate = new BeginOperationDelegate(this.OnBeginSendDigitalizedDocumentForIos);
            }
            if ((this.onEndSendDigitalizedDocumentForIosDelegate == null)) {
                this.onEndSendDigitalizedDocumentForIosDelegate = new EndOperationDelegate(this.OnEndSendDigitalizedDocumentForIos);
            }
            if ((this.onSendDigitalizedDocumentForIosCompletedDelegate == null)) {
                this.onSendDigitalizedDocumentForIosCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSendDigitalizedDocumentForIosCompleted);
            }
            base.InvokeAsync(this.onBeginSendDigitalizedDocumentForIosDelegate, new object[] {
                        username,
                        password,
                        externalMoveId,
                        docType,
                        content,
                        pageNumber,
                        fileFormat,
                        latitude,
                        longitude,
                        vAccuracy,
                        vProvider}, this.onEndSendDigitalizedDocumentForIosDelegate, this.onSendDigitalizedDocumentForIosCompletedDelegate, userState);
        }
        
        /// <summary>
        /// moveId is the only array element and is passed straight to BeginGetRequiredDocuments.
        /// </summary>
        private System.IAsyncResult OnBeginGetRequiredDocuments(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string moveId = ((string)(inValues[0]));
            return ((WSMobileServiceSoap)(this)).BeginGetRequiredDocuments(moveId, callback, asyncState);
        }
        
        /// <summary>
        /// The reply is a BEDocumentTypeList, exposed as the only element of e.Results.
        /// </summary>
        private object[] OnEndGetRequiredDocuments(System.IAsyncResult result) {
            BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEDocumentTypeList retVal = ((WSMobileServiceSoap)(this)).EndGetRequiredDocuments(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Raises GetRequiredDocumentsCompleted only when a handler is attached.
        /// </summary>
        private void OnGetRequiredDocumentsCompleted(object state) {
            if ((this.GetRequiredDocumentsCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetRequiredDocumentsCompleted(this, new BRIRALIX.Drayage.TallaVio.Mobile.Entity.GetRequiredDocumentsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Starts the required-documents lookup with a null userState.
        /// </summary>
        public void GetRequiredDocumentsAsync(string moveId) {
            this.GetRequiredDocumentsAsync(moveId, null);
        }
        
        /// <summary>
        /// The argument array has one element, and index 0 must hold the moveId string.
        /// </summary>
        public void GetRequiredDocumentsAsync(string moveId, object userState) {
            if ((this.onBeginGetRequiredDocumentsDelegate == null)) {
                this.onBeginGetRequiredDocumentsDelegate = new BeginOperationDelegate(this.OnBeginGetRequiredDocuments);
            }
            if ((this.onEndGetRequiredDocumentsDelegate == null)) {
                this.onEndGetRequiredDocumentsDelegate = new EndOperationDelegate(this.OnEndGetRequiredDocuments);
            }
            if ((this.onGetRequiredDocumentsCompletedDelegate == null)) {
                this.onGetRequiredDocumentsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetRequiredDocumentsCompleted);
            }
            base.InvokeAsync(this.onBeginGetRequiredDocumentsDelegate, new object[] {
                        moveId}, this.onEndGetRequiredDocumentsDelegate, this.onGetRequiredDocumentsCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Reads loadId from index 0 and starts BeginGetLoadData.
        /// </summary>
        private System.IAsyncResult OnBeginGetLoadData(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string loadId = ((string)(inValues[0]));
            return ((WSMobileServiceSoap)(this)).BeginGetLoadData(loadId, callback, asyncState);
        }
        
        /// <summary>
        /// Wraps the LoadData reply in a one-element array.
        /// </summary>
        private object[] OnEndGetLoadData(System.IAsyncResult result) {
            BRIRALIX.Drayage.TallaVio.Mobile.Entity.LoadData retVal = ((WSMobileServiceSoap)(this)).EndGetLoadData(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Raises GetLoadDataCompleted only when a handler is attached.
        /// </summary>
        private void OnGetLoadDataCompleted(object state) {
            if ((this.GetLoadDataCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetLoadDataCompleted(this, new BRIRALIX.Drayage.TallaVio.Mobile.Entity.GetLoadDataCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Starts the load lookup with a null userState.
        /// </summary>
        public void GetLoadDataAsync(string loadId) {
            this.GetLoadDataAsync(loadId, null);
        }
        
        /// <summary>
        /// Packs loadId as the single element read by OnBeginGetLoadData.
        /// </summary>
        public void GetLoadDataAsync(string loadId, object userState) {
            if ((this.onBeginGetLoadDataDelegate == null)) {
                this.onBeginGetLoadDataDelegate = new BeginOperationDelegate(this.OnBeginGetLoadData);
            }
            if ((this.onEndGetLoadDataDelegate == null)) {
                this.onEndGetLoadDataDelegate = new EndOperationDelegate(this.OnEndGetLoadData);
            }
            if ((this.onGetLoadDataCompletedDelegate == null)) {
                this.onGetLoadDataCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetLoadDataCompleted);
            }
            base.InvokeAsync(this.onBeginGetLoadDataDelegate, new object[] {
                        loadId}, this.onEndGetLoadDataDelegate, this.onGetLoadDataCompletedDelegate, userState);
        }
        
        /// <summary>
        /// driver at index 0 and shipment at index 1 are both strings. Swapping them in
        /// GetBillOfLadingAsync would cause no error and would send each value in the other's role.
        /// </summary>
        private System.IAsyncResult OnBeginGetBillOfLading(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string driver = ((string)(inValues[0]));
            string shipment = ((string)(inValues[1]));
            return ((WSMobileServiceSoap)(this)).BeginGetBillOfLading(driver, shipment, callback, asyncState);
        }
        
        /// <summary>
        /// Returns a BEBillOfLading, the same type the GetBillOfLading_From_UIHS004 path returns.
        /// </summary>
        private object[] OnEndGetBillOfLading(System.IAsyncResult result) {
            BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEBillOfLading retVal = ((WSMobileServiceSoap)(this)).EndGetBillOfLading(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Raises GetBillOfLadingCompleted only when a handler is attached.
        /// </summary>
        private void OnGetBillOfLadingCompleted(object state) {
            if ((this.GetBillOfLadingCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetBillOfLadingCompleted(this, new BRIRALIX.Drayage.TallaVio.Mobile.Entity.GetBillOfLadingCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Starts the bill-of-lading lookup with a null userState.
        /// </summary>
        public void GetBillOfLadingAsync(string driver, string shipment) {
            this.GetBillOfLadingAsync(driver, shipment, null);
        }
        
        /// <summary>
        /// Packs driver, then shipment, in the order OnBeginGetBillOfLading reads them.
        /// </summary>
        public void GetBillOfLadingAsync(string driver, string shipment, object userState) {
            if ((this.onBeginGetBillOfLadingDelegate == null)) {
                this.onBeginGetBillOfLadingDelegate = new BeginOperationDelegate(this.OnBeginGetBillOfLading);
            }
            if ((this.onEndGetBillOfLadingDelegate == null)) {
                this.onEndGetBillOfLadingDelegate = new EndOperationDelegate(this.OnEndGetBillOfLading);
            }
            if ((this.onGetBillOfLadingCompletedDelegate == null)) {
                this.onGetBillOfLadingCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetBillOfLadingCompleted);
            }
            base.InvokeAsync(this.onBeginGetBillOfLadingDelegate, new object[] {
                        driver,
                        shipment}, this.onEndGetBillOfLadingDelegate, this.onGetBillOfLadingCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Takes only the shipment, without the driver argument that GetBillOfLading needs, and
        /// reads it from index 0.
        /// </summary>
        private System.IAsyncResult OnBeginGetBillOfLading_From_UIHS004(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string shipment = ((string)(inValues[0]));
            return ((WSMobileServiceSoap)(this)).BeginGetBillOfLading_From_UIHS004(shipment, callback, asyncState);
        }
        
        /// <summary>
        /// The BEBillOfLading reply is the only element of e.Results.
        /// </summary>
        private object[] OnEndGetBillOfLading_From_UIHS004(System.IAsyncResult result) {
            BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEBillOfLading retVal = ((WSMobileServiceSoap)(this)).EndGetBillOfLading_From_UIHS004(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Raises GetBillOfLading_From_UIHS004Completed only when a handler is attached.
        /// </summary>
        private void OnGetBillOfLading_From_UIHS004Completed(object state) {
            if ((this.GetBillOfLading_From_UIHS004Completed != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetBillOfLading_From_UIHS004Completed(this, new BRIRALIX.Drayage.TallaVio.Mobile.Entity.GetBillOfLading_From_UIHS004CompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Starts the lookup with a null userState, so the completion cannot be matched to this
        /// call by its state.
        /// </summary>
        public void GetBillOfLading_From_UIHS004Async(string shipment) {
            this.GetBillOfLading_From_UIHS004Async(shipment, null);
        }
    }
}
