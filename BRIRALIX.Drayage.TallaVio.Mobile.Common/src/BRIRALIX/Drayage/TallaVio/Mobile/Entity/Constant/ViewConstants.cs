/*
 * Gathers the values the mobile app shares across its layers into one class with no behaviour:
 * text keys, screen titles, page and action names, event and error texts, date patterns, equipment
 * and commodity codes, and numeric limits and intervals. Members behave in three ways. const
 * values are copied into each calling assembly at build time. static readonly values are fixed
 * once the type initialises. Plain static fields can be reassigned by any code and keep the new
 * value for the whole process. Several enums give one number more than one name, and related
 * values that share text stay separate literals.
 */
using System;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Entity.Constant
{
    /// <summary>
    /// Not a static class, so new ViewConstants() compiles even though no instance member exists to
    /// use; the nested enums are reached through it, as ViewConstants.Geofence.
    /// </summary>
    public class ViewConstants
    {

        /// <summary>
        /// A const int, so other assemblies that read it keep the old number until they are
        /// rebuilt.
        /// </summary>
        public const int MAX_GEOPING_QUEUE_COUNT = 20;     

       
        /// <summary>
        /// Its dotted prefix differs from the one SHARE_PACKAGE and SHARE_SEETING use below, so the
        /// two families of names never collide.
        /// </summary>
        public const string SHARE_PACKAGE_APP = "com.briralix.tallaviobtt";       

        /// <summary>
        /// From here to ABOUT_TEXT the text often differs in spelling and case from the identifier
        /// (TOKEN holds "AuthToken", USER_NAME holds "UserName"). Default string equality and
        /// dictionary lookups are case-sensitive, so only the exact text matches.
        /// </summary>
        public const  string INTERTET_CONNECTION = "InternetConnection";
        public const string PARK_LOCATION = "parkLocation";
        public const string HAZARDOUS_MATERIAL = "hazardousMaterial";
        public const string COMMODITY_DESCRIPTION = "CommodityDescription";
        public const string COMMODITY = "commodityLabel";
        public const string SEAL_NUMBERS = "sealNumbers";
        public const string WEIGHT = "weight";
        public const string PIECES = "pieces";
        /// <summary>
        /// PIECE_UNIT and PIECEUNIT_LABEL hold the same text "pieceUnit", so either name yields an
        /// equal string.
        /// </summary>
        public const string PIECE_UNIT = "pieceUnit";
        public const string SHIPMENT_ID = "shipmentId";
        public const string CHASSIS_NUMBER = "chassisNumber";
        public const string CONTAINER_NUMBER = "containerNumber";
        public const string CONFNEWPASSWORD = "confnewpassword";
        public const string NEWPASSWORD = "newpassword";
        public const string OLDPASSWORD = "oldpassword";
        public const string USER_NAME = "UserName";
        public const string HISTORY_NAME = "HistoryName";
        public const string TOKEN = "AuthToken";
        public const string OK = "ok";
        public const string CANCEL = "cancel";
        public const string YES = "yes";
        public const string NO = "no";
        public const string OFFDUTY_REQUEST = "offdutyrequest";
        public const string ABOUT_TEXT = "about";    

        /// <summary>
        /// Both CAMERA_PREFIX and CAPTURED_SIGNATURE end with a space. Appending a name directly
        /// therefore gives the prefix word, one space, then the name.
        /// </summary>
        public const string CAMERA_PREFIX = "BRIRALIX ";
        public const string CAPTURED_SIGNATURE = "CAPTUREDSIGNATURE ";
        /// <summary>
        /// Carries its leading dot, unlike jpegExtension and the other extension constants near the
        /// end of the class. Those need "." added before they can be appended to a file name.
        /// </summary>
        public const string CAMERA_IMAGE_EXTENSION = ".jpg";

       
        public const string SAVE_HISTORY_DAYS = "saveHistoryDays";
        public const string IS_SAVE_HISTORY_DAYS = "isSaveHistoryDays";
        public const string LOG_SAVE_FLAG = "logsaveflag";
        /// <summary>
        /// DEFAULT_HISTORY_DAYS and DEFAULT_LOG_DAYS are strings, not numbers, so int.Parse("5")
        /// gives 5 before any arithmetic. "5" is one of the choices listed in DELETEHISTORYDAYS.
        /// </summary>
        public const string DEFAULT_HISTORY_DAYS = "5";
        public const string DEFAULT_LOG_DAYS = "10";
        public const string SAVE_LOG_DAYS = "saveLogDays";
        public const string HISTORY_OPTION = "historyoption";
        /// <summary>
        /// static readonly rather than const, so it is read from the type at run time. For that
        /// reason it cannot appear as a switch case label or attribute argument.
        /// </summary>
        public static readonly int ENTER_KEY = 655360;
        /// <summary>
        /// These menu option numbers run 0 to 5 but do not line up with MenuPosition:
        /// PLANNED_MOVES_OPTION is 0 while MenuPosition.Planned is 1. Casting one set to the other
        /// picks a different entry.
        /// </summary>
        public static readonly int PLANNED_MOVES_OPTION = 0;
        public static readonly int ASSIGNED_MOVES_OPTION = 1;
        public static readonly int HISTORY_MOVES = 2;
        public static readonly int REFRESH_MOVES_OPTION = 3;
        public static readonly int CHANGE_PASSWORD_OPTION = 4;
        public static readonly int OFF_DUTY_OPTION = 5;
        /// <summary>
        /// Each title key's text starts with "title" and is compared as plain text.
        /// </summary>
        public const string MAIN_MENU = "titleMainMenu";
        public const string PLANNED_MOVES = "titlePlannedMoves";
        public const string ASSIGNED_MOVES = "titleAssignedMoves";
        public const string REFRESH_MOVES = "titleRefreshMoves";
        public const string HISTORY_OF_DAY = "titleHistoryOFDay";
        public const string CHANGE_PASSWORD = "titleChangePassword";
        public const string ADDITIONAL_INFORMATION = "titleAdditionalInformation";
        public const string SEND_DVIR_INFORMATION = "titleSendDvirInformation";
        public const string DOCUMENT_DIGITALIZATION = "titleDocumentDigitalization";
        //Document Requirement Feature Start
        public const string REQUIRED_DOCS = "titleDocsRequired";
        //Document Requirement Feature End
        public const string CAPTURE_SIGNATURE = "titleCaptureSignature";        
        public const string CONFIRM_AD = "titleConfirmAD";
        public const string DECLINE_PLAN = "titleDeclinePlan";
        public const string MOVE_DETAIL = "titleMoveDetail";
        public const string SELF_ASSIGN_CONTAINER = "titleSelfAssignContainer";

        public const string LABEL_MOVES = "labelMoves";

        public const string NAME = "name";
        public const string SIGNATURE = "signature";

        public const string TURN_ON_BT = "turnonBT";
        public const string CLOSIN_CONN = "closinConn";
        public const string CONF_CHASSIS_NUMBER = "confChassisNumber";
        public const string CHASSIS_CLEAN = "chassisClean";
        public const string CHASSIS_DIRTY = "chassisDirty";
        public const string TXT_CHASSIS_DIRTY = "txtChassisDirty";
        public const string REQUIRED_ACTIONS = "requiredActions";
        public const string SEND_DVIR_COMPLETED = "sendDvirCompleted";
        public const string ADDITIONAL_INFORMATION_REMINDER = "additionalInformationReminder";
        //Document Requirement Feature Start
        public const string CAPTURE_SIGNATURE_REMINDER = "captureSignatureReminder";
        //Document Requirement Feature End
        public const string SEND_DVIR_INFORMATION_REMINDER = "sendDvirInformationReminder";
        /// <summary>
        /// NWMOVE_ID ("nwmoveid") and MOVE_ID ("moveId") are different texts, so they never match
        /// each other.
        /// </summary>
        public const string NWMOVE_ID = "nwmoveid";
        public const string RETRY = "retry";
        public const string CLOSE = "close";

        public const string DATA_UPDATED = "dataUpdatedMessage";

        public const string MOVE_ID = "moveId";
        public const string ORIGIN_LABEL = "originLabel";
        public const string DESTINATION_LABEL = "destinationLabel";
        public const string SCANNED_DOCUMENT = "scannedDocumentLabel";
        public const string SCANNED_DOCUMENT_ASK = "scannedDocumentAskMessage";
        public const string CAPTURE_SIGNATURE_CNX_MSG = "captureSignatureConnectionAskMessage";
        public const string PIECEUNIT_LABEL = "pieceUnit";
        public const string SHIPMENT_VALUE = "lblShipmentValue";

        public const string CONFIRM_ULTIMATE_CONSIGNEE_MSG = "msgConfirmUltimateConsignee";

        public const string SEND_CURRENT_LOCATION = "SendCurrentLocation";
        public const string REFRESH_MOVE = "RefreshMove";

        public const string EXTRA_FUNCIONALITY = "ExtraFuncionality";

        public const string TASK_MANAGER = "TaskManagerTime";
        public const string VERIFY_LOCATION = "VerifyLocation";
        public const string TRACKING_SERVICE = "TrackingService";
        public const string MAIN_SERVICE = "MainService";
        public const string OBSALIAG_SERVICE = "ObsaliaService";
        public const string WAY_BILL_CONFIRMATION = "WayBillConfirmation";
        public const string CHANGE_DAY = "ChangeDay";
        public const string PREVIOUS_DAY = "PreviousDay";
        public const string NEW_DAY = "CurrDay";
        public const string CHANGE_MINUTE = "ChangeMinute";


        /// <summary>
        /// Ends with a dot so a suffix appended to it forms a dotted name. SHARE_SEETING spells out
        /// this prefix plus "Settings" as its own literal, so editing SHARE_PACKAGE does not change
        /// it.
        /// </summary>
        public const string SHARE_PACKAGE = "com.briralix.smoothconbtt.";
        public const string SHARE_SEETING = "com.briralix.smoothconbtt.Settings";

        /// <summary>
        /// Process-wide mutable flag that starts true. Every reader sees the last value any code
        /// assigned, and it returns to true only when a new process initialises the type.
        /// </summary>
        public static bool isForceStopped=true;

        public const string SHARE_ACTIVATE_LOG = "ActivateLog";
        public const string SHARE_LOGIN = "loginUser";
        public const string SHARE_EXTRA = "login";
		public const string SHARE_LOGIN_DRIVER_SCANNER = "DriverScanner";
        public const string SHARE_LOGIN_VIEW_RATES = "ViewRates";
        public const string SHARE_MANUAL_ACCEPT_REJECT = "ManualAcceptReject";

        /// <summary>
        /// FLAG_BTT_PEGASUS and FLAG_GPS_DATA start false and can be reassigned at run time.
        /// ISTRAINING_SIMULATOR_BTT is static readonly, so after initialisation it stays false.
        /// </summary>
        public static bool FLAG_BTT_PEGASUS = false;

        public static bool FLAG_GPS_DATA = false;
        public static readonly bool ISTRAINING_SIMULATOR_BTT = false;
        /// <summary>
        /// A plain static int, so one assignment changes the size seen by all later readers in the
        /// process.
        /// </summary>
        public static int EXTERNAL_MOVE_ID_SIZE = 4;
        public const string SHARE_MAC_ADDRESS = "MacAddress";

        public const string PREFS_NAME = "MyPrefsFile";
        public const string EXTRA_LAST_STOPPED = "LastStopped";

        /// <summary>
        /// EXTRA_EMPTY holds the word "empty", not an empty string, so
        /// string.IsNullOrEmpty(EXTRA_EMPTY) is false.
        /// </summary>
        public const string EXTRA_FROM_LOGOUT = "fromLogout";
        public const string EXTRA_EMPTY = "empty";

        public const string SHARE_LOGIN_VALUES = "login_values";
        public const string SHARE_FIRST_TIME = "firstTime";
        public const string SHARE_FIRST_TIME_LABEL = "firstTimeLabel";
        public const string SHARE_FIRST_TIME_OFF = "firstTimeOff";
        public const string SHARE_FIRST_TIME_ON = "firstTimeOn";

        /// <summary>
        /// The texts "0" and "1" are compared as strings, so a stored " 1" or "01" equals neither.
        /// </summary>
        public const string SHARE_ACTIVATE_LOG_0 = "0";
        public const string SHARE_ACTIVATE_LOG_1 = "1";

        public const string SHARE_ONGOING_EXISTS = "OnGoingExists";
        public const string SHARE_IS_ON_ROUTE = "IsOnRoute";
        public const string SHARE_LOGIN_EMERGENCY = "loginUserEmergency";
        public const string SHARE_LOGIN_EMERGENCY_PASS = "loginUserEmergencyPass";

        public const string FORGOT_PASSWORD_EMAIL = "help@fleet-support.example";
        
        public const string LOG_EMAIL = "logs@fleet-support.example";
        /// <summary>
        /// A plain static string rather than const, so it can be reassigned at run time and the new
        /// subject holds for the rest of the process.
        /// </summary>
        public static string LOG_EMAIL_SUBJECT = "Activity Log TallaVioBtt";

        public const string STOP_RETAIL_MOVES = "StopRetailMoves";
        public const string DISTANCE_THRESHOLD = "DistanceThreshold";
       
        public const int EVENT_TIMES_TO_FAILED = 1;
        
		public const int AD_AUTO_TIME = 1;	

        /// <summary>
        /// Ten minutes, which is 600 seconds when converted with TimeSpan.FromMinutes.
        /// </summary>
        public const int TASK_MANAGER_EVENT_MINUTES = 10;                

        /// <summary>
        /// PERSISTENCE_FILE_SER already ends with PERSISTENCE_EXTENSION, while DEFAULT_FILE_SER and
        /// LOG_FILE_SER carry none. Appending the extension to "default" gives "default.ser".
        /// </summary>
        public const string PATH = "tallavioBtt";
        public const string PERSISTENCE_EXTENSION = ".ser";
        public const string PERSISTENCE_FILE_SER = "persistenceFileBtt.ser";
        public const string DEFAULT_FILE_SER = "default";
        public const string LOG_FILE_SER = "tallavioBttLog";
        

        public const string PATH_PHOTOS = "documents";


        public const string SHARE_SAVE_PERSONAL_INFO = "savePersonalInfo";
        public const string SHARE_SAVE_PERSONAL_INFO_USERID = "savePersonalInfoUserId";
        public const string SHARE_SAVE_PERSONAL_INFO_PASSWORD = "savePersonalInfoPassword";
        public const string SHARE_SAVE_PERSISTENCE = "savePersistence";
        public const string SHARE_SAVE_PATH = "savePath";
        public const string SHARE_SAVE_PREVIOUS_PATH = "savePreviousPath";
        public const string SHARE_SAVE_PATH_DEFAULT = "savePathDefault";
        public const string SHARE_LANGUAGE_SAVED = "languageSaved";
        public const string SHARE_LANGUAGE = "language";

        /// <summary>
        /// Short language codes compared as text.
        /// </summary>
        public const string SHARE_LANGUAGE_SPANISH = "sp";
        public const string SHARE_LANGUAGE_ENGLISH = "en";

        public const string ACTION_PROCRESSIVE_MOVE_DETAILS = "ProgressiveMoveDetails";

        /// <summary>
        /// SHARE_POSITION_BTT is a dotted name, while the seven keys after it are plain camel-case
        /// texts.
        /// </summary>
        public const string SHARE_POSITION_BTT = "com.tallaviobtt.project.positionBtt";
        public const string SHARE_POSITION_BTT_GPS = "positionBttGps";
        public const string SHARE_POSITION_BTT_LAT_TEST = "positionBttLatTest";
        public const string SHARE_POSITION_BTT_LNG_TEST = "positionBttLonTest";
        public const string SHARE_POSITION_BTT_LAT_TEMP = "positionBttLatTemp";
        public const string SHARE_POSITION_BTT_LNG_TEMP = "positionBttLngTemp";
        public const string SHARE_POSITION_BTT_ACY_TEMP = "positionBttAcyTemp";
        public const string SHARE_POSITION_BTT_PROV_TEMP = "positionBttProvTemp";


        public const string DEFAULT_MAC_ADDRESS = "02:00:00:00:00:00";

        public const string ACTION_GPS_INFO_ACCURACY = "ActionGpsInfoAccuracy";      
        public const string EXTRA_GPS_INFO_ACCURACY = "GpsInfoAccuracy";
      
        public const string EXTRA_GPS_INFO_LATITUDE = "GpsInfoLatitude";
        public const string EXTRA_GPS_INFO_LONGITUDE = "GpsInfoLongitude";

        /// <summary>
        /// The text "0", the same as Zero and SHARE_ACTIVATE_LOG_0, though each is a separate
        /// literal that can be changed alone.
        /// </summary>
        public const string NO_WAYBILL = "0";


        public const string SHARE_FINISH_MOVE = "finishMove";
        public const string SHARE_FINISH_MOVE_STATUS = "finishMoveStatus";

        public const string SHARE_SAVE_DATE = "ShareSaveDate";
        public const string SHARE_SAVE_DATE_HOUR = "ShareSaveDateHour";

        public const string SHARE_TASK_MANAGER_EVENT_DATE = "Date";
        public const string SHARE_EVENT_IS_BLOCKED = "IsBlocked";

        public const string SHARE_GEOFENCE = "ShareGeofence";
        /// <summary>
        /// Empty is declared first, so it is 0 and equals default(Geofence). An unset field or new
        /// array element of this type therefore reads as Empty; Origin is 1 and Destination 2.
        /// </summary>
        public enum Geofence
        {
            Empty,
            Origin,
            Destination
        }

        public const string ACTION_TURN_ON_GPS_ONGOING = "ActionTurnOnGpsOngoing";

        public const string SHARE_ROUTE = "com.briralix.tallaviobttRoute";
        public const string SHARE_ROUTE_CELLPHONE = "com.briralix.tallaviobttRouteCellphone";
        public const string SHARE_ROUTE_MESSAGE = "com.briralix.tallaviobttRouteMessage";
        public const string SHARE_ROUTE_NULL = "com.briralix.tallaviobttRouteNull";
        /// <summary>
        /// "%1" and "%2" are literal tokens for text replacement, not composite-format placeholders
        /// like {0}. string.Format leaves them untouched.
        /// </summary>
        public const string SHARE_ROUTE_MESSAGE_REPLACE_1 = "%1";
        public const string SHARE_ROUTE_MESSAGE_REPLACE_2 = "%2";

        public const string ACTION_ON_ROUTE = "ActionOnRoute";
        public const string ACTION_OFF_ROUTE = "ActionOffRoute";

        public const string SHARE_ROUTE_SELECTION = "RouteConfirm";
        public const string SHARE_ROUTE_SELECTION_CONFIRM = "RouteSelectionConfirm";

        public const string EXTRA_ROUTE_EXTERNAL_ID = "RouteExternalId";
        public const string EXTRA_ROUTE_NAME = "RouteName";
        public const string EXTRA_ROUTE_DESCRIPTION = "RouteDescription";
        public const string EXTRA_ROUTE_DIRECTION_SUMMARY = "RouteDirectionSummary";

        public const string SHARE_FINISH_AUTO = "FinishAuto";
        public const string SHARE_FINISH_AUTO_FROM = "FinishAutoFrom";

        /// <summary>
        /// The plain defaults use two-letter type codes ("CH", "CO"), while the RO_ defaults use
        /// three letters ("CHS", "DRY"). A value from one set never equals its neighbour in the
        /// other.
        /// </summary>
        public const string DEFAULT_CHASS_TYPE = "CH";
        public const string DEFAULT_CHASS_SIZE = "53";
        public const string DEFAULT_CONTAINER_TYPE = "CO";
        public const string DEFAULT_CONTAINER_SIZE = "40";

        public const string RO_DEFAULT_CHASS_TYPE = "CHS";
        public const string RO_DEFAULT_CONTAINER_TYPE = "DRY";

		/// <summary>
		/// Only CONTAINER_TYPE_TR is const. DH, DR, HR and RE are plain static strings, so they
		/// cannot be switch case labels or default parameter values, and code can reassign them at
		/// run time.
		/// </summary>
		public const string CONTAINER_TYPE_TR = "TR";
		public static string CONTAINER_TYPE_DH = "DH";
		public static string CONTAINER_TYPE_DR = "DR";
		public static string CONTAINER_TYPE_HR = "HR";
		public static string CONTAINER_TYPE_RE = "RE";
      public const string CONTAINER_SIZE_53 = "53";

        /// <summary>
        /// "TRL" differs from CONTAINER_TYPE_TR's "TR", so text comparison treats them as distinct
        /// codes.
        /// </summary>
        public const string RO_CONTAINER_TYPE_TR = "TRL";
        //start - TempPriceGrid Enabling
        public static bool CONTAINER_CHASSIS_ENABLE = true;
        /// <summary>
        /// Switches that start with fixed values but can be reassigned at run time; a change holds
        /// for every reader until the process restarts. SEND_DOCU_ENABLE and SEND_DOCU_ENABLE_2
        /// start false, and SEND_DOCU_ENABLE_NEW starts true.
        /// </summary>
        public static bool SEND_ADDITIONAL_INFORMATION_ENABLE = true;
        public static bool RATES_ENABLE = true;
        public static bool RAIL_BILLING_ENABLE = true;
        public static bool SEND_DOCU_ENABLE = false;
        public static bool SEND_DOCU_ENABLE_2 = false;
        public static bool SEND_DOCU_ENABLE_NEW = true;
        public static bool GPS_ACCURACY_ENABLE = false;
        public static bool REFRESH_MOVE_ENABLE = false;
        public static bool GEOFENCE_ENABLE = false;
        public static bool SETTINGS_ENABLE = false;
        //end

        public const string RO_CONTAINER_TYPE_110 = "110";

        /// <summary>
        /// The sizes and type for which a check digit is added to a 10-character container number;
        /// the same codes as BEMoveDetail.CONTAINER_SIZE_* and the RO constants above.
        /// </summary>
        public const string ContainerSize20 = "20";
        /// <summary>
        /// Equal in text to DEFAULT_CONTAINER_SIZE, but a separate literal.
        /// </summary>
        public const string ContainerSize40 = "40";
        public const string ContainerSize45 = "45";
        /// <summary>
        /// These two are const aliases of CONTAINER_SIZE_53 and RO_CONTAINER_TYPE_110, so they
        /// always carry "53" and "110" and stay usable as switch labels.
        /// </summary>
        public const string ContainerSizeLogansport53 = CONTAINER_SIZE_53;
        public const string ContainerType110 = RO_CONTAINER_TYPE_110;
        /// <summary>
        /// Sent for the rail billing fields the equipment popup does not ask for; must parse as an int.
        /// </summary>
        public const string Zero = "0";
        /// <summary>
        /// Plain static strings, so they can change at run time and cannot be case labels.
        /// </summary>
        public static string RO_CONTAINER_TYPE_REEFER_RFR = "RFR";
        public static string RO_CONTAINER_TYPE_REEFER_R96 = "R96";

		/// <summary>
		/// Starts true and can be reassigned process-wide.
		/// </summary>
		public static bool IMAGINE_ENABLE = true;

		public const string PICTURE_EXTERNAL = "PictureExternal";
		public const string  PICTURE_TYPE = "PictureType";
		public const string  PICTURE_OPTION = "PictureOption";
		public const string  PICTURE_LOCAL_URL = "PictureLocalUrl";
		public const string PICTURE_SERVER_URL = "PictureServerUrl";
		public const string PICTURE_SERIAL_PIC = "PictureSerialPic";
		/// <summary>
		/// PICTURE_OPTION_REQUIRED and PICTURE_OPTION_ADDITIONAL are two distinct texts, so a
		/// stored option equals at most one of them.
		/// </summary>
		public const string PICTURE_OPTION_REQUIRED = "PictureOptionRequired";
		public const string PICTURE_OPTION_ADDITIONAL = "PictureOptionAdditional";

		public const string PICTURE_EXTRA_TYPE_DOC = "PictureExtraTypeDoc";
		public const string PICTURE_EXTRA_OPTION_DOC = "PictureExtraoptionDoc";

		public const string SHARE_PIECE_COMMODITY = "com.briralix.tallaviobttPieceCommodity";       
		public const string SHARE_PIECE_COMMODITY_DATE = "com.briralix.tallaviobttPieceCommodityDate";

		public const string SHARE_EQUIPMENT_SIZE_TYPE_DATE = "com.briralix.tallaviobttEquipmentSizeTypeDate";

		/// <summary>
		/// A plain static string, so it is not a compile-time constant.
		/// </summary>
		public static string POOL_EVENT = "POOL";

        public const string MASTER_DATA_LAST_UPDATE = "com.briralix.tallaviobttMasterDataLastUpdate";

		/// <summary>
		/// A move id of this shape already contains hyphens. Formatted with WS_EVENT_VALUE and an
		/// event code, the result splits on '-' into more than two parts. Only the text after the
		/// last hyphen can be read as the code, and only if the code has none.
		/// </summary>
		public static string MOVE_ID_TEST = "106-396021-001-02";

        /// <summary>
        /// Task-manager results (0 to 3) and process types (10 to 13) use separate ranges, so an
        /// int from one set never equals one from the other. The results are plain static ints, and
        /// the types are static readonly.
        /// </summary>
        public static int T_MANAGER_CURRENT_OK = 0;
        public static int T_MANAGER_CURRENT_ERROR = 1;
        public static int T_MANAGER_QUEUE_OK = 2;
        public static int T_MANAGER_QUEUE_ERROR = 3;

        public static readonly int T_MANAGER_TYPE_PROCESS_INTERNET_OFF = 10;
        public static readonly int T_MANAGER_TYPE_PROCESS_IN_PROCESS = 11;
        public static readonly int T_MANAGER_TYPE_PROCESS_CURRENT_TASK_ERROR = 12;
        public static readonly int T_MANAGER_TYPE_PROCESS_SAVE_CHANGES = 13;

        /// <summary>
        /// In these patterns "MM" is month, "mm" is minutes and "HH" is the 24-hour clock. This one
        /// gives eight date digits, a space, then hours:minutes:seconds.
        /// YYYYMMDDhhmmss_DateTimeFormat holds the same pattern text, 24-hour as well.
        /// </summary>
        public const string DATE_FORMAT = "yyyyMMdd HH:mm:ss";
		/// <summary>
		/// DATE_FORMAT_AD puts the month first while DATE_STORE_AND_FORWARD puts the day first.
		/// Text written with one and parsed with the other swaps day and month when both are 12 or
		/// less, and fails to parse when the day exceeds 12.
		/// </summary>
		public const string DATE_FORMAT_AD = "MM/dd/yyyy HH:mm";       
		/// <summary>
		/// The photo and zip patterns are identical and contain no colon or space, so their output
		/// can sit inside a file name.
		/// </summary>
		public const string DATE_FORMAT_PHOTO = "yyyyMMdd_HHmmss";
        public const string DATE_FORMAT_ZIP = "yyyyMMdd_HHmmss";
		/// <summary>
		/// "MMM" here and "MMMM" in DATE_FORMAT_ASSIGNED produce month names from the formatting
		/// culture. The same moment therefore renders differently per language, and the header
		/// pattern shows no year.
		/// </summary>
		public const string DATE_FORMAT_HEADER = "MMM dd, HH:mm";
        public const string DATE_FORMAT_DATE = "yyyyMMdd";
        public const string DATE_FORMAT_TIME = "HH:mm:ss";
		/// <summary>
		/// Twelve digits with a two-digit year. When parsed, the century comes from the calendar's
		/// two-digit-year setting.
		/// </summary>
		public const string DATE_FORMAT_ROUTE = "MMddyyHHmmss";
        public const string DATE_STORE_AND_FORWARD = "dd/MM/yyyy HH:mm:ss";
		public static readonly string YYYYMMDDhhmmss_DateTimeFormat = "yyyyMMdd HH:mm:ss";
		public const string DATE_FORMAT_ASSIGNED = "dd MMMM yyyy";
        public const string LAST_UPDATE = "LastUpdate";

		/// <summary>
		/// 768 wide by 1024 high is a 3:4 portrait shape (768 / 1024 = 0.75).
		/// </summary>
		public static readonly int PHOTO_RESOLUTION = 100;       
		public static readonly int PHOTO_WIDTH = 768;
		public static readonly int PHOTO_HEIGHT = 1024;     

		/// <summary>
		/// Mutable switches with process-wide effect. SEND_DOT_ONGOING_MOVE_EXISTS_ENABLE starts
		/// false, and the other three start true.
		/// </summary>
		public static bool STORE_FORWARD_ENABLE = true;
        public static bool SEND_DOT_ONGOING_MOVE_EXISTS_ENABLE = false;
        public static bool SEND_ADDITIONAL_INFO_ENABLE = true;
		public static bool CONTAINER_SEQ_ENABLE = true;

        /// <summary>
        /// The same "--Select--" text as YESNO_SELECT_DESC, in a separate literal.
        /// </summary>
        public const string SELECT_LIST = "--Select--";

        /// <summary>
        /// Every select placeholder code here is "99": commodity, piece type, equipment
        /// size-and-type and yes/no. The code alone cannot tell which list a placeholder came from.
        /// </summary>
        public const string COMMODITY_SELECT_CODE = "99";
        public const string COMMODITY_SELECT_DESC = "Select Commodity";
        /// <summary>
        /// The default commodity code is a seven-digit text, and the default piece code is "UN".
        /// Both are compared as strings.
        /// </summary>
        public const string COMMODITY_DEFAULT_CODE = "4611111";
        public const string COMMODITY_DEFAULT_DESC = "OTHER";

        public const string PIECE_SELECT_CODE = "99";
        public const string PIECE_SELECT_DESC = "Select Piece Type";
        public const string PIECE_DEFAULT_CODE = "UN";
        public const string PIECE_DEFAULT_DESC = "Unit(s)";

        public const string EQUIPMENT_SIZE_TYPE_SELECT_DESC = "Select Size & Type";
        public const string EQUIPMENT_SIZE_TYPE_SELECT_CODE = "99";
        /// <summary>
        /// Family ids 1, 2, 5 and 6 are named here; 3 and 4 are not.
        /// </summary>
        public const int CHASSIS_FAMILY_ID = 1;
        public const int CONTAINER_FAMILY_ID = 2;

		public const int TRAILER_FAMILY_ID = 6;
		public const int BOXCAR_FAMILY_ID = 5;

        /// <summary>
        /// TEMPERATURES and YESNO pack code-description pairs separated by '|'. Splitting
        /// "C-Celsius|F-Fahrenheit" on '|' gives two entries, and cutting each at its first '-'
        /// gives code "C" and description "Celsius". DELETEHISTORYDAYS holds bare values 1 to 7
        /// with no descriptions.
        /// </summary>
        public const string TEMPERATURES = "C-Celsius|F-Fahrenheit";
        public const string DELETEHISTORYDAYS = "1|2|3|4|5|6|7";

        /// <summary>
        /// Empty-container and container updates sent to the REST service by the move detail.
        /// WS_EVENT_VALUE is formatted with the move id ({0}) and the event code ({1}).
        /// </summary>
        public const string WS_EVENT_VALUE = "{0}-{1}";
        /// <summary>
        /// A const alias of USER_NAME, so both hold "UserName" and always agree.
        /// </summary>
        public const string USERNAME_KEY = USER_NAME;
        /// <summary>
        /// Country of a stop location that takes a computed check digit (ISO 3166 numeric code of
        /// Mexico).
        /// </summary>
        public const int MX_COUNTRY_VALUE = 484;
        /// <summary>
        /// Markings: the bit-mask text lists mask codes separated by this character; a move whose
        /// Marks equal NO_MARKS_INDICATOR has none.
        /// </summary>
        public const char MARKINGS_SEPARATOR_CHARACTER = '|';
        public const string NO_MARKS_INDICATOR = "NONE";
        /// <summary>
        /// For example, Marks "BOL|SKID1" split on MARKINGS_SEPARATOR_CHARACTER gives "BOL" and
        /// "SKID1", each equal to a mask below. Default comparison is case-sensitive, so "bol"
        /// matches none.
        /// </summary>
        public const string BOL_DOCUMENTATION_MARKING_MASK = "BOL";
        public const string CAN_DOCUMENTATION_MARKING_MASK = "CAN";
        public const string SKID1_DOCUMENTATION_MARKING_MASK = "SKID1";
        public const string SKID2_DOCUMENTATION_MARKING_MASK = "SKID2";
        public const string SKID3_DOCUMENTATION_MARKING_MASK = "SKID3";
        public const string SKID4_DOCUMENTATION_MARKING_MASK = "SKID4";
        public const string SKID5_DOCUMENTATION_MARKING_MASK = "SKID5";
        /// <summary>
        /// Names the repositories are resolved by; a name with no named registration falls back to
        /// the unnamed one.
        /// </summary>
        public const string LOCATION_REPOSITORY = "LocationRepository";
        public const string CODE_VALUE_REPOSITORY = "CodeValueRepository";
        public const string SEND_RAILBILLING_REPOSITORY = "SendRailBillingRepository";

        /// <summary>
        /// Only three numbers exist: StatusNotAvailable 0, StatusNotMet 1 and StatusMet 2. Every
        /// other name aliases one of them, so Completed == Met == Complete. A switch may list only
        /// one name per number, because duplicate case labels do not compile. ToString on an
        /// aliased value returns one of the names sharing it, and .NET does not define which, so
        /// its text should not be stored or compared.
        /// </summary>
        public enum DocRequirementStatus
        {
            StatusNotAvailable,
            StatusNotMet,
            StatusMet,
            None = StatusNotAvailable,
            Pending = StatusNotMet,
            NonMet = StatusNotMet,
            Incomplete = StatusNotMet,
            Completed = StatusMet,
            Met = StatusMet,
            Complete = StatusMet
        }

        /// <summary>
        /// Numbered in order from OnGoing 0 to RefreshMove 5, so inserting a member shifts every
        /// later value.
        /// </summary>
        public enum MenuPosition
        {
            OnGoing = 0,
            Planned,
            Assigned,
            History,
            StoreAndForward,
            RefreshMove
        }
        /// <summary>
        /// Only two numbers exist, 0 and 1. EmptyContainer, Empty, Update and SettingsPool equal
        /// EmptyPoolContainer; Add, Equipment and SettingsConfirmation equal ContainerChassis. A
        /// switch can hold only one label for each.
        /// </summary>
        public enum PopupPageType
        {
            EmptyPoolContainer =0,
            ContainerChassis = 1,           
            // The names the callers use. Each stands for the form the popup shows: the empty
            // container number (pool events: every caller reaching it through its
            // goToEmptyContainer branch) or the container and chassis.
            EmptyContainer = EmptyPoolContainer,
            Empty = EmptyPoolContainer,
            Update = EmptyPoolContainer,
            SettingsPool = EmptyPoolContainer,
            Add = ContainerChassis,
            Equipment = ContainerChassis,
            SettingsConfirmation = ContainerChassis,
            
        }
        /// <summary>
        /// EVENT_STATUS_IN_QUEUE and EVENT_STATUS_PENDING are both 0, so a stored 0 reads as
        /// either; executing is 1, completed 2 and failed 3. The EVENT_NAME_STATUS texts are
        /// separate, nothing in this class maps a number to its name, and no name exists for
        /// in-queue.
        /// </summary>
        public const int EVENT_STATUS_IN_QUEUE = 0;
        public const int EVENT_STATUS_PENDING = 0;
        public const int EVENT_STATUS_EXECUTING = 1;
        public const int EVENT_STATUS_COMPLETED = 2;
        public const int EVENT_STATUS_FAILED = 3;
        public const string EVENT_NAME_STATUS_PENDING = "PENDING";
        public const string EVENT_NAME_STATUS_EXECUTING = "EXECUTING";
        public const string EVENT_NAME_STATUS_COMPLETED = "COMPLETED";
        public const string EVENT_NAME_STATUS_FAILED = "FAILED";

        /// <summary>
        /// Shares 0, 1 and 2 with the event pending, executing and completed statuses. Being static
        /// readonly, these cannot be case labels, unlike the const event statuses.
        /// </summary>
        public static readonly int PROCESS_STATUS_PENDING = 0;
        public static readonly int PROCESS_STATUS_EXECUTING = 1;
        public static readonly int PROCESS_STATUS_FINISHED = 2;

        /// <summary>
        /// These event names are upper case and contain spaces, so exact text comparison needs both
        /// kept.
        /// </summary>
        public const string EVENT_START_MOVE = "START MOVE";
        public const string EVENT_STOP_MOVE = "STOP MOVE";
        public const string EVENT_FINISH_MOVE = "FINISH MOVE";
				/// <summary>
				/// Eight names, one for each pairing of two modes, two stops and two directions,
				/// each shaped "MODE:STOP-DIRECTION". Splitting "AUTO:DESTINATION-DEPARTURE" at ':'
				/// and then at '-' gives "AUTO", "DESTINATION" and "DEPARTURE".
				/// </summary>
				public const string EVENT_AD_MANUAL_OA = "MANUAL:ORIGIN-ARRIVAL";
				public const string EVENT_AD_MANUAL_OD = "MANUAL:ORIGIN-DEPARTURE";
				public const string EVENT_AD_MANUAL_DA = "MANUAL:DESTINATION-ARRIVAL";
				public const string EVENT_AD_MANUAL_DD = "MANUAL:DESTINATION-DEPARTURE";
				public const string EVENT_AD_AUTO_OA = "AUTO:ORIGIN-ARRIVAL";
				public const string EVENT_AD_AUTO_OD = "AUTO:ORIGIN-DEPARTURE";
				public const string EVENT_AD_AUTO_DA = "AUTO:DESTINATION-ARRIVAL";
				public const string EVENT_AD_AUTO_DD = "AUTO:DESTINATION-DEPARTURE";
        public const string EVENT_CONT_CHASS = "CONTAINER AND CHASSIS";
        public const string EVENT_SEND_ADDITIONAL_INFO = "ADDITIONAL INFO";
        public const string EVENT_GEOLOCATION = "GEOLOCATION";
        public const string EVENT_UPLOAD_PAGE = "UPLOAD PAGE";
        public const string EVENT_SEND_DOCUMENT = "SEND DOCUMENT";
        //Obsalia
        public const string EVENT_MICH_DEVIATION = "DEVIATION ALERT";
        public const string EVENT_MICH_ROUTE_LIST = "ROUTE LIST";
        public const string EVENT_MICH_ROUTE_DETAILS = "ROUTE DETAILS";
        public const string EVENT_MICH_ROUTE_SET = "SET ROUTE";

        //Intervals
        //Event Retries
		public static int[] StoreAndFRetryIntervals = new int[] { 5, 10, 30, 60 };
        //End
		public static int StoreAndF_MAX_RETRY_TIMES = 22;

		public const int START_PROMPT_SNOOZE_MINUTES = 60; //1 HOUR
		/// <summary>
		/// A plain static int, so its 1000 can be changed at run time for the whole process.
		/// </summary>
		public static int MAIN_TASK_MANAGER_TRIGGER = 1000;
		public const int SEND_CURRENT_LOCATION_TIME_IN_MINUTES = 5;
		/// <summary>
		/// All accuracy values are mutable static doubles; ARRIVAL_ACCURACY (100) is ten times
		/// DEPARTURE_ACCURACY (10).
		/// </summary>
		public static double DESIRED_ACCURACY_LISTENING = 50;
		public static double ARRIVAL_ACCURACY = 100;
		public static double DEPARTURE_ACCURACY = 10;
		public static double DESIRED_ACCURACY = 50;
		public static double DESIRED_ACCURACY_DESTINATION = 50;
		//Intervals with this value are valid for logic in tasks manager that resends
		//geolocation updates, obsalia tracking and way bill confirmation
		public const int GEOLOCATION_TRIGGER = 5;
		public const int OBSALIA_TRIGGER = 5;
		/// <summary>
		/// WAY_BILL_TRIGGER (300) is 60 times GEOLOCATION_TRIGGER and OBSALIA_TRIGGER (5 each).
		/// </summary>
		public const int WAY_BILL_TRIGGER = 300;
		public const int TASK_MANAGER_TRIGGER = 60; 
		public const int GEOFENCE_TRIGGER = 50;

		/// <summary>
		/// Plain static strings, so they are not compile-time constants.
		/// </summary>
		public static string DRIVER_NOTE = "DRNOTE";
		public static string NOTE = "NOTE";

		/// <summary>
		/// "0.0" parses to 0.0, which is itself a valid coordinate. A parsed default position looks
		/// like a real reading at latitude 0, longitude 0 unless the text is checked first.
		/// DEFAULT_ACC "0" has no decimal part.
		/// </summary>
		public const string DEFAULT_LAT_LNG = "0.0";
		public const string DEFAULT_ACC = "0";
		public const string DEFAULT_PROV = "gps";
		public const string PROCESS_OBSALIA_TRACKING = "ProcessObsaliaTracking";
		public const string PROCESS_TASK_MANAGER = "ProcessTaskManager";
		public const string PROCESS_VERIFY_LOCATION = "ProcessVerifyLocation";
		public const string PROCESS_GEOGRAPHICAL_LOCATION = "ProcessGeographicalLocation";
		public const string PROCESS_WAY_BILL = "ProcessWayBill";

		public const string REFRESH_MOVES_MINUTES = "RefreshMovesInXMintes";
        public const string FLAG_ORIGIN_DESTINATION = "FLAG_ORIGIN_DESTINATION";
        public const string ONGOING_MOVE = "ONGOING_MOVE";
        public const string ID_MOVE_WIHTOUT_DEPARTURE_GEOFENCE = "ID_MOVE_WITHOUT_GEOFENCE";
        public const string SHARE_MOVE_PLAN_ID = "SHARE_MOVE_PLAN_ID";
        public const string SHARE_WAYBILL = "SHARE_WAYBILL";

        public const string IS_CONTIGUITY_ENFORCED = "IS_CONTIGUITY_ENFORCED";

        //Document Requirement Feature Start

        public static bool SEND_DOC_NEW_SERV = true;
        //Document Requirement Feature End

        public static bool MICH_ENABLE = false;

		public static string GPS_NAME = "TallaVioGps";

        /// <summary>
        /// Starts with '*', which is part of the text that must match.
        /// </summary>
        public const string DOCS_REQUIRED = "*DOCRQ";
        public const string IS_MOVE_ALREADY_FINISHED = "IS_MOVE_ALREADY_FINISHED";
        /// <summary>
        /// Unlike most keys here, these two contain spaces.
        /// </summary>
        public const string LAST_FINISHED_MANUAL_MOVEID = "LAST FINISHED MANUAL MOVEID";
        public const string LAST_SNOOZED_DATE_TIME = "LAST SNOOZE TIME";

            public const string SHARE_CURRENT_DRIVER_ID = "CurrentDriverID";
            public const string SESSION_EXPIRATION_KEY = "SESSION_EXPIRATION_KEY";
        
        /// <summary>
        /// static readonly strings can be read anywhere but cannot serve as case labels or
        /// attribute arguments.
        /// </summary>
        public static readonly string DRIVER_NAME = "DriverName";
        public static readonly string DISCLAIMER = "Disclaimer";
        public static readonly string LOCK_MANUAL_UPDATES = "LockManualUpdates";
        public static readonly string BLOCK_MANUAL_UPDATES = "BlockManualUpdates";
        /// <summary>
        /// Six-digit "#RRGGBB" hex texts with no alpha channel; parsing the red one gives 255, 0,
        /// 0.
        /// </summary>
        public static readonly string DOC_STATUS_COLOR_GREEN = "#488957";
        public static readonly string DOC_STATUS_COLOR_RED = "#ff0000";
        public static readonly string SMART_LOCK = "SmartLock";
        public static readonly string DETENTION = "Detention";
        public static readonly string DRIVERTERMINALID = "DriverTerminalId";
        public const string SESSION_EXPIRE_ALERT_SHOWN = "SESSION_EXPIRE_ALERT_SHOWN";

        /// <summary>
        /// Each text is a prefix, a colon, then a number. The TRK and RO sets share 2, 4, 6 and 8,
        /// and only RO adds 7, so the prefix tells them apart.
        /// </summary>
        public const string TRK_ERROR_8 = "TRKCode:8";
        public const string TRK_ERROR_4 = "TRKCode:4";
        public const string TRK_ERROR_2 = "TRKCode:2";
        public const string TRK_ERROR_6 = "TRKCode:6";

        public const string RO_ERROR_8 = "ROCode:8";
        public const string RO_ERROR_4 = "ROCode:4";
        public const string RO_ERROR_2 = "ROCode:2";
        public const string RO_ERROR_6 = "ROCode:6";
        public const string RO_ERROR_7 = "ROCode:7";

		public const string CONNECTIVITY_ERROR = "Connectivity Error";
        public const string DESERIALIZE_ERROR = "Could not deserialize the response body";
        public const string SERVER_CONNECTION_ERROR = "an error occurred";
        /// <summary>
        /// Equals typeof(OverflowException).FullName, the type's name rather than its message.
        /// </summary>
        public const string OVERFLOW_ERROR = "System.OverflowException";
        /// <summary>
        /// Contains the numeric HTTP status in parentheses; 401 is Unauthorized.
        /// </summary>
        public const string ERROR_401 = "The HTTP status code of the response was not expected (401)";
        public const string STREAM_CLOSED_ERROR = "Stream has been closed";
        public const string RESTART_APP_MSG = "App has encountered an error. Please restart the app";
        public const string MARCELLO_DESERIALZE_ERROR = "Read past end of current container context";
        public const string MARCELLO_CANNOT_READ = "Cannot read 0 as Byte";

        /// <summary>
        /// Parsed like TEMPERATURES: "0-No|1-Yes" gives codes "0" and "1" with descriptions "No"
        /// and "Yes".
        /// </summary>
        public const string YESNO = "0-No|1-Yes";
        public const string YESNO_SELECT_CODE = "99";
        public const string YESNO_SELECT_DESC = "--Select--";

		public const string IS_LOG_ENABLED_KEY = "IsLogEnabledKey";

        /// <summary>
        /// A plain static string, reassignable at run time.
        /// </summary>
        public static string BRIRALIX_SYSTEM_NAME = "Updated by Dispatch";

        public static string APPSTORE_USER = "000Z00";
        public static string APPSTORE_USER_MAC_ADDRESS = "";
        public static string APPSTORE_USER_SERVICE_URL = "https://uat.fleet-services.example/webapi";
        public static string APPSTORE_USER_IDENTITY_URL = "https://uat.fleet-services.example/webapi/identity";

        public const string INTERNAL_MOVES_CUST_LIST = "INTERNAL_MOVES_CUST_LIST";

        public const string APPSEE_KEY = "YOUR_APPSEE_KEY";


        //firebase
        public const string FirebaseDestinationChanged = "DestinationChanged";
        public const string DeviceFirebaseToken = "DeviceFirebaseToken";
        public const string PushNotificationType = "type";
        public const string PushNotificationSubType = "subType";
        public const string PushNotificationNotifId = "typeNotifId";
        public const string PushNotificationTitle = "title";
        public const string PushNotificationBody = "body";
        /// <summary>
        /// DEFAULT is 0 and NOTIFYDESTINATIONCHANGED is 1. Neither name matches the text
        /// "DestinationChanged" held by FirebaseDestinationChanged, so Enum.Parse of that text
        /// throws.
        /// </summary>
        public enum PushNotification
        {
            DEFAULT,
            NOTIFYDESTINATIONCHANGED
        }

        public const string GooglePlayUrl = "https://play.google.com/store/apps/details?id=com.briralix.tallaviobtt";
        public const string AppStoreUrl = "https://apps.apple.com/us/app/briralix-intermodal-fleet/id1083050371?ls=1";
        /// <summary>
        /// Mixed-case texts with spaces, compared exactly as written.
        /// </summary>
        public const string billofLading = "Bill Of Lading";
        public const string RefusalReason = "Refused to sign";
        /// <summary>
        /// 30 minutes is 1800 seconds when converted with TimeSpan.FromMinutes.
        /// </summary>
        public const int DetentionTimeInMinutes = 30;

        //Views
        //Pages
            //Activities
            public const string LOGIN_PAGE = "LOGIN_PAGE";
            /// <summary>
            /// Most page names hold text equal to their identifier, so the name and value are
            /// spelled alike.
            /// </summary>
            public const string ASSIGNCHASISANDCONTAINER_PAGE = "ASSIGNCHASISANDCONTAINER_PAGE";
            public const string ASSIGNEDMOVES_PAGE = "ASSIGNEDMOVES_PAGE";
            public const string EMPTYCONTAINERVIEW_PAGE = "EMPTYCONTAINERVIEW_PAGE";
            public const string MANUALADCONFIRMATION_PAGE = "MANUALADCONFIRMATION_PAGE";
            public const string MANUALPORTDETENTION_PAGE = "MANUALPORTDETENTION_PAGE";
            public const string MOVEDETAILS_PAGE = "MOVEDETAILS_PAGE";
            public const string MOVEDETAILSMAP_PAGE = "MOVEDETAILSMAP_PAGE";
            public const string COMPLETEDMOVES_PAGE = "COMPLETEDMOVES_PAGE";
            public const string ERRORMOVES_PAGE = "ERRORMOVES_PAGE";
            public const string CONFIGURATION_PAGE = "CONFIGURATION_PAGE";
            public const string MAIN_PAGE = "MAIN_PAGE";
            public const string MAINMENU_PAGE = "MAINMENU_PAGE ";
            public const string PAYOUTRATES_PAGE = "PAYOUTRATES_PAGE";
            public const string ORDERDECLINATION_PAGE = "ORDERDECLINATION_PAGE";
            public const string NEWMESSAGEDIALOG_PAGE = "NEWMESSAGEDIALOG_PAGE";
            public const string SEND_ADDITIONAL_INFORMATION_PAGE = "SEND_ADDITIONAL_INFORMATION_PAGE";
            public const string STORE_AND_FORWARD_PAGE = "STORE_AND_FORWARD_PAGE";
            public const string PLANNED_MOVES_VIEW_PAGE = "PLANNED_MOVES_VIEW_PAGE";
            public const string PLANNED_MOVES_PAGE = "PLANNED_MOVES_PAGE";
            public const string PLANNED_ITEMS_PAGE = "PLANNED_ITEMS_PAGE";
            public const string ROUTE_MOVE_DETAILS_PAGE = "ROUTE_MOVE_DETAILS_PAGE";
            public const string SELECT_ROUTE_PAGE = "SELECT_ROUTE_PAGE";
            public const string SUMMARY_ROUTE_PAGE = "SUMMARY_ROUTE_PAGE";
            //intent
            public const string MOVE_REQUIRED_DOCUMENTS = "MOVE_REQUIRED_DOCUMENTS";
            //fragments
            public const string SEND_ADDITIONAL_DOCUMENTS_VIEW_PAGE = "SEND_ADDITIONAL_DOCUMENTS_VIEW_PAGE";
            public const string SEND_DOCUMENTS_PAGE = "SEND_DOCUMENTS_PAGE";
            public const string SEND_DOCUMENTS_PREVIEW_PAGE = "SEND_DOCUMENTS_PREVIEW_PAGE";
            public const string SEND_DOCUMENTS_VIEWER_VIEW_PAGE = "SEND_DOCUMENTS_VIEWER_VIEW_PAGE";
            public const string CONFIRM_PERMISSION_PAGE = "CONFIRM_PERMISSION_PAGE";
            public const string ACCEPT_TERMS_PAGE = "ACCEPT_TERMS_PAGE";
            //Popups
            public const string SELECT_DOCUMENTTYPE_PAGE = "SELECT_DOCUMENTTYPE_PAGE";
            //Views
            public const string MOVE_EVENTS_PAGE = "MOVE_EVENTS_PAGE";
            public const string RETAIL_ESIGNATURE_DOCUMENTS_VIEW_PAGE = "RETAIL_ESIGNATURE_DOCUMENTS_VIEW_PAGE";
            public const string PRINT_DOCUMENTS_VIEW_PAGE = "PRINT_DOCUMENTS_VIEW_PAGE";

        //Actions
            public const string LOGIN_ACTION = "LOGIN_ACTION";
            /// <summary>
            /// Most action names hold text equal to their identifier.
            /// </summary>
            public const string LOGIN_ACTION_AUTOMATIC = "LOGIN_ACTION_AUTOMATIC";
            public const string LOGIN_MAINMENU = "LOGIN_MAINMENU";
            public const string LOGIN_OUT = "LOGIN_OUT";
            public const string ACCEPT_TERMS_ACTION = "ACCEPT_TERMS_ACTION";
            public const string REFRESH_MOVE_ACTION = "REFRESH_MOVE_ACTION";
            public const string SET_CURRENT_MOVE_ACTION = "SET_CURRENT_MOVE_ACTION";
            public const string SET_CURRENT_MOVE_PLANNED_ACTION = "SET_CURRENT_MOVE_PLANNED_ACTION";
            public const string EXECUTE_PLANNED_MOVE_ACTION = "EXECUTE_PLANNED_MOVE_ACTION";
            public const string GOTO_MOVEDETAILS_ACTION = "GOTO_MOVEDETAILS_ACTION";
            public const string GOTO_PLANNEDMOVES_ACTION = "GOTO_PLANNEDMOVES_ACTION";
            public const string GOTO_ASSIGNEDMOVES_ACTION = "GOTO_ASSIGNEDMOVES_ACTION";
            public const string GOTO_HISTORYMOVES_ACTION = "GOTO_HISTORYMOVES_ACTION";
            public const string GOTO_STOREANDFORWARD_ACTION = "GOTO_STOREANDFORWARD_ACTION";
            public const string SEND_RAILBILLING_ACTION = "SEND_RAILBILLING_ACTION";
            public const string CONFIRM_RAILBILLING_ACTION = "CONFIRM_RAILBILLING_ACTION";
            public const string SEND_EMPTYCONTAINER_ACTION = "SEND_EMPTYCONTAINER_ACTION";
            public const string MOVE_STATE_CHANGE_ACTION = "MOVE_STATE_CHANGE_ACTION";
            public const string MANUAL_PORT_DETENTION_ACTION = "MANUAL_PORT_DETENTION_ACTION";
            public const string MANUAL_AD_CONFIRMATION_ACTION = "MANUAL_AD_CONFIRMATION_ACTION";
            public const string FINISH_MOVE_ACTION = "FINISH_MOVE_ACTION";
            public const string STOP_MOVE_ACTION = "STOP_MOVE_ACTION";
            public const string GET_MOVE_ACTION = "GET_MOVE_ACTION";
            public const string START_MOVE_ACTION = "START_MOVE_ACTION";
            public const string PAUSE_MOVE_ACTION = "PAUSE_MOVE_ACTION";
            public const string DELETE_HISTORY_ACTION = "DELETE_HISTORY_ACTION";
            public const string CLEANUP_HISTORY_ACTION = "CLEANUP_HISTORY_ACTION";
            public const string SEND_LOGS_ACTION = "SEND_LOGS_ACTION";
            public const string SAVE_SETTINGS_ACTION = "SAVE_SETTINGS_ACTION";
            public const string ACCEPT_SELECTDOC_ACTION = "ACCEPT_SELECTDOC_ACTION";
            public const string CANCEL_SELECTDOC_ACTION = "CANCEL_SELECTDOC_ACTION";
            public const string SEND_ADDITIONAL_INFO_ACTION = "SEND_ADDITIONAL_INFO_ACTION";
            public const string STORENFORWARD_SYNC_ACTION = "STORENFORWARD_SYNC_ACTION";
            public const string STORENFORWARD_UPDATE_ACTION = "STORENFORWARD_UPDATE_ACTION";
            public const string VIEW_DOCUMENT_ACTION = "VIEW_DOCUMENT_ACTION";
            public const string ADD_DOCUMENT_ACTION = "ADD_DOCUMENT_ACTION";
            public const string SELECT_DOCUMENT_ACTION = "SELECT_DOCUMENT_ACTION";
            public const string SEND_IMAGES_ACTION = "SEND_IMAGES_ACTION";
            public const string GET_DOCUMENT_ACTION = "VIEW_DOCUMENT_ACTION";
            public const string REFRESH_PAYOUTINFO_ACTION = "REFRESH_PAYOUTINFO_ACTION";

            /// <summary>
            /// Three seconds, which is 3000 milliseconds for APIs that take milliseconds.
            /// </summary>
            public const int SHOW_TOAST_SECONDS = 3;


            //Logs
            public const string EXCEPTION = "EXCEPTION: ";
            /// <summary>
            /// Ends with a colon and space, so appended text starts after the space.
            /// </summary>
            public const string TRK_ERROR = "TRK_ERROR: ";

        public const string deliveryReceipt = "DELIVERYRECEIPT";
        /// <summary>
        /// Lower case with no leading dot, unlike CAMERA_IMAGE_EXTENSION.
        /// </summary>
        public const string pdfExtension = "pdf";
        public const string pptExtension = "ppt";
        public const string docxExtension = "docx";
        public const string jpegExtension = "jpeg";
        public const string xlsExtension = "xls";
        public const string rtfExtension = "rtf";
        public const string zipExtension = "zip";
        public const string txtExtension = "txt";
        public const string docxMimeType = "application/msword";
        public const string pdfMimeType = "application/pdf";
        public const string pptMimeType = "application/vnd.ms-powerpoint";
        public const string xlsMimeType = "application/vnd.ms-excel";
        public const string zipMimeType = "application/zip";
        public const string rtfMimeType = "application/rtf";
        public const string jpgMimeType = "image/jpeg";
        public const string txtMimeType = "text/plain";
        public const string KeyStonePrint = "print";
        public const string KeyStonePreview = "preview";

        //Peel & Pile Validation - Started
        public const string PeelPileValidationSuccessful = "Validation Successful";
        /// <summary>
        /// These validation texts contain spaces and are compared as written.
        /// </summary>
        public const string PeelPileValidationFailure = "Validation Failure";
        public const string PeelPileValidationAddEquipmentScreen = "Add Equipment Screen";
        public const string PeelPileValidationOrderScreen = "Order Screen";
        public const string PeelPileValidationAddEquipmentId = "TxtEmptyContainer";
		public const string PeelPileValidationOrderScreenId = "ContainerEntry";
		/// <summary>
		/// The same "53" as CONTAINER_SIZE_53, but a separate literal that would not follow a
		/// change there.
		/// </summary>
		public const string PricingEquipmentProgramContainerSizeValidation = "53";
        public const string EquipmentPricingProgram = "PST";
        public const string PreviousEnteredConatinerNumber = "PreviousEnteredConatinerNumber";
        /// <summary>
        /// static readonly, so it is fixed after type initialisation and cannot be a case label.
        /// </summary>
        public static readonly string BriralixEquipmentPrefix = "BriralixEquipmentPrefix";
        public static readonly string EqpValidationFlag = "EqpValidationFlag";
        //Peel & Pile Validation - Ended
    }




}
