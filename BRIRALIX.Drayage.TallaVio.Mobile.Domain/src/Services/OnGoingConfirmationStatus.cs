/*
 * Sends in-progress move updates to the server: rail billing, order status changes, arrival and
 * departure events, and stopping a move. Each method runs its call inside the base class's
 * ExecuteServiceOperation and returns the BEResult that wrapper gives back. Rail billing goes
 * through the REST moves client as one SendRailBillingRequest. The other three forward their
 * arguments to the mobile web service client as separate parameters. All four methods are marked
 * Obsolete.
 */
using System;
using System.Threading.Tasks;
using BRIRALIX.Drayage.TallaVio.Mobile.Domain.Services.Abstract;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.WebServices;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.WebServices.REST;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.WebServices.REST.Clients.Abstract;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.WebServices.REST.Requests;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Domain.Services
{
    public class OnGoingConfirmationStatus : DomainServiceBase, IOnGoingConfirmationStatus
    {
        /// <summary>
        /// REST client; in this class only SendRailBillingAsync calls it.
        /// </summary>
        private readonly IMovesClient _movesClient;
        /// <summary>
        /// Client for the order status, arrival and departure, and stop move calls.
        /// </summary>
        private readonly IWSMobileServiceClient _WSMobileServiceClient;

        public OnGoingConfirmationStatus(IWSMobileServiceClient WSMobileServiceClient, IMovesClient movesClient)
        {
            _WSMobileServiceClient = WSMobileServiceClient;
            _movesClient = movesClient;

        }
        [Obsolete]
        public async Task<BEResult> SendRailBillingAsync(string username, string password, BEAdditionalInformation beAdditionalInformation, double latitude, double longitude, string pDate, string timezone, string vAccuracy, string vProvider)
        {
            return await ExecuteServiceOperation(async () =>
            {
                // Packs the date and time zone strings, the additional information, the position,
                // and the location accuracy and provider into one request object for the REST
                // call.
                var request = new SendRailBillingRequest
                {
                    PDate = pDate,
                    Timezone = timezone,
                    BeAdditionalInformation = beAdditionalInformation,
                    Latitude = latitude,
                    Longitude = longitude,
                    VAccuracy = vAccuracy,
                    VProvider = vProvider
                };
                return await _movesClient.SendRailBillingAsync(request);
            });
        }

        [Obsolete]
        public async Task<BEResult> SendTheUpdatedStatusForAnOrderAsync(string username, string password, BEOrder beOrder, double latitude, double longitude, string vAccuracy, string vProvider)
        {
            return await ExecuteServiceOperation(async () =>
            {

                // The order, credentials, position and location accuracy and provider go to the
                // client as given, with no checks on them here.
                return await _WSMobileServiceClient.SendTheUpdatedStatusForAnOrderAsync(username, password, beOrder, latitude, longitude, vAccuracy, vProvider);

            });
        }
        [Obsolete]
        public async Task<BEResult> SendTheArrivalDepartureAsync(string username, string password, BEArrivalDeparture beArrivalDeparture, double latitude, double longitude, string vAccuracy, string vProvider)
        {
            return await ExecuteServiceOperation(async () =>
            {
                // Same pattern as the order status call, with a BEArrivalDeparture as the payload.
                return await _WSMobileServiceClient.SendTheArrivalDepartureAsync(username, password, beArrivalDeparture, latitude, longitude, vAccuracy, vProvider);
            });
        }
        [Obsolete]
        public async Task<BEResult> StopMoveAsync(string pExternalMoveId, int pMoveId, string pFecha, string Timezone, string username, string password, double latitude, double longitude, string vAccuracy, string vProvider)
        {
            return await ExecuteServiceOperation(async () =>
            {
                // Both the external string id and the numeric move id are sent. pFecha and
                // Timezone stay strings and are forwarded without parsing.
                return await _WSMobileServiceClient.StopMoveAsync(pExternalMoveId, pMoveId, pFecha, Timezone, username, password, latitude, longitude, vAccuracy, vProvider);
            });
        }
    }
}
