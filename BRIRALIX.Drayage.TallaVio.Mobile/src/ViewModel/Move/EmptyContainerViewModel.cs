/*
 * Lets the user enter or view the empty container number for a move and send it to the server.
 * When the page appears, BuildEmptyContainer fills Container from the move detail in DetailGeneral
 * and sets the EnableContainer and EnableButtonOk flags. Those flags decide whether
 * EmptyContainerCommand only closes the page or goes on to check GPS, validate the input and send
 * an "EC" task online. On success the container parts are written back into DetailGeneral and
 * passed to _readMove.UpdateMove. Then the page is popped and one of the caller-supplied actions
 * is invoked.
 */
using Acr.UserDialogs;
using TELDEVIA.Xamarin.Forms.Mvvm;

using System.Windows.Input;

using BRIRALIX.Drayage.TallaVio.Mobile.Navigation;
using BRIRALIX.Drayage.TallaVio.Mobile.Services;
using BRIRALIX.Drayage.TallaVio.Mobile.Resources.Strings;
using BRIRALIX.Drayage.TallaVio.Mobile.Domain.Tasks.MoveDetail;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.WebServices.REST.Requests;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.BackgroundTasks;
using BRIRALIX.Drayage.TallaVio.Mobile.Common.Util;
using System;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Infrastructure;
using BRIRALIX.Drayage.TallaVio.Mobile.Helpers;
using BRIRALIX.Drayage.TallaVio.Mobile.Common.Helpers;

namespace BRIRALIX.Drayage.TallaVio.Mobile.ViewModel.Move
{
    using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.ViewModels;
    public class EmptyContainerViewModel : CustomViewModelBase
    {
        private readonly INavigator _navigator;
        private readonly INetworkInfoManager _networkInfoManager;
        private readonly Infrastructure.Move.IReadMove _readMove;

        private readonly IWebServiceCallingInfomationProvider _webServiceCallingInfomationProvider;
        private string _buttonText;
        /// <summary>
        /// The move being edited, set by whoever pushes this page. BuildEmptyContainer reads it and
        /// the success callback writes into it.
        /// </summary>
        private BEMoveDetail _detailGeneralBind;
        private string _container;
        /// <summary>
        /// This flag and _enableButtonOk hold 1 when the container can still be entered and sent,
        /// and 0 once a container is already recorded on the move. In the shown code they are
        /// always set together.
        /// </summary>
        private int _enableContainer;
        private int _enableButtonOk;
        private bool existContainer;
        public EmptyContainerViewModel
        (INavigator navigator, 
        IWebServiceCallingInfomationProvider webServiceCallingInfomationProvider,
        INetworkInfoManager networkInfoManager,
        Infrastructure.AppseeService.IAppseeService appseeService,
        Infrastructure.Move.IReadMove readMove)
        {
            _navigator = navigator;
            _webServiceCallingInfomationProvider = webServiceCallingInfomationProvider;
            _networkInfoManager = networkInfoManager;
            _readMove = readMove;
        }

        public override void OnPushed()
        {
            base.OnPushed();
        }
        public override void OnAppearing()
        {
            base.OnAppearing();
            // This shared static flag is cleared every time the page appears.
            GeofenceTallaVio.isValidScreen = false;
            // The label starts as the save text. It switches to OK only when BuildEmptyContainer
            // found a container already recorded, which leaves EnableButtonOk at 0.
            ButtonText = AppResources.btnSaveValue;
            BuildEmptyContainer();

            if (EnableButtonOk == 0)
            {
                ButtonText = AppResources.btnOk;
            }                
        }
        public override void OnDisappearing()
        {
            // Completing the lock's task with true lets any code awaiting this popup continue; the
            // reference is then cleared so it is completed only once.
            if (_popupLock != null)
            {
                _popupLock.TaskCompletionSource.TrySetResult(true);
                _popupLock = null;
            }
            // The success path sets ActionADAutoDenied to null before popping the page, so this
            // "denied" callback fires only when the page is left without a successful send.
            ActionADAutoDenied?.Invoke();
        }

        public ICommand EmptyContainerCommand
        {
            get
            {
                return CreateCommand(async () =>
                {
                    // A container is already recorded, so the button acts as plain OK and only
                    // closes the page. This also keeps the send path from running with unvalidated
                    // input, since EmptyContainerValidation passes without checks when
                    // EnableContainer is 0.
                    if (EnableButtonOk == 0)
                    {
                        _navigator.RemoveLastPageFromStack();
                        return;
                    }

                    if (!_networkInfoManager.IsGpsEnabled())
                    {
                        await ShowOkAlert(string.Empty, AppResources.lblGpsException);
                        return;
                    }

                    if (!await EmptyContainerValidation())
                    {
                        return;
                    }

                    _appseeService.RecordScreenAction($"{DetailGeneral.MoveId}: SEND_EMPTYCONTAINER_ACTION");
                    var resp = await SendEmptyContainer();
                    bool isSessionExpired = false;
                    // When the response shows an expired session, session-expiry handling runs
                    // first. The flag set here later keeps the success callback from popping the
                    // page.
                    if (SessionHelper.SessionExpiryValidator(resp))
                    {
                        isSessionExpired = true; 
                        Logger.Current.LogInfo("AutoLogin from EmptyContainerViewModel");                        
                        HandleSessionExpiry(true);
                    }   
                    // HandleResult gets two callbacks. The first records the container on the move
                    // and confirms; the second shows an error alert.
                    HandleResult(resp,
                    async () =>
                    {
                        // Splits the entered text the same way the request did: 4-character
                        // prefix, 6-character number, and an 11th character as check digit. For
                        // example "ABCU1234567" gives "ABCU", "123456" and "7", while the
                        // 10-character "ABCU123456" gives an empty check digit.
                        if (Container?.Length > 9)
                        {   
                            DetailGeneral.EmptyContainerPrefix = Container.Substring(0, 4);
                            DetailGeneral.EmptyContainerNumber = Container.Substring(4, 6);
                            if (Container?.Length == 11)
                            {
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
                            // Shorter non-empty input is split by the helper instead; only its
                            // first two values are used, and no check digit is kept.
                            string[] values = ContainerChassisHelper.GetContainerChassisValues(Container);
                            DetailGeneral.EmptyContainerPrefix = values[0];
                            DetailGeneral.EmptyContainerNumber = values[1];
                            DetailGeneral.EmptyContainerCheckDigit = "";
                        }
                        // Marks the container as requested and clears the locally held value, so
                        // the next BuildEmptyContainer finds the stored parts and shows the page
                        // read-only.
                        DetailGeneral.EmptyContainerRequested = 1;
                        DetailGeneral.LocalEmptyContainer = string.Empty;
                        DetailGeneral.EmptyContainerName = DetailGeneral.GetEmptyContainerNumber();
                        _readMove.UpdateMove(DetailGeneral);

                        await ShowOkAlert(AppResources.titleInfo, AppResources.emptyContainerConfirmation);
                        ActionADAutoDenied = null;
                        if (!isSessionExpired)
                        {
                            _navigator.RemoveLastPageFromStack();
                        }

                        // Only one follow-up runs: ActionADAuto takes precedence, and Action is
                        // used only when ActionADAuto is null.
                        if (ActionADAuto != null)
                        {
                            ActionADAuto?.Invoke();
                        }
                        else if (Action != null)
                        {
                            Action?.Invoke();
                        }
                    },
                    async () =>
                    {
                        // Result code 101 gets the generic error text; any other failure shows the
                        // server's message, or an empty message if there is none.
                        if (resp.Result == 101)
                        {
                            await ShowOkAlert(AppResources.error,
                              AppResources.general_error);
                        }
                        else
                        {
                            await ShowOkAlert(AppResources.error,
                               !string.IsNullOrEmpty(resp?.ResultMessage) ? resp.ResultMessage : string.Empty);
                        }
                    });
                });
            }
        }

        private async Task<BEResult> SendEmptyContainer()
        {
            // Disposing the loading scope ends the indicator only after the awaited online call
            // has returned, so it covers the whole request.
            using (StartLoading(AppResources.LoadingMessage))
            {
                EmptyContainerTask emptyContainerTask = new EmptyContainerTask();

                // The provider fills the task's common fields first. The activity code and move
                // identifiers are set on the task after it.
                _webServiceCallingInfomationProvider.FillTaskDefinition(ref emptyContainerTask);
                emptyContainerTask.ActivityCode = "EC";
                EmptyContainerRequest emptyContainerRequest = new EmptyContainerRequest();
                emptyContainerRequest.MoveId = DetailGeneral.MoveId;
                emptyContainerRequest.ExternalMoveId = DetailGeneral.ExternalMoveId;
                // Substring(4, 6) needs at least 10 characters. EmptyContainerValidation
                // guarantees this before the command reaches here.
                emptyContainerRequest.EmptyContainerPrefix = Container.Substring(0, 4);
                emptyContainerRequest.EmptyContainerNumber = Container.Substring(4, 6);
                if (Container?.Length == 11)
                {
                    emptyContainerRequest.EmptyContainerCheckDigit = Container.Substring(10, 1);
                }
                else
                {
                    emptyContainerRequest.EmptyContainerCheckDigit = "";
                }
                emptyContainerTask.EmptyContainerRequest = emptyContainerRequest;
                emptyContainerTask.ExternalMoveId = DetailGeneral.ExternalMoveId;
                // The task is run online through TaskManager, and its BEResult is returned
                // unchanged to the command for session and result handling.
                var taskResult = await TaskManager.Current.TryExecuteOnline<BEResult>(emptyContainerTask);
                return taskResult;
            }
        }

        public string ButtonText
        {
            get { return _buttonText; }
            set { SetProperty(ref _buttonText, value); }
        }

        public BEMoveDetail DetailGeneral
        {
            get { return _detailGeneralBind; }
            set { SetProperty(ref _detailGeneralBind, value); }
        }

        public string Container
        {
            get { return _container; }
            set { SetProperty(ref _container, value); }
        }

        public Action Action { get; set; }
        public Action ActionADAuto { get; set; }
        public Action ActionADAutoDenied { get; set; }
        /// <summary>
        /// Holds a popup lock whose TaskCompletionSource OnDisappearing completes, releasing anyone
        /// waiting on it.
        /// </summary>
        public PopupLock _popupLock { get; set; }



        public int EnableContainer
        {
            get { return _enableContainer; }
            set { SetProperty(ref _enableContainer, value); }
        }

        public int EnableButtonOk
        {
            get { return _enableButtonOk; }
            set { SetProperty(ref _enableButtonOk, value); }
        }

        /// <summary>
        /// Rebuilds the display from the move detail. The stored prefix, number and check digit are
        /// joined in that order, skipping empty parts; for example "ABCU", "123456" and "7" become
        /// "ABCU1234567".
        /// </summary>
        private void BuildEmptyContainer()
        {
            string containerInformationTruck = string.Empty;

            // Starts editable, so a move with nothing stored leaves the input open and the button
            // in send mode.
            EnableButtonOk = 1;
            EnableContainer = 1;
            
            if (!string.IsNullOrEmpty(DetailGeneral?.EmptyContainerPrefix))
            {
                containerInformationTruck = $"{DetailGeneral?.EmptyContainerPrefix}";
            }
            if (!string.IsNullOrEmpty(DetailGeneral?.EmptyContainerNumber))
            {
                containerInformationTruck += $"{DetailGeneral?.EmptyContainerNumber}";
            }
            if (!string.IsNullOrEmpty(DetailGeneral?.EmptyContainerCheckDigit))
            {
                containerInformationTruck += $"{DetailGeneral?.EmptyContainerCheckDigit}";
            }

            // A stored container makes the page read-only: both flags drop to 0, so the command
            // just closes the page.
            if (!string.IsNullOrEmpty(containerInformationTruck))
            {
                Container = containerInformationTruck;
                existContainer = true;
                EnableButtonOk = 0;
                EnableContainer = 0;
            }
            // With nothing stored on the server side, a locally held value is only prefilled and
            // stays editable.
            if (string.IsNullOrEmpty(containerInformationTruck)
                && !string.IsNullOrEmpty(DetailGeneral.LocalEmptyContainer))
            {
                Container = DetailGeneral.GetLocalEmptyContainerNumber();
            }
            // Raises the Container change notification even on paths where Container was not
            // assigned here.
            OnPropertyChanged("Container");
        }

        private async Task<bool> EmptyContainerValidation()
        {

            // Read-only mode needs no validation; the command already returns earlier in that
            // case.
            if (EnableContainer == 0)
            {
                return true;
            }

            bool result = true;
            string message = string.Empty;

            // Checks run in order: empty, then shorter than 10 characters, then the helper's
            // format check. The first failure decides the message shown in a single error alert.
            if (string.IsNullOrEmpty(Container))
            {
                message = string.Format(AppResources.mandatory_field, AppResources.containerNumber);
                result = false;
            }
            else if (Container.Length < 10)
            {
                message = AppResources.container_length;
                result = false;
            }
            else
            {
                if (!ContainerChassisHelper.ValidFormatContainer(Container))
                {
                    message = AppResources.containerFormat;
                    result = false;
                }
            }
            if (!result)
            {
                await ShowOkAlert(AppResources.error, message);
            }

            return result;
        }
    }
}
