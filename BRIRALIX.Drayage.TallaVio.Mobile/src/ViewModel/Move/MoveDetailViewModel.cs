/*
 * Builds the titles and labels for a manual arrival or departure confirmation screen from the
 * move's origin/destination and arrival/departure state, and keeps a formatted clock string
 * current through a repeating refresh task. It also decides which screens come before the status
 * update is sent. Obsalia moves in state 1001 may first be offered a route choice. RailBillingWS
 * hands IsRequiredEvents four callbacks, each ending in SendUpdateStatusDriver. The detention path
 * checks the move's equipment fields and either fills them from local values or opens the
 * container/chassis screen before the detention signature page.
 */
#region

using PCLStorage;
using Plugin.Connectivity;
using Plugin.Geolocator;
using Plugin.Geolocator.Abstractions;
using Plugin.Media.Abstractions;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using TELDEVIA.Xamarin.Forms.Persistence.NoSQL.Abstract;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity.Constant;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.BackgroundTasks.Timing;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Files;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Logging;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Persistence.NoSQL.Abstract;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Persistence.Session.Abstract;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.ViewModels;
using BRIRALIX.Drayage.TallaVio.Mobile.Resources.Strings;
using BRIRALIX.Drayage.TallaVio.Mobile.ViewModels;
using BRIRALIX.Drayage.TallaVio.Mobile.ViewModel.Imagin;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using BRIRALIX.Drayage.TallaVio.Mobile.ViewModel.Dialog;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Security;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Helpers;
using Image = Xamarin.Forms.Image;
#endregion

namespace BRIRALIX.Drayage.TallaVio.Mobile.ViewModel.Move
{
    public partial class MoveDetailViewModel : RefreshMovesViewModel
    {
        #region Atributes

        private readonly IGpsRepository _gpsRepository;
        /// <summary>
        /// Built in LoadData with RefreshTask and an argument of 1000; each LoadData call assigns a
        /// new instance to this field.
        /// </summary>
        private Infrastructure.BackgroundTasks.Timing.Timer TimerRefresh;
        private double EventValidationDistanceInKM;
        private string _currentDateTime;
        private string _lblUpdatePlace;
        private string _lblOriginDestinyPlace;
        private string _originDestinyPlace;
        private string _originDestinyPlacePart;
        private string _customTittle;
        private const int ProgressDuration = 2000;
        private const int DOCUMENT_STATUS_VIEW_CELL_HEIGHT = 40;

        private readonly ISessionRepository<bool> _sessionConnection;
        private readonly IBeSendDocumentRepository _beSendDocumentRepository;
        private readonly IFolderProvider _folderProvider;
        private readonly ISendRailBillingRepository _sendRailBillingRepository;
        private readonly IMoveDetailRepository _moveDetailRepository;
        private readonly IBeRetailESignatureRepository _beRetailESignatureRepository;
        private readonly IBeDetentionSignatureRepository _beDetentionSignatureRepository;
        private readonly IPeelPileRepository _peelPileRepository;
        private static bool IsBusy = false;

        #endregion

        #region ViewModel-Properties

        private BEMoveDetail _detailGeneral;
        private IList<ToolItems> _lstTools;
        private string _appointmentDates;
        private string _hazardousMaterial;
        private bool _purchaseOrderExists;
        private bool _routeEnable;
        private bool _routeBackgroundColor;
        private string _routeLabelText;
        private string _timeArrivalOrig;
        private string _timeDepartureOrig;
        private string _timeArrivalDest;
        private string _timeDepartureDest;
        private string _containerNumber;
        private string _chassisNumber;

        public override void OnPopped()
        {
            base.OnPopped();
        }

        private bool _isDocumentStatusViewVisible;
        private int _lstDocumentStatusHeight;
        private bool _canDriverScan;
        /// <summary>
        /// Two code-name pairs separated by a pipe, with each single-letter code before its hyphen.
        /// </summary>
        private const string temperatureArray = "C-Celsius|F-Fahrenheit";

        #endregion

        #region Methods

        /// <summary>
        /// Maps the move's two state strings to localized words and combines them into every title
        /// and label. For an "Origin" and "Arrival" move the phrase is the origin word, a space and
        /// the arrival word; that phrase fills CustomTittle and is wrapped by the lblUpdate and
        /// lblTo format strings.
        /// </summary>
        private void LoadData()
        {
            TimerRefresh = new Infrastructure.BackgroundTasks.Timing.Timer(RefreshTask, 1000); ;

            string locatione = string.Empty;
            string originDestiny = string.Empty;

            // Only these two literal strings are matched; any other value leaves locatione empty
            // and OriginDestinyPlace and OriginDestinyPlacePart unchanged.
            switch (DetailGeneral.GetMoveOriginDestinationString())
            {
                case "Origin":
                    locatione = AppResources.origin;
                    OriginDestinyPlace = DetailGeneral.OriginName;
                    // A city of "Dallas" and a state of "TX" give "Dallas, TX"; a null part still
                    // leaves the comma and space.
                    OriginDestinyPlacePart = DetailGeneral.OriginCity + ", " + DetailGeneral.OriginState;
                    break;
                case "Destination":
                    locatione = AppResources.destination;
                    OriginDestinyPlace = DetailGeneral.DestinationName;
                    OriginDestinyPlacePart = DetailGeneral.DestinationCity + ", " + DetailGeneral.DestinationState;
                    break;
            }

            // An unmatched value leaves originDestiny empty, so the phrase ends in a trailing
            // space.
            switch (DetailGeneral.GetMoveArrivalDepartureString())
            {
                case "Arrival":
                    originDestiny = AppResources.arrival;
                    break;
                case "Departure":
                    originDestiny = AppResources.departure;
                    break;
            }

            CustomTittle = locatione + " " + originDestiny;

            Tittle = string.Format(AppResources.lblUpdate, locatione + " " + originDestiny);
            // The screen action name is the formatted title with the fixed suffix appended
            // directly, with no separator.
            _appseeService.RecordScreenAction($"{Tittle}MANUAL_AD_CONFIRMATION_ACTION");
            OnPropertyChanged("Tittle");
            // Both upper-cased labels reuse the same phrase and differ only in their format
            // string.
            LblUpdatePlace = string.Format(AppResources.lblUpdate, locatione + " " + originDestiny).ToUpper();
            LblOriginDestinyPlace = string.Format(AppResources.lblTo, locatione + " " + originDestiny).ToUpper();
        }

        /// <summary>
        /// Each tick stores the current time in newConfirmationDate, so the confirmation time is
        /// always the latest tick. The "HH:mm" pattern gives a 24-hour clock: 3:05 PM shows as
        /// 15:05.
        /// </summary>
        private void RefreshTask()
        {
            newConfirmationDate = DateTime.Now;
            CurrentDateTime = newConfirmationDate.ToString("MM/dd/yyyy HH:mm");
        }

        /// <summary>
        /// The route prompt appears only for Obsalia moves in state 1001 that have no route
        /// selected yet. In every other case, and when the driver answers no, the flow continues to
        /// goToRailBilling.
        /// </summary>
        private async Task IsRequiredObsalia(Func<System.Threading.Tasks.Task> goToObsaliaScreen, Func<System.Threading.Tasks.Task> goToRailBilling)
        {
            if (DetailGeneral.IsObsalia && DetailGeneral.CurrentState() == 1001 && !DetailGeneral.IsRouteMoveSelected)
            {
                // The alert is awaited, so neither callback runs until the driver answers.
                bool response = await ShowYesNoAlert(AppResources.act_ad_manual_move_route, AppResources.choosing_move_route);
                if (response)
                {
                    await goToObsaliaScreen();
                }
                else
                {
                    await goToRailBilling();
                }
            }
            else
            {
                await goToRailBilling();
            }
        }

        /// <summary>
        /// Reloads the ongoing move, then passes IsRequiredEvents four handlers: an Add equipment
        /// popup, the additional-information page, an Update equipment popup, and a direct status
        /// send. Every path ends in SendUpdateStatusDriver once the page or popup invokes its
        /// Action.
        /// </summary>
        private async Task RailBillingWS()
        {
            // The handlers read DetailGeneral when they run, so they pass this refreshed move to
            // the pages.
            DetailGeneral = _readMove.GetOnGoingMove();

            await IsRequiredEvents(async () =>
            {
                // BeginInvokeOnMainThread only queues the work, so this handler's task finishes
                // before the popup is shown.
                Device.BeginInvokeOnMainThread(async () =>
                {
                    await _navigator.PushPopUpAsync<EquipmentUpdatePopupViewModel>(x =>
                    {
                        x.DetailGeneral = DetailGeneral;
                        x.Action = async () => { await SendUpdateStatusDriver(); };
                        x.ActionADDenied = ActionDenied;
                        x.EquipmentType = ViewConstants.PopupPageType.Add;
                    });
                });
            }, async () =>
            {
                // This page push is awaited directly, without the main-thread dispatch used for
                // the popups.
                await _navigator.PushAsync<SendAdditionalInformationViewModel>(x =>
                {
                    x.DetailGeneral = DetailGeneral;
                    x.Action = async () => { await SendUpdateStatusDriver(); };
                });
            }, async () =>
            {
                Device.BeginInvokeOnMainThread(async () =>
                {
                    await _navigator.PushPopUpAsync<EquipmentUpdatePopupViewModel>(x =>
                    {
                        x.DetailGeneral = DetailGeneral;
                        x.Action = async () => { await SendUpdateStatusDriver(); };
                        x.ActionADDenied = ActionDenied;
                        x.EquipmentType = ViewConstants.PopupPageType.Update;
                    });
                });
            },
            async () =>
            {
                await SendUpdateStatusDriver();
            }
            );
        }

        /// <summary>
        /// Unlike RailBillingWS, this does not reload DetailGeneral first. Both handlers lead to
        /// the detention signature page, whose submit calls UpdateAfterTransaction(true).
        /// </summary>
        private async Task RailBillingWSDetention()
        {
            await IsRequiredEventsDetentioneSignature(async () =>
             {
                 Device.BeginInvokeOnMainThread(async () =>
                 {
                     await _navigator.PushPopUpAsync<EquipmentUpdatePopupViewModel>(x =>
                     {
                         x.DetailGeneral = DetailGeneral;
                         // The popup's confirm action opens the signature page. ActionSignSubmit
                         // is a plain Action, so whoever invokes it does not wait for
                         // UpdateAfterTransaction to finish.
                         x.Action = async () => { await _navigator.PushAsync<DetentionESignatureViewModel>(vm => { vm.DetailGeneral = DetailGeneral; vm.ActionSignSubmit = new Action(async () => { await UpdateAfterTransaction(true); }); }); };
                         x.ActionADDenied = ActionDenied;
                         x.EquipmentType = ViewConstants.PopupPageType.Add;
                     });
                 });
             }, async () =>
             {
                 await _navigator.PushAsync<DetentionESignatureViewModel>(vm => { vm.DetailGeneral = DetailGeneral; vm.ActionSignSubmit = new Action(async () => { await UpdateAfterTransaction(true); }); });
             }
            );
        }

        #endregion

        /// <summary>
        /// Loads "B" and "BT" skip every check and go straight to gotoAD. Other loads are checked
        /// for a container, a chassis, a reefer temperature and, for "LD", seals. A failed check is
        /// covered from local equipment values through EquipmentUpdate where possible, or else sent
        /// to goToContainerChassis. A false result from EquipmentUpdate ends the method without
        /// calling gotoAD.
        /// </summary>
        async Task IsRequiredEventsDetentioneSignature(Func<System.Threading.Tasks.Task> goToContainerChassis, Func<System.Threading.Tasks.Task> gotoAD)
        {
            if (DetailGeneral.LoadType != "B" && DetailGeneral.LoadType != "BT")
            {
                string containerNumber = DetailGeneral.GetContainerNumber();
                string chassisNumber = DetailGeneral.GetChassisNumber();
                string detailLocalConSizeNom = DetailGeneral.GetLocalContainerSize();
                string detailLocalConTypeNom = DetailGeneral.GetLocalContainerType();
                bool showError = false;
                bool isContainerNumberIsNotEmpty = false;
                bool isChassisNumberIsEmpty = false;

                if (!string.IsNullOrEmpty(containerNumber))
                {
                    isContainerNumberIsNotEmpty = true;
                }
                // The chassis flag is also set without a chassis number when the local size is
                // "53" with type "TR", or when the type is "TRL". For example, size "53", type
                // "TR" and an empty chassis number still set the flag.
                if (!string.IsNullOrEmpty(chassisNumber))
                {
                    isChassisNumberIsEmpty = true;
                }
                else if (!string.IsNullOrEmpty(detailLocalConSizeNom) && !string.IsNullOrEmpty(detailLocalConTypeNom))
                {
                    if (detailLocalConSizeNom == "53" && detailLocalConTypeNom == "TR")
                        isChassisNumberIsEmpty = true;
                    else if (detailLocalConTypeNom == "TRL")
                        isChassisNumberIsEmpty = true;
                    else
                        isChassisNumberIsEmpty = false;
                }
                else
                    isChassisNumberIsEmpty = false;

                // "C" and "CHOW" need only the chassis flag. Load types not listed in either
                // branch leave showError false at this point.
                if (DetailGeneral.LoadType == "C" || DetailGeneral.LoadType == "CHOW")
                {
                    showError = !isChassisNumberIsEmpty;
                    userData = _userRepository.FindByKey("UserName");
                    var message1 = AppResources.chassisRequired;
                    if (!userData.IsROUser)
                        message1 = AppResources.chassisRequired;
                    else
                        message1 = AppResources.ro_chassisRequired;
                }
                else if (DetailGeneral.LoadType == "L" || DetailGeneral.LoadType == "LD" || DetailGeneral.LoadType == "E" || DetailGeneral.LoadType == "MT")
                {
                    // These loads need both a container number and the chassis flag; a missing
                    // container number alone sets the error.
                    showError = !isContainerNumberIsNotEmpty || !isChassisNumberIsEmpty;
                    userData = _userRepository.FindByKey("UserName");
                    var message1 = AppResources.containerChassisNumberRequired;
                    if (!userData.IsROUser)
                        message1 = AppResources.containerChassisNumberRequired;
                    else
                        message1 = AppResources.ro_containerChassisNumberRequired;
                }

                // Runs only if no error yet. A type matching one of the six reefer constants needs
                // both temperature and unit. For example, a type equal to CONTAINER_TYPE_RE with
                // temperature "34" and an empty unit sets the error.
                if (!showError && !String.IsNullOrEmpty(detailLocalConTypeNom))
                {
                    showError = (detailLocalConTypeNom.Equals(ViewConstants.CONTAINER_TYPE_DH) ||
                                detailLocalConTypeNom.Equals(ViewConstants.CONTAINER_TYPE_DR) ||
                                detailLocalConTypeNom.Equals(ViewConstants.CONTAINER_TYPE_HR) ||
                                detailLocalConTypeNom.Equals(ViewConstants.CONTAINER_TYPE_RE) ||
                                detailLocalConTypeNom.Equals(ViewConstants.RO_CONTAINER_TYPE_REEFER_RFR) ||
                                detailLocalConTypeNom.Equals(ViewConstants.RO_CONTAINER_TYPE_REEFER_R96))
                                && (String.IsNullOrEmpty(DetailGeneral.Container_Temp) || String.IsNullOrEmpty(DetailGeneral.Container_Temp_Unit));
                }

                // An "LD" load with no seal numbers is an error even when all equipment is
                // present.
                if (!showError)
                {
                    if (DetailGeneral.LoadType == "LD")
                        showError = string.IsNullOrEmpty(DetailGeneral.SealNumbers);
                }

                if (showError)
                {
                    // For any load except "C" ("CHOW" included), the error is covered if both a
                    // container and a chassis are known locally or flagged. In that case the local
                    // numbers and seal are copied into the bound properties before EquipmentUpdate
                    // runs.
                    if ((DetailGeneral.LoadType != "C") && (!string.IsNullOrEmpty(DetailGeneral.LocalContainerNumber) || isContainerNumberIsNotEmpty) && (!string.IsNullOrEmpty(DetailGeneral.LocalChassisNumber) || isChassisNumberIsEmpty))
                    {
                        ContainerNumber = DetailGeneral.GetLocalContainerNumber();
                        ChassisNumber = DetailGeneral.GetLocalChassisNumber();
                        SealNumbers = SealNumber = DetailGeneral.GetLocalSealNumber();

                        // Only four reefer types need a local temperature here; the two RO reefer
                        // types checked above go straight to EquipmentUpdate.
                        if (!string.IsNullOrEmpty(detailLocalConTypeNom) && (detailLocalConTypeNom.Equals(ViewConstants.CONTAINER_TYPE_DH) ||
                                                            detailLocalConTypeNom.Equals(ViewConstants.CONTAINER_TYPE_DR) ||
                                                            detailLocalConTypeNom.Equals(ViewConstants.CONTAINER_TYPE_HR) ||
                                                            detailLocalConTypeNom.Equals(ViewConstants.CONTAINER_TYPE_RE)))
                        {
                            if ((!String.IsNullOrEmpty(DetailGeneral.LocalTemperature)) && (!String.IsNullOrEmpty(DetailGeneral.LocalTemperatureUnit)))
                            {
                                Temperature = DetailGeneral.LocalTemperature;
                                TemperatureUnit = DetailGeneral.LocalTemperatureUnit;
                                // A false result stops the flow before the damage check and
                                // gotoAD.
                                if (!await EquipmentUpdate())
                                    return;
                            }
                            else
                            {
                                // A reefer without a local temperature and unit falls back to the
                                // manual container/chassis screen.
                                await goToContainerChassis();
                                return;
                            }
                        }
                        else
                        {
                            if (!await EquipmentUpdate())
                                return;
                        }
                    }
                    else if ((DetailGeneral.LoadType == "C") && (!string.IsNullOrEmpty(DetailGeneral.LocalChassisNumber)))
                    {
                        // A "C" load carries only a chassis, so the container number is cleared
                        // before the update.
                        ContainerNumber = string.Empty;
                        ChassisNumber = DetailGeneral.GetLocalChassisNumber();
                        if (!await EquipmentUpdate())
                            return;
                    }
                    else
                    {
                        // No usable local equipment, so the driver must enter it on the
                        // container/chassis screen.
                        await goToContainerChassis();
                        return;
                    }
                }
                // Applies even when no error was found or EquipmentUpdate succeeded. In state
                // 1003, when damage status is mandatory and no damage request was made, the
                // container/chassis screen is opened instead of gotoAD.
                if ((DetailGeneral.CurrentState() == 1003) && (DetailGeneral.ContainerChassisDamageRequested == 0 && DetailGeneral.IsDamageStatusMandatory))
                {
                    await goToContainerChassis();
                    return;
                }
            }
            // Reached by "B" and "BT" loads directly, and by other loads that passed or recovered
            // from every check.
            await gotoAD();
        }
    }
}
