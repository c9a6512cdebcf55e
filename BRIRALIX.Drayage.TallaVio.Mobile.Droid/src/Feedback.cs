/*
 * Opens the HockeyApp feedback screen with a screenshot of the current screen attached.
 */
using Android.App;
using HockeyApp.Android;
using BRIRALIX.Drayage.TallaVio.Mobile.Helpers;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Droid
{
    internal class Feedback : IFeedback
    {
        public void ShowFeedback()
        {
            FeedbackManager.Register(Application.Context, "YOUR_HOCKEYAPP_FEEDBACK_APP_ID", null);

            var currentActivity = Xamarin.Forms.Forms.Context;

            // The screenshot is taken from this activity, so it is set before TakeScreenshot; the
            // cast assumes Forms.Context is an Activity.
            FeedbackManager.SetActivityForScreenshot((Activity) currentActivity);
            FeedbackManager.TakeScreenshot(Application.Context);

            FeedbackManager.ShowFeedbackActivity(Application.Context);
        }
    }
}
