// Part of the back-end stand-in (see Program.cs): the imaging service's documents held in memory:
// the uploaded pages of each move's document, the PDFs merged from them (with PdfPig) or named by
// the seed, the signatures, the delivery receipt made from a signature, and the e-mail addresses
// kept for each facility.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

using UglyToad.PdfPig.Content;
using UglyToad.PdfPig.Core;
using UglyToad.PdfPig.Fonts.Standard14Fonts;
using UglyToad.PdfPig.Writer;

using BRIRALIX.Drayage.TallaVio.Mobile.Common;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity.SendDocument;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.WebServices.REST;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.WebServices.REST.Requests;

namespace TallaVio.Server
{
    /// <summary>A page of a document as uploaded, waiting to be merged into its PDF.</summary>
    public class UploadedPage
    {
        public string ExternalMoveId { get; set; }
        public string DocumentType { get; set; }
        public int Number { get; set; }
        public byte[] Content { get; set; }
    }

    /// <summary>
    /// A PDF in the content manager under its content key; a seeded one is written from its Title
    /// when first read.
    /// </summary>
    public class CmDocument
    {
        public string ContentKey { get; set; }
        public string ExternalMoveId { get; set; }
        public string DocumentType { get; set; }
        public string Title { get; set; }
        public DateTime Indexed { get; set; } = DateTime.Now;
        public byte[] Content { get; set; }
    }

    /// <summary>
    /// A customer's signature as the app sends it (any of its three signature requests, copied by
    /// name), with its kind and the facility addresses a copy went to.
    /// </summary>
    public class CustomerSignature
    {
        public string ExternalMoveId { get; set; }
        public string FacilityCode { get; set; }
        public string SigneeFullName { get; set; }
        public string CustomerNotes { get; set; }
        public bool SendEmail { get; set; }
        public byte[] ESignature { get; set; }
        public bool RefusedToSign { get; set; }
        public string RefusalReason { get; set; }
        public string DateTime { get; set; }
        public string TimeZone { get; set; }
        public string OriginBillOfLadingContentManagerId { get; set; }
        public string Kind { get; set; }
        public string[] EmailedTo { get; set; }

        public static CustomerSignature Of(object request)
        {
            return Store.Copy<CustomerSignature>(request);
        }
    }

    public partial class Store
    {
        public const string ProofOfDelivery = "ProofOfDelivery";
        private const string PdfFormat = "application/pdf";
        private Dictionary<string, List<BEFacilityEmailId>> _emails;
        private int _lastEmailId;

        public List<UploadedPage> Pages { get; } = new List<UploadedPage>();

        public List<CustomerSignature> Signatures { get; } = new List<CustomerSignature>();

        public BEDocumentTypeList DocumentTypes(bool isRO)
        {
            return new BEDocumentTypeList { DocumentTypeList = (isRO ? Seed.RoDocumentTypes : Seed.DocumentTypes).ToArray() };
        }

        private bool Scanned(string externalMoveId, string documentType)
        {
            return Seed.Documents.Any(d => d.ExternalMoveId == externalMoveId && d.DocumentType == documentType);
        }

        /// <summary>A required document is met once its PDF is in the content manager.</summary>
        public BEScanStatusList ScanStatus(Driver driver, string externalMoveId)
        {
            var move = FindMove(driver, externalMoveId);
            return new BEScanStatusList
            {
                ScanStatusList = (move.RequiredDocuments ?? new string[0])
                    .Select(type => new DocumentScanStatus { DocumentType = type, IsScanned = Scanned(move.Detail.ExternalMoveId, type) }).ToArray()
            };
        }

        /// <summary>
        /// A page is kept until its document is merged; the answers the app goes on after are
        /// "Document exists in CM" and "Wrong page number".
        /// </summary>
        public BEResult AddPage(Driver driver, SendDigitalizeDocumentRequest request)
        {
            var move = Find(driver, request.ExternalMoveId);
            if (string.IsNullOrEmpty(request.DocType))
                throw new Refusal(102, "No document type was sent.");
            if (Scanned(move.ExternalMoveId, request.DocType))
                throw new Refusal(1, "Document exists in CM");
            if (!int.TryParse(request.PageNumber, out var number) || number < 1)
                throw new Refusal(1, "Wrong page number");
            if (ImageSize(request.Content) == null)
                throw new Refusal(1, "Page " + number + " is not a JPEG or PNG image.");
            Pages.RemoveAll(p => p.ExternalMoveId == move.ExternalMoveId && p.DocumentType == request.DocType && p.Number == number);
            Pages.Add(new UploadedPage { ExternalMoveId = move.ExternalMoveId, DocumentType = request.DocType, Number = number, Content = request.Content });
            return Ok();
        }

        /// <summary>The document's pages, in page order, become one PDF in the content manager.</summary>
        public BEResult MergePages(Driver driver, SendMergePDFRequest request)
        {
            var move = Find(driver, request.MoveId);
            var pages = Pages.Where(p => p.ExternalMoveId == move.ExternalMoveId && p.DocumentType == request.DocType).OrderBy(p => p.Number).ToList();
            if (pages.Count == 0)
            {
                if (Scanned(move.ExternalMoveId, request.DocType))
                    return Ok();
                throw new Refusal(31, "No page of " + request.DocType + " was received for move " + move.ExternalMoveId + ".");
            }
            Seed.Documents.Add(new CmDocument
            {
                ContentKey = "CM-" + move.ExternalMoveId + "-" + (Seed.Documents.Count + 1),
                ExternalMoveId = move.ExternalMoveId,
                DocumentType = request.DocType,
                Content = Pdf(pages.Select(p => p.Content), new string[0])
            });
            Pages.RemoveAll(pages.Contains);
            return Ok();
        }

        public BEWorkOrderDocumentList DocumentList(Driver driver, string externalMoveId)
        {
            var move = FindMove(driver, externalMoveId);
            return new BEWorkOrderDocumentList
            {
                WorkOrderDocuments = Seed.Documents.Where(d => d.ExternalMoveId == move.Detail.ExternalMoveId).Select(d => new BEWorkOrderDocument
                {
                    DocumentId = Seed.Documents.IndexOf(d) + 1,
                    DocumentType = d.DocumentType,
                    InternalDocId = d.ContentKey,
                    IndexedDate = d.Indexed.ToString("MM/dd/yyyy HH:mm", CultureInfo.InvariantCulture),
                    IsMandatory = (move.RequiredDocuments ?? new string[0]).Contains(d.DocumentType),
                    IsScanned = true
                }).ToList()
            };
        }

        /// <summary>A document of one of the driver's moves, by its content key.</summary>
        public BEDocument Document(Driver driver, string contentKey)
        {
            var document = Seed.Documents.FirstOrDefault(d => d.ContentKey == contentKey && Seed.Moves.Any(m => m.Driver == driver.UserName && m.Detail.ExternalMoveId == d.ExternalMoveId))
                           ?? throw new Refusal(1, "Document " + contentKey + " was not found.");
            document.Content = document.Content ?? Pdf(new byte[0][], new[] { document.Title, "Work order " + document.ExternalMoveId });
            return new BEDocument { document = document.Content, format = PdfFormat };
        }

        /// <summary>The receipt of a move's delivery, written from the last signature taken for it.</summary>
        public BEDocument DeliveryReceipt(Driver driver, string externalMoveId)
        {
            var move = Find(driver, externalMoveId);
            var signature = Signatures.LastOrDefault(s => s.ExternalMoveId == move.ExternalMoveId && !s.RefusedToSign)
                            ?? throw new Refusal(1, "There is no delivery receipt for move " + move.ExternalMoveId + " yet.");
            return new BEDocument { document = SignedPdf("Delivery Receipt", move, signature), format = PdfFormat };
        }

        /// <summary>
        /// A customer's signature (a PNG unless the customer refused to sign), with the arrival and
        /// departure it may bring; a copy goes to the facility's addresses when asked, and the
        /// retail bill of lading and dwell-time summary are kept as signed documents.
        /// </summary>
        public BEResult Sign(Driver driver, string kind, CustomerSignature signature, SentEvent arrival, SentEvent departure)
        {
            if (signature == null)
                throw new Refusal(102, "No signature was sent.");
            var move = Find(driver, signature.ExternalMoveId);
            if (!signature.RefusedToSign && ImageSize(signature.ESignature)?.Png != true)
                throw new Refusal(102, "The signature is empty or not a PNG image.");
            foreach (var moveEvent in new[] { arrival, departure }.Where(e => e != null))
                Event(driver, kind, moveEvent);
            signature.Kind = kind;
            signature.EmailedTo = signature.SendEmail ? EmailsAt(signature.FacilityCode).Select(e => e.Email).ToArray() : new string[0];
            Signatures.Add(signature);
            if (kind != ProofOfDelivery)
                Seed.Documents.Add(new CmDocument
                {
                    ContentKey = "CM-" + move.ExternalMoveId + "-" + (Seed.Documents.Count + 1),
                    ExternalMoveId = move.ExternalMoveId,
                    DocumentType = kind,
                    Content = SignedPdf(kind, move, signature)
                });
            return Ok();
        }

        public List<BEFacilityEmailId> EmailsAt(string facilityCode)
        {
            _emails = _emails ?? Seed.FacilityEmails.ToDictionary(f => f.Key, f => f.Value.Select(e => new BEFacilityEmailId { FacilityEmailId = ++_lastEmailId, Email = e }).ToList());
            if (!_emails.TryGetValue(facilityCode ?? string.Empty, out var emails))
                _emails[facilityCode ?? string.Empty] = emails = new List<BEFacilityEmailId>();
            return emails;
        }

        public BEEmailAddressList FacilityEmails(string facilityCode)
        {
            return new BEEmailAddressList { BEFacilityEmailList = EmailsAt(facilityCode).ToArray() };
        }

        public BEResult AddFacilityEmails(Driver driver, AddFacilityEmailIdRequest request)
        {
            if (string.IsNullOrEmpty(request.FacilityCode))
                throw new Refusal(102, "No facility was sent.");
            var invalid = (request.Emails ?? new string[0]).FirstOrDefault(e => !CodeUtils.IsValidEmailAddress(e));
            if (invalid != null)
                throw new Refusal(1, "'" + invalid + "' is not a valid e-mail address.");
            var emails = EmailsAt(request.FacilityCode);
            foreach (var email in request.Emails.Where(e => !emails.Any(known => string.Equals(known.Email, e, StringComparison.OrdinalIgnoreCase))))
                emails.Add(new BEFacilityEmailId { FacilityEmailId = ++_lastEmailId, Email = email });
            return Ok();
        }

        public BEResult DeleteFacilityEmails(Driver driver, DeleteFacilityEmailIdRequest request)
        {
            EmailsAt(null);
            var ids = request.FacilityEmailIdList ?? new int[0];
            var unknown = ids.Where(id => !_emails.Values.Any(list => list.Any(e => e.FacilityEmailId == id))).ToList();
            if (unknown.Count > 0)
                throw new Refusal(1, "No e-mail address has the id " + string.Join(", ", unknown) + ".");
            foreach (var list in _emails.Values)
                list.RemoveAll(e => ids.Contains(e.FacilityEmailId));
            return Ok();
        }

        /// <summary>
        /// Width and height of a PNG (from its IHDR chunk) or a JPEG (from its frame header), or
        /// null for anything else.
        /// </summary>
        private static (bool Png, int Width, int Height)? ImageSize(byte[] image)
        {
            if (image == null || image.Length < 24)
                return null;
            if (image[0] == 0x89 && image[1] == 'P' && image[2] == 'N' && image[3] == 'G')
                return (true, image[16] << 24 | image[17] << 16 | image[18] << 8 | image[19], image[20] << 24 | image[21] << 16 | image[22] << 8 | image[23]);
            if (image[0] != 0xFF || image[1] != 0xD8)
                return null;
            for (var i = 2; i + 8 < image.Length && image[i] == 0xFF; i += 2 + (image[i + 2] << 8 | image[i + 3]))
            {
                var marker = image[i + 1];
                if (marker >= 0xC0 && marker <= 0xCF && marker != 0xC4 && marker != 0xC8 && marker != 0xCC)
                    return (false, image[i + 7] << 8 | image[i + 8], image[i + 5] << 8 | image[i + 6]);
            }
            return null;
        }

        private static byte[] SignedPdf(string title, BEMoveDetail move, CustomerSignature signature)
        {
            return Pdf(new[] { signature.ESignature }, new[]
            {
                title, "Work order " + move.ExternalMoveId, "From " + move.OriginName + " to " + move.DestinationName,
                "Signed by " + signature.SigneeFullName + " on " + signature.DateTime + " " + signature.TimeZone, signature.CustomerNotes ?? string.Empty
            });
        }

        /// <summary>
        /// An A4 PDF: the text lines on a first page (when there are any) with the first image under
        /// them, else one page per image, each fitted within the page's margins.
        /// </summary>
        private static byte[] Pdf(IEnumerable<byte[]> images, string[] lines)
        {
            var builder = new PdfDocumentBuilder();
            var font = builder.AddStandard14Font(Standard14Font.Helvetica);
            var area = new PdfRectangle(36, 36, 559, 806);
            foreach (var image in lines.Length > 0 ? images.Take(1).DefaultIfEmpty() : images)
            {
                var page = builder.AddPage(PageSize.A4);
                for (var i = 0; i < lines.Length; i++)
                    page.AddText(lines[i], 12, new PdfPoint(36, 790 - 18 * i), font);
                var size = ImageSize(image);
                if (size == null)
                    continue;
                var box = lines.Length > 0 ? new PdfRectangle(36, 560, 336, 680) : area;
                var scale = Math.Min(box.Width / size.Value.Width, box.Height / size.Value.Height);
                var fitted = new PdfRectangle(box.Left, box.Top - size.Value.Height * scale, box.Left + size.Value.Width * scale, box.Top);
                if (size.Value.Png)
                    page.AddPng(image, fitted);
                else
                    page.AddJpeg(image, fitted);
            }
            return builder.Build();
        }
    }
}
