using BRIRALIX.Drayage.TallaVio.Mobile.Entity.Tasks.Abstract;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Domain.Tasks.Documents
{
    /// <summary>
    /// Implementation of Task to get delivery receipt
    /// </summary>
    public class GetDeliveryReceiptTask : TaskDefinition
    {
        public override TaskType TaskType => TaskType.GetDeliveryReceipt;

        /// <summary>
        /// Work order number whose delivery receipt is fetched.
        /// </summary>
        public string workOrderNo { get; set; }

    }
}
