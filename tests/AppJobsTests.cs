using System;
using BRIRALIX.Drayage.TallaVio.Mobile.CustomControls;
using BRIRALIX.Drayage.TallaVio.Mobile.Droid.Infrastructure;
using BRIRALIX.Drayage.TallaVio.Mobile.Helpers;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Persistence.NoSQL;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.PersistentStorage;
using BRIRALIX.Drayage.TallaVio.Mobile.Pages;
using BRIRALIX.Drayage.TallaVio.Mobile.Pages.Dialog;
using BRIRALIX.Drayage.TallaVio.Mobile.Resources.Strings;
using Xamarin.Forms;
using Xunit;

namespace TallaVio.Tests
{
    /// <summary>
    /// The app started as stubs/Droid starts it, against the back end's stand-in,
    /// worked through its pages.
    /// </summary>
    public class AppJobsTests : IClassFixture<ServerFixture>
    {
        private readonly ServerFixture _server;

        public AppJobsTests(ServerFixture server)
        {
            _server = server;
            AppSession.ExpireSession();
        }

        /// <summary>
        /// The first driver logs in, accepts the terms (and the permissions, if asked)
        /// and reaches the main menu.
        /// </summary>
        [Fact]
        public void LogInReachesTheMainMenu()
        {
            using (var session = AppSession.Start(_server))
            {
                session.LogIn();

                Assert.DoesNotContain(session.Shown, alert => alert.StartsWith(AppResources.error));
                var storage = new PersistentStorageManager();
                Assert.True(storage.ReadValue<bool>("userAcceptedTerms"));
                Assert.True(storage.ReadValue<DateTime>("Security.Expiration") > DateTime.UtcNow);
            }
        }

        /// <summary>
        /// A wrong password shows the error alert and stays on Login, with no session stored.
        /// </summary>
        [Fact]
        public void AWrongPasswordShowsTheErrorAndStaysOnLogin()
        {
            using (var session = AppSession.Start(_server))
            {
                // The second driver, whom no test logs in, is always asked for the terms first
                var driver = _server.Seed.Drivers[1];
                session.WaitFor<Login>();
                session.Enter("LoginEntryUsername", driver.UserName);
                session.Enter("LoginEntryPassword", driver.Password + "x");
                session.Tap("BtnLogin");
                session.WaitFor<AcceptTerms>();
                session.Tap("BtnAcceptTerms");

                Assert.Equal($"{AppResources.error}: {AppResources.invalid_grant_message}", session.WaitForAlert());
                session.WaitFor<Login>();
                Assert.True(new PersistentStorageManager().ReadValue<DateTime>("Security.Expiration") < DateTime.UtcNow);
            }
        }

        /// <summary>
        /// An empty or too short user name is refused by the page's own checks, before any call.
        /// </summary>
        [Fact]
        public void AnEmptyOrShortUserNameIsRefused()
        {
            using (var session = AppSession.Start(_server))
            {
                session.WaitFor<Login>();
                session.Enter("LoginEntryUsername", "");
                session.Enter("LoginEntryPassword", session.Driver.Password);
                session.Tap("BtnLogin");

                Assert.Equal($"{AppResources.error}: {string.Format(AppResources.mandatory_fields, "")}", session.WaitForAlert());
                Assert.IsType<Login>(session.Top);

                session.Enter("LoginEntryUsername", "K31");
                session.Tap("BtnLogin");

                AppSession.WaitUntil(() => session.Shown.Count == 2, "the second alert");
                Assert.Equal($"{AppResources.act_login_title_login}: {string.Format(AppResources.field_length_min, AppResources.act_login_hint_username, 4)}", session.Shown[1]);
                Assert.Contains("4", session.Shown[1]);
                Assert.IsType<Login>(session.Top);
            }
        }

        /// <summary>
        /// Started again with an unexpired session the app opens the main menu; once the
        /// session's expiration has passed it opens Login, with the password of a driver who
        /// chose "remember me" on the device's first log-in filled in.
        /// </summary>
        [Fact]
        public void RestartWithAValidSessionOpensTheMainMenu()
        {
            new UserRepository(new AndroidPlatformFactory()).Delete("UserName");
            using (var session = AppSession.Start(_server))
            {
                session.WaitFor<Login>();
                session.Tap("RememberMeButton");
                session.LogIn();

                session.Restart();
                session.WaitFor<MainMenu>();

                session.Stop();
                AppSession.ExpireSession();
                session.Restart();
                session.WaitFor<Login>();
                Assert.Equal(session.Driver.Password, AppSession.OnMain(() => ((Entry)session.Find("LoginEntryPassword")).Text));
            }
        }

        /// <summary>
        /// The language tab on Login switches the texts to Spanish and back to English.
        /// </summary>
        [Fact]
        public void TheLanguageTabShowsTheSpanishTexts()
        {
            using (var session = AppSession.Start(_server))
            {
                session.WaitFor<Login>();
                Assert.Equal("Remember me", session.TextOf("RememberMeText"));
                try
                {
                    var tabs = (TabControl)session.Find("LocalizationTabControl");
                    session.Tap("TabRightText");

                    Assert.Equal("Recordarme", session.TextOf("RememberMeText"));
                    Assert.Equal("Inglés", session.TextOf("TabLeftText"));
                    Assert.Equal("Español", session.TextOf("TabRightText"));
                    Assert.Equal(TabSelected.RightTab, AppSession.OnMain(() => tabs.SelectedTab));

                    session.Tap("TabLeftText");

                    Assert.Equal("Remember me", session.TextOf("RememberMeText"));
                    Assert.Equal(TabSelected.LeftTab, AppSession.OnMain(() => tabs.SelectedTab));
                }
                finally
                {
                    // The choice is kept across starts; the other tests read English texts.
                    new LocalizationConfig(new PersistentStorageManager()).SelectedLanguage = 0;
                }
            }
        }
    }
}
