/*
 * Task definition that carries three payloads for one combined task: an arrival order update, a
 * customer detention e-signature request, and a departure order update.
 */
using BRIRALIX.Drayage.TallaVio.Mobile.Entity.Tasks.Abstract;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.WebServices.REST.Requests;

using BEOrder = BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEOrder;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Domain.Tasks.Documents
{
    public class CombinedDateDetentionUpdate : TaskDefinition
    {
        public override TaskType TaskType => TaskType.CombinedDateDetentionUpdate;

        public BEOrder ArriveUpdateDto { get; set; }

        public CustomerDetentionESignatureRequest DetentionSignatureDto { get; set; }

        public BEOrder DepartUpdateDto { get; set; }
    }
}
