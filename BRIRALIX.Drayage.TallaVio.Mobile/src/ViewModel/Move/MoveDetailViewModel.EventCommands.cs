/*
 * Implements the move-detail screen's actions. Predicates decide whether the equipment,
 * rail-billing and start-move controls apply to the shown move, and commands open follow-up pages
 * or run manual arrival and departure updates. Most paths read DetailGeneral and, when the
 * persisted "OnGoingExists" flag is set, the on-going move loaded through _readMove. Pages opened
 * from here receive DetailGeneral and a callback that calls UpdateAfterTransaction(true). Manual
 * event commands check the screen's IsBusy and the shared MoveHelper.IsEventBusy flag and refuse
 * to run while either is set. Starting a move while another is on going runs ExecuteTransition,
 * which finishes the on-going move before the selected one is started.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity.Constant;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity.MoveDetail;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity.SendDocument;
using BRIRALIX.Drayage.TallaVio.Mobile.Helpers;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.BackgroundTasks;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Infrastructure;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.ViewModels;
using BRIRALIX.Drayage.TallaVio.Mobile.Message;
using BRIRALIX.Drayage.TallaVio.Mobile.Services;
using BRIRALIX.Drayage.TallaVio.Mobile.ViewModel.Dialog;
using Resx = BRIRALIX.Drayage.TallaVio.Mobile.Resources.Strings;
using BRIRALIX.Drayage.TallaVio.Mobile.Domain.Tasks.Documents;
using BRIRALIX.Drayage.TallaVio.Mobile.ViewModels;

namespace BRIRALIX.Drayage.TallaVio.Mobile.ViewModel.Move
{
    public partial class MoveDetailViewModel : RefreshMovesViewModel
    {
        #region Commands

        /// <summary>
        /// Shows the missing-seal warning first, then lets the driver act on it. Non-retail moves
        /// get the equipment popup and retail moves get the additional-information page; both
        /// refresh the screen through UpdateAfterTransaction(true) when their action callback
        /// fires.
        /// </summary>
        private async Task AddSealWarningMessage()
        {
            await ShowOkAlert(Resx.AppResources.warning, Resx.AppResources.missingSeal_warning);

            if (!DetailGeneral.IsRetailMove)
            {
                await _navigator.PushPopUpAsync<EquipmentUpdatePopupViewModel>(x =>
                {
                    x.DetailGeneral = DetailGeneral;
                    x.Action = new Action(async () =>
                    {
                        await UpdateAfterTransaction(true);
                    });

                    x.ActionADDenied = new Action(ActionDenied);
                    // EquipmentPopupType is not set here: it holds whatever CanUpdateEquipment
                    // last wrote, which is the pool or the confirmation variant.
                    x.EquipmentType = EquipmentPopupType;
                });
            }
            else
            {
                await _navigator.PushAsync<SendAdditionalInformationViewModel>(vm =>
                {
                    vm.DetailGeneral = DetailGeneral;
                    vm.Action = new Action(async () =>
                    {
                        await UpdateAfterTransaction(true);
                    });
                });
            }
        }

        /// <summary>
        /// Besides returning whether equipment can be updated, this writes EquipmentPopupType,
        /// which AddSealWarningMessage later reads. The pool check comes first and returns early.
        /// Bobtail load types "B" and "BT" always yield false.
        /// </summary>
        private bool CanUpdateEquipment()
        {
            EquipmentPopupType = ViewConstants.PopupPageType.SettingsConfirmation;
            // Statuses "C" and "E" both block the update in the pool branch and the general branch
            // alike.
            var isMoveCancelOrCompleted = DetailGeneral.MoveStatus.Equals("C") || DetailGeneral.MoveStatus.Equals("E");

            if (DetailGeneral.CheckPoolEvent())
            {
                var emptyContainerNumber = DetailGeneral.GetEmptyContainerNumber();
                EquipmentPopupType = ViewConstants.PopupPageType.SettingsPool;
                // For a pool event, the only missing item that counts is the empty container
                // number; the container and chassis checks below are skipped.
                return DetailGeneral.IsOnGoingWithoutPreStart() && !isMoveCancelOrCompleted && string.IsNullOrEmpty(emptyContainerNumber);
            }
            // Bobtaik load
            if (!(DetailGeneral.LoadType == "B" || DetailGeneral.LoadType == "BT"))
            {
                // Save container number
                var containerNumber = DetailGeneral.GetContainerNumber();

                // Save chassis number
                var map = DetailGeneral.GetChassisNumber();

                var hasContainerVisible = false;
                var hasChassisVisible = false;

                if (!string.IsNullOrEmpty(containerNumber))
                {
                    hasContainerVisible = true;
                }

                if (!string.IsNullOrEmpty(map))
                {
                    hasChassisVisible = true;
                }
                else
                {
                    // With no chassis number, a chassis still counts as present when the container
                    // itself is size 53 with type "TR", or has type "TRL". Either field empty
                    // means no chassis.
                    if (!string.IsNullOrEmpty(DetailGeneral.Container_Size) && !string.IsNullOrEmpty(DetailGeneral.Container_Type))
                    {
                        if ((DetailGeneral.Container_Size == "53" && DetailGeneral.Container_Type == "TR") || DetailGeneral.Container_Type == "TRL")
                        {
                            hasChassisVisible = true;
                        }
                        else
                        {
                            hasChassisVisible = false;
                        }
                    }
                    else
                    {
                        hasChassisVisible = false;
                    }

                }

                // Load types other than C/CHOW and L/LD/E/MT leave this false, so for them only
                // the reefer check below can enable the button. Example: LoadType "C" with an
                // empty chassis number and an empty Container_Size gives hasChassisVisible false,
                // so this becomes true and the result depends only on the move's on-going status.
                var ContainerChassisIsMissing = false;
                if (DetailGeneral.LoadType == "C" || DetailGeneral.LoadType == "CHOW")
                {
                    ContainerChassisIsMissing = !hasChassisVisible;

                }
                else if (DetailGeneral.LoadType == "L" || DetailGeneral.LoadType == "LD"
                    || DetailGeneral.LoadType == "E" || DetailGeneral.LoadType == "MT")

                {

                    ContainerChassisIsMissing = !hasContainerVisible || !hasChassisVisible;
                }

                var showAddNewContainerButton = ContainerChassisIsMissing;

                // When nothing is missing, the button still shows for the listed reefer container
                // types, but only if the temperature or its unit is still empty.
                if (!ContainerChassisIsMissing && !string.IsNullOrEmpty(DetailGeneral.Container_Type))
                {
                    showAddNewContainerButton = DetailGeneral.Container_Type.Equals(ViewConstants.CONTAINER_TYPE_DH)
                        || DetailGeneral.Container_Type.Equals(ViewConstants.CONTAINER_TYPE_DR)
                    || DetailGeneral.Container_Type.Equals(ViewConstants.CONTAINER_TYPE_HR)
                    || DetailGeneral.Container_Type.Equals(ViewConstants.CONTAINER_TYPE_RE)
                    || DetailGeneral.Container_Type.Equals(ViewConstants.RO_CONTAINER_TYPE_REEFER_RFR)
                    || DetailGeneral.Container_Type.Equals(ViewConstants.RO_CONTAINER_TYPE_REEFER_R96);

                    if (showAddNewContainerButton)
                    {
                        showAddNewContainerButton = string.IsNullOrEmpty(DetailGeneral.Container_Temp) || string.IsNullOrEmpty(DetailGeneral.Container_Temp_Unit);
                    }
                }

                return DetailGeneral.IsOnGoingWithoutPreStart() && !isMoveCancelOrCompleted && showAddNewContainerButton;
            }

            return false;
        }

        /// <summary>
        /// Rail billing can be entered only once: EnterRailBillingSaved must be 0. The state must
        /// be 1002 or lower, the move must be on going without pre-start, and its status must be
        /// neither "C" nor "E". Pool events never qualify.
        /// </summary>
        private bool CanEnterRailBilling()
        {
            if (DetailGeneral.CheckPoolEvent())
            {
                return false;
            }

            if (DetailGeneral.RequiresRailBilling
                 &&
                 DetailGeneral.EnterRailBillingSaved == 0
                 && DetailGeneral.CurrentState() <= 1002)
            {
                var isMoveCompleted = DetailGeneral.MoveStatus.Equals("C");

                return DetailGeneral.IsOnGoingWithoutPreStart() && !isMoveCompleted && !DetailGeneral.MoveStatus.Equals("E");
            }

            return false;
        }

        /// <summary>
        /// Opens the additional-information page only when CanEnterRailBilling allows it. Otherwise
        /// it does nothing and shows no message.
        /// </summary>
        private async Task UpdateRailBillingInfo()
        {
            if (CanEnterRailBilling())
            {
                await _navigator.PushAsync<SendAdditionalInformationViewModel>(vm =>
                {
                    vm.DetailGeneral = DetailGeneral;
                    vm.Action = new Action(async () =>
                    {
                        await UpdateAfterTransaction(true);
                    });
                });
            }
        }

        /// <summary>
        /// Method used to execute the change of move execution (On Touch).
        /// </summary>
        public async Task ExecuteTransition()
        {
            // Keeps the move the driver tapped, so StartNewMove can restore it into DetailGeneral
            // after the on-going move has been finished.
            NewMoveDetail = DetailGeneral;

            var existsOnGoingMove = _persistentStorageManager.ReadValue<bool>("OnGoingExists");

            // Without the persisted on-going flag the method returns and no new move is started.
            if (!existsOnGoingMove)
            {
                return;
            }

            var onGoingDetailGeneral = _readMove.GetOnGoingMove();
            // Defaults to true so that an on-going move in a state below 1003 is left as is and
            // the new move starts straight away.
            ProcessStartNewMove = true;
            using (StartLoading("Finishing " + onGoingDetailGeneral.ExternalMoveId))
            {

                if (onGoingDetailGeneral.CurrentState() == 1003)
                {
                    // A false result means the damage popup was shown. The start is then left to
                    // SendDestinationDeparture, which runs from the popup's action.
                    ProcessStartNewMove = await SendDestinationDepartureEvent(onGoingDetailGeneral);
                }
                else if (onGoingDetailGeneral.CurrentState() > 1003)
                {
                    await SendFinishMoveEvent(onGoingDetailGeneral);
                }
            }

            // Example: if the on-going move is in state 1004, it is finished and
            // ProcessStartNewMove stays true, so the new move starts here.
            if (ProcessStartNewMove)
            {
                await StartNewMove();
            }
        }

        /// <summary>
        /// Restores the tapped move as DetailGeneral and starts it, passing true. The direct
        /// StartMove path passes false instead.
        /// </summary>
        private async Task StartNewMove()
        {
            DetailGeneral = NewMoveDetail;
            await StartMoveDetail(true);
        }

        /// <summary>
        /// Send Destination Departure event.
        /// </summary>
        /// <param name="onGoingDetailGeneral">onGoingDetailGeneral parameter.</param>
        public async Task<bool> SendDestinationDepartureEvent(BEMoveDetail onGoingDetailGeneral)
        {
            // The popup is needed only when the on-going move is in state 1003, damage has not yet
            // been requested, and a damage status is mandatory.
            if (onGoingDetailGeneral.CurrentState() == 1003
                 && onGoingDetailGeneral.ContainerChassisDamageRequested == 0
                 && onGoingDetailGeneral.IsDamageStatusMandatory)
            {
                await _navigator.PushPopUpAsync<EquipmentUpdatePopupViewModel>(x =>
                {
                    x.DetailGeneral = onGoingDetailGeneral;
                    x.Action = new Action(async () => await SendDestinationDeparture());
                    x.ActionADDenied = new Action(() =>
                    {
                        // On denial the popup's host page is also removed, on the main thread,
                        // because the transition will not continue.
                        ActionDenied();
                        Device.BeginInvokeOnMainThread(_navigator.RemoveLastPageFromStack);
                    });
                    x.EquipmentType = ViewConstants.PopupPageType.SettingsConfirmation;
                });

                // Returning false tells ExecuteTransition not to start the new move itself, since
                // the popup action will do it.
                return false;
            }

            // Returns true once the departure call has completed, whatever its response. While
            // this runs, ProcessStartNewMove is still true, so SendDestinationDeparture does not
            // start the move and ExecuteTransition does.
            await SendDestinationDeparture();

            return true;
        }

        /// <summary>
        /// Send DestinationDeparture.
        /// </summary>
        private async Task SendDestinationDeparture()
        {
            // Only a successful arrive/departure call goes on to finish the on-going move. The
            // move is reread through _readMove at that point rather than taken from the popup.
            var response = await SendArriveDepartureWS();
            if (response)
            {
                var onGoingDetailGeneral = _readMove.GetOnGoingMove();
                await SendFinishMoveEvent(onGoingDetailGeneral);
                // This is true only on the popup path, where ExecuteTransition has already
                // returned without starting the new move.
                if (!ProcessStartNewMove)
                {
                    await StartNewMove();
                }
            }
        }

        /// <summary>
        /// This GetStartMoveStatus method return the status of Diplay StartMove button depending of Contiguous or not. false = HIDDEN and true = DISPLAY.
        /// </summary>
        private bool GetStartMoveStatus()
        {
            // Resets the flag that StartMove reads after calling this method; each branch below
            // either leaves it false or sets it.
            ExecuteOnGoingMoveTransition = false;

            if (DetailGeneral.IsOnGoingWithoutPreStart() || DetailGeneral.MoveStatus == "P" || DetailGeneral.MoveStatus == "C" || DetailGeneral.MoveStatus == "E")
            {
                return false;
            }

            var existsOnGoingMove = _persistentStorageManager.ReadValue<bool>("OnGoingExists");

            var onGoingMoveStateIsMoving = false;

            if (existsOnGoingMove)
            {
                // A null on-going move makes the lifted comparison false, so it counts as not
                // moving.
                onGoingMoveStateIsMoving = _readMove.GetOnGoingMove()?.CurrentState() > 1002;
            }

            // For users who are not RO: with no on-going move, start is allowed. With one, start
            // is allowed only when the on-going move's state is above 1002, and that same value
            // marks the start as a transition.
            if (!userData.IsROUser)
            {
                if (!existsOnGoingMove)
                {
                    return true;
                }

                return ExecuteOnGoingMoveTransition = onGoingMoveStateIsMoving;
            }

            // Reads the contiguity setting again on each call and stores it in isContiguous.
            isContiguous = _persistentStorageManager.ReadValue<bool>("IS_CONTIGUITY_ENFORCED");

            var statusOfStartButton = false;

            if (isContiguous)
            {
                // The next move after the on-going one is offered only while the on-going move is
                // the first contiguous move of the day.
                var nextMoveInGoingMove = OnGoingMove != null && OnGoingMove.ExternalMoveId == FirstMoveOfDayContiguous?.ExternalMoveId ? NextMoveOfOnGoingMove : null;

                // Under contiguity, only the first contiguous move of the day, or the move that
                // follows it while it is on going, may be started.
                statusOfStartButton = (FirstMoveOfDayContiguous != null && DetailGeneral.ExternalMoveId == FirstMoveOfDayContiguous.ExternalMoveId) || (nextMoveInGoingMove != null && DetailGeneral.ExternalMoveId == nextMoveInGoingMove.ExternalMoveId);
            }
            else
            {
                statusOfStartButton = GetStatusOfStartButtonForNonContiguous(DetailGeneral);
            }

            if (existsOnGoingMove)
            {
                // With an on-going move, the start button also needs that move to be past state
                // 1002; a true result here always means a transition.
                ExecuteOnGoingMoveTransition = onGoingMoveStateIsMoving && statusOfStartButton;

                return ExecuteOnGoingMoveTransition;
            }

            return statusOfStartButton;
        }

        /// <summary>
        /// Each call toggles the panel. Documents are fetched only when it opens, and the scroll
        /// message is sent in both directions with the tab as its argument.
        /// </summary>
        private async void HandleDocumentStatusView(string tab)
        {
            IsDocumentStatusExpanded = !IsDocumentStatusExpanded;

            if (IsDocumentStatusExpanded)
            {
                await FetchRequiredDocumentsAsync();
                IsDriverScanner = DetailOption.isSendDocument;
            }

            DocumentStatusImageSource = IsDocumentStatusExpanded ? "up_arrow" : "chevron_down";
            ShowDocumentStatusView = IsDocumentStatusExpanded;
            MessagingCenter.Send(new TickedMessage(), "ScrollToBottom", tab);
        }

        /// <summary>
        /// A null response or a null list keeps the previous list and height unchanged.
        /// </summary>
        private async Task FetchRequiredDocumentsAsync()
        {
            using (StartLoading(Resx.AppResources.title_activity_move_getting_docs))
            {
                var task = new RequiredDocumentTask
                {
                    ExternalMoveId = DetailGeneral.ExternalMoveId
                };

                _logger.LogInfo($" CurrentMoveRequiredDocList  request");
                var response = await TaskManager.Current.ExecuteTaskAsync<BEScanStatusList>(task);
                _logger.LogInfo($" CurrentMoveRequiredDocList  response");
                if (response?.ScanStatusList != null)
                {
                    LstRequiredDocumentStatusView = new ObservableCollection<DocumentScanStatus>(response.ScanStatusList);
                    // The height allows one fixed-height cell per document plus 10. For example, 3
                    // documents give 3 * DOCUMENT_STATUS_VIEW_CELL_HEIGHT + 10.
                    LstDocumentStatusHeight = LstRequiredDocumentStatusView.Count * DOCUMENT_STATUS_VIEW_CELL_HEIGHT + 10;
                }
            }
        }
        #endregion

        #region New move flow 
        /// <summary>
        /// Each read of this property builds a new command. The command runs the origin-arrival
        /// confirmation under both busy guards.
        /// </summary>
        public ICommand ToManualOA
        {
            get
            {
                return CreateCommand(async () =>
                {
                    // The shared flag is checked first; while it is set, a background event update
                    // is in progress and the manual tap is only logged.
                    if (MoveHelper.IsEventBusy)
                    {
                        Infrastructure.Infrastructure.Logger.Current.LogInfo("ORIGIN_ARRIVAL Manual event update blocked. Event is being updated in background");
                        return;
                    }

                    // The shared flag is claimed before the screen-level IsBusy check, so it has
                    // to be released again when IsBusy turns the tap away.
                    MoveHelper.IsEventBusy = true;
                    _logger.LogInfo($"IsEventBusy ({this}): {MoveHelper.IsEventBusy}");

                    if (IsBusy)
                    {
                        MoveHelper.IsEventBusy = false;
                        return;
                    }
                    IsBusy = true;

                    await GoToADConfirmation(DETAIL_BUTTON_STATE.ORIGIN_ARRIVAL);

                    IsBusy = false;

                    MoveHelper.IsEventBusy = false;
                    _logger.LogInfo($"IsEventBusy ({this}): {MoveHelper.IsEventBusy}");
                }
           );
            }
        }

        /// <summary>
        /// Same guard sequence as ToManualOA, but it runs the origin-departure confirmation.
        /// </summary>
        public ICommand ToManualOD
        {
            get
            {
                return CreateCommand(async () =>
                {
                    if (MoveHelper.IsEventBusy)
                    {
                        Infrastructure.Infrastructure.Logger.Current.LogInfo("ORIGIN_DEPARTURE Manual event update blocked. Event is being updated in background");
                        return;
                    }

                    MoveHelper.IsEventBusy = true;
                    _logger.LogInfo($"IsEventBusy ({this}): {MoveHelper.IsEventBusy}");

                    if (IsBusy)
                    {
                        MoveHelper.IsEventBusy = false;
                        return;
                    }
                    IsBusy = true;

                    await GoToADConfirmation(DETAIL_BUTTON_STATE.ORIGIN_DEPARTURE);

                    IsBusy = false;

                    MoveHelper.IsEventBusy = false;
                    _logger.LogInfo($"IsEventBusy ({this}): {MoveHelper.IsEventBusy}");
                }
           );
            }
        }

        /// <summary>
        /// Same guard sequence as ToManualOA, but it runs the destination-arrival confirmation.
        /// </summary>
        public ICommand ToManualDA
        {
            get
            {
                return CreateCommand(async () =>
                {
                    if (MoveHelper.IsEventBusy)
                    {
                        Infrastructure.Infrastructure.Logger.Current.LogInfo("DESTINATION_ARRIVAL Manual event update blocked. Event is being updated in background");
                        return;
                    }

                    MoveHelper.IsEventBusy = true;
                    _logger.LogInfo($"IsEventBusy ({this}): {MoveHelper.IsEventBusy}");

                    if (IsBusy)
                    {
                        MoveHelper.IsEventBusy = false;
                        return;
                    }
                    IsBusy = true;

                    await GoToADConfirmation(DETAIL_BUTTON_STATE.DESTINATION_ARRIVAL);

                    IsBusy = false;

                    MoveHelper.IsEventBusy = false;
                    _logger.LogInfo($"IsEventBusy ({this}): {MoveHelper.IsEventBusy}");
                }
           );
            }
        }

        /// <summary>
        /// Same guard sequence as ToManualOA, but it runs the destination-departure confirmation.
        /// </summary>
        public ICommand ToManualDD
        {
            get
            {
                return CreateCommand(async () =>
                {
                    if (MoveHelper.IsEventBusy)
                    {
                        Infrastructure.Infrastructure.Logger.Current.LogInfo("DESTINATION_DEPARTURE Manual event update blocked. Event is being updated in background");
                        return;
                    }

                    MoveHelper.IsEventBusy = true;
                    _logger.LogInfo($"IsEventBusy ({this}): {MoveHelper.IsEventBusy}");

                    if (IsBusy)
                    {
                        MoveHelper.IsEventBusy = false;
                        return;
                    }
                    IsBusy = true;

                    await GoToADConfirmation(DETAIL_BUTTON_STATE.DESTINATION_DEPARTURE);

                    IsBusy = false;

                    MoveHelper.IsEventBusy = false;
                    _logger.LogInfo($"IsEventBusy ({this}): {MoveHelper.IsEventBusy}");
                }
           );
            }
        }

        /// <summary>
        /// Bobtail completion goes through the same two busy guards, after first requiring the
        /// on-going label to be visible on the move.
        /// </summary>
        public ICommand ToManualCompleteBobtailMove
        {
            get
            {
                return CreateCommand(async () =>
                {
                    if(!DetailGeneral.IsOngoingLabelVisible) {
                        return;
                    }

                    if (MoveHelper.IsEventBusy)
                    {
                        Infrastructure.Infrastructure.Logger.Current.LogInfo("ORIGIN_ARRIVAL Manual event update blocked. Event is being updated in background");
                        return;
                    }

                    MoveHelper.IsEventBusy = true;
                    _logger.LogInfo($"IsEventBusy ({this}): {MoveHelper.IsEventBusy}");

                    if (IsBusy)
                    {
                        MoveHelper.IsEventBusy = false;
                        return;
                    }
                    IsBusy = true;

                    await GoToBobtailADConfirmation();

                    IsBusy = false;

                    MoveHelper.IsEventBusy = false;
                    _logger.LogInfo($"IsEventBusy ({this}): {MoveHelper.IsEventBusy}");
                }
           );
            }
        }
            /// <summary>
            /// While LockManualUpdate is set, nothing happens. Otherwise
            /// GeofenceTallaVio.isValidScreen is cleared for the length of the manual completion
            /// and set back afterwards.
            /// </summary>
            private async Task GoToBobtailADConfirmation()
            {
                  if (LockManualUpdate)
            {
                return;
            }

            GeofenceTallaVio.isValidScreen = false;            
            Mobile.Infrastructure.Infrastructure.Logger.Current.LogInfo("Manual Bobtail Event Update from MoveDetail");
            // Stores the refresh callback in ActionCompletedADManual before RefreshTask and
            // CompleteButtonTapEvent run.
            ActionCompletedADManual = new Action(async () =>
            {
                await UpdateAfterTransaction(true);
            });

            RefreshTask();
            await CompleteButtonTapEvent();
            GeofenceTallaVio.isValidScreen = true;
        }

         

        /// <summary>
        /// IsBobTail is derived from the same "B" and "BT" load types that CanUpdateEquipment
        /// excludes.
        /// </summary>
        private void CheckForBobtailMoveAndManageCompleteButton()
        {
            
            if (DetailGeneral.LoadType == "B" || DetailGeneral.LoadType == "BT")
            {
                IsBobTail = true;
            }
            else
            {
                IsBobTail = false;
            }
        }
        #endregion

        #region OnGoing - OnGoing Done - Attributes and Commands
        /// <summary>
        /// Only a move in state 1004 is finished; in any other state the command does nothing.
        /// </summary>
        public ICommand ToOnGoingDoneMoves
        {
            get
            {
                return CreateCommand(async () =>
                {
                    if (DetailGeneral.CurrentState() == 1004)
                    {
                        await FinishMoveDetail();
                    }
                }
           );
            }
        }
        #endregion

        #region Starting and Stopping Move - Attributes and Commands
        /// <summary>
        /// GetStartMoveStatus is called for its side effect on ExecuteOnGoingMoveTransition; its
        /// return value is ignored here.
        /// </summary>
        public ICommand StartMove
        {
            get
            {
                return CreateCommand(async () =>
                {
                   

                    GetStartMoveStatus();

                    if (ExecuteOnGoingMoveTransition)
                    {
                        // The confirmation time is recorded before the yes/no dialog, and the
                        // dialog runs inside the IsTimeToRunService callback.
                        newConfirmationDate = DateTime.Now;
                        await IsTimeToRunService(async () =>
                        {
                            var message = string.Format(Resx.AppResources.dialog_sm_message, DetailGeneral.ExternalMoveId);

                            var result = await ShowYesNoAlert(Resx.AppResources.dialog_sm_title, message);
                            if (!result)
                            {
                                return;
                            }
                            await ExecuteTransition();
                        });
                    }
                    else
                    {
                        // With no transition, the tapped move is started directly with false. Only
                        // ExecuteTransition's path starts a move with true.
                        await StartMoveDetail(false);
                    }
                }
           ); }
        }

        /// <summary>
        /// Delegates stopping entirely to StopMoveDetail; there is no busy guard here.
        /// </summary>
        public ICommand StopMove
        {
            get
            {
                return CreateCommand(async () =>
                {
                    await StopMoveDetail();
                }
           );
            }
        }
        #endregion

        #region AD Confirmation (Online/Offline) - Attributes and Commands
        /// <summary>
        /// Unlike the ToManual commands, this one checks IsBusy before the shared flag. A move in
        /// state 1004 gets an error alert instead of a confirmation.
        /// </summary>
        public ICommand ADConfirmation
        {
            get
            {
                return CreateCommand(async () =>
                {
                    if (IsBusy)
                    {
                        return;
                    }
                    IsBusy = true;

                    if (DetailGeneral.CurrentState() == 1004)
                    {
                        await ShowOkAlert(Resx.AppResources.error, Resx.AppResources.dialog_ad_error_completed_move);
                    }
                    else
                    {
                        if (MoveHelper.IsEventBusy)
                        {
                            Logger.Current.LogInfo($"{DetailGeneral.CurrentState()} Manual event update blocked. Event is being updated in background");
                            // IsBusy was already claimed above, so it is cleared before leaving
                            // when a background update holds the shared flag.
                            IsBusy = false;
                            return;
                        }

                        MoveHelper.IsEventBusy = true;
                        _logger.LogInfo($"IsEventBusy ({this}): {MoveHelper.IsEventBusy}");


                        // The move's current state number is passed directly as
                        // DETAIL_BUTTON_STATE, so the confirmation step follows the move's state.
                        await GoToADConfirmation((DETAIL_BUTTON_STATE)DetailGeneral.CurrentState());

                        MoveHelper.IsEventBusy = false;
                        _logger.LogInfo($"IsEventBusy ({this}): {MoveHelper.IsEventBusy}");
                    }
                    IsBusy = false;
                }
           );
            }
        }
        #endregion

        #region Rates - Attributes and Commands
        /// <summary>
        /// Opens the rates page for the shown move; no refresh callback is passed.
        /// </summary>
        public ICommand Rates
        {
            get
            {
                return CreateCommand(async () =>
                {
                    await _navigator.PushAsync<PayoutRatesViewModel>(vm =>
                    {
                        vm.DetailGeneral = DetailGeneral;
                    });
                }
           );
            }
        }

        #endregion
        #region Rail Billing

        /// <summary>
        /// Runs GoToConfirmRailBilling synchronously, with no busy guard.
        /// </summary>
        public ICommand ConfirmRailBilling
        {
            get
            {
                return CreateCommand(() =>
                {
                    GoToConfirmRailBilling();
                }
           );
            }
        }

        /// <summary>
        /// Unlike CanEnterRailBilling, this path explains each refusal with an alert: pool events,
        /// load types other than "L"/"LD", and a Container_Seq of 0 each get their own message.
        /// </summary>
        public ICommand EnterRailBilling
        {
            get
            {
                return CreateCommand(async () =>
                {
                    if (DetailGeneral.CheckPoolEvent())
                    {
                        await ShowOkAlert(Resx.AppResources.error, Resx.AppResources.poolEventRailBilling);
                    }
                    else if (DetailGeneral.LoadType.Equals("L") || DetailGeneral.LoadType.Equals("LD"))
                    {
                        if (DetailGeneral.Container_Seq != 0)
                        {
                            await _navigator.PushAsync<SendAdditionalInformationViewModel>(vm =>
                            {
                                vm.DetailGeneral = DetailGeneral;
                                vm.Action = new Action(async () =>
                                {
                                    await UpdateAfterTransaction(true);
                                });
                            });
                        }
                        else
                        {
                            // The zero-sequence message differs for RO users.
                            await ShowOkAlert(Resx.AppResources.error, userData.IsROUser ? Resx.AppResources.ro_send_additional_error_container_seq : Resx.AppResources.send_additional_error_container_seq);
                        }
                    }
                    else
                    {
                        await ShowOkAlert(Resx.AppResources.error, Resx.AppResources.send_additional_info_is_not_mandatory);
                    }
                }
           );
            }
        }
        #endregion

        #region Empty Container

        /// <summary>
        /// Opens the empty-container page without any precondition. The page's action refreshes the
        /// screen through UpdateAfterTransaction(true).
        /// </summary>
        public ICommand EmptyContainer
        {
            get
            {
                return CreateCommand(async () =>
                {
                    await _navigator.PushAsync<EmptyContainerViewModel>(vm =>
                    {
                        vm.DetailGeneral = DetailGeneral;
                        vm.Action = new Action(async () =>
                        {
                            await UpdateAfterTransaction(true);
                        });
                    });
                }
           );
            }
        }
        #endregion
    }
}
