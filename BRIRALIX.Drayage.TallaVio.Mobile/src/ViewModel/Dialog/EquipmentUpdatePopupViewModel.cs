/*
 * Drives a popup where the driver enters or confirms equipment for one move: either an empty
 * container, or a container and chassis with size and type, temperature, seals and damage answers.
 * OnPushed fills the fields from DetailGeneral and, for a popup not auto-detected, starts a
 * 10-second timer that closes the popup once the truck is moving. Losing focus on the container
 * field runs either the pick-list (peel pile) check or, for some retail moves, the market check.
 * OK validates, sends the request online, and on success writes the parsed values back into
 * DetailGeneral, saves it through _readMove, pops the popup and runs the caller's callbacks.
 * DetailGeneral, EquipmentType, the callbacks and isPopupAutoDetected are read from OnPushed
 * onwards, so they are expected to be set before the page is pushed.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Acr.UserDialogs;
using TELDEVIA.Xamarin.Forms.Logging.Abstract;
using Xamarin.Forms;
using BRIRALIX.Drayage.TallaVio.Mobile.Common;
using BRIRALIX.Drayage.TallaVio.Mobile.Common.Helpers;
using BRIRALIX.Drayage.TallaVio.Mobile.Common.Util;
using BRIRALIX.Drayage.TallaVio.Mobile.CustomControls;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity.Constant;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity.Tasks.Abstract;
using BRIRALIX.Drayage.TallaVio.Mobile.Helpers;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.BackgroundTasks;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.BackgroundTasks.Timing;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Infrastructure;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Move;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Persistence.NoSQL.Abstract;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.ViewModels;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.WebServices.REST.Requests;
using BRIRALIX.Drayage.TallaVio.Mobile.Resources.Strings;
using BRIRALIX.Drayage.TallaVio.Mobile.Domain.Tasks.KeyStone;
using BRIRALIX.Drayage.TallaVio.Mobile.Domain.Tasks.MoveDetail;
using BRIRALIX.Drayage.TallaVio.Mobile.Navigation;
using BRIRALIX.Drayage.TallaVio.Mobile.Services;

namespace BRIRALIX.Drayage.TallaVio.Mobile.ViewModel.Dialog
{
    /// <summary>
    /// View model behind the equipment popup. The constructor assigns _navigator,
    /// _beSizeTypeRepository and _gpsRepository, which are not declared in this class and so come
    /// from CustomViewModelBase, as do the Build*, *Validation and HandleResult helpers used below.
    /// </summary>
    public class EquipmentUpdatePopupViewModel : CustomViewModelBase
    {
        #region Read Only Variables

        /// <summary>
        /// Source of the locally stored pick-list entries read by ContainerNumberUnFocus; no other
        /// method uses it.
        /// </summary>
        private readonly IPeelPileRepository _peelPileRepository;

        #endregion


        #region Variables

        private string _title;
        private string _errorMessage;
        private bool _isError;
        private BEMoveDetail _detailGeneralBind;
        private bool _enableButton;
        /// <summary>
        /// True means the entered container was not found on a current pick-list entry, which makes
        /// OK do nothing at all.
        /// </summary>
        private bool _peelPileValidation;
        private bool _isSelected;
        /// <summary>
        /// True only when the pick list had entries to check against; it also decides whether the
        /// pick-list report is sent.
        /// </summary>
        private bool _isPeelPileValidated;
        /// <summary>
        /// Set by the market and pick-list checks; this class never reads it, so it is only exposed
        /// for binding.
        /// </summary>
        private bool _isEquipmentValidationSuccess;
        private string _equipmentValidationMessage;
        /// <summary>
        /// Used to save the updated DetailGeneral after a successful send.
        /// </summary>
        public IReadMove _readMove;
        /// <summary>
        /// Null whenever no auto-close timer is running; InvalidatePageCloseTimer cancels it and
        /// resets it to null.
        /// </summary>
        private Timer PageCloseTimer;
        /// <summary>
        /// Guards ExitPage so a second tick cannot start while an earlier one is still awaiting.
        /// </summary>
        private bool isTimerBusy;

        #endregion Variables


        #region Constructor

        /// <summary>
        /// Only stores the dependencies; nothing is loaded until OnPushed runs.
        /// </summary>
        public EquipmentUpdatePopupViewModel(
            INavigator navigator, IReadMove readMove,
            IBeEquipmentSizeTypesRepository beEquipmentSizeTypeRepo, IGpsRepository gpsRepository, IPeelPileRepository peelPileRepository)
        {
            _navigator = navigator;
            _readMove = readMove;
            _beSizeTypeRepository = beEquipmentSizeTypeRepo;
            _gpsRepository = gpsRepository;
            _peelPileRepository = peelPileRepository;
        }

        #endregion

        #region Commands

        public ICommand EquipmentUpdateOkCommand
        {
            get
            {
                // Each read of the property builds a new command through CreateCommand, so the
                // command holds no state between reads.
                return CreateCommand(async () => await EquipmentUpdateOkActionAsync());
            }
        }

        public ICommand EquipmentUpdateCancelCommand
        {
            get
            {
                // Wraps the synchronous cancel path in the same CreateCommand helper as OK.
                return CreateCommand(() => { EquipmentUpdateCancelAction(); });
            }
        }

        #endregion

        #region Base Class Methods

        /// <summary>
        /// Runs when the popup is pushed: it resets the error state, fills the fields, then decides
        /// whether to start the auto-close timer.
        /// </summary>
        public override void OnPushed()
        {
            base.OnPushed();
            // Set before loading so geofence handling treats the current screen as invalid while
            // the popup is up.
            GeofenceTallaVio.isValidScreen = false;
            // Clears an error left from an earlier display of the same view model before the
            // fields are rebuilt.
            IsError = false;
            ErrorMessage = string.Empty;
            LoadData();
            // The auto-close timer runs only when the popup was opened manually; an auto-detected
            // popup has no timer and does not close on movement.
            if(!isPopupAutoDetected)
                PageCloseTimer = new Timer(() => ExitPage(), 10000);
        }

        /// <summary>
        /// Picks one of two layouts from EquipmentType and fills that layout's fields from
        /// DetailGeneral.
        /// </summary>
        private void LoadData()
        {
            Title = AppResources.equipment_update_popup_title;
            // The empty-container layout returns early, so the temperature, size/type, chassis and
            // damage builders never run for it.
            if (EquipmentType == ViewConstants.PopupPageType.EmptyContainer)
            {
                TitleDescription = AppResources.equipment_update_popup_empty_container_description;
                BuildEmptyContainer();
                return;
            }
            TitleDescription = AppResources.equipment_update_popup_container_chassis_description;
            // The inherited builders fill temperature, the size/type pickers, container and
            // chassis numbers and damage answers from DetailGeneral, in this order.
            BuildTemperature(DetailGeneral);
            BuildContainerChassisSizeType();
            BuildChassisContainer(DetailGeneral);
            BuildContainerChassisDamage(DetailGeneral);
        }

        /// <summary>
        /// Handler for the container size/type picker; it only acts when a BindablePicker raised
        /// the event.
        /// </summary>
        public void OnContainerSTSelected(object sender, EventArgs e)
        {
            // Rebuilds chassis and temperature only after a real picker selection, so an empty
            // selection leaves them as they were.
            if (sender as BindablePicker != null && !string.IsNullOrEmpty(SelectedContainerST))
            {
                // Chassis and temperature fields depend on the chosen container size/type, so both
                // are rebuilt after it changes.
                BuildChassisAfterSTUpdate(DetailGeneral);
                BuildTemperatureAfterST(DetailGeneral);
            }
        }

        #endregion

        #region Actions

        /// <summary>
        /// Closes the popup without sending anything and tells the caller the request was refused.
        /// </summary>
        private void EquipmentUpdateCancelAction()
        {
            // Stops the auto-close timer first so it cannot pop the page a second time after
            // cancel.
            InvalidatePageCloseTimer();
            // Both denial callbacks run if set; the null-conditional calls skip any that are
            // unset.
            ActionADAutoDenied?.Invoke();
            ActionADDenied?.Invoke();
            // Releases the move event lock so another event screen can open after this cancel.
            MoveHelper.IsEventBusy = false;
            _logger.LogInfo($"IsEventBusy ({this}): {MoveHelper.IsEventBusy}");
            // The pop is started and not awaited, so the action returns at once.
            _navigator.PopPopUpPageAsync();
        }

        /// <summary>
        /// Handles OK: once the peel pile gate passes and GPS is on, it sends either the empty
        /// container or the container/chassis details.
        /// </summary>
        private async Task EquipmentUpdateOkActionAsync()
        {
            IsError = false;
            ErrorMessage = string.Empty;

            // When the pick-list check has flagged the number, OK neither sends nor shows an
            // error; the timer is still stopped.
            if (!PeelPileValidation)
            {
                // GPS must be on before anything is sent; the popup stays open and the timer keeps
                // running.
                if (!_networkInfoManager.IsGpsEnabled())
                {
                    await ShowOkAlert(string.Empty, AppResources.lblGpsException);
                    return;
                }

                // EquipmentType, set by the caller, chooses the same branch here as LoadData did
                // when the fields were filled.
                if (EquipmentType == ViewConstants.PopupPageType.EmptyContainer)
                {
                    await SendEmptyContainerDetails();
                }
                else
                {
                    await SendContainerChassisDetails();
                }
            }
            // Runs even when a send stopped on a validation error and left the popup open, so
            // after any OK press with GPS on the popup no longer closes itself on movement.
            InvalidatePageCloseTimer();
        }

        public ICommand ContainerNumberUnFocusCommand
        {
            get
            {
                // Runs the peel pile or market check when the container field loses focus.
                return CreateCommand(async () => await ContainerNumberUnFocus());
            }
        }

        public ICommand ContainerNumberFocusCommand
        {
            get
            {
                // A no-op command, so binding the focus event has no effect.
                return CreateCommand(() => { });
            }
        }

        #endregion

        #region Container

        /// <summary>
        /// Asks the server whether the entered container is acceptable, unless the same number was
        /// already warned about with result 3.
        /// </summary>
        private async Task MarketValidation()
        {
            // This storage key is spelled the same in every read and write below; changing one
            // without the others breaks the skip logic.
            string previousEquipmentNumber = _persistentStorageManager.ReadValue<string>("PreviousEnteredConatinerNumber");
            // The number stored after a result of 3 is skipped on the next focus loss, so the
            // driver can re-enter that same number without a second market check; any other
            // outcome clears the stored value so the next entry is checked again.
            if (previousEquipmentNumber != Container)
            {
                Logger.Current.LogInfo($"Equipment Validation : Market : Starts");
                // Shows a loading indicator and calls the equipment validation service with the
                // current Container.
                BEResult resp = await EquipmentValidation();
                // The first callback is the success path and the second the failure path, both
                // chosen by HandleResultEquipmentValidation.
                HandleResultEquipmentValidation(resp,
                () =>
                {
                    Logger.Current.LogInfo($"Equipment Validation : Market : Success");
                    IsEquipmentValidationSuccess = true;
                    // A passing number clears the stored value, so a later entry of a once-warned
                    // number is checked again.
                    _persistentStorageManager.AddValue<string>("PreviousEnteredConatinerNumber", string.Empty);
                },
                async () =>
                {
                    Logger.Current.LogInfo($"Equipment Validation : Market : Failed");
                    if (resp.Result == 1 ||
                    resp.Result == 2 ||
                    resp.Result == 3)
                    {
                        Logger.Current.LogInfo($"Error Code {resp.Result} ErrorMessage: {resp.ResultMessage}");
                        await ShowOkAlert(AppResources.warning, !string.IsNullOrEmpty(resp.ResultMessage) ? resp.ResultMessage : string.Empty);
                        if (resp.Result == 3)
                        {
                            // Result 3 keeps the entered number as already warned about; results 1
                            // and 2 clear it so the same number is validated again.
                            _persistentStorageManager.AddValue<string>("PreviousEnteredConatinerNumber", Container);
                        }
                        else
                        {
                            _persistentStorageManager.AddValue<string>("PreviousEnteredConatinerNumber", string.Empty);
                        }
                        // Clearing Container makes the driver type the number again before OK can
                        // send it.
                        Container = string.Empty;
                        EquipmentValidationMessage = !string.IsNullOrEmpty(resp.ResultMessage) ? resp.ResultMessage : string.Empty;
                        IsEquipmentValidationSuccess = false;
                    }
                    else if (resp.Result == 101)
                    {
                        await ShowOkAlert(AppResources.warning, !string.IsNullOrEmpty(resp.ResultMessage) ? resp.ResultMessage : string.Empty);
                        Container = string.Empty;
                        EquipmentValidationMessage = !string.IsNullOrEmpty(resp.ResultMessage) ? resp.ResultMessage : string.Empty;
                        IsEquipmentValidationSuccess = false;
                        _persistentStorageManager.AddValue<string>("PreviousEnteredConatinerNumber", string.Empty);
                    }
                });
            }
            else
            {
                // The once-warned number is accepted as valid without another server call.
                IsEquipmentValidationSuccess = true;
            }
        }

        /// <summary>
        /// Builds the equipment validation request and returns the server's BEResult; the loading
        /// indicator stays up until the call finishes.
        /// </summary>
        private async Task<BEResult> EquipmentValidation()
        {
            using(StartLoading(AppResources.LoadingMessage))
            {
                var equipmentValidationRequest = new EquipmentValidationTask();
                // The common request fields are filled first, then the container number, customer
                // order id and move id are set on the request.
                _webServiceCallingInfomationProvider.FillTaskDefinition(ref equipmentValidationRequest);
                equipmentValidationRequest.EquipmentNo = Container;
                equipmentValidationRequest.CustomerOrderId = DetailGeneral.CustomerOrderId;
                // The move id is sent as the work order id.
                equipmentValidationRequest.WorkOrderId = DetailGeneral.MoveId;
                
                BEResult responseEquipmentValidationRequest = await TaskManager.Current.ExecuteTaskEquipmentValidationAsync<BEResult>(equipmentValidationRequest);
                return responseEquipmentValidationRequest;
            }
        }

        /// <summary>
        /// Validates the empty-container entry, sends it, and on success stores the parsed parts on
        /// the move and closes the popup.
        /// </summary>
        private async Task SendEmptyContainerDetails()
        {
            // A failed check leaves IsError and ErrorMessage set for the view; nothing is sent and
            // the popup stays open.
            if (!EmptyContainerValidation())
            {
                return;
            }
            //Appsee
            _appseeService.RecordScreenAction($"{DetailGeneral.MoveId}: SEND_EMPTYCONTAINER_ACTION");
            // The send result is checked for session expiry before HandleResult runs on it.
            BEResult resp = await SendEmptyContainer();
            bool isSessionExpired = false;
            // On session expiry the result is still handled, but the popup is not popped here,
            // since HandleSessionExpiry takes over navigation.
            if(SessionHelper.SessionExpiryValidator(resp))
            {
                isSessionExpired = true;
                Logger.Current.LogInfo("AutoLogin from EquipmentUpdatePopupViewModel");
                HandleSessionExpiry(true);
            }
            // HandleResult chooses between the success callback and the failure callback below
            // from the response.
            HandleResult(resp, () =>
            {
                // Splits the number as 4-character prefix, 6-character number and optional check
                // digit; a 10-character entry gets an empty check digit.
                if (Container?.Length > 9)
                {
                    // Length above 9 guarantees Substring(4, 6) stays in range.
                    DetailGeneral.EmptyContainerPrefix = Container.Substring(0, 4);
                    DetailGeneral.EmptyContainerNumber = Container.Substring(4, 6);
                    if (Container?.Length == 11)
                    {
                        // For example "ABCU1234567" gives prefix "ABCU", number "123456" and check
                        // digit "7"; "ABCU123456" gives the same prefix and number with an empty
                        // check digit.
                        DetailGeneral.EmptyContainerCheckDigit = Container.Substring(10, 1);
                    }
                    else
                    {
                        DetailGeneral.EmptyContainerCheckDigit = "";
                    }
                }
                else if (string.IsNullOrEmpty(Container))
                {
                    DetailGeneral.EmptyContainerPrefix = "";
                    DetailGeneral.EmptyContainerNumber = "";
                    DetailGeneral.EmptyContainerCheckDigit = "";
                }
                else
                {
                    // Lengths 1 to 9 are split into prefix and number by
                    // GetContainerChassisValues, with no check digit.
                    string[] COArray = ContainerChassisHelper.GetContainerChassisValues(Container);
                    DetailGeneral.EmptyContainerPrefix = COArray[0];
                    DetailGeneral.EmptyContainerNumber = COArray[1];
                    DetailGeneral.EmptyContainerCheckDigit = "";
                }
                // Marks the empty container as requested on the local move.
                DetailGeneral.EmptyContainerRequested = (int)EmptyContainerStatus.Requested;
                //Clear Local Values.
                DetailGeneral.LocalEmptyContainer = string.Empty;
                // The display name is rebuilt from the fields just written, so it matches what was
                // sent.
                DetailGeneral.EmptyContainerName = DetailGeneral.GetEmptyContainerNumber();
                // Saves the updated move before the popup closes and before any callback runs.
                _readMove.UpdateMove(DetailGeneral);
                if(!isSessionExpired)
                    _navigator.PopPopUpPageAsync();
                // Cleared before running the success callback so the denied path cannot also fire
                // afterwards.
                ActionADAutoDenied = null;
                if(ActionADAuto != null)
                    ActionADAuto();
                else if(Action != null)
                    Action();
            },
            async () =>
            {
                // Result 101 shows the generic error text instead of the server message.
                if (resp.Result == 101)
                {
                    await ShowOkAlert(AppResources.error, AppResources.general_error);
                }
                else
                {
                    await ShowOkAlert(AppResources.error, !string.IsNullOrEmpty(resp?.ResultMessage) ? resp.ResultMessage : string.Empty);
                }
            });

        }

        /// <summary>
        /// Builds the container field from the parts already on the move, falling back to a locally
        /// saved draft.
        /// </summary>
        private void BuildEmptyContainer()
        {
            string local = string.Empty;
            // 1 leaves the field editable; it becomes 0 only when the move already holds an empty
            // container.
            EnableContainer = 1;
            // Each part is appended only when present, so a missing check digit gives a
            // 10-character value.
            if (!string.IsNullOrEmpty(DetailGeneral?.EmptyContainerPrefix))
            {
                local = DetailGeneral?.EmptyContainerPrefix;
            }
            if (!string.IsNullOrEmpty(DetailGeneral?.EmptyContainerNumber))
            {
                local += DetailGeneral?.EmptyContainerNumber;
            }
            if (!string.IsNullOrEmpty(DetailGeneral?.EmptyContainerCheckDigit))
            {
                local += DetailGeneral?.EmptyContainerCheckDigit;
            }
            // A stored empty container locks the field (EnableContainer 0); a locally saved draft
            // only fills it and leaves it editable.
            if (!string.IsNullOrEmpty(local))
            {
                Container = local;
                EnableContainer = 0;
            }
            // Get local Values
            if (string.IsNullOrEmpty(local) && !string.IsNullOrEmpty(DetailGeneral.LocalEmptyContainer))
            {
                Container = DetailGeneral.GetLocalEmptyContainerNumber();
            }
            // Raised explicitly so the view refreshes the field even when neither branch assigned
            // Container.
            OnPropertyChanged(nameof(Container));
        }

        /// <summary>
        /// Returns true when the entered empty container may be sent; otherwise it sets the first
        /// matching error for the view.
        /// </summary>
        private bool EmptyContainerValidation()
        {
            // A container already on the move is read-only, so it is accepted without checks.
            if (EnableContainer == 0) return true;
            IsError = false;
            ErrorMessage = string.Empty;
            // Checks run from missing to short to badly formatted, and only the first failing one
            // sets a message: "ABCU123" (7 characters) gets the container length message.
            if (string.IsNullOrEmpty(Container))
            {
                ErrorMessage = string.Format(AppResources.mandatory_field, AppResources.containerNumber);
                IsError = true;
            }
            else if (Container.Length < 10)
            {
                ErrorMessage = AppResources.container_length;
                IsError = true;
            }
            else if (!ContainerChassisHelper.ValidFormatContainer(Container))
            {
                ErrorMessage = AppResources.containerFormat;
                IsError = true;
            }
            // The result is the negation of IsError, so the flag and the return value always
            // agree.
            return !IsError;
        }

        /// <summary>
        /// Builds and sends the empty-container request online and returns the server's BEResult.
        /// </summary>
        private async Task<BEResult> SendEmptyContainer()
        {
            using (StartLoading(AppResources.LoadingMessage))
            {
                // Task Definition
                var taskWOEmptyContr = new EmptyContainerTask();
                _webServiceCallingInfomationProvider.FillTaskDefinition(ref taskWOEmptyContr);
                // The activity code tells the task which operation this request is.
                taskWOEmptyContr.ActivityCode = "EC";
                var moveRequestEmptyContr = new EmptyContainerRequest();
                moveRequestEmptyContr.MoveId = DetailGeneral.MoveId;
                moveRequestEmptyContr.ExternalMoveId = DetailGeneral.ExternalMoveId;
                // Assumes at least 10 characters, as enforced by EmptyContainerValidation unless
                // the field was locked with an existing number.
                moveRequestEmptyContr.EmptyContainerPrefix = Container.Substring(0, 4);
                moveRequestEmptyContr.EmptyContainerNumber = Container.Substring(4, 6);
                // An 11th character is sent as the check digit; a 10-character entry sends an
                // empty one.
                if (Container?.Length == 11)
                {
                    moveRequestEmptyContr.EmptyContainerCheckDigit = Container.Substring(10, 1);
                }
                else
                {
                    moveRequestEmptyContr.EmptyContainerCheckDigit = "";
                }
                taskWOEmptyContr.EmptyContainerRequest = moveRequestEmptyContr;
                taskWOEmptyContr.ExternalMoveId = DetailGeneral.ExternalMoveId;
                // TryExecuteOnline sends the task at once and returns its result to the caller.
                BEResult responseWOEmptyContr = await TaskManager.Current.TryExecuteOnline<BEResult>(taskWOEmptyContr);
                return responseWOEmptyContr;
            }
        }
        #endregion

        #region Container - Chassis

        // CheckDigit verification joked to Container
        private bool AddedCheckDigit()
        {
            // Conditions
            if (string.IsNullOrEmpty(Container))
            {
                // An empty field is left as it is and reports no change.
                return false;
            }
            // Only a 10-character number lacks the check digit; 11 characters already carry one
            // and anything else is not parsed here.
            if (Container.Length != 10)
            {
                return false;
            }
            if (!ContainerChassisHelper.ValidFormatContainer(Container))
            {
                return false;
            }
            // A check digit is only added for 20, 40 and 45 sizes, or the type-110 and 53
            // combination; any other size leaves the 10-character number unchanged and returns
            // false.
            if (DetailGeneral.Container_Size == ViewConstants.ContainerSize20
             || DetailGeneral.Container_Size == ViewConstants.ContainerSize40
             || DetailGeneral.Container_Size == ViewConstants.ContainerSize45
              || (DetailGeneral.Container_Type.Equals(ViewConstants.ContainerType110)
             && DetailGeneral.Container_Size.Equals(ViewConstants.ContainerSizeLogansport53))
             )
            {
                // The digit is computed from exactly the first 10 characters, so a valid
                // 10-character entry becomes an 11-character number, e.g. 4 letters + 6 digits + 1
                // check digit.
                int nVerifCheckDigit = CodeUtils.CalculateCheckDigit(Container.Substring(0, 10));
                // For example a valid "ABCU123456" on a 40 move becomes "ABCU123456" followed by
                // the computed digit, 11 characters in all.
                Container = string.Format("{0}{1}", Container, nVerifCheckDigit);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Sends container chassis details
        /// </summary>
        /// <returns></returns>
        private async Task SendContainerChassisDetails()
        {
            // Checks run in order and stop at the first failure, so only one error message is
            // shown at a time; Result 1 means failure.
            var resultTask = new BEResult();
            // Each inherited check returns a BEResult whose Result of 1 stops the send with that
            // message.
            resultTask = ContainerValidation(DetailGeneral);
            if (resultTask.Result == 1)
            {
                IsError = true;
                ErrorMessage = resultTask.ResultMessage;
                return;
            }
            resultTask = ChassisValidation(DetailGeneral);
            if (resultTask.Result == 1)
            {
                IsError = true;
                ErrorMessage = resultTask.ResultMessage;
                return;
            }
            // Equal container and chassis numbers are refused with an alert instead of the inline
            // error.
            if (ContainerChassisHelper.IsContainerChassisEqual(Container, Chassis))
            {
                await ShowOkAlert(AppResources.titleInfo, AppResources.msg_cont_chas_no_same);
                return;
            }
            resultTask = TemperatureValidation(DetailGeneral);
            if (resultTask.Result == 1)
            {
                IsError = true;
                ErrorMessage = resultTask.ResultMessage;
                return;
            }
            resultTask = ContainerChassisDamageValidation(DetailGeneral);
            if (resultTask.Result == 1)
            {
                IsError = true;
                ErrorMessage = resultTask.ResultMessage;
                return;
            }
            // Task Definition
            _appseeService.RecordScreenAction($"{DetailGeneral.MoveId}: SEND_RAILBILLING_ACTION");
            // Sends the container and chassis assignment and returns the server's response.
            var response = await SendRailBilling();
            bool isSessionExpired = false;
            if(SessionHelper.SessionExpiryValidator(response))
            {
                isSessionExpired = true;
                Logger.Current.LogInfo("AutoLogin from SendContainerChassisDetails");
                HandleSessionExpiry(true);
            }
            // Read before the success callback writes new fields, so it reflects the move as it
            // was before this send.
            bool existContainer = !string.IsNullOrEmpty(DetailGeneral.GetContainerNumber());
            HandleResult(response, () =>
            {
                // The container fields are only rewritten when no container was already on the
                // move, or when a 10-character number gets its check digit appended here;
                // otherwise the move keeps its existing container.
                if (!existContainer || AddedCheckDigit())
                {
                    // Parsing The Container Number
                    if (Container?.Length > 9)
                    {
                        DetailGeneral.UnitPrefix = Container.Substring(0, 4);
                        DetailGeneral.UnitNumber = Container.Substring(4, 6);
                        if (Container?.Length == 11)
                        {
                            DetailGeneral.CheckDigit = Container.Substring(10, 1);
                        }
                        else
                        {
                            DetailGeneral.CheckDigit = "";
                        }
                    }
                    else if (string.IsNullOrEmpty(Container))
                    {
                        DetailGeneral.UnitPrefix = "";
                        DetailGeneral.UnitNumber = "";
                        DetailGeneral.CheckDigit = "";
                    }
                    else
                    {
                        string[] CNArray = ContainerChassisHelper.GetContainerChassisValues(Container);
                        DetailGeneral.UnitPrefix = CNArray[0];
                        DetailGeneral.UnitNumber = CNArray[1];
                        DetailGeneral.CheckDigit = "";
                    }
                    DetailGeneral.ContainerNumber = Container;
                    // Stores the selected container size and type on the move, only when the
                    // container fields were rewritten.
                    UpdateContainerST(DetailGeneral);
                }

                // existChassis is an inherited flag; when it is set, the chassis fields on the
                // move are left untouched.
                if (!existChassis)
                {
                    if (Chassis?.Length > 4)
                    {
                        // If the fourth character is a letter the prefix takes 4 characters,
                        // otherwise 3: "ABCD12345" gives "ABCD" and "12345", while "ABC12345"
                        // gives "ABC" and "12345".
                        if (Chassis.Substring(3, 1).ToCharArray().All(Char.IsLetter))
                        {
                            DetailGeneral.ChassisPrefix = Chassis.Substring(0, 4);
                            DetailGeneral.ChassisNumber = Chassis.Substring(4);
                        }
                        else
                        {
                            DetailGeneral.ChassisPrefix = Chassis.Substring(0, 3);
                            DetailGeneral.ChassisNumber = Chassis.Substring(3);
                        }
                    }
                    else if (string.IsNullOrEmpty(Chassis))
                    {
                        DetailGeneral.ChassisPrefix = "";
                        DetailGeneral.ChassisNumber = "";
                    }
                    else
                    {
                        string[] CHArray = ContainerChassisHelper.GetContainerChassisValues(Container);
                        DetailGeneral.ChassisPrefix = CHArray[0];
                        DetailGeneral.ChassisNumber = CHArray[1];
                    }
                    // Stores the selected chassis size and type, only when the chassis fields were
                    // rewritten.
                    UpdateChassisST(DetailGeneral);
                }
                // The seal numbers entered in the popup replace those on the move and are marked
                // as submitted.
                DetailGeneral.SealNumbers = SealNumbers;
                DetailGeneral.IsSealNumberSubmitted = true;
                // Marks the container and chassis details as requested on the local move.
                DetailGeneral.ContainerChassisRequested = (int)EmptyContainerStatus.Requested;

                // Clear Local Values.
                DetailGeneral.LocalContainerNumber = DetailGeneral.LocalChassisNumber = DetailGeneral.LocalTemperature = DetailGeneral.LocalTemperatureUnit = DetailGeneral.LocalSealNumber = string.Empty;
                DetailGeneral.LocalContainerSize = DetailGeneral.LocalContainerType = DetailGeneral.LocalChassisSize = DetailGeneral.LocalChassisType = string.Empty;

                // For Container & Chassis Damage Reporting
                DetailGeneral.ContainerDamaged = ConvertToNullableBool(selPckrContainerDamage);
                // The same 0, 1 and 99 mapping sent in the request is stored on the move.
                DetailGeneral.ChassisDamaged = ConvertToNullableBool(selPckrChassisDamage);
                // Damage is marked requested only when the container answer is 0 or 1, and the
                // chassis answer is too unless chassis damage is not required; a 99 answer leaves
                // it unrequested.
                if (DetailGeneral.ContainerDamaged != null && (DetailGeneral.ChassisDamaged != null || IsChassisDamageRequired == false))
                {
                    DetailGeneral.ContainerChassisDamageRequested = (int)ContainerChassisDamageRequestedStatusEnum.Requested;
                }

                // Saves the move before the popup is popped and before any callback runs.
                _readMove.UpdateMove(DetailGeneral);
                if(!isSessionExpired)
                    _navigator.PopPopUpPageAsync();
                // Unlike the empty-container path, both denial callbacks are cleared here, so
                // neither can fire after this success.
                ActionADAutoDenied = null;
                ActionADDenied = null;
                // ActionADAuto takes precedence; Action runs only when no auto callback is set.
                if (ActionADAuto != null)
                    ActionADAuto();
                else if (Action != null)
                    Action();
            },
            async () =>
            {
                // Result 101 shows the generic error text; any other failure shows the server
                // message, or an empty one.
                if (response.Result == 101)
                {
                    await ShowOkAlert(AppResources.error, AppResources.general_error);
                }
                else
                {
                    await ShowOkAlert(AppResources.error, !string.IsNullOrEmpty(response?.ResultMessage) ? response.ResultMessage : string.Empty);
                }
            });
        }

        /// <summary>
        /// Builds the assign-chassis-and-container request from DetailGeneral and the popup fields,
        /// then sends it online.
        /// </summary>
        private async Task<BEResult> SendRailBilling()
        {
            using (StartLoading(AppResources.LoadingMessage))
            {
                // Null and empty codes both become empty strings, so the fallback test below
                // treats them alike.
                string containerSSizeCode = string.IsNullOrEmpty(DetailGeneral.Container_Size) ? string.Empty : DetailGeneral.Container_Size;
                string containerSTypeCode = string.IsNullOrEmpty(DetailGeneral.Container_Type) ? string.Empty : DetailGeneral.Container_Type;
                // For OT container which doesn't have size and type.
                if (string.IsNullOrEmpty(containerSSizeCode) && string.IsNullOrEmpty(containerSTypeCode) && !string.IsNullOrEmpty(SelectedContainerST))
                {
                    // The picker's size/type code is turned into separate size and type codes
                    // through ContainerSTList.
                    containerSSizeCode = EquipmentSTHelper.GetSizeCodeFromSTCode(ContainerSTList, SelectedContainerST);
                    containerSTypeCode = EquipmentSTHelper.GetTypeCodeFromSTCode(ContainerSTList, SelectedContainerST);
                }

                string containerSCSSizeCode = string.IsNullOrEmpty(DetailGeneral.Chassis_Size) ? string.Empty : DetailGeneral.Chassis_Size;
                string containerSCSTypeCode = string.IsNullOrEmpty(DetailGeneral.Chassis_Type) ? string.Empty : DetailGeneral.Chassis_Type;
                // For OT container which doesn't have size and type.
                if (string.IsNullOrEmpty(containerSCSSizeCode) && string.IsNullOrEmpty(containerSCSTypeCode) && !string.IsNullOrEmpty(SelectedChassisST))
                {
                    // The chassis picker's code is turned into size and type codes through
                    // ChassisSTList in the same way.
                    containerSCSSizeCode = EquipmentSTHelper.GetSizeCodeFromSTCode(ChassisSTList, SelectedChassisST);
                    containerSCSTypeCode = EquipmentSTHelper.GetTypeCodeFromSTCode(ChassisSTList, SelectedChassisST);
                }

                // For load types C and CHOW the container and its size and type are sent empty,
                // and Container itself is cleared, so the later success handler also stores an
                // empty container.
                if (DetailGeneral.LoadType == "C" || DetailGeneral.LoadType == "CHOW")
                {
                    Container = containerSTypeCode = containerSSizeCode = string.Empty;
                }

                // Logs the values as they will be sent, after the load type rule above has been
                // applied.
                _logger.LogInfo($"SendRailBilling from EquipmentPopup with Container {Container}, S&T {containerSSizeCode},{containerSTypeCode} and Chassis {Chassis} , S&T{containerSCSSizeCode}, {containerSCSTypeCode}");

                var RailBillingTask = new AssignChasisAndContainer();
                _webServiceCallingInfomationProvider.FillTaskDefinition(ref RailBillingTask);
                RailBillingTask.ActivityCode = "ACAC"; // Activity Code - Assign Chassis and Container

                var moveRequestRailBilling = new BEAdditionalInformation();
                moveRequestRailBilling.MoveId = DetailGeneral.MoveId;
                moveRequestRailBilling.ExternalMoveId = DetailGeneral.ExternalMoveId;
                moveRequestRailBilling.ContainerNumber = Container;
                // When IsTrailer holds, the chassis number, type and size are all sent empty; the
                // same test is repeated for each field.
                moveRequestRailBilling.ChassisNumberComplete = DetailGeneral.IsTrailer(containerSTypeCode, Container) ? string.Empty : Chassis;
                // Called only after ContainerNumber and ChassisNumberComplete are assigned, with
                // the container type code resolved above.
                moveRequestRailBilling.ParseContainerChassisNumber(containerSTypeCode);
                moveRequestRailBilling.Container_Seq = DetailGeneral.Container_Seq;
                moveRequestRailBilling.Container_Type = containerSTypeCode;
                moveRequestRailBilling.Container_Size = containerSSizeCode;
                moveRequestRailBilling.Chassis_Seq = DetailGeneral.Chassis_Seq;
                moveRequestRailBilling.Chassis_Type = DetailGeneral.IsTrailer(containerSTypeCode, Container) ? string.Empty : containerSCSTypeCode;
                moveRequestRailBilling.Chassis_Size = DetailGeneral.IsTrailer(containerSTypeCode, Container) ? string.Empty : containerSCSSizeCode;
                moveRequestRailBilling.Weight = DetailGeneral.Weight;
                moveRequestRailBilling.SealNumbers = SealNumbers;
                moveRequestRailBilling.ShipmentId = ViewConstants.Zero;
                // int.Parse needs ViewConstants.Zero to hold numeric text; any other text would
                // throw a FormatException and stop the send.
                moveRequestRailBilling.ShipmentProId = int.Parse(ViewConstants.Zero);
                moveRequestRailBilling.CommodityDescription = ViewConstants.Zero;
                moveRequestRailBilling.ParkingLocation = ViewConstants.Zero;
                moveRequestRailBilling.PieceCount = 0;
                moveRequestRailBilling.PieceCountUnits = ViewConstants.Zero;
                moveRequestRailBilling.ShipmentValue = ViewConstants.Zero;
                moveRequestRailBilling.ShipmentValueCurrency = ViewConstants.Zero;
                moveRequestRailBilling.PieceTypeCode = string.Empty;
                moveRequestRailBilling.CommodityCode = string.Empty;
                moveRequestRailBilling.HazardousMaterialFlag = string.Empty;
                moveRequestRailBilling.BolNumber = string.Empty;
                // Non-RO users always send the temperature; RO users send it only for reefer
                // types.
                moveRequestRailBilling.Container_Temp = !userData.IsROUser || MoveHelper.IsContainerReefer(containerSTypeCode) ? Temperature : string.Empty;
                moveRequestRailBilling.Container_Temp_Unit = !userData.IsROUser || MoveHelper.IsContainerReefer(containerSTypeCode) ? selPckrTemperature : string.Empty;
                // Damage answers go out as true, false or null through ConvertToNullableBool.
                moveRequestRailBilling.Container_Damaged = ConvertToNullableBool(selPckrContainerDamage);
                moveRequestRailBilling.Chassis_Damaged = ConvertToNullableBool(selPckrChassisDamage);

                RailBillingTask.AdditionalInformation = moveRequestRailBilling;
                RailBillingTask.ExternalMoveId = DetailGeneral.ExternalMoveId;
                // The loading indicator from the using block stays up until this call returns.
                BEResult responseRailBilling = await TaskManager.Current.TryExecuteOnline<BEResult>(RailBillingTask);
                return responseRailBilling;
            }
        }

        // Converts "0" -> False, "1" -> True, "99" -> Null
        private bool? ConvertToNullableBool(string input)
        {
            if (!string.IsNullOrEmpty(input))
            {
                if (input.Equals("99"))
                {
                    // No Answer. Return Null.
                    return null;
                }
                else if (input.Equals("0"))
                {
                    return false;
                }
                else if(input.Equals("1"))
                {
                    return true;
                }
            }
            // Anything other than "0" or "1", including null, empty or "99", gives null.
            return null;
        }

        #endregion

        #region Life Cycle

        /// <summary>
        /// Reloads the stored user profile on every appearance; SendRailBilling reads it for the
        /// temperature rule.
        /// </summary>
        public override void OnAppearing()
        {
            base.OnAppearing();
            userData = _userRepository.FindByKey("UserName");
        }

        /// <summary>
        /// Stops the timer and releases whoever waits on the popup, whether it closed by OK, cancel
        /// or movement.
        /// </summary>
        public override void OnDisappearing()
        {
            InvalidatePageCloseTimer();
            // Completes the popup lock so whoever awaits this popup continues, whichever way it
            // was closed.
            _popupLock?.TaskCompletionSource.TrySetResult(true);
            // Cleared after completion so a later disappearance cannot complete the same lock
            // again.
            _popupLock = null;
            base.OnDisappearing();
        }

        #endregion
        #region private common methods.
        /// <summary>
        /// Safe to call repeatedly: a second call finds the timer already null and does nothing.
        /// </summary>
        private void InvalidatePageCloseTimer()
        {
            if (PageCloseTimer != null)
            {
                PageCloseTimer.Cancel();
                PageCloseTimer = null;
            }
        }
        /// <summary>
        /// Called by the 10-second timer; isTimerBusy keeps overlapping ticks from running the
        /// check twice, and a missing GPS record just waits for the next tick.
        /// </summary>
        private async void ExitPage()
        {
            if (isTimerBusy) return;
            isTimerBusy = true;
            var objBEGps = _gpsRepository.FindByKey(ViewConstants.GPS_NAME);
            if (objBEGps == null)
            {
                isTimerBusy = false;
                return;
            }

            // Movement is judged from the speed and time stamp of the last stored GPS record.
            if (GpsHelper.IsTruckMovingWithSpeed(objBEGps.SpeedGps, objBEGps.TimeStamp))
            {
                _logger.LogInfo($"Tractor movement detected. Exiting from {this} ");
                ShowTractorMovementToast();
                // Gives the driver 5 seconds to read the toast before the popup closes; the pop is
                // marshalled to the UI thread because the timer callback may not run there.
                await Task.Delay(TimeSpan.FromSeconds(5));
                Device.BeginInvokeOnMainThread(() =>
                {
                    _navigator.PopPopUpPageAsync();
                });
                // Stops the timer once the pop has been queued, so no later tick acts on the
                // closed page.
                InvalidatePageCloseTimer();
            }
            // Reset on both paths so the next tick can run the check again.
            isTimerBusy = false;
        }
        #endregion

        #region Properties

        public string Title
        {
            get
            {
                return _title;
            }
            set
            {
                // SetProperty stores the value and raises the change notification for the view.
                SetProperty(ref _title, value, nameof(Title));
            }
        }

        public string ErrorMessage
        {
            get
            {
                return _errorMessage;
            }
            set
            {
                SetProperty(ref _errorMessage, value, nameof(ErrorMessage));
            }
        }

        public bool IsError
        {
            get
            {
                return _isError;
            }
            set
            {
                SetProperty(ref _isError, value, nameof(IsError));
            }
        }

        public BEMoveDetail DetailGeneral
        {
            get
            {
                return _detailGeneralBind;
            }
            set
            {
                SetProperty(ref _detailGeneralBind, value, nameof(DetailGeneral));
            }
        }

        public bool EnableButton
        {
            get
            {
                return _enableButton;
            }
            set
            {
                SetProperty(ref _enableButton, value, nameof(EnableButton));
            }
        }

        /// <summary>
        /// The view and the OK action both read this; true makes OK return without sending.
        /// </summary>
        public bool PeelPileValidation
        {
            get
            {
                return _peelPileValidation;
            }
            set
            {
                SetProperty(ref _peelPileValidation, value, nameof(PeelPileValidation));
            }
        }

        public bool IsSelected
        {
            get
            {
                return _isSelected;
            }
            set
            {
                SetProperty(ref _isSelected, value, nameof(IsSelected));
            }
        }

        public bool IsPeelPileValidated
        {
            get
            {
                return _isPeelPileValidated;
            }
            set
            {
                SetProperty(ref _isPeelPileValidated, value, nameof(IsPeelPileValidated));
            }
        }

        /// <summary>
        /// Reflects the latest peel pile or market check result for the entered container.
        /// </summary>
        public bool IsEquipmentValidationSuccess
        {
            get
            {
                return _isEquipmentValidationSuccess;
            }
            set
            {
                SetProperty(ref _isEquipmentValidationSuccess, value, nameof(IsEquipmentValidationSuccess));
            }
        }

        public string EquipmentValidationMessage
        {
            get
            {
                return _equipmentValidationMessage;
            }
            set
            {
                SetProperty(ref _equipmentValidationMessage, value, nameof(EquipmentValidationMessage));
            }
        }

        /// <summary>
        /// Chooses between the empty-container layout and the container/chassis layout; read in
        /// LoadData and in OK.
        /// </summary>
        public ViewConstants.PopupPageType EquipmentType { get; set; }
        /// <summary>
        /// Success callback, run only when ActionADAuto is not set.
        /// </summary>
        public System.Action Action { get; set; }
        /// <summary>
        /// Cancel callback; cleared after a container/chassis success so it cannot fire later.
        /// </summary>
        public System.Action ActionADDenied { get; set; }
        /// <summary>
        /// Success callback that takes precedence over Action.
        /// </summary>
        public System.Action ActionADAuto { get; set; }
        /// <summary>
        /// Cancel callback, cleared on every successful send.
        /// </summary>
        public System.Action ActionADAutoDenied { get; set; }

        /// <summary>
        /// Completed and cleared in OnDisappearing so the code that opened the popup can continue.
        /// </summary>
        public PopupLock _popupLock { get; set; }

        /// <summary>
        /// When true, OnPushed starts no auto-close timer.
        /// </summary>
        public bool isPopupAutoDetected { get; set; }

        #endregion
        #region PeelPileValidation

        /// <summary>
        /// Chooses which container check applies to this move when the container field loses focus.
        /// </summary>
        private async Task ContainerNumberUnFocus()
        {
            // The peel pile report task is created up front but only filled and sent in the
            // pick-list branch.
            var keyStonePeelPileTask = new KeyStonePeelPileTask();
            BEResult responseKeyStonePeelPileTask = new BEResult();
            // Pick-list checking applies only to non-retail moves with load type L or LD, peel
            // pile enabled, and both terminal and sales customer set.
            var validCondition = !DetailGeneral.IsRetailMove &&
                                 ((DetailGeneral.LoadType == "L") || (DetailGeneral.LoadType == "LD")) &&
                                 DetailGeneral.CheckPeelPile &&
                                 DetailGeneral.TerminalId != null &&
                                 DetailGeneral.SalesCustomerId != null;

            if (validCondition)
            {
                // Marked successful up front, since this branch relies on the pick list instead of
                // market validation.
                IsEquipmentValidationSuccess = true;
                // Reads the pick list from local storage; no network call is made here.
                var equipments = _peelPileRepository.GetPeelPileVesselDetails();
                if (equipments != null && equipments.PeelPileList != null && equipments.PeelPileList.Count > 0)
                {
                    // PeelPileValidation is true when the container is NOT on an unexpired
                    // pick-list entry, and OK then does nothing; false means the number matched
                    // and the move may proceed. Entries whose ExpiryDate is already past are
                    // ignored.
                    PeelPileValidation = !equipments.PeelPileList.Where(x => x.ExpiryDate >= DateTime.Now).Any(x => x.EquipmentNo == Container);
                    IsPeelPileValidated = true;
                }
                else
                {
                    // With an empty list PeelPileValidation keeps its earlier value (false on a
                    // fresh popup), so OK is not blocked and no report is sent.
                    await ShowOkAlert(AppResources.warning, AppResources.peelPileEmptyRepoWarningMessage);
                    IsPeelPileValidated = false;
                }

                // The stored profile is read again here, independently of the copy loaded in
                // OnAppearing.
                var userProfile = _userRepository.FindByKey("UserName");
                _webServiceCallingInfomationProvider.FillTaskDefinition(ref keyStonePeelPileTask);
                keyStonePeelPileTask.ActivityCode = "SendToKeyStonePeelPile";
                keyStonePeelPileTask.ExternalMoveId = DetailGeneral.ExternalMoveId;
                keyStonePeelPileTask.TerminalId = DetailGeneral.TerminalId;
                keyStonePeelPileTask.SalesCustomerId = DetailGeneral.SalesCustomerId;
                keyStonePeelPileTask.WorkOrderNo = DetailGeneral.ExternalMoveId;
                keyStonePeelPileTask.CustomerOrderNo = DetailGeneral.CustomerOrderNo;
                // The unit number is the decrypted driver id, or empty when no profile is stored.
                keyStonePeelPileTask.UnitNo = userProfile != null ? Crypto.Decrypt(userProfile.driverId) : string.Empty;
                keyStonePeelPileTask.EventElement = "Add Equipment Screen";
                keyStonePeelPileTask.EventElementID = "TxtEmptyContainer";

                // The event name sent with the report follows the pick-list result.
                if (!PeelPileValidation)
                {
                    keyStonePeelPileTask.EventName = "Validation Successful";
                    // IsSelected is set only on a match and is never reset in this class.
                    IsSelected = true;
                    Logger.Current.LogInfo("Peel pile validation success for the equipment: " + Container + " and WO: " + DetailGeneral.ExternalMoveId);
                }
                else
                {
                    keyStonePeelPileTask.EventName = "Validation Failure";
                    Logger.Current.LogInfo("Peel pile validation failed for the equipment: " + Container + " and WO: " + DetailGeneral.ExternalMoveId);
                }
                if (IsPeelPileValidated)
                {
                    // Sent only when a pick list was available to check against.
                    responseKeyStonePeelPileTask = await TaskManager.Current.TryExecuteOnline<BEResult>(keyStonePeelPileTask);
                }
            }
            else if (DetailGeneral.IsRetailMove && DetailGeneral.EqpValidationFlag && DetailGeneral.Container_Size == "53" && DetailGeneral.EquipmentPricingProgram == "PST" && !string.IsNullOrEmpty(Container))
            {
                // Compares the first 4 characters with the stored equipment prefix; an entry
                // shorter than 4 characters cannot match and gets the same warning.
                if (Container.Length < 4 || !Container.Substring(0, 4).Equals(_persistentStorageManager.ReadValue<string>(ViewConstants.BriralixEquipmentPrefix)))
                {
                    // A mismatched prefix clears the field and skips the market check.
                    await ShowOkAlert(AppResources.warning, AppResources.eqpPricingValidationErrorMessage);
                    Container = string.Empty;
                }
                else
                {
                    // The market check runs only for retail moves whose container starts with the
                    // stored equipment prefix.
                    await MarketValidation();
                }
            }
            else
            {
                // Moves matching neither rule are treated as valid without any check.
                IsEquipmentValidationSuccess = true;
            }
        }
        #endregion
    }
}
