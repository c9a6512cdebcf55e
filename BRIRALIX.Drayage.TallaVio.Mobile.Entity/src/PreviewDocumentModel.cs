/*
 * A plain property bag with no logic or change notification. It holds a document's URL or bytes,
 * its id, extension, MIME type and document type, plus several DateTime and TimeSpan values for
 * arrival and departure.
 */
using System;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Entity
{
    public class PreviewDocumentModel
    {
        public string DocumentUrl { get; set; }
        public byte[] DocumentByteArray { get; set; }
        public string InternalDocId { get; set; }
        public string DocExtension { get; set; }
        public string DocMimeType { get; set; }

        public string DocumentType { get; set; }
        public DateTime ArrivalTimeInHoursRequest { get; set; }
        public TimeSpan ArrivalSelectedTime { get; set; }
        public TimeSpan DepartSelectedTime { get; set; }
        public DateTime ArrivalTimeInHours { get; set; }
        public DateTime OriginalDepartTime { get; set; }
    }
}
