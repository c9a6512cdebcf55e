using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading;
using System.Threading.Tasks;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.WebServices.REST.Clients.Abstract
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NSwag", "8.1.6192.40777")]
    public interface IMovesClient
    {
        System.Threading.Tasks.Task<BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEResult> FinishMoveAsync(FinishMoveRequest request);

        System.Threading.Tasks.Task<BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEResult> FinishMoveAsync(FinishMoveRequest request, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<BRIRALIX.Drayage.TallaVio.Mobile.Entity.LoadData> GetLoadDataAsync(string loadId);

        System.Threading.Tasks.Task<BRIRALIX.Drayage.TallaVio.Mobile.Entity.LoadData> GetLoadDataAsync(string loadId, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEMoveDetail> GetMoveDetailAsync(double latitude, double longitude, string pDate, string timezone, string vAccuracy, string vProvider, string externalMoveId);

        System.Threading.Tasks.Task<BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEMoveDetail> GetMoveDetailAsync(double latitude, double longitude, string pDate, string timezone, string vAccuracy, string vProvider, string externalMoveId, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEPayoutResult> GetPayoutAsync(string externalMoveId, double latitude, double longitude, string pDate, string timezone, string vAccuracy, string vProvider);

        System.Threading.Tasks.Task<BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEPayoutResult> GetPayoutAsync(string externalMoveId, double latitude, double longitude, string pDate, string timezone, string vAccuracy, string vProvider, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEPieceTypeCommodities> GetPieceTypeAndCommoditiesAsync();

        System.Threading.Tasks.Task<BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEPieceTypeCommodities> GetPieceTypeAndCommoditiesAsync(System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEResult> RetrieveIndividualMoveAndLogItAsync(RetrieveIndividualMoveRequest request);

        System.Threading.Tasks.Task<BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEResult> RetrieveIndividualMoveAndLogItAsync(RetrieveIndividualMoveRequest request, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEPlan> RetrieveTheOrdersInformationAsync(double latitude, double longitude, string pDate, string timezone, string vAccuracy, string vProvider, string version);

        System.Threading.Tasks.Task<BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEPlan> RetrieveTheOrdersInformationAsync(double latitude, double longitude, string pDate, string timezone, string vAccuracy, string vProvider, string version, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEResult> SendAdditionalInformationForAnOrderAsync(SendAdditionalInformationForAnOrderRequest request);

        System.Threading.Tasks.Task<BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEResult> SendAdditionalInformationForAnOrderAsync(SendAdditionalInformationForAnOrderRequest request, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEResult> SendRailBillingAsync(SendRailBillingRequest request);
        System.Threading.Tasks.Task<BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEResult> SendEmptyContainerAsync(BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.WebServices.REST.Requests.SendEmptyContainer request);
        System.Threading.Tasks.Task<BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEResult> SendAcceptRejectConfirmation(BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.WebServices.REST.Requests.AcceptRejectRequest request);
        System.Threading.Tasks.Task<BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEResult> SendRailBillingAsync(SendRailBillingRequest request, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEResult> SendTheArrivalDepartureAsync(ArrivalDepartureRequest request);

        System.Threading.Tasks.Task<BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEResult> SendTheArrivalDepartureAsync(ArrivalDepartureRequest request, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEResult> SendTheUpdatedStatusForAnOrderAsync(UpdateStatusRequest request);

        System.Threading.Tasks.Task<BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEResult> SendTheUpdatedStatusForAnOrderAsync(UpdateStatusRequest request, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEResult> StartMoveAsync(StartMoveRequest request);

        System.Threading.Tasks.Task<BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEResult> StartMoveAsync(StartMoveRequest request, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEResult> StopMoveAsync(StopMoveRequest request);

        System.Threading.Tasks.Task<BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEResult> StopMoveAsync(StopMoveRequest request, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEResult> VerifyTheDriversAuthenticationAsync(VerifyDriverAuthenticationRequest request);

        System.Threading.Tasks.Task<BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEResult> VerifyTheDriversAuthenticationAsync(VerifyDriverAuthenticationRequest request, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEResult> UpdatePortDetentionArrivalManualAsync(ArrivalDepartureRequest request);

        System.Threading.Tasks.Task<BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEResult> UpdatePortDetentionArrivalManualAsync(ArrivalDepartureRequest request, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEResult> UpdatePortDetentionArrivalAutoAsync(ArrivalDepartureRequest request);

        System.Threading.Tasks.Task<BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEResult> UpdatePortDetentionArrivalAutoAsync(ArrivalDepartureRequest request, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<System.Collections.Generic.List<BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEProDetailsStatus>> GetMoveStatusAsync(System.Collections.Generic.List<string> movesList);

        System.Threading.Tasks.Task<System.Collections.Generic.List<BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEProDetailsStatus>> GetMoveStatusAsync(System.Collections.Generic.List<string> movesList, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEEquipmentSizeTypesList> GetEquipmentSizeTypesAsync();

        System.Threading.Tasks.Task<BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEEquipmentSizeTypesList> GetEquipmentSizeTypesAsync(System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEPeelPileList> GetPeelPileAsync(string terminalId, string salesCustomerId);

        System.Threading.Tasks.Task<BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEPeelPileList> GetPeelPileAsync(string terminalId, string salesCustomerId, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEResult> EquipmentValidationAsync(Requests.ValidateEquipmentForEmptySourcingRequest request);

        System.Threading.Tasks.Task<BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEResult> EquipmentValidationAsync(Requests.ValidateEquipmentForEmptySourcingRequest request, System.Threading.CancellationToken cancellationToken);
    }
}
