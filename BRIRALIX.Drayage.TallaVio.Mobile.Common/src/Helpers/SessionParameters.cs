/*
 * Process-wide counts for three repositories, held in static properties that any code can read or
 * overwrite.
 */
namespace BRIRALIX.Drayage.TallaVio.Mobile.Common.Helpers
{
    public static class SessionParameters
    {
        public static int EquipmentSizeTypeRepositoryCount { get; set; }
        public static int PiecesRepositoryCount { get; set; }
        public static int CommoditiesRepositoryCount { get; set; }
    }
}
