/*
 * Handles process-wide setup and tracks the current activity. OnCreate starts the current-activity
 * plugin, registers this object for activity lifecycle callbacks and initialises the Scanbot SDK
 * before any activity starts. The created, started and resumed callbacks keep CrossCurrentActivity
 * pointed at the latest activity, and every stopped activity disposes the shared
 * AndroidPlatformFactory session and clears it.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using BRIRALIX.Drayage.TallaVio.Mobile.Common;
using BRIRALIX.Drayage.TallaVio.Mobile.Droid.Infrastructure;
using ScanbotSDK.Xamarin.Android;
using Plugin.CurrentActivity;
using BRIRALIX.Drayage.TallaVio.Mobile.Droid.DependencyInjection;
using TELDEVIA.Xamarin.Forms.Mvvm.Bootstraping;
using System.Threading;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Droid
{
    /// <summary>
    /// LargeHeap asks Android for a larger memory limit for the process.
    /// </summary>
    [Application(LargeHeap = true)]
    public class MainApplication : Application, Application.IActivityLifecycleCallbacks
    {
        private Timer _backgroundTimer;
        private const string licenseKey = "YOUR_SCANBOT_LICENSE_KEY";

        /// <summary>
        /// Xamarin.Android needs this constructor to create the managed object for the Java
        /// application instance.
        /// </summary>
        public MainApplication(IntPtr handle, JniHandleOwnership transer) : base(handle, transer)
        {
        }

        public override void OnCreate()
        {
            base.OnCreate();
            CrossCurrentActivity.Current.Init(this);

            RegisterActivityLifecycleCallbacks(this);

            // Initialize Scanbot SDK:
            SBSDK.Initialize(this, licenseKey, new SBSDKConfiguration { EnableLogging = false });
        }

        void On_TaskManagerStopRequested(StopTaskManagerMessage stopTaskManagerMessage)
        {
        }

        public override void OnTerminate()
        {
            base.OnTerminate();
            UnregisterActivityLifecycleCallbacks(this);
        }

        public void OnActivityCreated(Activity activity, Bundle savedInstanceState)
        {
            CrossCurrentActivity.Current.Activity = activity;
        }

        public void OnActivityDestroyed(Activity activity)
        {
        }

        public void OnActivityPaused(Activity activity)
        {
        }

        public void OnActivityResumed(Activity activity)
        {
            CrossCurrentActivity.Current.Activity = activity;
        }

        public void OnActivitySaveInstanceState(Activity activity, Bundle outState)
        {
        }

        public void OnActivityStarted(Activity activity)
        {
            CrossCurrentActivity.Current.Activity = activity;
        }

        /// <summary>
        /// Runs for every activity that stops, not only when the whole app leaves the screen.
        /// Setting the field to null after Dispose makes later calls do nothing until a new session
        /// is assigned.
        /// </summary>
        public void OnActivityStopped(Activity activity)
        {
            if (AndroidPlatformFactory.SessionLazy != null)
            {
                AndroidPlatformFactory.SessionLazy.Dispose();
                AndroidPlatformFactory.SessionLazy = null;
            }
        }
    }
}
