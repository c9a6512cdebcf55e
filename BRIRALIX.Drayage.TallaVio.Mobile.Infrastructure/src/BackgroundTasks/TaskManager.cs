/*
 * Runs server-bound task definitions either right away or through a store-and-forward queue that
 * is persisted and replayed in registration order. A static ConcurrentQueue mirrors the
 * uncompleted tasks in the tasks repository. InitTaskQueue rebuilds it at startup,
 * RegisterStoreAndForward appends to both stores, and ExecuteTasks works through the head one task
 * at a time, deleting from both on success or discard. The instance flag _isExecutingTask is a
 * busy gate shared by the execute methods, Block/Unblock and cleanup; waiters poll it every 300 ms
 * rather than taking a lock. A failed move task can put that move and its trip partners in error
 * state and raise RefreshMove, and a 401 triggers a background re-login.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TELDEVIA.Xamarin.Forms.Logging.Abstract;
using BRIRALIX.Drayage.TallaVio.Mobile.Common;
using BRIRALIX.Drayage.TallaVio.Mobile.Common.Constants;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.AppseeService;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.BackgroundTasks.Timing;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Helpers;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Move;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Persistence.NoSQL.Abstract;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.PubSubEvents;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity.Constant;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity.Tasks.Abstract;

using Xamarin.Forms;
using System.IO;
using BRIRALIX.Drayage.TallaVio.Mobile.Common.Messages;
using TELDEVIA.Xamarin.Forms.Persistence.Storage;
using BRIRALIX.Drayage.TallaVio.Mobile.Common.Helpers;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.BackgroundTasks
{
	/// <summary>
	/// InitTaskManager stores one instance in Current. The queue, lock and remembered login task
	/// are static and shared, while the busy flag belongs to each instance.
	/// </summary>
	public sealed class TaskManager
	{
        public const string SHARE_EVENT_IS_BLOCKED = "IsBlocked";
        public const string SHARE_TASK_MANAGER_EVENT_DATE = "Date";
        public const string DATE_FORMAT = "yyyyMMdd HH:mm:ss";
        public const string TaskManagerBlockedEventName = "TaskManager got blocked";
		readonly ILogger _logger;
        readonly TaskRunnerFactory _runnerFactory;
        readonly ITasksRepository _tasksRepository;
		/// <summary>
		/// Busy gate. It is true while a direct task runs, while a queue pass holds it, or between
		/// Block and Unblock. Every path that sets it must clear it, because waiters keep polling
		/// until it is false and have no timeout.
		/// </summary>
		public volatile bool _isExecutingTask;        
        /// <summary>
        /// In-memory mirror of the uncompleted repository tasks, oldest RegisteredDate first. It is
        /// static, so all instances share it. Several methods replace the whole queue instead of
        /// editing it.
        /// </summary>
        static ConcurrentQueue<TaskDefinition> _pendentTasks = new ConcurrentQueue<TaskDefinition>();
        /// <summary>
        /// Taken by the queue rebuilds and bulk removals. ExecuteTasks and RegisterStoreAndForward
        /// change the queue without taking it.
        /// </summary>
        static volatile object _lock = new object();
        /// <summary>
        /// Last login task passed through ExecuteTaskAsync or ExecuteTaskEquipmentValidationAsync,
        /// kept whether that login succeeded or failed. AutoLoginCheckForInProgress replays it.
        /// While it is null, auto-login does nothing.
        /// </summary>
        static TaskDefinition loginTask = null;
        private readonly TELDEVIA.Xamarin.Forms.Persistence.Storage.IPersistentStorageManager _persistentStorageManager;
        /// <summary>
        /// Raised with an empty message after each queue-pass attempt and after each registration,
        /// so listeners can re-read the queue.
        /// </summary>
        public event StoreAndForwardDelegate QueueUpdated;

        void OnQueueUpdated(
			StoreAndFowardMessage messaage)
        {
            QueueUpdated?.Invoke(messaage);
        }
        /// <summary>
        /// Raised with the move ids just put in error, or with an empty list at the end of a pass
        /// that follows a trip removal.
        /// </summary>
        public event RefreshMoveDelegate RefreshMove;

        void OnRefreshMove(
            RefreshMoveMessage message)
        {
            RefreshMove?.Invoke(message);
        }

        /// <summary>
        /// Reads the field on each call. An enumerable obtained earlier keeps pointing at the old
        /// queue once a rebuild replaces the field.
        /// </summary>
        public IEnumerable<TaskDefinition> TasksQueue { get => _pendentTasks.AsEnumerable(); }

        public bool IsExecuting
        {
            get { return this._isExecutingTask; }
        }

        public TaskManager(TELDEVIA.Xamarin.Forms.Persistence.Storage.IPersistentStorageManager persistentStorageManager, ITasksRepository tasksRepository, TaskRunnerFactory runnerFactory, ILogger logger, IReadMove readMove)
		{
            _tasksRepository = tasksRepository;
            _runnerFactory = runnerFactory;
            _logger = logger;
            _persistentStorageManager = persistentStorageManager;
            _readMove = readMove;
        }

        public int PendentTasksCount
        {
            get { return _pendentTasks.Count; }
        }

        /// <summary>
        /// Set by InitTaskManager.
        /// </summary>
        public static TaskManager Current { get; private set; }
        private Timing.Timer SnapTimer;
        readonly IReadMove _readMove;
        /// <summary>
        /// Set by RemovePendentTaskForTrippedMove. At the end of a pass, ExecuteTasks consumes it
        /// by sending one refresh and clearing it.
        /// </summary>
        public static bool IsRefreshMovePending = false;

        /// <summary>
        /// Persisted count of queued GeoPingRecord tasks, so it survives restarts.
        /// RegisterStoreAndForward raises it and refuses new geo pings once it reaches 20.
        /// ExecuteTasks lowers it when a geo ping succeeds.
        /// </summary>
        public int NumberOfGeoPingRequestInQueue
        {
            get
            {
                return _persistentStorageManager.ReadValue<int>("NumberOfGeoPingRequestInQueueKey");
            }
            set
            {
                _persistentStorageManager.AddValue<int>("NumberOfGeoPingRequestInQueueKey", value);
            }
        }

        /// <summary>
        /// Rebuilds the queue from the repository's uncompleted tasks, oldest first. On any failure
        /// the queue is reset to empty, and the error is logged and recorded. An ArgumentException,
        /// or the specific read error below, is also reported as a corrupt repository through
        /// DeleteTaskRepoFileCorrupted.
        /// </summary>
        public void InitTaskQueue()
        {
            string errorMessage = string.Empty;
            lock (_lock)
            {
                try
                {
                    _pendentTasks = new ConcurrentQueue<TaskDefinition>(_tasksRepository.FindAll(x => !x.Completed).OrderBy(x => x.RegisteredDate));
                }
                catch (ArgumentException argEx)
                {
                    errorMessage = $"InitTaskQueue ArgException: Clear Taskrepo - {argEx}";
                    DeleteTaskRepoFileCorrupted(errorMessage);
                }
                catch (Exception ex)
                {
                    errorMessage = $"InitTaskQueue Exception: - {ex}";
                    // Only this exception text is taken as a corrupt repository file. Other
                    // exceptions just leave the queue empty for now.
                    if ($"{ex}".Contains("Read past end of current container context"))
                    {
                        DeleteTaskRepoFileCorrupted(errorMessage);
                    }                    
                }
                finally
                {
                    // errorMessage is still empty only when the load succeeded. Any caught
                    // exception replaces whatever queue the field held with an empty one.
                    if (!string.Empty.Equals(errorMessage))
                    {
                        _logger.LogError(errorMessage);
                        _pendentTasks = new ConcurrentQueue<TaskDefinition>();
                        DependencyService.Get<IAppseeService>().RecordEvent("EXCEPTION: " + errorMessage);
                    }
                }
            }
        }


        /// <summary>
        /// Deletes nothing by itself. It shows a restart alert on the main thread and sends a
        /// DatabaseError message with the collection set to TasksRepo.
        /// </summary>
        private void DeleteTaskRepoFileCorrupted(string msg)
        {
            Device.BeginInvokeOnMainThread(async () =>
            {
                await Application.Current.MainPage.DisplayAlert("Error",
                             "App has encountered an error. Please restart the app", "Accept");
            });
            DataBaseErrorMessage databaseErrorMessage = DataBaseErrorMessage.Instance;
            databaseErrorMessage.CollectionFile = "TasksRepo";
            MessagingCenter.Send<DataBaseErrorMessage>(databaseErrorMessage, "DatabaseError");
        }
		
        public Task<BEResult> ExecuteTaskAsync(TaskDefinition task) => ExecuteTaskAsync<BEResult>(task);

        /// <summary>
        /// Runs one task immediately, bypassing the queue, once the busy flag is free, and holds
        /// the flag while it runs. A runner failure is logged and comes back as a TR with Result 99
        /// and the exception message. The cast gives null if the runner returns a result of another
        /// type.
        /// </summary>
        public async Task<TR> ExecuteTaskAsync<TR>(TaskDefinition task) where TR : BEResult, new()
        {
            // Polls every 300 ms until the holder clears the flag. There is no timeout.
            while (_isExecutingTask)
            {
                await Task.Delay(300);
            }
            _isExecutingTask = true;
            try
            {
                var runner = _runnerFactory.GetRunnerByType(task.TaskType);
                var result = await runner.Execute(task);
                return result as TR;
            }
            catch (Exception ex)
            {
                // Connectivity errors and 401 responses are logged by message only. Other errors
                // also log the full exception and the serialized task.
                if (ex.Message.Equals("Connectivity Error") || ex.Message.Contains("The HTTP status code of the response was not expected (401)"))
                {
                    _logger.LogError($"Task Execution Error:{task.TaskType} - {ex.Message}");
                }
                else
                {
                    _logger.LogError($"Task Execution Error:{task.TaskType} - {ex} " + LoggerUtility.SerializeObject(task));
                }
                DependencyService.Get<IAppseeService>().RecordEvent("EXCEPTION: : ExecuteTaskAsync " + ex.Message);
                // A 401 on any task other than login marks the session as expired in the
                // background. A failed login does not set that flag.
                if (task.TaskType != TaskType.Login)
                {
                    if (ex.Message.Contains("The HTTP status code of the response was not expected (401)"))
                    {
                        LoginHelper.isSessionExpiredInBackground = true;
                    }
                }
                var resultFromEx = new TR
                {
                    Result = 99,
                    ResultMessage = ex.Message
                };
                return resultFromEx;
            }
            finally
            {
                _isExecutingTask = false;
                // This runs in finally, so the login task is remembered after a success or a
                // failure, ready for AutoLoginCheckForInProgress to replay.
                if (task.TaskType == TaskType.Login)
                {
                    loginTask = task;
                }
            }
        }
      
        /// <summary>
        /// Works like ExecuteTaskAsync but checks reachability first. When offline it returns
        /// Result 101 with a fixed network message and never calls the runner. The task is never
        /// queued on either path.
        /// </summary>
        public async Task<TR> ExecuteTaskEquipmentValidationAsync<TR>(TaskDefinition task) where TR : BEResult, new()
        {
            while (_isExecutingTask)
            {
                await Task.Delay(300);
            }
            _isExecutingTask = true;
            try
            {
                if (DependencyService.Get<IDeviceSettingsService>().isNetworkReachable())
                {
                    var runner = _runnerFactory.GetRunnerByType(task.TaskType);
                    var result = await runner.Execute(task);
                    return result as TR;
                }
                else
                {
                    var resultFromEx = new TR
                    {
                        Result = 101,
                        ResultMessage = "Network error, please try again"
                    };
                    return resultFromEx;
                }
            }
            catch (Exception ex)
            {
                if (ex.Message.Equals("Connectivity Error") || ex.Message.Contains("The HTTP status code of the response was not expected (401)"))
                {
                    _logger.LogError($"Task Execution Error:{task.TaskType} - {ex.Message}");
                }
                else
                {
                    _logger.LogError($"Task Execution Error:{task.TaskType} - {ex} " + LoggerUtility.SerializeObject(task));
                }
                DependencyService.Get<IAppseeService>().RecordEvent("EXCEPTION: : ExecuteTaskAsync " + ex.Message);
                if (task.TaskType != TaskType.Login)
                {
                    if (ex.Message.Contains("The HTTP status code of the response was not expected (401)"))
                    {
                        LoginHelper.isSessionExpiredInBackground = true;
                    }
                }
                var resultFromEx = new TR
                {
                    Result = 99,
                    ResultMessage = ex.Message
                };
                return resultFromEx;
            }
            finally
            {
                _isExecutingTask = false;
                if (task.TaskType == TaskType.Login)
                {
                    loginTask = task;
                }
            }
        }


        /// <summary>
        /// Runs the task without waiting on or setting the busy flag. That lets it run while a
        /// queue pass holds the flag, as when ExecuteTasks calls AutoLoginCheckForInProgress.
        /// Failures come back as Result 99.
        /// </summary>
        public async Task<TR> ExecuteLoginTaskBackgroundAsync<TR>(TaskDefinition task) where TR : BEResult, new()
        {
            try
            {
                var runner = _runnerFactory.GetRunnerByType(task.TaskType);
                var result = await runner.Execute(task);
                return result as TR;
            }
            catch (Exception ex)
            {
                _logger.LogError("ExecuteLoginTaskBackgroundAsync - " + ex.Message);
                DependencyService.Get<IAppseeService>().RecordEvent("EXCEPTION: : ExecuteLoginTaskBackgroundAsync " + ex.Message);
                var resultFromEx = new TR
                {
                    Result = 99,
                    ResultMessage = ex.Message
                };
                return resultFromEx;
            }
        }

        public Task<BEResult> TryExecuteOnline(TaskDefinition task) => TryExecuteOnline<BEResult>(task);

        /// <summary>
        /// Keeps the tasks of one move, and of earlier moves in its trip, in order. If such an
        /// uncompleted task is still queued, this task goes behind it, and Result 99 with the task
        /// message is returned without sending. Otherwise ExecuteStoreAndForward sends it now or
        /// queues it on failure.
        /// </summary>
        public async Task<TR> TryExecuteOnline<TR>(TaskDefinition task)
            where TR : BEResult, new()
        {
            // Skips the repository lookups when the in-memory queue is empty.
            if (PendentTasksCount > 0)
            {
                if(IsTrippedWorkOrderInQueue(task.ExternalMoveId))
                {
                    _logger.LogInfo($"{task.ExternalMoveId} added to Not Sent queue.");
                    RegisterStoreAndForward(task);
                    return new TR { Result = 99, ResultMessage = task.Message };
                }
            }

            return await this.ExecuteStoreAndForward<TR>(task).ConfigureAwait(false);
        }

        /// <summary>
        /// Tells whether sending a task for externalMoveId now would overtake a queued task. A move
        /// with no trip number checks only its own uncompleted tasks. A tripped move checks first
        /// the ids from GetPreviousMovOfTheSelectedMoveInTheTrip, then those from
        /// GetExternalMoveIdsInTheTrip. An empty id or an unknown move gives false.
        /// </summary>
        bool IsTrippedWorkOrderInQueue(string externalMoveId)
        {
            if (string.IsNullOrEmpty(externalMoveId))
                return false;

            BEMoveDetail moveDetail = _readMove.GetMoveById(externalMoveId);
            if (moveDetail == null)
                return false;

            if (string.IsNullOrEmpty(moveDetail.TripNo))
            {
                // The null-conditional operators and ?? only cover FindAll returning null. An
                // empty match gives false.
                return _tasksRepository.FindAll(x => x != null && x.ExternalMoveId != null && x.ExternalMoveId == externalMoveId && !x.Completed)?.ToList()?.Any() ?? false;
            }

            // The result is used as a collection of move ids through Contains. A null here would
            // throw inside the FindAll predicate.
            var lastCompletedMove = _readMove.GetPreviousMovOfTheSelectedMoveInTheTrip(moveDetail.TripNo, moveDetail.SequenceNo);
            var queuesNotCompleteForMove = _tasksRepository.FindAll(x => x != null && x.ExternalMoveId != null && lastCompletedMove.Contains(x.ExternalMoveId) && !x.Completed)?.ToList();
            // Returns true as soon as an earlier trip move has pending work. Only when it has none
            // are the trip ids from the next lookup checked.
            if (queuesNotCompleteForMove != null && queuesNotCompleteForMove.Any())
                return queuesNotCompleteForMove?.Any() ?? false;

            var trippedExternalMoveIds = _readMove.GetExternalMoveIdsInTheTrip(moveDetail.TripNo, moveDetail.SequenceNo);
            var listTasksCompletedTripped = _tasksRepository.FindAll(x => x != null && x.ExternalMoveId != null && trippedExternalMoveIds.Contains(x.ExternalMoveId) && !x.Completed)?.ToList();
            return listTasksCompletedTripped?.Any() ?? false;
        }

        public async Task<TR> ExecuteStoreAndForward<TR>(TaskDefinition task) where TR : BEResult, new()
        {
            return await ExecuteStoreTaskAsync<TR>(task);
        }

        public Task<BEResult> ExecuteStoreTaskAsync(TaskDefinition task) => ExecuteStoreTaskAsync<BEResult>(task);

        /// <summary>
        /// When the network is reachable, sends the task now and returns the runner's result as it
        /// is, even a failed one. Only when offline, or when the runner throws, is the task queued
        /// through RegisterStoreAndForward and Result 99 returned. It neither checks nor sets the
        /// busy flag, so it can run during a queue pass.
        /// </summary>
        public async Task<TR> ExecuteStoreTaskAsync<TR>(TaskDefinition task) where TR : BEResult, new()
        {

            TR request = new TR();
            string msg = string.Empty;
            try
            {
                var isConnected = DependencyService.Get<IDeviceSettingsService>().isNetworkReachable();


                if (!isConnected)
                {
					_logger.LogInfo("Not connected to internet. Adding to Not Sent queue.");
					RegisterStoreAndForward(task);
					request.Result = 99;
					request.ResultMessage = task.Message;
					return request;
				}
                var runner = _runnerFactory.GetRunnerByType(task.TaskType);
				var result = await runner.Execute(task);
                // A failed result with code 101 or 102 is only logged. It is still returned, not
                // queued, and the caller decides what to do.
                if (!result.IsCorrect)
                {
                    if (result.Result == 101 || result.Result == 102)
                    {
                        _logger.LogError($"ExecuteStoreTaskAsync::Error::{result.Result} {result.ResultMessage}");
                    }
                    
                }
                return result as TR;
            }
            catch (Exception ex)
            {
                // A 401 also starts a background re-login before the task is queued again below.
                if (ex.Message.Contains("The HTTP status code of the response was not expected (401)"))
                {
                    msg = $"ExecuteStoreTaskAsync::{task.TaskType} :{ex.Message} :: Task queued again :" + LoggerUtility.SerializeObject(task);
                    await AutoLoginCheckForInProgress();
                }
                else if ($"{ex}".Contains("Could not deserialize the response body"))
                {
					msg = $"ExecuteStoreTaskAsync::Could not deserialize the response body.{ex} " + LoggerUtility.SerializeObject(task);
                }
                else if(string.Equals("Connectivity Error", ex.Message))
                {
                    msg = $"ExecuteStoreTaskAsync: Error:{task.TaskType} - {ex.Message}";
                    request.ResultMessage = "Connectivity Error";
                }
                else
                {
					msg = $"ExecuteStoreTaskAsync:Task Execution Error: {ex}" + LoggerUtility.SerializeObject(task);
					_logger.LogError(msg);
				}
			}
            finally
            {
                if (!string.Empty.Equals(msg))
                {
                    DependencyService.Get<IAppseeService>().RecordEvent("EXCEPTION: " + msg);
                    _logger.LogError(msg);
                }
                // Runs on every path. request is returned only from the offline and exception
                // paths, so only those results carry the task's activity code.
                request.activityCode = task.ActivityCode;
            }

			// Reached only after an exception, because the try block either returns or throws into
			// the catch.
			_logger.LogInfo("Add to Not Sent queue for retry that happened due to exception.");

			// RegisterStoreAndForward already handles its own storage errors. This catch only logs
			// anything that still escapes.
			try
			{
				RegisterStoreAndForward(task);
			}
			catch (Exception ex)
			{
				_logger.LogError($"ExecuteStoreTaskAsync:RegisterStoreAndForward: {ex}" + LoggerUtility.SerializeObject(task));
			}

			request.Result = 99;
            // Falls back to the task's own message unless the catch set one.
            if (string.IsNullOrEmpty(request.ResultMessage))
            {
                request.ResultMessage = task.Message;
            }
            return request;
        }
        
		/// <summary>
		/// Works through the queue head first, one task at a time, until the queue is empty, the
		/// pass is cancelled, the network is gone, or a retryable failure stops the pass. It
		/// returns at once if the busy flag is set. The flag is held while a task runs and dropped
		/// during back-off waits and the gap between tasks, which lets direct sends run, then taken
		/// back before continuing.
		/// </summary>
		public async Task ExecuteTasks(CancellationToken cancellationToken)
		{
			if (_isExecutingTask)
				return;

			_isExecutingTask = true;

			_logger?.LogInfo($"TaskManager: Start ExecuteTasks - Pendent :{_pendentTasks.Count} task(s)");
			string msg = string.Empty;
			while (_pendentTasks.Count > 0)
			{
				try
				{
					// Cancellation is checked here between tasks. A cancel during the back-off
					// wait surfaces as TaskCanceledException in the catch below.
					cancellationToken.ThrowIfCancellationRequested();
				}
				catch (System.OperationCanceledException)
				{
					_isExecutingTask = false;
					break;
				}

				// Losing the network ends the pass without touching the head task. That task is
				// tried again on the next call.
				if (!DependencyService.Get<IDeviceSettingsService>().isNetworkReachable())
				{
					_isExecutingTask = false;
					_logger?.LogInfo($"TaskManager: ExecuteTasks - No Connectivity:{_pendentTasks.Count} task(s)");
					return;
				}

				// The head is only read here. It leaves the queue only on success, abandonment or
				// discard, so a retryable failure keeps it first and holds back every later task.
				TaskDefinition taskdef = _pendentTasks.Peek();
				try
				{
					try
					{
						var taskRunner = _runnerFactory.GetRunnerByType(taskdef.TaskType);

						// ExecutionTimes counts earlier attempts, and 0 means a first try with no
						// wait. A count from 1 up to StoreAndF_MAX_RETRY_TIMES waits out a
						// back-off before the next try. A count above the maximum discards the
						// task.
						if (taskdef.ExecutionTimes >= 1 && taskdef.ExecutionTimes <= ViewConstants.StoreAndF_MAX_RETRY_TIMES)
						{
							// The index is the attempt count minus one, capped at the last
							// interval. With a 4-entry table, ExecutionTimes 2 uses index 1, and
							// ExecutionTimes 4 or more uses index 3.
							var arrayPosition = ((taskdef.ExecutionTimes > 0) && (taskdef.ExecutionTimes < ViewConstants.StoreAndFRetryIntervals.Length)) ? taskdef.ExecutionTimes - 1
								: ViewConstants.StoreAndFRetryIntervals.Length - 1;
							taskdef.Completed = false;
							taskdef.ExecutionDate = DateTime.Now;
							// The start of the wait is saved to the repository as ExecutionDate
							// before waiting.
							_tasksRepository.Update(taskdef, false);
							// The flag is dropped for the whole wait, which is measured in
							// minutes, so other senders are not held up. The wait ends early if
							// the token is cancelled.
							_isExecutingTask = false;
							_logger.LogError($"Task blocked for {ViewConstants.StoreAndFRetryIntervals[arrayPosition]} mins :{taskdef.TaskType}-Execution Times:{taskdef.ExecutionTimes} - Last Execution:{taskdef.ExecutionDate}");
							await Task.Delay(TimeSpan.FromMinutes(ViewConstants.StoreAndFRetryIntervals[arrayPosition]), cancellationToken);
							while (_isExecutingTask)
							{
								await Task.Delay(300);
							}
							_isExecutingTask = true;
							// Another pass may have handled the head task during the wait.
							if (!ReferenceEquals(_pendentTasks.FirstOrDefault(), taskdef))
							{
								// continue still runs the finally block below. The loop then
								// restarts with the flag held and no delay between tasks.
								continue;
							}
						}
						else if (taskdef.ExecutionTimes > ViewConstants.StoreAndF_MAX_RETRY_TIMES)
						{
							// Discarding dequeues the head, deletes it and every pending task of
							// its trip, and marks those moves as errors. The pass then ends with
							// the flag cleared.
							DiscardTaskAndUpdateErrorMoves(taskdef, taskdef.Details);
							_isExecutingTask = false;
							return;
						}

						// Counts the attempt, which the back-off and the discard above read.
						taskdef.Execute();
						var result = await taskRunner.Execute(taskdef);
						// Any nonzero Result counts as a failure here.
						if (result.Result != 0)
						{
							msg = $"Task Error:{taskdef.TaskType} :: ResultCode:{result.Result}: {result.ResultMessage}";
							_logger?.LogError(msg);
							// These failures are dropped rather than retried: TRK and RO codes
							// matched by IgnoreTRKCodeExceptions, any TrackCommand failure, and
							// codes 101 or 102 on restart or pause tasks. The task leaves the
							// queue and the repository, and the pass moves on.
							var ignoreException = IgnoreTRKCodeExceptions(result) || taskdef.TaskType == TaskType.TrackCommand || IgnoreADExceptions(taskdef, result);
							if (ignoreException)
							{
								taskdef.Completed = true;
								_pendentTasks.Dequeue();
								_tasksRepository.Delete(taskdef.TaskId, false);
								_logger?.LogError($"****************************************************");
								_logger?.LogError($"Task Abandoned:" + result.ResultMessage + " : " + LoggerUtility.SerializeObject(taskdef));
								_logger?.LogError($"****************************************************");
								DependencyService.Get<IAppseeService>().RecordEvent("TRK_ERROR: " + msg);
							}
							else
							{
								_logger?.LogInfo($"result.Result = {result.Result}");
								// For codes 101 and 102, a message containing "an error occurred"
								// or equal to Connectivity Error is saved for a retry. Any other
								// message is treated as a validation error, and the task and its
								// trip are discarded.
								if (result.Result == 102 || result.Result == 101)
								{
									if (result.ResultMessage.ToLower().Contains("an error occurred") || string.Equals("Connectivity Error", result.ResultMessage))
									{
										_logger?.LogInfo($"Network error. Task can be retried. {result.Result} :: {result.ResultMessage}");
										taskdef.Details = result.ResultMessage;
										_tasksRepository.Update(taskdef, false);										
									}
                                    else
                                    {
										_logger?.LogInfo($"Validation error encountered.");
										DiscardTaskAndUpdateErrorMoves(taskdef, result.ResultMessage);
									}
								}
								else
								{
									_logger?.LogInfo($"Unknown error. Task can be retried. {result.Result} :: {result.ResultMessage}");
									taskdef.Details = result.ResultMessage;
									_tasksRepository.Update(taskdef, false);
								}
								// Every failure that is not ignored ends the pass after the
								// finally block runs. The retried task then meets the back-off on
								// a later call, because its attempt count is now at least 1.
								break;
							}

						}
						else
						{
							// Keeps the persisted geo-ping count in step with the queue.
							if (taskdef.TaskType == TaskType.GeoPingRecord)
							{
								NumberOfGeoPingRequestInQueue--;
							}
							taskdef.Completed = true;
							_pendentTasks.Dequeue();
							_tasksRepository.Delete(taskdef.TaskId, false);
							_logger?.LogInfo($"Task Completed:{taskdef.TaskType}");
						}
                    }
					catch (System.Threading.Tasks.TaskCanceledException ex)
					{
						msg = $"Task Cancel:{taskdef.TaskType} - Exception:{ex}";
						break;
					}
					catch (ArgumentException argEx)
					{
						DataBaseErrorMessage databaseErrorMessage = DataBaseErrorMessage.Instance;
						databaseErrorMessage.CollectionFile = "journal";
						MessagingCenter.Send<DataBaseErrorMessage>(databaseErrorMessage, "DatabaseError");

						msg = $"ExecuteTasks ArgException:{taskdef.TaskType} - {argEx}" + $" ::  Delete journal and update task" + LoggerUtility.SerializeObject(taskdef);
						try
						{
							_tasksRepository.Update(taskdef, false);
						}
						catch (Exception e)
						{
							// The first message is logged here because msg is replaced just below,
							// and only the new text reaches the finally block.
							_logger?.LogError(msg);
							MessagingCenter.Send<DataBaseErrorMessage>(DataBaseErrorMessage.Instance, "DatabaseError");
							msg = $"TaskManager:ExecuetTasks2 {e} clear DB. Discard task";
						}
					}
					catch (Exception ex)
					{

						// Details keeps the latest exception text on the task for every branch
						// below.
						taskdef.Details = ex.Message;
						// Connectivity Error is only logged. The task stays at the head, with this
						// attempt counted, and the loop retries it after the usual delay.
						if (string.Equals("Connectivity Error", ex.Message))
						{
							msg = $"TaskManager:ExecuteTasks " + ex.Message;
						}
						else if (taskdef.TaskType == TaskType.GeoPingRecord && ex.Message.Contains("System.OverflowException"))
						{
							msg = $"Task Exception:{taskdef.TaskType} - Exception:{ex} :: Task abandoned :" + LoggerUtility.SerializeObject(taskdef);
							_pendentTasks.Dequeue();
							_tasksRepository.Delete(taskdef.TaskId, false);
						}
						else if (ex.Message.Contains("The HTTP status code of the response was not expected (401)"))
						{
							msg = $"Task Exception:{taskdef.TaskType} - Exception:{ex.Message}";
							_tasksRepository.Update(taskdef, false);
							await AutoLoginCheckForInProgress();
						}
						else if ($"{ex}".Contains("Stream has been closed") || $"{ex}".Contains("Cannot read 0 as Byte"))
						{
							_pendentTasks.Dequeue();
							msg = $"ExecuteTasks:Task Excetion: {ex} :: Task abandoned :" + LoggerUtility.SerializeObject(taskdef);

							Device.BeginInvokeOnMainThread(async () =>
							{
								await Application.Current.MainPage.DisplayAlert("Error",
															 "App has encountered an error. Please restart the app", "Accept");
							});
							MessagingCenter.Send<DataBaseErrorMessage>(DataBaseErrorMessage.Instance, "DatabaseError");
						}
						else
						{
							_tasksRepository.Update(taskdef, false);
							msg = $"ExecuteTasks: Task Excetion:{taskdef.TaskType} - Exception:{ex} - {taskdef}";
							await Task.Delay(300);
						}
					}
				}
				finally
				{
					// Runs after every attempt, including break and continue, so listeners see
					// each change. Any message set above is logged and recorded only once, here.
					OnQueueUpdated(StoreAndFowardMessage.Empty);
					if (!string.Empty.Equals(msg))
					{
						_logger?.LogError(msg);
						DependencyService.Get<IAppseeService>().RecordEvent("EXCEPTION: " + msg);
					}
				}
				// Dropped for the gap between tasks so direct sends can run, and taken back once
				// free. A cancel during this delay throws out of the method with the flag already
				// clear.
				_isExecutingTask = false;
				await Task.Delay(Parameters.SFDelayBetweenTasks, cancellationToken);
				while (_isExecutingTask)
				{
					await Task.Delay(300);
				}
				_isExecutingTask = true;
			}

			_logger.LogInfo("TaskManager: Finished executing tasks.");
            // Reached on every normal end of the loop, including after a break. The discard path
            // that returns early does not get here.
            if(IsRefreshMovePending)
            {
				_logger.LogInfo("TaskManager: Refreshing Moves for cleanup.");
				// send empty list to let moves refresh
				RefreshMoveMessage refreshMessage = new RefreshMoveMessage(new List<string>());
                OnRefreshMove(refreshMessage);
                IsRefreshMovePending = false;
			}

			_isExecutingTask = false;
		}

        /// <summary>
        /// Expects taskdef to be the queue head, because it dequeues whatever is first. It then
        /// removes the pending tasks of the move's trip, which rebuilds the queue from the
        /// repository. Every returned move gets status E and errorDetail, and RefreshMove is raised
        /// with those ids. An empty id or an unknown move gives an empty list.
        /// </summary>
        private void DiscardTaskAndUpdateErrorMoves(TaskDefinition taskdef, string errorDetail)
        {
            taskdef.Completed = true;
            _pendentTasks.Dequeue();
            _tasksRepository.Delete(taskdef.TaskId, false);
            _logger?.LogError($"****************************************************");
            _logger?.LogError($"Task Abandoned:: Encountered Validation Error (Or after 24 hour retry): " + LoggerUtility.SerializeObject(taskdef));
            _logger?.LogError($"****************************************************");
            RemovePendentTaskForTrippedMove(taskdef.ExternalMoveId, out List<string> trippedExternalMoveIds);
            foreach (string moveExternalId in trippedExternalMoveIds)
            {
                BEMoveDetail moveDetail = _readMove.GetMoveById(moveExternalId);
                moveDetail.OnGoing = false;
                moveDetail.IsPaused = false;
                moveDetail.MoveStatus = "E";
                moveDetail.Error = errorDetail;
                _readMove.UpdateMove(moveDetail);
                _logger.LogInfo($"Moved " + moveExternalId + " to ERROR state..");
            }
            RefreshMoveMessage refreshMessage = new RefreshMoveMessage(trippedExternalMoveIds);
            OnRefreshMove(refreshMessage);
        }

        /// <summary>
        /// Plain substring tests on ResultMessage, which must not be null. A listed code anywhere
        /// in the text matches, so "TRKCode:2" also matches a message containing "TRKCode:21".
        /// </summary>
        bool IgnoreTRKCodeExceptions(BEResult bEResult)
        {
            if (bEResult.ResultMessage.Contains("TRKCode:6") ||
            bEResult.ResultMessage.Contains("TRKCode:4") ||
            bEResult.ResultMessage.Contains("TRKCode:8") ||
            bEResult.ResultMessage.Contains("TRKCode:2") ||
            bEResult.ResultMessage.Contains("ROCode:6") ||
            bEResult.ResultMessage.Contains("ROCode:4") ||
            bEResult.ResultMessage.Contains("ROCode:8") ||
            bEResult.ResultMessage.Contains("ROCode:2") ||
            bEResult.ResultMessage.Contains("ROCode:7")
            )
            {
                return true;
            }
        	return false;
        }

        /// <summary>
        /// Only restart and pause tasks qualify, and only with result code 101 or 102. Their
        /// failure is dropped instead of discarding the move's whole trip.
        /// </summary>
        bool IgnoreADExceptions(TaskDefinition taskDefinition, BEResult bEResult)
        {
            if(taskDefinition.TaskType == TaskType.RestartMove || taskDefinition.TaskType == TaskType.PauseMove)
            {
                if (bEResult.Result == 101 || bEResult.Result == 102)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Queues the task for the store-and-forward loop without trying to send it.
        /// </summary>
        public void AddTaskDefinition(TaskDefinition task) => RegisterStoreAndForward(task);

        /// <summary>
        /// Stamps the task with its activity name and the current time as both registration and
        /// execution date, then adds it to the queue and then the repository. Errors are logged and
        /// swallowed, and QueueUpdated fires in every case. It returns IsExecuting, which tells
        /// whether the busy flag is held, not whether the task was stored.
        /// </summary>
        public bool RegisterStoreAndForward(TaskDefinition task)
        {
            try
            {

                var _activityCode = !string.IsNullOrEmpty(task.ActivityCode) ? ActivityCode.GetNameActivity(task.ActivityCode) : "";
				task.ActivityName = _activityCode;

                task.RegisteredDate = DateTime.Now;
                task.ExecutionDate = DateTime.Now;
                // Geo pings are capped. A count of 19 admits the task and becomes 20, and the next
                // one is refused without being stored.
                if (task.TaskType == TaskType.GeoPingRecord)
                {
                    if (NumberOfGeoPingRequestInQueue >= 20)
                    {
                        _logger.LogError($"TaskManger:geoping request queue threshhold exceded: " + NumberOfGeoPingRequestInQueue + $" Lat: Long:: " + task.Latitude + ": " + task.Longitude);
                        return IsExecuting;
                    }
                    NumberOfGeoPingRequestInQueue = NumberOfGeoPingRequestInQueue + 1;
                }
                // The queue is filled before the repository. If Add throws ArgumentException the
                // task is already queued, and the catch tries Add once more.
                _pendentTasks.Enqueue(task);
                _tasksRepository.Add(task, true);
            }
            catch (ArgumentException argEx)
            {
                DataBaseErrorMessage databaseErrorMessage = DataBaseErrorMessage.Instance;
                databaseErrorMessage.CollectionFile = "journal";
                MessagingCenter.Send<DataBaseErrorMessage>(databaseErrorMessage, "DatabaseError");

                var msg = $"TaskManager:RegisterStoreAndForward - ArgumentException: {argEx} :: Clear journal: " + LoggerUtility.SerializeObject(task);
                _logger.LogError(msg);
                DependencyService.Get<IAppseeService>().RecordEvent(msg);
                try
                {
                    _tasksRepository.Add(task, true);
                }
                catch (Exception ex)
                {
                    MessagingCenter.Send<DataBaseErrorMessage>(DataBaseErrorMessage.Instance, "DatabaseError");
                    _logger.LogError($"TaskManager:RegisterStoreAndForward2 {ex} clear DB. Discard task");
                }
            }
            catch (Exception ex)
            {
                var msg = $"TaskManager:RegisterStoreAndForward - Exception:{ex} " + LoggerUtility.SerializeObject(task);
                _logger.LogError(msg);
                DependencyService.Get<IAppseeService>().RecordEvent(msg);
            }
            finally
            {
                OnQueueUpdated(StoreAndFowardMessage.Empty);
            }
            return IsExecuting;
        }      

        /// <summary>
        /// Empties the in-memory queue and deletes each of its tasks from the repository, holding
        /// the busy flag while it works. It does nothing if the flag is already held. Repository
        /// tasks that are not in the queue are left alone.
        /// </summary>
        public void CleanUpTaskRepository()
        {
            if (IsExecuting)
                return;
            _isExecutingTask = true;
            _logger?.LogInfo($"TaskManager : Clean Task Repository");
            lock (_lock)
            {
                while (_pendentTasks?.Count > 0)
                {
                    try
                    {
                        TaskDefinition taskdef = _pendentTasks.Peek();
                        taskdef.Completed = true;
                        _pendentTasks.Dequeue();
                        _tasksRepository.Delete(taskdef.TaskId, false);
                    }
                    catch (Exception ex)
                    {
                        _logger.LogError($"TaskManager : CleanUpTaskRepository Error:{ex}");
                    }
                }
            }
            _logger?.LogInfo($"TaskManager : Clean Task Repository Completed");
            _isExecutingTask = false;
        }

        #region concurrency control methods
        /// <summary>
        /// Takes the busy flag for a section the caller manages. Until Unblock, ExecuteTasks
        /// returns at once and the direct execute methods wait. It throws if the flag is already
        /// held.
        /// </summary>
        public void Block()
        {
            if (_isExecutingTask)
                throw new InvalidOperationException("The TaskManager is already blocked.");
            this._isExecutingTask = true;
        }

        /// <summary>
        /// Clears the flag no matter which caller set it.
        /// </summary>
        public void Unblock()
        {
            this._isExecutingTask = false;
        }
        #endregion
        /// <summary>
        /// Must run before Current is used. It publishes the instance and loads the queue from the
        /// repository.
        /// </summary>
        public static void InitTaskManager(TaskManager taskManager)
        {
            TaskManager.Current = taskManager;
            taskManager.InitTaskQueue();
        }

        /// <summary>
        /// Rebuilds the queue from the repository without the move's uncompleted tasks, then
        /// deletes all of the move's tasks, completed or not, from the repository. Any failure is
        /// reported as a corrupt task repository. It takes no lock; RemovePendentTaskForTrippedMove
        /// calls it while holding _lock.
        /// </summary>
        public void RemovePendentTaskForExternalMoveId(string externalMoveId)
        {
            try
            {
                // Tasks with no move id are kept.
                var tasks = _tasksRepository.FindAll(x => x != null && !x.Completed && ( x.ExternalMoveId == null || !x.ExternalMoveId.Equals(externalMoveId))).OrderBy(x => x.RegisteredDate);
                _pendentTasks = null;
                _pendentTasks = new ConcurrentQueue<TaskDefinition>(tasks);
                var tasksForExternalMoveId = _tasksRepository.FindAll(x => x != null && x.ExternalMoveId != null && x.ExternalMoveId.Equals(externalMoveId)).ToList();
                foreach (var task in tasksForExternalMoveId)
                {
                    _tasksRepository.Delete(task.TaskId, false);
                }
            }
            catch(Exception ex)
            {
                var msg = $"Exception on removing pending tasks:- {ex}";
                _logger.LogError(msg);
                DeleteTaskRepoFileCorrupted(msg);
            }
        }

        /// <summary>
        /// blockedWorkOrders receives the moves whose tasks were removed. It stays empty for an
        /// empty id or an unknown move, holds only the move when the trip lookup finds nothing, and
        /// otherwise holds the trip ids. Any removal sets IsRefreshMovePending. The rebuilt queue
        /// holds only what the repository still has.
        /// </summary>
        public void RemovePendentTaskForTrippedMove(string externalMoveId, out List<string> blockedWorkOrders)
        {
            lock (_lock)
            {
                IsRefreshMovePending = false;
				blockedWorkOrders = new List<string>();
                _logger.LogInfo("Deleting the pending events from queue for " + externalMoveId);
                if (string.IsNullOrEmpty(externalMoveId))
                {
                    blockedWorkOrders.Clear();
                    return;
                }
                BEMoveDetail moveDetail = _readMove.GetMoveById(externalMoveId);
                if (moveDetail == null)
                {
                    blockedWorkOrders.Clear();
                    return;
                }
                var trippedExternalMoveIds = _readMove.GetExternalMoveIdsInTheTrip(moveDetail.TripNo, moveDetail.SequenceNo);

				if (trippedExternalMoveIds == null || !trippedExternalMoveIds.Any())
				{
					RemovePendentTaskForExternalMoveId(externalMoveId);
					blockedWorkOrders.Clear();
					blockedWorkOrders.Add(externalMoveId);
					IsRefreshMovePending = true;
					return;
				}

				_logger.LogInfo("Deleting the pending events from queue for work orders with Trip ID " + moveDetail.TripNo + " - " + string.Join(",", trippedExternalMoveIds));
				try
				{
					var tasks = _tasksRepository.FindAll(x => x != null && !x.Completed && (x.ExternalMoveId == null || !trippedExternalMoveIds.Contains(x.ExternalMoveId))).OrderBy(x => x.RegisteredDate);
					_pendentTasks = null;
					_pendentTasks = new ConcurrentQueue<TaskDefinition>(tasks);
					var tasksForExternalMoveIds = _tasksRepository.FindAll(x => x != null && x.ExternalMoveId != null && trippedExternalMoveIds.Contains(x.ExternalMoveId)).ToList();
					foreach (var task in tasksForExternalMoveIds)
					{
						_tasksRepository.Delete(task.TaskId, false);
					}
				}
				catch (Exception ex)
				{
					var msg = $"Exception on removing pending tasks:- {ex}";
					_logger.LogError(msg);
					DeleteTaskRepoFileCorrupted(msg);
				}
				finally
				{
					// Runs in finally, so the trip ids are reported and a refresh is requested
					// even when the removal failed.
					blockedWorkOrders.Clear();
					blockedWorkOrders.AddRange(trippedExternalMoveIds);
					IsRefreshMovePending = true;
				}
				_logger.LogInfo("Deletion Successful.");
			}
        }
        /// <summary>
        /// Removes the queue head only when it belongs to externalMoveId and has activity code
        /// eventCode; tasks further back are not examined. At most one task is removed, and an
        /// empty eventCode does nothing.
        /// </summary>
        public void RemovePendingTaskForMove(string externalMoveId, string eventCode)
        {
            lock (_lock)
            {
                while (_pendentTasks.Count > 0 && !string.IsNullOrEmpty(eventCode))
                {
                    TaskDefinition taskdef = _pendentTasks.Peek();
                    try
                    {
                        if (!string.IsNullOrEmpty(taskdef.ExternalMoveId) && taskdef.ExternalMoveId.Equals(externalMoveId) && taskdef.ActivityCode.Equals(eventCode))
                        {
                            taskdef.Completed = true;
                            _pendentTasks.Dequeue();
                            _tasksRepository.Delete(taskdef.TaskId, false);
                            _logger?.LogInfo($"Task Deleted:{taskdef.TaskType}");
                            return;
                        }
                    }
                    catch (Exception ex)
                    {
                        _logger.LogError($"Exception on deleting {eventCode} from {externalMoveId}: - Exception:{ex}");
                    }
                    break;
                }
            }
        }

        /// <summary>
        /// Replays the remembered login task once, unless a re-login is already running or no login
        /// has been seen yet. On Result 0 it clears the stored session expiry, resets the
        /// expiry-alert flag to false, and clears the background-expired flag. On failure nothing
        /// is reset, and isAutoLoginInProgress is cleared in finally.
        /// </summary>
        public async Task AutoLoginCheckForInProgress()
        {
			try
			{
                if (LoginHelper.isAutoLoginInProgress || loginTask == null)
                    return;
                LoginHelper.isAutoLoginInProgress = true;
				var taskLoginResult = await ExecuteLoginTaskBackgroundAsync<BEResult>(loginTask);
				if (taskLoginResult.Result == 0)
				{
					_persistentStorageManager.RemoveValue("SESSION_EXPIRATION_KEY");
					LoginHelper.isSessionExpiredInBackground = false;
					_persistentStorageManager.RemoveValue("SESSION_EXPIRE_ALERT_SHOWN");
					_persistentStorageManager.AddValue<bool>("SESSION_EXPIRE_ALERT_SHOWN", false);
					_logger.LogInfo("TaskManager AutoLogin in background Success");
				}
			}
			catch (Exception ex)
			{
				_logger.LogError($"Exception AutoLoginCheckForInProgress {ex}");
			}
			finally
			{
				LoginHelper.isAutoLoginInProgress = false;
			}
			return;
		}
        
    }
}
