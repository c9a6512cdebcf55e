namespace BRIRALIX.Drayage.TallaVio.Mobile.Domain.Tasks.OrderMoves
{
    #region using sentences

    using Entity.Tasks.Abstract;

    #endregion using sentences

    /// <summary>
    /// Task definition for the moves download; it carries only the base fields.
    /// </summary>
    public class OrderMove : TaskDefinition
    {
        public override TaskType TaskType => TaskType.OrderMove;
    }
}
