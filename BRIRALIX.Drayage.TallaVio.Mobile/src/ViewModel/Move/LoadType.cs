/*
 * String codes for a move's load type. Compare them exactly, because some codes are prefixes of
 * others, such as "L" and "LD", and "C" and "CHOW".
 */
namespace BRIRALIX.Drayage.TallaVio.Mobile.ViewModel.Move
{
    /// <summary>
    /// BEMoveDetail.LoadType codes.
    /// </summary>
    public static class LoadType
    {
        public const string Bobtail = "B";
        public const string BobtailWithTrailer = "BT";
        public const string Chassis = "C";
        public const string ChassisOnHire = "CHOW";
        public const string LoadContainer = "L";
        public const string Load2Container = "LD";
    }
}
