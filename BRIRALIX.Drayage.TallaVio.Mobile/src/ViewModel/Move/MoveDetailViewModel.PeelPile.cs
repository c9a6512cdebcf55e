/*
 * Checks the entered container number when it changes on the move detail screen. For the ongoing
 * move on a non-retail L or LD load with peel-pile checking and both ids set, it looks the number
 * up in the stored, unexpired peel-pile list. It sets IsSelected, builds a KeyStonePeelPileTask
 * that records success or failure and sends it online only when the list had entries, then saves
 * the number. Retail 53-foot PST moves with a container number then go to market or prefix
 * validation. All other moves fall into the final else, which saves the number and clears
 * PepValidationFailed.
 */
using System;
using System.Threading.Tasks;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.BackgroundTasks;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Persistence.NoSQL.Abstract;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.ViewModels;
using BRIRALIX.Drayage.TallaVio.Mobile.Navigation;
using BRIRALIX.Drayage.TallaVio.Mobile.Services;
using BRIRALIX.Drayage.TallaVio.Mobile.ViewModels;
using Xamarin.Essentials;
using BRIRALIX.Drayage.TallaVio.Mobile.Common.Constants;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity.Tasks.Abstract;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity.Constant;
using BRIRALIX.Drayage.TallaVio.Mobile.Common.Util;
using BRIRALIX.Drayage.TallaVio.Mobile.Resources.Strings;
using Xamarin.Forms;
using BRIRALIX.Drayage.TallaVio.Mobile.Domain;
using BRIRALIX.Drayage.TallaVio.Mobile.Domain.Tasks.KeyStone;
using TELDEVIA.Xamarin.Forms.Persistence.Storage;
using System.Linq;

namespace BRIRALIX.Drayage.TallaVio.Mobile.ViewModel.Move
{
    public partial class MoveDetailViewModel : RefreshMovesViewModel
    {
        private async Task ValidatePeelPile()
        {
            KeyStonePeelPileTask _peelPileTask = new KeyStonePeelPileTask();
            BEResult _resultEnv = new BEResult();
            var onGoingMove = _readMove.GetOnGoingMove();
            // For any move other than the ongoing one, this block is skipped, PeelPileValidation
            // keeps its previous value and only the retail check below runs.
            if (onGoingMove != null && onGoingMove.ExternalMoveId == DetailGeneral.ExternalMoveId)
            {
                // Peel-pile checking needs a non-retail move, load type exactly "L" or "LD", the
                // CheckPeelPile flag and both TerminalId and SalesCustomerId; otherwise validation
                // is reset to false.
                if (!DetailGeneral.IsRetailMove && (DetailGeneral.LoadType == "L" || DetailGeneral.LoadType == "LD") && DetailGeneral.CheckPeelPile && DetailGeneral.TerminalId.HasValue && DetailGeneral.SalesCustomerId.HasValue)
                {
                    var peelPileEntity = _peelPileRepository.GetPeelPileVesselDetails();
                    if (peelPileEntity != null && peelPileEntity.PeelPileList != null && peelPileEntity.PeelPileList.Count > 0)
                    {
                        // Entries whose ExpiryDate is already past are ignored, and numbers are
                        // compared exactly. A number longer than 10 characters loses its last
                        // character first, so "ABCU1234567" is matched as "ABCU123456".
                        // PeelPileValidation is true when no entry matches.
                        if (ContainerNumber.Length > 10)
                            PeelPileValidation = !peelPileEntity.PeelPileList.Where(x => x.ExpiryDate >= System.DateTime.Now).Any(x => x.EquipmentNo == ContainerNumber.Remove(ContainerNumber.Length - 1));
                        else
                            PeelPileValidation = !peelPileEntity.PeelPileList.Where(x => x.ExpiryDate >= System.DateTime.Now).Any(x => x.EquipmentNo == ContainerNumber);
                        IsPeelPileValidated = true;
                    }
                    else
                    {
                        await ShowOkAlert(AppResources.warning, AppResources.peelPileEmptyRepoWarningMessage);
                        // With an empty or missing list, PeelPileValidation keeps its previous
                        // value and the task below is built but not sent.
                        IsPeelPileValidated = false;
                    }
                    var user = _userRepository.FindByKey("UserName");
                    // Fills the shared call details by reference before the peel-pile fields are
                    // set on the same task.
                    _webServiceCallingInfomationProvider.FillTaskDefinition(ref _peelPileTask);
                    _peelPileTask.ActivityCode = "SendToKeyStonePeelPile";
                    _peelPileTask.ExternalMoveId = DetailGeneral.ExternalMoveId;
                    _peelPileTask.TerminalId = DetailGeneral.TerminalId;
                    _peelPileTask.SalesCustomerId = DetailGeneral.SalesCustomerId;
                    _peelPileTask.WorkOrderNo = DetailGeneral.ExternalMoveId;
                    _peelPileTask.CustomerOrderNo = DetailGeneral.CustomerOrderNo;
                    // The unit number is the decrypted driverId of the user stored under
                    // "UserName", or empty when no user is stored.
                    _peelPileTask.UnitNo = user != null ? Crypto.Decrypt(user.driverId) : String.Empty; 
                    _peelPileTask.EventElement = "Order Screen";
                    _peelPileTask.EventElementID = "ContainerEntry";
                    // A match in the peel-pile list (PeelPileValidation false) with a non-empty
                    // number is success; an empty number is always a failure.
                    if (PeelPileValidation == false && !string.IsNullOrEmpty(ContainerNumber))
                    {
                        IsSelected = true;
                        _peelPileTask.EventName = "Validation Successful";
                        Infrastructure.Infrastructure.Logger.Current.LogInfo("Peel pile validation success for the equipment: " + ContainerNumber + " and WO: " + DetailGeneral.ExternalMoveId);
                    }
                    else
                    {
                        IsSelected = false;
                        _peelPileTask.EventName = "Validation Failure";
                        Infrastructure.Infrastructure.Logger.Current.LogInfo("Peel pile validation failed for the equipment: " + ContainerNumber + " and WO: " + DetailGeneral.ExternalMoveId);
                    }
                    if (IsPeelPileValidated)
                    {
                        // Sent only when the list had entries; the returned BEResult is not used.
                        await TaskManager.Current.TryExecuteOnline<BEResult>(_peelPileTask);
                    }
                    SaveDetailGeneral("ContainerNumber", ContainerNumber, PeelPileValidation);
                }
                else
                {
                    PeelPileValidation = false;
                }
            }

            // Retail 53-foot PST moves are checked by equipment prefix instead. The first four
            // characters pick market or prefix validation; a ContainerNumber shorter than four
            // characters goes to prefix validation.
            if (DetailGeneral.IsRetailMove && DetailGeneral.EqpValidationFlag && DetailGeneral.Container_Size == "53" && DetailGeneral.EquipmentPricingProgram == "PST" && !string.IsNullOrEmpty(ContainerNumber))
            {
                if (ContainerNumber.Length >= 4 && ContainerNumber.Substring(0, 4).Equals(_persistentStorageManager.ReadValue<string>(ViewConstants.BriralixEquipmentPrefix)))
                {
                    await MarketValidation();
                }
                else
                {
                    await PrefixValidation();
                }
                // Cleared whichever of the two validations ran.
                IsSelected = false;
            }
            else
            {
                SaveDetailGeneral("ContainerNumber", ContainerNumber, PeelPileValidation);
                PepValidationFailed = false;
            }
        }

    }
}
