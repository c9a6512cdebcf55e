/*
 * A plain data holder for an id, previous and current event integers, two DateTime stamps and a
 * latitude/longitude pair, with no logic.
 */
using System;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Entity.Tasks.Abstract
{
    public class TaskMoveDetail
    {
        public string Id { get; set; }
        public int PreviusEvent { get; set; }
        public int Event { get; set; }
        public DateTime RegisterEvent { get; set; }
        public DateTime FinishedEvent { get; set; }
        public double Latitud { get; set; }
        public double Longitud { get; set; }
      
    }
}
