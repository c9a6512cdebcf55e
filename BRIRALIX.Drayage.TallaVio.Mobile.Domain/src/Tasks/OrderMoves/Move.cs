namespace BRIRALIX.Drayage.TallaVio.Mobile.Domain.Tasks.OrderMoves
{
    #region using sentences

    using Entity;
    using Entity.Tasks.Abstract;

    #endregion using sentences

    /// <summary>
    /// Task definition that carries one arrival or departure record, reported with the A/D date time task
    /// type.
    /// </summary>
    public class Move : TaskDefinition
    {
        public override TaskType TaskType => TaskType.SendAdDateTimeOrderTask;

        public Move()
        {

        }
        public Move(BEArrivalDeparture arrivalDeparture)
        {
            ArrivalDeparture = arrivalDeparture;
        }

        public BEArrivalDeparture ArrivalDeparture { get; set; }
    }
}
