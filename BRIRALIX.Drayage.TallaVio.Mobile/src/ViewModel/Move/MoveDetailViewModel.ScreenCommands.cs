/*
 * Exposes the move detail screen's commands and the method that commits inline field edits. Most
 * commands push another view model through _navigator and hand it the shared DetailGeneral move.
 * Several also hand over a callback that calls UpdateAfterTransaction(true), so this view model
 * can refresh once the child page invokes it. Some commands check the move's state first and show
 * an alert instead of navigating. The tab and edit commands only flip bindable flags and send
 * MessagingCenter messages ("ScrollToBottom", "EntryFocus") for the view. SaveDetailGeneral is the
 * second half of the edit flow: it validates the text, writes the Local* field on DetailGeneral,
 * persists it with _readMove.UpdateMove and switches the field back from entry to label.
 */
using System;
using System.Linq;
using System.Windows.Input;
using PCLStorage;
using TELDEVIA.Xamarin.Forms.Persistence.NoSQL.Abstract;
using BRIRALIX.Drayage.TallaVio.Mobile.Common;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity.Constant;
using BRIRALIX.Drayage.TallaVio.Mobile.Extensions;
using BRIRALIX.Drayage.TallaVio.Mobile.Message;
using BRIRALIX.Drayage.TallaVio.Mobile.Resources.Strings;
using BRIRALIX.Drayage.TallaVio.Mobile.ViewModel.Imagin;
using Newtonsoft.Json;
using Xamarin.Forms;
using Xamarin.Forms.Maps;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity.SendDocument;
using BRIRALIX.Drayage.TallaVio.Mobile.Helpers.Extensions;

namespace BRIRALIX.Drayage.TallaVio.Mobile.ViewModel.Move
{
    public partial class MoveDetailViewModel : BRIRALIX.Drayage.TallaVio.Mobile.ViewModels.RefreshMovesViewModel
    {      
        #region Commands

        /// <summary>
        /// Opens chassis and container assignment, but only for load types other than "B" and "BT".
        /// A move with a pool event is refused before the load type is looked at. Equals is called
        /// on LoadType, so this path expects LoadType to be non-null.
        /// </summary>
        public ICommand ChassisContainer =>
            CreateCommand(async () =>
            {
                // The pool event check comes first, so a "B" move that also has a pool event gets
                // the pool event error, not the empty-moves error.
                if (DetailGeneral.CheckPoolEvent())
                {                   
                    await ShowOkAlert(AppResources.error, AppResources.poolEvent);
                    return;
                }


                // string.Equals here is an ordinal, case-sensitive comparison. A lowercase "b"
                // does not match and goes on to the assignment page.
                if (!DetailGeneral.LoadType.Equals("B") && !DetailGeneral.LoadType.Equals("BT"))
                {
                    await
                        _navigator.PushAsync<AssignChasisAndCointainerViewModel>(
                            vm =>
                            {
                                vm.DetailGeneral = DetailGeneral;
                                // The callback is stored on the child view model. Whenever the
                                // child invokes it, this view model runs
                                // UpdateAfterTransaction(true).
                                vm.Action = async () =>
                                {
                                    await UpdateAfterTransaction(true);
                                };
                            });
                }
                else
                {
                    await ShowOkAlert(AppResources.error, AppResources.onlyEmptyMovesBtt);
                }
            });

        /// <summary>
        /// Passes only the move and no completion callback. ScanDocumentCommand opens the same page
        /// but also sets ActionCompleted.
        /// </summary>
        public ICommand SendDocument =>
            CreateCommand(async () =>
            {
                await _navigator.PushAsync<SendDocumentViewModel>(vm => vm.DetailGeneral = DetailGeneral);
            });

        public ICommand RequiredDocuments =>
            CreateCommand(async () =>
            {
                await _navigator.PushAsync<MoveRequiredMovementsViewModel>(vm => vm.DetailGeneral = DetailGeneral);
            });

        /// <summary>
        /// Defers all of the work to FinishMoveDetail, defined elsewhere in the class.
        /// </summary>
        public ICommand FinishMove =>
            CreateCommand(async () =>
            {
                await FinishMoveDetail();
            });

        /// <summary>
        /// A synchronous command; GoToRouteDetails is called without awaiting anything.
        /// </summary>
        public ICommand RouteDetails => 
            CreateCommand(() =>
            {
                GoToRouteDetails();
            });

        /// <summary>
        /// Uses the same callback pattern as ChassisContainer. The route page receives
        /// ActionRouteSelection, which refreshes this screen when invoked.
        /// </summary>
        public ICommand RouteSelection =>
            CreateCommand(async () =>
            {
                await _navigator.PushAsync<SelectRouteViewModel>(vm =>
                {
                    vm.DetailGeneral = DetailGeneral;
                    vm.ActionRouteSelection = async () => await UpdateAfterTransaction(true);
                });
            });

        /// <summary>
        /// Sends the signature.
        /// </summary>
        /// <value>The send signature.</value>
        public ICommand SendSignature =>
            CreateCommand(async () =>
            {
                // The signature page gets ActionSignSubmit, so a submitted signature can trigger
                // UpdateAfterTransaction(true) here.
                await _navigator.PushAsync<SignatureCaptureViewModel>(vm =>
                {
                    vm.DetailGeneral = DetailGeneral;
                    vm.ActionSignSubmit = async () => await UpdateAfterTransaction(true);
                });
            });
        
        /// <summary>
        /// Sends the retail signature.
        /// </summary>
        /// <value>The send retail signature.</value>
        public ICommand RetailESignature =>
            CreateCommand(async () =>
            {
                // Navigation happens only when the user confirms the acknowledgement. Cancel
                // leaves the screen unchanged, and no refresh callback is passed.
                if(await ShowOkCancelAlert(AppResources.warning, AppResources.retail_esignature_acknowledgement))
                    await _navigator.PushAsync<RetailESignatureViewModel>(vm => vm.DetailGeneral = DetailGeneral);
            });

        public ICommand DvirInformation =>
            CreateCommand(() =>
            {
            });

        public ICommand ViewEvents =>
            CreateCommand(async () =>
            {
                await _navigator.PushAsync<MoveEventsViewModel>(vm => vm.DetailGeneral = DetailGeneral);
            });

        public ICommand ToMoveDetailMapsOrigin =>
           CreateCommand(async () =>
           {
               // Both map targets start at 0,0. If either origin coordinate is null, the geofence
               // marker stays at 0,0. Example: OriginLatitude 29.7 with OriginLongitude null gives
               // Position(0, 0).
               double lat = 0;
               double lng = 0;
               var curLat = 0.0;
               var curLong = 0.0;
               // Origin
               if (DetailGeneral.OriginLatitude != null)
               {
                   if (DetailGeneral.OriginLongitude != null)
                   {
                       lat = (double)DetailGeneral.OriginLatitude;
                       lng = (double)DetailGeneral.OriginLongitude;
                   }
               }

               // Reads the GPS record stored under ViewConstants.GPS_NAME. When no record exists,
               // the current-position marker stays at 0,0 instead of failing.
               var gps = _gpsRepository.FindByKey(ViewConstants.GPS_NAME);
               if (gps != null)
               {
                   curLat = gps.LatitudeGps;
                   curLong = gps.LongitudeGps;
               }

               await _navigator.PushAsync<MoveDetailMapViewModel>(vm =>
               {
                   vm.MoveDetail = DetailGeneral;
                   // The origin geofence outline comes from GeofenceDataOriginXY. ToList
                   // materialises the converted positions before they are handed to the map view
                   // model.
                   vm.Positions = DetailGeneral.GeofenceDataOriginXY.ToPositionList().ToList();
                   vm.GeofencePosition = new Position(lat, lng);
                   vm.CurrentPosition = new Position(curLat, curLong);
                   // isOrDest tells the shared map view model which geofence it shows. The title
                   // joins two resource strings with a single space.
                   vm.isOrDest = ViewConstants.Geofence.Origin;
                   vm.Title = AppResources.titleOrigin + " " + AppResources.btnGeofence;
               });
           });

        public ICommand ToMoveDetailMapsDestination =>
            CreateCommand(async () =>
            {
                // Mirrors ToMoveDetailMapsOrigin but reads the destination coordinates and
                // outline. Both destination values must be non-null, or the marker falls back to
                // 0,0.
                double lat = 0;
                double lng = 0;
                var curLat = 0.0;
                var curLong = 0.0;
                // Destination
                if (DetailGeneral.DestinationLatitude != null)
                {
                    if (DetailGeneral.DestinationLongitude != null)
                    {
                        lat = (double)DetailGeneral.DestinationLatitude;
                        lng = (double)DetailGeneral.DestinationLongitude;
                    }
                }

                var gps = _gpsRepository.FindByKey(ViewConstants.GPS_NAME);
                if (gps != null)
                {
                    curLat = gps.LatitudeGps;
                    curLong = gps.LongitudeGps;
                }

                await _navigator.PushAsync<MoveDetailMapViewModel>(vm =>
                {
                    vm.MoveDetail = DetailGeneral;
                    // The destination outline comes from GeofenceDataDestinationXY and is
                    // converted the same way as the origin one.
                    vm.Positions = DetailGeneral.GeofenceDataDestinationXY.ToPositionList().ToList();
                    vm.GeofencePosition = new Position(lat, lng);
                    vm.CurrentPosition = new Position(curLat, curLong);
                    vm.isOrDest = ViewConstants.Geofence.Destination;
                    vm.Title = AppResources.titleDestination + " " + AppResources.btnGeofence;
                });
            });

        public ICommand PortDetentionCommand =>
            CreateCommand(async () =>
            {
                // Blocks the manual port detention page in two cases. One is a move pending gate
                // out whose origin manual event status is pending or done. The other is a move
                // pending gate in whose destination manual event status is pending or done.
                // Example: Pending_Gate_Out with StatusEventOAI_Manual equal to
                // PendingLocationTracking shows the info alert. The same state with any other
                // status opens the page. Any other move state always opens it.
                if ((DetailGeneral.CurrentState() == (int)EMoveState.Pending_Gate_Out &&
                    (DetailGeneral.StatusEventOAI_Manual == (int)EStatusLocationTracking.PendingLocationTracking ||
                        DetailGeneral.StatusEventOAI_Manual == (int)EStatusLocationTracking.DoneEventTracking)) ||
                    (DetailGeneral.CurrentState() == (int)EMoveState.Pending_Gate_In &&
                    (DetailGeneral.StatusEventDAI_Manual == (int)EStatusLocationTracking.PendingLocationTracking ||
                        DetailGeneral.StatusEventDAI_Manual == (int)EStatusLocationTracking.DoneEventTracking)))
                {

                        // An informational alert, not an error; the return stops navigation.
                        await ShowOkAlert(AppResources.titleInfo, AppResources.port_detention_processed_message);
                   
                        return;
                }
                await _navigator.PushAsync<ManualPortDetentionViewModel>(vm =>
                {
                    vm.DetailGeneral = DetailGeneral;
                    // A completed manual detention can refresh this screen through
                    // UpdateAfterTransaction(true).
                    vm.ActionCompletedPortDetentionManual = async () => await UpdateAfterTransaction(true);
                });
            });

        /// <summary>
        /// Cleanup History
        /// </summary>
        public ICommand RefreshHistory => CreateCommand(async () => await CleanupHistory());

        /// <summary>
        /// Delete History
        /// </summary>
        public ICommand DeleteHistory => CreateCommand(async () => await DeleteHistoryRepository());
        
        /// <summary>
        /// Add Equipment
        /// </summary>
        public ICommand AddEquipment => CreateCommand(UpdateEquipmentInfo);


        /// <summary>
        /// Enter Rail Billing Info
        /// </summary>
        public ICommand EnterRailBillingInfo => CreateCommand(UpdateRailBillingInfo);
      
        /// <summary>
        /// Add Seal
        /// </summary>
        public ICommand AddSeal => CreateCommand(AddSealWarningMessage);

        /// <summary>
        /// Populate Tab Details
        /// </summary>
        public ICommand PopulateTabDetails =>
            CreateCommand<String>(
                (tab) =>
                {
                    // The tab name must match one of these case labels exactly; any other string
                    // does nothing. Each expandable section toggles its expanded flag, swaps the
                    // arrow image and ties list visibility to the new state. It then sends
                    // "ScrollToBottom" with the tab name so the view can scroll.
                    switch (tab)
                    {
                        case "General":
                            IsGeneralExpanded = !IsGeneralExpanded;
                            GeneralImageSource = (IsGeneralExpanded ? "up_arrow" : "chevron_down");
                            IsGeneralListVisible = IsGeneralExpanded;
                            MessagingCenter.Send(new TickedMessage(), "ScrollToBottom", tab);
                            break;
                        case "Notes":
                            // Notes only toggle while their arrow is shown. Otherwise the break
                            // ignores the tap, and no read state is recorded.
                            if (!IsNotesArrowVisible)
                                break;
                            // Stores the current notes length and hides the unread indicator.
                            // UpdateMove then persists the move so the stored length outlives this
                            // screen. FlagCodeNotes must be non-null here because its Length is
                            // read directly.
                            DetailGeneral.FlagCodeNotesLength = DetailGeneral.FlagCodeNotes.Length;
                            IsUnreadNotesVisible = false;
                            IsNotesExpanded = !IsNotesExpanded;
                            NotesImageSource = (IsNotesExpanded ? "up_arrow" : "chevron_down");
                            IsNotesListVisible = IsNotesExpanded;
                            MessagingCenter.Send(new TickedMessage(), "ScrollToBottom", tab);
                            _readMove.UpdateMove(DetailGeneral);
                            break;
                        case "Purchase Orders":
                            IsPurchaseOrderExpanded = !IsPurchaseOrderExpanded;
                            PurchaseOrderImageSource = (IsPurchaseOrderExpanded ? "up_arrow" : "chevron_down");
                            IsPurchaseOrderListVisible = IsPurchaseOrderExpanded;
                            MessagingCenter.Send(new TickedMessage(), "ScrollToBottom", tab);
                            break;
                        case "Equipment":
                            IsEquipmentExpanded = !IsEquipmentExpanded;
                            EquipmentImageSource = (IsEquipmentExpanded ? "up_arrow" : "chevron_down");
                            IsEquipmentListVisible = IsEquipmentExpanded;
                            MessagingCenter.Send(new TickedMessage(), "ScrollToBottom", tab);
                            break;
                        case "Events":
                            IsEventsExpanded = !IsEventsExpanded;
                            EventsImageSource = (IsEventsExpanded ? "up_arrow" : "chevron_down");
                            IsEventsListVisible = IsEventsExpanded;
                            MessagingCenter.Send(new TickedMessage(), "ScrollToBottom", tab);
                            break;
                        case "DocumentStatus":
                            // Document status is not toggled inline; HandleDocumentStatusView
                            // handles it and receives the tab name.
                            HandleDocumentStatusView(tab);
                            break;
                    }
                });

        /// <summary>
        /// Opens a camera to scan documents
        /// </summary>
        public ICommand ScanDocumentCommand =>
            CreateCommand<DocumentScanStatus>(async documentType =>
            {
                // The DocumentScanStatus chosen in the view is passed as InstantScanDocument.
                // ActionCompleted lets the document page refresh this screen.
                await _navigator.PushAsync<SendDocumentViewModel>(vm =>
                {
                    vm.DetailGeneral = DetailGeneral;                    
                    vm.InstantScanDocument = documentType;
                    vm.ActionCompleted = async () => await UpdateAfterTransaction(true);
                });
            });

        /// <summary>
        /// Edit DetailGeneral Fields Command
        /// </summary>
        public ICommand EditDetailGeneral =>
            CreateCommand<string>(
                (value) =>
                {
                    // Switches one field from label to entry mode: it makes the field editable,
                    // shows its entry and hides its label. "EntryFocus" carries the field name so
                    // the view can focus that entry. SaveDetailGeneral later reverses these flags.
                    // Unknown names are ignored.
                    switch (value)
                    {
                        case "BOL":
                            IsBOLEditable = true;
                            IsBOLEntryVisible = true;
                            IsBOLLabelVisible = false;
                            MessagingCenter.Send(new TickedMessage(), "EntryFocus", value);
                            break;
                        case "ContainerNumber":
                            // The container number can only be edited once the container size and
                            // type are known. Otherwise an error is shown and the field stays in
                            // label mode.
                            if (string.IsNullOrEmpty(ContainerEquipmentSize) ||
                                string.IsNullOrEmpty(ContainerEquipmentType))
                            {
                                // The command body is synchronous, so the alert is queued on the
                                // main thread and not awaited. The break runs before the alert
                                // appears.
                                Device.BeginInvokeOnMainThread(async () =>
                                    await ShowOkAlert(AppResources.error, AppResources.ContainerSTMissingErrorMsg));
                                break;
                            }
                            IsContainerNumberEditable = true;
                            IsContainerNumberEntryVisible = true;
                            IsContainerNumberLabelVisible = false;
                            MessagingCenter.Send(new TickedMessage(), "EntryFocus", value);
                            break;
                        case "ContainerST":
                            // Sets no flags; only asks the view to focus the size/type input.
                            MessagingCenter.Send(new TickedMessage(), "EntryFocus", value);
                            break;
                        case "ChassisST":
                            if (string.IsNullOrEmpty(ContainerEquipmentSize) ||
                                string.IsNullOrEmpty(ContainerEquipmentType))
                            {
                                Device.BeginInvokeOnMainThread(async () =>
                                    await ShowOkAlert(AppResources.error, AppResources.ContainerSTMissingErrorMsg));
                                break;
                            }
                            MessagingCenter.Send(new TickedMessage(), "EntryFocus", value);
                            break;
                        case "ChassisNumber":
                            // The chassis number needs the chassis size and type, and shows its
                            // own chassis error message when either is missing.
                            if (string.IsNullOrEmpty(ChassisEquipmentSize) || string.IsNullOrEmpty(ChassisEquipmentType))
                            {
                                Device.BeginInvokeOnMainThread(async () =>
                                    await ShowOkAlert(AppResources.error, AppResources.ChassisSTMissingErrorMsg));
                                break;
                            }
                            IsChassisNumberEditable = true;
                            IsChassisNumberEntryVisible = true;
                            IsChassisNumberLabelVisible = false;
                            MessagingCenter.Send(new TickedMessage(), "EntryFocus", value);
                            break;
                        case "EmptyContainer":
                            IsEmptyContainerEditable = true;
                            IsEmptyContainerEntryVisible = true;
                            IsEmptyContainerLabelVisible = false;
                            MessagingCenter.Send(new TickedMessage(), "EntryFocus", value);
                            break;
                        case "Weight":
                            IsWeightEditable = true;
                            IsWeightEntryVisible = true;
                            IsWeightLabelVisible = false;
                            MessagingCenter.Send(new TickedMessage(), "EntryFocus", value);
                            break;
                        case "SealNumber":
                            IsSealNumberEditable = true;
                            IsSealNumberEntryVisible = true;
                            IsSealNumberLabelVisible = false;
                            MessagingCenter.Send(new TickedMessage(), "EntryFocus", value);
                            break;
                        case "Temperature":
                            IsTemperatureEditable = true;
                            IsTemperatureEntryVisible = true;
                            IsTemperatureLabelVisible = false;
                            MessagingCenter.Send(new TickedMessage(), "EntryFocus", value);
                            break;
                    }
                });

        /// <summary>
        /// Open document details page
        /// </summary>
        public ICommand PrintDocCommand =>
            CreateCommand(async () => { await _navigator.PushAsync<UploadedDocumentListViewModel>(vm => vm.DetailGeneral = DetailGeneral); });
        #endregion Commands

        /// <summary>
        /// Commits one edited field, named by entryValue with the same keys as EditDetailGeneral
        /// plus "TemperatureUnit". A null entryText or an unknown key leaves everything unchanged.
        /// When peelPileValidation is true, the container and empty-container checks are skipped
        /// and the value is treated as invalid. This is async void, so callers get control back at
        /// the first await and cannot observe exceptions.
        /// </summary>
        public async void SaveDetailGeneral(string entryValue, string entryText, bool peelPileValidation = false)
        {
            switch (entryValue)
            {
                case "BOL":
                    // The BOL is saved only for moves that require rail billing. The trimmed text
                    // goes into both BillOfLading and LocalBOL, and the move is persisted. The
                    // entry stays visible when the saved value is empty, so the driver can type it
                    // again.
                    if (DetailGeneral.RequiresRailBilling && entryText != null)
                    {
                        BillOfLading = entryText.Trim() != null ? entryText.Trim() : string.Empty;
                        DetailGeneral.LocalBOL = BillOfLading;
                        _readMove.UpdateMove(DetailGeneral);
                        IsBOLEditable = false;
                        IsBOLLabelVisible = true;
                        IsBOLEntryVisible = string.IsNullOrEmpty(BillOfLading);
                    }
                    break;
                case "ContainerNumber":
                    if (entryText != null)
                    {
                        // Validation runs only when neither peelPileValidation nor
                        // PepValidationFailed is set; otherwise validRes is false. On success,
                        // LocalContainerNumber is left as it stands, and this method never assigns
                        // the trimmed text to it. On failure it is cleared. Example:
                        // peelPileValidation true gives an empty LocalContainerNumber, an empty
                        // ContainerNumber and a visible entry.
                        var validRes = !peelPileValidation && !PepValidationFailed 
                            ? await ValidateContainerNumber(entryText.Trim())
                            : false; 
                        DetailGeneral.LocalContainerNumber = validRes
                            ? DetailGeneral.LocalContainerNumber
                            : string.Empty;
                        // Persistence happens for both outcomes, so a failed validation also
                        // stores the cleared number.
                        _readMove.UpdateMove(DetailGeneral);
                        ContainerNumber = validRes ? DetailGeneral.GetLocalContainerNumber() : string.Empty;
                        IsContainerNumberEditable = false;
                        IsContainerNumberLabelVisible = true;
                        IsContainerNumberEntryVisible = !validRes;
                    }
                    break;
                case "ChassisNumber":
                    if (entryText != null)
                    {
                        // Unlike the container number, the chassis number has no peel-pile or PEP
                        // bypass and is always validated.
                        var validRes = await ValidateChassisNumber(entryText.Trim());
                        DetailGeneral.LocalChassisNumber = validRes ? DetailGeneral.LocalChassisNumber : string.Empty;
                        _readMove.UpdateMove(DetailGeneral);
                        ChassisNumber = validRes ? DetailGeneral.GetLocalChassisNumber() : string.Empty;
                        IsChassisNumberEditable = false;
                        IsChassisNumberLabelVisible = true;
                        IsChassisNumberEntryVisible = !validRes;
                    }
                    break;
                case "EmptyContainer":
                    // Applies only when the move has an empty container. It honours
                    // peelPileValidation but ignores PepValidationFailed.
                    if (HasEmptyContainer && entryText != null)
                    {
                        var validRes = !peelPileValidation
                            ? await ValidateEmptyContainerNumber(entryText.Trim())
                            : false;
                        DetailGeneral.LocalEmptyContainer = validRes ? DetailGeneral.LocalEmptyContainer : string.Empty;
                        _readMove.UpdateMove(DetailGeneral);
                        EmptyContainerNumber = validRes ? DetailGeneral.GetLocalEmptyContainerNumber() : string.Empty;
                        IsEmptyContainerEditable = false;
                        IsEmptyContainerLabelVisible = true;
                        IsEmptyContainerEntryVisible = !validRes;
                    }
                    break;
                case "Weight":
                    // Weight is editable only on rail-billing moves. A failed validation clears
                    // LocalWeight and persists the cleared value.
                    if (DetailGeneral.RequiresRailBilling && entryText != null)
                    {
                        var validRes = await ValidateWeight(entryText.Trim());
                        DetailGeneral.LocalWeight = validRes ? DetailGeneral.LocalWeight : string.Empty;
                        _readMove.UpdateMove(DetailGeneral);
                        Weight = validRes ? DetailGeneral.GetLocalWeight() : string.Empty;
                        IsWeightEditable = false;
                        IsWeightLabelVisible = true;
                        IsWeightEntryVisible = !validRes;
                    }
                    break;
                case "SealNumber":
                    {
                        // Seal numbers are saved for rail-billing moves and for load type "LD".
                        // The == comparison tolerates a null LoadType.
                        if (((DetailGeneral.RequiresRailBilling || DetailGeneral.LoadType == "LD") && entryText != null))
                        {
                            SealNumber = entryText.Trim() != null ? entryText.Trim() : string.Empty;
                            DetailGeneral.LocalSealNumber = SealNumber;
                            _readMove.UpdateMove(DetailGeneral);
                            IsSealNumberEditable = false;
                            IsSealNumberLabelVisible = true;
                            IsSealNumberEntryVisible = string.IsNullOrEmpty(SealNumber);
                        }
                        break;
                    }
                case "Temperature":
                    // A non-empty temperature is only held in TemperatureValue here; it is
                    // validated later in the TemperatureUnit case. Only an empty value is
                    // persisted at this point.
                    if (entryText != null)
                    {
                        TemperatureValue = entryText.Trim() != null ? entryText.Trim() : string.Empty;
                        IsTemperatureEditable = false;
                        // The unit picker opens only when a value was entered and the move has no
                        // Container_Temp_Unit of its own.
                        IsTemperatureUnitEditable = !string.IsNullOrEmpty(TemperatureValue) && string.IsNullOrEmpty(DetailGeneral.Container_Temp_Unit);
                        if (string.IsNullOrEmpty(TemperatureValue))
                        {
                            // Clearing the temperature resets the unit to the first entry of each
                            // list, so both lists must be non-empty. Example: empty text stores
                            // LocalTemperature "" with the first unit code.
                            selPckrTemperature = TemperatureUnits[0].Code;
                            selectedTempUnit = ListPickerTemperature[0];
                            DetailGeneral.LocalTemperature = TemperatureValue;
                            DetailGeneral.LocalTemperatureUnit = selPckrTemperature;
                            _readMove.UpdateMove(DetailGeneral);
                        }
                    }
                    break;
                case "TemperatureUnit":
                    if (entryText != null)
                    {
                        // Validates the held TemperatureValue, not entryText, which only has to be
                        // non-null. On failure the value and both unit selections revert to their
                        // defaults. This branch calls no UpdateMove; on success the displayed
                        // Temperature is read back from DetailGeneral.GetLocalTemperature().
                        var validRes = await ValidateTemperatureValue(TemperatureValue);
                        TemperatureValue = validRes ? TemperatureValue : string.Empty;
                        selPckrTemperature = validRes ? selPckrTemperature : TemperatureUnits[0].Code;
                        selectedTempUnit = validRes ? selectedTempUnit : ListPickerTemperature[0];
                        Temperature = validRes ? DetailGeneral.GetLocalTemperature() : string.Empty;
                        IsTemperatureEditable = false;
                        IsTemperatureUnitEditable = false;
                        IsTemperatureLabelVisible = true;
                        IsTemperatureEntryVisible = !validRes;
                    }
                    break;
            }
        }
    }
}
