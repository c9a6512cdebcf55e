/*
 * Wraps TaskManager.Current's Block and Unblock in a disposable scope. Construction blocks and
 * Dispose unblocks, so a using block keeps the two paired even when an exception is thrown.
 */
using System;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.BackgroundTasks
{
    public class TaskManagerBlocker : IDisposable
    {
        public TaskManagerBlocker()
        {
            TaskManager.Current.Block();
        }

        #region IDisposable implementation

        public void Dispose()
        {
            TaskManager.Current.Unblock();
        }

        #endregion

        public static TaskManagerBlocker Block()
        {
            return new TaskManagerBlocker();
        }
    }
}
