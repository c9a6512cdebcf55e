namespace BRIRALIX.Drayage.TallaVio.Mobile.Entity.MainMenu
{
    /// <summary>
    /// sets options to be used in the Page Menu
    /// </summary>
    public class MainMenuOption
    {
        /// <summary>
        /// These strings are menu keys compared by value, so changing one breaks every match
        /// against it.
        /// </summary>
        public const string LOG_OUT = "LogOut";

        public const string SETTINGS = "Settings";
    }
}
