/*
 * Wraps the calls of a SOAP mobile service in the event-based asynchronous pattern. The calls
 * cover facility data, piece types and commodities, driver location, address and distance lookups,
 * route lists and route setting, and driver deviation reports. Each operation uses the same chain.
 * A public *Async method lazily creates three delegates and passes them, with the arguments packed
 * into an object array, to ClientBase.InvokeAsync. The OnBegin method unpacks that array by
 * position and starts the interface's Begin call, and the OnEnd method finishes the call and wraps
 * its single return value in a one-element array. The On...Completed method then receives the
 * posted completion and raises the matching Completed event with results, error, cancellation flag
 * and caller state. The cached delegate fields are shared by every call on the same client
 * instance, and each *Async method must pack its arguments in the exact order its OnBegin method
 * reads them.
 */
namespace BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.WebServices
{
    public partial class WSMobileServiceSoapClient : System.ServiceModel.ClientBase<WSMobileServiceSoap>, WSMobileServiceSoap
    {
        
        /// <summary>
        /// Finishes the facility data migration call and returns its BEResult as element 0 of the
        /// array that ClientBase later exposes as Results on the completion args. If the End call
        /// throws, InvokeAsync records the exception as the completion's Error instead of returning
        /// results.
        /// </summary>
        private object[] OnEndFacilityDataMigrationProcess(System.IAsyncResult result) {
            // The cast routes the call through the WSMobileServiceSoap member that this class
            // implements, which is how every OnBegin and OnEnd method in this class reaches the
            // service.
            BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEResult retVal = ((WSMobileServiceSoap)(this)).EndFacilityDataMigrationProcess(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// InvokeAsync posts this callback through the synchronization context that was current
        /// when the call started, so handlers run there (for example on the UI thread if the call
        /// began on it). If nobody has subscribed, the outcome of the call is simply dropped.
        /// </summary>
        private void OnFacilityDataMigrationProcessCompleted(object state) {
            if ((this.FacilityDataMigrationProcessCompleted != null)) {
                // The posted state is the InvokeAsyncCompletedEventArgs built by ClientBase; this
                // cast only re-types it so its fields can be copied.
                System.ServiceModel.ClientBase<WSMobileServiceSoap>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<WSMobileServiceSoap>.InvokeAsyncCompletedEventArgs)(state));
                // The raw Results array is passed through unchanged, so element 0 is whatever
                // OnEndFacilityDataMigrationProcess returned; Error, Cancelled and UserState are
                // carried over as they are.
                this.FacilityDataMigrationProcessCompleted(this, new BRIRALIX.Drayage.TallaVio.Mobile.Entity.FacilityDataMigrationProcessCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void FacilityDataMigrationProcessAsync(System.DateTime pFecha, int pCodigoInicio) {
            // Forwards a null userState, so a handler cannot use UserState to tell apart several
            // overlapping calls of this operation.
            this.FacilityDataMigrationProcessAsync(pFecha, pCodigoInicio, null);
        }
        
        /// <remarks/>
        public void FacilityDataMigrationProcessAsync(System.DateTime pFecha, int pCodigoInicio, object userState) {
            // Each delegate is built on the first call on this client instance and reused by every
            // later call, so repeated requests do not allocate new delegates.
            if ((this.onBeginFacilityDataMigrationProcessDelegate == null)) {
                this.onBeginFacilityDataMigrationProcessDelegate = new System.ServiceModel.ClientBase<WSMobileServiceSoap>.BeginOperationDelegate(this.OnBeginFacilityDataMigrationProcess);
            }
            if ((this.onEndFacilityDataMigrationProcessDelegate == null)) {
                this.onEndFacilityDataMigrationProcessDelegate = new System.ServiceModel.ClientBase<WSMobileServiceSoap>.EndOperationDelegate(this.OnEndFacilityDataMigrationProcess);
            }
            if ((this.onFacilityDataMigrationProcessCompletedDelegate == null)) {
                this.onFacilityDataMigrationProcessCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnFacilityDataMigrationProcessCompleted);
            }
            // The array order fixes the positions the begin delegate reads: index 0 is the
            // DateTime pFecha and index 1 the int pCodigoInicio, both boxed. InvokeAsync returns
            // at once; the outcome arrives only through FacilityDataMigrationProcessCompleted.
            base.InvokeAsync(this.onBeginFacilityDataMigrationProcessDelegate, new object[] {
                        pFecha,
                        pCodigoInicio}, this.onEndFacilityDataMigrationProcessDelegate, this.onFacilityDataMigrationProcessCompletedDelegate, userState);
        }
        
        /// <summary>
        /// The date comes out of index 0 by an unboxing cast, which succeeds only for a boxed
        /// DateTime; GetFacilitiesAsync packs exactly that.
        /// </summary>
        private System.IAsyncResult OnBeginGetFacilities(object[] inValues, System.AsyncCallback callback, object asyncState) {
            System.DateTime pFecha = ((System.DateTime)(inValues[0]));
            // The callback and asyncState come from InvokeAsync and are handed on untouched so
            // that its completion path can later run OnEndGetFacilities with the matching
            // IAsyncResult.
            return ((WSMobileServiceSoap)(this)).BeginGetFacilities(pFecha, callback, asyncState);
        }
        
        private object[] OnEndGetFacilities(System.IAsyncResult result) {
            // As with the migration call, the single BEResult becomes Results[0] for the
            // GetFacilitiesCompleted handler.
            BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEResult retVal = ((WSMobileServiceSoap)(this)).EndGetFacilities(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetFacilitiesCompleted(object state) {
            // When there is no subscriber, the fetched facilities are discarded and nothing else
            // records them.
            if ((this.GetFacilitiesCompleted != null)) {
                System.ServiceModel.ClientBase<WSMobileServiceSoap>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<WSMobileServiceSoap>.InvokeAsyncCompletedEventArgs)(state));
                this.GetFacilitiesCompleted(this, new BRIRALIX.Drayage.TallaVio.Mobile.Entity.GetFacilitiesCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void GetFacilitiesAsync(System.DateTime pFecha) {
            // Forwards a null userState, leaving only the date to distinguish overlapping facility
            // requests.
            this.GetFacilitiesAsync(pFecha, null);
        }
        
        /// <remarks/>
        public void GetFacilitiesAsync(System.DateTime pFecha, object userState) {
            // Cached on first use; the three delegates bind this operation's begin, end and
            // completion methods together for all later calls.
            if ((this.onBeginGetFacilitiesDelegate == null)) {
                this.onBeginGetFacilitiesDelegate = new System.ServiceModel.ClientBase<WSMobileServiceSoap>.BeginOperationDelegate(this.OnBeginGetFacilities);
            }
            if ((this.onEndGetFacilitiesDelegate == null)) {
                this.onEndGetFacilitiesDelegate = new System.ServiceModel.ClientBase<WSMobileServiceSoap>.EndOperationDelegate(this.OnEndGetFacilities);
            }
            if ((this.onGetFacilitiesCompletedDelegate == null)) {
                this.onGetFacilitiesCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetFacilitiesCompleted);
            }
            // A single-element array: index 0 holds pFecha, matching the read in
            // OnBeginGetFacilities.
            base.InvokeAsync(this.onBeginGetFacilitiesDelegate, new object[] {
                        pFecha}, this.onEndGetFacilitiesDelegate, this.onGetFacilitiesCompletedDelegate, userState);
        }
        
        /// <summary>
        /// This operation takes no arguments, so inValues is never read; that is why
        /// GetPieceTypeAndCommoditiesAsync can pass null instead of an array.
        /// </summary>
        private System.IAsyncResult OnBeginGetPieceTypeAndCommodities(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return ((WSMobileServiceSoap)(this)).BeginGetPieceTypeAndCommodities(callback, asyncState);
        }
        
        private object[] OnEndGetPieceTypeAndCommodities(System.IAsyncResult result) {
            // The result type here is BEPieceTypeCommodities, not BEResult, so a handler reading
            // Results[0] must cast to that type.
            BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEPieceTypeCommodities retVal = ((WSMobileServiceSoap)(this)).EndGetPieceTypeAndCommodities(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetPieceTypeAndCommoditiesCompleted(object state) {
            // With no subscriber, the piece type and commodity data is dropped.
            if ((this.GetPieceTypeAndCommoditiesCompleted != null)) {
                System.ServiceModel.ClientBase<WSMobileServiceSoap>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<WSMobileServiceSoap>.InvokeAsyncCompletedEventArgs)(state));
                this.GetPieceTypeAndCommoditiesCompleted(this, new BRIRALIX.Drayage.TallaVio.Mobile.Entity.GetPieceTypeAndCommoditiesCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void GetPieceTypeAndCommoditiesAsync() {
            // Overload without caller state; it forwards null as userState.
            this.GetPieceTypeAndCommoditiesAsync(null);
        }
        
        /// <remarks/>
        public void GetPieceTypeAndCommoditiesAsync(object userState) {
            // Delegates are created once per client instance and reused on every later call.
            if ((this.onBeginGetPieceTypeAndCommoditiesDelegate == null)) {
                this.onBeginGetPieceTypeAndCommoditiesDelegate = new System.ServiceModel.ClientBase<WSMobileServiceSoap>.BeginOperationDelegate(this.OnBeginGetPieceTypeAndCommodities);
            }
            if ((this.onEndGetPieceTypeAndCommoditiesDelegate == null)) {
                this.onEndGetPieceTypeAndCommoditiesDelegate = new System.ServiceModel.ClientBase<WSMobileServiceSoap>.EndOperationDelegate(this.OnEndGetPieceTypeAndCommodities);
            }
            if ((this.onGetPieceTypeAndCommoditiesCompletedDelegate == null)) {
                this.onGetPieceTypeAndCommoditiesCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetPieceTypeAndCommoditiesCompleted);
            }
            // Passing null as the argument array is valid only because
            // OnBeginGetPieceTypeAndCommodities ignores inValues; adding a parameter would need
            // both sides changed together.
            base.InvokeAsync(this.onBeginGetPieceTypeAndCommoditiesDelegate, null, this.onEndGetPieceTypeAndCommoditiesDelegate, this.onGetPieceTypeAndCommoditiesCompletedDelegate, userState);
        }
        
        private System.IAsyncResult OnBeginGetLocationDriver(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // Casting null to string gives null without an exception, so a null Driver is handed
            // on to BeginGetLocationDriver as it is.
            string Driver = ((string)(inValues[0]));
            return ((WSMobileServiceSoap)(this)).BeginGetLocationDriver(Driver, callback, asyncState);
        }
        
        private object[] OnEndGetLocationDriver(System.IAsyncResult result) {
            // The result is a plain string rather than an entity; handlers receive it in
            // Results[0] and must cast it to string.
            string retVal = ((WSMobileServiceSoap)(this)).EndGetLocationDriver(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetLocationDriverCompleted(object state) {
            // Without a subscriber, the returned location string is lost.
            if ((this.GetLocationDriverCompleted != null)) {
                System.ServiceModel.ClientBase<WSMobileServiceSoap>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<WSMobileServiceSoap>.InvokeAsyncCompletedEventArgs)(state));
                this.GetLocationDriverCompleted(this, new BRIRALIX.Drayage.TallaVio.Mobile.Entity.GetLocationDriverCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void GetLocationDriverAsync(string Driver) {
            // Forwards a null userState for the single-argument form.
            this.GetLocationDriverAsync(Driver, null);
        }
        
        /// <remarks/>
        public void GetLocationDriverAsync(string Driver, object userState) {
            // Lazily cached, as for the other operations in this class.
            if ((this.onBeginGetLocationDriverDelegate == null)) {
                this.onBeginGetLocationDriverDelegate = new System.ServiceModel.ClientBase<WSMobileServiceSoap>.BeginOperationDelegate(this.OnBeginGetLocationDriver);
            }
            if ((this.onEndGetLocationDriverDelegate == null)) {
                this.onEndGetLocationDriverDelegate = new System.ServiceModel.ClientBase<WSMobileServiceSoap>.EndOperationDelegate(this.OnEndGetLocationDriver);
            }
            if ((this.onGetLocationDriverCompletedDelegate == null)) {
                this.onGetLocationDriverCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetLocationDriverCompleted);
            }
            // Index 0 holds Driver, the one value OnBeginGetLocationDriver reads.
            base.InvokeAsync(this.onBeginGetLocationDriverDelegate, new object[] {
                        Driver}, this.onEndGetLocationDriverDelegate, this.onGetLocationDriverCompletedDelegate, userState);
        }
        
        private System.IAsyncResult OnBeginGetAddressLocation(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // Latitude is read from index 0 and longitude from index 1. Both are doubles, so if
            // the packing order in GetAddressLocationAsync were swapped the casts would still
            // succeed and the service would receive the coordinates reversed; for example, (40.7,
            // -74.0) would arrive as latitude -74.0 and longitude 40.7.
            double pLatitude = ((double)(inValues[0]));
            double pLongitude = ((double)(inValues[1]));
            return ((WSMobileServiceSoap)(this)).BeginGetAddressLocation(pLatitude, pLongitude, callback, asyncState);
        }
        
        private object[] OnEndGetAddressLocation(System.IAsyncResult result) {
            // The lookup result is a string, placed in Results[0].
            string retVal = ((WSMobileServiceSoap)(this)).EndGetAddressLocation(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetAddressLocationCompleted(object state) {
            // No subscriber means the resolved address is discarded.
            if ((this.GetAddressLocationCompleted != null)) {
                System.ServiceModel.ClientBase<WSMobileServiceSoap>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<WSMobileServiceSoap>.InvokeAsyncCompletedEventArgs)(state));
                this.GetAddressLocationCompleted(this, new BRIRALIX.Drayage.TallaVio.Mobile.Entity.GetAddressLocationCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void GetAddressLocationAsync(double pLatitude, double pLongitude) {
            // Forwards a null userState.
            this.GetAddressLocationAsync(pLatitude, pLongitude, null);
        }
        
        /// <remarks/>
        public void GetAddressLocationAsync(double pLatitude, double pLongitude, object userState) {
            // Delegates cached per client instance on the first call.
            if ((this.onBeginGetAddressLocationDelegate == null)) {
                this.onBeginGetAddressLocationDelegate = new System.ServiceModel.ClientBase<WSMobileServiceSoap>.BeginOperationDelegate(this.OnBeginGetAddressLocation);
            }
            if ((this.onEndGetAddressLocationDelegate == null)) {
                this.onEndGetAddressLocationDelegate = new System.ServiceModel.ClientBase<WSMobileServiceSoap>.EndOperationDelegate(this.OnEndGetAddressLocation);
            }
            if ((this.onGetAddressLocationCompletedDelegate == null)) {
                this.onGetAddressLocationCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetAddressLocationCompleted);
            }
            // The order latitude then longitude must match the reads in OnBeginGetAddressLocation,
            // since a swap would pass the casts unnoticed.
            base.InvokeAsync(this.onBeginGetAddressLocationDelegate, new object[] {
                        pLatitude,
                        pLongitude}, this.onEndGetAddressLocationDelegate, this.onGetAddressLocationCompletedDelegate, userState);
        }
        
        private System.IAsyncResult OnBeginGetDistanceLocation(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // Driver is at index 0, latitude at 1 and longitude at 2. Because the types differ, a
            // misordered packing fails here with InvalidCastException (a boxed double cannot be
            // cast to string) rather than passing silently.
            string Driver = ((string)(inValues[0]));
            double pLatitude = ((double)(inValues[1]));
            double pLongitude = ((double)(inValues[2]));
            return ((WSMobileServiceSoap)(this)).BeginGetDistanceLocation(Driver, pLatitude, pLongitude, callback, asyncState);
        }
        
        private object[] OnEndGetDistanceLocation(System.IAsyncResult result) {
            // The distance comes back as a string, not a number; any parsing is left to the
            // handler.
            string retVal = ((WSMobileServiceSoap)(this)).EndGetDistanceLocation(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetDistanceLocationCompleted(object state) {
            // Without a subscriber, the distance result is dropped.
            if ((this.GetDistanceLocationCompleted != null)) {
                System.ServiceModel.ClientBase<WSMobileServiceSoap>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<WSMobileServiceSoap>.InvokeAsyncCompletedEventArgs)(state));
                this.GetDistanceLocationCompleted(this, new BRIRALIX.Drayage.TallaVio.Mobile.Entity.GetDistanceLocationCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void GetDistanceLocationAsync(string Driver, double pLatitude, double pLongitude) {
            // Forwards a null userState.
            this.GetDistanceLocationAsync(Driver, pLatitude, pLongitude, null);
        }
        
        /// <remarks/>
        public void GetDistanceLocationAsync(string Driver, double pLatitude, double pLongitude, object userState) {
            // Lazily created delegates, reused across calls.
            if ((this.onBeginGetDistanceLocationDelegate == null)) {
                this.onBeginGetDistanceLocationDelegate = new System.ServiceModel.ClientBase<WSMobileServiceSoap>.BeginOperationDelegate(this.OnBeginGetDistanceLocation);
            }
            if ((this.onEndGetDistanceLocationDelegate == null)) {
                this.onEndGetDistanceLocationDelegate = new System.ServiceModel.ClientBase<WSMobileServiceSoap>.EndOperationDelegate(this.OnEndGetDistanceLocation);
            }
            if ((this.onGetDistanceLocationCompletedDelegate == null)) {
                this.onGetDistanceLocationCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetDistanceLocationCompleted);
            }
            // Packs Driver, pLatitude and pLongitude in the positions OnBeginGetDistanceLocation
            // expects.
            base.InvokeAsync(this.onBeginGetDistanceLocationDelegate, new object[] {
                        Driver,
                        pLatitude,
                        pLongitude}, this.onEndGetDistanceLocationDelegate, this.onGetDistanceLocationCompletedDelegate, userState);
        }
        
        private System.IAsyncResult OnBeginGetListRoutes(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // Eight positional values: credentials at 0 and 1, coordinates at 2 and 3, then origin
            // and destination IDs at 4 and 5, and accuracy and provider at 6 and 7. The four
            // trailing values are all strings, so only the matching order in GetListRoutesAsync
            // keeps them from being swapped unnoticed.
            string username = ((string)(inValues[0]));
            string password = ((string)(inValues[1]));
            double latitude = ((double)(inValues[2]));
            double longitude = ((double)(inValues[3]));
            string pOriginID = ((string)(inValues[4]));
            string pDestinationID = ((string)(inValues[5]));
            string vAccuracy = ((string)(inValues[6]));
            string vProvider = ((string)(inValues[7]));
            // The credentials and location are forwarded with the route query as given; this
            // method does no checking of their contents.
            return ((WSMobileServiceSoap)(this)).BeginGetListRoutes(username, password, latitude, longitude, pOriginID, pDestinationID, vAccuracy, vProvider, callback, asyncState);
        }
        
        /// <summary>
        /// The BEObsalia result goes to e.Results[0].
        /// </summary>
        private object[] OnEndGetListRoutes(System.IAsyncResult result) {
            BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEObsalia retVal = ((WSMobileServiceSoap)(this)).EndGetListRoutes(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetListRoutesCompleted(object state) {
            // Without a subscriber, the returned BEObsalia is dropped.
            if ((this.GetListRoutesCompleted != null)) {
                System.ServiceModel.ClientBase<WSMobileServiceSoap>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<WSMobileServiceSoap>.InvokeAsyncCompletedEventArgs)(state));
                this.GetListRoutesCompleted(this, new BRIRALIX.Drayage.TallaVio.Mobile.Entity.GetListRoutesCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void GetListRoutesAsync(string username, string password, double latitude, double longitude, string pOriginID, string pDestinationID, string vAccuracy, string vProvider) {
            // Forwards a null userState along with all eight route arguments.
            this.GetListRoutesAsync(username, password, latitude, longitude, pOriginID, pDestinationID, vAccuracy, vProvider, null);
        }
        
        /// <remarks/>
        public void GetListRoutesAsync(string username, string password, double latitude, double longitude, string pOriginID, string pDestinationID, string vAccuracy, string vProvider, object userState) {
            // Delegates cached per client instance on first use.
            if ((this.onBeginGetListRoutesDelegate == null)) {
                this.onBeginGetListRoutesDelegate = new System.ServiceModel.ClientBase<WSMobileServiceSoap>.BeginOperationDelegate(this.OnBeginGetListRoutes);
            }
            if ((this.onEndGetListRoutesDelegate == null)) {
                this.onEndGetListRoutesDelegate = new System.ServiceModel.ClientBase<WSMobileServiceSoap>.EndOperationDelegate(this.OnEndGetListRoutes);
            }
            if ((this.onGetListRoutesCompletedDelegate == null)) {
                this.onGetListRoutesCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetListRoutesCompleted);
            }
            // The packing order must mirror OnBeginGetListRoutes index by index; pOriginID at 4
            // and pDestinationID at 5 are the pair most easily transposed.
            base.InvokeAsync(this.onBeginGetListRoutesDelegate, new object[] {
                        username,
                        password,
                        latitude,
                        longitude,
                        pOriginID,
                        pDestinationID,
                        vAccuracy,
                        vProvider}, this.onEndGetListRoutesDelegate, this.onGetListRoutesCompletedDelegate, userState);
        }
        
        private System.IAsyncResult OnBeginGetListDetailsRoutes(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // Five values: the credentials and coordinates take the same positions 0 to 3 as in
            // GetListRoutes, and routeId moves to index 4.
            string username = ((string)(inValues[0]));
            string password = ((string)(inValues[1]));
            double latitude = ((double)(inValues[2]));
            double longitude = ((double)(inValues[3]));
            string routeId = ((string)(inValues[4]));
            // routeId is passed as a string with no format check before the Begin call.
            return ((WSMobileServiceSoap)(this)).BeginGetListDetailsRoutes(username, password, latitude, longitude, routeId, callback, asyncState);
        }
        
        /// <summary>
        /// The BEObsalia result goes to e.Results[0].
        /// </summary>
        private object[] OnEndGetListDetailsRoutes(System.IAsyncResult result) {
            BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEObsalia retVal = ((WSMobileServiceSoap)(this)).EndGetListDetailsRoutes(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetListDetailsRoutesCompleted(object state) {
            // The details result reaches handlers only if one is subscribed.
            if ((this.GetListDetailsRoutesCompleted != null)) {
                System.ServiceModel.ClientBase<WSMobileServiceSoap>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<WSMobileServiceSoap>.InvokeAsyncCompletedEventArgs)(state));
                this.GetListDetailsRoutesCompleted(this, new BRIRALIX.Drayage.TallaVio.Mobile.Entity.GetListDetailsRoutesCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void GetListDetailsRoutesAsync(string username, string password, double latitude, double longitude, string routeId) {
            // Forwards a null userState.
            this.GetListDetailsRoutesAsync(username, password, latitude, longitude, routeId, null);
        }
        
        /// <remarks/>
        public void GetListDetailsRoutesAsync(string username, string password, double latitude, double longitude, string routeId, object userState) {
            // Lazily cached delegates, shared by later calls on this client.
            if ((this.onBeginGetListDetailsRoutesDelegate == null)) {
                this.onBeginGetListDetailsRoutesDelegate = new System.ServiceModel.ClientBase<WSMobileServiceSoap>.BeginOperationDelegate(this.OnBeginGetListDetailsRoutes);
            }
            if ((this.onEndGetListDetailsRoutesDelegate == null)) {
                this.onEndGetListDetailsRoutesDelegate = new System.ServiceModel.ClientBase<WSMobileServiceSoap>.EndOperationDelegate(this.OnEndGetListDetailsRoutes);
            }
            if ((this.onGetListDetailsRoutesCompletedDelegate == null)) {
                this.onGetListDetailsRoutesCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetListDetailsRoutesCompleted);
            }
            // routeId is last at index 4, matching OnBeginGetListDetailsRoutes.
            base.InvokeAsync(this.onBeginGetListDetailsRoutesDelegate, new object[] {
                        username,
                        password,
                        latitude,
                        longitude,
                        routeId}, this.onEndGetListDetailsRoutesDelegate, this.onGetListDetailsRoutesCompletedDelegate, userState);
        }
        
        private System.IAsyncResult OnBeginSetRoute(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // Ten values, all strings except the doubles at indexes 2 and 3. pDate at 6 and
            // Timezone at 7 are forwarded as raw strings; nothing here parses or converts them, so
            // their format is whatever the caller supplied.
            string username = ((string)(inValues[0]));
            string password = ((string)(inValues[1]));
            double latitude = ((double)(inValues[2]));
            double longitude = ((double)(inValues[3]));
            string proNumber = ((string)(inValues[4]));
            string routeId = ((string)(inValues[5]));
            string pDate = ((string)(inValues[6]));
            string Timezone = ((string)(inValues[7]));
            string vAccuracy = ((string)(inValues[8]));
            string vProvider = ((string)(inValues[9]));
            // Every unpacked value is passed in the same order to BeginSetRoute, along with the
            // InvokeAsync callback and asyncState.
            return ((WSMobileServiceSoap)(this)).BeginSetRoute(username, password, latitude, longitude, proNumber, routeId, pDate, Timezone, vAccuracy, vProvider, callback, asyncState);
        }
        
        private object[] OnEndSetRoute(System.IAsyncResult result) {
            // The BEResult of setting the route becomes Results[0].
            BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEResult retVal = ((WSMobileServiceSoap)(this)).EndSetRoute(result);
            return new object[] {
                    retVal};
        }
        
        private void OnSetRouteCompleted(object state) {
            // If no handler is attached, the caller never learns whether the route was set.
            if ((this.SetRouteCompleted != null)) {
                System.ServiceModel.ClientBase<WSMobileServiceSoap>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<WSMobileServiceSoap>.InvokeAsyncCompletedEventArgs)(state));
                this.SetRouteCompleted(this, new BRIRALIX.Drayage.TallaVio.Mobile.Entity.SetRouteCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void SetRouteAsync(string username, string password, double latitude, double longitude, string proNumber, string routeId, string pDate, string Timezone, string vAccuracy, string vProvider) {
            // Forwards a null userState.
            this.SetRouteAsync(username, password, latitude, longitude, proNumber, routeId, pDate, Timezone, vAccuracy, vProvider, null);
        }
        
        /// <remarks/>
        public void SetRouteAsync(string username, string password, double latitude, double longitude, string proNumber, string routeId, string pDate, string Timezone, string vAccuracy, string vProvider, object userState) {
            // Delegates created once per client instance.
            if ((this.onBeginSetRouteDelegate == null)) {
                this.onBeginSetRouteDelegate = new System.ServiceModel.ClientBase<WSMobileServiceSoap>.BeginOperationDelegate(this.OnBeginSetRoute);
            }
            if ((this.onEndSetRouteDelegate == null)) {
                this.onEndSetRouteDelegate = new System.ServiceModel.ClientBase<WSMobileServiceSoap>.EndOperationDelegate(this.OnEndSetRoute);
            }
            if ((this.onSetRouteCompletedDelegate == null)) {
                this.onSetRouteCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSetRouteCompleted);
            }
            // Ten boxed values; proNumber at 4 and routeId at 5 are both strings, so their order
            // here must match OnBeginSetRoute.
            base.InvokeAsync(this.onBeginSetRouteDelegate, new object[] {
                        username,
                        password,
                        latitude,
                        longitude,
                        proNumber,
                        routeId,
                        pDate,
                        Timezone,
                        vAccuracy,
                        vProvider}, this.onEndSetRouteDelegate, this.onSetRouteCompletedDelegate, userState);
        }
        
        private System.IAsyncResult OnBeginReceiveDeviationDriver(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // Eleven values, laid out like SetRoute for indexes 0 to 9, with the int vSendEmail
            // added at index 10. It is unboxed as int, so it has to be packed as an int and not as
            // another numeric type.
            string username = ((string)(inValues[0]));
            string password = ((string)(inValues[1]));
            double latitude = ((double)(inValues[2]));
            double longitude = ((double)(inValues[3]));
            string proNumber = ((string)(inValues[4]));
            string routeId = ((string)(inValues[5]));
            string pFechaActual = ((string)(inValues[6]));
            string timeZone = ((string)(inValues[7]));
            string vAccuracy = ((string)(inValues[8]));
            string vProvider = ((string)(inValues[9]));
            int vSendEmail = ((int)(inValues[10]));
            // All eleven values plus the callback and asyncState go to BeginReceiveDeviationDriver
            // in order.
            return ((WSMobileServiceSoap)(this)).BeginReceiveDeviationDriver(username, password, latitude, longitude, proNumber, routeId, pFechaActual, timeZone, vAccuracy, vProvider, vSendEmail, callback, asyncState);
        }
        
        private object[] OnEndReceiveDeviationDriver(System.IAsyncResult result) {
            // The deviation report's BEResult is returned as Results[0].
            BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEResult retVal = ((WSMobileServiceSoap)(this)).EndReceiveDeviationDriver(result);
            return new object[] {
                    retVal};
        }
        
        private void OnReceiveDeviationDriverCompleted(object state) {
            // Without a subscriber, the outcome of the deviation report is discarded.
            if ((this.ReceiveDeviationDriverCompleted != null)) {
                System.ServiceModel.ClientBase<WSMobileServiceSoap>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<WSMobileServiceSoap>.InvokeAsyncCompletedEventArgs)(state));
                this.ReceiveDeviationDriverCompleted(this, new BRIRALIX.Drayage.TallaVio.Mobile.Entity.ReceiveDeviationDriverCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void ReceiveDeviationDriverAsync(string username, string password, double latitude, double longitude, string proNumber, string routeId, string pFechaActual, string timeZone, string vAccuracy, string vProvider, int vSendEmail) {
            // Forwards a null userState.
            this.ReceiveDeviationDriverAsync(username, password, latitude, longitude, proNumber, routeId, pFechaActual, timeZone, vAccuracy, vProvider, vSendEmail, null);
        }
        
        /// <remarks/>
        public void ReceiveDeviationDriverAsync(string username, string password, double latitude, double longitude, string proNumber, string routeId, string pFechaActual, string timeZone, string vAccuracy, string vProvider, int vSendEmail, object userState) {
            // Lazily cached delegates, reused on later deviation reports.
            if ((this.onBeginReceiveDeviationDriverDelegate == null)) {
                this.onBeginReceiveDeviationDriverDelegate = new System.ServiceModel.ClientBase<WSMobileServiceSoap>.BeginOperationDelegate(this.OnBeginReceiveDeviationDriver);
            }
            if ((this.onEndReceiveDeviationDriverDelegate == null)) {
                this.onEndReceiveDeviationDriverDelegate = new System.ServiceModel.ClientBase<WSMobileServiceSoap>.EndOperationDelegate(this.OnEndReceiveDeviationDriver);
            }
            if ((this.onReceiveDeviationDriverCompletedDelegate == null)) {
                this.onReceiveDeviationDriverCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnReceiveDeviationDriverCompleted);
            }
            // vSendEmail is packed last, at index 10, matching the read in
            // OnBeginReceiveDeviationDriver.
            base.InvokeAsync(this.onBeginReceiveDeviationDriverDelegate, new object[] {
                        username,
                        password,
                        latitude,
                        longitude,
                        proNumber,
                        routeId,
                        pFechaActual,
                        timeZone,
                        vAccuracy,
                        vProvider,
                        vSendEmail}, this.onEndReceiveDeviationDriverDelegate, this.onReceiveDeviationDriverCompletedDelegate, userState);
        }
        
        private System.IAsyncResult OnBeginSendDeviationAlertEmail(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // Nine values, like ReceiveDeviationDriver but without timeZone and vSendEmail, so
            // vAccuracy sits at index 7 and vProvider at 8 instead of 8 and 9. Copying index logic
            // between these two operations therefore needs care.
            string username = ((string)(inValues[0]));
            string password = ((string)(inValues[1]));
            double latitude = ((double)(inValues[2]));
            double longitude = ((double)(inValues[3]));
            string proNumber = ((string)(inValues[4]));
            string routeId = ((string)(inValues[5]));
            string pFechaActual = ((string)(inValues[6]));
            string vAccuracy = ((string)(inValues[7]));
            string vProvider = ((string)(inValues[8]));
            // The nine values are forwarded in the order BeginSendDeviationAlertEmail declares
            // them.
            return ((WSMobileServiceSoap)(this)).BeginSendDeviationAlertEmail(username, password, latitude, longitude, proNumber, routeId, pFechaActual, vAccuracy, vProvider, callback, asyncState);
        }
        
        private object[] OnEndSendDeviationAlertEmail(System.IAsyncResult result) {
            // The email request's BEResult becomes Results[0].
            BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEResult retVal = ((WSMobileServiceSoap)(this)).EndSendDeviationAlertEmail(result);
            return new object[] {
                    retVal};
        }
        
        private void OnSendDeviationAlertEmailCompleted(object state) {
            // With no handler, the result of the alert email request is dropped.
            if ((this.SendDeviationAlertEmailCompleted != null)) {
                System.ServiceModel.ClientBase<WSMobileServiceSoap>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<WSMobileServiceSoap>.InvokeAsyncCompletedEventArgs)(state));
                this.SendDeviationAlertEmailCompleted(this, new BRIRALIX.Drayage.TallaVio.Mobile.Entity.SendDeviationAlertEmailCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void SendDeviationAlertEmailAsync(string username, string password, double latitude, double longitude, string proNumber, string routeId, string pFechaActual, string vAccuracy, string vProvider) {
            // Forwards a null userState.
            this.SendDeviationAlertEmailAsync(username, password, latitude, longitude, proNumber, routeId, pFechaActual, vAccuracy, vProvider, null);
        }
        
        /// <remarks/>
        public void SendDeviationAlertEmailAsync(string username, string password, double latitude, double longitude, string proNumber, string routeId, string pFechaActual, string vAccuracy, string vProvider, object userState) {
            // Delegates cached per client instance on the first call.
            if ((this.onBeginSendDeviationAlertEmailDelegate == null)) {
                this.onBeginSendDeviationAlertEmailDelegate = new System.ServiceModel.ClientBase<WSMobileServiceSoap>.BeginOperationDelegate(this.OnBeginSendDeviationAlertEmail);
            }
            if ((this.onEndSendDeviationAlertEmailDelegate == null)) {
                this.onEndSendDeviationAlertEmailDelegate = new System.ServiceModel.ClientBase<WSMobileServiceSoap>.EndOperationDelegate(this.OnEndSendDeviationAlertEmail);
            }
            if ((this.onSendDeviationAlertEmailCompletedDelegate == null)) {
                this.onSendDeviationAlertEmailCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSendDeviationAlertEmailCompleted);
            }
            // The packing order, with pFechaActual at 6 followed by vAccuracy and vProvider, must
            // stay aligned with OnBeginSendDeviationAlertEmail.
            base.InvokeAsync(this.onBeginSendDeviationAlertEmailDelegate, new object[] {
                        username,
                        password,
                        latitude,
                        longitude,
                        proNumber,
                        routeId,
                        pFechaActual,
                        vAccuracy,
                        vProvider}, this.onEndSendDeviationAlertEmailDelegate, this.onSendDeviationAlertEmailCompletedDelegate, userState);
        }
        
        private System.IAsyncResult OnBeginVerifyDriverTimeOut(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // The int Timeout comes from index 0 and the string DeviceID from index 1; their
            // different types make a swapped packing fail at the cast rather than silently.
            int Timeout = ((int)(inValues[0]));
            string DeviceID = ((string)(inValues[1]));
            // The callback and asyncState are passed through so the completion can reach
            // OnEndVerifyDriverTimeOut.
            return ((WSMobileServiceSoap)(this)).BeginVerifyDriverTimeOut(Timeout, DeviceID, callback, asyncState);
        }
        
        private object[] OnEndVerifyDriverTimeOut(System.IAsyncResult result) {
            // The timeout check's BEResult becomes Results[0] of the completion.
            BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEResult retVal = ((WSMobileServiceSoap)(this)).EndVerifyDriverTimeOut(result);
            return new object[] {
                    retVal};
        }
        
        private void OnVerifyDriverTimeOutCompleted(object state) {
            // The verification outcome reaches callers only through VerifyDriverTimeOutCompleted;
            // without a subscriber it is lost.
            if ((this.VerifyDriverTimeOutCompleted != null)) {
                System.ServiceModel.ClientBase<WSMobileServiceSoap>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<WSMobileServiceSoap>.InvokeAsyncCompletedEventArgs)(state));
                // The Results array from OnEndVerifyDriverTimeOut is passed through unchanged,
                // with Error, Cancelled and UserState copied from the posted completion.
                this.VerifyDriverTimeOutCompleted(this, new BRIRALIX.Drayage.TallaVio.Mobile.Entity.VerifyDriverTimeOutCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
    }
}
