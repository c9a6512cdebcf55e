/*
 * Task definition that carries three payloads for one combined task: an arrival order update, a
 * retail bill-of-lading e-signature request, and a departure order update.
 */
using BRIRALIX.Drayage.TallaVio.Mobile.Entity.Tasks.Abstract;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.WebServices.REST.Requests;

using BEOrder = BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEOrder;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Domain.Tasks.Documents
{
    public class CombinedDateBillOfLadingESignature : TaskDefinition
    {
        public override TaskType TaskType => TaskType.CombinedDateBOLESignature;

        public BEOrder ArriveUpdateDto { get; set; }

        /// <summary>
        /// Although the name refers to detention, this property holds a retail bill-of-lading
        /// e-signature request.
        /// </summary>
        public RetailBOLESignatureRequest DetentionSignatureDto { get; set; }

        public BEOrder DepartUpdateDto { get; set; }
    }
}
