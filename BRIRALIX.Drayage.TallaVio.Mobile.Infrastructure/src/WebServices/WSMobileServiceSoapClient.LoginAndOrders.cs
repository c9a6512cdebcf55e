namespace BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.WebServices
{
    using System;
    using System.ComponentModel;
    using System.Net.Security;
    using System.ServiceModel;
    using System.ServiceModel.Channels;
    using System.Threading;
    using BRIRALIX.Drayage.TallaVio.Mobile.Entity;

    /// <summary>
    /// Represents the client of Web services.
    /// </summary>
    public partial class WSMobileServiceSoapClient : System.ServiceModel.ClientBase<WSMobileServiceSoap>, WSMobileServiceSoap
    {
        #region Public events

        /// <summary>
        /// Event that is triggered when the async by web service ends. VerifyTheDriversAuthenticationAsync
        /// </summary>
        public event System.EventHandler<VerifyTheDriversAuthenticationCompletedEventArgs> VerifyTheDriversAuthenticationCompleted;

        /// <summary>
        /// Event that is triggered when the async by web service ends. RetrieveTheOrdersInformationAsync
        /// </summary>
        public event System.EventHandler<RetrieveTheOrdersInformationCompletedEventArgs> RetrieveTheOrdersInformationCompleted;

        /// <summary>
        /// Event that is triggered when the async by web service ends. GetMoveDetailAsync
        /// </summary>
        public event System.EventHandler<GetMoveDetailCompletedEventArgs> GetMoveDetailCompleted;

        /// <summary>
        /// Event that is triggered when the async by web service ends. SendTheArrivalDepartureAsync
        /// </summary>
        public event System.EventHandler<SendTheArrivalDepartureCompletedEventArgs> SendTheArrivalDepartureCompleted;

        /// <summary>
        /// Event that is triggered when the async by web service ends. SaveTheCurrentLatitudeLongitudeAsync
        /// </summary>
        public event System.EventHandler<SaveTheCurrentLatitudeLongitudeCompletedEventArgs> SaveTheCurrentLatitudeLongitudeCompleted;

        /// <summary>
        /// Event that is triggered when the async by web service ends. SendTheUpdatedStatusForAnOrderAsync
        /// </summary>
        public event System.EventHandler<SendTheUpdatedStatusForAnOrderCompletedEventArgs> SendTheUpdatedStatusForAnOrderCompleted;

        /// <summary>
        /// Event that is triggered when the async by web service ends. SendRailBillingAsync
        /// </summary>
        public event System.EventHandler<SendRailBillingCompletedEventArgs> SendRailBillingCompleted;

        /// <summary>
        /// Event that is triggered when the async by web service ends. SendAdditionalInformationForAnOrderAsync
        /// </summary>
        public event System.EventHandler<SendAdditionalInformationForAnOrderCompletedEventArgs> SendAdditionalInformationForAnOrderCompleted;

        /// <summary>
        /// Event that is triggered when the async by web service ends. GetPayoutAsync
        /// </summary>
        public event System.EventHandler<GetPayoutCompletedEventArgs> GetPayoutCompleted;

        /// <summary>
        /// Event that is triggered when the async by web service ends. StartMoveAsync
        /// </summary>
        public event System.EventHandler<StartMoveCompletedEventArgs> StartMoveCompleted;

        /// <summary>
        /// Event that is triggered when the async by web service ends. StopMoveAsync
        /// </summary>
        public event System.EventHandler<StopMoveCompletedEventArgs> StopMoveCompleted;

        /// <summary>
        /// Event that is triggered when the async by web service ends. FinishMoveAsync
        /// </summary>
        public event System.EventHandler<FinishMoveCompletedEventArgs> FinishMoveCompleted;

        /// <summary>
        /// Event that is triggered when the async by web service ends. FacilityDataMigrationProcessAsync
        /// </summary>
        public event System.EventHandler<FacilityDataMigrationProcessCompletedEventArgs> FacilityDataMigrationProcessCompleted;

        /// <summary>
        /// Event that is triggered when the async by web service ends. GetFacilitiesAsync
        /// </summary>
        public event System.EventHandler<GetFacilitiesCompletedEventArgs> GetFacilitiesCompleted;

        /// <summary>
        /// Event that is triggered when the async by web service ends. GetPieceTypeAndCommoditiesAsync
        /// </summary>
        public event System.EventHandler<GetPieceTypeAndCommoditiesCompletedEventArgs> GetPieceTypeAndCommoditiesCompleted;

        /// <summary>
        /// Event that is triggered when the async by web service ends. GetLocationDriverAsync
        /// </summary>
        public event System.EventHandler<GetLocationDriverCompletedEventArgs> GetLocationDriverCompleted;

        /// <summary>
        /// Event that is triggered when the async by web service ends. GetAddressLocationAsync
        /// </summary>
        public event System.EventHandler<GetAddressLocationCompletedEventArgs> GetAddressLocationCompleted;

        /// <summary>
        /// Event that is triggered when the async by web service ends. GetDistanceLocationAsync
        /// </summary>
        public event System.EventHandler<GetDistanceLocationCompletedEventArgs> GetDistanceLocationCompleted;

        /// <summary>
        /// Event that is triggered when the async by web service ends. GetListRoutesAsync
        /// </summary>
        public event System.EventHandler<GetListRoutesCompletedEventArgs> GetListRoutesCompleted;

        /// <summary>
        /// Event that is triggered when the async by web service ends. GetListDetailsRoutesAsync
        /// </summary>
        public event System.EventHandler<GetListDetailsRoutesCompletedEventArgs> GetListDetailsRoutesCompleted;

        /// <summary>
        /// Event that is triggered when the async by web service ends. SetRouteAsync
        /// </summary>
        public event System.EventHandler<SetRouteCompletedEventArgs> SetRouteCompleted;

        /// <summary>
        /// Event that is triggered when the async by web service ends. ReceiveDeviationDriverAsync
        /// </summary>
        public event System.EventHandler<ReceiveDeviationDriverCompletedEventArgs> ReceiveDeviationDriverCompleted;

        /// <summary>
        /// Event that is triggered when the async by web service ends. SendDeviationAlertEmailAsync
        /// </summary>
        public event System.EventHandler<SendDeviationAlertEmailCompletedEventArgs> SendDeviationAlertEmailCompleted;

        /// <summary>
        /// Event that is triggered when the async by web service ends. VerifyDriverTimeOutAsync
        /// </summary>
        public event System.EventHandler<VerifyDriverTimeOutCompletedEventArgs> VerifyDriverTimeOutCompleted;

        /// <summary>
        /// Event that is triggered when the async by web service ends. RetrieveIndividualMoveAndLogItAsync
        /// </summary>
        public event System.EventHandler<RetrieveIndividualMoveAndLogItCompletedEventArgs> RetrieveIndividualMoveAndLogItCompleted;

        /// <summary>
        /// Event that is triggered when the async by web service ends. GetRailBillConfirmationAsync
        /// </summary>
        public event System.EventHandler<GetRailBillConfirmationCompletedEventArgs> GetRailBillConfirmationCompleted;

        /// <summary>
        /// Event that is triggered when the async by web service ends. AutoImportRailBillInformationAsync
        /// </summary>
        public event System.EventHandler<AutoImportRailBillInformationCompletedEventArgs> AutoImportRailBillInformationCompleted;

        /// <summary>
        /// Event that is triggered when the async by web service ends. SendMergedPDFToCMAsync
        /// </summary>
        public event System.EventHandler<SendMergedPDFToCMCompletedEventArgs> SendMergedPDFToCMCompleted;

        /// <summary>
        /// Event that is triggered when the async by web service ends. SendDigitalizedDocumentAsync
        /// </summary>
        public event System.EventHandler<SendDigitalizedDocumentCompletedEventArgs> SendDigitalizedDocumentCompleted;

        /// <summary>
        /// Event that is triggered when the async by web service ends. SendDigitalizedDocumentForIosAsync
        /// </summary>
        public event System.EventHandler<SendDigitalizedDocumentForIosCompletedEventArgs> SendDigitalizedDocumentForIosCompleted;

        /// <summary>
        /// Event that is triggered when the async by web service ends. GetRequiredDocumentsAsync
        /// </summary>
        public event System.EventHandler<GetRequiredDocumentsCompletedEventArgs> GetRequiredDocumentsCompleted;

        /// <summary>
        /// Event that is triggered when the async by web service ends. GetLoadDataAsync
        /// </summary>
        public event System.EventHandler<GetLoadDataCompletedEventArgs> GetLoadDataCompleted;

        /// <summary>
        /// Event that is triggered when the async by web service ends. GetBillOfLadingAsync
        /// </summary>
        public event System.EventHandler<GetBillOfLadingCompletedEventArgs> GetBillOfLadingCompleted;

        /// <summary>
        /// Event that is triggered when the async by web service ends. GetBillOfLading_From_UIHS004Async
        /// </summary>
        public event System.EventHandler<GetBillOfLading_From_UIHS004CompletedEventArgs> GetBillOfLading_From_UIHS004Completed;

        /// <summary>
        /// Event that is triggered when the async by web service ends. IndexDocumentAsync
        /// </summary>
        public event System.EventHandler<IndexDocumentCompletedEventArgs> IndexDocumentCompleted;

        /// <summary>
        /// Event that is triggered when the async by web service ends. GetDocumentTypesAsync
        /// </summary>
        public event System.EventHandler<GetDocumentTypesCompletedEventArgs> GetDocumentTypesCompleted;

        /// <summary>
        /// Event that is triggered when the async by web service ends. GetDocumentFromCMAsync
        /// </summary>
        public event System.EventHandler<GetDocumentFromCMCompletedEventArgs> GetDocumentFromCMCompleted;
        /// <summary>
        /// Event that is triggered when the async opening of the client ends.
        /// </summary>
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> OpenCompleted;

        /// <summary>
        /// Event that is triggered when the async closing of the client ends.
        /// </summary>
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> CloseCompleted;

        #endregion Public events

        #region VerifyTheDriversAuthentication

        /// <summary>
        /// Each slot of inValues must match the position used when the array was built in
        /// VerifyTheDriversAuthenticationAsync, which is index 0 username through index 9
        /// vProvider. If the two orders drift apart, the casts either throw InvalidCastException or
        /// silently swap two strings of the same type, such as username and password.
        /// </summary>
        private System.IAsyncResult OnBeginVerifyTheDriversAuthentication(object[] inValues, System.AsyncCallback callback, object asyncState)
        {
            string username = ((string)(inValues[0]));
            string password = ((string)(inValues[1]));
            string IMEI = ((string)(inValues[2]));
            string dateTime = ((string)(inValues[3]));
            string timeZone = ((string)(inValues[4]));
            // Unboxing needs the boxed value to be exactly a double. The public Async method takes
            // double parameters, so the array always holds boxed doubles. Building inValues some
            // other way with a boxed int or float would throw here.
            double latitude = ((double)(inValues[5]));
            double longitude = ((double)(inValues[6]));
            string version = ((string)(inValues[7]));
            string vAccuracy = ((string)(inValues[8]));
            string vProvider = ((string)(inValues[9]));
            // The cast to WSMobileServiceSoap is required because the Begin/End members are
            // explicit interface implementations. Calling them through this alone would not
            // compile.
            return ((WSMobileServiceSoap)(this)).BeginVerifyTheDriversAuthentication(username, password, IMEI, dateTime, timeZone, latitude, longitude, version, vAccuracy, vProvider, callback, asyncState);
        }

        /// <summary>
        /// This runs when the service call finishes. It wraps the single result in an array because
        /// ClientBase hands that array to the completion args as Results. The event args class is
        /// expected to read the BEResult from Results[0]. A fault raised by End is caught by
        /// ClientBase and reported as Error instead of Results.
        /// </summary>
        private object[] OnEndVerifyTheDriversAuthentication(System.IAsyncResult result)
        {
            BEResult retVal = ((WSMobileServiceSoap)(this)).EndVerifyTheDriversAuthentication(result);
            return new object[] {
                    retVal};
        }

        /// <summary>
        /// ClientBase posts this callback through the SendOrPostCallback. It is therefore raised on
        /// the synchronization context that was current when the Async method was called, which is
        /// usually the UI thread in the phone app, so handlers can update views directly.
        /// </summary>
        private void OnVerifyTheDriversAuthenticationCompleted(object state)
        {
            // With no subscriber, the finished call's result and any error are dropped without
            // notice. Subscribe before starting the call.
            if ((this.VerifyTheDriversAuthenticationCompleted != null))
            {
                // The state is always the InvokeAsyncCompletedEventArgs built by
                // ClientBase.InvokeAsync, so this cast does not fail when reached through the
                // delegate below.
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                // Error, Cancelled and UserState are forwarded unchanged. Handlers must check
                // Error before reading the result, because Results is null when the call faulted.
                this.VerifyTheDriversAuthenticationCompleted(this, new VerifyTheDriversAuthenticationCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        /// <summary>
        /// Init the call of the service VerifyTheDriversAuthentication
        /// <param name="username">Driver's username</param>
        ///  <param name="password">Driver's password</param>
        /// </summary>
        public void VerifyTheDriversAuthenticationAsync(string username, string password, string IMEI, string dateTime, string timeZone, double latitude, double longitude, string version, string vAccuracy, string vProvider)
        {
            // This passes a null userState. Concurrent calls through this overload can then not be
            // told apart in the completed handler by UserState.
            this.VerifyTheDriversAuthenticationAsync(username, password, IMEI, dateTime, timeZone, latitude, longitude, version, vAccuracy, vProvider, null);
        }
        /// <summary>
        /// Init the call of the service VerifyTheDriversAuthentication
        /// <param name="username">Driver's username</param>
        ///  <param name="password">Driver's password</param>
        /// </summary>
        public void VerifyTheDriversAuthenticationAsync(string username, string password, string IMEI, string dateTime, string timeZone, double latitude, double longitude, string version, string vAccuracy, string vProvider, object userState)
        {
            // The three delegates are created once per client instance and reused on later calls.
            // They are not guarded against two threads racing here, in which case both threads
            // create an equivalent delegate and either one works.
            if ((this.onBeginVerifyTheDriversAuthenticationDelegate == null))
            {
                this.onBeginVerifyTheDriversAuthenticationDelegate = new BeginOperationDelegate(this.OnBeginVerifyTheDriversAuthentication);
            }
            if ((this.onEndVerifyTheDriversAuthenticationDelegate == null))
            {
                this.onEndVerifyTheDriversAuthenticationDelegate = new EndOperationDelegate(this.OnEndVerifyTheDriversAuthentication);
            }
            if ((this.onVerifyTheDriversAuthenticationCompletedDelegate == null))
            {
                this.onVerifyTheDriversAuthenticationCompletedDelegate = new SendOrPostCallback(this.OnVerifyTheDriversAuthenticationCompleted);
            }
            // The object array fixes the positional contract read back by
            // OnBeginVerifyTheDriversAuthentication. Adding, removing or reordering a parameter
            // means changing both places together. latitude and longitude are boxed as double,
            // which is what the unboxing casts there require.
            base.InvokeAsync(this.onBeginVerifyTheDriversAuthenticationDelegate, new object[] { username, password, IMEI, dateTime, timeZone, latitude, longitude, version, vAccuracy, vProvider }, this.onEndVerifyTheDriversAuthenticationDelegate, this.onVerifyTheDriversAuthenticationCompletedDelegate, userState);
        }
        #endregion VerifyTheDriversAuthentication

        #region RetrieveTheOrdersInformation
        /// <summary>
        /// The slot order is username, password, latitude, longitude, pDate, Timezone, vAccuracy,
        /// vProvider. It must stay identical to the array built in
        /// RetrieveTheOrdersInformationAsync, or the string slots get swapped or the double
        /// unboxing throws.
        /// </summary>
        private System.IAsyncResult OnBeginRetrieveTheOrdersInformation(object[] inValues, System.AsyncCallback callback, object asyncState)
        {
            string username = ((string)(inValues[0]));
            string password = ((string)(inValues[1]));
            // The double slots at indexes 2 and 3 must hold boxed doubles. A boxed int or float
            // would throw InvalidCastException on unboxing.
            double latitude = ((double)(inValues[2]));
            double longitude = ((double)(inValues[3]));
            string pDate = ((string)(inValues[4]));
            string Timezone = ((string)(inValues[5]));
            string vAccuracy = ((string)(inValues[6]));
            string vProvider = ((string)(inValues[7]));
            return ((WSMobileServiceSoap)(this)).BeginRetrieveTheOrdersInformation(username, password, latitude, longitude, pDate, Timezone, vAccuracy, vProvider, callback, asyncState);
        }

        /// <summary>
        /// The BEPlan is returned as element 0 of a one-element array.
        /// RetrieveTheOrdersInformationCompletedEventArgs reads it back from that position.
        /// </summary>
        private object[] OnEndRetrieveTheOrdersInformation(System.IAsyncResult result)
        {
            BEPlan retVal = ((WSMobileServiceSoap)(this)).EndRetrieveTheOrdersInformation(result);
            return new object[] {
                    retVal};
        }

        /// <summary>
        /// This is raised on the synchronization context captured when
        /// RetrieveTheOrdersInformationAsync was called. It does nothing when no handler is
        /// attached, so the plan is lost in that case.
        /// </summary>
        private void OnRetrieveTheOrdersInformationCompleted(object state)
        {
            if ((this.RetrieveTheOrdersInformationCompleted != null))
            {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.RetrieveTheOrdersInformationCompleted(this, new RetrieveTheOrdersInformationCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        /// <summary>
        /// Init the call of the service RetrieveTheOrdersInformation
        /// <param name="username">Driver's username</param>
        ///  <param name="password">Driver's password</param>
        ///  <param name="latitude">Latitude of the driver requested by the web service</param>
        ///  <param name="longitude">Longitude of the driver requested by the web service</param>
        /// </summary>
        public void RetrieveTheOrdersInformationAsync(string username, string password, double latitude, double longitude, string pDate, string Timezone, string vAccuracy, string vProvider)
        {
            // The null userState means every completion from this overload carries a null
            // UserState.
            this.RetrieveTheOrdersInformationAsync(username, password, latitude, longitude, pDate, Timezone, vAccuracy, vProvider, null);
        }

        /// <summary>
        /// Init the call of the service RetrieveTheOrdersInformation
        /// <param name="username">Driver's username</param>
        ///  <param name="password">Driver's password</param>
        ///  <param name="latitude">Latitude of the driver requested by the web service</param>
        ///  <param name="longitude">Longitude of the driver requested by the web service</param>
        /// </summary>
        public void RetrieveTheOrdersInformationAsync(string username, string password, double latitude, double longitude, string pDate, string Timezone, string vAccuracy, string vProvider, object userState)
        {
            // The delegates are lazily created once and then shared by every later
            // RetrieveTheOrdersInformation call on this client.
            if ((this.onBeginRetrieveTheOrdersInformationDelegate == null))
            {
                this.onBeginRetrieveTheOrdersInformationDelegate = new BeginOperationDelegate(this.OnBeginRetrieveTheOrdersInformation);
            }
            if ((this.onEndRetrieveTheOrdersInformationDelegate == null))
            {
                this.onEndRetrieveTheOrdersInformationDelegate = new EndOperationDelegate(this.OnEndRetrieveTheOrdersInformation);
            }
            if ((this.onRetrieveTheOrdersInformationCompletedDelegate == null))
            {
                this.onRetrieveTheOrdersInformationCompletedDelegate = new SendOrPostCallback(this.OnRetrieveTheOrdersInformationCompleted);
            }
            // The element order here is the contract read by OnBeginRetrieveTheOrdersInformation.
            // Both must change together.
            base.InvokeAsync(this.onBeginRetrieveTheOrdersInformationDelegate, new object[] { username, password, latitude, longitude, pDate, Timezone, vAccuracy, vProvider }, this.onEndRetrieveTheOrdersInformationDelegate, this.onRetrieveTheOrdersInformationCompletedDelegate, userState);
        }
        #endregion RetrieveTheOrdersInformation

        #region GetMoveDetail
        /// <summary>
        /// Same layout as RetrieveTheOrdersInformation, plus ExternalMoveId at index 8. The order
        /// must match the array the caller passes to InvokeAsync.
        /// </summary>
        private System.IAsyncResult OnBeginGetMoveDetail(object[] inValues, System.AsyncCallback callback, object asyncState)
        {
            string username = ((string)(inValues[0]));
            string password = ((string)(inValues[1]));
            // These unboxing casts need boxed doubles in slots 2 and 3.
            double latitude = ((double)(inValues[2]));
            double longitude = ((double)(inValues[3]));
            string pDate = ((string)(inValues[4]));
            string Timezone = ((string)(inValues[5]));
            string vAccuracy = ((string)(inValues[6]));
            string vProvider = ((string)(inValues[7]));
            // ExternalMoveId is the last slot. An array of only 8 elements would throw
            // IndexOutOfRangeException here.
            string ExternalMoveId = ((string)(inValues[8]));
            return ((WSMobileServiceSoap)(this)).BeginGetMoveDetail(username, password, latitude, longitude, pDate, Timezone, vAccuracy, vProvider, ExternalMoveId, callback, asyncState);
        }

        /// <summary>
        /// The BEMoveDetail goes into element 0, which is where GetMoveDetailCompletedEventArgs
        /// expects it.
        /// </summary>
        private object[] OnEndGetMoveDetail(System.IAsyncResult result)
        {
            BEMoveDetail retVal = ((WSMobileServiceSoap)(this)).EndGetMoveDetail(result);
            return new object[] {
                    retVal};
        }

        /// <summary>
        /// This is posted back to the caller's synchronization context. Without a subscriber, the
        /// move detail and any error are discarded.
        /// </summary>
        private void OnGetMoveDetailCompleted(object state)
        {
            if ((this.GetMoveDetailCompleted != null))
            {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetMoveDetailCompleted(this, new GetMoveDetailCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        /// <summary>
        /// Init the call of the service GetMoveDetail
        /// <param name="username">Driver's username</param>
        ///  <param name="password">Driver's password</param>
        ///  <param name="latitude">Latitude of the driver requested by the web service</param>
        ///  <param name="longitude">Longitude of the driver requested by the web service</param>
        /// </summary>
        public void GetMoveDetailAsync(string username, string password, double latitude, double longitude, string pDate, string Timezone, string vAccuracy, string vProvider, string ExternalMoveId)
        {
            // This forwards with a null userState to the overload that also accepts a userState.
            this.GetMoveDetailAsync(username, password, latitude, longitude, pDate, Timezone, vAccuracy, vProvider, ExternalMoveId, null);
        }
        #endregion GetMoveDetail

        #region Methods

        /// <summary>
        /// This and the following members are explicit interface implementations that only forward
        /// to the channel proxy. EditorBrowsable Advanced hides them from IntelliSense so callers
        /// use the event-based Async methods. They still work when called directly through a
        /// WSMobileServiceSoap reference.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.IAsyncResult WSMobileServiceSoap.BeginGetListRoutes(string username, string password, double latitude, double longitude, string pOriginID, string pDestinationID, string vAccuracy, string vProvider, System.AsyncCallback callback, object asyncState)
        {
            // base.Channel creates the channel on first use and opens it if needed. A failure to
            // reach the endpoint therefore surfaces from this Begin call or from the matching End
            // call.
            return base.Channel.BeginGetListRoutes(username, password, latitude, longitude, pOriginID, pDestinationID, vAccuracy, vProvider, callback, asyncState);
        }

        /// <summary>
        /// End must get the IAsyncResult returned by the matching Begin call. Service faults and
        /// transport errors are thrown from here, not from Begin.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEObsalia WSMobileServiceSoap.EndGetListRoutes(System.IAsyncResult result)
        {
            return base.Channel.EndGetListRoutes(result);
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.IAsyncResult WSMobileServiceSoap.BeginGetListDetailsRoutes(string username, string password, double latitude, double longitude, string routeId, System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginGetListDetailsRoutes(username, password, latitude, longitude, routeId, callback, asyncState);
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEObsalia WSMobileServiceSoap.EndGetListDetailsRoutes(System.IAsyncResult result)
        {
            return base.Channel.EndGetListDetailsRoutes(result);
        }

        /// <summary>
        /// The parameters are passed straight through in the order the service contract declares
        /// them. Reordering arguments of the same type, such as pDate and Timezone, would still
        /// compile but send the wrong values.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.IAsyncResult WSMobileServiceSoap.BeginSetRoute(string username, string password, double latitude, double longitude, string proNumber, string routeId, string pDate, string Timezone, string vAccuracy, string vProvider, System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginSetRoute(username, password, latitude, longitude, proNumber, routeId, pDate, Timezone, vAccuracy, vProvider, callback, asyncState);
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEResult WSMobileServiceSoap.EndSetRoute(System.IAsyncResult result)
        {
            return base.Channel.EndSetRoute(result);
        }

        /// <summary>
        /// vSendEmail is passed through as given. Its meaning is decided by the service, not here.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.IAsyncResult WSMobileServiceSoap.BeginReceiveDeviationDriver(string username, string password, double latitude, double longitude, string proNumber, string routeId, string pFechaActual, string timeZone, string vAccuracy, string vProvider, int vSendEmail, System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginReceiveDeviationDriver(username, password, latitude, longitude, proNumber, routeId, pFechaActual, timeZone, vAccuracy, vProvider, vSendEmail, callback, asyncState);
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEResult WSMobileServiceSoap.EndReceiveDeviationDriver(System.IAsyncResult result)
        {
            return base.Channel.EndReceiveDeviationDriver(result);
        }

        /// <summary>
        /// Unlike ReceiveDeviationDriver, this call carries no timeZone argument.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.IAsyncResult WSMobileServiceSoap.BeginSendDeviationAlertEmail(string username, string password, double latitude, double longitude, string proNumber, string routeId, string pFechaActual, string vAccuracy, string vProvider, System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginSendDeviationAlertEmail(username, password, latitude, longitude, proNumber, routeId, pFechaActual, vAccuracy, vProvider, callback, asyncState);
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEResult WSMobileServiceSoap.EndSendDeviationAlertEmail(System.IAsyncResult result)
        {
            return base.Channel.EndSendDeviationAlertEmail(result);
        }

        /// <summary>
        /// This takes no driver credentials, only the two values that are passed on unchanged.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.IAsyncResult WSMobileServiceSoap.BeginVerifyDriverTimeOut(int pDifferenceTime, string pTypeTime, System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginVerifyDriverTimeOut(pDifferenceTime, pTypeTime, callback, asyncState);
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEResult WSMobileServiceSoap.EndVerifyDriverTimeOut(System.IAsyncResult result)
        {
            return base.Channel.EndVerifyDriverTimeOut(result);
        }

        /// <summary>
        /// This call sends a username but no password, unlike most other driver calls.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.IAsyncResult WSMobileServiceSoap.BeginRetrieveIndividualMoveAndLogIt(string username, double latitude, double longitude, string pDate, string Timezone, string vAccuracy, string vProvider, string externalMoveId, System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginRetrieveIndividualMoveAndLogIt(username, latitude, longitude, pDate, Timezone, vAccuracy, vProvider, externalMoveId, callback, asyncState);
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEResult WSMobileServiceSoap.EndRetrieveIndividualMoveAndLogIt(System.IAsyncResult result)
        {
            return base.Channel.EndRetrieveIndividualMoveAndLogIt(result);
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.IAsyncResult WSMobileServiceSoap.BeginGetRailBillConfirmation(string externalMoveId, string shipmentId, string loadType, string containerNo, System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginGetRailBillConfirmation(externalMoveId, shipmentId, loadType, containerNo, callback, asyncState);
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEWayBill WSMobileServiceSoap.EndGetRailBillConfirmation(System.IAsyncResult result)
        {
            return base.Channel.EndGetRailBillConfirmation(result);
        }

        /// <summary>
        /// waybillDate travels as a DateTime, not as a preformatted string like pDate elsewhere.
        /// Its Kind and offset are serialized by the channel.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.IAsyncResult WSMobileServiceSoap.BeginAutoImportRailBillInformation(string WorkOrder, string WayBill, System.DateTime waybillDate, string Reference, System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginAutoImportRailBillInformation(WorkOrder, WayBill, waybillDate, Reference, callback, asyncState);
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEResult WSMobileServiceSoap.EndAutoImportRailBillInformation(System.IAsyncResult result)
        {
            return base.Channel.EndAutoImportRailBillInformation(result);
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.IAsyncResult WSMobileServiceSoap.BeginSendMergedPDFToCM(string username, string docType, string moveId, string source, double latitude, double longitude, string vAccuracy, string vProvider, System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginSendMergedPDFToCM(username, docType, moveId, source, latitude, longitude, vAccuracy, vProvider, callback, asyncState);
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEResult WSMobileServiceSoap.EndSendMergedPDFToCM(System.IAsyncResult result)
        {
            return base.Channel.EndSendMergedPDFToCM(result);
        }

        /// <summary>
        /// contentString carries the document content inside the request message. Large documents
        /// make the whole SOAP message large, so it can hit the binding's message size limit.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.IAsyncResult WSMobileServiceSoap.BeginSendDigitalizedDocument(string username, string password, string externalMoveId, string docType, string contentString, string pageNumber, string fileFormat, double latitude, double longitude, string vAccuracy, string vProvider, System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginSendDigitalizedDocument(username, password, externalMoveId, docType, contentString, pageNumber, fileFormat, latitude, longitude, vAccuracy, vProvider, callback, asyncState);
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEResult WSMobileServiceSoap.EndSendDigitalizedDocument(System.IAsyncResult result)
        {
            return base.Channel.EndSendDigitalizedDocument(result);
        }

        /// <summary>
        /// The iOS variant sends one request object and returns a response wrapper instead of
        /// separate parameters and a BEResult. Callers unpack the result from
        /// SendDigitalizedDocumentForIosResponse.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.IAsyncResult WSMobileServiceSoap.BeginSendDigitalizedDocumentForIos(BRIRALIX.Drayage.TallaVio.Mobile.Entity.SendDigitalizedDocumentForIosRequest request, System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginSendDigitalizedDocumentForIos(request, callback, asyncState);
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        BRIRALIX.Drayage.TallaVio.Mobile.Entity.SendDigitalizedDocumentForIosResponse WSMobileServiceSoap.EndSendDigitalizedDocumentForIos(System.IAsyncResult result)
        {
            return base.Channel.EndSendDigitalizedDocumentForIos(result);
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.IAsyncResult WSMobileServiceSoap.BeginGetRequiredDocuments(string moveId, System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginGetRequiredDocuments(moveId, callback, asyncState);
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEDocumentTypeList WSMobileServiceSoap.EndGetRequiredDocuments(System.IAsyncResult result)
        {
            return base.Channel.EndGetRequiredDocuments(result);
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.IAsyncResult WSMobileServiceSoap.BeginGetLoadData(string loadId, System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginGetLoadData(loadId, callback, asyncState);
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        BRIRALIX.Drayage.TallaVio.Mobile.Entity.LoadData WSMobileServiceSoap.EndGetLoadData(System.IAsyncResult result)
        {
            return base.Channel.EndGetLoadData(result);
        }

        /// <summary>
        /// GetBillOfLading takes a driver and a shipment. The variant that follows takes only the
        /// shipment.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.IAsyncResult WSMobileServiceSoap.BeginGetBillOfLading(string driver, string shipment, System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginGetBillOfLading(driver, shipment, callback, asyncState);
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEBillOfLading WSMobileServiceSoap.EndGetBillOfLading(System.IAsyncResult result)
        {
            return base.Channel.EndGetBillOfLading(result);
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.IAsyncResult WSMobileServiceSoap.BeginGetBillOfLading_From_UIHS004(string shipment, System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginGetBillOfLading_From_UIHS004(shipment, callback, asyncState);
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEBillOfLading WSMobileServiceSoap.EndGetBillOfLading_From_UIHS004(System.IAsyncResult result)
        {
            return base.Channel.EndGetBillOfLading_From_UIHS004(result);
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.IAsyncResult WSMobileServiceSoap.BeginIndexDocument(string Contract, string documentType, string documentKey, System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginIndexDocument(Contract, documentType, documentKey, callback, asyncState);
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEResult WSMobileServiceSoap.EndIndexDocument(System.IAsyncResult result)
        {
            return base.Channel.EndIndexDocument(result);
        }

        /// <summary>
        /// This takes no arguments, so each call returns the full set of document types from the
        /// service.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.IAsyncResult WSMobileServiceSoap.BeginGetDocumentTypes(System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginGetDocumentTypes(callback, asyncState);
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEDocumentTypeList WSMobileServiceSoap.EndGetDocumentTypes(System.IAsyncResult result)
        {
            return base.Channel.EndGetDocumentTypes(result);
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.IAsyncResult WSMobileServiceSoap.BeginGetDocumentFromCM(string contentKey, System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginGetDocumentFromCM(contentKey, callback, asyncState);
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEDocument WSMobileServiceSoap.EndGetDocumentFromCM(System.IAsyncResult result)
        {
            return base.Channel.EndGetDocumentFromCM(result);
        }
        #endregion Methods
    }
}
