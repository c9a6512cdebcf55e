/*
 * Task payload for an accept/reject submission. It holds the list of BEAcceptReject entries and
 * the operation, which AcceptRejectTaskRunner sends together with the location and date fields
 * inherited from TaskDefinition.
 */
using System.Collections.Generic;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity.Tasks.Abstract;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.WebServices.REST.Requests;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Domain.Tasks.MoveDetail
{
    public class AcceptRejectTask : TaskDefinition
    {
        public override TaskType TaskType => TaskType.AcceptRejectTask;

        public List<BEAcceptReject> AcceptRejectListRequest { get; set; }
        public AcceptRejectOperation Operation { get; set; }
    }
}
