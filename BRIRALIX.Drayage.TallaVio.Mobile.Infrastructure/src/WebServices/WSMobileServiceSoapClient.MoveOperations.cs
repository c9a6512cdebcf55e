/*
 * Wraps the WSMobileServiceSoap service calls in event-based asynchronous methods. These cover
 * moves, position reports, order and billing updates, payouts and a migration call. Most
 * operations repeat one chain: a public XxxAsync method packs its arguments into an object array
 * and hands it, with three cached delegates, to ClientBase.InvokeAsync. OnBeginXxx unpacks the
 * array by index and starts the interface's Begin call, and OnEndXxx finishes it and returns the
 * service result as a one-element array. OnXxxCompleted then raises the XxxCompleted event. Each
 * array's order must match the indices its OnBegin method reads.
 */
namespace BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.WebServices {
    using System.ServiceModel;
    using BRIRALIX.Drayage.TallaVio.Mobile.Entity;
    
    public partial class WSMobileServiceSoapClient : System.ServiceModel.ClientBase<WSMobileServiceSoap>, WSMobileServiceSoap {
        /// <summary>
        /// Starts the move-detail request without blocking. InvokeAsync calls the begin delegate
        /// with the packed array, passes the finished call to the end delegate, and posts the
        /// completion callback carrying userState. The callback is posted through the
        /// synchronization context captured at this call, so handlers can touch UI state directly.
        /// </summary>
        public void GetMoveDetailAsync(string username, string password, double latitude, double longitude, string pDate, string Timezone, string vAccuracy, string vProvider, string ExternalMoveId, object userState) {
            // The three delegates are built on the first call and kept in fields. Later calls
            // reuse the same instances instead of allocating new ones for each request.
            if ((this.onBeginGetMoveDetailDelegate == null)) {
                this.onBeginGetMoveDetailDelegate = new System.ServiceModel.ClientBase<WSMobileServiceSoap>.BeginOperationDelegate(this.OnBeginGetMoveDetail);
            }
            if ((this.onEndGetMoveDetailDelegate == null)) {
                this.onEndGetMoveDetailDelegate = new System.ServiceModel.ClientBase<WSMobileServiceSoap>.EndOperationDelegate(this.OnEndGetMoveDetail);
            }
            if ((this.onGetMoveDetailCompletedDelegate == null)) {
                this.onGetMoveDetailCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetMoveDetailCompleted);
            }
            // This array is the only channel from the public parameters to the begin handler. Its
            // nine positions, starting with username at 0 and ending with ExternalMoveId at 8,
            // must match the indices that handler reads.
            base.InvokeAsync(this.onBeginGetMoveDetailDelegate, new object[] {
                        username,
                        password,
                        latitude,
                        longitude,
                        pDate,
                        Timezone,
                        vAccuracy,
                        vProvider,
                        ExternalMoveId}, this.onEndGetMoveDetailDelegate, this.onGetMoveDetailCompletedDelegate, userState);
        }
        /// <summary>
        /// Runs inside InvokeAsync. It turns the positional array built by
        /// SendTheArrivalDepartureAsync back into typed arguments for the interface's Begin call.
        /// </summary>
        private System.IAsyncResult OnBeginSendTheArrivalDeparture(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string username = ((string)(inValues[0]));
            string password = ((string)(inValues[1]));
            // Index 2 holds the arrival/departure entity, between the credentials and the
            // coordinates. A wrong order here would make the cast throw InvalidCastException.
            BEArrivalDeparture beArrivalDeparture = ((BEArrivalDeparture)(inValues[2]));
            // Unboxing requires the stored object to be exactly a boxed double. The public
            // method's double parameters guarantee that.
            double latitude = ((double)(inValues[3]));
            double longitude = ((double)(inValues[4]));
            string vAccuracy = ((string)(inValues[5]));
            string vProvider = ((string)(inValues[6]));
            // The callback and asyncState come from InvokeAsync and must be passed through
            // unchanged, or the end and completion steps never run.
            return ((WSMobileServiceSoap)(this)).BeginSendTheArrivalDeparture(username, password, beArrivalDeparture, latitude, longitude, vAccuracy, vProvider, callback, asyncState);
        }
        /// <summary>
        /// Called once the service call finishes. If the call fails, the End call throws, and
        /// InvokeAsync reports that exception as the Error of the completed event instead of
        /// throwing it to the original caller.
        /// </summary>
        private object[] OnEndSendTheArrivalDeparture(System.IAsyncResult result) {
            BEResult retVal = ((WSMobileServiceSoap)(this)).EndSendTheArrivalDeparture(result);
            // Wrapping the single BEResult in an array matches the results shape InvokeAsync
            // expects. Handlers find it at Results[0].
            return new object[] {
                    retVal};
        }
        /// <summary>
        /// The state argument is the InvokeAsyncCompletedEventArgs built by InvokeAsync. Its
        /// Results is null when Error is set.
        /// </summary>
        private void OnSendTheArrivalDepartureCompleted(object state) {
            // With no subscriber the outcome is dropped, including any error. The check also
            // avoids a NullReferenceException on the empty event.
            if ((this.SendTheArrivalDepartureCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.SendTheArrivalDepartureCompleted(this, new SendTheArrivalDepartureCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        /// <summary>
        /// Convenience overload that passes a null userState. Handlers then cannot tell concurrent
        /// calls of this operation apart by state.
        /// </summary>
        public void SendTheArrivalDepartureAsync(string username, string password, BEArrivalDeparture beArrivalDeparture, double latitude, double longitude, string vAccuracy, string vProvider) {
            this.SendTheArrivalDepartureAsync(username, password, beArrivalDeparture, latitude, longitude, vAccuracy, vProvider, null);
        }
        /// <summary>
        /// Same delegate caching and InvokeAsync chain as the other operations, wired to the
        /// arrival/departure handlers.
        /// </summary>
        public void SendTheArrivalDepartureAsync(string username, string password, BEArrivalDeparture beArrivalDeparture, double latitude, double longitude, string vAccuracy, string vProvider, object userState) {
            if ((this.onBeginSendTheArrivalDepartureDelegate == null)) {
                this.onBeginSendTheArrivalDepartureDelegate = new System.ServiceModel.ClientBase<WSMobileServiceSoap>.BeginOperationDelegate(this.OnBeginSendTheArrivalDeparture);
            }
            if ((this.onEndSendTheArrivalDepartureDelegate == null)) {
                this.onEndSendTheArrivalDepartureDelegate = new System.ServiceModel.ClientBase<WSMobileServiceSoap>.EndOperationDelegate(this.OnEndSendTheArrivalDeparture);
            }
            if ((this.onSendTheArrivalDepartureCompletedDelegate == null)) {
                this.onSendTheArrivalDepartureCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSendTheArrivalDepartureCompleted);
            }
            // Seven values. The entity sits at position 2 and the coordinates at 3 and 4, exactly
            // as OnBeginSendTheArrivalDeparture reads them.
            base.InvokeAsync(this.onBeginSendTheArrivalDepartureDelegate, new object[] {
                        username,
                        password,
                        beArrivalDeparture,
                        latitude,
                        longitude,
                        vAccuracy,
                        vProvider}, this.onEndSendTheArrivalDepartureDelegate, this.onSendTheArrivalDepartureCompletedDelegate, userState);
        }
        /// <summary>
        /// Unpacks nine positional values for the position report. For example, latitude passed as
        /// 19.4 is boxed at index 2 and unboxed with (double)inValues[2] before reaching
        /// BeginSaveTheCurrentLatitudeLongitude.
        /// </summary>
        private System.IAsyncResult OnBeginSaveTheCurrentLatitudeLongitude(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string username = ((string)(inValues[0]));
            string password = ((string)(inValues[1]));
            double latitude = ((double)(inValues[2]));
            double longitude = ((double)(inValues[3]));
            string dateTime = ((string)(inValues[4]));
            string GMT = ((string)(inValues[5]));
            string vAccuracy = ((string)(inValues[6]));
            string vProvider = ((string)(inValues[7]));
            // proNumber is the last value, at index 8. Adding a parameter means extending both the
            // array and these indices together.
            string proNumber = ((string)(inValues[8]));
            return ((WSMobileServiceSoap)(this)).BeginSaveTheCurrentLatitudeLongitude(username, password, latitude, longitude, dateTime, GMT, vAccuracy, vProvider, proNumber, callback, asyncState);
        }
        /// <summary>
        /// Ends the position report and returns its BEResult as the only element of the results
        /// array. A service fault thrown here surfaces as the completed event's Error.
        /// </summary>
        private object[] OnEndSaveTheCurrentLatitudeLongitude(System.IAsyncResult result) {
            BEResult retVal = ((WSMobileServiceSoap)(this)).EndSaveTheCurrentLatitudeLongitude(result);
            return new object[] {
                    retVal};
        }
        /// <summary>
        /// Builds the typed event args from InvokeAsync's generic completion data, forwarding the
        /// results, error, cancellation flag and user state unchanged.
        /// </summary>
        private void OnSaveTheCurrentLatitudeLongitudeCompleted(object state) {
            if ((this.SaveTheCurrentLatitudeLongitudeCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.SaveTheCurrentLatitudeLongitudeCompleted(this, new SaveTheCurrentLatitudeLongitudeCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        /// <summary>
        /// Overload without userState. It forwards null so both entry points share one
        /// implementation.
        /// </summary>
        public void SaveTheCurrentLatitudeLongitudeAsync(string username, string password, double latitude, double longitude, string dateTime, string GMT, string vAccuracy, string vProvider, string proNumber) {
            this.SaveTheCurrentLatitudeLongitudeAsync(username, password, latitude, longitude, dateTime, GMT, vAccuracy, vProvider, proNumber, null);
        }
        /// <summary>
        /// The first call creates and caches the begin, end and completed delegates. Each request
        /// then goes through InvokeAsync with the caller's userState.
        /// </summary>
        public void SaveTheCurrentLatitudeLongitudeAsync(string username, string password, double latitude, double longitude, string dateTime, string GMT, string vAccuracy, string vProvider, string proNumber, object userState) {
            if ((this.onBeginSaveTheCurrentLatitudeLongitudeDelegate == null)) {
                this.onBeginSaveTheCurrentLatitudeLongitudeDelegate = new System.ServiceModel.ClientBase<WSMobileServiceSoap>.BeginOperationDelegate(this.OnBeginSaveTheCurrentLatitudeLongitude);
            }
            if ((this.onEndSaveTheCurrentLatitudeLongitudeDelegate == null)) {
                this.onEndSaveTheCurrentLatitudeLongitudeDelegate = new System.ServiceModel.ClientBase<WSMobileServiceSoap>.EndOperationDelegate(this.OnEndSaveTheCurrentLatitudeLongitude);
            }
            if ((this.onSaveTheCurrentLatitudeLongitudeCompletedDelegate == null)) {
                this.onSaveTheCurrentLatitudeLongitudeCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSaveTheCurrentLatitudeLongitudeCompleted);
            }
            // The order here (credentials, coordinates, dateTime, GMT, accuracy, provider,
            // proNumber) is the contract with OnBeginSaveTheCurrentLatitudeLongitude.
            base.InvokeAsync(this.onBeginSaveTheCurrentLatitudeLongitudeDelegate, new object[] {
                        username,
                        password,
                        latitude,
                        longitude,
                        dateTime,
                        GMT,
                        vAccuracy,
                        vProvider,
                        proNumber}, this.onEndSaveTheCurrentLatitudeLongitudeDelegate, this.onSaveTheCurrentLatitudeLongitudeCompletedDelegate, userState);
        }
        /// <summary>
        /// Reads the seven values packed by SendTheUpdatedStatusForAnOrderAsync. The order entity
        /// is at index 2, followed by the coordinates and location-fix details.
        /// </summary>
        private System.IAsyncResult OnBeginSendTheUpdatedStatusForAnOrder(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string username = ((string)(inValues[0]));
            string password = ((string)(inValues[1]));
            BEOrder beOrder = ((BEOrder)(inValues[2]));
            double latitude = ((double)(inValues[3]));
            double longitude = ((double)(inValues[4]));
            string vAccuracy = ((string)(inValues[5]));
            string vProvider = ((string)(inValues[6]));
            // Hands the unpacked arguments plus InvokeAsync's callback and state to the interface
            // Begin method for the status update.
            return ((WSMobileServiceSoap)(this)).BeginSendTheUpdatedStatusForAnOrder(username, password, beOrder, latitude, longitude, vAccuracy, vProvider, callback, asyncState);
        }
        /// <summary>
        /// Completes the status update and wraps its BEResult for InvokeAsync.
        /// </summary>
        private object[] OnEndSendTheUpdatedStatusForAnOrder(System.IAsyncResult result) {
            BEResult retVal = ((WSMobileServiceSoap)(this)).EndSendTheUpdatedStatusForAnOrder(result);
            return new object[] {
                    retVal};
        }
        /// <summary>
        /// Raised on the captured synchronization context. Nothing happens when no handler is
        /// attached to SendTheUpdatedStatusForAnOrderCompleted.
        /// </summary>
        private void OnSendTheUpdatedStatusForAnOrderCompleted(object state) {
            if ((this.SendTheUpdatedStatusForAnOrderCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.SendTheUpdatedStatusForAnOrderCompleted(this, new SendTheUpdatedStatusForAnOrderCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        /// <summary>
        /// Forwards to the userState overload with null.
        /// </summary>
        public void SendTheUpdatedStatusForAnOrderAsync(string username, string password, BEOrder beOrder, double latitude, double longitude, string vAccuracy, string vProvider) {
            this.SendTheUpdatedStatusForAnOrderAsync(username, password, beOrder, latitude, longitude, vAccuracy, vProvider, null);
        }
        /// <summary>
        /// Lazily creates this operation's three delegates, then packs the arguments and starts the
        /// call.
        /// </summary>
        public void SendTheUpdatedStatusForAnOrderAsync(string username, string password, BEOrder beOrder, double latitude, double longitude, string vAccuracy, string vProvider, object userState) {
            if ((this.onBeginSendTheUpdatedStatusForAnOrderDelegate == null)) {
                this.onBeginSendTheUpdatedStatusForAnOrderDelegate = new System.ServiceModel.ClientBase<WSMobileServiceSoap>.BeginOperationDelegate(this.OnBeginSendTheUpdatedStatusForAnOrder);
            }
            if ((this.onEndSendTheUpdatedStatusForAnOrderDelegate == null)) {
                this.onEndSendTheUpdatedStatusForAnOrderDelegate = new System.ServiceModel.ClientBase<WSMobileServiceSoap>.EndOperationDelegate(this.OnEndSendTheUpdatedStatusForAnOrder);
            }
            if ((this.onSendTheUpdatedStatusForAnOrderCompletedDelegate == null)) {
                this.onSendTheUpdatedStatusForAnOrderCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSendTheUpdatedStatusForAnOrderCompleted);
            }
            // Must stay in step with the indices read in OnBeginSendTheUpdatedStatusForAnOrder.
            // For example, swapping latitude and longitude here silently sends transposed
            // coordinates, because both are doubles and no cast fails.
            base.InvokeAsync(this.onBeginSendTheUpdatedStatusForAnOrderDelegate, new object[] {
                        username,
                        password,
                        beOrder,
                        latitude,
                        longitude,
                        vAccuracy,
                        vProvider}, this.onEndSendTheUpdatedStatusForAnOrderDelegate, this.onSendTheUpdatedStatusForAnOrderCompletedDelegate, userState);
        }
        /// <summary>
        /// Unpacks nine values. The additional-information entity is at 2, and pDate and Timezone
        /// sit at 5 and 6, before the accuracy and provider strings.
        /// </summary>
        private System.IAsyncResult OnBeginSendRailBilling(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string username = ((string)(inValues[0]));
            string password = ((string)(inValues[1]));
            BEAdditionalInformation beAdditionalInformation = ((BEAdditionalInformation)(inValues[2]));
            double latitude = ((double)(inValues[3]));
            double longitude = ((double)(inValues[4]));
            // pDate, Timezone, vAccuracy and vProvider are all strings, so a reordering among them
            // would not throw. It would send the values under the wrong parameters.
            string pDate = ((string)(inValues[5]));
            string Timezone = ((string)(inValues[6]));
            string vAccuracy = ((string)(inValues[7]));
            string vProvider = ((string)(inValues[8]));
            return ((WSMobileServiceSoap)(this)).BeginSendRailBilling(username, password, beAdditionalInformation, latitude, longitude, pDate, Timezone, vAccuracy, vProvider, callback, asyncState);
        }
        /// <summary>
        /// Finishes the rail billing call and returns its BEResult in a one-element array.
        /// </summary>
        private object[] OnEndSendRailBilling(System.IAsyncResult result) {
            BEResult retVal = ((WSMobileServiceSoap)(this)).EndSendRailBilling(result);
            return new object[] {
                    retVal};
        }
        /// <summary>
        /// Converts the generic completion state into SendRailBillingCompletedEventArgs for
        /// subscribers.
        /// </summary>
        private void OnSendRailBillingCompleted(object state) {
            if ((this.SendRailBillingCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.SendRailBillingCompleted(this, new SendRailBillingCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        /// <summary>
        /// Null-userState overload for rail billing.
        /// </summary>
        public void SendRailBillingAsync(string username, string password, BEAdditionalInformation beAdditionalInformation, double latitude, double longitude, string pDate, string Timezone, string vAccuracy, string vProvider) {
            this.SendRailBillingAsync(username, password, beAdditionalInformation, latitude, longitude, pDate, Timezone, vAccuracy, vProvider, null);
        }
        /// <summary>
        /// Uses its own cached delegate fields, separate from the additional-information operation.
        /// The signatures are identical, so the two calls differ only in which handlers are wired
        /// here.
        /// </summary>
        public void SendRailBillingAsync(string username, string password, BEAdditionalInformation beAdditionalInformation, double latitude, double longitude, string pDate, string Timezone, string vAccuracy, string vProvider, object userState) {
            if ((this.onBeginSendRailBillingDelegate == null)) {
                this.onBeginSendRailBillingDelegate = new System.ServiceModel.ClientBase<WSMobileServiceSoap>.BeginOperationDelegate(this.OnBeginSendRailBilling);
            }
            if ((this.onEndSendRailBillingDelegate == null)) {
                this.onEndSendRailBillingDelegate = new System.ServiceModel.ClientBase<WSMobileServiceSoap>.EndOperationDelegate(this.OnEndSendRailBilling);
            }
            if ((this.onSendRailBillingCompletedDelegate == null)) {
                this.onSendRailBillingCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSendRailBillingCompleted);
            }
            // Same nine-value layout as the additional-information call. Each layout must still
            // match its own OnBegin method.
            base.InvokeAsync(this.onBeginSendRailBillingDelegate, new object[] {
                        username,
                        password,
                        beAdditionalInformation,
                        latitude,
                        longitude,
                        pDate,
                        Timezone,
                        vAccuracy,
                        vProvider}, this.onEndSendRailBillingDelegate, this.onSendRailBillingCompletedDelegate, userState);
        }
        /// <summary>
        /// Same argument layout as rail billing, with the entity at 2. The values are routed to
        /// BeginSendAdditionalInformationForAnOrder instead.
        /// </summary>
        private System.IAsyncResult OnBeginSendAdditionalInformationForAnOrder(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string username = ((string)(inValues[0]));
            string password = ((string)(inValues[1]));
            BEAdditionalInformation beAdditionalInformation = ((BEAdditionalInformation)(inValues[2]));
            double latitude = ((double)(inValues[3]));
            double longitude = ((double)(inValues[4]));
            string pDate = ((string)(inValues[5]));
            string Timezone = ((string)(inValues[6]));
            string vAccuracy = ((string)(inValues[7]));
            string vProvider = ((string)(inValues[8]));
            // Mixing up this Begin call with the rail billing one would compile and run, because
            // the parameter lists are identical. Only the service-side operation would differ.
            return ((WSMobileServiceSoap)(this)).BeginSendAdditionalInformationForAnOrder(username, password, beAdditionalInformation, latitude, longitude, pDate, Timezone, vAccuracy, vProvider, callback, asyncState);
        }
        /// <summary>
        /// Completes the additional-information call and wraps its BEResult.
        /// </summary>
        private object[] OnEndSendAdditionalInformationForAnOrder(System.IAsyncResult result) {
            BEResult retVal = ((WSMobileServiceSoap)(this)).EndSendAdditionalInformationForAnOrder(result);
            return new object[] {
                    retVal};
        }
        /// <summary>
        /// Raises SendAdditionalInformationForAnOrderCompleted only when a handler exists.
        /// </summary>
        private void OnSendAdditionalInformationForAnOrderCompleted(object state) {
            if ((this.SendAdditionalInformationForAnOrderCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.SendAdditionalInformationForAnOrderCompleted(this, new SendAdditionalInformationForAnOrderCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        /// <summary>
        /// Forwards with a null userState.
        /// </summary>
        public void SendAdditionalInformationForAnOrderAsync(string username, string password, BEAdditionalInformation beAdditionalInformation, double latitude, double longitude, string pDate, string Timezone, string vAccuracy, string vProvider) {
            this.SendAdditionalInformationForAnOrderAsync(username, password, beAdditionalInformation, latitude, longitude, pDate, Timezone, vAccuracy, vProvider, null);
        }
        /// <summary>
        /// Caches the delegates on first use, then starts the call through InvokeAsync.
        /// </summary>
        public void SendAdditionalInformationForAnOrderAsync(string username, string password, BEAdditionalInformation beAdditionalInformation, double latitude, double longitude, string pDate, string Timezone, string vAccuracy, string vProvider, object userState) {
            if ((this.onBeginSendAdditionalInformationForAnOrderDelegate == null)) {
                this.onBeginSendAdditionalInformationForAnOrderDelegate = new System.ServiceModel.ClientBase<WSMobileServiceSoap>.BeginOperationDelegate(this.OnBeginSendAdditionalInformationForAnOrder);
            }
            if ((this.onEndSendAdditionalInformationForAnOrderDelegate == null)) {
                this.onEndSendAdditionalInformationForAnOrderDelegate = new System.ServiceModel.ClientBase<WSMobileServiceSoap>.EndOperationDelegate(this.OnEndSendAdditionalInformationForAnOrder);
            }
            if ((this.onSendAdditionalInformationForAnOrderCompletedDelegate == null)) {
                this.onSendAdditionalInformationForAnOrderCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSendAdditionalInformationForAnOrderCompleted);
            }
            // Positions 0–8 map one to one onto the reads in
            // OnBeginSendAdditionalInformationForAnOrder.
            base.InvokeAsync(this.onBeginSendAdditionalInformationForAnOrderDelegate, new object[] {
                        username,
                        password,
                        beAdditionalInformation,
                        latitude,
                        longitude,
                        pDate,
                        Timezone,
                        vAccuracy,
                        vProvider}, this.onEndSendAdditionalInformationForAnOrderDelegate, this.onSendAdditionalInformationForAnOrderCompletedDelegate, userState);
        }
        /// <summary>
        /// Payout request. The move identifier replaces the entity at index 2, and the rest keeps
        /// the layout used by rail billing.
        /// </summary>
        private System.IAsyncResult OnBeginGetPayout(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string username = ((string)(inValues[0]));
            string password = ((string)(inValues[1]));
            string ExternalMoveId = ((string)(inValues[2]));
            double latitude = ((double)(inValues[3]));
            double longitude = ((double)(inValues[4]));
            string pDate = ((string)(inValues[5]));
            string Timezone = ((string)(inValues[6]));
            string vAccuracy = ((string)(inValues[7]));
            string vProvider = ((string)(inValues[8]));
            return ((WSMobileServiceSoap)(this)).BeginGetPayout(username, password, ExternalMoveId, latitude, longitude, pDate, Timezone, vAccuracy, vProvider, callback, asyncState);
        }
        /// <summary>
        /// Unlike the other operations shown, the End call here yields a BEPayoutResult. Results[0]
        /// therefore holds that type, not a BEResult.
        /// </summary>
        private object[] OnEndGetPayout(System.IAsyncResult result) {
            BEPayoutResult retVal = ((WSMobileServiceSoap)(this)).EndGetPayout(result);
            return new object[] {
                    retVal};
        }
        /// <summary>
        /// Wraps the payout results in GetPayoutCompletedEventArgs. A failed call arrives here with
        /// Error set and no results.
        /// </summary>
        private void OnGetPayoutCompleted(object state) {
            if ((this.GetPayoutCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetPayoutCompleted(this, new GetPayoutCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        /// <summary>
        /// Null-userState overload for the payout request.
        /// </summary>
        public void GetPayoutAsync(string username, string password, string ExternalMoveId, double latitude, double longitude, string pDate, string Timezone, string vAccuracy, string vProvider) {
            this.GetPayoutAsync(username, password, ExternalMoveId, latitude, longitude, pDate, Timezone, vAccuracy, vProvider, null);
        }
        /// <summary>
        /// Lazy delegate setup, then the packed call, matching every other operation in the class.
        /// </summary>
        public void GetPayoutAsync(string username, string password, string ExternalMoveId, double latitude, double longitude, string pDate, string Timezone, string vAccuracy, string vProvider, object userState) {
            if ((this.onBeginGetPayoutDelegate == null)) {
                this.onBeginGetPayoutDelegate = new System.ServiceModel.ClientBase<WSMobileServiceSoap>.BeginOperationDelegate(this.OnBeginGetPayout);
            }
            if ((this.onEndGetPayoutDelegate == null)) {
                this.onEndGetPayoutDelegate = new System.ServiceModel.ClientBase<WSMobileServiceSoap>.EndOperationDelegate(this.OnEndGetPayout);
            }
            if ((this.onGetPayoutCompletedDelegate == null)) {
                this.onGetPayoutCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetPayoutCompleted);
            }
            // ExternalMoveId goes at index 2, between the credentials and the coordinates, where
            // OnBeginGetPayout reads it.
            base.InvokeAsync(this.onBeginGetPayoutDelegate, new object[] {
                        username,
                        password,
                        ExternalMoveId,
                        latitude,
                        longitude,
                        pDate,
                        Timezone,
                        vAccuracy,
                        vProvider}, this.onEndGetPayoutDelegate, this.onGetPayoutCompletedDelegate, userState);
        }
        /// <summary>
        /// The layout differs from the order-related calls: the move identifier, pFecha and
        /// Timezone come first, and the credentials are at 3 and 4. Copying indices from another
        /// operation here would mis-cast.
        /// </summary>
        private System.IAsyncResult OnBeginStartMove(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string pExternalMoveId = ((string)(inValues[0]));
            string pFecha = ((string)(inValues[1]));
            string Timezone = ((string)(inValues[2]));
            // username is at index 3, not 0, because StartMoveAsync packs the move fields before
            // the credentials.
            string username = ((string)(inValues[3]));
            string password = ((string)(inValues[4]));
            double latitude = ((double)(inValues[5]));
            double longitude = ((double)(inValues[6]));
            string vAccuracy = ((string)(inValues[7]));
            string vProvider = ((string)(inValues[8]));
            return ((WSMobileServiceSoap)(this)).BeginStartMove(pExternalMoveId, pFecha, Timezone, username, password, latitude, longitude, vAccuracy, vProvider, callback, asyncState);
        }
        /// <summary>
        /// Finishes the start-move call and returns its BEResult as the single result.
        /// </summary>
        private object[] OnEndStartMove(System.IAsyncResult result) {
            BEResult retVal = ((WSMobileServiceSoap)(this)).EndStartMove(result);
            return new object[] {
                    retVal};
        }
        /// <summary>
        /// Forwards the completion data to StartMoveCompleted subscribers, if there are any.
        /// </summary>
        private void OnStartMoveCompleted(object state) {
            if ((this.StartMoveCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.StartMoveCompleted(this, new StartMoveCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        /// <summary>
        /// Null-userState overload that keeps the parameter order of the full method.
        /// </summary>
        public void StartMoveAsync(string pExternalMoveId, string pFecha, string Timezone, string username, string password, double latitude, double longitude, string vAccuracy, string vProvider) {
            this.StartMoveAsync(pExternalMoveId, pFecha, Timezone, username, password, latitude, longitude, vAccuracy, vProvider, null);
        }
        /// <summary>
        /// Creates this operation's delegates once and reuses them for later start-move requests.
        /// </summary>
        public void StartMoveAsync(string pExternalMoveId, string pFecha, string Timezone, string username, string password, double latitude, double longitude, string vAccuracy, string vProvider, object userState) {
            if ((this.onBeginStartMoveDelegate == null)) {
                this.onBeginStartMoveDelegate = new System.ServiceModel.ClientBase<WSMobileServiceSoap>.BeginOperationDelegate(this.OnBeginStartMove);
            }
            if ((this.onEndStartMoveDelegate == null)) {
                this.onEndStartMoveDelegate = new System.ServiceModel.ClientBase<WSMobileServiceSoap>.EndOperationDelegate(this.OnEndStartMove);
            }
            if ((this.onStartMoveCompletedDelegate == null)) {
                this.onStartMoveCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnStartMoveCompleted);
            }
            // The packing order (id, date, timezone, credentials, coordinates, accuracy, provider)
            // is exactly what OnBeginStartMove unpacks.
            base.InvokeAsync(this.onBeginStartMoveDelegate, new object[] {
                        pExternalMoveId,
                        pFecha,
                        Timezone,
                        username,
                        password,
                        latitude,
                        longitude,
                        vAccuracy,
                        vProvider}, this.onEndStartMoveDelegate, this.onStartMoveCompletedDelegate, userState);
        }
        /// <summary>
        /// Ten values: an integer move id at index 1 shifts every later field by one compared with
        /// StartMove. For example, the username moves from index 3 to index 4.
        /// </summary>
        private System.IAsyncResult OnBeginStopMove(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string pExternalMoveId = ((string)(inValues[0]));
            // The int parameter is boxed as Int32, so this unboxing cast works. A boxed value of
            // another numeric type would throw InvalidCastException.
            int pMoveId = ((int)(inValues[1]));
            string pFecha = ((string)(inValues[2]));
            string Timezone = ((string)(inValues[3]));
            string username = ((string)(inValues[4]));
            string password = ((string)(inValues[5]));
            double latitude = ((double)(inValues[6]));
            double longitude = ((double)(inValues[7]));
            string vAccuracy = ((string)(inValues[8]));
            string vProvider = ((string)(inValues[9]));
            return ((WSMobileServiceSoap)(this)).BeginStopMove(pExternalMoveId, pMoveId, pFecha, Timezone, username, password, latitude, longitude, vAccuracy, vProvider, callback, asyncState);
        }
        /// <summary>
        /// Completes the stop-move call and wraps its BEResult.
        /// </summary>
        private object[] OnEndStopMove(System.IAsyncResult result) {
            BEResult retVal = ((WSMobileServiceSoap)(this)).EndStopMove(result);
            return new object[] {
                    retVal};
        }
        /// <summary>
        /// Raises StopMoveCompleted with the results, error, cancellation flag and user state.
        /// </summary>
        private void OnStopMoveCompleted(object state) {
            if ((this.StopMoveCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.StopMoveCompleted(this, new StopMoveCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        /// <summary>
        /// Forwards to the full overload with a null userState.
        /// </summary>
        public void StopMoveAsync(string pExternalMoveId, int pMoveId, string pFecha, string Timezone, string username, string password, double latitude, double longitude, string vAccuracy, string vProvider) {
            this.StopMoveAsync(pExternalMoveId, pMoveId, pFecha, Timezone, username, password, latitude, longitude, vAccuracy, vProvider, null);
        }
        /// <summary>
        /// Caches the stop-move delegates on first use before starting the call.
        /// </summary>
        public void StopMoveAsync(string pExternalMoveId, int pMoveId, string pFecha, string Timezone, string username, string password, double latitude, double longitude, string vAccuracy, string vProvider, object userState) {
            if ((this.onBeginStopMoveDelegate == null)) {
                this.onBeginStopMoveDelegate = new System.ServiceModel.ClientBase<WSMobileServiceSoap>.BeginOperationDelegate(this.OnBeginStopMove);
            }
            if ((this.onEndStopMoveDelegate == null)) {
                this.onEndStopMoveDelegate = new System.ServiceModel.ClientBase<WSMobileServiceSoap>.EndOperationDelegate(this.OnEndStopMove);
            }
            if ((this.onStopMoveCompletedDelegate == null)) {
                this.onStopMoveCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnStopMoveCompleted);
            }
            // The ten-value order, with pMoveId second, must match OnBeginStopMove exactly.
            base.InvokeAsync(this.onBeginStopMoveDelegate, new object[] {
                        pExternalMoveId,
                        pMoveId,
                        pFecha,
                        Timezone,
                        username,
                        password,
                        latitude,
                        longitude,
                        vAccuracy,
                        vProvider}, this.onEndStopMoveDelegate, this.onStopMoveCompletedDelegate, userState);
        }
        /// <summary>
        /// Shares StopMove's ten-value layout, with the integer move id at index 1. The only
        /// difference is that it calls BeginFinishMove.
        /// </summary>
        private System.IAsyncResult OnBeginFinishMove(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string pExternalMoveId = ((string)(inValues[0]));
            int pMoveId = ((int)(inValues[1]));
            string pFecha = ((string)(inValues[2]));
            string Timezone = ((string)(inValues[3]));
            string username = ((string)(inValues[4]));
            string password = ((string)(inValues[5]));
            double latitude = ((double)(inValues[6]));
            double longitude = ((double)(inValues[7]));
            string vAccuracy = ((string)(inValues[8]));
            string vProvider = ((string)(inValues[9]));
            // Passing the wrong Begin method here would still compile, because the parameter lists
            // of stop and finish are identical.
            return ((WSMobileServiceSoap)(this)).BeginFinishMove(pExternalMoveId, pMoveId, pFecha, Timezone, username, password, latitude, longitude, vAccuracy, vProvider, callback, asyncState);
        }
        /// <summary>
        /// Completes the finish-move call and returns its BEResult in a one-element array.
        /// </summary>
        private object[] OnEndFinishMove(System.IAsyncResult result) {
            BEResult retVal = ((WSMobileServiceSoap)(this)).EndFinishMove(result);
            return new object[] {
                    retVal};
        }
        /// <summary>
        /// Delivers the outcome to FinishMoveCompleted handlers. Nothing is raised without a
        /// subscriber.
        /// </summary>
        private void OnFinishMoveCompleted(object state) {
            if ((this.FinishMoveCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.FinishMoveCompleted(this, new FinishMoveCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        /// <summary>
        /// Null-userState overload for finishing a move.
        /// </summary>
        public void FinishMoveAsync(string pExternalMoveId, int pMoveId, string pFecha, string Timezone, string username, string password, double latitude, double longitude, string vAccuracy, string vProvider) {
            this.FinishMoveAsync(pExternalMoveId, pMoveId, pFecha, Timezone, username, password, latitude, longitude, vAccuracy, vProvider, null);
        }
        /// <summary>
        /// Lazily builds the finish-move delegates, then starts the call with the packed arguments.
        /// </summary>
        public void FinishMoveAsync(string pExternalMoveId, int pMoveId, string pFecha, string Timezone, string username, string password, double latitude, double longitude, string vAccuracy, string vProvider, object userState) {
            if ((this.onBeginFinishMoveDelegate == null)) {
                this.onBeginFinishMoveDelegate = new System.ServiceModel.ClientBase<WSMobileServiceSoap>.BeginOperationDelegate(this.OnBeginFinishMove);
            }
            if ((this.onEndFinishMoveDelegate == null)) {
                this.onEndFinishMoveDelegate = new System.ServiceModel.ClientBase<WSMobileServiceSoap>.EndOperationDelegate(this.OnEndFinishMove);
            }
            if ((this.onFinishMoveCompletedDelegate == null)) {
                this.onFinishMoveCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnFinishMoveCompleted);
            }
            // The packing order must mirror the reads in OnBeginFinishMove, with pMoveId at
            // position 1.
            base.InvokeAsync(this.onBeginFinishMoveDelegate, new object[] {
                        pExternalMoveId,
                        pMoveId,
                        pFecha,
                        Timezone,
                        username,
                        password,
                        latitude,
                        longitude,
                        vAccuracy,
                        vProvider}, this.onEndFinishMoveDelegate, this.onFinishMoveCompletedDelegate, userState);
        }
        /// <summary>
        /// Takes only two positional values and no credentials or location: the migration date at
        /// index 0 and the bulk row count at index 1.
        /// </summary>
        private System.IAsyncResult OnBeginFacilityDataMigrationProcess(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // Unboxing requires a boxed DateTime at index 0. Passing a date string in that slot
            // would throw InvalidCastException.
            System.DateTime dMigrationDate = ((System.DateTime)(inValues[0]));
            int iBulkRows = ((int)(inValues[1]));
            return ((WSMobileServiceSoap)(this)).BeginFacilityDataMigrationProcess(dMigrationDate, iBulkRows, callback, asyncState);
        }
    }
}
