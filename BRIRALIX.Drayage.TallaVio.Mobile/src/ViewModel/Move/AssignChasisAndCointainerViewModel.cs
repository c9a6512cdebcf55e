/*
 * Lets the user set container and chassis numbers, size/type, temperature, seals and damage flags
 * on a move, then sends them online and saves them locally. OnPushed fills the pickers from
 * DetailGeneral and decides whether saving is needed at all. AssignChassisCommand runs its
 * validations in a fixed order, sends the request through SendRailBilling, and on success splits
 * the entered strings into prefix, number and check digit on DetailGeneral before saving it
 * through IReadMove. DetailGeneral must be set before OnPushed, because every Build step reads it.
 * OnAppearing and OnDisappearing pair the RefreshMove subscription, and leaving the screen also
 * releases any pending popup lock.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using TELDEVIA.Xamarin.Forms.Persistence.Storage;
using BRIRALIX.Drayage.TallaVio.Mobile.Common;
using BRIRALIX.Drayage.TallaVio.Mobile.Common.Helpers;
using BRIRALIX.Drayage.TallaVio.Mobile.Common.Util;
using BRIRALIX.Drayage.TallaVio.Mobile.CustomControls;
using BRIRALIX.Drayage.TallaVio.Mobile.Domain.Tasks;
using BRIRALIX.Drayage.TallaVio.Mobile.Domain.Tasks.MoveDetail;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity.Tasks.Abstract;
using BRIRALIX.Drayage.TallaVio.Mobile.Helpers;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Infrastructure;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Move;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Persistence.NoSQL.Abstract;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.ViewModels;
using BRIRALIX.Drayage.TallaVio.Mobile.Navigation;
using BRIRALIX.Drayage.TallaVio.Mobile.Resources.Strings;
using BRIRALIX.Drayage.TallaVio.Mobile.Services;

namespace BRIRALIX.Drayage.TallaVio.Mobile.ViewModel.Move
{
    public class AssignChasisAndCointainerViewModel : CustomViewModelBase
    {
        private readonly INavigator _navigator;
        private readonly IWebServiceCallingInfomationProvider _webServiceCallingInfomationProvider;
        private readonly INetworkInfoManager _networkInfoManager;
        private readonly IReadMove _readMove;
        private readonly IUserRepository _userRepository;

        private string _buttonText;

        /// <summary>
        /// The user record is read here so that later code can rely on userData; OnAppearing reads
        /// it again each time the page shows.
        /// </summary>
        public AssignChasisAndCointainerViewModel(INavigator navigator, IWebServiceCallingInfomationProvider webServiceCallingInfomationProvider, IPersistentStorageManager storageManager, IReadMove readMove, INetworkInfoManager networkInfoManager, IUserRepository userRepository, IBeEquipmentSizeTypesRepository beEquipmentSizeTypeRepo)
        {
            this._navigator = navigator;
            this._webServiceCallingInfomationProvider = webServiceCallingInfomationProvider;
            this._readMove = readMove;
            this._userRepository = userRepository;
            this._networkInfoManager = networkInfoManager;
			_beSizeTypeRepository = beEquipmentSizeTypeRepo;
            userData = _userRepository.FindByKey("UserName");
        }

        public override void OnPushed()
        {
            base.OnPushed();

			// The flag is turned off while this screen is shown.
			GeofenceTallaVio.isValidScreen = false;
            // The Build steps fill the temperature, size/type, chassis/container and damage
            // pickers, and the enable check below reads the flags they set.
            BuildTemperature(DetailGeneral);
            BuildContainerChassisSizeType();
            BuildChassisContainer(DetailGeneral);
			BuildContainerChassisDamage(DetailGeneral);
            ButtonText = AppResources.btnSaveValue;
			EnableButton = true;
			
				// The button is turned off only when EnableContainerOk is 0 and each required
				// temperature, container-damage and chassis-damage flag is also 0. A check that is
				// not required counts as passing. In that case the label becomes OK and the
				// command just closes the page.
				if (EnableContainerOk == 0)
					if ((IsTemperatureRequired && EnableTemperatureOk == 0) || !IsTemperatureRequired)
						if ((IsContainerDamageRequired && EnableContainerDamageOk == 0) || !IsContainerDamageRequired)
							if ((IsChassisDamageRequired && EnableChassisDamageOk == 0) || !IsChassisDamageRequired)
									{
										EnableButton = false;
									}
			if (!EnableButton)
			{
				ButtonText = AppResources.btnOk;
			}
        }

        public override void OnAppearing()
        {
            base.OnAppearing();
            // Reloaded on every appearance so that the SendRailBilling temperature rule uses the
            // current user record.
            userData = _userRepository.FindByKey("UserName");
            // Unsubscribed in OnDisappearing, so repeated show and hide cycles do not stack
            // handlers.
            Infrastructure.BackgroundTasks.TaskManager.Current.RefreshMove += Current_RefreshMove;
        }

        public override void OnDisappearing()
        {
            Infrastructure.BackgroundTasks.TaskManager.Current.RefreshMove -= Current_RefreshMove;
            // Completing the lock with true lets whoever awaits it continue when the page goes
            // away. The reference is then cleared so the lock is not completed twice.
            if (_popupLock != null)
            {
                _popupLock.TaskCompletionSource.TrySetResult(true);
                _popupLock = null;
            }
            // A caller-supplied callback that runs whenever the page leaves, unless the success
            // path has already cleared it.
            if (ActionADAutoDenied != null)
            {
                ActionADAutoDenied();
            }
        }

        public string ButtonText
        {
            get { return _buttonText; }
            set
            {
                SetProperty(ref _buttonText, value);
            }
        }

        private BEMoveDetail _detailGeneralBind;
        public BEMoveDetail DetailGeneral
        {
            get { return _detailGeneralBind; }
            set
            {
                SetProperty(ref _detailGeneralBind, value);
            }
        }
        public Action Action { get; set; }
        public Action ActionADAuto { get; set; }
        public Action ActionADAutoDenied { get; set; }

        /// <summary>
        /// Holds a pending popup whose TaskCompletionSource is completed in OnDisappearing.
        /// </summary>
        public PopupLock _popupLock { get; set; }

        private int _enableContainer;
        private bool _enableButton;

        public bool EnableButton
        {
            get { return _enableButton; }
            set
            {
                SetProperty(ref _enableButton, value);
            }
        }

        public ICommand AssignChassisCommand
        {
            get
            {
                return CreateCommand(async () =>
                {
                    // With the button turned off, which OnPushed decides, the command saves
                    // nothing and only pops the page.
                    if (!EnableButton)
                    {
                        _navigator.RemoveLastPageFromStack();
                        return;
                    }

                    // GPS must be on before any validation runs.
                    if (!_networkInfoManager.IsGpsEnabled())
                    {
                        await this.ShowOkAlert(string.Empty, AppResources.lblGpsException);
                        return;
                    }
                    // The validations run in a fixed order: container, chassis, the
                    // container-versus-chassis equality check, temperature, then damage. The first
                    // one that fails (Result == 1) shows its message and stops the command.
                    BEResult BeResult = new BEResult();
                    BeResult = ContainerValidation(DetailGeneral);
                    if (BeResult.Result == 1)
                    {
                        await this.ShowOkAlert(AppResources.error, BeResult.ResultMessage);
                        return;
                    }

                    BeResult = ChassisValidation(DetailGeneral);
                    if (BeResult.Result == 1)
                    {
                        await this.ShowOkAlert(AppResources.error, BeResult.ResultMessage);
                        return;
                    }
                    if (ContainerChassisHelper.IsContainerChassisEqual(Container, Chassis))
                    {
                        await this.ShowOkAlert(AppResources.titleInfo, AppResources.msg_cont_chas_no_same);
                        return;
                    }

                    BeResult = TemperatureValidation(DetailGeneral);
                    if (BeResult.Result == 1)
                    {
                        await this.ShowOkAlert(AppResources.error, BeResult.ResultMessage);
                        return;
                    }

					BeResult = ContainerChassisDamageValidation(DetailGeneral);
					if (BeResult.Result == 1)
					{
						await this.ShowOkAlert(AppResources.error, BeResult.ResultMessage);
						return;
					}
					
                    _appseeService.RecordScreenAction(DetailGeneral.MoveId + ": " + "SEND_RAILBILLING_ACTION");
					var resp = await SendRailBilling();
					bool isSessionExpired = false;
					// When the session has expired, auto-login is started and the page is later
					// left on the stack rather than popped.
					if (SessionHelper.SessionExpiryValidator(resp))
					{
						isSessionExpired = true;
						Logger.Current.LogInfo("AutoLogin from AssignChassisCommand");
						HandleSessionExpiry(true);
					}
					// This is captured before the request is handled. With no container on the
					// move, the entered container is always applied. With an existing one, it is
					// applied only if AddedCheckDigit appends a digit, which it does only to a
					// valid 10-character container.
					bool existContainer = !string.IsNullOrEmpty(DetailGeneral.GetContainerNumber());
					HandleResult(resp, () =>
                    {
						if (!existContainer || AddedCheckDigit())
						{
							// Longer than 9 characters is split by position. For example,
							// "ABCD1234567" (11 characters) gives prefix "ABCD", number "123456"
							// and check digit "7"; a 10-character value gets an empty check digit.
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
								// Strings of 1 to 9 characters are split by the helper, which
								// returns a prefix at index 0 and a number at index 1.
								string[] resultContainer = ContainerChassisHelper.GetContainerChassisValues(Container);
								DetailGeneral.UnitPrefix = resultContainer[0];
								DetailGeneral.UnitNumber = resultContainer[1];
								DetailGeneral.CheckDigit = "";
							}

							DetailGeneral.ContainerNumber = Container;
							UpdateContainerST(DetailGeneral);
						}

						if (!existChassis)
						{
							// The prefix is 4 characters when the fourth character is a letter,
							// otherwise 3. For example, "ABCD12345" gives "ABCD" and "12345",
							// while "ABC12345" gives "ABC" and "12345".
							if (Chassis?.Length > 4)
							{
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
								string[] result = ContainerChassisHelper.GetContainerChassisValues(Chassis);
								DetailGeneral.ChassisPrefix = result[0];
								DetailGeneral.ChassisNumber = result[1];
							}

							UpdateChassisST(DetailGeneral);
						}

                        DetailGeneral.SealNumbers = SealNumbers;
                        DetailGeneral.ContainerChassisRequested = ExecutionResult.Succeeded;
                        // After a successful send, the locally held values are cleared.
                        DetailGeneral.LocalContainerNumber = DetailGeneral.LocalChassisNumber = DetailGeneral.LocalTemperature = DetailGeneral.LocalSealNumber = DetailGeneral.LocalTemperatureUnit = string.Empty;
                        DetailGeneral.LocalContainerSize = DetailGeneral.LocalContainerType = DetailGeneral.LocalChassisSize = DetailGeneral.LocalChassisType = string.Empty;
                        DetailGeneral.ContainerDamaged = ConvertToNullableBool(selPckrContainerDamage);
                        DetailGeneral.ChassisDamaged = ConvertToNullableBool(selPckrChassisDamage);
						// Damage counts as requested once container damage has a value and chassis
						// damage either has one or is not required. A picker value of "99"
						// converts to null, so it never meets this test.
						if (DetailGeneral.ContainerDamaged != null
							&& (DetailGeneral.ChassisDamaged != null || !IsChassisDamageRequired))
						{
							DetailGeneral.ContainerChassisDamageRequested = ExecutionResult.Succeeded;
						}

						_readMove.UpdateMove(DetailGeneral);

						// Cleared before popping the page, so OnDisappearing does not fire the
						// denied callback after a successful save.
						ActionADAutoDenied = null;
						if (!isSessionExpired)
						{
							_navigator.RemoveLastPageFromStack();
						}

                        // ActionADAuto takes precedence, and Action runs only when ActionADAuto is
                        // null.
                        if (ActionADAuto != null)
                        {
                            ActionADAuto();
                        }
                        else
                        {
                            if (Action != null)
                            {
                                Action();
                            }
                        }
					}, async () =>
					{
						// A generic error code shows the general message. Any other failure shows
						// the server message, or an empty text when there is none.
						if (resp.Result == (int)ResultCode.Error)
							await this.ShowOkAlert(AppResources.error, AppResources.general_error);
						else
							await ShowOkAlert(AppResources.error, !string.IsNullOrEmpty(resp?.ResultMessage) ? resp.ResultMessage : string.Empty);
					});
                });
            }
        }

        async Task<BEResult> SendRailBilling()
        {
            // The loading indicator is disposed when the request returns or throws.
            using (StartLoading(AppResources.LoadingMessage))
            {
				string size = string.IsNullOrEmpty(DetailGeneral.Container_Size) ? string.Empty : DetailGeneral.Container_Size;
				string type = string.IsNullOrEmpty(DetailGeneral.Container_Type) ? string.Empty : DetailGeneral.Container_Type;
				// Size and type come from DetailGeneral. Only when both are empty and a size/type
				// option is selected are they taken from the selected code through the loaded
				// list. The chassis uses the same rule below.
				if (string.IsNullOrEmpty(size) && string.IsNullOrEmpty(type) && !string.IsNullOrEmpty(SelectedContainerST))
				{
					size = EquipmentSTHelper.GetSizeCodeFromSTCode(ContainerSTList, SelectedContainerST);
					type = EquipmentSTHelper.GetTypeCodeFromSTCode(ContainerSTList, SelectedContainerST);
				}
				string Chassissize = string.IsNullOrEmpty(DetailGeneral.Chassis_Size) ? string.Empty : DetailGeneral.Chassis_Size;
				string Chassistype = string.IsNullOrEmpty(DetailGeneral.Chassis_Type) ? string.Empty : DetailGeneral.Chassis_Type;
				if (string.IsNullOrEmpty(Chassissize) && string.IsNullOrEmpty(Chassistype) && !string.IsNullOrEmpty(SelectedChassisST))
				{
					Chassissize = EquipmentSTHelper.GetSizeCodeFromSTCode(ChassisSTList, SelectedChassisST);
					Chassistype = EquipmentSTHelper.GetTypeCodeFromSTCode(ChassisSTList, SelectedChassisST);
				}

				// For these load types the Container property itself is emptied along with size
				// and type. The handler in AssignChassisCommand then sees an empty Container and
				// writes empty container fields to the move.
				if (DetailGeneral.LoadType == "C" || DetailGeneral.LoadType == "CHOW")
                {
					Container = String.Empty;
					type = size = string.Empty;
                }

				_logger.LogInfo("SendRailBilling from AssignChassisContainer with Container " + Container + ", S&T " + size + "," + type + " and Chassis " + Chassis + " , S&T"+ Chassissize +", "+ Chassistype);
                AssignChasisAndContainer task = new AssignChasisAndContainer();
                _webServiceCallingInfomationProvider.FillTaskDefinition(ref task);
                task.ActivityCode = "ACAC";
                BEAdditionalInformation additionalInformation = new BEAdditionalInformation();
                additionalInformation.MoveId = DetailGeneral.MoveId;
                additionalInformation.ExternalMoveId = DetailGeneral.ExternalMoveId;
                additionalInformation.ContainerNumber = Container;
                // When IsTrailer holds for the container type and number, the chassis number, type
                // and size are sent empty.
                additionalInformation.ChassisNumberComplete = DetailGeneral.IsTrailer(type, Container) ? string.Empty : Chassis;
                // Called after ContainerNumber and ChassisNumberComplete are set, since it
                // receives only the type and must read those already filled fields.
                additionalInformation.ParseContainerChassisNumber(type);
                additionalInformation.Container_Seq = DetailGeneral.Container_Seq;
                additionalInformation.Container_Type = type;
                additionalInformation.Container_Size = size;
                additionalInformation.Chassis_Seq = DetailGeneral.Chassis_Seq;
                additionalInformation.Chassis_Type = DetailGeneral.IsTrailer(type, Container) ? string.Empty : Chassistype;
                additionalInformation.Chassis_Size = DetailGeneral.IsTrailer(type, Container) ? string.Empty : Chassissize;
                additionalInformation.Weight = DetailGeneral.Weight;
                additionalInformation.SealNumbers = SealNumbers;
                // These shipment fields are always sent with the fixed values "0", 0 or empty.
                additionalInformation.ShipmentId = "0";
                additionalInformation.ShipmentProId = int.Parse("0");
                additionalInformation.CommodityDescription = "0";
                additionalInformation.ParkingLocation = "0";
                additionalInformation.PieceCount = 0;
                additionalInformation.PieceCountUnits = "0";
                additionalInformation.ShipmentValue = "0";
                additionalInformation.ShipmentValueCurrency = "0";
                // Temperature and its unit are sent for non-RO users for any container. For RO
                // users they are sent only when MoveHelper treats the type as reefer.
                additionalInformation.Container_Temp = !userData.IsROUser || MoveHelper.IsContainerReefer(type) ? Temperature : string.Empty;
                additionalInformation.Container_Temp_Unit = !userData.IsROUser || MoveHelper.IsContainerReefer(type) ? selPckrTemperature : string.Empty;
                additionalInformation.PieceTypeCode = "";
                additionalInformation.CommodityCode = "";
                additionalInformation.HazardousMaterialFlag = "";
                additionalInformation.BolNumber = "";
                additionalInformation.Container_Damaged = ConvertToNullableBool(selPckrContainerDamage);
                additionalInformation.Chassis_Damaged = ConvertToNullableBool(selPckrChassisDamage);

                task.AdditionalInformation = additionalInformation;
                task.ExternalMoveId = DetailGeneral.ExternalMoveId;
                // The task goes through the background TaskManager's online path, and its BEResult
                // is returned to the command.
                return await Infrastructure.BackgroundTasks.TaskManager.Current.TryExecuteOnline<BEResult>(task);
            }
        }
		
		/// <summary>
		/// Maps picker values: "1" gives true, "0" gives false. "99", null, empty or any other text
		/// gives null.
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
        /// Handles a change in the container size/type picker. It rebuilds the chassis and
        /// temperature data only when the sender is a BindablePicker and a value is selected.
        /// </summary>
        public void OnContainerSTSelected(object sender, EventArgs e)
        {
            BindablePicker picker = sender as BindablePicker;
            if (picker != null && !string.IsNullOrEmpty(SelectedContainerST))
            {
                BuildChassisAfterSTUpdate(DetailGeneral);
				BuildTemperatureAfterST(DetailGeneral);
            }
        }

        /// <summary>
        /// Returns true only after it has changed Container, by appending a computed digit to a
        /// 10-character container that passes ValidFormatContainer. For example, "ABCD123456"
        /// becomes "ABCD123456" plus one digit, 11 characters in all.
        /// </summary>
        private bool AddedCheckDigit()
        {
            if (string.IsNullOrEmpty(Container))
            {
                return false;
            }

            if (Container.Length != 10)
            {
                return false;
            }

            if (!ContainerChassisHelper.ValidFormatContainer(Container))
            {
                return false;
            }

            // A digit is appended only for size 20, 40 or 45, or for type 110 with size 53. Any
            // other size or type returns false and leaves Container unchanged.
            if (DetailGeneral.Container_Size == "20" || DetailGeneral.Container_Size == "40" || DetailGeneral.Container_Size == "45" || (DetailGeneral.Container_Type == "110" && DetailGeneral.Container_Size == "53"))
            {
                int checkDigit = CodeUtils.CalculateCheckDigit(Container.Substring(0, 10));
                Container = string.Format("{0}{1}", Container, checkDigit);
                return true;
            }
            
            return false;
        }
    }
}
