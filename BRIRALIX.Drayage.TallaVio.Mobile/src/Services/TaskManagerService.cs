using System;
using System.Threading;
using System.Threading.Tasks;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.BackgroundTasks;
using TELDEVIA.Xamarin.Forms.Logging.Abstract;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Services
{
    /// <summary>
    /// class to excute every 60 seconds sentTask on TaskManager; 
    /// </summary>
    public class TaskManagerService : ITaskManagerService
    {
        private readonly ILogger _logger;
        public static bool inProcessTaskManagerService = false;
        /// <summary>
        /// Static, so every instance shares one source: Start reuses it while it exists and Stop on
        /// any instance cancels the loop started by another.
        /// </summary>
        private static CancellationTokenSource _cancellationTokenSource;
        public TaskManagerService(ILogger logger)
        {
            _logger = logger;
        }


        /// <summary>
        /// Runs queued tasks, then waits 60 seconds, until Stop or an error. The work is awaited
        /// before the delay starts, so runs never overlap.
        /// </summary>
        public void Start()
        {
            try
            {

                // A second Start while the source exists reuses it and launches another loop on
                // the same token.
                if (_cancellationTokenSource == null)
                {
                    _cancellationTokenSource = new CancellationTokenSource();
                }

                CancellationToken token = _cancellationTokenSource.Token;
                CancellationTokenSource source = _cancellationTokenSource;

                Task.Run(async () =>
                {
                    try
                    {
                        while (!token.IsCancellationRequested)
                        {
                            //Utilize the CancellationToken.ThrowIfCancellationRequested() -method.
                            //It throws an OperationCanceledException when called if the token is cancelled.
                            //Otherwise, it does nothing.
                            token.ThrowIfCancellationRequested();

                            //Execute Task
                            TaskManager.Current.ExecuteTasks(_cancellationTokenSource.Token).Wait();

                            await Task.Delay(TimeSpan.FromSeconds(60), token);
                        }
                    }
                    catch (TaskCanceledException ex)
                    {
                        // Stop cancels the 60 second delay and the loop ends here, often still
                        // inside Cancel: the finally may dispose and clear the source first.
                        _logger.LogInfo($"TaskManager was cancelled:{ex}");
                    }
                    catch (Exception ex)
                    {
                        _logger.LogInfo($"TaskManagerServie - {ex}");
                        if (_cancellationTokenSource != null)
                        {
                            // Any other error cancels the source so that everything sharing its
                            // token stops too; the loop is not restarted here.
                            _cancellationTokenSource.Cancel();
                        }
                    }
                    finally
                    {
                        if (Interlocked.CompareExchange(ref _cancellationTokenSource, null, source) == source)
                        {
                            // The loop ends either way, so its own source is dropped if it is still
                            // the shared one, and the next Start creates a new one.
                            source.Dispose();
                        }
                        inProcessTaskManagerService = false;
                    }


                }, _cancellationTokenSource.Token);
            }
            catch (Exception ex)
            {
                _logger.LogInfo(ex.ToString());
            }
        }

        public void Stop()
        {

            if (_cancellationTokenSource != null)
            {
                _cancellationTokenSource.Cancel();
                _cancellationTokenSource?.Dispose();
                _cancellationTokenSource = null;
            }
            inProcessTaskManagerService = false;
        }
    }
}
