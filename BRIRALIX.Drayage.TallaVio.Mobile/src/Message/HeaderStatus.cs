/*
 * The three header states carried in messages: process, on route and off route.
 */
namespace BRIRALIX.Drayage.TallaVio.Mobile.Message
{
    public enum HeaderStatus
    {
        Process,
        OnRoute,
        OffRoute
    }
}
