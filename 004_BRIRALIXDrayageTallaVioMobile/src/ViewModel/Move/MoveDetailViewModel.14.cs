using System;
using System.Linq;
using System.Threading.Tasks;
using System.Timers;
using TELDEVIA.Xamarin.Forms.Mvvm;
using Xamarin.Forms;
using BRIRALIX.Drayage.TallaVio.Mobile.Common;
using BRIRALIX.Drayage.TallaVio.Mobile.Common.Helpers;
using BRIRALIX.Drayage.TallaVio.Mobile.ControlTemplates;
using BRIRALIX.Drayage.TallaVio.Mobile.ControlTemplates.Move;
using BRIRALIX.Drayage.TallaVio.Mobile.Domain.Tasks.Common;
using BRIRALIX.Drayage.TallaVio.Mobile.Domain.Tasks.ILoadOffLoadV2;
using BRIRALIX.Drayage.TallaVio.Mobile.Domain.Tasks.KeyStone;
using BRIRALIX.Drayage.TallaVio.Mobile.Domain.Tasks.Maintenance;
using BRIRALIX.Drayage.TallaVio.Mobile.Domain.Tasks.MoveDetail;
using BRIRALIX.Drayage.TallaVio.Mobile.Domain.Tasks.OrderMoves;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity.Tasks.Abstract;
using BRIRALIX.Drayage.TallaVio.Mobile.Helpers;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.BackgroundTasks;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Infrastructure;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.ViewModels;
using BRIRALIX.Drayage.TallaVio.Mobile.Resources.Strings;
using BRIRALIX.Drayage.TallaVio.Mobile.ViewModels;
using static BRIRALIX.Drayage.TallaVio.Mobile.Common.Constants;

namespace BRIRALIX.Drayage.TallaVio.Mobile.ViewModel.Move
{
    public partial class MoveDetailViewModel : RefreshMovesViewModel
    {
        #region Finish Move

        /// <summary>
        /// Marks the move completed locally, saves it, then refreshes the move list from the
        /// server. The page is popped on success and on session or token errors, but any other
        /// result code leaves it open.
        /// </summary>
        private async Task FinishMoveProcess()
        {
            DetailGeneral.OnGoing = false;
            DetailGeneral.CurrentMove = false;
            DetailGeneral.ShowStartButtonInAssigned = false;
            DetailGeneral.MoveBackground = "#ffffff";

            DetailGeneral.TimeFinishMove = DateTime.Now.ToString("MM/dd/yyyy HH:mm", System.Globalization.CultureInfo.InvariantCulture);
            DetailGeneral.MoveStatus = "C";

            // Update the Move sqlLite Table  
            _readMove.UpdateMove(DetailGeneral);

            ResetTractorSpeed();

            BEResult result = null;
            using (StartLoading(AppResources.refreshing_moves))
            {
                var refreshmove = new OrderMove();
                _webServiceCallingInfomationProvider.FillTaskDefinition(ref refreshmove);

                result = await TaskManager.Current.ExecuteTaskAsync<BEResult>(refreshmove);
                // This runs once the refresh call has finished, whatever the result code, and
                // before the result is examined.
                _plannedMovesAction.StoreAcceptReject(AcceptRejectOperation.Update_Move);
            }

            // Codes 1, 99, 101 and 102 are all routed through the session check. If the session
            // check passes, the app logs in again automatically; if it fails, an error alert may
            // be shown. In both cases the page is popped and the method returns before the success
            // path runs.
            switch (result.Result)
            {
                case 0: // success
                    break;
                case 1:
                case 99: // sesssion expiry
                case 101: // authentication token is empty
                case 102: // token validation failed.
                    if (SessionHelper.SessionExpiryValidator(result))
                    {
                        Logger.Current.LogInfo("AutoLogin from MoveDetailViewModel::FinishMoveProcess::RefreshMove");
                        HandleSessionExpiry(true);
                    }
                    else if (!_persistentStorageManager.ReadValue<bool>("IS_CONTIGUITY_ENFORCED") && DetailGeneral.TripNo == null)
                    {
                        await ShowOkAlert(AppResources.error, AppResources.dialog_connection_message_error_auto);
                    }

                    _navigator.RemoveLastPageFromStack();

                    return;
                // Any unlisted result code returns without navigating, so the user stays on the
                // detail page.
                default:
                    return;
            }

            _navigator.RemoveLastPageFromStack();
        }

        #endregion

        #region Stop Move Detail

        /// <summary>
        /// Marks the move as stopped ("T") and stores whether another ongoing move still exists.
        /// After refreshing, it navigates to the assigned moves list.
        /// </summary>
        private async Task StopMoveDetail()
        {
            DetailGeneral.OnGoing = false;
            DetailGeneral.CurrentMove = false;
            DetailGeneral.MoveStatus = "T";

            _readMove.UpdateMove(DetailGeneral);

            ResetTractorSpeed();

            // This must come after UpdateMove, so that the move just stopped no longer counts as
            // ongoing.
            if (_readMove.GetOnGoingMove() != null)
                _persistentStorageManager.AddValue("OnGoingExists", true);
            else
                _persistentStorageManager.AddValue("OnGoingExists", false);

            BEResult result = null;

            using (StartLoading(AppResources.refreshing_moves))
            {
                var refreshmove = new OrderMove();
                _webServiceCallingInfomationProvider.FillTaskDefinition(ref refreshmove);

                result = await TaskManager.Current.ExecuteTaskAsync<BEResult>(refreshmove);
            }
            // Unlike FinishMoveProcess, only codes 1 and 99 are handled here, and both fall
            // through to the update and navigation below. Any other nonzero code returns before
            // UpdateAfterTransaction.
            switch (result.Result)
            {
                case 0: // success
                    break;
                case 1:
                case 99: // sesssion expiry
                    if (SessionHelper.SessionExpiryValidator(result))
                    {
                        Logger.Current.LogInfo("AutoLogin from MoveDetailViewModel::StopMoveDetail::RefreshMoves");
                        HandleSessionExpiry(true);
                    }
                    else
                    {
                        await ShowOkAlert(AppResources.error, AppResources.dialog_connection_message_error_auto);
                    }
                    break;
                default:
                    return;
            }
            await UpdateAfterTransaction(stopOnGoingMove: true);
            // The null check follows UpdateAfterTransaction, which may leave DetailGeneral null.
            // The assigned list is pushed before the stack is cleared to root, so that it remains
            // the visible page.
            if (DetailGeneral != null)
            {
                await _navigator.PushAsync<AssignedMovesViewModel>();
                _navigator.ClearNavigationStackToRoot();
            }
            else
                _navigator.RemoveLastPageFromStack();

            _plannedMovesAction.StoreAcceptReject(AcceptRejectOperation.Update_Move);
        }

        #endregion

        #region KeyStone Peel Pile

        private async Task StartKeyStonePeelPile()
        {
            var task = new KeyStonePeelPileTask();
            _webServiceCallingInfomationProvider.FillTaskDefinition(ref task);
        }
        #endregion
        #region Validate Container no

        /// <summary>
        /// Sends the equipment number together with this move's order and work order ids to the
        /// server.
        /// </summary>
        private async Task<BEResult> ValidateContainerNo(string containerNumber)
        {
            using (StartLoading(AppResources.LoadingMessage))
            {
                var validationTask = new EquipmentValidationTask();

                _webServiceCallingInfomationProvider.FillTaskDefinition(ref validationTask);
                // The value comes from the ContainerNumber property, not from the containerNumber
                // parameter.
                validationTask.EquipmentNo = ContainerNumber;


                validationTask.CustomerOrderId = DetailGeneral.CustomerOrderId;
                validationTask.WorkOrderId = DetailGeneral.MoveId;

                return await TaskManager.Current.ExecuteTaskEquipmentValidationAsync<BEResult>(validationTask);
            }
        }
        #endregion
        #region Validate Temperature Value
        /// <summary>
        /// Validates the temperature value.
        /// </summary>
        /// <returns><c>true</c>, if temperature value was validated, <c>false</c> otherwise.</returns>
        public async Task<Boolean> ValidateTemperatureValue(string temperature)
        {
            // Validates the reading against the unit picked ("C" or "F"). Only a valid reading is
            // saved on the move. Any other result returns false, and an alert is shown for the
            // empty and out-of-range cases.
            Boolean result = false;

            // If the picker holds neither "C" nor "F", no helper runs, so the result stays
            // EmptyTemperature and the invalid-value alert is shown.
            TemperatureResult res = TemperatureResult.EmptyTemperature;

            if (selPckrTemperature.Equals("C"))
            {
                TemperatureHelper.ValidFormatCelsius(temperature, out res);
            }
            else if (selPckrTemperature.Equals("F"))
            {
                TemperatureHelper.ValidFormatFahrenheit(temperature, out res);
            }
            string message = string.Empty;
            switch (res)
            {
                case TemperatureResult.EmptyTemperature:
                    message = AppResources.invalid_temperature_value;
                    break;
                case TemperatureResult.OutOfRange1:
                case TemperatureResult.OutOfRange2:
                    message = selPckrTemperature.Equals("C") ? AppResources.temp_celsius_range_out : AppResources.temp_fahrenheit_range_out;
                    break;
            }
            if (message.Length > 0)
            {
                await this.ShowOkAlert(AppResources.error, message);
            }
            if (res == TemperatureResult.ValidTemperature)
            {
                // The value saved is the TemperatureValue property, not the temperature argument
                // that was validated.
                DetailGeneral.LocalTemperature = TemperatureValue;
                DetailGeneral.LocalTemperatureUnit = selPckrTemperature;
                _readMove.UpdateMove(DetailGeneral);
            }
            result = res == TemperatureResult.ValidTemperature;
            return result;

        }
        #endregion


    }
}
