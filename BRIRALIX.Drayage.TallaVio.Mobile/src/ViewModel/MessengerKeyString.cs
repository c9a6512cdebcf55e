/*
 * Two constant message names, used as MessagingCenter keys when a token is subscribed to, or
 * unsubscribed from, the middle tier.
 */
namespace BRIRALIX.Drayage.TallaVio.Mobile.ViewModel
{
    /// <summary>
    /// MessagingCenter message names.
    /// </summary>
    public static class MessengerKeyString
    {
        public const string SUBSCRIBE_TOKEN = "SubscribeTokenToMiddleTier";
        public const string UN_SUBSCRIBE_TOKEN = "UnSubscribeTokenToMiddleTier";
    }
}
