/*
 * Numeric result codes that callers compare against to tell success from login failures,
 * version-check outcomes and errors; SUCCESS is 0 and DRIVER_SCANNER is the only negative one.
 */
namespace BRIRALIX.Drayage.TallaVio.Mobile.Common.Constants
{
    public class ResultCodes
    {
        public const short DRIVER_SCANNER = -1;
        public const short SUCCESS = 0;
        public const short TRANSACTION_FAILED = 1;
        public const short ERROR_USER_DONTMATCH = 2;
        public const short UNKNOW_USER = 3;
        public const short INVALID_PASSWORD = 4;
        public const short USER_LOCKED = 5;
        public const short USER_DISABLED = 6;
        public const short MOBILEPHONE_NOT_REGISTERED = 11;
        public const short MOVE_DOSENT_EXIST = 12;
        public const short UPDATE_MOVE = 13;
        public const short ERROR_CHASSIS_NOTFOUND_IANA = 12;
        public const short TRK_UNAVAILABLE_ERROR = 17;
        public const short DOCUMENT_UPLOAD_FAILED = 31;
        public const short VERSIONCHECK_WARNING = 32;
        public const short VERSIONCHECK_FORCEUPDATE = 33;
        public const short ERROR_EXCEPTION = 99;
        public const short ERROR_EXCEPTION_GENERAL = 101;
        public const short ERROR_EXCEPTION_BAD_DATA = 102;
        /// <summary>
        /// This and the START_CODE values are byte, not short, so they widen implicitly when
        /// compared with or assigned to a short, but a short code needs a cast to fit into a byte.
        /// </summary>
        public const byte ERROR_ORDER_ACCEPTDECLINE_PCMSERCIVEEXCEPTION = 0x02;

        public const byte START_CODE_3 = 0x3;
        public const byte START_CODE_4 = 0x4;
        public const byte START_CODE_5 = 0x5;
    }
}
