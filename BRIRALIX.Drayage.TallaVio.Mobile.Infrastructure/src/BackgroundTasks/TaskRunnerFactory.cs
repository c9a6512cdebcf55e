/*
 * Indexes a set of operation tasks by their Type so a caller can fetch the runner for a task type.
 */
using System.Collections.Generic;
using System.Linq;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity.Tasks.Abstract;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.BackgroundTasks
{
    public class TaskRunnerFactory
    {
        #region Fields

        private readonly Dictionary<TaskType, OperationTask> _operationTasks;

        #endregion

        #region Constructors

        public TaskRunnerFactory(IEnumerable<OperationTask> tasks)
        {
            // ToDictionary throws ArgumentException when two tasks share a Type, so each type must
            // appear once.
            _operationTasks = tasks.ToDictionary(x => x.Type, x => x);
        }

        #endregion

        /// <summary>
        /// Throws KeyNotFoundException for a type with no task.
        /// </summary>
        public OperationTask GetRunnerByType(TaskType type) => _operationTasks[type];
    }
}
