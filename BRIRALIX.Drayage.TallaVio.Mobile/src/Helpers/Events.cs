using BRIRALIX.Drayage.TallaVio.Mobile.Resources.Strings;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Helpers
{
    public static class Events
    {
        /// <summary>
        /// The text for a BEResult.Result code that came without a message.
        /// </summary>
        public static string GetMessage(int resultCode)
        {
            // 99: TaskManager could not reach the server and queued the task.
            return resultCode == 99 ? AppResources.dialog_connection_message : AppResources.error_unrecognized;
        }
    }
}
