// Stand-in for the Xamarin.Forms Android platform (what Forms.Init sets up on a device): the
// platform services that Device, DependencyService and MessagingCenter need, with one main thread
// of its own, and the device services the shared code asks DependencyService for.
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using BRIRALIX.Drayage.TallaVio.Mobile.DependencyServices;
using BRIRALIX.Drayage.TallaVio.Mobile.Droid.DependencyServices;
using BRIRALIX.Drayage.TallaVio.Mobile.Droid.Helpers;
using BRIRALIX.Drayage.TallaVio.Mobile.Helpers;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.AppseeService;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Helpers;
using BRIRALIX.Drayage.TallaVio.Mobile.Services;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Droid
{
    public class FormsPlatform : IPlatformServices, ISystemResourcesProvider
    {
        private static readonly object InitLock = new object();
        private static FormsPlatform _current;
        private readonly BlockingCollection<Action> _mainQueue = new BlockingCollection<Action>();
        private readonly Thread _mainThread;

        private FormsPlatform()
        {
            _mainThread = new Thread(RunMainLoop) { IsBackground = true, Name = "Main" };
            _mainThread.Start();
        }

        /// <summary>
        /// Sets the platform up once, as Forms.Init does on the device.
        /// </summary>
        public static void Init()
        {
            lock (InitLock)
            {
                if (_current != null)
                {
                    return;
                }
                _current = new FormsPlatform();
                Device.PlatformServices = _current;
                DependencyService.RegisterSingleton<ISystemResourcesProvider>(_current);
                DependencyService.RegisterSingleton<IDeviceSettingsService>(new DeviceSettingsService());
                DependencyService.RegisterSingleton<IAppseeService>(new AppseeService());
                DependencyService.RegisterSingleton<ILocalize>(new Localize());
                DependencyService.RegisterSingleton<IDocumentService>(new DocumentService());
                DependencyService.RegisterSingleton<IPrintService>(new AndroidPrintService());
                DependencyService.RegisterSingleton<IScanbotSdkFeatureService>(new ScanbotSdkFeatureService());
            }
        }

        /// <summary>
        /// The texts of the alerts and action sheets shown, latest last.
        /// </summary>
        public static ConcurrentQueue<string> Shown { get; } = new ConcurrentQueue<string>();

        /// <summary>
        /// Answers a tester has given ahead: "accept", "cancel", or an action sheet's button.
        /// Without one the alert is accepted and the action sheet's first button is taken.
        /// </summary>
        public static ConcurrentQueue<string> Answers { get; } = new ConcurrentQueue<string>();

        /// <summary>
        /// Shows the application as the device's screen would: each page that comes up is enabled
        /// on the platform and named, and its alerts and action sheets are answered.
        /// </summary>
        public static void Show(Application application)
        {
            Page appeared = null;
            // The device's renderers tell the page that comes on top it appears, and the one it
            // covers or replaces that it disappears.
            void Appear()
            {
                var top = Top(application);
                if (top != appeared)
                {
                    appeared?.SendDisappearing();
                    (appeared = top)?.SendAppearing();
                }
            }
            application.PropertyChanged += (sender, e) =>
            {
                if (e.PropertyName == nameof(Application.MainPage))
                {
                    ShowPage(application.MainPage);
                    if (application.MainPage is NavigationPage navigation)
                    {
                        navigation.Pushed += (s, a) => Appear();
                        navigation.Popped += (s, a) => Appear();
                        navigation.PoppedToRoot += (s, a) => Appear();
                    }
                    Appear();
                }
            };
            application.DescendantAdded += (sender, e) => ShowPage(e.Element as Page);
            application.DescendantRemoved += (sender, e) =>
            {
                if (e.Element is Page page)
                {
                    Console.WriteLine($"Page closed: {page.GetType().Name}");
                }
            };
            application.ModalPushed += (sender, e) =>
            {
                ShowPage(e.Modal);
                Appear();
            };
            application.ModalPopped += (sender, e) => Appear();
            MessagingCenter.Subscribe<Page, AlertArguments>(application, Page.AlertSignalName, (page, alert) =>
            {
                Shown.Enqueue($"{alert.Title}: {alert.Message}");
                var accepted = !Answers.TryDequeue(out var answer) || answer != "cancel";
                Console.WriteLine($"Alert: {alert.Title}: {alert.Message} -> {(accepted ? alert.Accept ?? alert.Cancel : alert.Cancel)}");
                alert.SetResult(accepted);
            });
            MessagingCenter.Subscribe<Page, ActionSheetArguments>(application, Page.ActionSheetSignalName, (page, sheet) =>
            {
                Shown.Enqueue(sheet.Title);
                var choice = Answers.TryDequeue(out var answer) ? answer : sheet.Buttons.FirstOrDefault() ?? sheet.Cancel;
                Console.WriteLine($"Choose: {sheet.Title} [{string.Join(", ", sheet.Buttons)}] -> {choice}");
                sheet.SetResult(choice);
            });
            ShowPage(application.MainPage);
        }

        /// <summary>
        /// Stops showing the application, as the device does when its activity pauses: the page
        /// shown is told it disappears, and its alerts and action sheets are no longer answered here.
        /// </summary>
        public static void Hide(Application application)
        {
            Top(application)?.SendDisappearing();
            MessagingCenter.Unsubscribe<Page, AlertArguments>(application, Page.AlertSignalName);
            MessagingCenter.Unsubscribe<Page, ActionSheetArguments>(application, Page.ActionSheetSignalName);
        }

        private static Page Top(Application application)
        {
            return application.MainPage?.Navigation.ModalStack.LastOrDefault() ?? (application.MainPage as NavigationPage)?.CurrentPage ?? application.MainPage;
        }

        private static void ShowPage(Page page)
        {
            if (page == null || page.IsPlatformEnabled)
            {
                return;
            }
            page.IsPlatformEnabled = true;
            foreach (var child in page.LogicalChildren.OfType<Page>())
            {
                ShowPage(child);
            }
            Console.WriteLine($"Page: {page.GetType().Name}");
        }

        /// <summary>
        /// Runs the function on the main thread and waits for its result.
        /// </summary>
        public static T InvokeOnMainThread<T>(Func<T> function)
        {
            var done = new TaskCompletionSource<T>();
            _current.BeginInvokeOnMainThread(() =>
            {
                try
                {
                    done.SetResult(function());
                }
                catch (Exception e)
                {
                    done.SetException(e);
                }
            });
            return done.Task.GetAwaiter().GetResult();
        }

        private void RunMainLoop()
        {
            SynchronizationContext.SetSynchronizationContext(new MainThreadContext(this));
            foreach (var action in _mainQueue.GetConsumingEnumerable())
            {
                try
                {
                    action();
                }
                catch (Exception e)
                {
                    Console.Error.WriteLine(e);
                }
            }
        }

        private class MainThreadContext : SynchronizationContext
        {
            private readonly FormsPlatform _platform;

            public MainThreadContext(FormsPlatform platform)
            {
                _platform = platform;
            }

            public override void Post(SendOrPostCallback d, object state) => _platform.BeginInvokeOnMainThread(() => d(state));
        }

        public bool IsInvokeRequired => Thread.CurrentThread != _mainThread;

        /// <summary>
        /// The theme is always Light here, unlike Xamarin.Forms on Android, which reports the
        /// device's light or dark setting.
        /// </summary>
        public OSAppTheme RequestedTheme => OSAppTheme.Light;

        public string RuntimePlatform => Device.Android;

        /// <summary>
        /// When called on the main thread, the action runs at once, before this call returns;
        /// Xamarin.Forms on Android always posts it to the main looper to run later.
        /// </summary>
        public void BeginInvokeOnMainThread(Action action)
        {
            if (IsInvokeRequired)
            {
                _mainQueue.Add(action);
            }
            else
            {
                action();
            }
        }

        public void StartTimer(TimeSpan interval, Func<bool> callback)
        {
            Timer timer = null;
            timer = new Timer(_ => BeginInvokeOnMainThread(() =>
            {
                if (!callback())
                {
                    timer.Dispose();
                }
            }), null, interval, interval);
        }

        /// <summary>
        /// Throws, unlike Xamarin.Forms on Android, which hands back a ticker that drives
        /// animations, so any Forms animation fails here.
        /// </summary>
        public Ticker CreateTicker() => throw new NotSupportedException("No animations without a screen");

        public Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies();

        public string GetHash(string input) => GetMD5Hash(input);

        public string GetMD5Hash(string input) => Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes(input)));

        /// <summary>
        /// Every named size gives 14 here; Xamarin.Forms on Android gives a different size for each
        /// name, such as Micro, Small or Large.
        /// </summary>
        public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes) => 14;

        /// <summary>
        /// Every name gives Color.Default here, unlike Xamarin.Forms on Android, which looks up the
        /// platform's named colours.
        /// </summary>
        public Color GetNamedColor(string name) => Color.Default;

        public async Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken)
        {
            using (var client = new HttpClient())
            {
                return new MemoryStream(await client.GetByteArrayAsync(uri, cancellationToken));
            }
        }

        /// <summary>
        /// Throws, unlike Xamarin.Forms on Android, which hands back the app's isolated storage.
        /// </summary>
        public IIsolatedStorageFile GetUserStoreForApplication() => throw new NotSupportedException();

        /// <summary>
        /// Only prints the address; Xamarin.Forms on Android starts an activity to open it.
        /// </summary>
        public void OpenUriAction(Uri uri) => Console.WriteLine($"Open: {uri}");

        public void QuitApplication() => Environment.Exit(0);

        /// <summary>
        /// Every view measures 100 by 40 whatever the constraints; Xamarin.Forms on Android
        /// measures the native control.
        /// </summary>
        public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint) => new SizeRequest(new Size(100, 40));

        /// <summary>
        /// An empty dictionary here, so the Device.Styles entries that Xamarin.Forms on Android
        /// fills from the platform's text styles are missing.
        /// </summary>
        public IResourceDictionary GetSystemResources() => new ResourceDictionary();
    }
}
