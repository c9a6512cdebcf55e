/*
 * Fills the move-detail screen's bindable state from DetailGeneral and removes stored moves and
 * their document files from history. LoadComponent is the main path. It resets section expansion
 * and chevrons, formats appointment dates, route state and equipment values, then works out which
 * entry, edit and label controls are visible, using BuildTemperature, ShouldChassisVisible and
 * CheckBOLIsEditable. It then saves DetailGeneral through _readMove and broadcasts the reference
 * details. CleanupHistory runs on a background task and deletes moves older than the user's
 * history days, while DeleteHistoryRepository deletes every move in that list once the user
 * confirms. Both then broadcast a history reload and pop the current page on the main thread.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Acr.UserDialogs;
using TELDEVIA.Xamarin.Forms.Persistence.NoSQL.Abstract;
using TELDEVIA.Xamarin.Forms.Mvvm;
using Newtonsoft.Json;
using Xamarin.Essentials;
using Xamarin.Forms;
using BRIRALIX.Drayage.TallaVio.Mobile.Common.Constants;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity.Constant;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity.MoveDetail;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity.SendDocument;
using BRIRALIX.Drayage.TallaVio.Mobile.Helpers;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Infrastructure;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.ViewModels;
using BRIRALIX.Drayage.TallaVio.Mobile.Message;
using BRIRALIX.Drayage.TallaVio.Mobile.Resources.Strings;
using BRIRALIX.Drayage.TallaVio.Mobile.ViewModels;
using BRIRALIX.Drayage.TallaVio.Mobile.ViewModel.Dialog;
using Plugin.Geolocator;
using BRIRALIX.Drayage.TallaVio.Mobile.ViewModel;
using System.Globalization;
using BRIRALIX.Drayage.TallaVio.Mobile.Common.Util;

namespace BRIRALIX.Drayage.TallaVio.Mobile.ViewModel.Move
{
    public partial class MoveDetailViewModel : RefreshMovesViewModel
    {
        #region Methods
        /// <summary>
        /// Order matters here: the equipment size and type properties are set before
        /// BuildTemperature and ShouldChassisVisible read them, and HasEmptyContainer,
        /// EmptyContainerNumber, Weight, SealNumber and Temperature are set before the visibility
        /// flags that test them.
        /// </summary>
        private void LoadComponent()
        {
            // The two date views exclude each other: an RO user sees the pick-up/delivery date and
            // any other user sees the appointment date, and the choice is stored on both the view
            // model and DetailGeneral.
            ShouldPickUpDeliveryDateVisible = DetailGeneral.IsRODateVisible = (userData.IsROUser == true);
            ShouldAppointmentDateVisible = DetailGeneral.IsTRKDateVisible = !(userData.IsROUser == true);
            IsEquipmentExpanded = IsEventsExpanded = IsNotesExpanded = IsGeneralExpanded = false;
            if (!string.IsNullOrEmpty(DetailGeneral.OriginAppointmentBegin))
            {
                PickUpAppointmentDate = DetailGeneral.OriginAppointmentBegin;
            }
            // When an end time exists, the formatted range replaces the begin-only text set just
            // above; the range is still built if the begin value is empty.
            if (!string.IsNullOrEmpty(DetailGeneral.OriginAppointmentEnd))
            {
                PickUpAppointmentDate = BEMoveDetail.GetDateRangeForAppoinment(DetailGeneral.OriginAppointmentBegin, DetailGeneral.OriginAppointmentEnd);
            }
            if (!string.IsNullOrEmpty(DetailGeneral.DestinationAppointmentBegin))
            {
               
                DeliveryAppointmentDate = DetailGeneral.DestinationAppointmentBegin;
            }
            if (!string.IsNullOrEmpty(DetailGeneral.DestinationAppointmentEnd))
            {
                DeliveryAppointmentDate = BEMoveDetail.GetDateRangeForAppoinment(DetailGeneral.DestinationAppointmentBegin, DetailGeneral.DestinationAppointmentEnd);
            }
            DocumentStatusImageSource =
            EventsImageSource =
            EquipmentImageSource =
            PurchaseOrderImageSource =
            NotesImageSource =
            GeneralImageSource = "chevron_down";
            IsEventsListVisible =
            ShowDocumentStatusView =
            IsEquipmentListVisible =
            IsPurchaseOrderListVisible =
            IsNotesListVisible =
            IsGeneralListVisible = false;
            // The scanner option follows the send-document flag of DetailOption.
            IsDriverScanner = DetailOption.isSendDocument;
            IsTemperatureEditable = IsBOLEditable
                = IsWeightEditable = IsSealNumberEditable = IsChassisNumberEditable
                = IsContainerNumberEditable = IsEmptyContainerEditable = IsTemperatureUnitEditable = false;

            // AppointmentDates repeats the delivery-date logic above, so it always matches
            // DeliveryAppointmentDate.
            if (!string.IsNullOrEmpty(DetailGeneral.DestinationAppointmentBegin))
            {
                AppointmentDates = DetailGeneral.DestinationAppointmentBegin;
            }
            if (!string.IsNullOrEmpty(DetailGeneral.DestinationAppointmentEnd))
            {
                AppointmentDates = BEMoveDetail.GetDateRangeForAppoinment(DetailGeneral.DestinationAppointmentBegin, DetailGeneral.DestinationAppointmentEnd);
            }
            if (DetailGeneral.HazardousMaterial)
            {
                HazardousMaterial = AppResources.lblHazardousYes;
            }
            else
            {
                HazardousMaterial = "No";
            }
            // The route toggle is enabled only when all six conditions hold; in that case the
            // persisted "IsOnRoute" flag picks the colour and label, and otherwise the off-route
            // state is forced.
            if (DetailGeneral.OnGoing
                && DetailGeneral.IsObsalia
                && DetailGeneral.IsRouteMoveSelected
                && DetailGeneral.CurrentState() == MoveStatus.Start
                && DetailGeneral.MoveStatus != MoveStatus.Completed
                && DetailGeneral.MoveStatus != MoveStatus.DriverPaid)
            {
                RouteEnable = true;
                if (_persistentStorageManager.ReadValue<bool>("IsOnRoute"))
                {
                    RouteBackgroundColor = true;
                    RouteLabelText = AppResources.act_main_menu_road_on_route;
                }
                else
                {
                    RouteBackgroundColor = false;
                    RouteLabelText = AppResources.act_main_menu_road_off_route;
                }
            }
            else
            {
                RouteEnable = false;
                RouteBackgroundColor = false;
                RouteLabelText = AppResources.act_main_menu_road_off_route;
            }

            // The helper's array is read by position: 0 and 1 are origin arrival and departure, 2
            // and 3 are destination arrival and departure, so it must hold at least four entries.
            var strArr = MoveHelper.UpdateTimeArrDep(DetailGeneral);
            TimeArrivalOrig = strArr[0];
            TimeDepartureOrig = strArr[1];
            TimeArrivalDest = strArr[2];
            TimeDepartureDest = strArr[3];
            // These values come from DetailGeneral's local getters and are shown in place of the
            // raw server fields; later visibility checks treat an empty result as not yet entered.
            ChassisNumber = DetailGeneral.GetLocalChassisNumber();
            ContainerNumber = DetailGeneral.GetLocalContainerNumber();
            Weight = DetailGeneral.GetLocalWeight();
            SealNumber = DetailGeneral.GetLocalSealNumber();            
            BillOfLading = DetailGeneral.GetLocalBOL();
            ContainerEquipmentSize = DetailGeneral.GetLocalContainerSize();
            ContainerEquipmentType = DetailGeneral.GetLocalContainerType();
            ChassisEquipmentSize = DetailGeneral.GetLocalChassisSize();
            ChassisEquipmentType = DetailGeneral.GetLocalChassisType();
            // A geofence needs at least two coordinates; a null or one-element array shows the
            // manual label instead.
            if (DetailGeneral.GeofenceDataOriginXY == null || DetailGeneral.GeofenceDataOriginXY.Length < 2)
            {
                LblOriginGeofence = AppResources.act_move_details_manual;
            }
            else
            {
                LblOriginGeofence = AppResources.act_move_details_geofence;
            }
            if (DetailGeneral.GeofenceDataDestinationXY == null || DetailGeneral.GeofenceDataDestinationXY.Length < 2)
            {
                LblDestinationGeofence = AppResources.act_move_details_manual;
            }
            else
            {
                LblDestinationGeofence = AppResources.act_move_details_geofence;
            }

            BuildTemperature();
            // The empty-container number is read only when the pool-event check passes; otherwise
            // it is an empty string, which keeps its label hidden.
            HasEmptyContainer = DetailGeneral.CheckPoolEvent();
            EmptyContainerNumber = HasEmptyContainer ? DetailGeneral.GetLocalEmptyContainerNumber() : string.Empty;

            // The requested equipment is the program, a space, then the type. Program "P" with
            // type "T" gives "P T", and a program alone keeps its trailing space.
            var eqText = string.Empty;
            if (!string.IsNullOrEmpty(DetailGeneral.EquipmentProgramRequested))
                eqText = $"{DetailGeneral.EquipmentProgramRequested} ";
            if (!string.IsNullOrEmpty(DetailGeneral.EquipmentTypeRequested))
                eqText += $"{DetailGeneral.EquipmentTypeRequested}";
            EquipmentRequested = eqText;

            // Parking location is exposed as an int, 1 or 0, rather than a bool.
            if (!string.IsNullOrEmpty(DetailGeneral.ParkingLocation))
            {
                EnableParkingLoc = 1;
            }
            else
            {
                EnableParkingLoc = 0;
            }

            // Because && binds before ||, this reduces to "RequiresRailBilling or Weight > 0". A
            // rail-billing move always shows weight, and any other move shows it only for a
            // positive weight.
            if (!DetailGeneral.RequiresRailBilling && DetailGeneral.Weight > 0 || DetailGeneral.RequiresRailBilling)
            {
                IsWeightVisible = 1;
            }
            else
            {
                IsWeightVisible = 0;
            }

            // Chassis loads take type and size from the chassis fields and all other loads from
            // the container fields; an empty source field leaves the property's previous value in
            // place.
            if (DetailGeneral.LoadType == LoadType.Chassis ||
                DetailGeneral.LoadType == LoadType.ChassisOnHire)
            {
                if (!string.IsNullOrEmpty(DetailGeneral.Chassis_Type))
                {
                    EquipmentType = DetailGeneral.Chassis_Type;
                }

                if (!string.IsNullOrEmpty(DetailGeneral.Chassis_Size))
                {
                    EquipmentSize = DetailGeneral.Chassis_Size;
                }
            }
            else
            {
                if (!string.IsNullOrEmpty(DetailGeneral.Container_Type))
                {
                    EquipmentType = DetailGeneral.Container_Type;
                }

                if (!string.IsNullOrEmpty(DetailGeneral.Container_Size))
                {
                    EquipmentSize = DetailGeneral.Container_Size;
                }
            }
            if (!string.IsNullOrEmpty(EquipmentSize))
            {
                IsEquipmentSizeVisible = true;
            }
            else
            {
                IsEquipmentSizeVisible = false;
            }
            IsUnreadNotesVisible = DetailGeneral.IsUnreadNotesVisible;
            var flagNotes = DetailGeneral.FlagCodeNotes;
            // Only notes containing DRIVER_NOTE or NOTE are kept. Each adds a newline plus the
            // text after its first '-', so "X-hello" adds "\nhello". A note with no '-' gives
            // IndexOf -1, so Substring(0) keeps the whole note. When there are no flag notes,
            // PickupNote is not reassigned.
            if (flagNotes != null && flagNotes.Length > 0)
            {
                var lastNote = string.Empty;
                foreach (string note in flagNotes)
                {
                    if (note.Contains(ViewConstants.DRIVER_NOTE) || note.Contains(ViewConstants.NOTE))
                    {
                        lastNote += $"{Environment.NewLine}{note.Substring(note.IndexOf('-') + 1)}";
                    }
                }

                PickupNote = lastNote;
            }

            IsNotesArrowVisible = !string.IsNullOrEmpty(PickupNote);
            // Null city, state or zip parts concatenate as empty, so all three missing gives ", ,
            // ".
            OriginInfo = DetailGeneral.OriginCity + ", " + DetailGeneral.OriginState + ", " + DetailGeneral.OriginZipCode;
            DestinationInfo = DetailGeneral.DestinationCity + ", " + DetailGeneral.DestinationState + ", " + DetailGeneral.DestinationZipCode;
            // Both port detention labels are cleared first, and a null flag counts as false, so
            // only an explicit true shows the label.
            LblOriginPortDetention = LblDestinationPortDetention = String.Empty;
            var portDetentionFlagOrigin = false;
            var portDetentionFlagDestination = false;
            if (DetailGeneral.PortDetentionFlagOrigin.HasValue)
            {
                portDetentionFlagOrigin = DetailGeneral.PortDetentionFlagOrigin.Value;
            }

            if (DetailGeneral.PortDetentionFlagDestination.HasValue)
            {
                portDetentionFlagDestination = DetailGeneral.PortDetentionFlagDestination.Value;
            }
            var portDetentionText = AppResources.lblPortDetention;
            if (portDetentionFlagOrigin)
            {
                LblOriginPortDetention = portDetentionText;
            }

            if (portDetentionFlagDestination)
            {
                LblDestinationPortDetention = portDetentionText;
            }
            // The start status must be initialized before GetStartMoveStatus reads it.
            InitializeGetStartMoveStatus();
            IsStartButtonVisible = GetStartMoveStatus();
            // When rail billing can be entered, the add-equipment button is hidden in favour of
            // the rail-billing update button.
            var railBillingVisible = CanEnterRailBilling();
            AddEquipmentButtonVisible = !railBillingVisible && CanUpdateEquipment();
            // On non-retail load-container moves with no seals, the add-seal button appears only
            // when equipment cannot be updated. The flag lives on DetailGeneral, so UpdateMove
            // below saves it with the move.
            if (string.IsNullOrEmpty(DetailGeneral.SealNumbers) && (DetailGeneral.LoadType == LoadType.LoadContainer || DetailGeneral.LoadType == LoadType.Load2Container) && DetailGeneral.IsRetailMove == false)
            {
                DetailGeneral.IsAddSealButtonVisible = !CanUpdateEquipment();
            }
            else
            {
                DetailGeneral.IsAddSealButtonVisible = false;
            }
            _readMove.UpdateMove(DetailGeneral);
            UpdateRailBillingButtonVisible = railBillingVisible;
            // Refresh is hidden once the move is Completed, DriverPaid or Posting.
            IsRefreshButtonVisible = !DetailGeneral.MoveStatus.Equals(MoveStatus.Completed) && !DetailGeneral.MoveStatus.Equals(MoveStatus.DriverPaid) && !DetailGeneral.MoveStatus.Equals(MoveStatus.Posting);
            // The Entry flags test the displayed values taken from the local getters, while the
            // Edit flags further down test DetailGeneral's own fields. A value entered locally
            // therefore hides the entry but not the edit control.
            IsEmptyContainerEntryVisible = DetailGeneral.IsOnGoingWithoutPreStart() && HasEmptyContainer && string.IsNullOrEmpty(EmptyContainerNumber);
            IsWeightEntryVisible = DetailGeneral.IsOnGoingWithoutPreStart() && DetailGeneral.RequiresRailBilling && string.IsNullOrEmpty(Weight);
            // Seal entry also requires the add-equipment button or the rail-billing update button
            // to be visible.
            IsSealNumberEntryVisible = DetailGeneral.IsOnGoingWithoutPreStart() && (DetailGeneral.RequiresRailBilling || DetailGeneral.LoadType == LoadType.Load2Container) &&
                string.IsNullOrEmpty(SealNumber) && (AddEquipmentButtonVisible || UpdateRailBillingButtonVisible);
            // BOL entry is based on the displayed BillOfLading, and the edit flag at 277 is based
            // on BillOfLadingNumber1.
            IsBOLEntryVisible = CheckBOLIsEditable(string.IsNullOrEmpty(BillOfLading));
            IsTemperatureEntryVisible = DetailGeneral.IsOnGoingWithoutPreStart() && HasTemperature && string.IsNullOrEmpty(Temperature);

            IsBOLLabelVisible = !string.IsNullOrEmpty(BillOfLading);
            IsContainerNumberLabelVisible = !string.IsNullOrEmpty(ContainerNumber);
            IsChassisNumberLabelVisible = ShouldChassisVisible() && !string.IsNullOrEmpty(ChassisNumber);
            IsEmptyContainerLabelVisible = !string.IsNullOrEmpty(EmptyContainerNumber);
            IsWeightLabelVisible = !string.IsNullOrEmpty(Weight);
            IsSealNumberLabelVisible = !string.IsNullOrEmpty(SealNumber);
            IsBOLEditVisible = CheckBOLIsEditable(string.IsNullOrEmpty(DetailGeneral.BillOfLadingNumber1));
            IsTemperatureLabelVisible = !string.IsNullOrEmpty(Temperature);

            IsEmptyContainerEditVisible = DetailGeneral.IsOnGoingWithoutPreStart() && HasEmptyContainer &&
                string.IsNullOrEmpty(DetailGeneral.EmptyContainerPrefix) && string.IsNullOrEmpty(DetailGeneral.EmptyContainerNumber);
            IsWeightEditVisible = DetailGeneral.IsOnGoingWithoutPreStart() && DetailGeneral.RequiresRailBilling && DetailGeneral.Weight == 0;
            // Retail moves allow seal editing for rail-billing or Load2Container moves, but only
            // when the rail-billing button is visible. Non-retail moves allow it only for
            // Load2Container.
            if (DetailGeneral.IsRetailMove)
            {
                IsSealNumberEditVisible = DetailGeneral.IsOnGoingWithoutPreStart() && (DetailGeneral.RequiresRailBilling || DetailGeneral.LoadType == LoadType.Load2Container) &&
                    string.IsNullOrEmpty(DetailGeneral.SealNumbers) && UpdateRailBillingButtonVisible;
            }
            else
            {
                IsSealNumberEditVisible = DetailGeneral.IsOnGoingWithoutPreStart() && DetailGeneral.LoadType == LoadType.Load2Container &&
                    string.IsNullOrEmpty(DetailGeneral.SealNumbers);
            }
            IsTemperatureEditVisible = DetailGeneral.IsOnGoingWithoutPreStart() && HasTemperature && string.IsNullOrEmpty(DetailGeneral.Container_Temp);

            IsContainerSizeButtonVisible = !string.IsNullOrEmpty(ContainerEquipmentSize);
            IsContainerTypeLabelVisible = !string.IsNullOrEmpty(ContainerEquipmentType);
            // Chassis size and type are hidden on trailer-type moves even when values exist.
            IsChassisSizeButtonVisible = !string.IsNullOrEmpty(ChassisEquipmentSize) && !IsTrailerTypeMove(DetailGeneral);
            IsChassisTypeLabelVisible = !string.IsNullOrEmpty(ChassisEquipmentType) && !IsTrailerTypeMove(DetailGeneral);

            // Any load type other than Chassis and ChassisOnHire counts as a container or reefer
            // drop-trailer move here.
            var isContainerOrReeferDropTrailerMove = DetailGeneral.LoadType != LoadType.Chassis && DetailGeneral.LoadType != LoadType.ChassisOnHire;
            // The container and chassis entry and edit flags are assigned only inside this block.
            // For bobtail loads, empty-container moves or moves not yet under way, they keep their
            // previous values.
            if (DetailGeneral.IsOnGoingWithoutPreStart() && !HasEmptyContainer && DetailGeneral.LoadType != LoadType.Bobtail && DetailGeneral.LoadType != LoadType.BobtailWithTrailer)
            {
                IsContainerNumberEntryVisible = string.IsNullOrEmpty(ContainerNumber) && isContainerOrReeferDropTrailerMove;
                IsContainerNumberEditVisible = string.IsNullOrEmpty(DetailGeneral.UnitNumber) && string.IsNullOrEmpty(DetailGeneral.UnitPrefix) && isContainerOrReeferDropTrailerMove;
                IsContainerSizeTypeEditVisible = string.IsNullOrEmpty(DetailGeneral.Container_Size) && string.IsNullOrEmpty(DetailGeneral.Container_Type) && isContainerOrReeferDropTrailerMove;
                IsContainerSizeTypeSelectLabelVisible = string.IsNullOrEmpty(ContainerEquipmentSize) && string.IsNullOrEmpty(ContainerEquipmentType) && isContainerOrReeferDropTrailerMove;

                IsChassisNumberEntryVisible = ShouldChassisVisible() && string.IsNullOrEmpty(ChassisNumber);
                IsChassisNumberEditVisible = ShouldChassisVisible() && string.IsNullOrEmpty(DetailGeneral.ChassisPrefix) && string.IsNullOrEmpty(DetailGeneral.ChassisNumber);
                IsChassisSizeTypeEditVisible = string.IsNullOrEmpty(DetailGeneral.Chassis_Size) && string.IsNullOrEmpty(DetailGeneral.Chassis_Type) && ShouldChassisVisible();
                IsChassisSizeTypeSelectLabelVisible = ShouldChassisVisible() && string.IsNullOrEmpty(ChassisEquipmentSize) && string.IsNullOrEmpty(ChassisEquipmentType);
            }

            IsErrorState = DetailGeneral.IsErrorState;

            // If ReferenceDetails is null, the null-conditional chain sends a null list with the
            // "OtherReferences" message.
            MessagingCenter.Send(new TickedMessage(), "OtherReferences", DetailGeneral?.ReferenceDetails?.ToList());
        }

        /// <summary>
        /// Chassis loads always show chassis. For other loads with a missing chassis size or type,
        /// or a trailer-type move, the result depends on the container size and type both being
        /// present on a non-trailer move. Otherwise it is true, so a trailer-type move always
        /// returns false here.
        /// </summary>
        private bool ShouldChassisVisible()
        {
            var isChassisTypeMove = DetailGeneral.LoadType == LoadType.Chassis || DetailGeneral.LoadType == LoadType.ChassisOnHire;
            if (!isChassisTypeMove && (string.IsNullOrEmpty(DetailGeneral.Chassis_Size) || string.IsNullOrEmpty(DetailGeneral.Chassis_Type) || IsTrailerTypeMove(DetailGeneral)))
            {
                return !string.IsNullOrEmpty(ContainerEquipmentSize) && !string.IsNullOrEmpty(ContainerEquipmentType) && !IsTrailerTypeMove(DetailGeneral);
            }
            return true;
        }
        /// <summary>
        /// Determine if container is reefer for a container move
        /// </summary>
        private void BuildTemperature()
        {
            // The flag is reset first, so a container type outside this reefer list, which is
            // matched by exact string, leaves temperature hidden.
            HasTemperature = false;
            var typeReefer = new string[] { ViewConstants.CONTAINER_TYPE_DH, ViewConstants.CONTAINER_TYPE_DR, ViewConstants.CONTAINER_TYPE_HR, ViewConstants.CONTAINER_TYPE_RE, ViewConstants.RO_CONTAINER_TYPE_REEFER_RFR, ViewConstants.RO_CONTAINER_TYPE_REEFER_R96 };
            if (!string.IsNullOrEmpty(ContainerEquipmentType) && typeReefer.Contains(ContainerEquipmentType))
            {
                HasTemperature = true;
                // TemperatureUnits must hold at least one entry, because its first unit is the
                // default name and code.
                selPckrTemperature = TemperatureUnits[0].Code;
                ListPickerTemperature = new List<string>();
                foreach (Temperature unit in TemperatureUnits)
                {
                    ListPickerTemperature.Add(unit.Name);
                }

                selectedTempUnit = TemperatureUnits[0].Name;
                selPckrTemperature = TemperatureUnits[0].Code;
                // Server values come first: Container_Temp "-5" with unit "C" shows "-5 °C". Next
                // come the local value and unit, where the displayed unit name comes from the
                // current SelectedIndex. Next comes a server unit with no value. Otherwise
                // everything is cleared.
                if (!string.IsNullOrEmpty(DetailGeneral.Container_Temp) && !string.IsNullOrEmpty(DetailGeneral.Container_Temp_Unit))
                {
                    Temperature= $"{DetailGeneral.Container_Temp} °{DetailGeneral.Container_Temp_Unit}";
                }
                else if (!string.IsNullOrEmpty(DetailGeneral.LocalTemperature) && !string.IsNullOrEmpty(DetailGeneral.LocalTemperatureUnit))
                {
                    TemperatureValue = DetailGeneral.LocalTemperature;
                    selPckrTemperature = DetailGeneral.LocalTemperatureUnit;
                    selectedTempUnit = ListPickerTemperature[SelectedIndex];
                    Temperature = DetailGeneral.GetLocalTemperature();
                }
                else if (string.IsNullOrEmpty(Temperature) && string.IsNullOrEmpty(DetailGeneral.Container_Temp) && !string.IsNullOrEmpty(DetailGeneral.Container_Temp_Unit))
                {
                    TemperatureValue = string.Empty;
                    selPckrTemperature = DetailGeneral.Container_Temp_Unit;
                    // The server unit is copied into the local unit and saved, so later loads take
                    // the local branch once a value is entered.
                    DetailGeneral.LocalTemperatureUnit = selPckrTemperature;
                    _readMove.UpdateMove(DetailGeneral);
                    
                    // "C" selects picker index 0 and any other unit selects index 1, so the picker
                    // list needs at least two entries in that order.
                    var default_index = DetailGeneral.Container_Temp_Unit == "C" ? 0 : 1;
                    SelectedIndex = default_index;
                    selectedTempUnit = ListPickerTemperature[SelectedIndex];
                }
                else
                {
                    Temperature = "";
                    TemperatureValue = string.Empty;
                    selPckrTemperature = string.Empty;
                }
            }
        }

        /// <summary>
        /// A non-empty BOL returns false at once. For RO users, only internal orders keep the flag
        /// true. For other users, a bill-to customer found as external clears it. Rail billing must
        /// also be required, the move must be under way without pre-start, and
        /// EnterRailBillingSaved must be 0.
        /// </summary>
        private bool CheckBOLIsEditable(bool isBOLEmpty)
        {
            if (!isBOLEmpty)
            {
                return false;
            }
            var isBilToCustomerExternal = true;
            if (userData.IsROUser)
            {
                if (!DetailGeneral.IsInternalOrder)
                {
                    isBilToCustomerExternal = false;
                }
            }
            else if (!string.IsNullOrEmpty(DetailGeneral.BillToCustomerId) && CheckIfMoveIsExternal(DetailGeneral.BillToCustomerId))
            {
                isBilToCustomerExternal = false;
            }

            return isBilToCustomerExternal && DetailGeneral.IsOnGoingWithoutPreStart() && DetailGeneral.RequiresRailBilling && isBOLEmpty && DetailGeneral.EnterRailBillingSaved == 0;
        }
        /// <summary>
        /// Reads a '|'-separated customer list from storage and returns false only when the ID
        /// matches one entry exactly, so "A|B" with "B" gives false and "C" gives true. Split
        /// always returns at least one element, so the count check always passes.
        /// </summary>
        private bool CheckIfMoveIsExternal(string customerId)
        {
            var internalMoveConfig = _persistentStorageManager.ReadValue<string>("INTERNAL_MOVES_CUST_LIST");
            char delimiter = '|';
            var listInternalCustomer = internalMoveConfig.Split(delimiter);

            if (listInternalCustomer != null && listInternalCustomer.Count() > 0)
            {
                if (listInternalCustomer.Contains(customerId))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// The work runs on a pool thread, with the loading indicator shown for as long as the
        /// using block lasts; this is why the page pop inside is marshalled back to the main
        /// thread.
        /// </summary>
        protected async Task CleanupHistory()
        {
            await Task.Run(() =>
            {
                using (StartLoading(AppResources.LoadingMessage))
                {
                    // The recorded action name is "DELETE_HISTORY_ACTION", while the confirm-all
                    // path below records "CLEANUP_HISTORY_ACTION".
                    _appseeService.RecordScreenAction("DELETE_HISTORY_ACTION");
                    CleanupHistoryInternal();
                }
            });
        }

        /// <summary>
        /// After a yes, every move in the list is removed whatever its date, files first and then
        /// the stored move. ToList takes a snapshot, so removing during the loop does not change
        /// the sequence being iterated.
        /// </summary>
        protected async Task DeleteHistoryRepository()
        {
            var deleteHistory = await ShowYesNoAlert(AppResources.title_activity_history_moves, AppResources.dialog_confirmation_delete_history);
            if (deleteHistory)
            {
                _appseeService.RecordScreenAction("CLEANUP_HISTORY_ACTION");
                foreach (var move in _readMove.GetMoveList("C").ToList())
                {
                    DeleteFiles(move.ExternalMoveId);
                    _readMove.RemoveMove(move);
                }
                MessagingCenter.Send(new TickedMessage(), "ReloadHistoryList", string.Empty);
                Device.BeginInvokeOnMainThread(_navigator.RemoveLastPageFromStack);
            }
        }

        /// <summary>
        /// Deletes every existing file listed in the move's send-document records, then passes the
        /// last path visited to DeleteDirectory; when no records or paths exist, that path stays
        /// empty.
        /// </summary>
        private void DeleteFiles(string externalMoveId)
        {
            var path = string.Empty;
            var attachList = _beSendDocumentRepository.FindAll(m => m.MoveExternalId == externalMoveId).ToList();
            foreach (var file in attachList)
            {
                foreach (var subPath in file.MoveDocuments.Paths)
                {
                    path = subPath;
                    if (_folderProvider.FileExists(subPath))
                        _folderProvider.DeleteImage(subPath);
                }
            }
            // deletes the save directory to avoid signature in File system. Issue on IOS - checking file system
            _folderProvider.FileExists(path);
            _folderProvider.DeleteDirectory(path);
        }

        /// <summary>
        /// History days come from the "UserName" user record; an empty or non-numeric value falls
        /// back to 5. The comparison uses dates only, so with 5 days on the 10th, moves whose
        /// WorkDate falls on or before the 5th are removed.
        /// </summary>
        private void CleanupHistoryInternal()
        {
            try
            {
                var dateFormat = "MM/dd/yyyy HH:mm";
                var user = _userRepository.FindByKey("UserName");
                var historyDay = string.IsNullOrEmpty(user.HistoryDays) ? "5" : user.HistoryDays;
                var days = 0;

                if (!int.TryParse(historyDay, out days))
                {
                    days = 5;
                }
                var dateToRemove = DateTime.Now.Subtract(TimeSpan.FromDays(days));

                // WorkDate must match "MM/dd/yyyy HH:mm" exactly. A value that fails to parse
                // throws inside the query, so the catch logs it and no move is deleted, and the
                // reload and page pop are skipped.
                foreach (var move in _readMove.GetMoveList("C").ToList().Where(m => DateTime.ParseExact(m.WorkDate, dateFormat, CultureInfo.InvariantCulture).Date <= dateToRemove.Date).ToList())
                {
                    DeleteFiles(move.ExternalMoveId);
                    _readMove.RemoveMove(move);
                    Logger.Current.LogInfo("Move delete from History:" + move.ExternalMoveId);
                }
                // The reload message lets the history list refresh, and the page is popped on the
                // main thread because this runs inside Task.Run.
                MessagingCenter.Send(new TickedMessage(), "ReloadHistoryList", string.Empty);
                Device.BeginInvokeOnMainThread(_navigator.RemoveLastPageFromStack);
            }
            catch (Exception ex)
            {
                Logger.Current.LogError(ex.ToString());
            }
        }

        /// <summary>
        /// The popup opens only when equipment can be updated. It receives DetailGeneral, the popup
        /// type and the denied handler, and its Action runs UpdateAfterTransaction(true) to refresh
        /// this screen afterwards.
        /// </summary>
        private async Task UpdateEquipmentInfo()
        {
           
            if (CanUpdateEquipment())
            {
                await _navigator.PushPopUpAsync<EquipmentUpdatePopupViewModel>(x =>
                {
                    x.DetailGeneral = DetailGeneral;
                    x.Action = async () =>
                    {
                        await UpdateAfterTransaction(true);
                    };
                    x.ActionADDenied = ActionDenied;
                    x.EquipmentType = EquipmentPopupType;
                });
            }
        }
        #endregion
    }
}
