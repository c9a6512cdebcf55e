namespace BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.PubSubEvents
{
    /// <summary>
    /// Tells that the store-and-forward queue changed.
    /// </summary>
    public sealed class StoreAndFowardMessage
    {
        public const string Name = "StoreAndFoward";

        public static StoreAndFowardMessage Empty => new StoreAndFowardMessage();
    }
}
