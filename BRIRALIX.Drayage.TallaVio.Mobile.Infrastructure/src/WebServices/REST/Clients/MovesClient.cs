using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

using BRIRALIX.Drayage.TallaVio.Mobile.Entity;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Security.Abstract;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Settings;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.WebServices.REST.Clients.Abstract;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.WebServices.REST.Requests;

using TELDEVIA.Xamarin.Forms.Persistence.Storage;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.WebServices.REST.Clients
{
    /// <summary>
    /// The moves service: each operation is api/Moves/&lt;Operation&gt; relative to Service.Url;
    /// reads take their values in the query string, writes post their request as JSON.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NSwag", "8.1.6192.40777")]
    public class MovesClient : RestClient, IMovesClient
    {
        private const string Path = "api/Moves/";

        public MovesClient(IPersistentStorageManager storageManager, IConfigurationManager configurationManager, ISecurityService securityService)
            : base(storageManager, configurationManager, securityService)
        {
        }

        public Task<BEResult> FinishMoveAsync(FinishMoveRequest request) => FinishMoveAsync(request, ShortTimeout());

        public Task<BEResult> FinishMoveAsync(FinishMoveRequest request, CancellationToken cancellationToken) =>
            PostAsync<BEResult>(Path + "FinishMove", request, cancellationToken);

        public Task<LoadData> GetLoadDataAsync(string loadId) => GetLoadDataAsync(loadId, ShortTimeout());

        public Task<LoadData> GetLoadDataAsync(string loadId, CancellationToken cancellationToken) =>
            GetAsync<LoadData>(Path + "GetLoadData?" + Query(("loadId", loadId)), cancellationToken);

        public Task<BEMoveDetail> GetMoveDetailAsync(double latitude, double longitude, string pDate, string timezone, string vAccuracy, string vProvider, string externalMoveId) =>
            GetMoveDetailAsync(latitude, longitude, pDate, timezone, vAccuracy, vProvider, externalMoveId, ShortTimeout());

        public Task<BEMoveDetail> GetMoveDetailAsync(double latitude, double longitude, string pDate, string timezone, string vAccuracy, string vProvider, string externalMoveId, CancellationToken cancellationToken) =>
            GetAsync<BEMoveDetail>(Path + "GetMoveDetail?" + Query(("latitude", latitude), ("longitude", longitude), ("pDate", pDate),
                ("timezone", timezone), ("vAccuracy", vAccuracy), ("vProvider", vProvider), ("externalMoveId", externalMoveId)), cancellationToken);

        public Task<BEPayoutResult> GetPayoutAsync(string externalMoveId, double latitude, double longitude, string pDate, string timezone, string vAccuracy, string vProvider) =>
            GetPayoutAsync(externalMoveId, latitude, longitude, pDate, timezone, vAccuracy, vProvider, ShortTimeout());

        public Task<BEPayoutResult> GetPayoutAsync(string externalMoveId, double latitude, double longitude, string pDate, string timezone, string vAccuracy, string vProvider, CancellationToken cancellationToken) =>
            GetAsync<BEPayoutResult>(Path + "GetPayout?" + Query(("externalMoveId", externalMoveId), ("latitude", latitude), ("longitude", longitude),
                ("pDate", pDate), ("timezone", timezone), ("vAccuracy", vAccuracy), ("vProvider", vProvider)), cancellationToken);

        public Task<BEPieceTypeCommodities> GetPieceTypeAndCommoditiesAsync() => GetPieceTypeAndCommoditiesAsync(ShortTimeout());

        public Task<BEPieceTypeCommodities> GetPieceTypeAndCommoditiesAsync(CancellationToken cancellationToken) =>
            GetAsync<BEPieceTypeCommodities>(Path + "GetPieceTypeAndCommodities", cancellationToken);

        public Task<BEResult> RetrieveIndividualMoveAndLogItAsync(RetrieveIndividualMoveRequest request) => RetrieveIndividualMoveAndLogItAsync(request, ShortTimeout());

        public Task<BEResult> RetrieveIndividualMoveAndLogItAsync(RetrieveIndividualMoveRequest request, CancellationToken cancellationToken) =>
            PostAsync<BEResult>(Path + "RetrieveIndividualMoveAndLogIt", request, cancellationToken);

        public Task<BEPlan> RetrieveTheOrdersInformationAsync(double latitude, double longitude, string pDate, string timezone, string vAccuracy, string vProvider, string version) =>
            RetrieveTheOrdersInformationAsync(latitude, longitude, pDate, timezone, vAccuracy, vProvider, version, ShortTimeout());

        public Task<BEPlan> RetrieveTheOrdersInformationAsync(double latitude, double longitude, string pDate, string timezone, string vAccuracy, string vProvider, string version, CancellationToken cancellationToken) =>
            GetAsync<BEPlan>(Path + "RetrieveTheOrdersInformation?" + Query(("latitude", latitude), ("longitude", longitude), ("pDate", pDate),
                ("timezone", timezone), ("vAccuracy", vAccuracy), ("vProvider", vProvider), ("version", version)), cancellationToken);

        public Task<BEResult> SendAdditionalInformationForAnOrderAsync(SendAdditionalInformationForAnOrderRequest request) => SendAdditionalInformationForAnOrderAsync(request, ShortTimeout());

        public Task<BEResult> SendAdditionalInformationForAnOrderAsync(SendAdditionalInformationForAnOrderRequest request, CancellationToken cancellationToken) =>
            PostAsync<BEResult>(Path + "SendAdditionalInformationForAnOrder", request, cancellationToken);

        public Task<BEResult> SendRailBillingAsync(SendRailBillingRequest request) => SendRailBillingAsync(request, ShortTimeout());

        public Task<BEResult> SendRailBillingAsync(SendRailBillingRequest request, CancellationToken cancellationToken) =>
            PostAsync<BEResult>(Path + "SendRailBilling", request, cancellationToken);

        public Task<BEResult> SendEmptyContainerAsync(SendEmptyContainer request) =>
            PostAsync<BEResult>(Path + "SendEmptyContainer", request, ShortTimeout());

        public Task<BEResult> SendAcceptRejectConfirmation(AcceptRejectRequest request) =>
            PostAsync<BEResult>(Path + "SendAcceptRejectConfirmation", request, ShortTimeout());

        public Task<BEResult> SendTheArrivalDepartureAsync(ArrivalDepartureRequest request) => SendTheArrivalDepartureAsync(request, ShortTimeout());

        public Task<BEResult> SendTheArrivalDepartureAsync(ArrivalDepartureRequest request, CancellationToken cancellationToken) =>
            PostAsync<BEResult>(Path + "SendTheArrivalDeparture", request, cancellationToken);

        public Task<BEResult> SendTheUpdatedStatusForAnOrderAsync(UpdateStatusRequest request) => SendTheUpdatedStatusForAnOrderAsync(request, ShortTimeout());

        public Task<BEResult> SendTheUpdatedStatusForAnOrderAsync(UpdateStatusRequest request, CancellationToken cancellationToken) =>
            PostAsync<BEResult>(Path + "SendTheUpdatedStatusForAnOrder", request, cancellationToken);

        public Task<BEResult> StartMoveAsync(StartMoveRequest request) => StartMoveAsync(request, ShortTimeout());

        public Task<BEResult> StartMoveAsync(StartMoveRequest request, CancellationToken cancellationToken) =>
            PostAsync<BEResult>(Path + "StartMove", request, cancellationToken);

        public Task<BEResult> StopMoveAsync(StopMoveRequest request) => StopMoveAsync(request, ShortTimeout());

        public Task<BEResult> StopMoveAsync(StopMoveRequest request, CancellationToken cancellationToken) =>
            PostAsync<BEResult>(Path + "StopMove", request, cancellationToken);

        public Task<BEResult> VerifyTheDriversAuthenticationAsync(VerifyDriverAuthenticationRequest request) => VerifyTheDriversAuthenticationAsync(request, ShortTimeout());

        public Task<BEResult> VerifyTheDriversAuthenticationAsync(VerifyDriverAuthenticationRequest request, CancellationToken cancellationToken) =>
            PostAsync<BEResult>(Path + "VerifyTheDriversAuthentication", request, cancellationToken);

        public Task<BEResult> UpdatePortDetentionArrivalManualAsync(ArrivalDepartureRequest request) => UpdatePortDetentionArrivalManualAsync(request, ShortTimeout());

        public Task<BEResult> UpdatePortDetentionArrivalManualAsync(ArrivalDepartureRequest request, CancellationToken cancellationToken) =>
            PostAsync<BEResult>(Path + "UpdatePortDetentionArrivalManual", request, cancellationToken);

        public Task<BEResult> UpdatePortDetentionArrivalAutoAsync(ArrivalDepartureRequest request) => UpdatePortDetentionArrivalAutoAsync(request, ShortTimeout());

        public Task<BEResult> UpdatePortDetentionArrivalAutoAsync(ArrivalDepartureRequest request, CancellationToken cancellationToken) =>
            PostAsync<BEResult>(Path + "UpdatePortDetentionArrivalAuto", request, cancellationToken);

        public Task<List<BEProDetailsStatus>> GetMoveStatusAsync(List<string> movesList) => GetMoveStatusAsync(movesList, ShortTimeout());

        public Task<List<BEProDetailsStatus>> GetMoveStatusAsync(List<string> movesList, CancellationToken cancellationToken) =>
            PostAsync<List<BEProDetailsStatus>>(Path + "GetMoveStatus", movesList, cancellationToken);

        public Task<BEEquipmentSizeTypesList> GetEquipmentSizeTypesAsync() => GetEquipmentSizeTypesAsync(ShortTimeout());

        public Task<BEEquipmentSizeTypesList> GetEquipmentSizeTypesAsync(CancellationToken cancellationToken) =>
            GetAsync<BEEquipmentSizeTypesList>(Path + "GetEquipmentSizeTypes", cancellationToken);

        public Task<BEPeelPileList> GetPeelPileAsync(string terminalId, string salesCustomerId) => GetPeelPileAsync(terminalId, salesCustomerId, ShortTimeout());

        public Task<BEPeelPileList> GetPeelPileAsync(string terminalId, string salesCustomerId, CancellationToken cancellationToken) =>
            GetAsync<BEPeelPileList>(Path + "GetPeelPile?" + Query(("terminalId", terminalId), ("salesCustomerId", salesCustomerId)), cancellationToken);

        public Task<BEResult> EquipmentValidationAsync(ValidateEquipmentForEmptySourcingRequest request) => EquipmentValidationAsync(request, ShortTimeout());

        public Task<BEResult> EquipmentValidationAsync(ValidateEquipmentForEmptySourcingRequest request, CancellationToken cancellationToken) =>
            PostAsync<BEResult>(Path + "EquipmentValidation", request, cancellationToken);
    }
}
