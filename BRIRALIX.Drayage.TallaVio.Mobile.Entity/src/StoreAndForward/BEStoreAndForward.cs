/*
 * A plain entity deriving from BaseEntity. All of its fields are strings, including both dates,
 * which are stored as unparsed text.
 */
using BRIRALIX.Drayage.TallaVio.Mobile.Entity.Infrastructure;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Entity.StoreAndForward
{
    public class BEStoreAndForward : BaseEntity
    {
        public string Tag { get; set; }
        public string Desc { get; set; }
        public string ActivityName { get; set; }
        public string Status { get; set; }
        public string RegisteredDate { get; set; }
        public string ExecutionDate { get; set; }
        public string Details { get; set; }
    }
}
