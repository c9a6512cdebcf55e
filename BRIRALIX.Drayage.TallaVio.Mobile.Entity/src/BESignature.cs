/*
 * Holds plan and move identifiers, a bill-of-lading number, a content string and a document type,
 * all as private properties.
 */
namespace BRIRALIX.Drayage.TallaVio.Mobile.Entity
{
    public class BESignature
    {
        private int PlanId { get; set; }
        private int MoveId { get; set; }
        private string ExternalMoveId { get; set; }
        private string BillOfLadingNumber { get; set; }
        private string ContentString { get; set; }
        private string DocType { get; set; }
    }
}
