/*
 * Runs a callback over and over in the background until cancelled. Its own CancellationTokenSource
 * base is the stop signal. The constructor starts the loop: run the callback on the thread pool,
 * wait the period, check for cancellation, repeat. Calling Cancel stops it at the next check or
 * during the wait.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.BackgroundTasks.Timing
{
    public class Timer : CancellationTokenSource
    {
        #region Constructors

        public Timer(Action callback, int millisecondsPeriod)
        {
            // The loop runs as a continuation of a zero delay. The task it returns is not stored,
            // so nothing waits on the loop or observes it.
            Task.Delay(0, Token)
                .ContinueWith(
                    async (t, s) =>
                    {
                        // Both outer catches swallow everything, so the loop's task ends without a
                        // fault.
                        try
                        {                                
                            while (!IsCancellationRequested)
                            {
                                Token.ThrowIfCancellationRequested();
                                try
                                {
                                    // Each run is awaited before the delay, so runs never overlap
                                    // and the gap counts from the end of a run. For example, a 200
                                    // ms callback with a 1000 ms period starts about every 1200
                                    // ms.
                                    await Task.Run(callback);
                                }
                                catch (Exception ex) when (!(ex is OperationCanceledException))
                                {
                                    // Callback failures other than cancellation are written to
                                    // debug output and the loop goes on, so one failing run does
                                    // not stop the timer.
                                    System.Diagnostics.Debug.WriteLine(ex);
                                }
                                // Cancelling the token ends this delay early with an
                                // OperationCanceledException, which the outer catch absorbs to end
                                // the loop.
                                await Task.Delay(millisecondsPeriod, Token).ConfigureAwait(false);
                            }
                        }
                        catch (OperationCanceledException)
                        { }
                        catch (Exception)
                        { }
                    },
                    new object(),
                    Token,
                    TaskContinuationOptions.OnlyOnRanToCompletion | TaskContinuationOptions.ExecuteSynchronously,
                    TaskScheduler.Current);
        }

        #endregion

        #region Cancellation

        protected override void Dispose(bool disposing)
        {
            if (!disposing)
                Cancel();

            base.Dispose(disposing);
        }

        #endregion
    }
}
