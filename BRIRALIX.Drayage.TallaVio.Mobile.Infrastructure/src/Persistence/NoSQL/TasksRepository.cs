/*
 * Stores TaskDefinition records under the name Tasks, each found by its Guid TaskId.
 */
using System;
using TELDEVIA.Xamarin.Forms.Persistence.NoSQL.Abstract;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity.Tasks.Abstract;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Persistence.NoSQL.Abstract;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Persistence.NoSQL
{
    public class TasksRepository : Repository<TaskDefinition, Guid>, ITasksRepository
    {
        public TasksRepository(IPlatformFactory platformFactory) : base(platformFactory)
        {
        }

        /// <summary>
        /// TaskId is a Guid, matching the key type that ITasksRepository declares.
        /// </summary>
        protected override Func<TaskDefinition, Guid> KeyPredicate => m => m.TaskId;

        public override string Name => "Tasks";
    }
}
