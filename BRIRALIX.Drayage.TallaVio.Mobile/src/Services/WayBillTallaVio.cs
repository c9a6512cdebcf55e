/*
 * Checks the ongoing move on a timer for a missing rail bill confirmation; when the server returns
 * one, it is saved on the move and the driver sees a Yes/No alert on the main thread. Start reads
 * the interval in minutes from storage and runs a background loop that calls RailBillingTask and
 * then waits, and Stop cancels that wait through the shared static token source. The static flag
 * inProcessUpdateWayBill stops a new check from starting while an earlier one, or its alert, is
 * still pending.
 */
using System;
using System.Diagnostics;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity;
using BRIRALIX.Drayage.TallaVio.Mobile.Helpers;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.BackgroundTasks;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Move;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Persistence.NoSQL.Abstract;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.WayBill;
using BRIRALIX.Drayage.TallaVio.Mobile.Resources.Strings;
using TELDEVIA.Xamarin.Forms.Logging.Abstract;
using TELDEVIA.Xamarin.Forms.Persistence.Storage;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Services
{
    /// <summary>
    /// class to excute every  N minutes sentTask on Waybillservice; 
    /// </summary>
    public class WayBillTallaVio : IWayBill
    {
        private readonly ILogger _logger;
        private readonly IReadMove _readMove;
        private readonly IPersistentStorageManager _storageManager;
        private readonly IWebServiceCallingInfomationProvider _webServiceCallingInfomationProvider;
        /// <summary>
        /// Static, so it is shared by all instances; set to true by RailBillingTask and cleared by
        /// whichever step ends that check.
        /// </summary>
        public static bool inProcessUpdateWayBill = false;
        /// <summary>
        /// Shared with Stop; Start creates a new source only when this is null, so a second Start
        /// reuses the same token.
        /// </summary>
        private static CancellationTokenSource _cancellationTokenSource;
        private readonly IUserRepository _userRepository;

        public WayBillTallaVio(IReadMove readMove, IWebServiceCallingInfomationProvider webServiceCallingInfomationProvider, ILogger logger, IPersistentStorageManager storageManager, IUserRepository userRepository)
        {
            _readMove = readMove;
            _webServiceCallingInfomationProvider = webServiceCallingInfomationProvider;
            _logger = logger;
            _storageManager = storageManager;
            _userRepository = userRepository;
        }


        private void RailBillingTask()
        {
            _logger?.LogInfo("***RailBillingTask***");
            // A tick is skipped while an earlier check is pending, for example while the driver
            // has not yet answered the alert, which can take longer than one interval.
            if (inProcessUpdateWayBill)
            {
                return;
            }


            inProcessUpdateWayBill = true;

            var OngoingTemp = _readMove.GetOnGoingMove();

            if (OngoingTemp == null)
            {
                inProcessUpdateWayBill = false;
                return;
            }


            // GetConfirmRailBilling is not awaited, so in that branch the flag is cleared later by
            // that method and not here.
            if (string.IsNullOrEmpty(OngoingTemp.RailBillConf))
            {
                GetConfirmRailBilling(OngoingTemp);
            }
            else
            {
                inProcessUpdateWayBill = false;
            }
        }

        /// <summary>
        /// Being async void, the caller returns at its first await; exceptions are caught here, and
        /// each outcome below clears the flag itself.
        /// </summary>
        private async void GetConfirmRailBilling(BEMoveDetail OngoingTemp)
        {
            try
            {
                var task = new Domain.Tasks.RailBilling.ConfirmRailBillingTask();
                // Fills the common web-service call fields before the move-specific fields are set
                // on the task.
                _webServiceCallingInfomationProvider.FillTaskDefinition(ref task);
                task.ExternalMoveId = OngoingTemp.ExternalMoveId;
                task.ShipmentId = OngoingTemp.ShipmentId;
                task.LoadType = OngoingTemp.LoadType;
                task.ContainerNo= OngoingTemp.GetContainerNumber();
                
                var result = await TaskManager.Current.ExecuteTaskAsync<BEWayBill>(task);

                
                // The session check comes first, so an expired-session response is not read as a
                // confirmation.
                if (result != null && SessionHelper.SessionExpiryValidator(result))
                {
                    HandleSessionExpiry();
                    inProcessUpdateWayBill = false;
                    return;
                }
                

                if (result != null && !string.IsNullOrEmpty(result.RailBillConf))
                {
                    // The confirmation is stored before the alert, so a later tick finds
                    // RailBillConf set and skips the server call whatever the driver answers.
                    OngoingTemp.RailBillConf = result.RailBillConf;
                    _readMove.UpdateMove(OngoingTemp);


                    // The user record chooses between the RO and the regular wording of the
                    // message.
                    var userData = _userRepository.FindByKey("UserName");
                    // DisplayAlert is a UI call, so it is marshalled to the main thread.
                    Device.BeginInvokeOnMainThread(async () =>
                    {

                        // The flag is cleared once the driver answers, whether Yes, No or
                        // dismissal, so later ticks check again.
                        if (await ShowYesNoAlert(AppResources.msg_alert_tittle,
                                AppResources.msg_alert_railbillconfirmation_bien_1 + " " + OngoingTemp.RailBillConf +
                                " " + (userData.IsROUser ? AppResources.ro_msg_alert_railbillconfirmation_bien_2 : AppResources.msg_alert_railbillconfirmation_bien_2) + " " + OngoingTemp.ExternalMoveId + " " +
                                AppResources.msg_alert_railbillconfirmation_bien_3))
                        {
                            // Accept RailBill
                            inProcessUpdateWayBill = false;
                        }
                        inProcessUpdateWayBill = false;
                    });
                }
                else
                {
                    inProcessUpdateWayBill = false;
                }
            }
            catch (Exception ex)
            {
                //This method sometimes does not throw Exception outside.
                //However, for readabilbity I add try-catch just in case.
                Debug.WriteLine($"WayBillTallaVio - {ex}");
                // The flag is cleared here, so the next tick can run a new check after an exception.
                _logger.LogInfo($"WayBillTallaVio - {ex}");
                inProcessUpdateWayBill = false;
            }
        }

        public async Task<bool> ShowYesNoAlert(string tittle, string message)
        {
            // Returns true when the driver taps the yes button and false for the no button.
            return await Application.Current.MainPage.DisplayAlert(tittle, message, AppResources.yes, AppResources.no);
        }
        
        public void HandleSessionExpiry()
        {
            _logger.LogInfo("Session Expired: WaybillTallavio");
            // Only a static flag is set here; this background path shows no UI for the expiry.
            BRIRALIX.Drayage.TallaVio.Mobile.Common.Helpers.LoginHelper.isSessionExpiredInBackground = true;
        }
        
        public void Start()
        {
            try
            {

                if (_cancellationTokenSource == null)
                {
                    _cancellationTokenSource = new CancellationTokenSource();
                }

                CancellationToken token = _cancellationTokenSource.Token;
                int wayBillFrecuency = 0;
                // The value is stored as a string, so when it is missing or not an integer the
                // default of 5 minutes applies; "10" gives a 10-minute wait. A stored 0 gives no
                // wait between ticks, and a negative value makes Task.Delay throw, which ends the
                // loop through the general catch.
                if (!int.TryParse(_storageManager.ReadSensitiveValue<string>("SHARE_WAYBILL"), out wayBillFrecuency))
                {
                    wayBillFrecuency = 5; //default 5 min
                }

                // Passing the token here means a source that is already cancelled prevents the
                // loop from starting.
                Task.Run(async () =>
                {
                    try
                    {
                        while (!token.IsCancellationRequested)
                        {
                            //Utilize the CancellationToken.ThrowIfCancellationRequested() -method.
                            //It throws an OperationCanceledException when called if the token is cancelled.
                            //Otherwise, it does nothing.
                            token.ThrowIfCancellationRequested();

                            //Execute Task
                            RailBillingTask();

                            // The delay takes the token so that Stop ends the wait at once,
                            // raising TaskCanceledException.
                            await Task.Delay(TimeSpan.FromMinutes(wayBillFrecuency), token);
                        }
                    }
                    catch (TaskCanceledException ex)
                    {
                        // Cancellation raised by ThrowIfCancellationRequested is an
                        // OperationCanceledException, not a TaskCanceledException, so it falls
                        // through to the general catch below.
                        _logger.LogInfo($"WayBill was cancelled:{ex}");
                    }
                    catch (Exception ex)
                    {
                        _logger.LogInfo(ex.ToString());
                    }
                    finally
                    {
                        // Clearing the flag once the loop ends means the first tick after a later
                        // Start is not skipped.
                        inProcessUpdateWayBill = false;
                    }

                }, _cancellationTokenSource.Token);
            }
            catch (Exception ex)
            {
                _logger.LogInfo(ex.ToString());
            }
        }

        public void Stop()
        {
            if (_cancellationTokenSource != null)
            {
                // Cancelling ends the loop's pending delay; disposing the source and setting it to
                // null makes the next Start create a fresh one.
                _cancellationTokenSource.Cancel();
                _cancellationTokenSource.Dispose();
                _cancellationTokenSource = null;
            }
            // Cleared even if a check is still in flight, so the next Start can begin a new check
            // right away.
            inProcessUpdateWayBill = false;
        }
    }
}
