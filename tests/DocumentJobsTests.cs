using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using BRIRALIX.Drayage.TallaVio.Mobile.Droid;
using BRIRALIX.Drayage.TallaVio.Mobile.Droid.Infrastructure;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity.Constant;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity.SendDocument;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Persistence.NoSQL;
using BRIRALIX.Drayage.TallaVio.Mobile.Helpers;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.WebServices.REST;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.WebServices.REST.Requests;
using BRIRALIX.Drayage.TallaVio.Mobile.Pages;
using BRIRALIX.Drayage.TallaVio.Mobile.Pages.Move;
using BRIRALIX.Drayage.TallaVio.Mobile.Resources.Strings;
using BRIRALIX.Drayage.TallaVio.Mobile.Pages.Imagin;
using BRIRALIX.Drayage.TallaVio.Mobile.ViewModel;
using BRIRALIX.Drayage.TallaVio.Mobile.ViewModel.Imagin;
using BRIRALIX.Drayage.TallaVio.Mobile.ViewModel.Move;
using Rg.Plugins.Popup.Services;
using SkiaSharp;
using TallaVio.Server;
using Xamarin.Forms;
using Xunit;
using static TallaVio.Tests.AppSession;

namespace TallaVio.Tests
{
    /// <summary>
    /// Documents and signatures of a started move, from the program's start, logged
    /// in as the first driver, or for documents sent as the second one, who scans them.
    /// </summary>
    public class DocumentJobsTests : IAsyncLifetime
    {
        private const string MoveId = "WO-700001";
        /// <summary>The move of the second driver, the one who scans documents.</summary>
        private const string ScannerMoveId = "WO-800001";
        private readonly ServerFixture _server = new ServerFixture();
        private string _sharedDevice;

        /// <summary>
        /// Each test starts from the seed data, on the server and on a new device: a fresh data
        /// folder (settings, local database, photos, position file). The device the other tests
        /// share is given back afterwards.
        /// </summary>
        public async Task InitializeAsync()
        {
            await _server.InitializeAsync();
            _sharedDevice = TestDevice.UseNewDataFolder();
        }

        public Task DisposeAsync()
        {
            TestDevice.UseDataFolder(_sharedDevice);
            return _server.DisposeAsync();
        }

        /// <summary>
        /// The requests of this type the server has received (it takes them under its lock).
        /// </summary>
        private T[] Requests<T>()
        {
            lock (_server.Store())
                return _server.Store().Received.Select(r => r.Request).OfType<T>().ToArray();
        }

        private CustomerSignature[] Signatures()
        {
            lock (_server.Store())
                return _server.Store().Signatures.ToArray();
        }

        private byte[] Pdf(Func<CmDocument, bool> which)
        {
            lock (_server.Store())
                return _server.Seed.Documents.Single(which).Content;
        }

        /// <summary>
        /// On the send-document screen of the scanner driver's started move, reached from the
        /// move's menu, the camera stops at the scanner's licence check; a page picked from the
        /// gallery is stored, shown in the document's viewer, still there when the screen is opened
        /// again, and sent as a page and then merged into the document's PDF, which the screen then
        /// shows as sent.
        /// </summary>
        [Fact]
        public void APagePickedFromTheGalleryIsSentAsAPageAndAPdf()
        {
            using (var session = AppSession.Start(_server))
            {
                var screen = OpenSendDocument(session);
                Assert.Equal(new[] { "Bill of Lading" }, AppSession.OnMain(() => screen.LstSendDocumentView.Select(d => d.MoveDocuments.Name).ToArray()));
                Assert.Equal(_server.Seed.RoDocumentTypes, screen.CurrentMoveDocumentTypesList.DocumentTypeList);

                Choose(session, screen, "Bill of Lading", AppResources.lblCamera);
                WaitUntil(() => session.Shown.Contains($"{AppResources.titleInfo}: Scanbot licence expired. Please update Intermodal Fleet to the latest version."), "the scanner's licence message");

                var photo = Photo();
                Choose(session, screen, "Bill of Lading", AppResources.lblGallery);
                WaitUntil(() => Document(screen, "Bill of Lading").MoveDocuments.DocAmount == $"{AppResources.item_doc_label_uploaded} 1 {AppResources.item_doc_label_page}", "the page to be stored");

                AppSession.OnMain(() => { screen.ViewDocumentCommand.Execute(Document(screen, "Bill of Lading")); return 0; });
                session.WaitFor<SendDocumentViewerView>();
                var viewer = session.ViewModel<SendDocumentViewerViewModel>();
                WaitUntil(() => AppSession.OnMain(() => session.Top is SendDocumentViewerView && viewer.LstSendDocumentView.Count == 1), "the page in the document's viewer");
                Assert.Equal(photo, File.ReadAllBytes(AppSession.OnMain(() => viewer.LstSendDocumentView[0].Path)));
                Back(session);
                session.WaitFor<SendDocument>();

                var shown = AppSession.OnMain(() => screen.LstSendDocumentView);
                Back(session);
                screen = Menu<SendDocument, SendDocumentViewModel>(session, AppResources.menu_send_document);
                WaitUntil(() => AppSession.OnMain(() => screen.LstSendDocumentView != shown && screen.LstSendDocumentView.Count == 1), "the screen opened again");
                Assert.Single(Document(screen, "Bill of Lading").MoveDocuments.Paths);

                Choose(session, screen, "Bill of Lading", AppResources.menu_send_doc_send);
                WaitUntil(() => session.Shown.Contains($"{AppResources.title_activity_send_document}: {AppResources.lblSendDocumentOk}"), "the document to be sent");

                var page = Requests<SendDigitalizeDocumentRequest>().Single();
                Assert.Equal(("Bill of Lading", "1"), (page.DocType, page.PageNumber));
                Assert.Equal(photo, page.Content);
                Assert.Single(Requests<SendMergePDFRequest>(), r => (r.MoveId, r.DocType) == (ScannerMoveId, "Bill of Lading"));
                var pdf = Pdf(d => d.ExternalMoveId == ScannerMoveId && d.DocumentType == "Bill of Lading");
                Assert.True(Contains(pdf, photo), "the PDF holds the page sent");
                Assert.True(AppSession.OnMain(() => Document(screen, "Bill of Lading").MoveDocuments.WasSent));
                Assert.Equal(1, AppSession.OnMain(() => Document(screen, "Bill of Lading").ImageCheck));

                // Leaving the screen ends its check of the truck's movement, as closing the app does on the device
                Back(session);
                session.WaitFor<MoveDetails>();
            }
        }

        /// <summary>
        /// The required-documents screen shows the status the server holds for each of the
        /// move's documents; once a document's PDF is in the content manager it shows as met.
        /// </summary>
        [Fact]
        public void TheRequiredDocumentsFollowTheServersStatus()
        {
            using (var session = AppSession.Start(_server))
            {
                StartMove(session);
                var screen = Menu<MoveRequiredDocuments, MoveRequiredMovementsViewModel>(session, AppResources.menu_required_documents);
                WaitUntil(() => Statuses(screen) == "Bill of Lading: False, Proof of Delivery: False", "the documents' status");

                lock (_server.Store())
                {
                    var driver = _server.Seed.Drivers[0];
                    _server.Store().AddPage(driver, new SendDigitalizeDocumentRequest { ExternalMoveId = MoveId, DocType = "Proof of Delivery", PageNumber = "1", Content = Photo() });
                    _server.Store().MergePages(driver, new SendMergePDFRequest { MoveId = MoveId, DocType = "Proof of Delivery" });
                }
                Back(session);
                screen = Menu<MoveRequiredDocuments, MoveRequiredMovementsViewModel>(session, AppResources.menu_required_documents);
                WaitUntil(() => Statuses(screen) == "Bill of Lading: False, Proof of Delivery: True", "the sent document to be met");
            }
        }

        /// <summary>
        /// A document sent from the app is listed among the move's uploaded documents; opened,
        /// it is saved with the PDF the server holds; printed, the print is reported.
        /// </summary>
        [Fact]
        public void AnUploadedDocumentIsListedOpenedAndPrinted()
        {
            using (var session = AppSession.Start(_server))
            {
                var photo = SendBillOfLading(session, OpenSendDocument(session));
                Back(session);

                var list = Menu<UploadedDocumentListView, UploadedDocumentListViewModel>(session, AppResources.printDoc);
                BEWorkOrderDocument document = null;
                WaitUntil(() => (document = AppSession.OnMain(() => list.UploadedDocuments.FirstOrDefault(d => d.DocumentType == "Bill of Lading"))) != null, "the sent document in the list");
                var pdf = Pdf(d => d.ContentKey == document.InternalDocId);
                Assert.True(Contains(pdf, photo), "the listed document is the one sent");

                AppSession.OnMain(() => { list.DocumentPreviewCommand.Execute(document); return 0; });
                session.WaitFor<ScannedDocumentViewer>();
                var viewer = session.ViewModel<ScannedDocumentViewModel>();
                var folder = new AndroidFolderProvider().GetFolderForShare();
                AppSession.OnMain(() => { viewer.DownloadDocument.Execute(null); return 0; });
                string saved = null;
                WaitUntil(() => (saved = Directory.EnumerateFiles(folder, ScannerMoveId + "*.pdf").FirstOrDefault()) != null, "the document to be saved");
                Assert.Equal(pdf, File.ReadAllBytes(saved));

                AppSession.OnMain(() => { viewer.PrintDocument.Execute(null); return 0; });
                WaitUntil(() => Requests<SendToKeyStonePrintRequest>().Any(r => r.Action == "print"), "the print to be reported");
                Assert.Contains(Requests<SendToKeyStonePrintRequest>(), r => (r.WorkOrderNo, r.DocumentType, r.Action) == (ScannerMoveId, "BillofLading", "preview"));
            }
        }

        /// <summary>
        /// The signature screen refuses an empty pad; a signature drawn on the pad is sent as
        /// the PNG the pad renders, with the signer's name, and the screen closes.
        /// </summary>
        [Fact]
        public void APodSignatureDrawnOnThePadArrivesAsAPng()
        {
            using (var session = AppSession.Start(_server))
            {
                StartMove(session);
                Menu<SignatureCapture, SignatureCaptureViewModel>(session, AppResources.menu_send_signature);
                session.Enter("SigneeNameEntry", "Maria Lopez");
                Click(session, "SubmitButton");
                WaitUntil(() => session.Shown.Contains($"{AppResources.title_activity_send_signature}: {AppResources.msg_sign_required}"), "the empty pad to be refused");
                Assert.Empty(Signatures());

                Sign(session);
                Click(session, "SubmitButton");
                WaitUntil(() => session.Shown.Contains($"{AppResources.title_activity_send_signature}: {AppResources.lblSendSignatureOk}"), "the signature to be sent");
                session.WaitFor<MoveDetails>();

                var signature = Signatures().Single();
                Assert.Equal((MoveId, Store.ProofOfDelivery, "Maria Lopez"), (signature.ExternalMoveId, signature.Kind, signature.SigneeFullName));
                Assert.True(InkedPixels(signature.ESignature) > 100, "the PNG holds the strokes drawn");
            }
        }

        /// <summary>
        /// From the signature screen, the facility's e-mail popup lists the destination's
        /// addresses, refuses an invalid one, adds one and deletes one on the server; the notes
        /// popup keeps the driver's note; the signature then carries the note and its copies go
        /// to the addresses chosen.
        /// </summary>
        [Fact]
        public void TheFacilitysAddressesAreManagedAndGetTheSignaturesCopy()
        {
            using (var session = AppSession.Start(_server))
            {
                StartMove(session);
                var capture = Menu<SignatureCapture, SignatureCaptureViewModel>(session, AppResources.menu_send_signature);
                AppSession.OnMain(() => { capture.AddEmailTapped.Execute(null); return 0; });
                var emails = Popup<AddEmailPopupViewModel>();
                WaitUntil(() => Addresses(emails) == "receiving@sunvale.example, dock.office@sunvale.example", "the facility's addresses");

                AppSession.OnMain(() => { emails.NewEmail = "dock office@sunvale"; emails.OnAddEmailButton.Execute(null); return 0; });
                WaitUntil(() => session.Shown.Contains($"{AppResources.error}: {AppResources.valid_email_error}"), "the invalid address to be refused");
                AppSession.OnMain(() => { emails.NewEmail = "pod.copies@sunvale.example"; emails.OnAddEmailButton.Execute(null); return 0; });
                WaitUntil(() => Addresses(emails) == "receiving@sunvale.example, dock.office@sunvale.example, pod.copies@sunvale.example", "the address to be added");
                AppSession.OnMain(() => { emails.DeleteEmail.Execute(emails.CustomerEmailList.Single(e => e.Email == "dock.office@sunvale.example")); return 0; });
                WaitUntil(() => Addresses(emails) == "receiving@sunvale.example, pod.copies@sunvale.example", "the address to be deleted");
                AppSession.OnMain(() => { emails.OnSubmitButton.Execute(null); return 0; });
                WaitUntil(() => !PopupNavigation.PopupStack.Any(), "the e-mail popup to close");
                lock (_server.Store())
                    Assert.Equal(new[] { "receiving@sunvale.example", "pod.copies@sunvale.example" }, _server.Store().EmailsAt("CUS101").Select(e => e.Email));

                AppSession.OnMain(() => { capture.AddNotesTapped.Execute(null); return 0; });
                var notes = Popup<AddNotesPopupViewModel>();
                AppSession.OnMain(() => { notes.Comments = "Left at dock 4"; notes.OnSubmitButton.Execute(null); return 0; });
                WaitUntil(() => !PopupNavigation.PopupStack.Any(), "the notes popup to close");

                session.Enter("SigneeNameEntry", "Maria Lopez");
                Sign(session);
                Click(session, "SubmitButton");
                WaitUntil(() => session.Shown.Contains($"{AppResources.title_activity_send_signature}: {AppResources.lblSendSignatureOk}"), "the signature to be sent");
                var signature = Signatures().Single();
                Assert.Equal("Left at dock 4", signature.CustomerNotes);
                Assert.Equal(new[] { "receiving@sunvale.example", "pod.copies@sunvale.example" }, signature.EmailedTo);
            }
        }

        /// <summary>
        /// At the destination of a retail delivery, the retail e-signature screens show the
        /// origin's bill of lading from the server and send the signer's name and signature with
        /// the departure as the consolidated retail signature.
        /// </summary>
        [Fact]
        public void TheRetailBillOfLadingIsSignedAtTheDestination()
        {
            var serverMove = _server.Seed.Moves.Single(m => m.Detail.ExternalMoveId == MoveId).Detail;
            serverMove.IsRetailMove = true;
            serverMove.WorkOrderType = "DD";
            using (var session = AppSession.Start(_server))
            {
                ArriveAtTheDestination(session, StartMove(session));
                FormsPlatform.Answers.Enqueue("accept");
                Menu<RetailESignatureView, RetailESignatureViewModel>(session, AppResources.retail_e_signature);
                session.Tap("btnDownloadBOL");
                session.WaitFor<RetailESignatureDocumentView>();
                var document = session.ViewModel<RetailESignatureDocumentViewModel>();
                WaitUntil(() => AppSession.OnMain(() => document.WebViewSource).Contains("contentKey=CM-BOL-889120"), "the bill of lading's address");

                var folder = new AndroidFolderProvider().GetFolderForShare();
                AppSession.OnMain(() => { document.DownloadDocument.Execute(null); return 0; });
                string saved = null;
                WaitUntil(() => (saved = Directory.EnumerateFiles(folder, MoveId + "*.pdf").FirstOrDefault()) != null, "the bill of lading to be saved");
                Assert.Equal(Pdf(d => d.ContentKey == "CM-BOL-889120"), File.ReadAllBytes(saved));

                session.Enter("SigneeNameEntry", "Ana Reyes");
                Sign(session);
                Click(session, "SubmitButton");
                session.WaitFor<MoveDetails>();
                var signature = Signatures().Single();
                Assert.Equal(("RetailBillOfLading", "Ana Reyes", "CM-BOL-889120"), (signature.Kind, signature.SigneeFullName, signature.OriginBillOfLadingContentManagerId));
                Assert.True(InkedPixels(signature.ESignature) > 100, "the PNG holds the strokes drawn");
                lock (_server.Store())
                    Assert.Contains(_server.Store().Events, e => e.Source == "RetailBillOfLading" && e.OriginDestinationIndicator + e.ArriveDepartIndicator == "DD");
                Assert.True(TestDevice.Moves.GetMoveById(MoveId).DepartureDestConfirmed, "the device holds the departure");
            }
        }

        /// <summary>
        /// At the destination, the move's detention e-signature opens the detention screen,
        /// which sends the dwell-time summary with the signer's name and signature and the
        /// departure.
        /// </summary>
        [Fact]
        public void TheDwellTimeSummaryIsSignedAtTheDestination()
        {
            using (var session = AppSession.Start(_server))
            {
                var detail = StartMove(session);
                ArriveAtTheDestination(session, detail);
                AMinutePasses();
                // Half an hour passes at the destination, on the device and on the server: the
                // signature is offered once the move screen is drawn again
                var arrival = DateTime.Now.AddMinutes(-31).ToString("MM/dd/yyyy HH:mm", CultureInfo.InvariantCulture);
                var moves = TestDevice.Moves;
                var move = moves.GetOnGoingMove();
                move.TimeArrivalDest = arrival;
                moves.UpdateMove(move);
                lock (_server.Store())
                    _server.Move(MoveId).DestinationArrivalDate = arrival;
                session.Tap("btnRefreshMove");
                WaitUntilOnMain(() => ((VisualElement)session.Find("btnDetentionESignature")).IsVisible, "the detention e-signature");
                FormsPlatform.Answers.Enqueue("accept");
                session.Tap("btnDetentionESignature");
                session.WaitFor<DetentionESignatureView>();

                session.Enter("SigneeNameEntry", "Ana Reyes");
                Sign(session);
                Click(session, "SubmitButton");
                session.WaitFor<MoveDetails>();
                var signature = Signatures().Single();
                Assert.Equal(("DwellTimeSummary", "Ana Reyes"), (signature.Kind, signature.SigneeFullName));
                Assert.True(InkedPixels(signature.ESignature) > 100, "the PNG holds the strokes drawn");
                lock (_server.Store())
                    Assert.Contains(_server.Store().Events, e => e.Source == "DwellTimeSummary" && e.OriginDestinationIndicator + e.ArriveDepartIndicator == "DD");
            }
        }

        /// <summary>
        /// Logs in (as the first driver unless told), starts the move from the assigned list and
        /// waits for its detail screen.
        /// </summary>
        private static MoveDetailViewModel StartMove(AppSession session, Driver driver = null, string moveId = MoveId)
        {
            session.LogIn(driver);
            session.Tap("IconArrowImage3");
            session.WaitFor<AssignedMoves>();
            AMinutePasses();
            session.TapInRow<BEMoveDetail>(m => m.ExternalMoveId == moveId, "btnStartMove");
            session.WaitFor<MoveDetails>();
            var detail = session.ViewModel<MoveDetailViewModel>();
            WaitUntil(() => AppSession.OnMain(() => detail.DetailGeneral.OnGoing), "the move to be started");
            return detail;
        }

        /// <summary>
        /// Logs in as the scanner driver, starts their move and opens its send-document screen.
        /// </summary>
        private SendDocumentViewModel OpenSendDocument(AppSession session)
        {
            StartMove(session, _server.Seed.Drivers[1], ScannerMoveId);
            var screen = Menu<SendDocument, SendDocumentViewModel>(session, AppResources.menu_send_document);
            WaitUntil(() => AppSession.OnMain(() => screen.LstSendDocumentView.Count) == 1, "the move's required documents");
            return screen;
        }

        /// <summary>
        /// Picks the item of the page's menu (its toolbar) with this text, waits for the page it
        /// opens, and returns that page's view model.
        /// </summary>
        private static TViewModel Menu<TPage, TViewModel>(AppSession session, string text) where TPage : Page
        {
            session.ChooseFromMenu(text);
            session.WaitFor<TPage>();
            return session.ViewModel<TViewModel>();
        }

        /// <summary>
        /// Picks the photo from the gallery for the bill of lading, sends it, and returns it.
        /// </summary>
        private static byte[] SendBillOfLading(AppSession session, SendDocumentViewModel screen)
        {
            var photo = Photo();
            Choose(session, screen, "Bill of Lading", AppResources.lblGallery);
            WaitUntil(() => Document(screen, "Bill of Lading").MoveDocuments.Paths.Count == 1, "the page to be stored");
            Choose(session, screen, "Bill of Lading", AppResources.menu_send_doc_send);
            WaitUntil(() => session.Shown.Contains($"{AppResources.title_activity_send_document}: {AppResources.lblSendDocumentOk}"), "the document to be sent");
            return photo;
        }

        private static string Statuses(MoveRequiredMovementsViewModel screen) =>
            AppSession.OnMain(() => string.Join(", ", screen.LstRequiredDocumentStatusView.Select(d => d.DocumentType + ": " + d.IsScanned)));

        /// <summary>
        /// Signs on the page's signature pad as a finger would: two strokes, down, along and up.
        /// </summary>
        private static void Sign(AppSession session) => AppSession.OnMain(() =>
        {
            var pad = (SignaturePad.Forms.SignaturePadView)session.Find("SignaturePad");
            pad.TouchDown(new Point(20, 60));
            for (var x = 20; x <= 260; x += 10)
                pad.TouchMove(new Point(x, 60 + 30 * Math.Sin(x / 15.0)));
            pad.TouchUp();
            pad.TouchDown(new Point(40, 100));
            pad.TouchMove(new Point(240, 20));
            pad.TouchUp();
            return 0;
        });

        /// <summary>
        /// Taps the button that has this AutomationId (a button whose tap is handled in its page).
        /// </summary>
        private static void Click(AppSession session, string automationId) =>
            AppSession.OnMain(() => { ((IButtonController)session.Find(automationId)).SendClicked(); return 0; });

        /// <summary>
        /// How many pixels of the image are dark, as ink is.
        /// </summary>
        private static int InkedPixels(byte[] png)
        {
            using (var bitmap = SKBitmap.Decode(png))
                return bitmap.Pixels.Count(p => p.Alpha > 128 && p.Red < 100 && p.Green < 100 && p.Blue < 100);
        }

        /// <summary>
        /// Waits for the popup on top to be the one of this view model, and returns its view model.
        /// </summary>
        private static TViewModel Popup<TViewModel>() where TViewModel : class
        {
            TViewModel viewModel = null;
            WaitUntil(() => (viewModel = AppSession.OnMain(() => PopupNavigation.PopupStack.LastOrDefault()?.BindingContext as TViewModel)) != null, "the popup of " + typeof(TViewModel).Name);
            return viewModel;
        }

        private static string Addresses(AddEmailPopupViewModel popup) =>
            AppSession.OnMain(() => string.Join(", ", popup.CustomerEmailList.Select(e => e.Email)));

        /// <summary>
        /// The app's one-minute hold between two events (ShareSaveDateHour) passes, as time does.
        /// </summary>
        private static void AMinutePasses()
        {
            var storage = new BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.PersistentStorage.PersistentStorageManager();
            var last = storage.ReadValue<DateTime>("ShareSaveDateHour");
            if (last > DateTime.MinValue.AddMinutes(1))
                storage.AddValue("ShareSaveDateHour", last.AddMinutes(-1));
        }

        /// <summary>
        /// Moves the truck: writes the GPS stand-in's position file and waits until the app has
        /// stored the fix.
        /// </summary>
        private static void MoveTo(double latitude, double longitude)
        {
            File.WriteAllText(TestDevice.PositionFile, FormattableString.Invariant($"{latitude},{longitude}"));
            var gps = new GpsRepository(new AndroidPlatformFactory());
            WaitUntil(() => gps.FindByKey(ViewConstants.GPS_NAME) is BEGps fix && fix.LatitudeGps == latitude && fix.LongitudeGps == longitude, "the GPS fix");
        }

        /// <summary>
        /// Drives to the origin, arrives and departs there, then drives to the destination and
        /// arrives, each event sent from the move's menu as the driver does.
        /// </summary>
        private void ArriveAtTheDestination(AppSession session, MoveDetailViewModel detail)
        {
            var move = _server.Seed.Moves.Single(m => m.Detail.ExternalMoveId == MoveId).Detail;
            var origin = (move.OriginLatitude.Value, move.OriginLongitude.Value);
            foreach (var (latitude, longitude) in new[] { origin, origin, (move.DestinationLatitude.Value, move.DestinationLongitude.Value) })
            {
                MoveTo(latitude, longitude);
                AMinutePasses();
                var state = AppSession.OnMain(() => detail.DetailGeneral.CurrentState());
                Menu<MoveDetails, MoveDetailViewModel>(session, AppResources.menu_manual_ad_confirmation);
                WaitUntil(() => AppSession.OnMain(() => detail.DetailGeneral.CurrentState()) == state + 1, "the event after state " + state);
            }
        }

        /// <summary>
        /// Taps the document's menu on the send-document screen and chooses the action.
        /// </summary>
        private static void Choose(AppSession session, SendDocumentViewModel screen, string document, string action)
        {
            FormsPlatform.Answers.Enqueue(action);
            AppSession.OnMain(() => { screen.SelectDocumentCommand.Execute(Document(screen, document)); return 0; });
        }

        private static BeSendDocument Document(SendDocumentViewModel screen, string name) =>
            AppSession.OnMain(() => screen.LstSendDocumentView.FirstOrDefault(d => d.MoveDocuments.Name == name));

        /// <summary>
        /// The device's back button.
        /// </summary>
        private static void Back(AppSession session) => AppSession.OnMain(() => session.App.MainPage.Navigation.PopAsync(false));

        /// <summary>
        /// A JPEG photo of a document in the gallery (the media stand-in's photos folder).
        /// </summary>
        private static byte[] Photo()
        {
            using (var bitmap = new SKBitmap(120, 80))
            using (var canvas = new SKCanvas(bitmap))
            using (var pen = new SKPaint { Color = SKColors.Black, StrokeWidth = 3 })
            {
                canvas.Clear(SKColors.White);
                canvas.DrawLine(10, 20, 110, 20, pen);
                canvas.DrawLine(10, 50, 90, 50, pen);
                using (var image = SKImage.FromBitmap(bitmap))
                using (var data = image.Encode(SKEncodedImageFormat.Jpeg, 90))
                {
                    var photos = Directory.CreateDirectory(Path.Combine(Environment.GetEnvironmentVariable("TALLAVIO_DATA"), "photos"));
                    File.WriteAllBytes(Path.Combine(photos.FullName, "bill-of-lading.jpg"), data.ToArray());
                    return data.ToArray();
                }
            }
        }

        private static bool Contains(byte[] bytes, byte[] part) =>
            Enumerable.Range(0, bytes.Length - part.Length + 1).Any(i => bytes.AsSpan(i, part.Length).SequenceEqual(part));
    }
}
