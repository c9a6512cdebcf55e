/*
 * The two connection states carried in messages: online and offline.
 */
namespace BRIRALIX.Drayage.TallaVio.Mobile.Message
{
    public enum Connection
    {
        OnLine,
        OffLine
    }
}
