namespace BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.AppseeService
{
    public interface IAppseeService
    {
        void RecordScreenName(string screenName);

        void RecordScreenAction(string screenAction);

        /// <summary>
        /// Records a named event, alongside screen names and actions.
        /// </summary>
        void RecordEvent(string screenEvent);

        /// <summary>
        /// Identifies a specific user in an app
        /// </summary>
        /// <param name="userId">"UserID" is the unique identifier of the user in the app</param>
        void SetUserId(string userId);
    }
}
