/*
 * Task definition for uploading one scanned page: the raw bytes, a page number, a file format, a
 * document type and a source string, all held as given.
 */
using BRIRALIX.Drayage.TallaVio.Mobile.Entity;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity.Tasks.Abstract;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Domain.Tasks.Documents
{
    public class SendDocument : TaskDefinition
    {
        public override TaskType TaskType => TaskType.SendDocument;
        public byte[] Content { get; set; }
        public string PageNumber { get; set; }
        public string FileFormat { get; set; }
        public string DocType { get; set; }
        public string Source { get; set; }
    }
}
