/*
 * Payout-rate request task definition, adding only its task type to the base fields.
 */
namespace BRIRALIX.Drayage.TallaVio.Mobile.Domain.Tasks.Payout
{
    #region using sentences

    using Entity.Tasks.Abstract;

    #endregion using sentences

    public class GetPayoutRates : TaskDefinition
    {
        public override TaskType TaskType => TaskType.GetPayoutRates;
    }
}
