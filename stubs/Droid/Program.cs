// The program's start on this machine, standing in for the Android head's MainActivity.OnCreate:
// the platform, the logger, the composition root and the app, then it shows which page is up and
// keeps running until stopped. The push service hands over its device token first (PushNotifications).
using System;
using System.Threading;
using BRIRALIX.Drayage.TallaVio.Mobile.Droid.DependencyInjection;
using BRIRALIX.Drayage.TallaVio.Mobile.Droid.Infrastructure;
using BRIRALIX.Drayage.TallaVio.Mobile.Droid.Infrastructure.Logging;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Infrastructure;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Logging;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.MainService;
using TELDEVIA.Xamarin.Forms.Mvvm.Bootstraping;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Droid
{
    public static class Program
    {
        private static IResolver _resolver;

        public static void Main(string[] args)
        {
            Start();
            Thread.Sleep(Timeout.Infinite);
        }

        /// <summary>
        /// Starts the app on the platform's main thread, as the device does, and returns it.
        /// </summary>
        public static App Start()
        {
            FormsPlatform.Init();
            return FormsPlatform.InvokeOnMainThread(() =>
            {
                if (Logger.Current == null)
                {
                    Logger.Init(new TallaVioLogger(new AndroidLogger(), new AndroidFolderProvider()));
                }
                PushNotifications.OnTokenRefresh();
                IResolver resolver = _resolver = new TinyIoCDependencyResolver();
                var app = new App(resolver);
                FormsPlatform.Show(app);
                app.SendStart();
                return app;
            });
        }

        /// <summary>
        /// Closes the app as the device does: it is sent to sleep, no longer shown, and its
        /// background services end with it.
        /// </summary>
        public static void Stop(App app)
        {
            FormsPlatform.InvokeOnMainThread(() =>
            {
                app.SendSleep();
                FormsPlatform.Hide(app);
                _resolver.Resolve<IMainTaskManagerService>().StopMainTaskManagerService();
                return app;
            });
        }
    }
}
