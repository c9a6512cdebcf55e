// Part of the back-end stand-in (see Program.cs): the REST operations the app's clients call, one
// group per service, on the clients' paths and verbs (reads are GETs with a query string, writes
// POST their request as JSON). Each runs a Store method under the store's lock; a Refusal thrown
// there becomes the answer's Result and ResultMessage, as the real service answers a request it
// refuses. Every POST is kept in Store.Received with the answer's result.
using System;
using System.Collections.Generic;

using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Routing;

using BRIRALIX.Drayage.TallaVio.Mobile.Entity;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.WebServices.REST;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.WebServices.REST.Requests;

namespace TallaVio.Server
{
    /// <summary>
    /// A request the service refuses: Code is the answer's Result, the message its ResultMessage.
    /// </summary>
    public class Refusal : Exception
    {
        public int Code { get; }

        public Refusal(int code, string message) : base(message)
        {
            Code = code;
        }
    }

    internal class Service
    {
        private readonly RouteGroupBuilder _group;
        private readonly Store _store;
        private readonly string _name;

        public Service(WebApplication app, Store store, string name)
        {
            _group = app.MapGroup("/api/" + name);
            _store = store;
            _name = name;
        }

        public void Get<TR>(string operation, Func<Driver, IQueryCollection, TR> handle) where TR : new()
        {
            _group.MapGet("/" + operation, (HttpContext context) => Answer(context, null, context.Request.Query, handle));
        }

        public void Post<T, TR>(string operation, Func<Driver, T, TR> handle) where TR : new()
        {
            _group.MapPost("/" + operation, async (HttpContext context) =>
            {
                var request = await ServerApp.Body<T>(context.Request);
                return Answer(context, operation, request, handle);
            });
        }

        /// <summary>
        /// Runs the operation and writes its answer under the store's lock, and keeps a POST
        /// (operation given) in Received. A refusal is answered as a plain BEResult, which the
        /// client reads as the result type it expects (some, as BEMoveDetail, cannot be written
        /// out empty); a list answer is then empty.
        /// </summary>
        private IResult Answer<T, TR>(HttpContext context, string operation, T request, Func<Driver, T, TR> handle) where TR : new()
        {
            var driver = ServerApp.DriverOf(context);
            lock (_store)
            {
                object answer;
                try
                {
                    answer = handle(driver, request);
                }
                catch (Refusal refusal)
                {
                    answer = typeof(BEResult).IsAssignableFrom(typeof(TR))
                        ? new BEResult { Result = refusal.Code, ResultMessage = refusal.Message, ResultMessageSpanish = refusal.Message }
                        : (object)new TR();
                }
                if (operation != null)
                    _store.Received.Add(new Received(driver.UserName, _name + "/" + operation, request, answer as BEResult));
                return ServerApp.Json(answer);
            }
        }
    }

    internal static class Endpoints
    {
        public static void Map(WebApplication app, Store store)
        {
            var moves = new Service(app, store, "Moves");
            moves.Post<VerifyDriverAuthenticationRequest, BEResult>("VerifyTheDriversAuthentication", (driver, request) => store.Verify(driver));
            moves.Get("RetrieveTheOrdersInformation", (driver, query) => store.Plan(driver));
            moves.Get("GetPieceTypeAndCommodities", (driver, query) => store.Seed.PieceTypeAndCommodities);
            moves.Get("GetEquipmentSizeTypes", (driver, query) => store.Seed.EquipmentSizeTypes);
            moves.Get("GetPeelPile", (driver, query) => store.PeelPile(query["terminalId"], query["salesCustomerId"]));
            moves.Post<List<string>, List<BEProDetailsStatus>>("GetMoveStatus", (driver, ids) => store.MoveStatus(driver, ids ?? new List<string>()));
            moves.Get("GetMoveDetail", (driver, query) => store.Find(driver, query["externalMoveId"]));
            moves.Post<StartMoveRequest, BEResult>("StartMove", store.StartMove);
            moves.Post<StopMoveRequest, BEResult>("StopMove", store.StopMove);
            moves.Post<FinishMoveRequest, BEResult>("FinishMove", store.FinishMove);
            moves.Post<AcceptRejectRequest, BEResult>("SendAcceptRejectConfirmation", store.AcceptReject);
            moves.Post<UpdateStatusRequest, BEResult>("SendTheUpdatedStatusForAnOrder", (driver, request) =>
                store.Event(driver, "Manual", SentEvent.Of(request.Order, request.Latitude, request.Longitude)));
            moves.Post<ArrivalDepartureRequest, BEResult>("SendTheArrivalDeparture", (driver, request) =>
                store.Event(driver, "Auto", SentEvent.Of(request.BeArrivalDeparture, request.Latitude, request.Longitude)));
            moves.Post<ArrivalDepartureRequest, BEResult>("UpdatePortDetentionArrivalManual", (driver, request) =>
                store.PortDetention(driver, "PortDetentionManual", SentEvent.Of(request.BeArrivalDeparture, request.Latitude, request.Longitude)));
            moves.Post<ArrivalDepartureRequest, BEResult>("UpdatePortDetentionArrivalAuto", (driver, request) =>
                store.PortDetention(driver, "PortDetentionAuto", SentEvent.Of(request.BeArrivalDeparture, request.Latitude, request.Longitude)));
            moves.Post<SendRailBillingRequest, BEResult>("SendRailBilling", (driver, request) => store.RailBilling(driver, request.BeAdditionalInformation));
            moves.Post<ValidateEquipmentForEmptySourcingRequest, BEResult>("EquipmentValidation", store.ValidateEquipment);
            moves.Post<SendEmptyContainer, BEResult>("SendEmptyContainer", (driver, request) => store.EmptyContainer(driver, request.BeEmptyContainerRequest));
            moves.Get("GetPayout", (driver, query) => store.Payout(driver, query["externalMoveId"]));

            var keyStone = new Service(app, store, "KeyStone");
            keyStone.Post<SendToKeyStonePeelPileRequest, BEResult>("SendToKeyStonePeelPile", (driver, request) => store.Acknowledge(driver, request.WorkOrderNo));

            var waybill = new Service(app, store, "Waybill");
            waybill.Get("GetRailBillConfirmation", (driver, query) => store.Waybill(driver, query["externalMoveId"]));

            var tracking = new Service(app, store, "ShipmentTracking");
            tracking.Post<SavePositionRequest, BEResult>("SaveTheCurrentLatitudeLongitude", store.SavePosition);

            var push = new Service(app, store, "PushNotification");
            push.Post<PushNotificationRequest, BEResult>("SubscribePushNotification", (driver, request) => store.Subscribe(driver, request.Token ?? request.DeviceToken, true));
            push.Post<PushNotificationRequest, BEResult>("UnSubscribePushNotification", (driver, request) => store.Subscribe(driver, request.DeviceToken ?? request.Token, false));

            var obsalia = new Service(app, store, "Obsalia");
            obsalia.Get("GetListRoutes", (driver, query) => store.Routes(query["pOriginID"], query["pDestinationID"]));
            obsalia.Get("GetListDetailsRoutes", (driver, query) => store.RoutePoints(query["routeId"]));
            obsalia.Post<SetRouteRequest, BEResult>("SetRoute", store.SetRoute);
            obsalia.Post<RecieveDeviationRequest, BEResult>("ReceiveDeviationDriver", (driver, request) => store.Acknowledge(driver, request.ProNumber));

            var imaging = new Service(app, store, "Imaging");
            imaging.Get("GetDocumentTypes", (driver, query) => store.DocumentTypes(query["isRO"] == "true"));
            imaging.Get("GetScannedDocumentStatus", (driver, query) => store.ScanStatus(driver, query["moveId"]));
            imaging.Post<SendDigitalizeDocumentRequest, BEResult>("SendDigitalizedDocument", store.AddPage);
            imaging.Post<SendMergePDFRequest, BEResult>("SendMergedPDFToCM", store.MergePages);
            imaging.Get("GetScannedDocumentList", (driver, query) => store.DocumentList(driver, query["workOrderNo"]));
            imaging.Get("GetDocumentAsPdf", (driver, query) => store.Document(driver, query["contentKey"]));
            imaging.Get("GetDocumentFromCM", (driver, query) => store.Document(driver, query["contentKey"]));
            imaging.Get("GetDeliveryReceipt", (driver, query) => store.DeliveryReceipt(driver, query["workOrderNo"]));
            imaging.Post<SendToKeyStonePrintRequest, BEResult>("SendToKeyStonePrint", (driver, request) => store.Acknowledge(driver, request.WorkOrderNo));
            imaging.Post<CaptureCustomerESignatureRequest, BEResult>("CaptureCustomerESignature", (driver, request) =>
                store.Sign(driver, Store.ProofOfDelivery, CustomerSignature.Of(request), null, null));
            imaging.Post<CombinedBOLESignatureRequest, BEResult>("CreateRetailBOLESignConsolidated", (driver, request) =>
                store.Sign(driver, "RetailBillOfLading", CustomerSignature.Of(request.DetentionSignatureDto),
                    SentEvent.Of(request.ArriveUpdateDto, request.Latitude, request.Longitude), SentEvent.Of(request.DepartUpdateDto, request.Latitude, request.Longitude)));
            imaging.Post<CombinedDateDetentionUpdateRequest, BEResult>("CreateDwellSummaryConsolidated", (driver, request) =>
                store.Sign(driver, "DwellTimeSummary", CustomerSignature.Of(request.DetentionSignatureDto),
                    SentEvent.Of(request.ArriveUpdateDto, request.Latitude, request.Longitude), SentEvent.Of(request.DepartUpdateDto, request.Latitude, request.Longitude)));
            imaging.Get("GetEmailAddressListAtFacility", (driver, query) => store.FacilityEmails(query["facilityId"]));
            imaging.Post<AddFacilityEmailIdRequest, BEResult>("AddEmailAddressesAtFacility", store.AddFacilityEmails);
            imaging.Post<DeleteFacilityEmailIdRequest, BEResult>("DeleteEmailAddressesAtFacility", store.DeleteFacilityEmails);
        }
    }
}
