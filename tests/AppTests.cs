using BRIRALIX.Drayage.TallaVio.Mobile.Helpers;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.PersistentStorage;
using Xunit;

namespace TallaVio.Tests
{
    public class AppTests
    {
        /// <summary>
        /// The language job rests on this: the language chosen on the login tabs is the one a
        /// later start (a new LocalizationConfig on the same storage) comes up with.
        /// </summary>
        [Fact]
        public void LocalizationConfigKeepsTheChosenLanguageAcrossANewInstance()
        {
            var chosen = new LocalizationConfig(new PersistentStorageManager());
            chosen.InitLanguage();

            chosen.SelectedLanguage = 1;
            var restarted = new LocalizationConfig(new PersistentStorageManager());
            restarted.InitLanguage();
            Assert.Equal(1, restarted.SelectedLanguage);
            Assert.Equal("es", restarted.GetCurrentCulture());

            restarted.SelectedLanguage = 0;
            var restartedAgain = new LocalizationConfig(new PersistentStorageManager());
            restartedAgain.InitLanguage();
            Assert.Equal(0, restartedAgain.SelectedLanguage);
            Assert.Equal("en", restartedAgain.GetCurrentCulture());
        }
    }
}
