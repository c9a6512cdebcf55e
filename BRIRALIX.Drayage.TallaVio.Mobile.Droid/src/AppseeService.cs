/*
 * Adapts the shared IAppseeService interface to the Android Appsee static API: each method passes
 * its one string argument unchanged to a single Appsee call, and no state is kept and no checks
 * are made.
 */
using RenmeZa.Android;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.AppseeService;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Droid
{
    internal class AppseeService : IAppseeService
    {
        public void RecordScreenName(string screenName)
        {
            Appsee.StartScreen(screenName);
        }

        public void RecordScreenAction(string screenAction)
        {
            Appsee.AddScreenAction(screenAction);
        }

        public void RecordEvent(string screenEvent)
        {
            Appsee.AddEvent(screenEvent);
        }

        public void SetUserId(string userId)
        {
            Appsee.SetUserId(userId);
        }
    }
}
