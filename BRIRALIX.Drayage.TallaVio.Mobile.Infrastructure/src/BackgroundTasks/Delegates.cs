/*
 * Declares two callback signatures, each taking one message object: a move refresh and a
 * store-and-forward message.
 */
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.PubSubEvents;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.BackgroundTasks
{
    public delegate void RefreshMoveDelegate (RefreshMoveMessage message);
    
    public delegate void StoreAndForwardDelegate(StoreAndFowardMessage messaage);

}
