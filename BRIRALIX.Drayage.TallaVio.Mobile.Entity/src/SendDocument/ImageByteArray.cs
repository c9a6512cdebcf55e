/*
 * Groups a byte array with two move identifiers and a document type string.
 */
namespace BRIRALIX.Drayage.TallaVio.Mobile.Entity.SendDocument
{
    public class ImageByteArray
    {
        public string ExternalMoveId { get; set; }
        public string MoveId { get; set; }
        public string DocType { get; set; }
        public byte[] ByteAray { get; set; }
    }
}
