/*
 * Exposes each operation of the SOAP service client as a method that returns a Task, wrapping the
 * client's Completed-event style of async calls. Every operation method follows one path:
 * TaskBasedExecution builds a new client through GetClient and a TaskCompletionSource, then the
 * method's lambda subscribes to that operation's Completed event and starts the call. The returned
 * task stays pending until the event fires, and HandleCompletion then turns the event arguments
 * into a cancelled task, a faulted task or a result. The only state kept between calls is the
 * configuration manager, which GetClient reads again on every operation, so no client or
 * connection outlives a single call.
 */
using System;
using System.Text;
using System.ServiceModel;
using System.Threading.Tasks;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Settings;
using System.ComponentModel;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.WebServices
{
    /// <summary>
    /// TaskBasedExecution TAP wrapper.
    /// </summary>
    public class WSMobileServiceClient : IWSMobileServiceClient
    {
        #region Constructor

        /// <summary>
        /// GetClient applies this one value to the open, send, receive and close timeouts alike, so
        /// each of those phases of a call is limited to 15 seconds. Because it is a public const,
        /// code compiled against it embeds the number at compile time.
        /// </summary>
        public const int SecondsTimeOut = 15;

        /// <summary>
        /// Used only by GetClient to read the service URL. The URL is read again for each operation
        /// rather than cached, so a changed "Service.Url" setting applies from the next call on.
        /// </summary>
        private readonly IConfigurationManager _configurationManager;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="configurationManager">configurationManager</param>
        public WSMobileServiceClient(IConfigurationManager configurationManager)
        {
            // The manager is stored as given and is first used when an operation calls GetClient.
            _configurationManager = configurationManager;
        }

        #endregion

        #region Mobile

        /// <summary>
        /// Forwards all ten arguments, unchanged and in the same order, to the client's
        /// VerifyTheDriversAuthentication operation. Like every operation below, it returns at once
        /// with a task that completes only when that operation's Completed event fires.
        /// </summary>
        public Task<BEResult> VerifyTheDriversAuthenticationAsync(
            string username
            , string password
            , string IMEI
            , string dateTime
            , string timeZone
            , double latitude
            , double longitude
            , string version
            , string vAccuracy
            , string vProvider
            )
        {
            return TaskBasedExecution<BEResult>
                    (
                        (tcs, client) =>
                        {
                            // The handler is attached before the call is started, so a completion
                            // raised right away is not missed. The client is created for this call
                            // alone, so this handler is the only one subscribed to it.
                            client.VerifyTheDriversAuthenticationCompleted += (sender, e) =>
                            {
                                // The selector hands the event's Result straight through.
                                // HandleCompletion calls it only after ruling out cancellation and
                                // error, so Result is read only on success.
                                HandleCompletion(e, ref tcs, ev => ev.Result);
                            };

                            // This call returns immediately. The outcome reaches the caller only
                            // through the handler above, which sets the task's state.
                            client.VerifyTheDriversAuthenticationAsync(username, password, IMEI, dateTime, timeZone, latitude, longitude, version, vAccuracy, vProvider);
                        }
                    );
        }

        /// <summary>
        /// Same wrapping, completing with a BEPlan. The pDate and timezone strings are forwarded as
        /// given, with no parsing or checking here.
        /// </summary>
        public Task<BEPlan> RetrieveTheOrdersInformationAsync(string username
            , string password
            , double latitude
            , double longitude
            , string pDate
            , string timezone
            , string vAccuracy
            , string vProvider
            )
        {
            return TaskBasedExecution<BEPlan>
                    (
                        (tcs, client) =>
                        {
                            client.RetrieveTheOrdersInformationCompleted += (sender, e) =>
                            {
                                HandleCompletion(e, ref tcs, ev => ev.Result);
                            };

                            client.RetrieveTheOrdersInformationAsync(username, password, latitude, longitude, pDate, timezone, vAccuracy, vProvider);
                        }
                    );
        }

        /// <summary>
        /// Same wrapping for GetMoveDetail. externalMoveId comes last, both in this signature and
        /// in the call to the client.
        /// </summary>
        public Task<BEMoveDetail> GetMoveDetailAsync(
            string username
            , string password
            , double latitude
            , double longitude
            , string pDate
            , string timezone
            , string vAccuracy
            , string vProvider
            , string externalMoveId)
        {
            return TaskBasedExecution<BEMoveDetail>
                    (
                        (tcs, client) =>
                        {
                            client.GetMoveDetailCompleted += (sender, e) =>
                            {
                                HandleCompletion(e, ref tcs, ev => ev.Result);
                            };

                            client.GetMoveDetailAsync(username, password, latitude, longitude, pDate, timezone, vAccuracy, vProvider, externalMoveId);
                        }
                    );
        }


        /// <summary>
        /// The BEArrivalDeparture object is handed to the client without any checks here. The task
        /// completes with the service's BEResult.
        /// </summary>
        public Task<BEResult> SendTheArrivalDepartureAsync(string username, string password, BEArrivalDeparture beArrivalDeparture, double latitude, double longitude, string vAccuracy, string vProvider)
        {
            return TaskBasedExecution<BEResult>
                    (
                        (tcs, client) =>
                        {
                            client.SendTheArrivalDepartureCompleted += (sender, e) =>
                            {
                                HandleCompletion(e, ref tcs, ev => ev.Result);
                            };

                            client.SendTheArrivalDepartureAsync(username, password, beArrivalDeparture, latitude, longitude, vAccuracy, vProvider);
                        }
                    );
        }

        /// <summary>
        /// The dateTime and gmt strings are not parsed here, and proNumber is forwarded as the last
        /// argument, matching the client call below.
        /// </summary>
        public Task<BEResult> SaveTheCurrentLatitudeLongitudeAsync(string username, string password, double latitude, double longitude, string dateTime, string gmt, string vAccuracy, string vProvider, string proNumber)
        {
            return TaskBasedExecution<BEResult>
                    (
                        (tcs, client) =>
                        {
                            client.SaveTheCurrentLatitudeLongitudeCompleted += (sender, e) =>
                            {
                                HandleCompletion(e, ref tcs, ev => ev.Result);
                            };

                            client.SaveTheCurrentLatitudeLongitudeAsync(username, password, latitude, longitude, dateTime, gmt, vAccuracy, vProvider, proNumber);
                        }
                    );
        }


        /// <summary>
        /// Passes the BEOrder with the credentials and position fields. Any validation of the order
        /// happens outside this method.
        /// </summary>
        public Task<BEResult> SendTheUpdatedStatusForAnOrderAsync(string username, string password, BEOrder beOrder, double latitude, double longitude, string vAccuracy, string vProvider)
        {
            return TaskBasedExecution<BEResult>
                    (
                        (tcs, client) =>
                        {
                            client.SendTheUpdatedStatusForAnOrderCompleted += (sender, e) =>
                            {
                                HandleCompletion(e, ref tcs, ev => ev.Result);
                            };

                            client.SendTheUpdatedStatusForAnOrderAsync(username, password, beOrder, latitude, longitude, vAccuracy, vProvider);
                        }
                    );
        }

        /// <summary>
        /// SendRailBillingAsync and SendAdditionalInformationForAnOrderAsync take identical
        /// parameter lists. They differ only in which service operation, and which Completed event,
        /// they use.
        /// </summary>
        public Task<BEResult> SendRailBillingAsync(string username, string password, BEAdditionalInformation beAdditionalInformation, double latitude, double longitude, string pDate, string timezone, string vAccuracy, string vProvider)
        {
            return TaskBasedExecution<BEResult>
                    (
                        (tcs, client) =>
                        {
                            client.SendRailBillingCompleted += (sender, e) =>
                            {
                                HandleCompletion(e, ref tcs, ev => ev.Result);
                            };

                            client.SendRailBillingAsync(username, password, beAdditionalInformation, latitude, longitude, pDate, timezone, vAccuracy, vProvider);
                        }
                    );
        }

        /// <summary>
        /// Has the same shape as SendRailBillingAsync. The choice between the two decides which
        /// service operation receives the BEAdditionalInformation.
        /// </summary>
        public Task<BEResult> SendAdditionalInformationForAnOrderAsync(string username, string password, BEAdditionalInformation beAdditionalInformation, double latitude, double longitude, string pDate, string timezone, string vAccuracy, string vProvider)
        {
            return TaskBasedExecution<BEResult>
                    (
                        (tcs, client) =>
                        {
                            client.SendAdditionalInformationForAnOrderCompleted += (sender, e) =>
                            {
                                HandleCompletion(e, ref tcs, ev => ev.Result);
                            };

                            client.SendAdditionalInformationForAnOrderAsync(username, password, beAdditionalInformation, latitude, longitude, pDate, timezone, vAccuracy, vProvider);
                        }
                    );
        }

        /// <summary>
        /// externalMoveId is the third argument, right after the credentials, and it keeps that
        /// place in the client call at 205.
        /// </summary>
        public Task<BEPayoutResult> GetPayoutAsync(string username, string password, string externalMoveId, double latitude, double longitude, string pDate, string timezone, string vAccuracy, string vProvider)
        {
            return TaskBasedExecution<BEPayoutResult>
                    (
                        (tcs, client) =>
                        {
                            client.GetPayoutCompleted += (sender, e) =>
                            {
                                HandleCompletion(e, ref tcs, ev => ev.Result);
                            };

                            client.GetPayoutAsync(username, password, externalMoveId, latitude, longitude, pDate, timezone, vAccuracy, vProvider);
                        }
                    );
        }

        /// <summary>
        /// Unlike most operations here, the move id, date and time zone come before the
        /// credentials. All of these are strings, so swapping any two would still compile; the
        /// order must stay in step with the client call at 221.
        /// </summary>
        public Task<BEResult> StartMoveAsync(string pExternalMoveId, string pFecha, string Timezone, string username, string password, double latitude, double longitude, string vAccuracy, string vProvider)
        {
            return TaskBasedExecution<BEResult>
                    (
                        (tcs, client) =>
                        {
                            client.StartMoveCompleted += (sender, e) =>
                            {
                                HandleCompletion(e, ref tcs, ev => ev.Result);
                            };

                            client.StartMoveAsync(pExternalMoveId, pFecha, Timezone, username, password, latitude, longitude, vAccuracy, vProvider);
                        }
                    );
        }

        /// <summary>
        /// Adds the integer pMoveId after the external id. StopMove and FinishMove have exactly the
        /// same parameter list, so only the method name tells the two calls apart.
        /// </summary>
        public Task<BEResult> StopMoveAsync(string pExternalMoveId, int pMoveId, string pFecha, string Timezone, string username, string password, double latitude, double longitude, string vAccuracy, string vProvider)
        {
            return TaskBasedExecution<BEResult>
                    (
                        (tcs, client) =>
                        {
                            client.StopMoveCompleted += (sender, e) =>
                            {
                                HandleCompletion(e, ref tcs, ev => ev.Result);
                            };

                            client.StopMoveAsync(pExternalMoveId, pMoveId, pFecha, Timezone, username, password, latitude, longitude, vAccuracy, vProvider);
                        }
                    );
        }

        /// <summary>
        /// Same shape as StopMoveAsync. Only the service operation and its Completed event differ.
        /// </summary>
        public Task<BEResult> FinishMoveAsync(string pExternalMoveId, int pMoveId, string pFecha, string Timezone, string username, string password, double latitude, double longitude, string vAccuracy, string vProvider)
        {
            return TaskBasedExecution<BEResult>
                    (
                        (tcs, client) =>
                        {
                            client.FinishMoveCompleted += (sender, e) =>
                            {
                                HandleCompletion(e, ref tcs, ev => ev.Result);
                            };

                            client.FinishMoveAsync(pExternalMoveId, pMoveId, pFecha, Timezone, username, password, latitude, longitude, vAccuracy, vProvider);
                        }
                    );
        }

        /// <summary>
        /// Takes no credentials or location. The date goes to the client as a typed DateTime rather
        /// than a string.
        /// </summary>
        public Task<BEResult> FacilityDataMigrationProcessAsync(DateTime pFecha, int pCodigoInicio)
        {
            return TaskBasedExecution<BEResult>
                    (
                        (tcs, client) =>
                        {
                            client.FacilityDataMigrationProcessCompleted += (sender, e) =>
                            {
                                HandleCompletion(e, ref tcs, ev => ev.Result);
                            };

                            client.FacilityDataMigrationProcessAsync(pFecha, pCodigoInicio);
                        }
                    );
        }

        /// <summary>
        /// Completes with a BEResult, not a facility-specific type, so callers receive whatever
        /// object the service placed in Result.
        /// </summary>
        public Task<BEResult> GetFacilitiesAsync(DateTime pFecha)
        {
            return TaskBasedExecution<BEResult>
                    (
                        (tcs, client) =>
                        {
                            client.GetFacilitiesCompleted += (sender, e) =>
                            {
                                HandleCompletion(e, ref tcs, ev => ev.Result);
                            };

                            client.GetFacilitiesAsync(pFecha);
                        }
                    );
        }

        /// <summary>
        /// Takes no arguments, yet it still builds a fresh client and TaskCompletionSource per
        /// call, like every other operation.
        /// </summary>
        public Task<BEPieceTypeCommodities> GetPieceTypeAndCommoditiesAsync()
        {
            return TaskBasedExecution<BEPieceTypeCommodities>
                    (
                        (tcs, client) =>
                        {
                            client.GetPieceTypeAndCommoditiesCompleted += (sender, e) =>
                            {
                                HandleCompletion(e, ref tcs, ev => ev.Result);
                            };

                            client.GetPieceTypeAndCommoditiesAsync();
                        }
                    );
        }

        /// <summary>
        /// The task's result is a plain string. A null Result from the service completes the task
        /// with null rather than faulting it.
        /// </summary>
        public Task<string> GetLocationDriverAsync(string driver)
        {
            return TaskBasedExecution<string>
                    (
                        (tcs, client) =>
                        {
                            client.GetLocationDriverCompleted += (sender, e) =>
                            {
                                HandleCompletion(e, ref tcs, ev => ev.Result);
                            };

                            client.GetLocationDriverAsync(driver);
                        }
                    );
        }

        /// <summary>
        /// Sends the coordinates as doubles and returns the service's string unchanged.
        /// </summary>
        public Task<string> GetAddressLocationAsync(double pLatitude, double pLongitude)
        {
            return TaskBasedExecution<string>
                    (
                        (tcs, client) =>
                        {
                            client.GetAddressLocationCompleted += (sender, e) =>
                            {
                                HandleCompletion(e, ref tcs, ev => ev.Result);
                            };

                            client.GetAddressLocationAsync(pLatitude, pLongitude);
                        }
                    );
        }

        /// <summary>
        /// Combines a driver string with coordinates. The returned string is passed through without
        /// being parsed here.
        /// </summary>
        public Task<string> GetDistanceLocationAsync(string driver, double pLatitude, double pLongitude)
        {
            return TaskBasedExecution<string>
                    (
                        (tcs, client) =>
                        {
                            client.GetDistanceLocationCompleted += (sender, e) =>
                            {
                                HandleCompletion(e, ref tcs, ev => ev.Result);
                            };

                            client.GetDistanceLocationAsync(driver, pLatitude, pLongitude);
                        }
                    );
        }

        #region Route

        /// <summary>
        /// Forwards origin and destination ids together with credentials and position. The task
        /// completes with a BEObsalia.
        /// </summary>
        public Task<BEObsalia> GetListRoutesAsync(string username
            , string password
            , double latitude
            , double longitude
            , string pOriginID
            , string pDestinationID
            , string vAccuracy
            , string vProvider
            )
        {
            return TaskBasedExecution<BEObsalia>
                    (
                        (tcs, client) =>
                        {
                            client.GetListRoutesCompleted += (sender, e) =>
                            {
                                HandleCompletion(e, ref tcs, ev => ev.Result);
                            };

                            client.GetListRoutesAsync(username, password, latitude, longitude, pOriginID, pDestinationID, vAccuracy, vProvider);
                        }
                    );
        }

        /// <summary>
        /// Needs only the credentials, the position and routeId. Here the Result is assigned
        /// directly, without the "as" conversion used by SetRouteAsync.
        /// </summary>
        public Task<BEObsalia> GetListDetailsRoutesAsync(string username, string password, double latitude, double longitude, string routeId)
        {
            return TaskBasedExecution<BEObsalia>(
                    (tcs, client) =>
                    {
                        client.GetListDetailsRoutesCompleted += (sender, e) =>
                        {
                            HandleCompletion(e, ref tcs, ev => ev.Result);
                        };

                        client.GetListDetailsRoutesAsync(username, password, latitude, longitude, routeId);
                    }
                );
        }

        /// <summary>
        /// The ten string and double arguments keep their order into the client call at 408. pDate
        /// and Timezone are forwarded as text.
        /// </summary>
        public Task<BEObsalia> SetRouteAsync(string username, string password, double latitude, double longitude, string proNumber, string routeId, string pDate, string Timezone, string vAccuracy, string vProvider)
        {
            return TaskBasedExecution<BEObsalia>(
                    (tcs, client) =>
                    {
                        client.SetRouteCompleted += (sender, e) =>
                        {
                            // The result is converted with "as", which yields null instead of
                            // throwing when the server's object is not a BEObsalia. The task then
                            // completes with a null result rather than faulting.
                            HandleCompletion(e, ref tcs, ev => ev.Result as BEObsalia);
                        };

                        client.SetRouteAsync(username, password, latitude, longitude, proNumber, routeId, pDate, Timezone, vAccuracy, vProvider);
                    }
                );
        }

        /// <summary>
        /// vSendEmail is the one integer argument and comes last. The result goes through the same
        /// "as BEObsalia" conversion as SetRouteAsync.
        /// </summary>
        public Task<BEObsalia> ReceiveDeviationDriverAsync(string username, string password, double latitude, double longitude, string proNumber, string routeId, string pFechaActual, string timeZone, string vAccuracy, string vProvider, int vSendEmail)
        {
            return TaskBasedExecution<BEObsalia>(
                    (tcs, client) =>
                    {
                        client.ReceiveDeviationDriverCompleted += (sender, e) =>
                        {
                            HandleCompletion(e, ref tcs, ev => ev.Result as BEObsalia);
                        };

                        client.ReceiveDeviationDriverAsync(username, password, latitude, longitude, proNumber, routeId, pFechaActual, timeZone, vAccuracy, vProvider, vSendEmail);
                    }
                );
        }

        /// <summary>
        /// Unlike ReceiveDeviationDriverAsync, it forwards no time zone. Its nine arguments
        /// otherwise follow the same order.
        /// </summary>
        public Task<BEResult> SendDeviationAlertEmailAsync(string username, string password, double latitude, double longitude, string proNumber, string routeId, string pFechaActual, string vAccuracy, string vProvider)
        {
            return TaskBasedExecution<BEResult>(
                    (tcs, client) =>
                    {
                        client.SendDeviationAlertEmailCompleted += (sender, e) =>
                        {
                            HandleCompletion(e, ref tcs, ev => ev.Result);
                        };

                        client.SendDeviationAlertEmailAsync(username, password, latitude, longitude, proNumber, routeId, pFechaActual, vAccuracy, vProvider);
                    }
                );
        }

        /// <summary>
        /// Takes no credentials or position, only an integer difference and a type string, which
        /// are forwarded unchanged.
        /// </summary>
        public Task<BEResult> VerifyDriverTimeOutAsync(int pDifferenceTime, string pTypeTime)
        {
            return TaskBasedExecution<BEResult>(
                    (tcs, client) =>
                    {
                        client.VerifyDriverTimeOutCompleted += (sender, e) =>
                        {
                            HandleCompletion(e, ref tcs, ev => ev.Result);
                        };

                        client.VerifyDriverTimeOutAsync(pDifferenceTime, pTypeTime);
                    }
                );
        }

        #endregion

        #region Epod
        /// <summary>
        /// Takes a username but no password. The client call receives the same eight values in the
        /// same order.
        /// </summary>
        public Task<BEResult> RetrieveIndividualMoveAndLogItAsync(string username
            , double latitude
            , double longitude
            , string pDate
            , string Timezone
            , string vAccuracy
            , string vProvider
            , string externalMoveId)
        {
            return TaskBasedExecution<BEResult>(
                    (tcs, client) =>
                    {
                        client.RetrieveIndividualMoveAndLogItCompleted += (sender, e) =>
                        {
                            HandleCompletion(e, ref tcs, ev => ev.Result);
                        };

                        client.RetrieveIndividualMoveAndLogItAsync(username, latitude, longitude, pDate, Timezone, vAccuracy, vProvider, externalMoveId);
                    }
                );
        }


        /// <summary>
        /// Also has no password. docType, moveId and source are forwarded as strings ahead of the
        /// location fields.
        /// </summary>
        public Task<BEResult> SendMergedPDFToCMAsync(string username, string docType, string moveId, string source, double latitude, double longitude, string vAccuracy, string vProvider)
        {
            return TaskBasedExecution<BEResult>(
                    (tcs, client) =>
                    {
                        client.SendMergedPDFToCMCompleted += (sender, e) =>
                        {
                            HandleCompletion(e, ref tcs, ev => ev.Result);
                        };

                        client.SendMergedPDFToCMAsync(username, docType, moveId, source, latitude, longitude, vAccuracy, vProvider);
                    }
                );
        }        

        /// <summary>
        /// Sends document content as a string. The companion method
        /// SendDigitalizedDocumentForIosAsync differs only in taking the content as a byte array
        /// and calling a separate service operation.
        /// </summary>
        public Task<BEResult> SendDigitalizedDocumentAsync(string username, string password, string externalMoveId, 
                string docType, string contentString,string pageNumber, 
                string fileFormat, double latitude, double longitude, string vAccuracy, string vProvider)
        {
            return TaskBasedExecution<BEResult>(
                    (tcs, client) =>
                    {
                        client.SendDigitalizedDocumentCompleted += (sender, e) =>
                        {
                            HandleCompletion(e, ref tcs, ev => ev.Result);
                        };

                        client.SendDigitalizedDocumentAsync(username, password, externalMoveId
                            , docType, contentString, pageNumber
                            , fileFormat, latitude, longitude, vAccuracy, vProvider);
                    }
                );
        }

        /// <summary>
        /// Takes a Byte[] for the content and calls the separate ForIos operation. All other
        /// parameters match SendDigitalizedDocumentAsync in order.
        /// </summary>
        public Task<BEResult> SendDigitalizedDocumentForIosAsync(string username, string password, string externalMoveId,
                string docType, Byte[] content, string pageNumber,
                string fileFormat, double latitude, double longitude, string vAccuracy, string vProvider)
        {
            return TaskBasedExecution<BEResult>(
                    (tcs, client) =>
                    {
                        client.SendDigitalizedDocumentForIosCompleted += (sender, e) =>
                        {
                            HandleCompletion(e, ref tcs, ev => ev.Result);
                        };

                        client.SendDigitalizedDocumentForIosAsync(username, password, externalMoveId
                            , docType, content, pageNumber
                            , fileFormat, latitude, longitude, vAccuracy, vProvider);
                    }
                );
        }

        /// <summary>
        /// Takes only the move id. The task completes with the service's BEDocumentTypeList.
        /// </summary>
        public Task<BEDocumentTypeList> GetRequiredDocumentsAsync(string moveId) 
        {
            return TaskBasedExecution<BEDocumentTypeList>(
                    (tcs, client) =>
                    {
                        client.GetRequiredDocumentsCompleted += (sender, e) =>
                        {
                            HandleCompletion(e, ref tcs, ev => ev.Result);
                        };

                        client.GetRequiredDocumentsAsync(moveId);
                    }
                );
        }
        
        /// <summary>
        /// Completes with a LoadData object looked up by loadId.
        /// </summary>
        public Task<LoadData> GetLoadDataAsync(string loadId)
        {
            return TaskBasedExecution<LoadData>(
                    (tcs, client) =>
                    {
                        client.GetLoadDataCompleted += (sender, e) =>
                        {
                            HandleCompletion(e, ref tcs, ev => ev.Result);
                        };

                        client.GetLoadDataAsync(loadId);
                    }
                );
        }

        /// <summary>
        /// Requires both driver and shipment. GetBillOfLadingFromUIHS004Async below returns the
        /// same type from shipment alone.
        /// </summary>
        public Task<BEBillOfLading> GetBillOfLadingAsync(string driver, string shipment)
        {
            return TaskBasedExecution<BEBillOfLading>(
                    (tcs, client) =>
                    {
                        client.GetBillOfLadingCompleted += (sender, e) =>
                        {
                            HandleCompletion(e, ref tcs, ev => ev.Result);
                        };

                        client.GetBillOfLadingAsync(driver, shipment);
                    }
                );
        }

        /// <summary>
        /// The method name drops the underscores that the client's operation and event names
        /// contain.
        /// </summary>
        public Task<BEBillOfLading> GetBillOfLadingFromUIHS004Async(string shipment)
        {
            return TaskBasedExecution<BEBillOfLading>(
                    (tcs, client) =>
                    {
                        client.GetBillOfLading_From_UIHS004Completed += (sender, e) =>
                        {
                            HandleCompletion(e, ref tcs, ev => ev.Result);
                        };

                        client.GetBillOfLading_From_UIHS004Async(shipment);
                    }
                );
        }               
        #endregion

        #region Amazon Service
        /// <summary>
        /// Passes contract, documentType and documentKey straight through. No credentials are sent
        /// with this call.
        /// </summary>
        public Task<BEResult> IndexDocumentAsync(string contract, string documentType, string documentKey)
        {
            return TaskBasedExecution<BEResult>(
                    (tcs, client) =>
                    {
                        client.IndexDocumentCompleted += (sender, e) =>
                        {
                            HandleCompletion(e, ref tcs, ev => ev.Result);
                        };

                        client.IndexDocumentAsync(contract, documentType, documentKey);
                    }
                );
        }

        /// <summary>
        /// Takes no arguments and returns the same list type as GetRequiredDocumentsAsync.
        /// </summary>
        public Task<BEDocumentTypeList> GetDocumentTypesAsync()
        {
            return TaskBasedExecution<BEDocumentTypeList>(
                    (tcs, client) =>
                    {
                        client.GetDocumentTypesCompleted += (sender, e) =>
                        {
                            HandleCompletion(e, ref tcs, ev => ev.Result);
                        };

                        client.GetDocumentTypesAsync();
                    }
                );
        }

        /// <summary>
        /// Looks up a single BEDocument by contentKey.
        /// </summary>
        public Task<BEDocument> GetDocumentFromCMAsync(string contentKey)
        {
            return TaskBasedExecution<BEDocument>(
                    (tcs, client) =>
                    {
                        client.GetDocumentFromCMCompleted += (sender, e) =>
                        {
                            HandleCompletion(e, ref tcs, ev => ev.Result);
                        };

                        client.GetDocumentFromCMAsync(contentKey);
                    }
                );
        }
        #endregion
        #endregion

        #region WCF Client Generation
        /// <summary>
        /// Builds a new client on each call, from the current "Service.Url" setting and a basic
        /// HTTP binding. TaskBasedExecution calls it once per operation, so every operation gets
        /// its own client.
        /// </summary>
        public WSMobileServiceSoapClient GetClient()
        {
            string serviceURL = _configurationManager.GetString("Service.Url");            

            var basicHttpBinding = new BasicHttpBinding(
                serviceURL != null && serviceURL.StartsWith("https:", StringComparison.OrdinalIgnoreCase)
                    ? BasicHttpSecurityMode.Transport
                    : BasicHttpSecurityMode.None)
            {
                ReceiveTimeout = TimeSpan.FromSeconds(SecondsTimeOut),
                CloseTimeout = TimeSpan.FromSeconds(SecondsTimeOut),                
                OpenTimeout = TimeSpan.FromSeconds(SecondsTimeOut),
                SendTimeout = TimeSpan.FromSeconds(SecondsTimeOut)
            };            

            // The endpoint uses the same URL string that chose the security mode, so the binding
            // and the address always agree on the scheme.
            var client = new WSMobileServiceSoapClient(basicHttpBinding, new EndpointAddress(serviceURL));

            return client;
        }
        #endregion

        #region Helpers

        /// <summary>
        /// Runs one operation: it creates the client and the completion source, lets the lambda
        /// subscribe and start the call, then returns the still-pending task. An exception thrown
        /// synchronously by GetClient or the lambda escapes from the method itself rather than
        /// faulting the returned task.
        /// </summary>
        private Task<T> TaskBasedExecution<T>(Action<TaskCompletionSource<T>, WSMobileServiceSoapClient> executeAction)
        {
            WSMobileServiceSoapClient client = GetClient();
            TaskCompletionSource<T> tcs = new TaskCompletionSource<T>();

            // The lambda runs synchronously here and must both attach the handler and start the
            // call, because nothing else ever completes tcs.
            executeAction(tcs, client);

            // This is returned before the service replies. Awaiting it waits for HandleCompletion
            // to run in the event handler.
            return tcs.Task;
        }

        /// <summary>
        /// Maps an AsyncCompletedEventArgs onto the completion source. TE is the operation's own
        /// event-args type, and TR is fixed by the T of the TaskBasedExecution call that created
        /// the source.
        /// </summary>
        private void HandleCompletion<TE, TR>(TE eventargs, ref TaskCompletionSource<TR> taskCompletionSource, Func<TE, TR> getresultFunc) where TE : AsyncCompletedEventArgs
        {
            // Cancellation is checked first, so a cancelled call never reports an Error even if
            // one is set. The result selector runs only when neither cancellation nor an error is
            // present.
            if (eventargs.Cancelled)
                taskCompletionSource.SetCanceled();
            else if (eventargs.Error != null)
                taskCompletionSource.SetException(eventargs.Error);
            else
                taskCompletionSource.SetResult(getresultFunc(eventargs));
        }

        #endregion
    }
}
