/*
 * A list of move details that also carries a heading string.
 */
using System.Collections.Generic;
 
using BRIRALIX.Drayage.TallaVio.Mobile.Entity  ;

namespace BRIRALIX.Drayage.TallaVio.Mobile.ViewModel
{
    public class GroupAssignedList : List<BEMoveDetail>
    {
        public string Heading { get; set; }
        public List<BEMoveDetail> BEMoves
        {
            // Returns the group itself, not a copy.
            get { return this; }
        }
    }
}
