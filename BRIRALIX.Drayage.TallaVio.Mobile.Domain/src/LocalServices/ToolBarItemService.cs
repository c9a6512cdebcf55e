/*
 * Works out which toolbar options are enabled for one move. GetAvailableOptions reads the move's
 * status letters, its CurrentState() value and its flags, plus bool settings from persistent
 * storage. It sets each field of a new MoveDetailOption from them. Nothing is cached, so each call
 * reads the settings again and returns a fresh object.
 */
using TELDEVIA.Xamarin.Forms.Persistence.Storage;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity.MoveDetail;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Persistence.NoSQL.Abstract;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Domain.LocalServices
{
    public class ToolBarItemService
    {
        /// <summary>
        /// Every option is a plain boolean expression over the values gathered below, so no option
        /// reads another option's result.
        /// </summary>
        public MoveDetailOption GetAvailableOptions(
            BEMoveDetail beMoveDetail,
            IPersistentStorageManager persistentStorageManager,
            IUserRepository userRepository
            )
        {
            MoveDetailOption menuAvailableOptions = new MoveDetailOption();

            #region stuffUsed

            bool moveIsOnGoing = beMoveDetail.OnGoing;
            bool isRetailMove = beMoveDetail.IsRetailMove;
            // MoveStatus must be non-null, since Equals is called on it; the statuses "C" and "E"
            // rule out most options below.
            bool isCompleteMove = beMoveDetail.MoveStatus.Equals("C");
            bool isCencelMove = beMoveDetail.MoveStatus.Equals("E");
            bool isXTownMove = beMoveDetail.IsXTown;
            bool isMoveRouteSelected = beMoveDetail.IsRouteMoveSelected;
            bool isObsaliaMove = beMoveDetail.IsObsalia;
            // CurrentState() is called again for each comparison. Values below, equal to and above
            // 1002 are told apart here, and the port detention check below also tests for 1000.
            bool isInProgressMove = beMoveDetail.CurrentState() < 1002;
            bool isOnGoingMove = beMoveDetail.CurrentState() == 1002;
            bool isPausedMove = beMoveDetail.CurrentState() > 1002 && beMoveDetail.IsPaused;
            bool isPoolEvent = false;

            // Because of short-circuit evaluation, LoadType is read only when Pool_event is
            // non-empty and contains ViewConstants.POOL_EVENT.
            if (
                !string.IsNullOrEmpty(beMoveDetail.Pool_event) &&
                beMoveDetail.Pool_event.Contains(Entity.Constant.ViewConstants.POOL_EVENT) &&
                (beMoveDetail.LoadType.Equals("E") ||
                beMoveDetail.LoadType.Equals("MT")))
            {
                isPoolEvent = true;
            }

            #endregion

            #region properties

            // These are read from storage on every call, and a stored "OnGoingExists" of true
            // blocks starting this move.
            bool hasInProgressMove = persistentStorageManager.ReadValue<bool>("OnGoingExists");
            bool isDriverScanner = persistentStorageManager.ReadValue<bool>("DriverScanner");
            bool viewRates = persistentStorageManager.ReadValue<bool>("ViewRates");
            userRepository.FindByKey("UserName");

            bool portDetentionOrigin = false, portDetentionDestination = false;

            // A null port detention flag counts as false.
            if (beMoveDetail.PortDetentionFlagOrigin != null)
            {
                portDetentionOrigin = (bool)beMoveDetail.PortDetentionFlagOrigin;
            }

            if (beMoveDetail.PortDetentionFlagDestination != null)
            {
                portDetentionDestination = (bool)beMoveDetail.PortDetentionFlagDestination;
            }

            // Since && binds tighter than ||, this is true for the origin flag at state 1000 or
            // for the destination flag at state 1002.
            bool portDetention =
                portDetentionOrigin && beMoveDetail.CurrentState() == 1000 ||
                portDetentionDestination && beMoveDetail.CurrentState() == 1002;

            bool isRetailZoneAvailable = beMoveDetail.IsRetailESignatureAvailable;

            #endregion

            // Start needs this move not ongoing, no other stored in-progress move, and a status
            // other than "C", "E" or "P".
            menuAvailableOptions.isStartMove = !moveIsOnGoing && !hasInProgressMove &&
                !isCompleteMove && !isCencelMove && beMoveDetail.MoveStatus != "P";

            // Stop is also hidden while IS_CONTIGUITY_ENFORCED is set or while StatusEventOA
            // equals 1005.
            menuAvailableOptions.isStopMove = moveIsOnGoing && !isCompleteMove &&
                !persistentStorageManager.ReadValue<bool>("IS_CONTIGUITY_ENFORCED") && (beMoveDetail.StatusEventOA != 1005);
            menuAvailableOptions.isConfirmation = (beMoveDetail.IsOnGoingWithoutPreStart() && !isCompleteMove && !isCencelMove);
            menuAvailableOptions.isSendAdditionalInformation = (beMoveDetail.IsOnGoingWithoutPreStart() && !isCompleteMove && !isCencelMove);
            menuAvailableOptions.isRates = viewRates;
            // These two options split on DriverScanner. When IsOnGoingWithoutPreStart() holds or
            // the status is "C" or "E", exactly one of them is true; otherwise neither is.
            menuAvailableOptions.isSendDocument = isDriverScanner &&
                                                     (beMoveDetail.IsOnGoingWithoutPreStart() || isCompleteMove || isCencelMove);
            menuAvailableOptions.isRequiredDocuments = !isDriverScanner &&
                                                          (beMoveDetail.IsOnGoingWithoutPreStart() || isCompleteMove || isCencelMove);
            menuAvailableOptions.isRailBilling = beMoveDetail.IsOnGoingWithoutPreStart() && !isCompleteMove && !isCencelMove && !isXTownMove;
            menuAvailableOptions.isConfirmRailBilling = (beMoveDetail.IsOnGoingWithoutPreStart() && !isCompleteMove && !isCencelMove && !isXTownMove);
            menuAvailableOptions.isViewEvents = isCompleteMove;
            menuAvailableOptions.isRefreshHistory = isCompleteMove;
            menuAvailableOptions.isDeleteHistory = isCompleteMove;
            menuAvailableOptions.isSendSignature = !isRetailMove && beMoveDetail.IsOnGoingWithoutPreStart() && !isCompleteMove && !isCencelMove && !beMoveDetail.SignatureCaptured;
            menuAvailableOptions.isDvirInformation = false;
            menuAvailableOptions.isRouteDetails = beMoveDetail.IsOnGoingWithoutPreStart() && isObsaliaMove && isMoveRouteSelected && !isCompleteMove && !isCencelMove;
            // Route selection needs CurrentState() below 1002, route details need a route already
            // selected, and both need IsObsalia.
            menuAvailableOptions.isRouteSelection = beMoveDetail.IsOnGoingWithoutPreStart() && isObsaliaMove && isInProgressMove && !isCompleteMove && !isCencelMove;
            menuAvailableOptions.isPortDetention = moveIsOnGoing && !isCompleteMove && !isCencelMove && portDetention;
            menuAvailableOptions.isRetailESignature = isRetailZoneAvailable && beMoveDetail.IsOnGoingWithoutPreStart() && !isCompleteMove && !isCencelMove;
            return menuAvailableOptions;
        }
    }
}
