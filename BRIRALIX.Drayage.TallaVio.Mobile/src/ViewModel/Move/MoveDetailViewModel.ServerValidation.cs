/*
 * Runs server and local checks for the move detail screen. Each server call builds a task object,
 * lets _webServiceCallingInfomationProvider fill its shared definition, adds move-specific fields
 * from DetailGeneral and hands it to TaskManager.Current. Temperature input is checked locally
 * against the selected unit, the user is alerted on failure, and the value is saved to the move
 * only when it is valid.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Timers;
using TELDEVIA.Xamarin.Forms.Mvvm;
using Xamarin.Forms;
using BRIRALIX.Drayage.TallaVio.Mobile.Common;
using BRIRALIX.Drayage.TallaVio.Mobile.Common.Helpers;
using BRIRALIX.Drayage.TallaVio.Mobile.Domain.Tasks.KeyStone;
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

namespace BRIRALIX.Drayage.TallaVio.Mobile.ViewModel.Move
{
    public partial class MoveDetailViewModel : RefreshMovesViewModel
    {
        #region KeyStone Peel Pile

        private async Task StartKeyStonePeelPile()
        {
            var task = new KeyStonePeelPileTask();
            // The task is passed by ref, so the provider may replace the instance as well as fill
            // its fields.
            _webServiceCallingInfomationProvider.FillTaskDefinition(ref task);
        }
        #endregion
        #region Validate Container no

        private async Task<BEResult> ValidateContainerNo(string containerNumber)
        {
            // The loading indicator is disposed when the using block ends, which happens only
            // after the awaited server call returns.
            using (StartLoading(AppResources.LoadingMessage))
            {
                var validationTask = new EquipmentValidationTask();

                _webServiceCallingInfomationProvider.FillTaskDefinition(ref validationTask);
                // The value comes from the containerNumber parameter.
                validationTask.EquipmentNo = containerNumber;


                validationTask.CustomerOrderId = DetailGeneral.CustomerOrderId;
                // The work order id sent to the server is the move's MoveId.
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
            Boolean result = false;

            // If selPckrTemperature is neither "C" nor "F", neither helper runs, res stays
            // EmptyTemperature, and the user sees the invalid-value alert.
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
                // Both out-of-range results share one message, picked by unit. For example, unit
                // "C" with OutOfRange1 gives the Celsius range message and a false result.
                case TemperatureResult.OutOfRange1:
                case TemperatureResult.OutOfRange2:
                    message = selPckrTemperature.Equals("C") ? AppResources.temp_celsius_range_out : AppResources.temp_fahrenheit_range_out;
                    break;
            }
            // Results other than the three matched above leave the message empty, so no alert is
            // shown.
            if (message.Length > 0)
            {
                await this.ShowOkAlert(AppResources.error, message);
            }
            if (res == TemperatureResult.ValidTemperature)
            {
                // The value saved is the temperature argument that was validated.
                DetailGeneral.LocalTemperature = temperature;
                DetailGeneral.LocalTemperatureUnit = selPckrTemperature;
                // The value and unit are saved together, so the stored temperature keeps its unit.
                _readMove.UpdateMove(DetailGeneral);
            }
            result = res == TemperatureResult.ValidTemperature;
            return result;

        }
        #endregion


    }
}
