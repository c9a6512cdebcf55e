/*
 * Drives a screen where the driver collects scanned or picked page images for each document a move
 * needs, stores them locally, and uploads them. LoadData fetches the move's required documents and
 * the document types the user may add. SetScreen then merges the required list with the local
 * document repository and rebuilds the two lists the view binds to. Pages come from the gallery
 * picker, or from a scanner whose result arrives as a MessagingCenter message, is previewed on
 * another page, and is stored through SaveImage. Every store updates the record's paths and page
 * label and calls SetScreen again. A timer started in OnAppearing leaves the page once the truck
 * is detected moving.
 */
using PCLStorage;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using TELDEVIA.Xamarin.Forms.Logging.Abstract;
using TELDEVIA.Xamarin.Forms.Persistence.NoSQL.Abstract;
using BRIRALIX.Drayage.TallaVio.Mobile.CustomControls;
using BRIRALIX.Drayage.TallaVio.Mobile.Domain.Tasks.Documents;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity.Constant;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity.SendDocument;
using BRIRALIX.Drayage.TallaVio.Mobile.Helpers;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.BackgroundTasks;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.BackgroundTasks.Timing;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Files;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Infrastructure;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Move;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Persistence.NoSQL.Abstract;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.ViewModels;
using BRIRALIX.Drayage.TallaVio.Mobile.Navigation;
using BRIRALIX.Drayage.TallaVio.Mobile.Resources.Strings;
using BRIRALIX.Drayage.TallaVio.Mobile.Services;
using BRIRALIX.Drayage.TallaVio.Mobile.ViewModel.Imagin;
using BRIRALIX.Drayage.TallaVio.Mobile.Common.Helpers;
using Xamarin.Forms;
using Plugin.Media;
using Plugin.Media.Abstractions;
using InfrastructureLogger = BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Infrastructure.Logger;

namespace BRIRALIX.Drayage.TallaVio.Mobile.ViewModel
{
    /// <summary>
    /// Page view model whose state (the selected document, the two lists and the server responses)
    /// is rebuilt by SetScreen after each change, so commands always act on freshly merged data.
    /// </summary>
    public class SendDocumentViewModel : CustomViewModelBase
    {
        #region CONSTRUCTOR

        public SendDocumentViewModel(
            INavigator navigator,
            IWebServiceCallingInfomationProvider webServiceCallingInfomationProvider,
            IBeSendDocumentRepository beSendDocumentRepository,
            IFolderProvider folderProvider,
            IReadMove readMove,
            ILogger logger, IGpsRepository gpsRepository)
        {
            _navigator = navigator;
            _webServiceCallingInfomationProvider = webServiceCallingInfomationProvider;
            _beSendDocumentRepository = beSendDocumentRepository;
            _folderProvider = folderProvider;
            _readMove = readMove;
            _logger = logger;
            _gpsRepository = gpsRepository;
            // Subscribing in the constructor means every instance receives each CAMERA_RESULT
            // message, which is why the handler checks the static scanning instance before acting.
            Xamarin.Forms.MessagingCenter.Subscribe<CameraActivityResult>(this, "CAMERA_RESULT", (sender) =>
            {
                // Only the instance that last started the scanner handles the result.
                if (_scanningInstance != this)
                    return;
                // The scanner result is kept in the instance fields so the preview page and a
                // later SaveImage call can see the same bytes or bitmap.
                imageBytes = sender.Data;
                imageBitMap = sender.bitMap;
                // Navigation must run on the UI thread, and the message may be delivered from
                // elsewhere, so the push is marshalled to the main thread.
                Device.BeginInvokeOnMainThread(async () =>
                {
                    await _navigator.PushAsync<SendDocumentPreviewImageViewModel>((vm) =>
                    {
                        vm.imageBytes = imageBytes;
                        vm.imageBitMap = imageBitMap;
                        // beSendDoc was set by TakePhotoScanBot just before the scanner opened, so
                        // the preview shows the document this scan belongs to.
                        vm.previewSendDocument = beSendDoc;

                        // When the user accepts the preview, the confirmed image is stored against
                        // beSendDoc and the lists are refreshed.
                        vm.UploadDocument += async (ImgBytes, ImgBitmap) =>
                        {
                            await SaveImage(ImgBytes, ImgBitmap);
                        };

                        // A rescan from the preview restarts the scanner for the same document,
                        // which re-arms the static instance check and beSendDoc.
                        vm.OpenCamera += async (BeSendDocument) =>
                        {
                            await TakePhotoScanBot(BeSendDocument);
                        };
                    });
                });
            });
        }

        #endregion
        #region ATTRIBUTES

        private readonly IBeSendDocumentRepository _beSendDocumentRepository;
        private readonly IFolderProvider _folderProvider;
        /// <summary>
        /// Resolved from the DependencyService each time scanning starts, not injected.
        /// </summary>
        public IScanbotSdkFeatureService ScanbotSdkFeatureService;
        /// <summary>
        /// Document that the current scan belongs to. The scanner result handler and SaveImage both
        /// read it, so it must be set before StartScanningUi runs.
        /// </summary>
        private BeSendDocument beSendDoc;
        /// <summary>
        /// Static so that only one instance across all pages handles scanner results: the one that
        /// most recently called TakePhotoScanBot.
        /// </summary>
        private static SendDocumentViewModel _scanningInstance;
        public byte[] imageBytes = null;
        public object imageBitMap = null;
        /// <summary>
        /// Invoked when the page disappears, so a caller can react to the user leaving the screen.
        /// </summary>
        public Action ActionCompleted { get; set; }        

        #endregion
        #region InitializeDependency
        /// <summary>
        /// Created in OnAppearing and cancelled and cleared in OnDisappearing or after ExitPage
        /// navigates away.
        /// </summary>
        private Timer PageCloseTimer;
        /// <summary>
        /// Guard set while ExitPage runs. A tick that arrives during the five second delay returns
        /// at once instead of starting a second exit.
        /// </summary>
        private bool isTimerBusy;
        #endregion

        /// <summary>
        /// Stores one confirmed scan as a new page of beSendDoc and persists the record. Bytes take
        /// priority, and the bitmap overload is used only when no bytes arrived. For example, with
        /// two paths already stored, the third store gives DocAmount "&lt;uploaded&gt; 3
        /// &lt;pages&gt;".
        /// </summary>
        public async Task SaveImage(byte[] imgBytes, object imgBitmap)
        {
            using (StartLoading(AppResources.lblSaving))
            {
                imageBytes = imgBytes;
                imageBitMap = imgBitmap;
                if (imageBytes != null)
                {
                    var uriImage = await _folderProvider.StoreImageAsync(DetailGeneral.ExternalMoveId, "BRIRALIX ", imageBytes);
                    // The new file's path is appended, so the order of Paths is the page order
                    // used later by the upload.
                    beSendDoc.MoveDocuments.Paths.Add(uriImage);
                }
                else
                {
                    var uriImage = await _folderProvider.StoreImageAsync(DetailGeneral.ExternalMoveId, "BRIRALIX ", imageBitMap);
                    beSendDoc.MoveDocuments.Paths.Add(uriImage);
                }

                var count = beSendDoc.MoveDocuments.Paths.Count;
                // One page uses the singular label; two or more use the plural.
                var labelOfDoc = count > 1
                    ? AppResources.item_doc_label_pages
                    : AppResources.item_doc_label_page;

                beSendDoc.MoveDocuments.DocAmount = $@"{AppResources.item_doc_label_uploaded} {count} {labelOfDoc}";
                // Persisting before SetScreen matters: SetScreen reloads records from the
                // repository and would otherwise lose the new page.
                _beSendDocumentRepository.Update(beSendDoc);

                SetScreen();
            }
        }

        public override async void OnPushed()
        {
            base.OnPushed();
            // Flag cleared on both push and appear, so that being on this screen counts as not
            // valid for GeofenceTallaVio's purposes.
            GeofenceTallaVio.isValidScreen = false;
            using (StartLoading(AppResources.title_activity_move_getting_docs))
            {
                _logger.LogInfo("*** Start loadData ***");
                // Clearing the selection first means that returning to this page from another one
                // starts with no document selected.
                BeSendDocument = null; // Handles back navigation to Open Document Screen;
                await LoadData();
                _logger.LogInfo("*** Finish loadData ***");

                // A pending instant scan request opens the scanner directly for the matching
                // required document after the lists load.
                if (InstantScanDocument != null)
                {
                    try
                    {
                        // First throws when no listed document has the requested type name. The
                        // catch then logs the failure and clears the selection, so the page still
                        // opens normally.
                        BeSendDocument = LstSendDocumentView.Where(x => x.MoveDocuments.Name == InstantScanDocument.DocumentType).ToList().First();
                        if (BeSendDocument != null)
                        {
                            await TakePhotoScanBot(BeSendDocument);
                        }
                    }
                    catch (Exception ex)
                    {
                        _logger.LogError($"Exception while getting documents for Instant Scan : {ex}");
                        BeSendDocument = null;
                    }
                    finally
                    {
                        // Cleared in finally, so the instant scan runs at most once per request
                        // even if it failed.
                        InstantScanDocument = null;
                    }
                }
            }
        }

        public override void OnAppearing()
        {
            GeofenceTallaVio.isValidScreen = false;
            // userData is needed by LoadData for the read-only user flag sent with the document
            // type request.
            userData = _userRepository.FindByKey("UserName");
            // Hands ExitPage and a value of 10000 to the timer that checks for truck movement
            // while the page is shown.
            PageCloseTimer = new Timer(ExitPage, 10000);
            base.OnAppearing();
        }

        public override void OnDisappearing()
        {
            // The timer is cancelled first, so no exit check can fire after the page is gone.
            InvalidatePageCloseTimer();
            ActionCompleted?.Invoke();
        }

        private void InvalidatePageCloseTimer()
        {
            if (PageCloseTimer != null)
            {
                PageCloseTimer.Cancel();
                PageCloseTimer = null;
            }
        }

        /// <summary>
        /// Runs two server tasks in sequence: the required document status list for the move, then
        /// the document types available to this user. It then builds the screen from both.
        /// </summary>
        private async Task LoadData()
        {
            var newRequest = new RequiredDocumentTask
            {
                ExternalMoveId = DetailGeneral.ExternalMoveId
            };

            _logger.LogInfo(" CurrentMoveRequiredDocList  request");
            // May return null or a result with no ScanStatusList. SetScreen treats either case by
            // reading required documents from the local repository instead.
            CurrentMoveRequiredDocList = await TaskManager.Current.ExecuteTaskAsync<BEScanStatusList>(newRequest);
            _logger.LogInfo(" CurrentMoveRequiredDocList  response");

            var requestType = new DocumentTypeList
            {
                isROUser = userData.IsROUser
        };
            _logger.LogInfo(" CurrentMoveDocumentTypesList  request");
            CurrentMoveDocumentTypesList = await TaskManager.Current.ExecuteTaskAsync<BEDocumentTypeList>(requestType);
            _logger.LogInfo(" CurrentMoveDocumentTypesList  response");
            SetScreen();
        }

        /// <summary>
        /// Computes the document types that can still be added, then prunes local records that
        /// match server-required types. Example: types [A, B, C] with a required row for A gives a
        /// filtered list of [B, C].
        /// </summary>
        private void FindDuplicate()
        {
            // With no type list loaded, the filtered list keeps its previous value (null before
            // the first load), which SelectAddDocumentCommand treats as nothing to add.
            if (CurrentMoveDocumentTypesList?.DocumentTypeList == null) return;

            // Filtering the types that are already in the screen already
            // And leaving only the ones that are not before sending them to the next screen
            CurrentMoveDocumentTypesListFiltered = new List<string>();
            // Only rows marked Required count as already present. Rows with another selector do
            // not remove their type from the filtered list.
            var lstCurrentSelectedDocs = LstSendDocumentView.Where(x => x.TypeSelector == SendDocumentTypeSelector.Required).Concat(LstAddDocumentView.Where(x => x.TypeSelector == SendDocumentTypeSelector.Required)).ToList();

            CurrentMoveDocumentTypesListFiltered = CurrentMoveDocumentTypesList.DocumentTypeList.Where(x =>
                lstCurrentSelectedDocs.All(y => y.MoveDocuments.Name != x)).ToList();

            List<BeSendDocument> lstRepoDocs = null;
            try
            {
                lstRepoDocs = _beSendDocumentRepository.FindAll(n => n.Id == DetailGeneral.ExternalMoveId).ToList();

                // if a document stored in the local data base is also in the CurrentMoveRequiredDocList,
                // the document is deleted in the local data base
                foreach (var doc in lstRepoDocs)
                {
                    if (CurrentMoveRequiredDocList.ScanStatusList.Any(x => doc.MoveDocuments.Name == x.DocumentType))
                    {
                        _beSendDocumentRepository.Delete(doc.Id);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any repository failure is logged together with the records read so far; the list
                // is null if FindAll itself threw.
                _logger.LogInfo($"error trying to delete old documents = {ex} " + LoggerUtility.SerializeObject<object>(lstRepoDocs));
            }
        }

        /// <summary>
        /// Rebuilds both bound lists from scratch and recomputes IsDocumentSent. Each store,
        /// delete, send, or callback from a child page calls it to refresh the view.
        /// </summary>
        private void SetScreen()
        {
            // New collection instances are assigned rather than cleared, so SetProperty raises
            // change notifications and the view rebinds.
            LstSendDocumentView = new ObservableCollection<BeSendDocument>();
            LstAddDocumentView = new ObservableCollection<BeSendDocument>();

            //it is necessary because the SQLite is sometimes taken longer to save the collection
            var getFromRepository = CurrentMoveRequiredDocList?.ScanStatusList == null;
            _logger.LogInfo($"getFromRepository = {getFromRepository}");

            Title = AppResources.lblDocumentsRequired;

            // Server data is present: each required type becomes one row, matched by move id and
            // document name to a local record or created fresh.
            if (!getFromRepository)
            {
                foreach (var required in CurrentMoveRequiredDocList.ScanStatusList)
                {
                    _logger.LogInfo($"required = {required}");

                    var documentToSend = new BeSendDocument();

                    // CurrentMoveRequiredDocList contains the status if a document exists or not in CM
                    // (If a document exists, we won't be able to delete this document)
                    // documentsInDataBase contains all the documents in the xamarin local data base.
                    var documentsInDataBase = _beSendDocumentRepository.FindAll(n => n.Id == DetailGeneral.ExternalMoveId && n.MoveDocuments.Name == required.DocumentType).ToList();

                    // If the document exist in Data Base, and the app didn't send the document
                    // we will update the wasSent with the value that came from CM
                    // (If a document exists, we won't be able to delete this document)

                    var noDataBase = false;
                    // An existing local record keeps its stored pages. Its sent flag is refreshed
                    // from the server only while it is still false, so a locally sent document
                    // stays sent.
                    if (documentsInDataBase.Any())
                    {
                        documentToSend = documentsInDataBase.First();
                        if (documentToSend == null)
                        {
                            noDataBase = true;
                        }
                        else if (!documentToSend.MoveDocuments.WasSent)
                        {
                            documentToSend.MoveDocuments.WasSent = required.IsScanned;
                            // The second argument is passed on both Update and Add in this method,
                            // unlike in SaveImage and StoreImage.
                            _beSendDocumentRepository.Update(documentToSend, true);
                        }
                    }
                    else
                    {
                        noDataBase = true;
                    }

                    // if this document don't exist in Data Base, 
                    // a new object is created
                    if (noDataBase)
                    {
                        // A new record starts with no paths, and it is marked sent when the server
                        // already reports the type as scanned.
                        var doc = new MoveDocuments { Name = required.DocumentType, DocType = required.DocumentType, WasSent = required.IsScanned };
                        documentToSend = new BeSendDocument { Id = DetailGeneral.ExternalMoveId, MoveDocuments = doc, TypeSelector = SendDocumentTypeSelector.Required };
                        _beSendDocumentRepository.Add(documentToSend, true);
                    }

                    // The two flags are opposites: a sent document shows the check image (1) and
                    // hides the menu image (0), and an unsent one does the reverse.
                    documentToSend.ImageCheck = documentToSend.MoveDocuments.WasSent ? 1 : 0;
                    documentToSend.ImageMenu =  documentToSend.MoveDocuments.WasSent ? 0 : 1;
                    LstSendDocumentView.Add(documentToSend);
                }
            }
            else
            {
                // Fallback when the server list did not load: every non-additional local record
                // for this move becomes a required row.
                foreach (var required in _beSendDocumentRepository.FindAll(x => !x.MoveDocuments.IsAdditional && x.Id == DetailGeneral.ExternalMoveId).ToList())
                {
                    _logger.LogInfo($"required = {required}");
                    required.ImageCheck = required.MoveDocuments.WasSent ? 1 : 0;
                    required.ImageMenu = required.MoveDocuments.WasSent ? 0 : 1;
                    LstSendDocumentView.Add(required);
                }
            }
            // Additional documents come only from the local repository, whichever branch ran
            // above.
            foreach (var add in _beSendDocumentRepository.FindAll(x => x.MoveDocuments.IsAdditional && x.Id.Equals(DetailGeneral.ExternalMoveId)).ToList())
            {
                _logger.LogInfo($"required = {add}");
                add.ImageCheck = add.MoveDocuments.WasSent ? 1 : 0;
                add.ImageMenu = add.MoveDocuments.WasSent ? 0 : 1;
                LstAddDocumentView.Add(add);
            }

            // Find duplicate in CurrentMoveDocumentTypesListFiltered
            FindDuplicate();

            // Becomes true when either list holds a document with at least one stored page
            // (DocAmount set) that is not yet sent. For example, a required row with "<uploaded> 2
            // <pages>" and WasSent false sets it.
            var isShowSend = false;
            foreach (var send in LstSendDocumentView)
            {
                if (!string.IsNullOrEmpty(send.MoveDocuments.DocAmount) && !send.MoveDocuments.WasSent)
                {
                    isShowSend = true;
                    break;
                }
            }
            if (!isShowSend)
            {
                foreach (var send in LstAddDocumentView)
                {
                    if (!string.IsNullOrEmpty(send.MoveDocuments.DocAmount) && !send.MoveDocuments.WasSent)
                    {
                        isShowSend = true;
                        break;
                    }
                }
            }           
            IsDocumentSent = isShowSend;
        }

        /// <summary>
        /// Removes each stored page file of a document. Each path has its own try, so one failing
        /// file is logged and the remaining files are still processed.
        /// </summary>
        private void DeleteImagesFromDocument(MoveDocuments moveDocuments)
        {
            if (moveDocuments == null)
                return;

            foreach (var image in moveDocuments.Paths)
            {
                try
                {
                    if (_folderProvider.FileExists(image))
                        _folderProvider.DeleteImage(image);
                }
                catch (Exception)
                {
                    _logger.LogInfo("Error deleting file in path: " + image);
                }
            }
        }

        /// <summary>
        /// Timer callback that leaves the page when the last stored GPS reading shows the truck
        /// moving. With no stored reading it returns and waits for the next check.
        /// </summary>
        private async void ExitPage()
        {
            if (isTimerBusy)
                return;

            isTimerBusy = true;

            BEGps trackedGPSPosition = _gpsRepository.FindByKey(ViewConstants.GPS_NAME);
            
            if (trackedGPSPosition == null)
            {
                isTimerBusy = false;
                return;
            }

            // The decision uses both the recorded speed and its timestamp, as judged by GpsHelper.
            bool isTruckMoving = GpsHelper.IsTruckMovingWithSpeed(trackedGPSPosition.SpeedGps, trackedGPSPosition.TimeStamp);

            if (isTruckMoving)
            {
                _logger.LogInfo($"Tractor movement detected. Exiting from {this}");
                ShowTractorMovementToast();
                // The toast stays visible for five seconds before the page is removed. isTimerBusy
                // remains true during this delay.
                await Task.Delay(TimeSpan.FromSeconds(5));
                Device.BeginInvokeOnMainThread(() =>
                {
                    // Page removal is marshalled to the UI thread because the callback may run on
                    // a background thread.
                    _navigator.RemoveLastPageFromStack();
                });
                // Cancelled after leaving, so no further movement checks run for this page.
                InvalidatePageCloseTimer();
            }

            isTimerBusy = false;
        }

        #region PROPERTIES    

        #region COMMANDS

        /// <summary>
        /// Opens the viewer for a document that has pages, passing SetScreen so the viewer can
        /// trigger a refresh after it changes pages.
        /// </summary>
        public ICommand ViewDocumentCommand =>
            CreateCommand<BeSendDocument>(async (detail) =>
            {
                BeSendDocument = detail;
                _appseeService.RecordScreenAction($"{BeSendDocument.Id}: VIEW_DOCUMENT_ACTION");
                // An empty DocAmount means no page was ever stored for this document, so there is
                // nothing to view.
                if (string.IsNullOrEmpty(detail.MoveDocuments.DocAmount))
                {
                    await ShowOkAlert(AppResources.title_activity_send_document, AppResources.act_new_send_doc_empty_documents);
                    return;
                }
                await _navigator.PushAsync<SendDocumentViewerViewModel>((x) =>
                {
                    x.BeSendDocument = detail;
                    x.Action = SetScreen;
                });
            });

        /// <summary>
        /// Opens the page for adding an additional document, offering only the types FindDuplicate
        /// left in the filtered list. SetScreen is passed as the callback that refreshes this page
        /// afterwards.
        /// </summary>
        public ICommand SelectAddDocumentCommand => CreateCommand(async () =>
        {
            _appseeService.RecordScreenAction($"{DetailGeneral.MoveId}: ADD_DOCUMENT_ACTION");
            // Null before the type list first loads, and empty when every type already has a
            // required row; both cases show the empty documents alert.
            if (CurrentMoveDocumentTypesListFiltered == null || !CurrentMoveDocumentTypesListFiltered.Any())
            {
                await ShowOkAlert(AppResources.title_activity_send_document, AppResources.act_new_send_doc_empty_documents);
                return;
            }

            await _navigator.PushAsync<SendAdditionalDocumentViewModel>((x) =>
            {
                x.CurrentMoveDocumentTypesListFiltered = CurrentMoveDocumentTypesListFiltered;
                x.Action = SetScreen;
                x.DetailGeneral = DetailGeneral;
            });
        });

        /// <summary>
        /// Shows an action sheet for an unsent document and runs the chosen action. Sent documents
        /// and rows without document data are ignored.
        /// </summary>
        public ICommand SelectDocumentCommand =>
            CreateCommand<BeSendDocument>(async (detail) =>
            {
                BeSendDocument = detail;
                if (detail?.MoveDocuments == null || detail.MoveDocuments.WasSent)
                    return;                               

                    List<string> listOptions = new List<string>();
                    listOptions.Add(LabelCamera);
                    listOptions.Add(LabelGallery);
                    List<string> options = listOptions;
                    // Send is offered only once at least one page is stored, and Delete only for
                    // additional documents; required rows cannot be deleted here. options is the
                    // same list as listOptions, so both names refer to the added entries.
                    if (detail.MoveDocuments.Paths.Count > 0) options.Add(LabelSend);
                    if (detail.MoveDocuments.IsAdditional) options.Add(LabelDelete);
                    // Returns the chosen label. Cancel matches none of the labels below, so
                    // nothing runs.
                    string action = await Acr.UserDialogs.UserDialogs.Instance.ActionSheetAsync(null, AppResources.lblCancel, null, null, options.ToArray());
                    _appseeService.RecordScreenAction($"{action}: SELECT_DOCUMENT_ACTION");
                    if (action == LabelCamera)
                    {
                        await TakePhotoScanBot(BeSendDocument);
                    }
                    else if (action == LabelGallery)
                    {
                        await SelectImage(BeSendDocument);
                    }
                    else if (action == LabelDelete)
                    {
                        DeleteImagesFromDocument(BeSendDocument.MoveDocuments);
                        // The page files are removed first, then the record keyed by document
                        // name, and SetScreen rebuilds the lists without it.
                        _beSendDocumentRepository.Delete(BeSendDocument.MoveDocuments.Name, true);
                        SetScreen();
                    }
                    else if (action == LabelSend)
                    {
                        await SendImagesCommand();
                    }

            });

        /// <summary>
        /// After confirmation, uploads every stored page of the selected document one at a time,
        /// then runs the PDF send task. Only when that task returns 0 is the document marked sent
        /// and persisted. Every failure ends up in the catch at the bottom, which shows the message
        /// in an error alert.
        /// </summary>
        private async Task SendImagesCommand()
        {
            try
            {
                MoveDocuments selectedDocument = BeSendDocument.MoveDocuments;
                if (selectedDocument.WasSent)
                    return;

                var result = await ShowYesNoAlert(AppResources.title_activity_send_document, AppResources.lblSendDocumentConfirmation);

                if (result)
                {
                    _appseeService.RecordScreenAction("SEND_IMAGES_ACTION");
                    string statusMessage = string.Empty;
                    MoveDocuments document = BeSendDocument.MoveDocuments;
                    if (document != null)
                    {
                        bool isAllPagesUploaded = true;
                        // Paths whose file no longer exists in local storage are skipped without
                        // an error and do not clear isAllPagesUploaded.
                        foreach (var imagePath in document.Paths)
                        {
                            if (await PCLStorage.FileSystem.Current.LocalStorage.CheckExistsAsync(imagePath) == ExistenceCheckResult.FileExists)
                            {
                                // Page numbers are 1-based positions in Paths, for example the
                                // third stored path is sent as page "3".
                                int fileIndex = document.Paths.IndexOf(imagePath) + 1;
                                statusMessage = string.Format(AppResources.act_new_send_doc_adding_page, fileIndex);
                                using (var resetLoading = StartLoading(statusMessage))
                                {
                                    IFile file = await PCLStorage.FileSystem.Current.LocalStorage.GetFileAsync(imagePath);
                                    byte[] image;
                                    using (var fileStream = await file.OpenAsync(PCLStorage.FileAccess.Read))
                                    {
                                        using (var memoryStream = new MemoryStream())
                                        {
                                            fileStream.CopyTo(memoryStream);
                                            image = memoryStream.ToArray();
                                        }
                                    }

                                    var sendDocument = new SendDocument();
                                    // Common call data is filled in by the provider before the
                                    // document-specific fields are set.
                                    _webServiceCallingInfomationProvider.FillTaskDefinition(ref sendDocument);
                                    sendDocument.DocType = document.DocType;
                                    sendDocument.PageNumber = fileIndex.ToString();
                                    // The format is the file extension including the dot, for
                                    // example ".jpg" from "BRIRALIX 1.jpg".
                                    sendDocument.FileFormat = file.Name.Substring(file.Name.LastIndexOf('.'));
                                    sendDocument.Content = image;
                                    sendDocument.ExternalMoveId = DetailGeneral.ExternalMoveId;
                                    BEResult uploadResult = await TaskManager.Current.ExecuteTaskAsync<BEResult>(sendDocument);
                                    if (uploadResult.Result != 0)
                                    {
                                        // An expired session triggers the automatic login and
                                        // abandons the whole send; no alert is shown and the
                                        // document is not marked sent.
                                        if (SessionHelper.SessionExpiryValidator(uploadResult))
                                        {
                                            InfrastructureLogger.Current.LogInfo("Autologin from SendImagesCommand::SendDocument");
                                            HandleSessionExpiry(true);
                                            return;
                                        }

                                        // Allow the application to continue the upload process if any of the below responses are received.
                                        if (!uploadResult.ResultMessage.Equals("Document exists in CM")
                                            && !uploadResult.ResultMessage.Equals("Wrong page number"))
                                        {
                                            // Any other error fails the document, but the loop
                                            // still tries the remaining pages; each failure is
                                            // logged below.
                                            isAllPagesUploaded = false;
                                        }

                                        _logger.LogError($"Image upload failed for pageNo. {sendDocument.PageNumber} Resultcode{uploadResult.Result} {uploadResult.ResultMessage}");
                                    }
                                }
                            }
                        }

                        // The PDF task runs only if no page failed with an untolerated response.
                        if (isAllPagesUploaded)
                        {
                            statusMessage = AppResources.lblSendDocument;
                            // Send Pdf file 
                            using (var resetLoading = StartLoading(statusMessage))
                            {
                                var sendPDF = new SendPDFDocumentTask();
                                _webServiceCallingInfomationProvider.FillTaskDefinition(ref sendPDF);
                                sendPDF.ExternalMoveId = DetailGeneral.ExternalMoveId;
                                sendPDF.DocType = selectedDocument.DocType;
                                sendPDF.Source = "Mobile";
                                BEResult pdfResult = await TaskManager.Current.ExecuteTaskAsync<BEResult>(sendPDF);
                                if (pdfResult.Result == 0)
                                {
                                    // Marking the document sent with reduced opacity and
                                    // persisting it makes SetScreen show it as sent and remove it
                                    // from IsDocumentSent.
                                    BeSendDocument.MoveDocuments.WasSent = true;
                                    BeSendDocument.MoveDocuments.Opacity = 0.25;
                                    _beSendDocumentRepository.Update(BeSendDocument);
                                }
                                else if (pdfResult.Result == 31)
                                {
                                    _logger.LogError($"Send pdf request failed. Aborting the Send Document action: {pdfResult.ResultMessage}");
                                    // Result 31 carries its own user-facing text, in English when
                                    // the selected language is 0 and in Spanish otherwise.
                                    throw new Exception(LocalizationConfig.SelectedLanguage == 0 ? pdfResult.ResultMessage : pdfResult.ResultMessageSpanish);
                                }
                                else
                                {
                                    if (SessionHelper.SessionExpiryValidator(pdfResult))
                                    {
                                        InfrastructureLogger.Current.LogInfo("AutoLogin from SendImagesCommand::SendPDFDocumentTask");
                                        HandleSessionExpiry(true);
                                        return;
                                    }

                                    _logger.LogError($"Send pdf request failed. Aborting the Send Document action: {pdfResult.ResultMessage}");
                                    // Thrown exceptions are caught below, so the user sees the
                                    // server message in an error alert.
                                    throw new Exception(pdfResult.ResultMessage);
                                }
                            }
                        }
                        else
                        {
                            _logger.LogError($"All images were not uploaded. Aborting the Send Document action");
                            throw new Exception(AppResources.documentUploadFailedError);
                        }
                    }

                    // Rebuilds the lists and updates the move detail before the success alert is
                    // shown.
                    SetScreen();
                    _readMove.UpdateMove(DetailGeneral);
                    await ShowOkAlert(AppResources.title_activity_send_document, AppResources.lblSendDocumentOk);
                }
            }
            catch (Exception e)
            {
                // Each failure path, whether a thrown result message or an unexpected exception,
                // gives one error alert, one log entry and one recorded event.
                await ShowOkAlert($"{AppResources.error}: {AppResources.title_activity_send_document}", e.Message ?? "");
                _logger.LogError($"{AppResources.title_activity_send_document}{e.Message}{e.StackTrace}");
                _appseeService.RecordEvent($"EXCEPTION: Scan doc upload failed{e.Message}");
            }
        }

        /// <summary>
        /// Opens the scanner for a document. Camera permission is checked first, then photos
        /// permission, and each denial shows its own alert. The scan result does not come back from
        /// this method; it arrives later as the CAMERA_RESULT message handled in the constructor.
        /// </summary>
        private async Task TakePhotoScanBot(BeSendDocument document)
        {
            //Validate Camera Permission
            bool isPermGranted = await CheckCameraPermission();
            if (!isPermGranted)
            {
                _logger.LogError("Camera: Permission Denied");
                await ShowOkAlert(AppResources.titleInfo, "Access to Camera denied. Please enable.");
                return;
            }

            //Validate Photos Permission
            bool isPhotosPermGranted = await CheckPhotosPermission();
            if (!isPhotosPermGranted)
            {
                _logger.LogError("Photos: Permission Denied");
                await ShowOkAlert(AppResources.titleInfo, "Access to Photos Denied. Please enable.");
                return;
            }

            var result = await CrossMedia.Current.Initialize();
            beSendDoc = document;
            // Both assignments happen before scanning starts, so the message handler accepts the
            // result and attaches it to this document.
            _scanningInstance = this;

            ScanbotSdkFeatureService = DependencyService.Get<IScanbotSdkFeatureService>();
            // An invalid licence stops before the scanner opens; beSendDoc and the static instance
            // are still set at this point.
            if (!ScanbotSdkFeatureService.IsScanbotLicenseValid())
            {
                await ShowOkAlert(AppResources.titleInfo, "Scanbot licence expired. Please update Intermodal Fleet to the latest version.");
                return;
            }
            ScanbotSdkFeatureService.StartScanningUi();
        }

        /// <summary>
        /// Takes a photo with the media plugin's camera and stores it as a page of the document. A
        /// cancelled capture returns a null file and stores nothing.
        /// </summary>
        private async Task TakePhoto(BeSendDocument document)
        {
            var result = await CrossMedia.Current.Initialize();

            MediaFile file;
            if (CrossMedia.Current.IsCameraAvailable && CrossMedia.Current.IsTakePhotoSupported)
            {
                var oCameraOptionsPortrait = new StoreCameraMediaOptions
                {
                    Name = $"BRIRALIX {DateTime.Now:yyyyMMddHHmmssfff}.jpg",
                    CompressionQuality = 90
                };

                file = await CrossMedia.Current.TakePhotoAsync(oCameraOptionsPortrait);
            }
            else
            {
                string message = string.Format(AppResources.field_length_min, $"{AppResources.no_camera_available}", 5);
                await ShowOkAlert(AppResources.title_activity_send_document, message);
                return;
            }

            if (file == null)
            {
                return;
            }

            using (StartLoading(AppResources.lblSaving))
            {
                // The media file is disposed once its bytes have been stored.
                using (file)
                {
                    await StoreImage(document, file);
                }
            }
        }

        /// <summary>
        /// Copies an entire stream into a byte array. Position is reset to 0 first so bytes already
        /// read are included, which requires a seekable stream.
        /// </summary>
        public static async Task<byte[]> GetBytesFromStreamAsync(Stream input)
        {
            input.Position = 0;

            using (MemoryStream ms = new MemoryStream())
            {
                await input.CopyToAsync(ms);

                return ms.ToArray();
            }
        }

        /// <summary>
        /// Picks one image from the gallery and stores it as a page of the document. Only photos
        /// permission is needed here, not camera permission.
        /// </summary>
        private async Task SelectImage(BeSendDocument document)
        {
            //Validate Photos Permission
            bool isPhotosPermGranted = await CheckPhotosPermission();
            if (!isPhotosPermGranted)
            {
                _logger.LogError("Photos: Permission Denied");
                await ShowOkAlert(AppResources.titleInfo, "Access to Photos Denied. Please enable.");
                return;
            }

            var result = await CrossMedia.Current.Initialize();
            MediaFile file;
            if (!CrossMedia.Current.IsPickPhotoSupported)
            {
                string message = string.Format(AppResources.field_length_min, $"{AppResources.no_camera_available}",
                    5);
                await ShowOkAlert(AppResources.title_activity_send_document, message);
                return;
            }
            var options = new PickMediaOptions
            {
                CompressionQuality = 90
            };
            // Returns null when the user cancels the picker, which ends the method without storing
            // anything.
            file = await CrossMedia.Current.PickPhotoAsync(options);

            if (file == null)
            {
                return;
            }

            using (file)
            {
                using (StartLoading(AppResources.lblSaving))
                {
                    await StoreImage(document, file);
                }
            }
        }

        /// <summary>
        /// Adds a picked or captured image as the next page of the document, with the same path,
        /// label, persist and refresh steps as SaveImage.
        /// </summary>
        private async Task StoreImage(BeSendDocument document, MediaFile file)
        {
            // Only the work order's documents (required or additional) take pages here. For any
            // other type, such as a signature capture, this returns without storing anything.
            if (document.TypeSelector != SendDocumentTypeSelector.Required)
                return;

            // The whole stream is read into memory before being written through the folder
            // provider under the move's id.
            var imageBytes = await GetBytesFromStreamAsync(file.GetStream());
            var uriImage = await _folderProvider.StoreImageAsync(DetailGeneral.ExternalMoveId, "BRIRALIX ", imageBytes);
            document.MoveDocuments.Paths.Add(uriImage);

            var count = document.MoveDocuments.Paths.Count;
            var labelOfDoc = count > 1
                ? AppResources.item_doc_label_pages
                : AppResources.item_doc_label_page;

            document.MoveDocuments.DocAmount = $@"{AppResources.item_doc_label_uploaded} {count} {labelOfDoc}";
            // The record is persisted before SetScreen, because SetScreen reloads records from the
            // repository.
            _beSendDocumentRepository.Update(document);

            SetScreen();
        }
        #endregion
        #region TAB

        /// <summary>
        /// Computed from SelectedTab, so the setter must raise a change for it.
        /// </summary>
        public bool IsRequired => SelectedTab == TabSelected.LeftTab;

        public bool IsAdditional => SelectedTab == TabSelected.RightTab;

        /// <summary>
        /// Seleted tab.
        /// </summary>        
        public TabSelected SelectedTab
        {
            get { return _selectedTab; }
            set
            {
                // IsRequired and IsAdditional have no backing fields, so their change
                // notifications are raised by hand after the tab changes.
                SetProperty(ref _selectedTab, value);
                OnPropertyChanged(nameof(IsRequired));
                OnPropertyChanged(nameof(IsAdditional));
            }
        }

        private TabSelected _selectedTab;

        /// <summary>
        /// Document title
        /// </summary>
        public string Title
        {
            get { return _title; }
            set { SetProperty(ref _title, value); }
        }

        private string _title;

        /// <summary>
        /// Gets or sets whether any document has pages that are not sent yet
        /// </summary>
        public bool IsDocumentSent
        {
            get { return _isDocumentSent; }
            set { SetProperty(ref _isDocumentSent, value); }
        }

        private bool _isDocumentSent;

        #endregion

        #region MODEL

        /// <summary>
        /// Document currently selected
        /// </summary>
        public BeSendDocument BeSendDocument { get; set; }

        /// <summary>
        /// List of Documents AddDocument Mobile Send by type
        /// This information is descriminated by radio buttons for Required and Additional
        /// </summary>
        public ObservableCollection<BeSendDocument> LstSendDocumentView
        {
            get { return _lstSendDocumentView; }
            set { SetProperty(ref _lstSendDocumentView, value); }
        }

        /// <summary>
        /// List of Documents AddDocument Mobile Send by type
        /// This information is descriminated by radio buttons for Required and Additional
        /// </summary>
        public ObservableCollection<BeSendDocument> LstAddDocumentView
        {
            get { return _lstAddDocumentView; }
            set { SetProperty(ref _lstAddDocumentView, value); }
        }

        private ObservableCollection<BeSendDocument> _lstSendDocumentView = new ObservableCollection<BeSendDocument>();

        private ObservableCollection<BeSendDocument> _lstAddDocumentView = new ObservableCollection<BeSendDocument>();

        /// <summary>
        /// Labels are read from resources when the instance is created, and the action sheet's
        /// returned text is compared against them to pick the action.
        /// </summary>
        private readonly string LabelCamera = AppResources.lblCamera;
        private readonly string LabelDelete = AppResources.menu_send_doc_delete;
        private readonly string LabelGallery = AppResources.lblGallery;
        private readonly string LabelSend = AppResources.menu_send_doc_send;

        /// <summary>
        /// Gets or sets move detail for current selected move.
        /// </summary>      
        public BEMoveDetail DetailGeneral
        {
            // Read by nearly every operation through ExternalMoveId, so it must be set before the
            // page is pushed.
            get { return _detailGeneral; }
            set { SetProperty(ref _detailGeneral, value); }
        }

        private BEMoveDetail _detailGeneral;

        /// <summary>
        /// List of Required Documents Selected for the move  
        /// </summary>        
        public BEScanStatusList CurrentMoveRequiredDocList
        {
            // Holds the server's required document status. A null value, or a null ScanStatusList,
            // makes SetScreen fall back to local records.
            get { return _currentMoveRequiredDocList; }
            set { SetProperty(ref _currentMoveRequiredDocList, value); }
        }

        private BEScanStatusList _currentMoveRequiredDocList;

        /// <summary>
        /// List of All Documents Type for the move  
        /// </summary>        
        public BEDocumentTypeList CurrentMoveDocumentTypesList
        {
            get { return _currentMoveDocumentTypesList; }
            set { SetProperty(ref _currentMoveDocumentTypesList, value); }
        }

        private BEDocumentTypeList _currentMoveDocumentTypesList;

        /// <summary>
        /// List of All Documents Type for the move after Filtering 
        /// </summary>        
        public List<string> CurrentMoveDocumentTypesListFiltered
        {
            // Filled by FindDuplicate and handed to the add document page.
            get { return _currentMoveDocumentTypesListFiltered; }
            set { SetProperty(ref _currentMoveDocumentTypesListFiltered, value); }
        }

        private List<string> _currentMoveDocumentTypesListFiltered;

        /// <summary>
        /// Gets the count for additional documentType List  
        /// </summary>     
        public string AdditionalDocumentsNo => AppResources.lblDocumentsAdditional + AdditionalDocumentTypeList.Count.ToString();

        /// <summary>
        /// Gets the count for required documentType List  
        /// </summary>     
        public string RequiredDocumentsNo => AppResources.lblDocumentsRequired + RequiredDocumentTypeList.Count.ToString();

        /// <summary>
        /// Gets or sets AdditionalDocumentTypeList. This is the data shown in the listview on the bottom half of the screen.
        /// </summary>
        public IList<MoveDocuments> AdditionalDocumentTypeList
        {
            get { return _additionalDocumentList; }
            set { SetProperty(ref _additionalDocumentList, value); }
        }

        private IList<MoveDocuments> _additionalDocumentList = new List<MoveDocuments>();

        /// <summary>
        /// Gets or sets RequiredDocumentTypeList. This is the data shown in the listview on the top half of the screen.
        /// </summary>
        public IList<MoveDocuments> RequiredDocumentTypeList
        {
            get { return _requiredDocumentList; }
            set { SetProperty(ref _requiredDocumentList, value); }
        }

        private IList<MoveDocuments> _requiredDocumentList = new List<MoveDocuments>();

        /// <summary>
        /// Gets or sets List of DocumentTypes apllicable for the Move 
        /// </summary>
        public IList<string> DocumentTypeList
        {
            get { return _documentList; }
            set { SetProperty(ref _documentList, value); }
        }

        private IList<string> _documentList = new List<string>();

        /// <summary>
        /// Reads through DetailGeneral, so it needs the move detail to be set first.
        /// </summary>
        public string ExternalMoveId
        {
            get => DetailGeneral.ExternalMoveId;
        }

        /// <summary>
        /// Instant Document Scanning feature Notification
        /// </summary>
        public DocumentScanStatus InstantScanDocument { get; set; }
        #endregion
        #endregion
    }
}
