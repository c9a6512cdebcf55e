/*
 * Hosts the Xamarin.Forms app as its launcher activity and connects Android services to it.
 * OnCreate sets the theme and toolbar before base.OnCreate, starts the Forms, popup, gesture,
 * image, dialog, crash and metrics libraries, sets up logging and then loads App with a dependency
 * resolver; a launch failure is only written to the console. After that it checks Play Services
 * and registers the notification channel. A tap on a notification reaches OnNewIntent, which turns
 * the intent extras into a PushNotificationModel and asks App to navigate. Permission results go
 * to the permissions plugin and then to SettingPermissions by request code.
 */
using System;
using System.Linq;
using System.Text;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Net;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using ScnViewGestures.Plugin.Forms.Droid.Renderers;
using FFImageLoading.Forms.Droid;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Xamarin.Essentials;
using Plugin.FirebasePushNotification;
using Plugin.Permissions;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Files;
using Firebase;
using Android.Gms.Common;
using HockeyApp.Android;
using Acr.UserDialogs;
using RenmeZa.Android;
using BRIRALIX.Drayage.TallaVio.Mobile.Droid.Helpers;
using BRIRALIX.Drayage.TallaVio.Mobile.Droid.DependencyInjection;
using TELDEVIA.Xamarin.Forms.Mvvm.Bootstraping;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Infrastructure;
using BRIRALIX.Drayage.TallaVio.Mobile.Droid.Infrastructure;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Logging;
using HockeyApp.Android.Metrics;
using BRIRALIX.Drayage.TallaVio.Mobile.Droid.Infrastructure.Logging;
using BRIRALIX.Drayage.TallaVio.Mobile.Model;
using ScanbotSDK.Xamarin.Android;
using Net.Doo.Snap;
using Net.Doo.Snap.Process;
using Net.Doo.Snap.Persistence.Cleanup;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Droid
{
    /// <summary>
    /// The ConfigurationChanges flags keep the activity alive through rotation, keyboard and mobile
    /// network code changes, so Forms is not rebuilt. SingleTop sends a notification tap to
    /// OnNewIntent of the running instance instead of starting a new one.
    /// </summary>
    [Activity(Label = "BRIRALIX INTERMODAL FLEET", Icon = "@drawable/icon", Theme = "@style/MyTheme.Splash", MainLauncher = true, ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.ScreenSize | ConfigChanges.KeyboardHidden | ConfigChanges.Mnc | ConfigChanges.Mcc | ConfigChanges.Keyboard, LaunchMode = LaunchMode.SingleTop)]
    public class MainActivity : FormsAppCompatActivity
    {
        /// <summary>
        /// Id of the channel that CreateNotificationChannel registers; it is internal so other
        /// classes in the assembly can reach it.
        /// </summary>
        internal static readonly string CHANNEL_ID = "ifleet_notification_channel";
        /// <summary>
        /// Set once during OnCreate by InitScanbotSDKDependencies.
        /// </summary>
        DocumentProcessor documentProcessor;
        Cleaner cleaner;
        const string TAG = "FirebaseNotificationService";

        protected override void OnCreate(Bundle savedInstanceState)
        {
            // A builder with no options turns on no VM checks, so the process runs with no
            // StrictMode VM penalties.
            StrictMode.SetVmPolicy(new StrictMode.VmPolicy.Builder().Build());

            // Registered before the try block so that exceptions escaping later, including during
            // start-up, are printed with their innermost cause. The handler catches its own
            // errors, such as a cast failure when ExceptionObject is not an Exception.
            AppDomain.CurrentDomain.UnhandledException += (sender, e) =>                 
            {
                try
                {
                    Exception exception = ((Exception)e.ExceptionObject).GetBaseException();
                    Console.WriteLine($@"**BRIRALIX.TallaVio**{exception?.ToString()}");
                }
                catch (Exception exception)
                {
                    Console.WriteLine($@"**BRIRALIX.TallaVio**{exception?.ToString()}");
                }
            };

            try
            {
                // The window feature and the theme have to be in place before base.OnCreate builds
                // the window. SetTheme swaps the splash theme named in the attribute for the main
                // theme.
                Window.RequestFeature(WindowFeatures.ActionBar);
                SetTheme(Resource.Style.MyTheme);
                FormsAppCompatActivity.ToolbarResource = Resource.Layout.Toolbar;
                base.OnCreate(savedInstanceState);

                Xamarin.Essentials.Platform.Init(this, savedInstanceState);

                // A device restriction against installing apps is the only signal used to turn
                // this mode on.
                UserManager userManager = (UserManager)GetSystemService(Context.UserService);
                if (userManager.HasUserRestriction(UserManager.DisallowInstallApps))
                    App.IsELDEnabled = true; // disable all wifi connection mode dependent functionality.

                // A zero timeout makes cached host lookups expire at once, so names are resolved
                // again instead of reusing an old address.
                System.Net.ServicePointManager.DnsRefreshTimeout = 0;

                Rg.Plugins.Popup.Popup.Init(this, savedInstanceState);
                // Forms must be initialised before the renderers below and before LoadApplication.
                Xamarin.Forms.Forms.Init(this, savedInstanceState);                
                ViewGesturesRenderer.Init();
                CachedImageRenderer.Init();
                // UserDialogs receives a factory rather than an activity, so each dialog looks up
                // the current Forms context when it is shown.
                UserDialogs.Init(() => (Activity)Xamarin.Forms.Forms.Context);
                CrashManager.Register(Xamarin.Forms.Forms.Context, "YOUR_HOCKEYAPP_APP_ID", new SmoothCrashManagerListener());
                MetricsManager.Register(this.Application, "YOUR_HOCKEYAPP_APP_ID");

                // The guard lets an activity recreated in the same process keep the logger that
                // already exists instead of making a second one.
                if (Logger.Current == null)
                    Logger.Init(new TallaVioLogger(new AndroidLogger(), new AndroidFolderProvider()));

                // After a crash in the previous session, the new log records the fact and also the
                // stack trace when one exists; the ?. operators cover missing crash details.
                if (CrashManager.DidCrashInLastSession())
                {
                    Logger.Current.LogError("TallaVio has recovered from a Crash");

                    if (!string.IsNullOrEmpty(CrashManager.LastCrashDetails?.ThrowableStackTrace))
                        Logger.Current.LogError("LastCrashDetails (StackTrace): " + CrashManager.LastCrashDetails?.ThrowableStackTrace);
                }

                IResolver resolver = new TinyIoCDependencyResolver();

                Appsee.Start("YOUR_APPSEE_API_KEY");

                // Runs before LoadApplication, so the Scanbot objects exist before any page
                // starts.
                InitScanbotSDKDependencies();

                LoadApplication(new App(resolver));

                // The return value is ignored here; an error the user cannot resolve finishes the
                // activity inside the call.
                IsPlayServicesAvailable();
                CreateNotificationChannel();
            }
            catch (Exception ex)
            {
                // A start-up exception is only printed and the activity stays open, possibly with
                // no Forms app loaded.
                System.Console.WriteLine("**BRIRALIX.TallaVio LAUNCH EXCEPTION**\n\n" + ex?.ToString());
            }
        }

        /// <summary>
        /// Because of SingleTop, a notification tap while this activity is on top delivers its
        /// intent here and not to OnCreate.
        /// </summary>
        protected override void OnNewIntent(Intent intent)
        {
            try
            {
                // Operation to be done when notification tap from system tray
                if (intent.Extras != null)
                {
                    // extract the extra-data in the Notification
                    var pushNotification = this.ProcessNotification(intent.Extras);
                    // Only an intent with a non-empty type extra counts as a notification; an
                    // intent without one causes no navigation.
                    if (pushNotification != null && !string.IsNullOrEmpty(pushNotification.type))
                    {
                        App.NavigateToPageAfterTappingOnPushNotification();
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        void CreateNotificationChannel()
        {
            if (Build.VERSION.SdkInt < BuildVersionCodes.O)
            {
                // Notification channels are new in API 26 (and not a part of the
                // support library). There is no need to create a notification
                // channel on older versions of Android.
                return;
            }

            var name = "FCM Notifications";
            var channelNotificationDescription = "Firebase Push Notification";
            // Registering a channel id that already exists does not create a duplicate, so calling
            // this on every OnCreate adds nothing new.
            var channel = new NotificationChannel(CHANNEL_ID, name, NotificationImportance.High)
            {
                Description = channelNotificationDescription
            };

            var notificationManager = (NotificationManager)GetSystemService(NotificationService);
            notificationManager.CreateNotificationChannel(channel);
        }

        /// <summary>
        /// Returns true only when Play Services reports Success. For any other code it returns
        /// false, and if the user cannot resolve that error the activity is also finished.
        /// </summary>
        public bool IsPlayServicesAvailable()
        {
            int resultCode = GoogleApiAvailability.Instance.IsGooglePlayServicesAvailable(this);
            if (resultCode != ConnectionResult.Success)
            {
                if (!GoogleApiAvailability.Instance.IsUserResolvableError(resultCode))
                {
                    Finish();
                }
                return false;
            }

            return true;
        }

        /// <summary>
        /// Copies the three extras into a model, and a missing key leaves its field as an empty
        /// string. The result is never null, and the extra "typeNotifId" goes into
        /// typeNotificationId.
        /// </summary>
        private PushNotificationModel ProcessNotification(Bundle extras)
        {
            string type = string.Empty;
            string subType = string.Empty;
            string typeNotifId = string.Empty;

            if (extras.ContainsKey("type"))
                type = extras.GetString("type");

            if (extras.ContainsKey("subType"))
                subType = extras.GetString("subType");

            if (extras.ContainsKey("typeNotifId"))
                typeNotifId = extras.GetString("typeNotifId");

            PushNotificationModel pushNotificationModel = new PushNotificationModel()
            {
                type = type,
                subType = subType,
                typeNotificationId = typeNotifId,
            };

            return pushNotificationModel;
        }

        /// <summary>
        /// Depends on SBSDK.Initialize, which MainApplication.OnCreate runs before any activity is
        /// created.
        /// </summary>
        void InitScanbotSDKDependencies()
        {
            var sdk = new Net.Doo.Snap.ScanbotSDK(this);
            documentProcessor = sdk.DocumentProcessor();
            cleaner = sdk.Cleaner();
        }

        /// <summary>
        /// The plugin sees every result first. Only the first permission's grant then picks between
        /// the OK and the failed handler, and an empty array, as on a cancelled request, counts as
        /// failed.
        /// </summary>
        public override void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Permission[] grantResults)
        {
            PermissionsImplementation.Current.OnRequestPermissionsResult(requestCode, permissions, grantResults);

            if (grantResults.Length > 0 && grantResults[0] == Permission.Granted)
                SettingPermissions.OKResultHandler(requestCode);
            else
                SettingPermissions.FailedResultHandler(requestCode);
        }
    }
}
