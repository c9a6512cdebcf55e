// Stand-in for the Android head's analytics service: what it would record is written to the log.
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.AppseeService;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Infrastructure;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Droid
{
    internal class AppseeService : IAppseeService
    {
        public void RecordScreenName(string screenName) => Logger.Current?.LogInfo($"Screen: {screenName}");

        public void RecordScreenAction(string screenAction) => Logger.Current?.LogInfo($"Screen action: {screenAction}");

        public void RecordEvent(string screenEvent) => Logger.Current?.LogInfo($"Event: {screenEvent}");

        public void SetUserId(string userId) => Logger.Current?.LogInfo($"User: {userId}");
    }
}
