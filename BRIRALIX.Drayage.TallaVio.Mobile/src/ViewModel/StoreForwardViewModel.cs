/*
 * Lists the tasks in TaskManager's queue that are not yet completed, grouped by ExternalMoveId
 * into PendentTaskGroup rows, and rebuilds that list whenever the queue reports a change. OnPushed
 * loads the list, subscribes to QueueUpdated and sends the page its sync toolbar entry. OnPopped
 * unsubscribes, so every push must be paired with a pop or the handler stays attached to
 * TaskManager.Current and keeps reloading. The update command reloads on demand. The sync command
 * sends the queue under a loading scope, then reloads.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Windows.Input;
using Xamarin.Forms;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity.MoveDetail;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.BackgroundTasks;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.PubSubEvents;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.ViewModels;
using BRIRALIX.Drayage.TallaVio.Mobile.Message;
using BRIRALIX.Drayage.TallaVio.Mobile.Model;
using BRIRALIX.Drayage.TallaVio.Mobile.Resources.Strings;

namespace BRIRALIX.Drayage.TallaVio.Mobile.ViewModel
{
    /// <summary>
    /// The store-and-forward screen: the tasks TaskManager still has to send, one row per move.
    /// </summary>
    public class StoreForwardViewModel : CustomViewModelBase
    {
        /// <summary>
        /// The list is swapped whole through the PendentTasks setter on each load rather than
        /// edited in place.
        /// </summary>
        private ObservableCollection<PendentTaskGroup> _pendentTasks = new ObservableCollection<PendentTaskGroup>();

        public ObservableCollection<PendentTaskGroup> PendentTasks
        {
            get { return _pendentTasks; }
            set { SetProperty(ref _pendentTasks, value); }
        }

        /// <summary>
        /// Each read of this property builds a new command, and the reload runs synchronously on
        /// the thread that executes it.
        /// </summary>
        public ICommand UpdateCommand => CreateCommand(() => LoadPendentTasks());

        /// <summary>
        /// Sends the queue now (TaskManager.ExecuteTasks returns at once when it is already sending).
        /// </summary>
        public ICommand SyncNowCommand => CreateCommand(async () =>
        {
            using (StartLoading(AppResources.storeForwardrunning))
            {
                await TaskManager.Current.ExecuteTasks(CancellationToken.None);
            }
            // Runs only after the loading scope has closed, so the rows show the queue as
            // ExecuteTasks left it; an exception from ExecuteTasks skips this reload.
            LoadPendentTasks();
        });

        public override void OnPushed()
        {
            base.OnPushed();
            LoadPendentTasks();
            TaskManager.Current.QueueUpdated += OnQueueUpdated;
            // The page builds its toolbar from this list.
            var tools = new List<ToolItems> { new ToolItems(MoveDetailOption.SYNC_NOW, AppResources.btnToolbarSyncNow) };
            // The list is cast to IList<ToolItems> because MessagingCenter delivers only to
            // subscribers registered with the same sender and argument types and the same "SFMenu"
            // key.
            MessagingCenter.Send(new TickedMessage(), "SFMenu", (IList<ToolItems>)tools);
        }

        public override void OnPopped()
        {
            base.OnPopped();
            TaskManager.Current.QueueUpdated -= OnQueueUpdated;
        }

        private void OnQueueUpdated(StoreAndFowardMessage message)
        {
            // QueueUpdated may be raised off the UI thread, so the reload is posted to the main
            // thread, where the bound collection can be replaced.
            Device.BeginInvokeOnMainThread(LoadPendentTasks);
        }

        private void LoadPendentTasks()
        {
            // Completed tasks are dropped before grouping, so a move whose tasks are all done gets
            // no row. For example, tasks for moves A, A and B, with B's task completed, give one
            // group A holding two tasks.
            var groups = TaskManager.Current.TasksQueue
                .Where(t => !t.Completed)
                .GroupBy(t => t.ExternalMoveId)
                .Select(g => new PendentTaskGroup(g) { ExternalMoveId = g.Key });
            PendentTasks = new ObservableCollection<PendentTaskGroup>(groups);
        }
    }
}
