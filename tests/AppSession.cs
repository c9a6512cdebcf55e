using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Input;
using BRIRALIX.Drayage.TallaVio.Mobile;
using BRIRALIX.Drayage.TallaVio.Mobile.Droid;
using BRIRALIX.Drayage.TallaVio.Mobile.Droid.Infrastructure;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity;
using BRIRALIX.Drayage.TallaVio.Mobile.Helpers;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Persistence.NoSQL;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.PersistentStorage;
using BRIRALIX.Drayage.TallaVio.Mobile.Pages;
using BRIRALIX.Drayage.TallaVio.Mobile.Pages.Dialog;
using Microsoft.Extensions.DependencyInjection;
using TallaVio.Server;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace TallaVio.Tests
{
    /// <summary>
    /// The app started the way stubs/Droid's Program starts it, its settings pointing at the
    /// in-process server, worked through the page on top: type into its entries, tap its buttons
    /// (run the commands they bind), wait for a page, read the alerts shown.
    /// </summary>
    public sealed class AppSession : IDisposable
    {
        public static readonly TimeSpan Timeout = TimeSpan.FromSeconds(30);

        private readonly int _shownBefore = FormsPlatform.Shown.Count;

        private AppSession(ServerFixture server)
        {
            Server = server;
            var config = new StreamReader(typeof(App).Assembly.GetManifestResourceStream("BRIRALIX.Drayage.TallaVio.Mobile.App.config")).ReadToEnd();
            // The service's address, and its port where the app probes that the service can be reached
            config = config.Replace("http://127.0.0.1:5080", server.Url).Replace("value=\"5080\"", $"value=\"{new Uri(server.Url).Port}\"");
            PCLAppConfig.ConfigurationManager.Initialise(new MemoryStream(System.Text.Encoding.UTF8.GetBytes(config)));
            App = Program.Start();
        }

        public ServerFixture Server { get; }

        public App App { get; private set; }

        public Driver Driver => Server.Seed.Drivers[0];

        /// <summary>
        /// The texts of the alerts and action sheets shown since this session started.
        /// </summary>
        public IReadOnlyList<string> Shown => FormsPlatform.Shown.Skip(_shownBefore).ToList();

        public static AppSession Start(ServerFixture server) => new AppSession(server);

        /// <summary>
        /// Closes the app, and lets the calls it had under way end as they would with the
        /// device's process, so that what a test stores next is not overwritten by them.
        /// </summary>
        public void Stop()
        {
            if (App == null)
                return;
            Program.Stop(App);
            App = null;
            // The app's popups close with it
            while (Rg.Plugins.Popup.Services.PopupNavigation.PopupStack.Count > 0)
                OnMain(() => Rg.Plugins.Popup.Services.PopupNavigation.PopAsync());
            Thread.Sleep(1000);
        }

        /// <summary>
        /// Closes the app (if it runs) and starts it again.
        /// </summary>
        public void Restart()
        {
            Stop();
            App = Program.Start();
        }

        public void Dispose() => Stop();

        /// <summary>
        /// Moves the stored session's expiration into the past, as time does, so that the next
        /// start shows Login.
        /// </summary>
        public static void ExpireSession() => new PersistentStorageManager().AddValue("Security.Expiration", DateTime.UtcNow.AddMinutes(-1));

        /// <summary>
        /// The page the driver sees: the top popup, else the top modal page, else the navigation's
        /// current page.
        /// </summary>
        public Page Top => OnMain(() => Rg.Plugins.Popup.Services.PopupNavigation.PopupStack.LastOrDefault() ?? App.MainPage.Navigation.ModalStack.LastOrDefault() ?? (App.MainPage as NavigationPage)?.CurrentPage ?? App.MainPage);

        public TPage WaitFor<TPage>() where TPage : Page => (TPage)WaitFor(typeof(TPage));

        /// <summary>
        /// Waits until one of the page types is on top, and returns that page.
        /// </summary>
        public Page WaitFor(params Type[] pageTypes)
        {
            var until = DateTime.UtcNow + Timeout;
            Page top;
            while (!pageTypes.Contains((top = Top)?.GetType()))
            {
                if (DateTime.UtcNow > until)
                    throw new TimeoutException($"Waited for {string.Join(" or ", pageTypes.Select(t => t.Name))}, {top?.GetType().Name} is shown; alerts: {string.Join(" | ", Shown)}");
                Thread.Sleep(50);
            }
            return top;
        }

        /// <summary>
        /// Types the text into the entry of the page on top that has this AutomationId.
        /// </summary>
        public void Enter(string automationId, string text) => OnMain(() => ((Entry)Find(automationId)).Text = text);

        /// <summary>
        /// Types the text into the entry as <see cref="Enter"/> does, focused first, and leaves it.
        /// </summary>
        public void EnterAndLeave(string automationId, string text) => OnMain(() =>
        {
            var entry = (IElementController)Find(automationId);
            entry.SetValueFromRenderer(VisualElement.IsFocusedPropertyKey, true);
            ((Entry)entry).Text = text;
            entry.SetValueFromRenderer(VisualElement.IsFocusedPropertyKey, false);
        });

        /// <summary>
        /// Taps the button (or gesture) of the page on top that has this AutomationId.
        /// </summary>
        public void Tap(string automationId) => OnMain(() => Tap(Find(automationId)));

        /// <summary>
        /// Taps the button (or gesture) with this AutomationId in the row of the page's list that
        /// shows the item, the row made as the list makes it.
        /// </summary>
        public void TapInRow<TItem>(Func<TItem, bool> item, string automationId) => OnMain(() => Tap(FindInRow(item, automationId)));

        /// <summary>
        /// The element with this AutomationId in the row of the page's list that shows the item,
        /// the row made as the list makes it.
        /// </summary>
        public VisualElement FindInRow<TItem>(Func<TItem, bool> item, string automationId) => OnMain(() =>
        {
            var row = Descendants(Top).OfType<ListView>().SelectMany(Rows).FirstOrDefault(cell => cell.BindingContext is TItem shown && item(shown))
                      ?? throw new InvalidOperationException($"{Top.GetType().Name} lists no such {typeof(TItem).Name}");
            return Descendants(row).OfType<VisualElement>().First(e => e.AutomationId == automationId);
        });

        /// <summary>
        /// Picks the item of the page's menu (its toolbar) with this text, once the page offers it.
        /// </summary>
        public void ChooseFromMenu(string text)
        {
            ToolbarItem item = null;
            WaitUntil(() => (item = OnMain(() => Top.ToolbarItems.FirstOrDefault(i => i.Text == text))) != null, "the menu item " + text);
            OnMain(() => ((IMenuItemController)item).Activate());
        }

        /// <summary>
        /// Waits for the first alert or action sheet shown since the session started.
        /// </summary>
        public string WaitForAlert()
        {
            var until = DateTime.UtcNow + Timeout;
            while (Shown.Count == 0)
            {
                if (DateTime.UtcNow > until)
                    throw new TimeoutException($"No alert came; {Top.GetType().Name} is shown");
                Thread.Sleep(50);
            }
            return Shown[0];
        }

        /// <summary>
        /// The text of the label of the page on top that has this AutomationId.
        /// </summary>
        public string TextOf(string automationId) => OnMain(() => ((Label)Find(automationId)).Text);

        public T ViewModel<T>() => OnMain(() => (T)Top.BindingContext);

        public Element Find(string automationId)
        {
            return OnMain(() => Descendants(Top).FirstOrDefault(e => (e as VisualElement)?.AutomationId == automationId))
                   ?? throw new InvalidOperationException($"{Top.GetType().Name} has no {automationId}");
        }

        /// <summary>
        /// Logs in as the driver (the first one unless told) from the Login page, accepting the
        /// terms and the permissions when asked, and waits for the main menu.
        /// </summary>
        public MainMenu LogIn(Driver driver = null)
        {
            driver = driver ?? Driver;
            WaitFor<Login>();
            Enter("LoginEntryUsername", driver.UserName);
            Enter("LoginEntryPassword", driver.Password);
            Tap("BtnLogin");
            if (WaitFor(typeof(AcceptTerms), typeof(ConfirmPermission), typeof(MainMenu)) is AcceptTerms)
                Tap("BtnAcceptTerms");
            if (WaitFor(typeof(ConfirmPermission), typeof(MainMenu)) is ConfirmPermission)
                Tap("acceptbutton");
            return WaitFor<MainMenu>();
        }

        public static T OnMain<T>(Func<T> function) => FormsPlatform.InvokeOnMainThread(function);

        /// <summary>
        /// Runs the command on the main thread, as a tap on what binds it does.
        /// </summary>
        public static void Run(ICommand command, object parameter = null) => OnMain(() => { command.Execute(parameter); return 0; });

        /// <summary>
        /// Waits until the condition holds (within the timeout, else <see cref="Timeout"/>).
        /// </summary>
        public static void WaitUntil(Func<bool> condition, string what, TimeSpan? timeout = null)
        {
            var until = DateTime.UtcNow + (timeout ?? Timeout);
            while (!condition())
            {
                if (DateTime.UtcNow > until)
                    throw new TimeoutException("Waited for " + what);
                Thread.Sleep(50);
            }
        }

        /// <summary>
        /// Waits until the condition, checked on the main thread, holds.
        /// </summary>
        public static void WaitUntilOnMain(Func<bool> condition, string what) => WaitUntil(() => OnMain(condition), what);

        private static void OnMain(Action action) => OnMain(() => { action(); return 0; });

        private static void Tap(Element element)
        {
            if (!((VisualElement)element).IsVisible)
                throw new InvalidOperationException(((VisualElement)element).AutomationId + " is hidden");
            if (element is Button button)
                button.Command.Execute(button.CommandParameter);
            else
                foreach (var tap in ((View)element).GestureRecognizers.OfType<TapGestureRecognizer>())
                    tap.SendTapped((View)element);
        }

        private static IEnumerable<Cell> Rows(ListView list)
        {
            var rows = ((ITemplatedItemsView<Cell>)list).TemplatedItems;
            var groups = list.IsGroupingEnabled ? Enumerable.Range(0, rows.Count).Select(rows.GetGroup) : new[] { rows };
            return groups.SelectMany(group => Enumerable.Range(0, group.Count).Select(i => group[i]));
        }

        private static IEnumerable<Element> Descendants(Element element)
        {
            return element.LogicalChildren.SelectMany(child => new[] { child }.Concat(Descendants(child)));
        }
    }

    /// <summary>
    /// The device the app runs on: its data folder (settings, local database, photos, position
    /// file) named by TALLAVIO_DATA, and what it holds.
    /// </summary>
    public static class TestDevice
    {
        public static string DataFolder => Environment.GetEnvironmentVariable("TALLAVIO_DATA");

        /// <summary>
        /// The GPS stand-in's position file.
        /// </summary>
        public static string PositionFile => Path.Combine(DataFolder, "position.txt");

        /// <summary>
        /// Makes the device a new one (a fresh data folder) and returns the folder it had.
        /// </summary>
        public static string UseNewDataFolder()
        {
            var had = DataFolder;
            UseDataFolder(Path.Combine(Path.GetTempPath(), "tallavio-tests-" + Guid.NewGuid().ToString("N")));
            return had;
        }

        public static void UseDataFolder(string folder)
        {
            Directory.CreateDirectory(folder);
            Environment.SetEnvironmentVariable("TALLAVIO_DATA", folder);
            AndroidPlatformFactory.SessionLazy?.Dispose();
            AndroidPlatformFactory.SessionLazy = null;
        }

        /// <summary>
        /// The moves the device holds, read as the app reads them.
        /// </summary>
        public static ReadOnGoingMove Moves => new ReadOnGoingMove(new MoveDetailRepository(new AndroidPlatformFactory()), null);

        /// <summary>
        /// Removes the moves and the queued tasks the device holds.
        /// </summary>
        public static void ClearMovesAndTasks()
        {
            Moves.RemoveAllMoves();
            var tasks = new TasksRepository(new AndroidPlatformFactory());
            foreach (var task in tasks.GetAll().ToList())
                tasks.Delete(task.TaskId);
        }
    }

    public static class ServerFixtureExtensions
    {
        public static Store Store(this ServerFixture server) => server.App.Services.GetRequiredService<Store>();

        /// <summary>
        /// The seed's move with this external id, as the server holds it now.
        /// </summary>
        public static BEMoveDetail Move(this ServerFixture server, string externalMoveId)
        {
            lock (server.Store())
                return server.Seed.Moves.Single(m => m.Detail.ExternalMoveId == externalMoveId).Detail;
        }
    }
}
