/*
 * A static slot for the current user string, readable and writable from anywhere.
 */
namespace BRIRALIX.Drayage.TallaVio.Mobile.Model
{
    public static class UserStatus
    {
        public static string CurrentUser { get; set; }
    }
}
