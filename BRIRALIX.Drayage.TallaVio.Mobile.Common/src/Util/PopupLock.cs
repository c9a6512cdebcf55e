/*
 * Lets code await a popup closing: awaiting PopupClosedTask waits until something completes the
 * public TaskCompletionSource, for example by calling SetResult.
 */
using System.Threading.Tasks;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Common.Util
{
    public class PopupLock {
        public TaskCompletionSource<bool> TaskCompletionSource;

        public PopupLock() {
            TaskCompletionSource = new TaskCompletionSource<bool>();
        }

        public Task PopupClosedTask {
            get { return TaskCompletionSource.Task; }
        }
    }
}
