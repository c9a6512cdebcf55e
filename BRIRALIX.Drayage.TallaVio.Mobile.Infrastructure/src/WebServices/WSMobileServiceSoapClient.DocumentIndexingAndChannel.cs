/*
 * Exposes the SOAP service's operations to callers in the event-based async style, and supplies
 * the channel that actually sends each call by operation name. Each public ...Async method creates
 * three delegates the first time it runs, stores them in fields of this partial class, and passes
 * them to ClientBase.InvokeAsync along with the arguments packed into an object array. InvokeAsync
 * runs the matching OnBegin handler, which unpacks that array by position and calls the contract's
 * Begin method on this client. OnEnd wraps the typed reply in a one-element array, and OnCompleted
 * raises the public Completed event only if something is subscribed. Open and Close follow the
 * same three steps but carry no result. The nested channel class packs its parameters in declared
 * order and calls ChannelBase.BeginInvoke and EndInvoke with the operation name string.
 */
namespace BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.WebServices {
    using System;
    using BRIRALIX.Drayage.TallaVio.Mobile.Entity;
    
    
    public partial class WSMobileServiceSoapClient : System.ServiceModel.ClientBase<WSMobileServiceSoap>, WSMobileServiceSoap {
        
        /// <summary>
        /// Packs the single shipment value as the only element of the input array. The begin
        /// handler registered below reads it back by position, so the length and order of this
        /// array are the only agreement between the two.
        /// </summary>
        public void GetBillOfLading_From_UIHS004Async(string shipment, object userState) {
            // Each of the three delegates is built only on the first call and then reused from its
            // field on later calls on the same client. The null checks exist only to avoid
            // building a new delegate every time.
            if ((this.onBeginGetBillOfLading_From_UIHS004Delegate == null)) {
                this.onBeginGetBillOfLading_From_UIHS004Delegate = new BeginOperationDelegate(this.OnBeginGetBillOfLading_From_UIHS004);
            }
            if ((this.onEndGetBillOfLading_From_UIHS004Delegate == null)) {
                this.onEndGetBillOfLading_From_UIHS004Delegate = new EndOperationDelegate(this.OnEndGetBillOfLading_From_UIHS004);
            }
            if ((this.onGetBillOfLading_From_UIHS004CompletedDelegate == null)) {
                // The completion step is typed as SendOrPostCallback because that is the form
                // InvokeAsync takes for the step that raises the public event once the call is
                // done.
                this.onGetBillOfLading_From_UIHS004CompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetBillOfLading_From_UIHS004Completed);
            }
            // userState passes through InvokeAsync unchanged and comes back as UserState in the
            // completion args. Callers use it to tell apart overlapping calls of the same
            // operation.
            base.InvokeAsync(this.onBeginGetBillOfLading_From_UIHS004Delegate, new object[] {
                        shipment}, this.onEndGetBillOfLading_From_UIHS004Delegate, this.onGetBillOfLading_From_UIHS004CompletedDelegate, userState);
        }
        
        /// <summary>
        /// Runs when InvokeAsync starts the call. It reads inValues by index in the same order
        /// IndexDocumentAsync packed them: Contract, documentType, documentKey. All three are
        /// strings, so if the order changes on only one side, the wrong values are sent and nothing
        /// raises an error.
        /// </summary>
        private System.IAsyncResult OnBeginIndexDocument(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string Contract = ((string)(inValues[0]));
            string documentType = ((string)(inValues[1]));
            string documentKey = ((string)(inValues[2]));
            // The cast calls the contract interface's BeginIndexDocument member on this client.
            // callback and asyncState belong to InvokeAsync and must be passed on unchanged, so
            // that it can go on to the end step and then to the completion step.
            return ((WSMobileServiceSoap)(this)).BeginIndexDocument(Contract, documentType, documentKey, callback, asyncState);
        }
        
        /// <summary>
        /// Finishes the call and wraps the BEResult as the only element of the returned array. That
        /// array becomes e.Results in OnIndexDocumentCompleted. If EndIndexDocument throws,
        /// InvokeAsync captures the exception and reports it as Error instead of throwing it to the
        /// caller.
        /// </summary>
        private object[] OnEndIndexDocument(System.IAsyncResult result) {
            BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEResult retVal = ((WSMobileServiceSoap)(this)).EndIndexDocument(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// With no handler attached, the result and any error are dropped without notice. The state
        /// object is the InvokeAsyncCompletedEventArgs that InvokeAsync builds, so the cast below
        /// depends on this method being reached only as the completion callback.
        /// </summary>
        private void OnIndexDocumentCompleted(object state) {
            if ((this.IndexDocumentCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                // Copies Results, Error, Cancelled and UserState into the operation-specific args
                // type, which is what subscribers read the typed reply from.
                this.IndexDocumentCompleted(this, new BRIRALIX.Drayage.TallaVio.Mobile.Entity.IndexDocumentCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// This overload passes a null userState. Handlers then see null in UserState and cannot
        /// use it to tell concurrent IndexDocument calls apart.
        /// </summary>
        public void IndexDocumentAsync(string Contract, string documentType, string documentKey) {
            this.IndexDocumentAsync(Contract, documentType, documentKey, null);
        }
        
        /// <summary>
        /// Follows the same sequence as the other ...Async methods: make sure each delegate exists,
        /// then hand everything to InvokeAsync.
        /// </summary>
        public void IndexDocumentAsync(string Contract, string documentType, string documentKey, object userState) {
            if ((this.onBeginIndexDocumentDelegate == null)) {
                this.onBeginIndexDocumentDelegate = new BeginOperationDelegate(this.OnBeginIndexDocument);
            }
            if ((this.onEndIndexDocumentDelegate == null)) {
                this.onEndIndexDocumentDelegate = new EndOperationDelegate(this.OnEndIndexDocument);
            }
            if ((this.onIndexDocumentCompletedDelegate == null)) {
                this.onIndexDocumentCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnIndexDocumentCompleted);
            }
            // The array order here must match the indices 0, 1 and 2 read in OnBeginIndexDocument;
            // its length must be at least three, or that handler fails with an index error.
            base.InvokeAsync(this.onBeginIndexDocumentDelegate, new object[] {
                        Contract,
                        documentType,
                        documentKey}, this.onEndIndexDocumentDelegate, this.onIndexDocumentCompletedDelegate, userState);
        }
        
        /// <summary>
        /// The operation takes no inputs, so inValues is never read. That is why
        /// GetDocumentTypesAsync can pass null in its place.
        /// </summary>
        private System.IAsyncResult OnBeginGetDocumentTypes(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return ((WSMobileServiceSoap)(this)).BeginGetDocumentTypes(callback, asyncState);
        }
        
        /// <summary>
        /// Wraps the BEDocumentTypeList reply as the single element of Results.
        /// </summary>
        private object[] OnEndGetDocumentTypes(System.IAsyncResult result) {
            BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEDocumentTypeList retVal = ((WSMobileServiceSoap)(this)).EndGetDocumentTypes(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Raises GetDocumentTypesCompleted only when subscribed; otherwise the list and any error
        /// are discarded.
        /// </summary>
        private void OnGetDocumentTypesCompleted(object state) {
            if ((this.GetDocumentTypesCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetDocumentTypesCompleted(this, new BRIRALIX.Drayage.TallaVio.Mobile.Entity.GetDocumentTypesCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Passes a null userState, so the completion args carry null in UserState.
        /// </summary>
        public void GetDocumentTypesAsync() {
            this.GetDocumentTypesAsync(null);
        }
        
        /// <summary>
        /// Builds the delegates on first use; every later call reuses them.
        /// </summary>
        public void GetDocumentTypesAsync(object userState) {
            if ((this.onBeginGetDocumentTypesDelegate == null)) {
                this.onBeginGetDocumentTypesDelegate = new BeginOperationDelegate(this.OnBeginGetDocumentTypes);
            }
            if ((this.onEndGetDocumentTypesDelegate == null)) {
                this.onEndGetDocumentTypesDelegate = new EndOperationDelegate(this.OnEndGetDocumentTypes);
            }
            if ((this.onGetDocumentTypesCompletedDelegate == null)) {
                this.onGetDocumentTypesCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetDocumentTypesCompleted);
            }
            // Passing null for the input array works only because OnBeginGetDocumentTypes ignores
            // it. If parameters are ever added, an array must be packed here as in the other
            // methods.
            base.InvokeAsync(this.onBeginGetDocumentTypesDelegate, null, this.onEndGetDocumentTypesDelegate, this.onGetDocumentTypesCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Reads the content key from index 0, the only element GetDocumentFromCMAsync packs.
        /// </summary>
        private System.IAsyncResult OnBeginGetDocumentFromCM(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string contentKey = ((string)(inValues[0]));
            return ((WSMobileServiceSoap)(this)).BeginGetDocumentFromCM(contentKey, callback, asyncState);
        }
        
        /// <summary>
        /// Wraps the BEDocument reply as the single Results element. A failure in
        /// EndGetDocumentFromCM becomes the Error of the completion args.
        /// </summary>
        private object[] OnEndGetDocumentFromCM(System.IAsyncResult result) {
            BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEDocument retVal = ((WSMobileServiceSoap)(this)).EndGetDocumentFromCM(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Raises GetDocumentFromCMCompleted only if a handler is attached.
        /// </summary>
        private void OnGetDocumentFromCMCompleted(object state) {
            if ((this.GetDocumentFromCMCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetDocumentFromCMCompleted(this, new BRIRALIX.Drayage.TallaVio.Mobile.Entity.GetDocumentFromCMCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Passes a null userState to the full overload.
        /// </summary>
        public void GetDocumentFromCMAsync(string contentKey) {
            this.GetDocumentFromCMAsync(contentKey, null);
        }
        
        /// <summary>
        /// Same delegate caching as above; the delegates are built once per client instance.
        /// </summary>
        public void GetDocumentFromCMAsync(string contentKey, object userState) {
            if ((this.onBeginGetDocumentFromCMDelegate == null)) {
                this.onBeginGetDocumentFromCMDelegate = new BeginOperationDelegate(this.OnBeginGetDocumentFromCM);
            }
            if ((this.onEndGetDocumentFromCMDelegate == null)) {
                this.onEndGetDocumentFromCMDelegate = new EndOperationDelegate(this.OnEndGetDocumentFromCM);
            }
            if ((this.onGetDocumentFromCMCompletedDelegate == null)) {
                this.onGetDocumentFromCMCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetDocumentFromCMCompleted);
            }
            // contentKey is packed alone, matching the single index read in
            // OnBeginGetDocumentFromCM.
            base.InvokeAsync(this.onBeginGetDocumentFromCMDelegate, new object[] {
                        contentKey}, this.onEndGetDocumentFromCMDelegate, this.onGetDocumentFromCMCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Opening the communication object goes through the same InvokeAsync route as the service
        /// calls, so OpenCompleted arrives the same way as the operation events. inValues is
        /// unused.
        /// </summary>
        private System.IAsyncResult OnBeginOpen(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return ((System.ServiceModel.ICommunicationObject)(this)).BeginOpen(callback, asyncState);
        }
        
        /// <summary>
        /// Returns null because opening yields no value. The completion step therefore reports only
        /// Error, Cancelled and UserState.
        /// </summary>
        private object[] OnEndOpen(System.IAsyncResult result) {
            ((System.ServiceModel.ICommunicationObject)(this)).EndOpen(result);
            return null;
        }
        
        /// <summary>
        /// Raises OpenCompleted only when subscribed. With no handler, a failure to open goes
        /// unreported here.
        /// </summary>
        private void OnOpenCompleted(object state) {
            if ((this.OpenCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                // Uses the plain AsyncCompletedEventArgs, since there are no results to carry.
                this.OpenCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Passes a null userState to the full overload.
        /// </summary>
        public void OpenAsync() {
            this.OpenAsync(null);
        }
        
        /// <summary>
        /// The three delegates are built on the first OpenAsync call and reused after that.
        /// </summary>
        public void OpenAsync(object userState) {
            if ((this.onBeginOpenDelegate == null)) {
                this.onBeginOpenDelegate = new BeginOperationDelegate(this.OnBeginOpen);
            }
            if ((this.onEndOpenDelegate == null)) {
                this.onEndOpenDelegate = new EndOperationDelegate(this.OnEndOpen);
            }
            if ((this.onOpenCompletedDelegate == null)) {
                this.onOpenCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnOpenCompleted);
            }
            // Passes null inputs because OnBeginOpen never reads them.
            base.InvokeAsync(this.onBeginOpenDelegate, null, this.onEndOpenDelegate, this.onOpenCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Closing follows the same route as opening. inValues is ignored, and the call goes to
        /// ICommunicationObject.BeginClose.
        /// </summary>
        private System.IAsyncResult OnBeginClose(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return ((System.ServiceModel.ICommunicationObject)(this)).BeginClose(callback, asyncState);
        }
        
        /// <summary>
        /// Returns null because closing produces no value. Any exception from EndClose surfaces as
        /// Error in CloseCompleted.
        /// </summary>
        private object[] OnEndClose(System.IAsyncResult result) {
            ((System.ServiceModel.ICommunicationObject)(this)).EndClose(result);
            return null;
        }
        
        /// <summary>
        /// Raises CloseCompleted only if a handler is attached.
        /// </summary>
        private void OnCloseCompleted(object state) {
            if ((this.CloseCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                // Uses the plain AsyncCompletedEventArgs, since there are no results to carry.
                this.CloseCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Passes a null userState to the full overload.
        /// </summary>
        public void CloseAsync() {
            this.CloseAsync(null);
        }
        
        /// <summary>
        /// Builds the delegates on first use and reuses them for later CloseAsync calls on this
        /// client.
        /// </summary>
        public void CloseAsync(object userState) {
            if ((this.onBeginCloseDelegate == null)) {
                this.onBeginCloseDelegate = new BeginOperationDelegate(this.OnBeginClose);
            }
            if ((this.onEndCloseDelegate == null)) {
                this.onEndCloseDelegate = new EndOperationDelegate(this.OnEndClose);
            }
            if ((this.onCloseCompletedDelegate == null)) {
                this.onCloseCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnCloseCompleted);
            }
            // Passes null inputs because OnBeginClose never reads them.
            base.InvokeAsync(this.onBeginCloseDelegate, null, this.onEndCloseDelegate, this.onCloseCompletedDelegate, userState);
        }
        
        /// <summary>
        /// ClientBase calls this to get the object that the contract calls run on. Returning the
        /// nested channel class sends those calls through its Begin and End methods below.
        /// </summary>
        protected override WSMobileServiceSoap CreateChannel() {
            return new WSMobileServiceSoapClientChannel(this);
        }
        
        private partial class WSMobileServiceSoapClientChannel : System.ServiceModel.ClientBase<WSMobileServiceSoap>.ChannelBase<WSMobileServiceSoap>, WSMobileServiceSoap {
            /// <summary>
            /// Binds this channel to the owning client by passing the client to ChannelBase. The
            /// constructor does nothing else.
            /// </summary>
            public WSMobileServiceSoapClientChannel(System.ServiceModel.ClientBase<WSMobileServiceSoap> client) : 
                    base(client) {
            }
            /// <summary>
            /// Packs the ten service parameters into an array sized to match, in declared order;
            /// callback and asyncState stay outside the array. BeginInvoke matches the array by
            /// position against the operation named by the string. The name must equal the
            /// contract's operation name, and the order must follow that operation's parameter
            /// order.
            /// </summary>
            public System.IAsyncResult BeginVerifyTheDriversAuthentication(string username, string password, string IMEI, string dateTime, string timeZone, double latitude, double longitude, string version, string vAccuracy, string vProvider, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[10];
                _args[0] = username;
                _args[1] = password;
                _args[2] = IMEI;
                _args[3] = dateTime;
                _args[4] = timeZone;
                // The double coordinates are boxed into the object array as double values. Every
                // other slot in this call is a string.
                _args[5] = latitude;
                _args[6] = longitude;
                _args[7] = version;
                _args[8] = vAccuracy;
                _args[9] = vProvider;
                return base.BeginInvoke("VerifyTheDriversAuthentication", _args, callback, asyncState);
            }
            
            /// <summary>
            /// EndInvoke gets an empty args array because the operation has no out or ref
            /// parameters to fill. The returned object is cast to BEResult: a reply of another type
            /// would throw InvalidCastException here, and a null reply stays null.
            /// </summary>
            public BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEResult EndVerifyTheDriversAuthentication(System.IAsyncResult result) {
                object[] _args = new object[0];
                BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEResult _result = ((BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEResult)(base.EndInvoke("VerifyTheDriversAuthentication", _args, result)));
                return _result;
            }
            
            /// <summary>
            /// Eight slots. Unlike the authentication call there is no IMEI or version, the
            /// coordinates come right after the credentials, and the date string is at index 4.
            /// </summary>
            public System.IAsyncResult BeginRetrieveTheOrdersInformation(string username, string password, double latitude, double longitude, string pDate, string Timezone, string vAccuracy, string vProvider, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[8];
                _args[0] = username;
                _args[1] = password;
                _args[2] = latitude;
                _args[3] = longitude;
                _args[4] = pDate;
                _args[5] = Timezone;
                _args[6] = vAccuracy;
                _args[7] = vProvider;
                return base.BeginInvoke("RetrieveTheOrdersInformation", _args, callback, asyncState);
            }
            
            /// <summary>
            /// Same empty-array EndInvoke as the other End methods; the reply is cast to BEPlan.
            /// </summary>
            public BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEPlan EndRetrieveTheOrdersInformation(System.IAsyncResult result) {
                object[] _args = new object[0];
                BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEPlan _result = ((BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEPlan)(base.EndInvoke("RetrieveTheOrdersInformation", _args, result)));
                return _result;
            }
            
            /// <summary>
            /// Nine slots: the eight of RetrieveTheOrdersInformation in the same order, with
            /// ExternalMoveId added at index 8.
            /// </summary>
            public System.IAsyncResult BeginGetMoveDetail(string username, string password, double latitude, double longitude, string pDate, string Timezone, string vAccuracy, string vProvider, string ExternalMoveId, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[9];
                _args[0] = username;
                _args[1] = password;
                _args[2] = latitude;
                _args[3] = longitude;
                _args[4] = pDate;
                _args[5] = Timezone;
                _args[6] = vAccuracy;
                _args[7] = vProvider;
                _args[8] = ExternalMoveId;
                return base.BeginInvoke("GetMoveDetail", _args, callback, asyncState);
            }
            
            /// <summary>
            /// Casts the reply to BEMoveDetail; a null reply passes through as null.
            /// </summary>
            public BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEMoveDetail EndGetMoveDetail(System.IAsyncResult result) {
                object[] _args = new object[0];
                BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEMoveDetail _result = ((BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEMoveDetail)(base.EndInvoke("GetMoveDetail", _args, result)));
                return _result;
            }
            
            /// <summary>
            /// The BEArrivalDeparture object goes into slot 2, between the credentials and the
            /// coordinates, and is sent whole as one parameter.
            /// </summary>
            public System.IAsyncResult BeginSendTheArrivalDeparture(string username, string password, BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEArrivalDeparture beArrivalDeparture, double latitude, double longitude, string vAccuracy, string vProvider, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[7];
                _args[0] = username;
                _args[1] = password;
                _args[2] = beArrivalDeparture;
                _args[3] = latitude;
                _args[4] = longitude;
                _args[5] = vAccuracy;
                _args[6] = vProvider;
                return base.BeginInvoke("SendTheArrivalDeparture", _args, callback, asyncState);
            }
            
            /// <summary>
            /// Returns the BEResult reply from the SendTheArrivalDeparture operation.
            /// </summary>
            public BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEResult EndSendTheArrivalDeparture(System.IAsyncResult result) {
                object[] _args = new object[0];
                BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEResult _result = ((BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEResult)(base.EndInvoke("SendTheArrivalDeparture", _args, result)));
                return _result;
            }
            
            /// <summary>
            /// Nine slots. dateTime and GMT are at indices 4 and 5, after the coordinates, and
            /// proNumber is last at index 8.
            /// </summary>
            public System.IAsyncResult BeginSaveTheCurrentLatitudeLongitude(string username, string password, double latitude, double longitude, string dateTime, string GMT, string vAccuracy, string vProvider, string proNumber, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[9];
                _args[0] = username;
                _args[1] = password;
                _args[2] = latitude;
                _args[3] = longitude;
                _args[4] = dateTime;
                _args[5] = GMT;
                _args[6] = vAccuracy;
                _args[7] = vProvider;
                _args[8] = proNumber;
                return base.BeginInvoke("SaveTheCurrentLatitudeLongitude", _args, callback, asyncState);
            }
            
            /// <summary>
            /// Casts the reply to BEResult; the args array is empty because no values come back
            /// through parameters.
            /// </summary>
            public BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEResult EndSaveTheCurrentLatitudeLongitude(System.IAsyncResult result) {
                object[] _args = new object[0];
                BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEResult _result = ((BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEResult)(base.EndInvoke("SaveTheCurrentLatitudeLongitude", _args, result)));
                return _result;
            }
            
            /// <summary>
            /// Same seven-slot layout as SendTheArrivalDeparture, with a BEOrder in slot 2.
            /// </summary>
            public System.IAsyncResult BeginSendTheUpdatedStatusForAnOrder(string username, string password, BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEOrder beOrder, double latitude, double longitude, string vAccuracy, string vProvider, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[7];
                _args[0] = username;
                _args[1] = password;
                _args[2] = beOrder;
                _args[3] = latitude;
                _args[4] = longitude;
                _args[5] = vAccuracy;
                _args[6] = vProvider;
                return base.BeginInvoke("SendTheUpdatedStatusForAnOrder", _args, callback, asyncState);
            }
            
            /// <summary>
            /// Returns the BEResult reply from the SendTheUpdatedStatusForAnOrder operation.
            /// </summary>
            public BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEResult EndSendTheUpdatedStatusForAnOrder(System.IAsyncResult result) {
                object[] _args = new object[0];
                BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEResult _result = ((BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEResult)(base.EndInvoke("SendTheUpdatedStatusForAnOrder", _args, result)));
                return _result;
            }
            
            /// <summary>
            /// Takes the same parameters in the same order as SendAdditionalInformationForAnOrder.
            /// Only the operation name string differs, and that string alone decides which server
            /// operation runs.
            /// </summary>
            public System.IAsyncResult BeginSendRailBilling(string username, string password, BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEAdditionalInformation beAdditionalInformation, double latitude, double longitude, string pDate, string Timezone, string vAccuracy, string vProvider, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[9];
                _args[0] = username;
                _args[1] = password;
                _args[2] = beAdditionalInformation;
                _args[3] = latitude;
                _args[4] = longitude;
                _args[5] = pDate;
                _args[6] = Timezone;
                _args[7] = vAccuracy;
                _args[8] = vProvider;
                return base.BeginInvoke("SendRailBilling", _args, callback, asyncState);
            }
            
            /// <summary>
            /// Casts the SendRailBilling reply to BEResult.
            /// </summary>
            public BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEResult EndSendRailBilling(System.IAsyncResult result) {
                object[] _args = new object[0];
                BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEResult _result = ((BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEResult)(base.EndInvoke("SendRailBilling", _args, result)));
                return _result;
            }
            
            /// <summary>
            /// Nine slots with the BEAdditionalInformation object at index 2; pDate and Timezone
            /// follow the coordinates.
            /// </summary>
            public System.IAsyncResult BeginSendAdditionalInformationForAnOrder(string username, string password, BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEAdditionalInformation beAdditionalInformation, double latitude, double longitude, string pDate, string Timezone, string vAccuracy, string vProvider, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[9];
                _args[0] = username;
                _args[1] = password;
                _args[2] = beAdditionalInformation;
                _args[3] = latitude;
                _args[4] = longitude;
                _args[5] = pDate;
                _args[6] = Timezone;
                _args[7] = vAccuracy;
                _args[8] = vProvider;
                return base.BeginInvoke("SendAdditionalInformationForAnOrder", _args, callback, asyncState);
            }
            
            /// <summary>
            /// Returns the BEResult reply from the SendAdditionalInformationForAnOrder operation.
            /// </summary>
            public BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEResult EndSendAdditionalInformationForAnOrder(System.IAsyncResult result) {
                object[] _args = new object[0];
                BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEResult _result = ((BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEResult)(base.EndInvoke("SendAdditionalInformationForAnOrder", _args, result)));
                return _result;
            }
            
            /// <summary>
            /// ExternalMoveId is at index 2, before the coordinates, whereas GetMoveDetail puts it
            /// last. Each method follows its own operation's parameter order, so the two layouts
            /// cannot be shared.
            /// </summary>
            public System.IAsyncResult BeginGetPayout(string username, string password, string ExternalMoveId, double latitude, double longitude, string pDate, string Timezone, string vAccuracy, string vProvider, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[9];
                _args[0] = username;
                _args[1] = password;
                _args[2] = ExternalMoveId;
                _args[3] = latitude;
                _args[4] = longitude;
                _args[5] = pDate;
                _args[6] = Timezone;
                _args[7] = vAccuracy;
                _args[8] = vProvider;
                return base.BeginInvoke("GetPayout", _args, callback, asyncState);
            }
            
            /// <summary>
            /// Casts the reply to BEPayoutResult, the only End method here that returns that type.
            /// </summary>
            public BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEPayoutResult EndGetPayout(System.IAsyncResult result) {
                object[] _args = new object[0];
                BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEPayoutResult _result = ((BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEPayoutResult)(base.EndInvoke("GetPayout", _args, result)));
                return _result;
            }
            
            /// <summary>
            /// Here the move id, date and time zone come first, and the credentials follow at
            /// indices 3 and 4. This is the reverse of most calls in this class.
            /// </summary>
            public System.IAsyncResult BeginStartMove(string pExternalMoveId, string pFecha, string Timezone, string username, string password, double latitude, double longitude, string vAccuracy, string vProvider, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[9];
                _args[0] = pExternalMoveId;
                _args[1] = pFecha;
                _args[2] = Timezone;
                _args[3] = username;
                _args[4] = password;
                _args[5] = latitude;
                _args[6] = longitude;
                _args[7] = vAccuracy;
                _args[8] = vProvider;
                return base.BeginInvoke("StartMove", _args, callback, asyncState);
            }
            
            /// <summary>
            /// Returns the BEResult reply from the StartMove operation.
            /// </summary>
            public BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEResult EndStartMove(System.IAsyncResult result) {
                object[] _args = new object[0];
                BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEResult _result = ((BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEResult)(base.EndInvoke("StartMove", _args, result)));
                return _result;
            }
            
            /// <summary>
            /// pMoveId is an int boxed at index 1. This moves every later parameter one slot
            /// further than in StartMove, so the array needs ten slots instead of nine.
            /// </summary>
            public System.IAsyncResult BeginStopMove(string pExternalMoveId, int pMoveId, string pFecha, string Timezone, string username, string password, double latitude, double longitude, string vAccuracy, string vProvider, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[10];
                _args[0] = pExternalMoveId;
                _args[1] = pMoveId;
                _args[2] = pFecha;
                _args[3] = Timezone;
                _args[4] = username;
                _args[5] = password;
                _args[6] = latitude;
                _args[7] = longitude;
                _args[8] = vAccuracy;
                _args[9] = vProvider;
                return base.BeginInvoke("StopMove", _args, callback, asyncState);
            }
            
            /// <summary>
            /// Returns the BEResult reply from the StopMove operation.
            /// </summary>
            public BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEResult EndStopMove(System.IAsyncResult result) {
                object[] _args = new object[0];
                BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEResult _result = ((BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEResult)(base.EndInvoke("StopMove", _args, result)));
                return _result;
            }
            
            /// <summary>
            /// Uses exactly the layout of StopMove; only the operation name string differs.
            /// </summary>
            public System.IAsyncResult BeginFinishMove(string pExternalMoveId, int pMoveId, string pFecha, string Timezone, string username, string password, double latitude, double longitude, string vAccuracy, string vProvider, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[10];
                _args[0] = pExternalMoveId;
                _args[1] = pMoveId;
                _args[2] = pFecha;
                _args[3] = Timezone;
                _args[4] = username;
                _args[5] = password;
                _args[6] = latitude;
                _args[7] = longitude;
                _args[8] = vAccuracy;
                _args[9] = vProvider;
                return base.BeginInvoke("FinishMove", _args, callback, asyncState);
            }
            
            /// <summary>
            /// Returns the BEResult reply from the FinishMove operation.
            /// </summary>
            public BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEResult EndFinishMove(System.IAsyncResult result) {
                object[] _args = new object[0];
                BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEResult _result = ((BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEResult)(base.EndInvoke("FinishMove", _args, result)));
                return _result;
            }
            
            /// <summary>
            /// Takes a DateTime, not a date string as the driver calls do, together with an int.
            /// Both are boxed into a two-slot array.
            /// </summary>
            public System.IAsyncResult BeginFacilityDataMigrationProcess(System.DateTime pFecha, int pCodigoInicio, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = pFecha;
                _args[1] = pCodigoInicio;
                return base.BeginInvoke("FacilityDataMigrationProcess", _args, callback, asyncState);
            }
            
            /// <summary>
            /// Returns the BEResult reply from the FacilityDataMigrationProcess operation.
            /// </summary>
            public BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEResult EndFacilityDataMigrationProcess(System.IAsyncResult result) {
                object[] _args = new object[0];
                BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEResult _result = ((BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEResult)(base.EndInvoke("FacilityDataMigrationProcess", _args, result)));
                return _result;
            }
            
            /// <summary>
            /// Single-slot array holding the boxed DateTime.
            /// </summary>
            public System.IAsyncResult BeginGetFacilities(System.DateTime pFecha, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = pFecha;
                return base.BeginInvoke("GetFacilities", _args, callback, asyncState);
            }
            
            /// <summary>
            /// Casts the GetFacilities reply to BEResult.
            /// </summary>
            public BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEResult EndGetFacilities(System.IAsyncResult result) {
                object[] _args = new object[0];
                BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEResult _result = ((BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEResult)(base.EndInvoke("GetFacilities", _args, result)));
                return _result;
            }
            
            /// <summary>
            /// The operation has no service parameters, so an empty array, not null, is passed to
            /// BeginInvoke.
            /// </summary>
            public System.IAsyncResult BeginGetPieceTypeAndCommodities(System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[0];
                return base.BeginInvoke("GetPieceTypeAndCommodities", _args, callback, asyncState);
            }
            
            /// <summary>
            /// Casts the reply to BEPieceTypeCommodities.
            /// </summary>
            public BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEPieceTypeCommodities EndGetPieceTypeAndCommodities(System.IAsyncResult result) {
                object[] _args = new object[0];
                BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEPieceTypeCommodities _result = ((BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEPieceTypeCommodities)(base.EndInvoke("GetPieceTypeAndCommodities", _args, result)));
                return _result;
            }
            
            /// <summary>
            /// Sends the Driver string as the only parameter.
            /// </summary>
            public System.IAsyncResult BeginGetLocationDriver(string Driver, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = Driver;
                return base.BeginInvoke("GetLocationDriver", _args, callback, asyncState);
            }
            
            /// <summary>
            /// The reply is a plain string cast from the EndInvoke result; a null reply stays null.
            /// </summary>
            public string EndGetLocationDriver(System.IAsyncResult result) {
                object[] _args = new object[0];
                string _result = ((string)(base.EndInvoke("GetLocationDriver", _args, result)));
                return _result;
            }
            
            /// <summary>
            /// Packs the two double coordinates in latitude, longitude order.
            /// </summary>
            public System.IAsyncResult BeginGetAddressLocation(double pLatitude, double pLongitude, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = pLatitude;
                _args[1] = pLongitude;
                return base.BeginInvoke("GetAddressLocation", _args, callback, asyncState);
            }
            
            /// <summary>
            /// Returns the address reply as a string.
            /// </summary>
            public string EndGetAddressLocation(System.IAsyncResult result) {
                object[] _args = new object[0];
                string _result = ((string)(base.EndInvoke("GetAddressLocation", _args, result)));
                return _result;
            }
            
            /// <summary>
            /// Three slots: the Driver string, then the two coordinates.
            /// </summary>
            public System.IAsyncResult BeginGetDistanceLocation(string Driver, double pLatitude, double pLongitude, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[3];
                _args[0] = Driver;
                _args[1] = pLatitude;
                _args[2] = pLongitude;
                return base.BeginInvoke("GetDistanceLocation", _args, callback, asyncState);
            }
            
            /// <summary>
            /// Returns the distance reply as a string, not a number; any parsing is left to the
            /// caller.
            /// </summary>
            public string EndGetDistanceLocation(System.IAsyncResult result) {
                object[] _args = new object[0];
                string _result = ((string)(base.EndInvoke("GetDistanceLocation", _args, result)));
                return _result;
            }
            
            /// <summary>
            /// pOriginID and pDestinationID fill slots 4 and 5, between the coordinates and the
            /// accuracy fields.
            /// </summary>
            public System.IAsyncResult BeginGetListRoutes(string username, string password, double latitude, double longitude, string pOriginID, string pDestinationID, string vAccuracy, string vProvider, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[8];
                _args[0] = username;
                _args[1] = password;
                _args[2] = latitude;
                _args[3] = longitude;
                _args[4] = pOriginID;
                _args[5] = pDestinationID;
                _args[6] = vAccuracy;
                _args[7] = vProvider;
                return base.BeginInvoke("GetListRoutes", _args, callback, asyncState);
            }
            
            /// <summary>
            /// Casts the reply to BEObsalia, the same type GetListDetailsRoutes returns.
            /// </summary>
            public BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEObsalia EndGetListRoutes(System.IAsyncResult result) {
                object[] _args = new object[0];
                BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEObsalia _result = ((BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEObsalia)(base.EndInvoke("GetListRoutes", _args, result)));
                return _result;
            }
            
            /// <summary>
            /// Five slots with routeId last. Unlike most calls here, this one sends no accuracy or
            /// provider values.
            /// </summary>
            public System.IAsyncResult BeginGetListDetailsRoutes(string username, string password, double latitude, double longitude, string routeId, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[5];
                _args[0] = username;
                _args[1] = password;
                _args[2] = latitude;
                _args[3] = longitude;
                _args[4] = routeId;
                return base.BeginInvoke("GetListDetailsRoutes", _args, callback, asyncState);
            }
            
            /// <summary>
            /// Casts the reply to BEObsalia.
            /// </summary>
            public BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEObsalia EndGetListDetailsRoutes(System.IAsyncResult result) {
                object[] _args = new object[0];
                BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEObsalia _result = ((BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEObsalia)(base.EndInvoke("GetListDetailsRoutes", _args, result)));
                return _result;
            }
            
            /// <summary>
            /// Ten slots: proNumber and routeId at 4 and 5, then the date, time zone, accuracy and
            /// provider.
            /// </summary>
            public System.IAsyncResult BeginSetRoute(string username, string password, double latitude, double longitude, string proNumber, string routeId, string pDate, string Timezone, string vAccuracy, string vProvider, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[10];
                _args[0] = username;
                _args[1] = password;
                _args[2] = latitude;
                _args[3] = longitude;
                _args[4] = proNumber;
                _args[5] = routeId;
                _args[6] = pDate;
                _args[7] = Timezone;
                _args[8] = vAccuracy;
                _args[9] = vProvider;
                return base.BeginInvoke("SetRoute", _args, callback, asyncState);
            }
            
            /// <summary>
            /// Returns the BEResult reply from the SetRoute operation.
            /// </summary>
            public BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEResult EndSetRoute(System.IAsyncResult result) {
                object[] _args = new object[0];
                BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEResult _result = ((BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEResult)(base.EndInvoke("SetRoute", _args, result)));
                return _result;
            }
            
            /// <summary>
            /// Eleven slots. vSendEmail is an int boxed into the last slot, index 10; the strings
            /// before it follow the SetRoute order.
            /// </summary>
            public System.IAsyncResult BeginReceiveDeviationDriver(string username, string password, double latitude, double longitude, string proNumber, string routeId, string pFechaActual, string timeZone, string vAccuracy, string vProvider, int vSendEmail, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[11];
                _args[0] = username;
                _args[1] = password;
                _args[2] = latitude;
                _args[3] = longitude;
                _args[4] = proNumber;
                _args[5] = routeId;
                _args[6] = pFechaActual;
                _args[7] = timeZone;
                _args[8] = vAccuracy;
                _args[9] = vProvider;
                _args[10] = vSendEmail;
                return base.BeginInvoke("ReceiveDeviationDriver", _args, callback, asyncState);
            }
            
            /// <summary>
            /// Returns the BEResult reply from the ReceiveDeviationDriver operation.
            /// </summary>
            public BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEResult EndReceiveDeviationDriver(System.IAsyncResult result) {
                object[] _args = new object[0];
                BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEResult _result = ((BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEResult)(base.EndInvoke("ReceiveDeviationDriver", _args, result)));
                return _result;
            }
            
            /// <summary>
            /// Nine slots. The order matches ReceiveDeviationDriver up to pFechaActual, but with no
            /// timeZone, so vAccuracy and vProvider move to indices 7 and 8, and there is no
            /// vSendEmail slot.
            /// </summary>
            public System.IAsyncResult BeginSendDeviationAlertEmail(string username, string password, double latitude, double longitude, string proNumber, string routeId, string pFechaActual, string vAccuracy, string vProvider, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[9];
                _args[0] = username;
                _args[1] = password;
                _args[2] = latitude;
                _args[3] = longitude;
                _args[4] = proNumber;
                _args[5] = routeId;
                _args[6] = pFechaActual;
                _args[7] = vAccuracy;
                _args[8] = vProvider;
                return base.BeginInvoke("SendDeviationAlertEmail", _args, callback, asyncState);
            }
        }
    }
}
