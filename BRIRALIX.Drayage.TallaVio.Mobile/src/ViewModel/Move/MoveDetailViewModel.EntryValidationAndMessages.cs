/*
 * Handles the editable parts of the move detail screen: picking container and chassis size/type
 * codes, entering temperature, and checking weight, container and chassis numbers before they are
 * stored on the move. Each accepted value is written into DetailGeneral and saved with
 * _readMove.UpdateMove, then mirrored into bound properties and visibility flags that the page
 * shows or hides. Choosing a container code runs BuildChassisTemperature, which resets the chassis
 * and temperature sections to match. The validators return false and show one alert on failure.
 * Also subscribes to MessagingCenter messages so that refresh, arrival, departure and route
 * changes update this screen on the main thread.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Essentials;
using Xamarin.Forms;
using BRIRALIX.Drayage.TallaVio.Mobile.Common;
using BRIRALIX.Drayage.TallaVio.Mobile.Common.Helpers;
using BRIRALIX.Drayage.TallaVio.Mobile.CustomControls;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity.MoveDetail;
using BRIRALIX.Drayage.TallaVio.Mobile.Helpers;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Infrastructure;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.ViewModels;
using BRIRALIX.Drayage.TallaVio.Mobile.Message;
using BRIRALIX.Drayage.TallaVio.Mobile.Resources.Strings;
using BRIRALIX.Drayage.TallaVio.Mobile.ViewModels;
using Strings = BRIRALIX.Drayage.TallaVio.Mobile.Resources.Strings.AppResources;

namespace BRIRALIX.Drayage.TallaVio.Mobile.ViewModel.Move
{
    /// <summary>
    /// View Model for Move Detail View
    /// </summary>     
    public partial class MoveDetailViewModel : RefreshMovesViewModel
    {
        /// <summary>
        /// Gets the refresh move from FAB.
        /// </summary>
        /// <value>
        /// The refresh move from FAB.
        /// </value>
        public ICommand RefreshMoveFromFAB
        {
            get
            {               
                // The refresh is skipped while MoveHelper.IsEventBusy is set, so that a manual
                // refresh does not run alongside an event update. After RefreshMoves the move is
                // read again by ExternalMoveId. If it is no longer stored locally, or its status
                // is F, C or E, the detail page is popped. Otherwise the screen is rebuilt with
                // UpdateAfterTransaction(true).
                return CreateCommand(async () =>
                {
                    if(MoveHelper.IsEventBusy)
                    {
                        Logger.Current.LogInfo("RefreshMoveFromFAB blocked. Event update is being updated in background");
                        return;
                    }

                    _logger.LogInfo("Refresh Moves from Move Detail FAB");
                    await RefreshMoves();
                    BEMoveDetail localMove = _readMove.GetMoveById(DetailGeneral.ExternalMoveId);
                    if (localMove == null ||
                        (localMove != null && (string.Equals(localMove.MoveStatus, "F") || 
                                              string.Equals(localMove.MoveStatus, "C") || 
                                              string.Equals(localMove.MoveStatus, "E"))))
                    {
                        _navigator.RemoveLastPageFromStack();
                    }
                    else
                    {
                        await UpdateAfterTransaction(true);
                    }
                    return;
                });
            }
        }      

        /// <summary>
        /// Called when [temperature picker selected index changed].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        public void OnTemperaturePickerSelectedIndexChanged(object sender, EventArgs e)
        {
            // This is a direct cast, so a sender that is not a Picker throws here instead of
            // giving null.
            var picker = (Xamarin.Forms.Picker)sender;
            if (picker != null)
            {
                var index = picker.SelectedIndex;
                this.SelectedIndex = index;
                // SelectedIndex is -1 when nothing is chosen, and the code then falls back to the
                // first unit. TemperatureUnits and ListPickerTemperature are read at the same
                // index, so both lists must keep the same order.
                this.selPckrTemperature = index != -1 ? this.TemperatureUnits[index].Code : this.TemperatureUnits[0].Code;
                this.selectedTempUnit = index != -1 ? this.ListPickerTemperature[index] : this.ListPickerTemperature[0];
            }
        }

        /// <summary>
        /// Called when [container stselected].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        public void OnContainerSTSelected(object sender, EventArgs e)
        {           
            var selector = ((BindablePicker)sender);

            if (selector != null)
            {
                // The size and type codes are looked up from the chosen code in ContainerSTList.
                // For example, a code whose entry has size "40" sets both LocalContainerSize and
                // ContainerEquipmentSize to "40".
                if (!string.IsNullOrEmpty(this.SelectedContainerST))
                {
                    DetailGeneral.LocalContainerSize = EquipmentSTHelper.GetSizeCodeFromSTCode(ContainerSTList, SelectedContainerST);
                    DetailGeneral.LocalContainerType = EquipmentSTHelper.GetTypeCodeFromSTCode(ContainerSTList, SelectedContainerST);                    

                    _readMove.UpdateMove(DetailGeneral);
                    ContainerEquipmentSize = DetailGeneral.LocalContainerSize;
                    ContainerEquipmentType = DetailGeneral.LocalContainerType;

                    // A container number is only re-submitted once both size and type are known.
                    // SaveDetailGeneral then handles it with the new size and type already stored.
                    if ((!string.IsNullOrEmpty(ContainerEquipmentSize) && !string.IsNullOrEmpty(ContainerEquipmentType)))
                    {
                        if (!string.IsNullOrEmpty(ContainerNumber))
                        {
                            SaveDetailGeneral("ContainerNumber", ContainerNumber, false);                            
                        }
                        IsContainerSizeTypeSelectLabelVisible = false;
                        IsContainerSizeButtonVisible = true;
                        IsContainerTypeLabelVisible = true;
                    }
                    else
                    {
                        IsContainerSizeTypeSelectLabelVisible = true;
                        IsContainerSizeButtonVisible = false;
                        IsContainerTypeLabelVisible = false;
                    }

                    // Runs on every non-empty selection, so the chassis and temperature sections
                    // are rebuilt against the new container size and type.
                    BuildChassisTemperature();
                }
            }            
        }

        /// <summary>
        /// Rebuilds the chassis and temperature sections after the container code changes. The
        /// chassis part runs only when the move has neither a chassis prefix nor a chassis number.
        /// In that case the chassis code comes from the move's chassis size and type, or is set to
        /// the "99" entry when either is missing. One of three branches then applies. The
        /// temperature part runs only when the move carries no container temperature and no unit.
        /// </summary>
        private void BuildChassisTemperature()
        {
            // HasTemperature is cleared on every call and is not set again anywhere in this
            // method.
            HasTemperature = false;

            if (string.IsNullOrEmpty(DetailGeneral.ChassisPrefix) && string.IsNullOrEmpty(DetailGeneral.ChassisNumber))
            {              
                if (!string.IsNullOrEmpty(this.DetailGeneral.Chassis_Size) && !string.IsNullOrEmpty(this.DetailGeneral.Chassis_Type))
                {
                    this.SelectedChassisST = EquipmentSTHelper.GetSTCodeFromST(ChassisSTList, this.DetailGeneral.Chassis_Size, this.DetailGeneral.Chassis_Type);
                    
                }else
                { 
                    this.SelectedChassisST = getIndexOfByCodeChassisST(ChassisSTList, "99");
                }

                // First branch: a non-trailer move whose container code is not "99" but whose
                // chassis code is "99". The chassis picker is limited to the entries allowed for
                // the container size, and any chassis size, type or temperature the driver entered
                // earlier is cleared so it can be chosen again.
                if ((!IsTrailerTypeMove(DetailGeneral) && !this.SelectedContainerST.Equals("99")) &&
                    this.SelectedChassisST.Equals("99"))
                {
                    this.ListOfChassisST = EquipmentSTHelper.GetChassisListFromContainerSize(ChassisSTList, ContainerEquipmentSize);
                    // Raised by hand so the bound picker reloads the filtered list.
                    OnPropertyChanged("ListOfChassisST");

                    if (!string.IsNullOrEmpty(this.ChassisNumber))
                    {
                        // A chassis number that is already known is shown as a label with an edit
                        // button. An empty one shows the entry field instead.
                        this.IsChassisNumberEditVisible = true;
                        this.IsChassisNumberEntryVisible = false;
                        this.IsChassisNumberLabelVisible = true;

                    }
                    else
                    {
                        this.IsChassisNumberEditVisible = true;
                        this.IsChassisNumberEntryVisible = true;
                        this.IsChassisNumberLabelVisible = false;
                    }

                    DetailGeneral.LocalChassisSize = DetailGeneral.LocalChassisType = string.Empty;
                    DetailGeneral.LocalTemperature = DetailGeneral.LocalTemperatureUnit = string.Empty;
                    _readMove.UpdateMove(DetailGeneral);

                    this.ChassisEquipmentSize = this.ChassisEquipmentType = string.Empty;
                    this.IsChassisSizeTypeEditVisible = true;
                    this.IsChassisSizeTypeSelectLabelVisible = true;
                    this.IsChassisSizeButtonVisible = false;
                    this.IsChassisTypeLabelVisible = false;

                }else if (!this.SelectedChassisST.Equals("99")) 
                {
                    if (!string.IsNullOrEmpty(this.ChassisNumber))
                    {
                        this.IsChassisNumberEditVisible = true;
                        this.IsChassisNumberEntryVisible = false;
                        this.IsChassisNumberLabelVisible = true;

                    }
                    else
                    {
                        this.IsChassisNumberEditVisible = true;
                        this.IsChassisNumberEntryVisible = true;
                        this.IsChassisNumberLabelVisible = false;
                    }

                }else 
                {
                    // Last branch: the chassis code is "99" and the move is a trailer move or its
                    // container code is "99". All local chassis data is cleared and saved, and
                    // every chassis control is hidden, including the number entry.
                    DetailGeneral.LocalChassisSize = DetailGeneral.LocalChassisType = DetailGeneral.LocalChassisNumber = string.Empty;
                    _readMove.UpdateMove(DetailGeneral);

                    ChassisEquipmentSize = ChassisEquipmentType = ChassisNumber = string.Empty;
                    IsChassisSizeButtonVisible = IsChassisTypeLabelVisible = IsChassisSizeTypeSelectLabelVisible = IsChassisSizeTypeEditVisible = IsChassisNumberLabelVisible
                        = IsChassisNumberEntryVisible = IsChassisNumberEditable = IsChassisNumberEditVisible = false;
                }
            }
          
            if (string.IsNullOrEmpty(DetailGeneral.Container_Temp) && 
                string.IsNullOrEmpty(DetailGeneral.Container_Temp_Unit))                
            {                
                // A reefer container needs a temperature. Earlier local temperature values are
                // cleared and saved before BuildTemperature fills the choices, and then the entry
                // is shown.
                if (!string.IsNullOrEmpty(ContainerEquipmentType) && MoveHelper.IsContainerReefer(ContainerEquipmentType))
                {
                    DetailGeneral.LocalTemperature = DetailGeneral.LocalTemperatureUnit = string.Empty;
                    _readMove.UpdateMove(DetailGeneral);

                    BuildTemperature();                    

                    IsTemperatureEditVisible = true;
                    IsTemperatureEntryVisible = true;
                    IsTemperatureLabelVisible = false;
                   
                }else
                {
                    // Any other container type hides all temperature controls and clears the
                    // entered value and the chosen unit.
                    IsTemperatureEntryVisible = IsTemperatureEditVisible = IsTemperatureLabelVisible = false;
                    TemperatureValue = selPckrTemperature = string.Empty;
                }
            }
        }

        /// <summary>
        /// Called when [chassis stselected].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        public void OnChassisSTSelected(object sender, EventArgs e)
        {
            var selector = ((BindablePicker)sender);

            if (selector != null)
            {
                // Both codes come from ChassisSTList for the chosen chassis code and may be empty
                // when the code has no matching entry.
                var chassisSize = EquipmentSTHelper.GetSizeCodeFromSTCode(ChassisSTList, this.SelectedChassisST);
                var chassisType = EquipmentSTHelper.GetTypeCodeFromSTCode(ChassisSTList, this.SelectedChassisST);

                // if user should select chassisST which is greater or equal to container size
                if (!string.IsNullOrEmpty(chassisSize) && !string.IsNullOrEmpty(ContainerEquipmentSize) && 
                    Convert.ToInt32(chassisSize) < Convert.ToInt32(ContainerEquipmentSize))
                {
                    // The alert is posted to the main thread and not awaited, so the visibility
                    // changes below take effect before it appears.
                    Device.BeginInvokeOnMainThread(async () => await this.ShowOkAlert(Strings.error, Strings.chassisSizeErrorMsg));
                    IsChassisSizeTypeSelectLabelVisible = true;
                    IsChassisSizeButtonVisible = IsChassisTypeLabelVisible = false;
                    return;
                }

                //if the selected chassis is greather or equal to container
                if (!string.IsNullOrEmpty(chassisSize) && !string.IsNullOrEmpty(chassisType) &&
                        !string.IsNullOrEmpty(ContainerEquipmentSize) &&
                        Convert.ToInt32(chassisSize) >= Convert.ToInt32(ContainerEquipmentSize))
                {
                    DetailGeneral.LocalChassisSize = chassisSize;
                    DetailGeneral.LocalChassisType = chassisType;
                    _readMove.UpdateMove(DetailGeneral);


                    ChassisEquipmentSize = DetailGeneral.LocalChassisSize;
                    ChassisEquipmentType = DetailGeneral.LocalChassisType;

                    IsChassisSizeTypeSelectLabelVisible = false;
                    IsChassisSizeButtonVisible = true;
                    IsChassisTypeLabelVisible = true;

                }else
                {
                    // This branch is reached when the chassis type or the container size is empty.
                    // The chassis codes are cleared and saved, and because both are now empty, the
                    // select prompt depends only on ShouldChassisVisible.
                    DetailGeneral.LocalChassisSize = DetailGeneral.LocalChassisType = string.Empty;
                    _readMove.UpdateMove(DetailGeneral);
                    ChassisEquipmentSize = ChassisEquipmentType = string.Empty;
                    IsChassisSizeTypeSelectLabelVisible = ShouldChassisVisible() && string.IsNullOrEmpty(ChassisEquipmentSize) && string.IsNullOrEmpty(ChassisEquipmentType);
                    IsChassisSizeButtonVisible = IsChassisTypeLabelVisible = false;

                }

              
            }
        }

        /// <summary>
        /// Validates the weight.
        /// </summary>
        /// <param name="weight">The weight.</param>
        /// <returns>If the value is valid</returns>
        async Task<bool> ValidateWeight(string weight)
        {
            bool result = true;
            var message = string.Empty;
            string strWeight = null;
            try
            {
                // For "1234.56" this gives "1234". With no dot, IndexOf returns -1 and Substring
                // throws, so the catch uses the whole trimmed text instead, e.g. " 1234 " becomes
                // "1234".
                strWeight = weight.Substring(0, weight.IndexOf("."));
            }
            catch (Exception)
            {
                strWeight = weight.Trim();
            }

            // An empty string passes IsDigitsOnly, because the loop never runs, and is then
            // rejected below as a mandatory field.
            if (!IsDigitsOnly(strWeight))
            {
                message = "Invalid Weight value. It must be numbers";
                result = false;
            }
            else if (!string.IsNullOrEmpty(strWeight))
            {
                DetailGeneral.LocalWeight = strWeight;
                _readMove.UpdateMove(DetailGeneral);

                var newWeight = Convert.ToDouble(strWeight);

                // "0" or "000" converts to 0 and is reported as a missing mandatory weight, not as
                // a format error.
                if (newWeight > 0)
                {
                    if (newWeight > 2000000000)
                    {
                        message = AppResources.weight_value_overflow;
                        result = false;
                    }

                }
                else
                {
                    message = string.Format(AppResources.mandatory_field, AppResources.weight);
                    result = false;
                }
            }
            else
            {
                message = string.Format(AppResources.mandatory_field, AppResources.weight);
                result = false;
            }

            if (!result)
            {
                await ShowOkAlert(AppResources.error, message);
            }
            return result;
        }
        /// <summary>
        /// Accepts only ASCII '0' to '9'. Signs, spaces, separators and non-ASCII digits all fail.
        /// </summary>
        private bool IsDigitsOnly(string weight)
        {
            var str = weight;
            foreach (var c in str)
            {
                if (c < '0' || c > '9')
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Validates the empty container number.
        /// </summary>
        /// <param name="containerNumber">The container number.</param>
        /// <returns>If the value is valid</returns>
        async Task<bool> ValidateEmptyContainerNumber(string containerNumber)
        {
            bool result = true;
            var message = string.Empty;

            DetailGeneral.LocalEmptyContainer = containerNumber;
            _readMove.UpdateMove(DetailGeneral);

            if (containerNumber.Length < 10)
            {
                message = AppResources.container_length;
                result = false;
            }
            else if (!ContainerChassisHelper.ValidFormatContainer(containerNumber))
            {
                message = AppResources.containerFormat;
                result = false;
            }

            if (!result)
            {
                await ShowOkAlert(AppResources.error, message);
            }
            return result;
        }


        /// <summary>
        /// Validates the container number.
        /// </summary>
        /// <param name="containerNumber">The container number.</param>
        /// <returns>If the value is valid</returns>
        async Task<bool> ValidateContainerNumber(string containerNumber)
        {
            bool result = true;
            var message = string.Empty;

            var size = !string.IsNullOrEmpty(DetailGeneral.Container_Size) ? DetailGeneral.Container_Size :
                       (!string.IsNullOrEmpty(DetailGeneral.LocalContainerSize) ? DetailGeneral.LocalContainerSize : string.Empty);
            var type = !string.IsNullOrEmpty(DetailGeneral.Container_Type) ? DetailGeneral.Container_Type :
                       (!string.IsNullOrEmpty(DetailGeneral.LocalContainerType) ? DetailGeneral.LocalContainerType : string.Empty);

            // Without both a size and a type, no number can be judged, so the driver is asked to
            // choose the container code first.
            if (string.IsNullOrEmpty(size) || string.IsNullOrEmpty(type))
            {
                message = AppResources.ContainerSTMissingErrorMsg;
                result = false;
            }
            else if (containerNumber.Length < 10)
            {
                // A number shorter than 10 characters is still accepted when
                // DetailGeneral.IsTrailer approves it for this type. Otherwise type "TRL" gets the
                // trailer length message and every other type gets the container length message.
                if (!DetailGeneral.IsTrailer(type, containerNumber))
                {
                    message = ((type == "TRL") ? AppResources.tr_container_length : AppResources.container_length);
                    result = false;
                }
            }
            else if (type != "TR" && type != "TRL" && ContainerChassisHelper.ValidFormatContainer(containerNumber)) 
            {
                // The check digit applies to sizes 20, 40 and 45, and to size 53 only with type
                // "110". It is computed from the first 10 characters.
                if (size.Equals("20") ||
                    size.Equals("40") ||
                    size.Equals("45") ||
                    (type.Equals("110") &&
                     size.Equals("53")))
                {
                    int checkDigit = CodeUtils.CalculateCheckDigit(containerNumber.Substring(0, 10));
                    // An 11-character number must end in the computed digit and is stored only if
                    // it matches.
                    if (containerNumber.Length == 11)
                    {
                        if (!checkDigit.ToString().Equals(containerNumber.Substring(10, 1)))
                        {
                            message = AppResources.container_check_digit;
                            result = false;
                        }
                        else
                        {
                            DetailGeneral.LocalContainerNumber = containerNumber;
                            _readMove.UpdateMove(DetailGeneral);
                        }
                    }
                    else
                    {
                        // A number that is not 11 characters long is rejected when it matches the
                        // move's chassis number. A 10-character number is otherwise stored with
                        // the computed digit added, so "ABCU123456" is saved as those ten
                        // characters followed by the digit.
                        if (ContainerChassisHelper.IsContainerChassisEqual(containerNumber, this.DetailGeneral.GetLocalChassisNumber()))
                        {
                            message = AppResources.msg_cont_chas_no_same;
                            result = false;
                        }
                        else
                        { 
                            if (containerNumber.Length == 10)
                            {
                                DetailGeneral.LocalContainerNumber = $"{containerNumber}{checkDigit}";
                                _readMove.UpdateMove(DetailGeneral);
                            }
                        }
                    }
                }else if (containerNumber.Length == 10 && size.Equals("53"))
                {
                    DetailGeneral.LocalContainerNumber = containerNumber;
                    _readMove.UpdateMove(DetailGeneral);
                }
            }else if (containerNumber.Length >= 10 && type == "TRL")
            {
                if (containerNumber.Length == 10)
                {
                    DetailGeneral.LocalContainerNumber = containerNumber;
                    _readMove.UpdateMove(DetailGeneral);
                }
                else
                {
                    message = AppResources.tr_container_length;
                    result = false;
                }
            }else if (type != "TR" && type != "TRL")
            {
                message = AppResources.containerFormat;
                result = false;
            }

            if (!result)
            {
                IsSelected = false;
                PeelPileValidation = false;
                await ShowOkAlert(AppResources.error, message);
            }
            return result;
        }
        
        /// <summary>
        /// Validates the chassis number.
        /// </summary>
        /// <param name="chassisNumber">The chassis number.</param>
        /// <returns>If the value is valid</returns>
        async Task<bool> ValidateChassisNumber(string chassisNumber)
        {
            var chassisSize = !string.IsNullOrEmpty(DetailGeneral.Chassis_Size) ? DetailGeneral.Chassis_Size :
                      (!string.IsNullOrEmpty(DetailGeneral.LocalChassisSize) ? DetailGeneral.LocalChassisSize : string.Empty);

            var chassisType = !string.IsNullOrEmpty(DetailGeneral.Chassis_Type) ? DetailGeneral.Chassis_Type :
                       (!string.IsNullOrEmpty(DetailGeneral.LocalChassisType) ? DetailGeneral.LocalChassisType : string.Empty);

            bool result = true;
            var message = string.Empty;

            if (string.IsNullOrEmpty(chassisSize) || string.IsNullOrEmpty(chassisType))
            {
                message = AppResources.ChassisSTMissingErrorMsg;
                result = false;
            }

            // Six characters is the minimum. Longer numbers must also pass
            // ContainerChassisHelper.ValidFormatChassis.
            if (chassisNumber.Length < 6)
            {
                message = string.Format(AppResources.field_length_min, AppResources.chassisNumber, 6);
                result = false;
            }
            else if (!ContainerChassisHelper.ValidFormatChassis(chassisNumber))
            {
                message = AppResources.chassisFormat;
                result = false;
            }

            // Compared with the stored container number, so one value cannot be used as both
            // container and chassis number.
            if (ContainerChassisHelper.IsContainerChassisEqual(this.DetailGeneral.GetLocalContainerNumber(), chassisNumber))
            {
                message = AppResources.msg_cont_chas_no_same;
                result = false;
            }

            if (!result)
            {
                await ShowOkAlert(AppResources.error, message);
            }
            else
            {
                DetailGeneral.LocalChassisNumber = chassisNumber;
                _readMove.UpdateMove(DetailGeneral);
            }
            return result;
        }

        /// <summary>
        /// Handlers the received UI update message.
        /// </summary>
        private void HandlerReceivedUIUpdateMessage()
        {
            // Subscribes with this view model as the subscriber for "UIUpdate" messages. On
            // UpdateUI the screen is redrawn on the main thread without a new transaction, by
            // calling UpdateAfterTransaction(false).
            MessagingCenter.Subscribe<GeofencingMessage>(this, "UIUpdate",
                (o) =>
                {
                    if (o.Status == GeofencingMessage.UpdateUI.Status)
                    {
                        Device.BeginInvokeOnMainThread(async () =>
                        {  
                            using (StartLoading(Strings.LoadingMessage))
                            {
                                await UpdateAfterTransaction(false);
                                Logger.Current.LogInfo("###### UIUpdate from MoveDetailViewModel::HandlerReceivedGeofencingMessage()-- PRO# " + DetailGeneral.ExternalMoveId);
                                _appseeService.RecordScreenAction(DetailGeneral.ExternalMoveId + ": Auto HandlerReceivedGeofencingMessage FINISH_MOVE_ACTION");

                                // Keeps the loading overlay up for ProgressDuration after the
                                // update finishes, before the using block disposes it.
                                await Task.Delay(ProgressDuration);
                            }
                        });
                    }
                });
        }

        private void HandlerReceivedStartFailedUIUpdateMessage()
        {
            // On a StartFailedUpdateUI message the detail page is popped on the main thread, and
            // the move is not reloaded.
            MessagingCenter.Subscribe<GeofencingMessage>(this, "StartFailedUpdateUI",
                (o) =>
                {
                    if (o.Status == GeofencingMessage.StartFailedUpdateUI.Status)
                    {
                        Device.BeginInvokeOnMainThread(async () =>
                        {
                            Logger.Current.LogInfo("###### UIUpdate after start failed from MoveDetailViewModel::HandlerReceivedStartFailedUIUpdateMessage()-- PRO# " + DetailGeneral.ExternalMoveId);
                            _navigator.RemoveLastPageFromStack();                            
                         });
                    }
                });

        }


        /// <summary>
        /// Handlers the received geofencing message.
        /// </summary>
        private void HandlerReceivedGeofencingMessage()
        {
            // Handles geofence events sent under "Geofencing". Arrival, departure and auto-start
            // of the next move show a status text, rebuild the screen with
            // UpdateAfterTransaction(true), and may close the page. Auto-finish and UI update only
            // rebuild the screen.
            MessagingCenter.Subscribe<GeofencingMessage>(this, "Geofencing",
                (o) =>
                {
                    if (o.Status == GeofencingMessage.UpdateArrival.Status
                        || o.Status == GeofencingMessage.UpdateDeparture.Status
                        || o.Status == GeofencingMessage.AutoStartNextMove.Status)                        
                    {
                        var message = string.Empty;
                        switch (o.Status)
                        {
                            case GeofenceStatus.UpdateArrival:
                                message = Strings.lblSendingAutoArrival;
                                break;
                            case GeofenceStatus.UpdateDeparture:
                                message = Strings.lblSendingAutoDeparture;
                                break;
                            // Auto-start of the next move uses the same departure text as a
                            // departure.
                            case GeofenceStatus.AutoStartNextMove:
                                message = Strings.lblSendingAutoDeparture;
                                break;
                        }

                        Device.BeginInvokeOnMainThread(async () =>
                        {
                            using (StartLoading(message))
                            {
                                await UpdateAfterTransaction(true);
                                Logger.Current.LogInfo($"###### Event update from MoveDetailViewModel::HandlerReceivedGeofencingMessage()-- PRO# {DetailGeneral.ExternalMoveId}: {o.Status}");

                                await Task.Delay(ProgressDuration);
                            }

                            // Reads a stored flag that marks the move as already finished. It is
                            // reset to false before the page is popped, so one flag closes the
                            // page only once.
                            var isMoveFinished = _persistentStorageManager.ReadValue<bool>("IS_MOVE_ALREADY_FINISHED");

                            if (isMoveFinished)
                            {
                                _persistentStorageManager.AddValue<bool>("IS_MOVE_ALREADY_FINISHED", false);                                
                                // Posted again to the main thread so the pop runs after the
                                // current callback has finished.
                                Device.BeginInvokeOnMainThread(_navigator.RemoveLastPageFromStack);
                            }                                                        
                        });
                    }
                    else if (o.Status == GeofencingMessage.AutoFinishMove.Status)
                    {
                        // Auto-finish shows the departure text and rebuilds with
                        // UpdateAfterTransaction(true), but does not check the finished flag or
                        // close the page.
                        Device.BeginInvokeOnMainThread(async () =>
                        {
                            using (StartLoading(Strings.lblSendingAutoDeparture))
                            {
                                await UpdateAfterTransaction(true);
                                Logger.Current.LogInfo("###### FinishMoveProcess from MoveDetailViewModel::HandlerReceivedGeofencingMessage()-- PRO# " + DetailGeneral.ExternalMoveId);
                                _appseeService.RecordScreenAction(DetailGeneral.ExternalMoveId + ": Auto HandlerReceivedGeofencingMessage FINISH_MOVE_ACTION");

                                await Task.Delay(ProgressDuration);
                            }
                        });
                    }
                    else if (o.Status == GeofencingMessage.UpdateUI.Status)
                    {
                        // Same handling as the "UIUpdate" subscription, but for the UpdateUI
                        // status when it arrives on the "Geofencing" channel.
                        Device.BeginInvokeOnMainThread(async () =>
                        {
                            using (StartLoading(Strings.LoadingMessage))
                            {
                                await UpdateAfterTransaction(false);
                                Logger.Current.LogInfo("###### UIUpdate from MoveDetailViewModel::HandlerReceivedGeofencingMessage()-- PRO# " + DetailGeneral.ExternalMoveId);
                                _appseeService.RecordScreenAction(DetailGeneral.ExternalMoveId + ": Auto HandlerReceivedGeofencingMessage FINISH_MOVE_ACTION");

                                await Task.Delay(ProgressDuration);
                            }
                        });
                    }
                });
        }

        /// <summary>
        /// Handlers the received obsalia message.
        /// </summary>
        private void HandlerReceivedObsaliaMessage()
        {
            // Follows the on-route and off-route status. RouteBackgroundColor set to true means on
            // route, and RouteLabelText gets the matching text. Any other status is ignored.
            MessagingCenter.Subscribe<RouteHeaderMessaging>(this, "RouteHeader",
                (o) =>
                {
                    if (o.Status == RouteHeaderMessaging.OnRoute.Status)
                    {
                        RouteBackgroundColor = true;
                        RouteLabelText = Strings.act_main_menu_road_on_route;
                    }
                    else if (o.Status == RouteHeaderMessaging.OffRoute.Status)
                    {
                        RouteBackgroundColor = false;
                        RouteLabelText = Strings.act_main_menu_road_off_route;
                    }
                });
        }
        
        /// <summary>
        /// Called when [command error].
        /// </summary>
        /// <param name="ex">The ex.</param>
        public override void OnCommandError(Exception ex)
        {
            // Adds nothing of its own and passes command errors to the base handling.
            base.OnCommandError(ex);
        }

        /// <summary>
        /// Currents the refresh move push notification.
        /// </summary>
        /// <returns></returns>
        protected async Task Current_RefreshMovePushNotification()
        {
            // Redraws from current data and clears IsLoading afterwards.
            UpdateUI();

            IsLoading = false;
        }
    }
}
