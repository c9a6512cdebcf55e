using System.Collections.Generic;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity.Tasks.Abstract;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Model
{
    /// <summary>
    /// Tasks grouped by move. Neither constructor sets ExternalMoveId, so it stays null until
    /// assigned.
    /// </summary>
    public class PendentTaskGroup : List<TaskDefinition>
    {
        public PendentTaskGroup(IEnumerable<TaskDefinition> items) : base(items)
        {

        }

        public PendentTaskGroup()
        {

        }
        public string ExternalMoveId { get; set; }
    }
}
