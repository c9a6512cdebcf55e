/*
 * Carries a culture name as a message payload; Name is a fixed identifier for the message.
 */
namespace BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Localization
{
    public sealed class CultureChangedMessage
    {
        public const string Name = "CultureChangedMessage";

        public CultureChangedMessage(string culture)
        {
            Culture = culture;
        }

        public string Culture { get; set; }
    }
}
