/*
 * Background runner that asks the moves service whether an equipment number is valid for empty
 * sourcing on a given customer order and work order. Only the three definition fields are sent;
 * the base location and time are not used.
 */
using System;
using System.Threading.Tasks;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity.Tasks.Abstract;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.BackgroundTasks;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.WebServices.REST;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.WebServices.REST.Clients.Abstract;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.WebServices.REST.Requests;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Domain.Tasks.MoveDetail
{
    public class EquipmentValidationTaskRunner : BackgroundTask<EquipmentValidationTask, BEResult>
    {
        private readonly IMovesClient _movesClient;

        public EquipmentValidationTaskRunner(IMovesClient movesClient)
        {
            _movesClient = movesClient;
        }

        public override TaskType Type => TaskType.EquipmentValidation;

        public override async Task<BEResult> Execute(EquipmentValidationTask data)
        {
            // The values are copied without checks, so an empty equipment number or zero ids are
            // left for the service to judge.
            var request = new ValidateEquipmentForEmptySourcingRequest
            {
                EquipmentNo = data.EquipmentNo,
                CustomerOrderId = data.CustomerOrderId,
                WorkOrderId = data.WorkOrderId
            };

            // Awaited inside an async method, so a client exception is carried by the returned
            // task.
            return await _movesClient.EquipmentValidationAsync(request);
        }        
    }
}
