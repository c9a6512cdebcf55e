namespace BRIRALIX.Drayage.TallaVio.Mobile.ViewModel
{
    using Acr.UserDialogs;
    using CustomControls;
    using Entity;
    using Entity.Constant;
    using Entity.RailBilling;
    using Helpers;
    using Infrastructure;
    using Infrastructure.AppseeService;
    using Infrastructure.Helpers;
    using Infrastructure.Infrastructure;
    using Infrastructure.Move;
    using Infrastructure.Persistence.NoSQL.Abstract;
    using Infrastructure.ViewModels;
    using Infrastructure.WebServices.REST.Clients.Abstract;
    using Navigation;
    using Resources.Strings;
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Threading.Tasks;
    using System.Windows.Input;
    using Xamarin.Essentials;
    using Xamarin.Forms;
    using TELDEVIA.Xamarin.Forms.Persistence.Storage;
    using Common;
    using Common.Helpers;
    using Domain.Tasks.MoveDetail;
    using Domain.Tasks.OrderMoves;
    using Infrastructure.BackgroundTasks;
    using Common.Util;
    using Services;

    #region Partial

    /// <summary>
    /// Expects its caller to set DetailGeneral and, if needed, the Action, ActionADAuto and
    /// ActionADAutoDenied callbacks before the page is pushed, because OnPushed reads the move
    /// straight away and the send paths invoke the callbacks when they finish.
    /// </summary>
    public class SendAdditionalInformationViewModel : CustomViewModelBase
    {
        /// <summary>
        /// Only stores the injected services and prepares empty collections. The user record stored
        /// under "UserName" is read here, and read again in OnAppearing and just before sending, so
        /// the RO-user decisions use the most recent copy.
        /// </summary>
        public SendAdditionalInformationViewModel(
            IReadMove readMove,
            INavigator navigator,
            IWebServiceCallingInfomationProvider infomationProvider,
            IPersistentStorageManager storageManager,
            INetworkInfoManager networkInfoManager,
            IBePieceTypeCommoditiesRepository bePieceTypeCommoditiesRepository,
            IMovesClient serviceClient,
            IUserRepository userRepository,
            ISendRailBillingRepository sendRailBillingRepository,
            IBeEquipmentSizeTypesRepository beEquipmentSizeTypeRepo,
            IGpsRepository gpsRepository
            )
        {
            this._readMove = readMove;
            this._navigator = navigator;
            this._infomationProvider = infomationProvider;
            this._storageManager = storageManager;
            this._networkInfoManager = networkInfoManager;
            _beSizeTypeRepository = beEquipmentSizeTypeRepo;

            _userRepository = userRepository;
            _bePieceTypeCommoditiesRepository = bePieceTypeCommoditiesRepository;
            _serviceClient = serviceClient;
            _sendRailBillingRepository = sendRailBillingRepository;
            userData = _userRepository.FindByKey("UserName");
            _gpsRepository = gpsRepository;

            // Both commodity collections exist before any binding reads them. LoadRailBillingData
            // and the search commands only clear and refill them; they never replace them.
            this.CommodityList = new ObservableCollection<CommodityType>();
            this.CommodityParentList = new ObservableCollection<CommodityType>();
            this.IsCommodityListViewVisible = false;

            // This command is created once and kept. The other commands are returned from
            // CreateCommand every time their getters are read.
            ItemTapCommand = new Command(async (sender) => await OnTappedMenuItem(sender));
        }

        /// <summary>
        /// Each check stops at its first failure and shows its own alert, in this order: OK-mode
        /// exit, GPS, container, chassis, temperature, rail billing fields, container versus
        /// chassis equality, damage, and ultimate consignee. Only input that passes every check
        /// reaches the save or send step.
        /// </summary>
        public ICommand SendAdditionalInformation
        {
            get
            {
                return this.CreateCommand(async () =>
                {

                    // EnableButtonOk is set by LoadRailBillingData when the move's rail billing is
                    // already saved and every field is locked. In that state the button reads OK
                    // and only closes the page.
                    if (this.EnableButtonOk)
                    {
                        this._navigator.RemoveLastPageFromStack();
                        return;
                    }

                    if (!this._networkInfoManager.IsGpsEnabled())
                    {
                        await ShowOkAlert(string.Empty, AppResources.lblGpsException);
                        return;
                    }

                    // The validators used below report failure with Result == 1 and put the text
                    // to show in ResultMessage.
                    BEResult result = new BEResult();

                    result = ContainerValidation(this.DetailGeneral);

                    if (result.Result == 1)
                    {
                        await ShowOkAlert(AppResources.error, result.ResultMessage);
                        return;
                    }

                    result = ChassisValidation(this.DetailGeneral);

                    if (result.Result == 1)
                    {
                        await ShowOkAlert(AppResources.error, result.ResultMessage);
                        return;
                    }

                    result = TemperatureValidation(this.DetailGeneral);

                    if (result.Result == 1)
                    {
                        await ShowOkAlert(AppResources.error, result.ResultMessage);
                        return;
                    }

                    // RailBillingValidation shows its own alert. It also rewrites Weight and
                    // ShipmentValue to their whole-number part, so later steps see the truncated
                    // values.
                    if (!await RailBillingValidation())
                    {
                        return;
                    }

                    if (ContainerChassisHelper.IsContainerChassisEqual(this.Container, this.Chassis))
                    {
                        await ShowOkAlert(AppResources.titleInfo, AppResources.msg_cont_chas_no_same);
                        return;
                    }

                    result = ContainerChassisDamageValidation(this.DetailGeneral);

                    if (result.Result == 1)
                    {
                        await ShowOkAlert(AppResources.error, result.ResultMessage);
                        return;
                    }

                    // When rail billing is required, the driver must confirm the ultimate
                    // consignee. A missing consignee or a "No" answer shows the call-dispatch
                    // message and stops the command.
                    if (DetailGeneral.RequiresRailBilling)
                    {
                        bool validDestinationConsignee = false;
                        if (string.IsNullOrEmpty(DetailGeneral.UltimateConsignee))
                        {
                            await ShowOkAlert(AppResources.titleInfo, AppResources.message_call_dispatch_ultimate_consignee);
                        }
                        else
                        {
                            validDestinationConsignee = await ShowYesNoAlert(AppResources.titleInfo, string.Format(AppResources.message_confirm_ultimate_consignee, DetailGeneral.UltimateConsignee));
                            if (!validDestinationConsignee)
                            {
                                await ShowOkAlert(AppResources.titleInfo, AppResources.message_call_dispatch_ultimate_consignee);
                            }
                        }

                        if (!validDestinationConsignee)
                        {
                            return;
                        }
                    }
                    else if (string.IsNullOrEmpty(DetailGeneral.UltimateConsignee))
                    {
                        // When rail billing is not required, a missing consignee only shows a
                        // notice, and the save or send still goes ahead.
                        await ShowOkAlert(AppResources.titleInfo, AppResources.message_missing_ultimate_consignee);
                    }

                    _appseeService.RecordScreenAction(DetailGeneral.MoveId + ": SEND_ADDITIONAL_INFO_ACTION");

                    // Reading the user again here means the IsROUser branch below uses the current
                    // record and not the one loaded when the page appeared.
                    userData = _userRepository.FindByKey("UserName");

                    // RO users whose move state is at or before SaveArrivalInformation never call
                    // the server here. The details go to the local rail billing repository, and
                    // the move is updated on the device.
                    if (userData.IsROUser && DetailGeneral.CurrentState() <= MoveStatus.SaveArrivalInformation)
                    {
                        SaveRailBillingInformation();
                        this.UpdateMoveDetails();
                        this._navigator.RemoveLastPageFromStack();
                        // ActionADAutoDenied is cleared on this success path because
                        // OnDisappearing invokes it whenever it is still set.
                        ActionADAutoDenied = null;
                        // Exactly one callback runs: ActionADAuto when it is set, otherwise Action
                        // when it is set.
                        if (ActionADAuto is not null)
                        {
                            ActionADAuto();
                        }
                        else
                        {
                            Action?.Invoke();
                        }
                    }
                    else
                    {
                        await SendAdditionalInformationWS();
                    }

                });
            }
        }

        /// <summary>
        /// Sends the rail billing task, then hands the response to HandleResult with a success
        /// callback and a failure callback. Session expiry is checked first, so HandleSessionExpiry
        /// runs before either callback.
        /// </summary>
        private async Task SendAdditionalInformationWS()
        {
            var resp = await SendRailBilling();
            bool isSessionExpired = false;
            if (Helpers.SessionHelper.SessionExpiryValidator(resp))
            {
                isSessionExpired = true;
                Logger.Current.LogInfo($"AutoLogin from SendAdditionalInformationViewModel");
                this.HandleSessionExpiry(true);
            }
            // On success the move details are written back before the page is popped. The pop is
            // skipped when a session expiry was detected above, and the callback choice matches
            // the local-save path.
            this.HandleResult(resp, () =>
            {
                this.UpdateMoveDetails();
                if (!isSessionExpired)
                {
                    _navigator.RemoveLastPageFromStack();
                }
                ActionADAutoDenied = null;
                if (ActionADAuto is not null)
                {
                    ActionADAuto();
                }
                else
                {
                    Action?.Invoke();
                }
            }, async () => {
                // Result 101 shows the generic error text instead of the server's message. Any
                // other failure shows ResultMessage, or an empty message when there is none.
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
        /// Builds the same BEAdditionalInformation object that the online path sends and stores it
        /// through the rail billing repository. It then logs what the repository returns for this
        /// move, so the saved state can be checked in the logs.
        /// </summary>
        private void SaveRailBillingInformation()
        {
            var additionalInformation = GetAdditionalInformation();
            this._sendRailBillingRepository.Update(additionalInformation, false);
            _logger.LogInfo($"FetchRailBillingDetails after Save : {_sendRailBillingRepository.FetchRailBillingDetails(DetailGeneral)}");
        }

        /// <summary>
        /// Copies the form into DetailGeneral and splits the container and chassis into prefix,
        /// number and check digit. UpdateMove is called twice: once after the equipment, weight and
        /// seal fields, and again after the rail billing fields. GetAdditionalInformation runs
        /// before this on both the save and the send paths, so any container it blanked for C or
        /// CHOW loads is already empty here.
        /// </summary>
        private void UpdateMoveDetails()
        {
            // This may add the computed check digit to a 10-character container, making it 11
            // characters before the split below.
            AddedCheckDigit();
            string[] containerChassisValues;
            // Containers of 9 characters or fewer are split by ContainerChassisHelper. Index 0 is
            // the prefix and index 1 is the number, and the check digit is left empty. An empty or
            // null container clears all three fields.
            if (Container == null || Container.Length <= 9)
            {
                if (!string.IsNullOrEmpty(Container))
                {
                    containerChassisValues = ContainerChassisHelper.GetContainerChassisValues(Container);
                    DetailGeneral.UnitNumber = containerChassisValues[1];
                    DetailGeneral.UnitPrefix = containerChassisValues[0];
                    DetailGeneral.CheckDigit = "";
                }
                else
                {
                    DetailGeneral.UnitNumber = DetailGeneral.UnitPrefix = DetailGeneral.CheckDigit = "";
                }
            }
            else
            {
                // Longer containers are cut by position. For example, "ABCU1234567" gives prefix
                // "ABCU", number "123456" and check digit "7". A 10-character value gives an empty
                // check digit. Because this branch needs more than 9 characters, Substring(4, 6)
                // always has the 10 characters it needs.
                DetailGeneral.UnitPrefix = Container?.Substring(0, 4);
                DetailGeneral.UnitNumber = Container.Substring(4, 6);
                DetailGeneral.CheckDigit = Container.Length == 11 ? Container.Substring(10, 1) : "";
            }

            // ContainerNumber keeps the whole entered string, including any check digit that was
            // added above.
            DetailGeneral.ContainerNumber = this.Container;

            UpdateContainerST(DetailGeneral);
            // Chassis values of 4 characters or fewer are split by ContainerChassisHelper. An
            // empty or null chassis clears both the prefix and the number.
            if (Chassis == null || Chassis.Length <= 4)
            {
                if (!string.IsNullOrEmpty(Chassis))
                {
                    containerChassisValues = ContainerChassisHelper.GetContainerChassisValues(Chassis);
                    DetailGeneral.ChassisNumber = containerChassisValues[1];
                    DetailGeneral.ChassisPrefix = containerChassisValues[0];
                }
                else
                {
                    DetailGeneral.ChassisNumber = DetailGeneral.ChassisPrefix = "";
                }
            }
            else
            {
                // For longer values, the fourth character decides the prefix length. "ABCZ12345"
                // gives prefix "ABCZ" and number "12345". "ABC12345" gives prefix "ABC" and number
                // "12345".
                if (Chassis.Substring(3, 1).All(char.IsLetter))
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

            UpdateChassisST(DetailGeneral);
            // int.Parse throws on text that is not a whole number. This step relies on
            // RailBillingValidation having trimmed Weight to its integer part and checked that it
            // is positive.
            DetailGeneral.Weight = int.Parse(Weight);

            DetailGeneral.SealNumbers = this.SealNumber;

            // The Local* values, which LoadRailBillingData uses as fallbacks when the move has no
            // value, are emptied now that the real values are stored on the move.
            DetailGeneral.LocalContainerNumber = DetailGeneral.LocalChassisNumber = DetailGeneral.LocalWeight = DetailGeneral.LocalSealNumber = DetailGeneral.LocalBOL = DetailGeneral.LocalContainerType = DetailGeneral.LocalContainerSize = DetailGeneral.LocalChassisType = DetailGeneral.LocalChassisSize = DetailGeneral.LocalTemperature = DetailGeneral.LocalTemperatureUnit = string.Empty;

            _readMove.UpdateMove(DetailGeneral);

            DetailGeneral.BillOfLadingNumber1 = this.BillOfLading;
            DetailGeneral.CommodityCode = this.CommodityTypeCode;
            DetailGeneral.CommodityDescription = this.Description;
            DetailGeneral.ParkingLocation = this.ParkingLocation;
            DetailGeneral.PieceCount = this.Quantity;
            // selPickerPieceType is an index into ListPieceTypes. RailBillingValidation rejects
            // the "99" placeholder index, so a real piece type's description and code are stored
            // here.
            DetailGeneral.PieceCountUnits = this.ListPieceTypes.ElementAt(this.selPickerPieceType).Description;
            DetailGeneral.PieceTypeCode = this.ListPieceTypes.ElementAt(this.selPickerPieceType).Code;
            DetailGeneral.ShipmentValue = this.ShipmentValue;
            // Marking rail billing as Saved makes the next LoadRailBillingData lock every field
            // and switch the button to OK mode.
            DetailGeneral.ContainerChassisRequested = (int)EnterContainerChassisRequested.Requested;
            DetailGeneral.EnterRailBillingSaved = (int)EnterRailBillingSaved.Saved;
            DetailGeneral.Container_Temp = Temperature;
            DetailGeneral.Container_Temp_Unit = selPckrTemperature;
            // The damage pickers hold "1", "0" or "99". ConvertToNullableBool turns these into
            // true, false or null, where null means no answer.
            DetailGeneral.ContainerDamaged = ConvertToNullableBool(selPckrContainerDamage);
            DetailGeneral.ChassisDamaged = ConvertToNullableBool(selPckrChassisDamage);

            // Container and chassis damage is flagged as requested only when the container damage
            // is answered and the chassis damage is also answered or not required.
            if (DetailGeneral.ContainerDamaged != null)
            {
                if (DetailGeneral.ChassisDamaged != null || !this.IsChassisDamageRequired)
                {
                    DetailGeneral.ContainerChassisDamageRequested = (int)EnterContainerChassisRequested.Requested;
                }
            }

            _readMove.UpdateMove(DetailGeneral);
        }

        /// <summary>
        /// Loads the catalog before LoadData, so that bECommodities is filled before
        /// LoadRailBillingData searches it by code or description. Both steps run under one loading
        /// indicator.
        /// </summary>
        public override async void OnPushed()
        {
            base.OnPushed();
            // GeofenceTallaVio.isValidScreen is set to false while this page is shown.
            GeofenceTallaVio.isValidScreen = false;

            using (StartLoading(AppResources.LoadingMessage))
            {
                await WriteDataToListFromCommodityRepository();
                await LoadData();
            }
        }
        /// <summary>
        /// A new PageCloseTimer that calls ExitPage is created each time the page appears.
        /// OnDisappearing cancels it, so only one timer is active for a visible page.
        /// </summary>
        public override void OnAppearing()
        {
            base.OnAppearing();
            userData = _userRepository.FindByKey("UserName");
            PageCloseTimer = new Infrastructure.BackgroundTasks.Timing.Timer(ExitPage, 10000);
        }

        /// <summary>
        /// Cancels the timer, then releases any waiting PopupLock by completing its
        /// TaskCompletionSource with true. TrySetResult does nothing if the lock was already
        /// completed. Last, it invokes ActionADAutoDenied unless a successful send or save cleared
        /// it.
        /// </summary>
        public override void OnDisappearing()
        {
            this.InvalidatePageCloseTimer();
            if (_popupLock is not null)
            {
                _popupLock.TaskCompletionSource.TrySetResult(true);
                _popupLock = null;
            }
            ActionADAutoDenied?.Invoke();
        }

        /// <summary>
        /// Always starts from an empty bECommodities list. When the stored catalog has no commodity
        /// list, getCommoditiesPieceTypeWS(true) is asked to fetch it; a successful fetch calls
        /// this method again. On that second call, if the store still has no list,
        /// _fetchedCommodityPieceList stops a second fetch and only the "unavailable" alert is
        /// shown.
        /// </summary>
        public async Task WriteDataToListFromCommodityRepository()
        {
            bECommodities = new List<BECommodities>();
            if (_bePieceTypeCommoditiesRepository.GetPieceTypeCommoditiesObject() != null && _bePieceTypeCommoditiesRepository.GetPieceTypeCommoditiesObject().CommoditiesList != null)
            {
                bECommodities = _bePieceTypeCommoditiesRepository.GetPieceTypeCommoditiesObject().CommoditiesList.ToList();
            }
            else
            {
                await getCommoditiesPieceTypeWS(true);
            }
        }

        #region Private Method

        /// <summary>
        /// The order matters. Fields are cleared first, then the equipment, damage, rail billing
        /// and temperature sections are built from DetailGeneral. EnableButtonOk is only known
        /// after LoadRailBillingData, so the button text is chosen last.
        /// </summary>
        private async Task LoadData()
        {
            this.ButtonText = AppResources.btnSaveValue;
            this.CleanLabelScreen();
            this.BuildContainerChassisSizeType();
            this.BuildChassisContainer(DetailGeneral);
            this.BuildContainerChassisDamage(DetailGeneral);
            await this.LoadRailBillingData();
            BuildTemperature(DetailGeneral);
            if (this.EnableButtonOk && DetailGeneral.EnterRailBillingSaved == (int)EnterRailBillingSaved.Saved)
            {
                this.ButtonText = AppResources.btnOk;
            }
        }

        /// <summary>
        /// Resets the ten text fields so that LoadRailBillingData's checks such as
        /// string.IsNullOrEmpty(Weight) see empty values. Values left over from an earlier load do
        /// not block the fallbacks to the move's local values.
        /// </summary>
        private void CleanLabelScreen()
        {
            this.Container = this.Chassis = this.Weight = this.Temperature = this.SealNumber
                = this.Description = this.BillOfLading = this.Quantity = this.ParkingLocation
                = this.ShipmentValue = string.Empty;
        }

        /// <summary>
        /// Has two independent try blocks. If building the pickers fails, the error is logged and
        /// recorded as an Appsee event, and the field-filling block still runs.
        /// </summary>
        private async Task LoadRailBillingData()
        {
            BEPieceTypeCommodities BEPieceTypeCommoditiesTemp = null;

            BECommodities bEPieceTypeCommodityData = null;
            try
            {
                // The lists are cleared because this method can run again after a catalog fetch.
                // Without clearing, the placeholders and piece types would appear twice.
                this.ListPieceTypes.Clear();
                this.ListCommodities.Clear();
                this.CommodityList.Clear();
                this.CommodityParentList.Clear();
                BEPieceTypeCommoditiesTemp = this._bePieceTypeCommoditiesRepository.GetPieceTypeCommoditiesObject();

                // The "99" placeholder piece type always sits at index 0 with Id 0.
                // RailBillingValidation and the lookups below treat an index on this entry as
                // "nothing chosen".
                BEPieceTypeRB objPieceTipe = null;
                objPieceTipe = new BEPieceTypeRB();
                objPieceTipe.Code = "99";
                objPieceTipe.Description = "Select Piece Type";
                objPieceTipe.Id = 0;
                this.ListPieceTypes.Add(objPieceTipe);

                BECommodityRB objCommodity = null;
                objCommodity = new BECommodityRB();
                objCommodity.Code = "99";
                objCommodity.Description = "Select Commodity";
                objCommodity.Id = 0;
                this.ListCommodities.Add(objCommodity);

                this.CommodityTypeCode = DetailGeneral.CommodityCode;
                this.Description = DetailGeneral.CommodityDescription;

                // A refresh is requested only when a stored catalog exists but has no piece types.
                // When no catalog object is stored at all, the flag stays false and no fetch
                // starts from here.
                var requiresCommodityPieceRefresh = false;
                if (BEPieceTypeCommoditiesTemp != null)
                {
                    if (BEPieceTypeCommoditiesTemp.PieceTypeList != null && BEPieceTypeCommoditiesTemp.PieceTypeList.Length > 0)
                    {
                        // Stored piece types get Ids 1 to n after the placeholder, and "UN" is
                        // added last. For example, three stored types give [99 (Id 0), type 1,
                        // type 2, type 3, UN (Id 4)].
                        for (int i = 0; i < BEPieceTypeCommoditiesTemp.PieceTypeList.Length; i++)
                        {
                            objPieceTipe = new BEPieceTypeRB();
                            objPieceTipe.Code = BEPieceTypeCommoditiesTemp.PieceTypeList[i].Code;
                            objPieceTipe.Description = BEPieceTypeCommoditiesTemp.PieceTypeList[i].Description;
                            objPieceTipe.Id = i + 1;
                            this.ListPieceTypes.Add(objPieceTipe);
                        }

                        objPieceTipe = new BEPieceTypeRB();
                        objPieceTipe.Code = "UN";
                        objPieceTipe.Description = "Unit(s)";
                        objPieceTipe.Id = BEPieceTypeCommoditiesTemp.PieceTypeList.Length + 1;
                        this.ListPieceTypes.Add(objPieceTipe);
                    }
                    else
                    {
                        requiresCommodityPieceRefresh = true;
                    }
                }

                // A successful fetch inside this call runs LoadRailBillingData again, which clears
                // and rebuilds the lists before this outer call continues.
                await getCommoditiesPieceTypeWS(requiresCommodityPieceRefresh);
                // LstPickerPieceType is an auto-property that shares the ListPieceTypes instance,
                // so the change notification has to be raised by hand.
                this.LstPickerPieceType = this.ListPieceTypes;
                this.OnPropertyChanged("LstPickerPieceType");
            }
            catch (Exception ex)
            {
                string msg = "LoadRailBillingData: " + ex.Message + ". ";
                Xamarin.Forms.DependencyService.Get<IAppseeService>().RecordEvent("EXCEPTION: " + msg);
                _logger.LogError(msg + ex.StackTrace + " " + LoggerUtility.SerializeObject(BEPieceTypeCommoditiesTemp));
            }
            try
            {
                // A positive weight on the move wins. Otherwise the locally kept weight fills the
                // field, which CleanLabelScreen left empty.
                if (DetailGeneral.Weight > 0)
                {
                    Weight = DetailGeneral.Weight.ToString();
                }
                if (string.IsNullOrEmpty(Weight) && !string.IsNullOrEmpty(DetailGeneral.GetLocalWeight()))
                {
                    Weight = DetailGeneral.GetLocalWeight();
                }

                this.EnableWeight = 1;
                // A seal number on the move is shown, and EnableSealNumber keeps whatever value it
                // had before. Without one, the local seal number is used if there is one, and the
                // field becomes editable.
                if (!string.IsNullOrEmpty(DetailGeneral?.SealNumbers))
                {
                    SealNumber = DetailGeneral.SealNumbers;
                }
                else
                {
                    if (string.IsNullOrEmpty(SealNumber) && !string.IsNullOrEmpty(DetailGeneral.GetLocalSealNumber()))
                    {
                        SealNumber = DetailGeneral.GetLocalSealNumber();
                    }
                    this.EnableSealNumber = 1;
                }
                this.EnablePickerCommodity = 1;
                this.ActiveDescription = 1;

                bool isCommodityCode = false;
                bool isCommodityDescription = false;


                if (!string.IsNullOrEmpty(DetailGeneral?.CommodityCode))
                {
                    isCommodityCode = true;
                }

                if (!string.IsNullOrEmpty(DetailGeneral?.CommodityDescription))
                {
                    isCommodityDescription = true;
                }

                // Picks one of three cases: the move has a commodity code, it has only a
                // description, or it has neither. Each case looks the commodity up by code, then
                // by description, then by a default code. The lookup result sets the search text
                // and whether the description is required or can be edited.
                if (isCommodityCode)
                {
                    if (isCommodityDescription)
                    {
                        // With both a code and a description, code 4611111 keeps the move's own
                        // description and stays active. Any other code makes the description
                        // inactive. In both cases the description cannot be edited, and no
                        // suggestion is added to the lists.
                        bEPieceTypeCommodityData = GetCommodityDetailsByCodeOrDescription(DetailGeneral.CommodityCode, DetailGeneral.CommodityDescription, "4611111");
                        if (bEPieceTypeCommodityData is not null)
                        {
                            this.CommoditySearchName = bEPieceTypeCommodityData.Description;
                            if (DetailGeneral.CommodityCode.Equals("4611111"))
                            {
                                this.ActiveDescription = 1;
                                this.Description = DetailGeneral.CommodityDescription;
                            }
                            else
                            {
                                this.ActiveDescription = 0;
                            }
                            this.EnableDescription = 0;
                        }
                    }
                    else
                    {
                        // With a code but no description, code 4611111 leaves the description
                        // active and editable so the driver can type it.
                        bEPieceTypeCommodityData = GetCommodityDetailsByCodeOrDescription(DetailGeneral.CommodityCode, DetailGeneral.CommodityDescription, "4611111");

                        if (bEPieceTypeCommodityData is not null)
                        {
                            this.CommoditySearchName = bEPieceTypeCommodityData.Description;
                            if (DetailGeneral.CommodityCode.Equals("4611111"))
                            {
                                this.ActiveDescription = 1;
                                this.EnableDescription = 1;
                            }
                            else
                            {
                                this.ActiveDescription = 0;
                                this.EnableDescription = 0;
                            }
                        }

                        // The commodity is added to the lists only when the lookup above found a
                        // match.
                        if (bEPieceTypeCommodityData is not null)
                        {
                            var commodityType = new CommodityType() { CommodityName = bEPieceTypeCommodityData.Description, CommodityCode = bEPieceTypeCommodityData.Code };
                            this.CommodityList.Add(commodityType);
                            this.CommodityParentList.Add(commodityType);
                        }

                        // Rows are 20 high, up to 8 rows; from 9 rows on, the height is fixed at
                        // 200. One added commodity gives 20, and an empty list gives 0.
                        this.DynamicHeight = this.CommodityList.Count > 8 ? 200 : this.CommodityList.Count * 20;
                    }
                }
                else if (isCommodityDescription)
                {
                    // With no code, the code lookup only matches a catalog entry whose code also
                    // equals the move's empty value. In practice the match comes from the
                    // description, or from the 4611111 default.
                    bEPieceTypeCommodityData = GetCommodityDetailsByCodeOrDescription(DetailGeneral.CommodityCode, DetailGeneral.CommodityDescription, "4611111");
                    if (bEPieceTypeCommodityData is not null)
                    {
                        this.CommoditySearchName = bEPieceTypeCommodityData.Description;
                        if (DetailGeneral.CommodityCode == "4611111")
                        {
                            this.Description = DetailGeneral.CommodityDescription;
                            this.ActiveDescription = 1;
                        }
                        else
                        {
                            this.ActiveDescription = 0;
                        }

                        this.EnableDescription = 0;
                    }
                    if (bEPieceTypeCommodityData is not null)
                    {
                        var commodityType = new CommodityType() { CommodityName = bEPieceTypeCommodityData.Description, CommodityCode = bEPieceTypeCommodityData.Code };
                        this.CommodityList.Add(commodityType);
                        this.CommodityParentList.Add(commodityType);
                    }

                    this.DynamicHeight = this.CommodityList.Count > 8 ? 200 : this.CommodityList.Count * 20;
                }
                else
                {
                    // With neither a code nor a description, the third argument is used as the
                    // fallback code. Whatever matches is shown, the description is made inactive
                    // and locked, and the commodity is added to the lists.
                    bEPieceTypeCommodityData = GetCommodityDetailsByCodeOrDescription(DetailGeneral.CommodityCode, DetailGeneral.CommodityDescription, "Select Commodity");
                    if (bEPieceTypeCommodityData is not null)
                    {
                        this.CommoditySearchName = bEPieceTypeCommodityData.Description;
                        this.ActiveDescription = 0;
                        this.EnableDescription = 0;

                        var commodityType = new CommodityType() { CommodityName = bEPieceTypeCommodityData.Description, CommodityCode = bEPieceTypeCommodityData.Code };
                        this.CommodityList.Add(commodityType);
                        this.CommodityParentList.Add(commodityType);
                    }


                    this.DynamicHeight = this.CommodityList.Count > 8 ? 200 : this.CommodityList.Count * 20;
                }

                // Hazardous material comes straight from the move and is always locked.
                // GetAdditionalInformation also reads DetailGeneral.HazardousMaterial, not this
                // property.
                this.HazardousMaterial = DetailGeneral.HazardousMaterial;
                this.EnableHazardousMaterial = 0;

                if (!string.IsNullOrEmpty(DetailGeneral.PieceCount))
                {
                    this.Quantity = DetailGeneral.PieceCount;
                }
                this.EnableQuantity = 1;

                // If the move's piece type code is not in the list, the selection falls back to
                // the "99" placeholder. Validation then makes the driver pick a piece type. List
                // codes are trimmed before comparing, but the move's code is not.
                if (!string.IsNullOrEmpty(DetailGeneral.PieceTypeCode))
                {
                    var pieceIndex = this.getIndexOfByCodePieceCode(this.ListPieceTypes, DetailGeneral.PieceTypeCode);
                    this.selPickerPieceType = pieceIndex > -1 ? pieceIndex : this.getIndexOfByCodePieceCode(this.ListPieceTypes, "99");
                }
                else
                {
                    this.selPickerPieceType = this.getIndexOfByCodePieceCode(this.ListPieceTypes, "99");
                }

                this.EnablePickerPieceType = 1;

                // A bill of lading on the move locks the field. Without one, the local BOL is used
                // and the field is editable, except that it is locked for RO users on orders that
                // are not internal, and for other users whose bill-to customer is not on the
                // internal customer list.
                if (!string.IsNullOrEmpty(DetailGeneral.BillOfLadingNumber1))
                {
                    BillOfLading = DetailGeneral.BillOfLadingNumber1;
                    EnableBillOfLading = 0;
                }
                else
                {
                    EnableBillOfLading = 1;
                    if (string.IsNullOrEmpty(BillOfLading) && !string.IsNullOrEmpty(DetailGeneral.GetLocalBOL()))
                    {
                        BillOfLading = DetailGeneral.GetLocalBOL();
                    }

                    if (userData.IsROUser)
                    {
                        if (!DetailGeneral.IsInternalOrder)
                        {
                            EnableBillOfLading = 0;
                        }
                    }
                    else
                    {
                        if (!string.IsNullOrEmpty(DetailGeneral.BillToCustomerId))
                        {
                            if (CheckIfMoveIsExternal(DetailGeneral.BillToCustomerId))
                            {
                                EnableBillOfLading = 0;
                            }
                        }
                    }
                }

                // Parking location and shipment value follow the same rule: a value on the move is
                // shown and locked, and an empty value leaves the field editable.
                if (!string.IsNullOrEmpty(DetailGeneral?.ParkingLocation))
                {
                    ParkingLocation = DetailGeneral.ParkingLocation;
                    EnableParkingLocation = 0;
                }
                else
                {
                    EnableParkingLocation = 1;
                }
                if (!string.IsNullOrEmpty(DetailGeneral?.ShipmentValue))
                {
                    ShipmentValue = DetailGeneral.ShipmentValue;
                    EnableShipmentValue = 0;
                }
                else
                {
                    EnableShipmentValue = 1;
                }
                // GetAdditionalInformation runs int.Parse on ShipmentProId, so it must hold a
                // number. When ShipmentId is empty it is set to "0" whatever it held; otherwise
                // only an empty value becomes "0".
                if (string.IsNullOrEmpty(DetailGeneral?.ShipmentId))
                {
                    DetailGeneral.ShipmentProId = "0";
                }
                if (string.IsNullOrEmpty(DetailGeneral?.ShipmentProId))
                {
                    DetailGeneral.ShipmentProId = "0";
                }

                // Weight, SealNumber, Quantity, BillOfLading, ParkingLocation and ShipmentValue
                // are plain auto-properties. Their bound views only refresh through these explicit
                // notifications.
                this.OnPropertyChanged("Container");
                this.OnPropertyChanged("Chassis");
                this.OnPropertyChanged("Weight");
                this.OnPropertyChanged("SealNumber");
                this.OnPropertyChanged("selPickerCommodity");
                this.OnPropertyChanged("Description");
                this.OnPropertyChanged("HazardousMaterial");
                this.OnPropertyChanged("Quantity");
                this.OnPropertyChanged("selPickerPieceType");
                this.OnPropertyChanged("BillOfLading");
                this.OnPropertyChanged("ParkingLocation");
                this.OnPropertyChanged("ShipmentValue");

                // Once rail billing has been saved, every editable field is locked. EnableButtonOk
                // then makes the send command close the page instead of sending again.
                if (this.DetailGeneral.EnterRailBillingSaved == (int)EnterRailBillingSaved.Saved)
                {
                    this.EnableContainer =
                        this.EnableChassis =
                        this.EnableWeight =
                        this.EnableSealNumber =
                        this.EnableQuantity =
                        this.EnablePickerPieceType =
                        this.EnablePickerCommodity =
                        this.EnableDescription =
                        this.EnableBillOfLading =
                        this.EnableParkingLocation =
                        EnableShipmentValue = 0;
                    this.EnableButtonOk = true;
                }
                else
                {
                    this.EnableButtonOk = false;
                }
            }
            catch (Exception ex)
            {
                string msg = "LoadRailBillingData: " + ex.Message + ". ";
                _logger.LogError(msg + " " + ex.StackTrace + " " + LoggerUtility.SerializeObject(DetailGeneral));
                Xamarin.Forms.DependencyService.Get<IAppseeService>().RecordEvent("EXCEPTION: " + msg);
            }
        }

        /// <summary>
        /// _fetchedCommodityPieceList allows at most one server fetch per view model. A request
        /// without network, or a second request after a fetch, shows the "unavailable" alert and
        /// removes the stored catalog date value. A call with needDataRefresh false does nothing.
        /// </summary>
        private async Task getCommoditiesPieceTypeWS(bool needDataRefresh)
        {
            if (needDataRefresh && !_fetchedCommodityPieceList)
            {
                if (DependencyService.Get<IDeviceSettingsService>().isNetworkReachable())
                {
                    // FetchCommoditiesPieceType also returns true when the server sends empty
                    // lists. The flag is still set, but nothing new is stored, so the reload finds
                    // the same stored data.
                    _fetchedCommodityPieceList = await this.FetchCommoditiesPieceType();
                    if (_fetchedCommodityPieceList)
                    {
                        await this.LoadRailBillingData();
                        await WriteDataToListFromCommodityRepository();
                    }
                }
                else
                {
                    await ShowOkAlert(AppResources.titleInfo, AppResources.msg_commodity_pieces_unavailable);
                    _storageManager.RemoveValue("com.briralix.tallaviobttPieceCommodityDate");
                }
            }
            else if (needDataRefresh && _fetchedCommodityPieceList)
            {
                await ShowOkAlert(AppResources.titleInfo, AppResources.msg_commodity_pieces_unavailable);
                _storageManager.RemoveValue("com.briralix.tallaviobttPieceCommodityDate");
            }
        }

        /// <summary>
        /// A linear search returns the first index whose trimmed Code equals the argument exactly,
        /// with case counted. It returns -1 when none matches or the list is empty.
        /// </summary>
        public int getIndexOfByCodePieceCode(List<BEPieceTypeRB> pieceTypes, string code)
        {
            for (int i = 0; i < pieceTypes.Count; i++)
            {
                if (pieceTypes.ElementAt(i).Code.Trim().Equals(code))
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// Works the same way as the piece type search, over the commodity picker list; -1 means no
        /// match.
        /// </summary>
        public int getIndexOfByCodeCommodities(List<BECommodityRB> commodity, string code)
        {
            for (int i = 0; i < commodity.Count; i++)
            {
                if (commodity.ElementAt(i).Code.Trim().Equals(code))
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// Compares each trimmed Description, not the Code, with the argument, and returns the
        /// first matching index or -1.
        /// </summary>
        public int getIndexOfByDescriptionCommodities(List<BECommodityRB> commodity, string code)
        {
            for (int i = 0; i < commodity.Count; i++)
            {
                if (commodity.ElementAt(i).Description.Trim().Equals(code))
                {
                    return i;
                }
            }
            return -1;
        }
        /// <summary>
        /// Tries an exact code match first, then an exact description match, then the default code.
        /// For example, code "X" not found and description "Steel" found returns the "Steel" entry.
        /// It returns null when all three miss, and a new empty BECommodities when bECommodities is
        /// null. Callers test the result with "is not null".
        /// </summary>
        public BECommodities GetCommodityDetailsByCodeOrDescription(string code, string description, string defaultCode)
        {
            BECommodities bEPieceTypeCommodityData = new BECommodities();
            if (bECommodities is not null)
            {
                //To check by commodity code
                bEPieceTypeCommodityData = bECommodities.Where(x => x.Code == code).FirstOrDefault();

                if (bEPieceTypeCommodityData is null)
                {
                    //To check by description, if the code is not found
                    bEPieceTypeCommodityData = bECommodities.Where(x => x.Description == description).FirstOrDefault();
                    if (bEPieceTypeCommodityData is null)
                    {
                        //Default commodity code
                        bEPieceTypeCommodityData = bECommodities.Where(x => x.Code == defaultCode).FirstOrDefault();
                    }
                }
            }
            return bEPieceTypeCommodityData;
        }

        /// <summary>
        /// Reads the pipe-separated list of internal customers from storage. A customer on the list
        /// counts as internal (false); any other customer counts as external (true). For example,
        /// list "A|B" with customer "B" returns false.
        /// </summary>
        private bool CheckIfMoveIsExternal(string customerId)
        {
            string customerList = _storageManager.ReadValue<string>("INTERNAL_MOVES_CUST_LIST");
            char separator = '|';
            string[] list = customerList.Split(separator);
            if (list != null && list.Count() > 0)
            {
                if (list.Contains(customerId))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// The task is filled by the information provider first, then given its activity code, the
        /// built details and the external move id. It runs online only, under a loading indicator,
        /// and its BEResult goes back to SendAdditionalInformationWS.
        /// </summary>
        private async Task<BEResult> SendRailBilling()
        {
            using (StartLoading(AppResources.LoadingMessage))
            {
                var task = new SendRailBillingTask();
                _infomationProvider.FillTaskDefinition<SendRailBillingTask>(ref task);

                task.ActivityCode = "SRB";
                task.AdditionalInformation = this.GetAdditionalInformation();
                task.ExternalMoveId = DetailGeneral.ExternalMoveId;

                return await TaskManager.Current.TryExecuteOnline<BEResult>(task);
            }
        }

        /// <summary>
        /// Builds the object that is both sent and saved locally. Size and type come from the move;
        /// when both are empty, they are taken from the selected S&amp;T picker entry. Equipment
        /// numbers come from the form fields.
        /// </summary>
        private BEAdditionalInformation GetAdditionalInformation()
        {
            var containerSize = !String.IsNullOrEmpty(DetailGeneral.Container_Size) ? DetailGeneral.Container_Size : String.Empty;
            var containerType = !String.IsNullOrEmpty(DetailGeneral.Container_Type) ? DetailGeneral.Container_Type : String.Empty;

            //S&T
            if (String.IsNullOrEmpty(containerSize) && String.IsNullOrEmpty(containerType) && !String.IsNullOrEmpty(SelectedContainerST))
            {
                containerSize = EquipmentSTHelper.GetSizeCodeFromSTCode(ContainerSTList, SelectedContainerST);
                containerType = EquipmentSTHelper.GetTypeCodeFromSTCode(ContainerSTList, SelectedContainerST);
            }

            var chassisSize = !String.IsNullOrEmpty(DetailGeneral.Chassis_Size) ? DetailGeneral.Chassis_Size : String.Empty;
            var chassisType = !String.IsNullOrEmpty(DetailGeneral.Chassis_Type) ? DetailGeneral.Chassis_Type : String.Empty;

            //S&T
            if (String.IsNullOrEmpty(chassisSize) && String.IsNullOrEmpty(chassisType) && !String.IsNullOrEmpty(SelectedChassisST))
            {
                chassisSize = EquipmentSTHelper.GetSizeCodeFromSTCode(ChassisSTList, SelectedChassisST);
                chassisType = EquipmentSTHelper.GetTypeCodeFromSTCode(ChassisSTList, SelectedChassisST);

            }
            // For load types C and CHOW the container is dropped. This also empties the view
            // model's Container, so the move details written afterwards have no container either.
            if (DetailGeneral.LoadType == "C" || DetailGeneral.LoadType == "CHOW")
            {
                containerSize = containerType = Container = String.Empty;
            }

            _logger.LogInfo("SendRailBilling from SendAdditionalInfo with Container " + Container + ", S&T " + containerSize + "," + containerType + " and Chassis " + Chassis + " , S&T" + chassisSize + ", " + chassisType);
            var additionalInformation = new BEAdditionalInformation
            {
                MoveId = DetailGeneral.MoveId,
                ExternalMoveId = DetailGeneral.ExternalMoveId,
                ContainerNumber = Container,
            };
            // IsTrailer is checked against the chosen container type and number. When it is true,
            // the chassis number, type and size are all sent empty.
            additionalInformation.ChassisNumberComplete = !DetailGeneral.IsTrailer(containerType,Container) ? Chassis : String.Empty;
            additionalInformation.ParseContainerChassisNumber(containerType);
            additionalInformation.Container_Seq = DetailGeneral.Container_Seq;
            additionalInformation.Container_Type = containerType;
            additionalInformation.Container_Size = containerSize;
            additionalInformation.Chassis_Seq = DetailGeneral.Chassis_Seq;
            additionalInformation.Chassis_Type = !DetailGeneral.IsTrailer(containerType, Container) ? chassisType : String.Empty;
            additionalInformation.Chassis_Size = !DetailGeneral.IsTrailer(containerType, Container) ? chassisSize : String.Empty;
            // Weight, ShipmentProId and Quantity are parsed with int.Parse. This relies on
            // validation having checked Weight and Quantity, and on LoadRailBillingData having
            // defaulted ShipmentProId to "0".
            additionalInformation.Weight = int.Parse(Weight);
            additionalInformation.SealNumbers = SealNumber;
            additionalInformation.BolNumber = BillOfLading;
            additionalInformation.ShipmentId = DetailGeneral.ShipmentId;
            additionalInformation.ShipmentProId = int.Parse(DetailGeneral.ShipmentProId);
            additionalInformation.CommodityCode = CommodityTypeCode;
            additionalInformation.CommodityDescription = Description;
            additionalInformation.ParkingLocation = ParkingLocation;
            additionalInformation.PieceCount = int.Parse(Quantity);
            additionalInformation.PieceCountUnits = this.ListPieceTypes.ElementAt(this.selPickerPieceType).Description;
            additionalInformation.PieceTypeCode = this.ListPieceTypes.ElementAt(this.selPickerPieceType).Code;
            additionalInformation.ShipmentValue = ShipmentValue;
            // The currency is always "USD", and the hazardous flag is sent as the text "yes" or
            // "no", not as a bool.
            additionalInformation.ShipmentValueCurrency = "USD";
            additionalInformation.HazardousMaterialFlag = DetailGeneral.HazardousMaterial
                ? "yes"
                : "no";
            // RO users with a container that is not a reefer send an empty temperature and unit.
            // Everyone else sends what the form holds.
            additionalInformation.Container_Temp = userData.IsROUser && !MoveHelper.IsContainerReefer(containerType) ? String.Empty :Temperature;
            additionalInformation.Container_Temp_Unit = userData.IsROUser && !MoveHelper.IsContainerReefer(containerType) ? String.Empty : selPckrTemperature;
            additionalInformation.Container_Damaged = ConvertToNullableBool(selPckrContainerDamage);
            additionalInformation.Chassis_Damaged = ConvertToNullableBool(selPckrChassisDamage);

            return additionalInformation;
        }

        /// <summary>
        /// Returns false only when the service sends no response. The catalog is stored only when
        /// both commodity and piece type lists are non-empty, but an empty response still counts as
        /// success.
        /// </summary>
        private async Task<bool> FetchCommoditiesPieceType()
        {
            using (StartLoading(AppResources.LoadingMessage))
            {
                _logger.LogInfo(@"Fetching PieceType and Commodities");
                var response = await _serviceClient.GetPieceTypeAndCommoditiesAsync();
                if (response != null)
                {
                    if (response.CommoditiesList != null && response.CommoditiesList.Length > 0 &&
                        response.PieceTypeList != null && response.PieceTypeList.Length > 0)
                    {
                        var dbResponse = _bePieceTypeCommoditiesRepository.GetPieceTypeCommoditiesObject();
                        dbResponse = response;
                        _bePieceTypeCommoditiesRepository.Update(dbResponse, true);
                        return true;
                    }
                    _logger.LogInfo("Returned empty for PieceType and Commodities list");
                    return true;
                }
                _logger.LogInfo("Completed fetching PieceType and Commodities");
                return false;
            }
        }

        /// <summary>
        /// Checks each field in a fixed order and stops at the first failure with an alert,
        /// returning false. Weight and ShipmentValue are rewritten as a side effect, keeping only
        /// their whole-number part.
        /// </summary>
        private async Task<bool> RailBillingValidation()
        {
            var message = string.Empty;

            if (this.EnableWeight == 1)
            {
                if (string.IsNullOrEmpty(this.Weight))
                {
                    message = string.Format(AppResources.mandatory_field, AppResources.weight);
                    await ShowOkAlert(AppResources.error, message);
                    return false;
                }
                else
                {
                    string sNewWeight = null;

                    try
                    {
                        // Keeps the text before the first '.'. For example, "1500.75" becomes
                        // "1500". Without a '.', IndexOf returns -1 and Substring throws, so the
                        // catch uses the trimmed text unchanged.
                        sNewWeight = this.Weight.Substring(0, this.Weight.IndexOf("."));
                    }
                    catch (Exception)
                    {
                        sNewWeight = this.Weight.Trim();
                    }
                    this.Weight = sNewWeight;

                    double weightCheck = System.Convert.ToDouble(this.Weight);

                    // Weight must be above 0 and at most 2000000000. Values in that range fit in
                    // an int, which UpdateMoveDetails and GetAdditionalInformation parse it into.
                    if (weightCheck > 0)
                    {
                        if (weightCheck > 2000000000)
                        {
                            message = AppResources.weight_value_overflow;
                            await ShowOkAlert(AppResources.error, message);
                            return false;
                        }
                    }
                    else
                    {
                        message = string.Format(AppResources.mandatory_field, AppResources.weight);
                        await ShowOkAlert(AppResources.error, message);
                        return false;
                    }
                }
            }

            // An active description field makes only the description mandatory. Otherwise both the
            // commodity code (set by tapping a suggestion) and the description are required.
            if (this.ActiveDescription == 1)
            {
                if (string.IsNullOrEmpty(this.Description))
                {
                    message = string.Format(AppResources.mandatory_field, AppResources.commodityDescription);
                    await ShowOkAlert(AppResources.error, message);
                    return false;
                }
            }
            else
            {
                if (string.IsNullOrEmpty(this.CommodityTypeCode))
                {
                    message = string.Format(AppResources.mandatory_field, AppResources.commodity_type);
                    await ShowOkAlert(AppResources.error, message);
                    return false;
                }
                if (string.IsNullOrEmpty(this.Description))
                {
                    message = string.Format(AppResources.mandatory_field, AppResources.commodityDescription);
                    await ShowOkAlert(AppResources.error, message);
                    return false;
                }
            }

            if (this.EnableQuantity == 1)
            {
                if (string.IsNullOrEmpty(this.Quantity))
                {
                    message = string.Format(AppResources.mandatory_field, AppResources.pieces);
                    await ShowOkAlert(AppResources.error, message);
                    return false;
                }
                // Quantity must parse as a whole number above 0. For example, "0", "-2" and "3.5"
                // are all rejected with the same mandatory-field message.
                if (!int.TryParse(this.Quantity, out var pieceCount) || pieceCount <= 0)
                {
                    message = string.Format(AppResources.mandatory_field, AppResources.pieces);
                    await ShowOkAlert(AppResources.error, message);
                    return false;
                }
            }

            // This check runs whether or not quantity is editable. A selection still on the "99"
            // placeholder is always rejected.
            if (this.getIndexOfByCodePieceCode(this.ListPieceTypes, "99") == selPickerPieceType)
            {
                message = string.Format(AppResources.mandatory_field, AppResources.pieces_type);
                await ShowOkAlert(AppResources.error, message);
                return false;
            }

            // An empty shipment value is allowed. A value is cut at its first '.' in the same way
            // as weight, and anything above 250000 is rejected.
            if (this.EnableShipmentValue == 1 && !string.IsNullOrEmpty(this.ShipmentValue))
            {
                string sNewValue = "";

                try
                {
                    sNewValue = this.ShipmentValue.Trim().Substring(0, this.ShipmentValue.IndexOf("."));
                }
                catch (Exception)
                {
                    sNewValue = this.ShipmentValue.Trim();
                }

                this.ShipmentValue = sNewValue;

                if (System.Convert.ToDouble(this.ShipmentValue) > 250000)
                {
                    message = string.Format(AppResources.mandatory_field, AppResources.shipment_value_overflow);
                    await ShowOkAlert(AppResources.error, message);
                    return false;
                }
            }

            return true;
        }

        #endregion

        #region Event

        /// <summary>
        /// Only acts when a container S&amp;T is actually selected. It then rebuilds the chassis
        /// and temperature sections for the new equipment type.
        /// </summary>
        public void OnContainerSTSelected(object sender, EventArgs e)
        {
            var containerSTPicker = (BindablePicker)sender;
            if (containerSTPicker != null && !string.IsNullOrEmpty(SelectedContainerST))
            {
                BuildChassisAfterSTUpdate(DetailGeneral);
                this.BuildTemperatureAfterST(DetailGeneral);
            }
        }

        #endregion

        /// <summary>
        /// Adds a computed check digit only to a 10-character container in a valid format. Because
        /// &amp;&amp; binds tighter than ||, the size rule reads as: size 20, 40 or 45, or type 110
        /// with size 53. For example, a 10-character container with size 40 becomes 11 characters
        /// and returns true.
        /// </summary>
        private bool AddedCheckDigit()
        {
            if (string.IsNullOrEmpty(Container))
                return false;

            if (Container.Length != 10)
                return false;

            if (!ContainerChassisHelper.ValidFormatContainer(Container))
                return false;

            if (DetailGeneral.Container_Size == "20" || DetailGeneral.Container_Size == "40" || DetailGeneral.Container_Size == "45" || DetailGeneral.Container_Type == "110" && DetailGeneral.Container_Size == "53")
            {
                var vResult = CodeUtils.CalculateCheckDigit(Container.Substring(0, 10));
                Container = $@"{Container}{vResult}";
                return true;
            }
            return false;
        }

        /// <summary>
        /// Maps picker values: "1" to true, "0" to false. Anything else, including "99", empty and
        /// null, maps to null.
        /// </summary>
        private bool? ConvertToNullableBool(string input)
        {
            if (!string.IsNullOrEmpty(input))
            {
                if (input.Equals("99"))
                {
                    return null;
                }
                else if (input.Equals("0"))
                {
                    return false;
                }
                else if (input.Equals("1"))
                {
                    return true;
                }
            }

            return null;
        }

        /// <summary>
        /// Because this method is async void, callers cannot await the alert or see its exceptions.
        /// </summary>
        private async void ShowConfirmationMsg()
        {
            await ShowOkAlert(AppResources.title_activity_send_additional_information, AppResources.lblSendDocumentOk);
        }

        /// <summary>
        /// Runs from PageCloseTimer. isTimerBusy stops overlapping runs during the five-second
        /// wait. With no stored GPS record nothing happens. When the truck is moving, a toast is
        /// shown, then the page is popped on the main thread and the timer is cancelled. The busy
        /// flag is cleared on every exit.
        /// </summary>
        private async void ExitPage()
        {
            if (this.isTimerBusy)
                return;

            this.isTimerBusy = true;
            var gps = _gpsRepository.FindByKey(ViewConstants.GPS_NAME);
            if (gps == null)
            {
                this.isTimerBusy = false;
                return;
            }
            if (GpsHelper.IsTruckMovingWithSpeed(gps.SpeedGps, gps.TimeStamp))
            {
                _logger.LogInfo($@"Tractor movement detected. Exiting from {this} ");
                this.ShowTractorMovementToast();
                await Task.Delay(TimeSpan.FromSeconds(5));
                Device.BeginInvokeOnMainThread(() => this._navigator.RemoveLastPageFromStack());
                this.InvalidatePageCloseTimer();
            }
            this.isTimerBusy = false;
        }

        /// <summary>
        /// Can be called more than once. After the first call, PageCloseTimer is null and later
        /// calls do nothing.
        /// </summary>
        private void InvalidatePageCloseTimer()
        {
            if (this.PageCloseTimer != null)
            {
                this.PageCloseTimer.Cancel();
                this.PageCloseTimer = null;
            }
        }

        /// <summary>
        /// With an empty search text, the list ends up visible but empty with height 0, because the
        /// first check hides it and the else branch shows it again. Any text of at least one
        /// character shows up to 15 matches.
        /// </summary>
        public ICommand OnCommodityTypeTextChanged
        {
            get
            {
                return this.CreateCommand(() =>
                {
                    if (string.IsNullOrEmpty(this.CommoditySearchName))
                    {
                        this.IsCommodityListViewVisible = false;
                    }
                    if (this.CommoditySearchName.Length >= 1)
                    {
                        GetTheFilteredCommodityList(15);
                    }
                    else
                    {
                        this.IsCommodityListViewVisible = true;
                        this.CommodityList.Clear();
                        this.DynamicHeight = 0;
                    }
                });
            }
        }

        /// <summary>
        /// Matches names that start with the search text, ignoring case, and keeps the first
        /// takeCount. The list is shown only while the search bar has focus. Rows are 25 high, up
        /// to 8; from 9 rows on, the height is 200. For example, 4 matches give 100. No matches, or
        /// a takeCount of 0, hides the list.
        /// </summary>
        public void GetTheFilteredCommodityList(int takeCount)
        {
            var commodityList = bECommodities
                             .Where(i => i.Description.ToLower().StartsWith(this.CommoditySearchName.ToLower()))
                             .Take(takeCount).ToList();

            if (commodityList.Count >= 1 && commodityList != null)
            {
                if (IsCommoditySearchBarFocus)
                {
                    this.IsCommodityListViewVisible = true;
                }

                this.CommodityList.Clear();

                foreach (BECommodities eachRecord in commodityList)
                {
                    this.CommodityList.Add(new CommodityType() { CommodityName = eachRecord.Description, CommodityCode = eachRecord.Code });

                    this.DynamicHeight = this.CommodityList.Count > 8 ? 200 : this.CommodityList.Count * 25;
                }
            }
            else
            {
                this.IsCommodityListViewVisible = false;
            }
        }

        /// <summary>
        /// The focus flag is set before filtering, so GetTheFilteredCommodityList is allowed to
        /// make the suggestions visible.
        /// </summary>
        public ICommand OnFocusCommoditySearch
        {
            get
            {
                return this.CreateCommand(() =>
                {
                    if (string.IsNullOrEmpty(this.CommoditySearchName))
                    {
                        this.IsCommodityListViewVisible = false;
                    }
                    if (!string.IsNullOrEmpty(this.CommoditySearchName))
                    {
                        this.IsCommoditySearchBarFocus = true;
                        GetTheFilteredCommodityList(15);
                    }
                    else
                    {
                        this.IsCommodityListViewVisible = true;
                        this.CommodityList.Clear();
                        this.DynamicHeight = 0;
                    }
                });
            }
        }

        /// <summary>
        /// Clears the focus flag, then filters with 0 items, which always produces no matches and
        /// so hides the list. An empty search text also clears the chosen code and description, so
        /// validation will ask for a commodity again.
        /// </summary>
        public ICommand OnUnFocusCommoditySearch
        {
            get
            {
                return this.CreateCommand(() =>
                {
                    this.IsCommodityListViewVisible = true;
                    this.IsCommoditySearchBarFocus = false;
                    this.GetTheFilteredCommodityList(0);
                    if (string.IsNullOrEmpty(this.CommoditySearchName))
                    {
                        this.CommodityTypeCode = string.Empty;
                        this.Description = string.Empty;
                    }
                });
            }
        }

        /// <summary>
        /// A tapped suggestion supplies the search text, the description and the code, and locks
        /// the description because it came from the catalog. SelectedCommodity is reset to null
        /// even when the sender is null.
        /// </summary>
        public async Task OnTappedMenuItem(object sender)
        {
            var selectedMenu = (CommodityType)sender;
            if (selectedMenu != null)
            {
                this.CommoditySearchName = selectedMenu.CommodityName;
                this.Description = selectedMenu.CommodityName;
                this.CommodityTypeCode = selectedMenu.CommodityCode;
                this.ActiveDescription = 0;
                this.EnableDescription = 0;
                this.IsCommodityListViewVisible = false;
            }

            this.SelectedCommodity = null;
        }

        /// <summary>
        /// Equipment validation runs only for retail moves that have the validation flag, size 53,
        /// pricing program "PST" and a container entered. The first four characters must match the
        /// stored equipment prefix, or the container is cleared with a warning. All other moves are
        /// marked as validated.
        /// </summary>
        public ICommand ContainerNumberUnFocusCommand
        {
            get
            {
                return this.CreateCommand(async () =>
                {
                    if (DetailGeneral.IsRetailMove && DetailGeneral.EqpValidationFlag && DetailGeneral.Container_Size == "53" && DetailGeneral.EquipmentPricingProgram == "PST" && !string.IsNullOrEmpty(Container))
                    {
                        if (Container.Length < 4 || !Container.Substring(0, 4).Equals(_persistentStorageManager.ReadValue<string>(ViewConstants.BriralixEquipmentPrefix)))
                        {
                            await ShowOkAlert(AppResources.warning, AppResources.eqpPricingValidationErrorMessage);
                            Container = string.Empty;
                        }
                        else
                        {
                            await MarketValidation();
                        }
                    }
                    else
                    {
                        IsEquipmentValidationSuccess = true;
                    }
                });
            }
        }

        /// <summary>
        /// Skips the server call and reports success when the container equals the stored
        /// PreviousEnteredConatinerNumber. That value is kept only after a Result 3 failure, so
        /// entering the same number again passes. Results 1, 2, 3 and 101 clear the container and
        /// store the message. Success clears the stored number.
        /// </summary>
        public async Task MarketValidation()
        {
            if (_persistentStorageManager.ReadValue<string>("PreviousEnteredConatinerNumber") != this.Container)
            {
                Logger.Current.LogInfo("Equipment Validation : Market : Starts");
                var result = await EquipmentValidation();

                this.HandleResultEquipmentValidation(result, () =>
                {
                    Logger.Current.LogInfo("Equipment Validation : Market : Success");
                    IsEquipmentValidationSuccess = true;
                    _persistentStorageManager.AddValue("PreviousEnteredConatinerNumber", string.Empty);
                }, async ()
                    =>
                {
                    Logger.Current.LogInfo("Equipment Validation : Market : Failed");
                    if (result.Result == 1
                        || result.Result == 2
                        || result.Result == 3)
                    {
                        Logger.Current.LogInfo($"Error Code {result.Result} ErrorMessage: {result.ResultMessage}");
                        await ShowOkAlert(AppResources.warning, !string.IsNullOrEmpty(result.ResultMessage) ? result.ResultMessage : string.Empty);
                        if (result.Result == 3)
                        {
                            _persistentStorageManager.AddValue("PreviousEnteredConatinerNumber", this.Container);
                        }
                        else
                        {
                            _persistentStorageManager.AddValue("PreviousEnteredConatinerNumber", string.Empty);
                        }
                        this.Container = string.Empty;
                        this.EquipmentValidationMessage = !string.IsNullOrEmpty(result.ResultMessage) ? result.ResultMessage : string.Empty;
                        IsEquipmentValidationSuccess = false;

                    }
                    else if (result.Result == 101)
                    {
                        await ShowOkAlert(AppResources.warning, !string.IsNullOrEmpty(result.ResultMessage) ? result.ResultMessage : string.Empty);
                        this.Container = string.Empty;
                        this.EquipmentValidationMessage = !string.IsNullOrEmpty(result.ResultMessage) ? result.ResultMessage : string.Empty;
                        IsEquipmentValidationSuccess = false;
                        _persistentStorageManager.AddValue("PreviousEnteredConatinerNumber", string.Empty);
                    }
                });
            }
            else
            {
                IsEquipmentValidationSuccess = true;
            }
        }

        /// <summary>
        /// Sends the container, the customer order id and the move id as WorkOrderId through the
        /// equipment validation path of TaskManager, under a loading indicator.
        /// </summary>
        private async Task<BEResult> EquipmentValidation()
        {
            using (StartLoading(AppResources.LoadingMessage))
            {
                var task = new EquipmentValidationTask();
                _webServiceCallingInfomationProvider.FillTaskDefinition<EquipmentValidationTask>(ref task);
                task.EquipmentNo = Container;
                task.CustomerOrderId = DetailGeneral.CustomerOrderId;
                task.WorkOrderId = DetailGeneral.MoveId;
                return await TaskManager.Current.ExecuteTaskEquipmentValidationAsync<BEResult>(task);
            }
        }

        #region Property

        /// <summary>
        /// LoadData sets this to the save text, and to the OK text once rail billing is saved and
        /// locked.
        /// </summary>
        public string ButtonText
        {
            get
            {
                return this._buttonText;
            }
            set
            {
                this.SetProperty(ref this._buttonText, value, "ButtonText");
            }
        }

        /// <summary>
        /// The move being edited. Loading, validation and saving all read and write it, so it must
        /// be set before the page is pushed.
        /// </summary>
        public BEMoveDetail DetailGeneral
        {
            get
            {
                return this._detailGeneralBind;
            }
            set
            {
                this.SetProperty(ref this._detailGeneralBind, value, "DetailGeneral");
            }
        }

        public IEnumerable<BECommodityRB> LstPickerCommodity { get; set; }

        /// <summary>
        /// When the selected index is the index of commodity 4611111 in ListCommodities, the
        /// description becomes active and editable; any other selection locks it.
        /// </summary>
        public int selPickerCommodity
        {
            get
            {
                return this._selPickerCommodity;
            }
            set
            {
                this.SetProperty(ref this._selPickerCommodity, value, "selPickerCommodity");
                if (this.getIndexOfByCodeCommodities(ListCommodities, @"4611111") == this._selPickerCommodity)
                {
                    this.ActiveDescription = 1;
                    this.EnableDescription = 1;
                }
                else
                {
                    this.ActiveDescription = 0;
                    this.EnableDescription = 0;
                }


            }
        }

        public IEnumerable<BEPieceTypeRB> LstPickerPieceType
        {
            get;
            set;
        }

        /// <summary>
        /// Holds an index into ListPieceTypes, where 0 is the "99" placeholder. UpdateMoveDetails
        /// and GetAdditionalInformation read the chosen entry through ElementAt.
        /// </summary>
        public int selPickerPieceType
        {
            get
            {
                return this._selPickerPieceType;
            }
            set
            {
                this.SetProperty(ref this._selPickerPieceType, value, "selPickerPieceType");
            }
        }

        /// <summary>
        /// A plain auto-property with no change notification. Changes made by validation are not
        /// pushed to the view.
        /// </summary>
        public string Weight { get; set; }

        /// <summary>
        /// LoadRailBillingData uses 1 for fields the driver may edit and 0 for locked fields.
        /// RailBillingValidation checks weight only while this is 1.
        /// </summary>
        public int EnableWeight
        {
            get
            {
                return this._enableWeight;
            }
            set
            {
                this.SetProperty(ref this._enableWeight, value, "EnableWeight");
            }
        }

        public string SealNumber { get; set; }

        public int EnableSealNumber
        {
            get
            {
                return this._enableSealNumber;
            }
            set
            {
                this.SetProperty(ref this._enableSealNumber, value, "EnableSealNumber");
            }
        }

        public int EnablePickerCommodity
        {
            get
            {
                return this._enablePickerCommodity;
            }
            set
            {
                this.SetProperty(ref this._enablePickerCommodity, value, "EnablePickerCommodity");
            }
        }

        public string Description
        {
            get
            {
                return this._description;
            }
            set
            {
                this.SetProperty(ref this._description, value, "Description");
            }
        }

        public int EnableDescription
        {
            get
            {
                return this._enableDescription;
            }
            set
            {
                this.SetProperty(ref this._enableDescription, value, "EnableDescription");
            }
        }

        /// <summary>
        /// 1 makes the description alone mandatory; 0 makes both the commodity code and the
        /// description mandatory.
        /// </summary>
        public int ActiveDescription
        {
            get
            {
                return this._activeDescription;
            }
            set
            {
                this.SetProperty(ref this._activeDescription, value, "ActiveDescription");
            }
        }

        public bool HazardousMaterial { get; set; }

        public int EnableHazardousMaterial
        {
            get
            {
                return this._enableHazardousMaterial;
            }
            set
            {
                this.SetProperty(ref this._enableHazardousMaterial, value, "EnableHazardousMaterial");
            }
        }

        /// <summary>
        /// Text that must be a positive whole number when quantity is editable, because
        /// GetAdditionalInformation parses it with int.Parse.
        /// </summary>
        public string Quantity { get; set; }

        public int EnableQuantity
        {
            get
            {
                return this._enableQuantity;
            }
            set
            {
                this.SetProperty(ref this._enableQuantity, value, "EnableQuantity");
            }
        }

        public int EnablePickerPieceType
        {
            get
            {
                return this._enablePickerPieceType;
            }
            set
            {
                this.SetProperty(ref this._enablePickerPieceType, value, "EnablePickerPieceType");
            }
        }

        public string BillOfLading { get; set; }

        public int EnableBillOfLading
        {
            get { return this._enableBillOfLading; }
            set { this.SetProperty(ref this._enableBillOfLading, value, "EnableBillOfLading"); }
        }

        public string ParkingLocation { get; set; }

        public int EnableParkingLocation
        {
            get { return this._enableParkingLocation; }
            set { this.SetProperty(ref this._enableParkingLocation, value, "EnableParkingLocation"); }
        }

        public string ShipmentValue { get; set; }

        public int EnableShipmentValue
        {
            get { return this._enableShipmentValue; }
            set { this.SetProperty(ref this._enableShipmentValue, value, "EnableShipmentValue"); }
        }

        /// <summary>
        /// Filled only by LoadRailBillingData with the commodity found for the move. The search
        /// commands refill CommodityList from bECommodities instead.
        /// </summary>
        public ObservableCollection<CommodityType> CommodityParentList
        {
            get
            {
                return this._commodityParentList;
            }
            set
            {
                this.SetProperty(ref this._commodityParentList, value, "CommodityParentList");
            }
        }

        /// <summary>
        /// Holds the suggestions under the search bar. Its size drives DynamicHeight.
        /// </summary>
        public ObservableCollection<CommodityType> CommodityList
        {
            get
            {
                return this._commodityList;
            }
            set
            {
                this.SetProperty(ref this._commodityList, value, "CommodityList");
            }
        }

        public CommodityType SelectedCommodity
        {
            get
            {
                return this._selectedCommodity;
            }
            set
            {
                this.SetProperty(ref this._selectedCommodity, value, "SelectedCommodity");
            }
        }

        public bool IsCommodityListViewVisible
        {
            get
            {
                return this._isCommodityListViewVisible;
            }
            set
            {
                this.SetProperty(ref this._isCommodityListViewVisible, value, "IsCommodityListViewVisible");
            }
        }

        public string CommoditySearchName
        {
            get
            {
                return this._commoditySearchName;
            }
            set
            {
                this.SetProperty(ref this._commoditySearchName, value, "CommoditySearchName");
            }
        }

        /// <summary>
        /// The height of the suggestion list: 20 per row when built in LoadRailBillingData, 25 per
        /// row when built by the search, and 200 from 9 rows on.
        /// </summary>
        public int DynamicHeight
        {
            get
            {
                return this._dynamicHeight;
            }
            set
            {
                this.SetProperty(ref this._dynamicHeight, value, "DynamicHeight");
            }
        }

        public string CommodityTypeName
        {
            get
            {
                return this._commodityTypeName;
            }
            set
            {
                this.SetProperty(ref this._commodityTypeName, value, "CommodityTypeName");
            }
        }

        /// <summary>
        /// Set only by a tapped suggestion or by the move's stored code, and sent as CommodityCode.
        /// </summary>
        public string CommodityTypeCode
        {
            get
            {
                return this._commodityTypeCode;
            }
            set
            {
                this.SetProperty(ref this._commodityTypeCode, value, "CommodityTypeCode");
            }
        }

        public bool IsCommoditySearchBarFocus
        {
            get
            {
                return this._isCommoditySearchBarFocus;
            }
            set
            {
                this.SetProperty(ref this._isCommoditySearchBarFocus, value, "IsCommoditySearchBarFocus");
            }
        }

        /// <summary>
        /// The full commodity catalog used for code and description lookups and for the prefix
        /// search. WriteDataToListFromCommodityRepository replaces it with a new list.
        /// </summary>
        public List<BECommodities> bECommodities
        {
            get
            {
                return this._bECommodities;
            }
            set
            {
                this.SetProperty(ref this._bECommodities, value, "bECommodities");
            }
        }
        /// <summary>
        /// Index 0 always holds the "99" placeholder. This list is used by the selPickerCommodity
        /// setter to find commodity 4611111.
        /// </summary>
        public List<BECommodityRB> ListCommodities { get; set; } = new List<BECommodityRB>();
        /// <summary>
        /// Rebuilt by LoadRailBillingData as placeholder, then stored piece types, then "UN". The
        /// same instance is exposed as LstPickerPieceType.
        /// </summary>
        public List<BEPieceTypeRB> ListPieceTypes { get; set; } = new List<BEPieceTypeRB>();
        public bool IsEquipmentValidationSuccess
        {
            get
            {
                return this._isEquipmentValidationSuccess;
            }
            set
            {
                this.SetProperty(ref this._isEquipmentValidationSuccess, value, "IsEquipmentValidationSuccess");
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
                this.SetProperty(ref this._equipmentValidationMessage, value, "EquipmentValidationMessage");
            }
        }
        public ICommand ItemTapCommand { get; private set; }

        #region Variable

        private readonly IBePieceTypeCommoditiesRepository _bePieceTypeCommoditiesRepository;
        private readonly IWebServiceCallingInfomationProvider _infomationProvider;
        private readonly INavigator _navigator;
        private readonly INetworkInfoManager _networkInfoManager;
        private readonly IReadMove _readMove;
        private readonly IPersistentStorageManager _storageManager;
        private readonly IMovesClient _serviceClient;
        private readonly IUserRepository _userRepository;
        private readonly ISendRailBillingRepository _sendRailBillingRepository;
        private bool _existContainer;
        private bool _existChassis;
        /// <summary>
        /// Set after the first catalog fetch and never reset, so each view model instance fetches
        /// at most once.
        /// </summary>
        private bool _fetchedCommodityPieceList;
        private Infrastructure.BackgroundTasks.Timing.Timer PageCloseTimer;
        private bool isTimerBusy;
        /// <summary>
        /// True once rail billing is saved. It turns the send command into a plain page close.
        /// </summary>
        public bool EnableButtonOk { get; set; }
        private string _buttonText;
        private BEMoveDetail _detailGeneralBind;
        private int _selPickerCommodity;
        private int _selPickerPieceType;
        private int _enableWeight;
        private int _enableSealNumber;
        private int _enablePickerCommodity;
        private string _description;
        private int _enableDescription;
        private int _activeDescription;
        private int _enableHazardousMaterial;
        private int _enableQuantity;
        private int _enablePickerPieceType;
        private int _enableBillOfLading;
        private int _enableParkingLocation;
        private int _enableShipmentValue;
        private ObservableCollection<CommodityType> _commodityParentList;
        private ObservableCollection<CommodityType> _commodityList;
        private CommodityType _selectedCommodity;
        private bool _isCommodityListViewVisible;
        private string _commoditySearchName;
        private int _dynamicHeight;
        private string _commodityTypeName;
        private string _commodityTypeCode;
        private bool _isCommoditySearchBarFocus;
        private List<BECommodities> _bECommodities;
        private bool _isEquipmentValidationSuccess;
        #endregion

        public Action Action { get; set; }

        /// <summary>
        /// Takes priority over Action after a successful save or send.
        /// </summary>
        public Action ActionADAuto { get; set; }

        /// <summary>
        /// Invoked by OnDisappearing unless a successful save or send cleared it first.
        /// </summary>
        public Action ActionADAutoDenied { get; set; }

        private string _equipmentValidationMessage;

        /// <summary>
        /// Completed with true and dropped when the page disappears, so anything waiting on it can
        /// continue.
        /// </summary>
        public PopupLock _popupLock { get; set; }

        #endregion
    }
    #endregion
}
